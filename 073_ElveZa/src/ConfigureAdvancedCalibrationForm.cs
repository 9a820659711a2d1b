/*
 * A dialog for choosing between the internal calibrant and an alternative calibrant, where the
 * alternative also needs a reference file picked from a dropdown. The constructor fills the
 * dropdown. If DataSystemCheck.IsEmpower reports true, the names come from a storage server COM
 * object as an unmanaged array of string pointers; otherwise they come from the configuration.
 * ConfigureDialog must run before the dialog is used, because it stores the parent form that every
 * later selection change writes its index back to. On OK, the chosen option and the file name
 * (entry name plus ".ref") go to the remote MS service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using MSInterop;
using ElveZa.Remote;
using MilStorageServerLib;

namespace ElveZa
{
    public class ConfigureAdvancedCalibrationForm : ConsoleForm
    {
        const string reg = @"SOFTWARE\Velrevel\Kestrel\";

        private ConsoleButton OKButton;

        private ConsoleGroupBox setupGroupBox;
        private ConsoleLabel referenceFileLabel;
        private ConsoleDropdown referenceFileDropDown;
        private ConsoleRadioButton alternativeCalibrantOption;
        private ConsoleRadioButton UtilliseInternalCalibrantOption;
        private string selectedReferenceFileName;

        /// <summary>
        /// Mirror of the alternative option's Checked state, refreshed by each UpdateUI call.
        /// </summary>
        private bool alternativeCalibrantSelected;
        private IRemoteMS remoteMS;
        readonly string referenceFileDirectory = MSGlobals.GetRootDirectory() + "ref";
        readonly Dictionary<double, bool> masses = new Dictionary<double, bool>();

        private MSDetectorTopForm parentForm = null;
        private ConsolePanel consolePanel;
        private ConsoleButton cancelButton;
        private System.Windows.Forms.PictureBox AltCaliWarnPicBox;
        private ConsoleLabel AltCaliWarnLabel;
        /// <summary>
        /// Dropdown item last accepted. It lets repeated selection events be skipped, and UpdateUI
        /// uses it to restore the selection when the alternative option is checked again.
        /// </summary>
        private object lastSelectedItem = null;
        
        public ConfigureAdvancedCalibrationForm()
        {
            InitializeComponent();
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.MainDark);

            if (DataSystemCheck.IsEmpower())
            {
                mss = new MilStorageServerClass();

                if (mss != null)
                {
                    // Login comes first because the reference-name query below runs against this
                    // session.
                    this.mss.Login(ElveZa.MSGlobals.RemoteMS.EmpowerDatabaseName, ElveZa.MSGlobals.RemoteMS.EmpowerProjectName, ElveZa.MSGlobals.RemoteMS.EmpowerUserName, ElveZa.MSGlobals.RemoteMS.EmpowerPasswordName);
                    int count = 0;
                    IntPtr ptr = IntPtr.Zero;
                    try
                    {
                        // Returns a count and a pointer to that many consecutive string pointers,
                        // which IntPtrToArray turns into managed strings.
                        this.mss.GetMsCalRefNames(out count, out ptr);
                        ArrayList list = this.IntPtrToArray(count, ptr);
                        foreach (string str in list)
                        {
                            this.referenceFileDropDown.Items.Add(str);
                        }
                    }
                    catch (Exception ex)
                    {
                        TraceLog.WriteException(ex);
                        // Clearing keeps a partly filled list from surviving a failure midway
                        // through the loop.
                        referenceFileDropDown.Items.Clear();
                    }

                }
            }
            else
            {
                referenceFileDropDown.Items.AddRange(IntelliStartConfiguration.Instance.DataSystemSpecificConfiguration.GetReferences());
            }
            remoteMS = RemoteMSAccessor.Instance;
        }


        /// <summary>
        /// Releases the storage server COM object only if the Empower branch created one.
        /// </summary>
        ~ConfigureAdvancedCalibrationForm()
        {
            if (mss != null)
            {
                Marshal.FinalReleaseComObject(mss);
                mss = null;
            }
        }

        /// <summary>
        /// selRefFileName is either "Internal" or a reference file name with extension. MsForm is
        /// kept, and every later selection change reports its index to it.
        /// </summary>
        public void ConfigureDialog(string selRefFileName, MSDetectorTopForm MsForm)
        {
            bool altChecked = true;
            parentForm = MsForm;
            if (selRefFileName.CompareTo("Internal") == 0)
            {
                altChecked = false;
                this.selectedReferenceFileName = null;
                // An index the list no longer holds, e.g. with an empty list, selects nothing.
                referenceFileDropDown.SelectedIndex = (MsForm.GetSelectedRefFileIndex() < referenceFileDropDown.Items.Count) ? MsForm.GetSelectedRefFileIndex() : -1;

            }
            else
            {
                this.selectedReferenceFileName = selRefFileName;
                // Dropdown entries carry no extension, so "abc.ref" becomes "abc" before the
                // lookup; a name without a dot is used unchanged.
                int index = selectedReferenceFileName.LastIndexOf(".");
                if (index >= 0)
                {
                    selRefFileName = selRefFileName.Substring(0, index);
                }
                // If the stored file is not among the available references, the first entry, if
                // any, is selected instead.
                if (!string.IsNullOrEmpty(selRefFileName) && referenceFileDropDown.Items.Contains(selRefFileName))
                {
                    referenceFileDropDown.SelectedIndex = referenceFileDropDown.Items.IndexOf(selRefFileName);
                }
                else if (referenceFileDropDown.Items.Count > 0)
                {
                    referenceFileDropDown.SelectedIndex = 0;
                }
            }
            // Recorded after the programmatic selection, so the handler skips a repeated event for
            // the same item.
            lastSelectedItem = referenceFileDropDown.SelectedItem;
            parentForm.SetSelectedRefFileIndex(referenceFileDropDown.SelectedIndex);
            // Setting Checked raises CheckedChanged only when the value changes. The explicit
            // UpdateUI below covers the case where it does not.
            alternativeCalibrantOption.Checked = altChecked;
            UtilliseInternalCalibrantOption.Checked = !altChecked;
            UpdateUI();
        }

        /// <summary>
        /// Bails out when the event reports the item already recorded (reference comparison).
        /// Otherwise it refreshes the file name and pushes the new index to the parent form, which
        /// must already be set by ConfigureDialog.
        /// </summary>
        private void ReferenceMassSelectionChangedHandler(object sender, EventArgs e)
        {
            if ( (lastSelectedItem != null) && (lastSelectedItem == referenceFileDropDown.SelectedItem))
            {
                return;
            }
            GetSelectedReferenceFileName();
            lastSelectedItem = referenceFileDropDown.SelectedItem;
            if (lastSelectedItem != null && !string.IsNullOrEmpty(lastSelectedItem.ToString()) && referenceFileDropDown.Items.Contains(lastSelectedItem.ToString()))
            {
                int selectedIndex = referenceFileDropDown.Items.IndexOf(lastSelectedItem.ToString());
                parentForm.SetSelectedRefFileIndex(selectedIndex);
            }
        }

        /// <summary>
        /// Builds the file name from the dropdown entry, e.g. "abc" gives "abc.ref"; with no
        /// selection, or an empty entry, the name becomes null.
        /// </summary>
        private void GetSelectedReferenceFileName()
        {
            object selected = referenceFileDropDown.SelectedItem;
            if (selected != null && !string.IsNullOrEmpty(selected.ToString()))
            {
                this.selectedReferenceFileName = string.Format("{0}.ref", selected.ToString());
            }
            else
            {
                selectedReferenceFileName = null;
            }
        }

        private void RadioOptionCheckedHandler(object sender, EventArgs e)
        {
            UpdateUI();
        }

        /// <summary>
        /// Both radio buttons route here, so a single toggle can run this twice. The dropdown and
        /// warning are shown only for the alternative calibrant.
        /// </summary>
        private void UpdateUI()
        {
            alternativeCalibrantSelected = alternativeCalibrantOption.Checked;
            referenceFileDropDown.Enabled = alternativeCalibrantSelected;
            AltCaliWarnPicBox.Visible = alternativeCalibrantSelected;
            AltCaliWarnLabel.Visible = alternativeCalibrantSelected;

            if (alternativeCalibrantSelected)
            {
                referenceFileDropDown.Visible = alternativeCalibrantSelected;
                referenceFileLabel.Visible = alternativeCalibrantSelected;
                // Reselects the remembered entry if the list still holds it, else falls back to
                // the first entry; an empty list keeps no selection.
                if (lastSelectedItem != null && !string.IsNullOrEmpty(lastSelectedItem.ToString()) && referenceFileDropDown.Items.Contains(lastSelectedItem.ToString()))
                {
                    referenceFileDropDown.SelectedIndex = referenceFileDropDown.Items.IndexOf(lastSelectedItem.ToString());
                }
                else if (referenceFileDropDown.Items.Count > 0)
                {
                    referenceFileDropDown.SelectedIndex = 0;
                }
            }
            else
            {
                // The file name is still derived from the dropdown while the internal option is
                // chosen, so it reflects the hidden selection.
                GetSelectedReferenceFileName();
                referenceFileDropDown.Visible = alternativeCalibrantSelected;
                referenceFileLabel.Visible = alternativeCalibrantSelected;
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureAdvancedCalibrationForm));
            this.OKButton = new ConsoleButton();
            this.cancelButton = new ConsoleButton();
            this.setupGroupBox = new ConsoleGroupBox();
            this.alternativeCalibrantOption = new ConsoleRadioButton();
            this.referenceFileLabel = new ConsoleLabel();
            this.UtilliseInternalCalibrantOption = new ConsoleRadioButton();
            this.referenceFileDropDown = new ConsoleDropdown();
            this.consolePanel = new ConsolePanel();
            this.AltCaliWarnLabel = new ConsoleLabel();
            this.AltCaliWarnPicBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.OKButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setupGroupBox)).BeginInit();
            this.setupGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alternativeCalibrantOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.referenceFileLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UtilliseInternalCalibrantOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.referenceFileDropDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel)).BeginInit();
            this.consolePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AltCaliWarnLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AltCaliWarnPicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.BackColor = System.Drawing.Color.GreenYellow;
            this.OKButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.MainLight;
            this.OKButton.ConsoleFontStyle = ElveZa.FontStyleType.Bold_Medium_White_On_MainLight;
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Exclusive = false;
            this.OKButton.ForeColor = System.Drawing.Color.Black;
            this.OKButton.HasError = false;
            this.OKButton.Name = "OKButton";
            this.OKButton.Offline = false;
            this.OKButton.ToolTip = "";
            this.OKButton.UseVisualStyleBackColor = false;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
            this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.MainLight;
            this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.Bold_Medium_White_On_MainLight;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            // 
            // setupGroupBox
            // 
            resources.ApplyResources(this.setupGroupBox, "setupGroupBox");
            this.setupGroupBox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.setupGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.ListBackground;
            this.setupGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.Bold_Small_Blue;
            this.setupGroupBox.Controls.Add(this.alternativeCalibrantOption);
            this.setupGroupBox.Controls.Add(this.referenceFileLabel);
            this.setupGroupBox.Controls.Add(this.UtilliseInternalCalibrantOption);
            this.setupGroupBox.Controls.Add(this.referenceFileDropDown);
            this.setupGroupBox.Exclusive = false;
            this.setupGroupBox.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.setupGroupBox.Name = "setupGroupBox";
            this.setupGroupBox.Offline = false;
            this.setupGroupBox.TabStop = false;
            this.setupGroupBox.ToolTip = "";
            // 
            // alternativeCalibrantOption
            // 
            resources.ApplyResources(this.alternativeCalibrantOption, "alternativeCalibrantOption");
            this.alternativeCalibrantOption.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.alternativeCalibrantOption.ConsoleBackStyle = ElveZa.BackgroundStyleType.ListBackground;
            this.alternativeCalibrantOption.ConsoleFontStyle = ElveZa.FontStyleType.Bold_Small_Blue;
            this.alternativeCalibrantOption.Exclusive = false;
            this.alternativeCalibrantOption.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.alternativeCalibrantOption.HasError = false;
            this.alternativeCalibrantOption.Name = "alternativeCalibrantOption";
            this.alternativeCalibrantOption.Offline = false;
            this.alternativeCalibrantOption.ToolTip = "";
            this.alternativeCalibrantOption.UseVisualStyleBackColor = false;
            this.alternativeCalibrantOption.CheckedChanged += new System.EventHandler(this.RadioOptionCheckedHandler);
            // 
            // referenceFileLabel
            // 
            resources.ApplyResources(this.referenceFileLabel, "referenceFileLabel");
            this.referenceFileLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.referenceFileLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ListBackground;
            this.referenceFileLabel.ConsoleFontStyle = ElveZa.FontStyleType.Bold_Small_Blue;
            this.referenceFileLabel.DecimalPlaces = -1;
            this.referenceFileLabel.Exclusive = false;
            this.referenceFileLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.referenceFileLabel.Name = "referenceFileLabel";
            this.referenceFileLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            this.referenceFileLabel.Offline = false;
            this.referenceFileLabel.WordWrap = false;
            // 
            // UtilliseInternalCalibrantOption
            // 
            resources.ApplyResources(this.UtilliseInternalCalibrantOption, "UtilliseInternalCalibrantOption");
            this.UtilliseInternalCalibrantOption.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.UtilliseInternalCalibrantOption.Checked = true;
            this.UtilliseInternalCalibrantOption.ConsoleBackStyle = ElveZa.BackgroundStyleType.ListBackground;
            this.UtilliseInternalCalibrantOption.ConsoleFontStyle = ElveZa.FontStyleType.Bold_Small_Blue;
            this.UtilliseInternalCalibrantOption.Exclusive = false;
            this.UtilliseInternalCalibrantOption.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.UtilliseInternalCalibrantOption.HasError = false;
            this.UtilliseInternalCalibrantOption.Name = "UtilliseInternalCalibrantOption";
            this.UtilliseInternalCalibrantOption.Offline = false;
            this.UtilliseInternalCalibrantOption.TabStop = true;
            this.UtilliseInternalCalibrantOption.ToolTip = "";
            this.UtilliseInternalCalibrantOption.UseVisualStyleBackColor = false;
            this.UtilliseInternalCalibrantOption.CheckedChanged += new System.EventHandler(this.RadioOptionCheckedHandler);
            // 
            // referenceFileDropDown
            // 
            resources.ApplyResources(this.referenceFileDropDown, "referenceFileDropDown");
            this.referenceFileDropDown.BackColor = System.Drawing.Color.White;
            this.referenceFileDropDown.ConsoleBackStyle = ElveZa.BackgroundStyleType.ComboEnabled;
            this.referenceFileDropDown.ConsoleFontStyle = ElveZa.FontStyleType.Bold_Medium_Navy;
            this.referenceFileDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.referenceFileDropDown.Exclusive = false;
            this.referenceFileDropDown.ForeColor = System.Drawing.Color.Navy;
            this.referenceFileDropDown.FormattingEnabled = true;
            this.referenceFileDropDown.HasError = false;
            this.referenceFileDropDown.Images = null;
            this.referenceFileDropDown.Name = "referenceFileDropDown";
            this.referenceFileDropDown.Offline = false;
            this.referenceFileDropDown.ToolTip = "";
            this.referenceFileDropDown.SelectedIndexChanged += new System.EventHandler(this.ReferenceMassSelectionChangedHandler);
            // 
            // consolePanel
            // 
            this.consolePanel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.consolePanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ListBackground;
            this.consolePanel.ConsoleFontStyle = ElveZa.FontStyleType.Bold_Small_Blue;
            this.consolePanel.Controls.Add(this.AltCaliWarnLabel);
            this.consolePanel.Controls.Add(this.AltCaliWarnPicBox);
            resources.ApplyResources(this.consolePanel, "consolePanel");
            this.consolePanel.Exclusive = false;
            this.consolePanel.ForeColor = System.Drawing.Color.SlateGray;
            this.consolePanel.Name = "consolePanel";
            this.consolePanel.Offline = false;
            this.consolePanel.RoundedCorners = true;
            // 
            // AltCaliWarnLabel
            // 
            this.AltCaliWarnLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.AltCaliWarnLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ListBackground;
            this.AltCaliWarnLabel.ConsoleFontStyle = ElveZa.FontStyleType.Bold_Small_Blue;
            this.AltCaliWarnLabel.DecimalPlaces = -1;
            this.AltCaliWarnLabel.Exclusive = false;
            resources.ApplyResources(this.AltCaliWarnLabel, "AltCaliWarnLabel");
            this.AltCaliWarnLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.AltCaliWarnLabel.Name = "AltCaliWarnLabel";
            this.AltCaliWarnLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            this.AltCaliWarnLabel.Offline = false;
            this.AltCaliWarnLabel.WordWrap = false;
            // 
            // AltCaliWarnPicBox
            // 
            resources.ApplyResources(this.AltCaliWarnPicBox, "AltCaliWarnPicBox");
            this.AltCaliWarnPicBox.Name = "AltCaliWarnPicBox";
            this.AltCaliWarnPicBox.TabStop = false;
            this.AltCaliWarnPicBox.Tag = "A_CALIBRATION_SPEED_WARNING";
            // 
            // ConfigureAdvancedCalibrationForm
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.ControlBox = false;
            this.Controls.Add(this.setupGroupBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.consolePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigureAdvancedCalibrationForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.OKButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.setupGroupBox)).EndInit();
            this.setupGroupBox.ResumeLayout(false);
            this.setupGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alternativeCalibrantOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.referenceFileLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UtilliseInternalCalibrantOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.referenceFileDropDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel)).EndInit();
            this.consolePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AltCaliWarnLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AltCaliWarnPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The button's DialogResult closes the dialog with OK whether or not remoteMS is
        /// available. Without it, nothing is sent.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            if (remoteMS != null)
            {
                // Recomputed here so the name matches the current dropdown selection at the moment
                // of confirmation.
                GetSelectedReferenceFileName();
                remoteMS.SetupCalibration(alternativeCalibrantOption.Checked, selectedReferenceFileName);
                if (alternativeCalibrantOption.Checked)
                {
                    // turn off beam check when alternate calibrant is required.  
                    // without this, system would run the "send calibrant to waste" beam check and not run the 
                    // "alt calibrant" beam check. 
                    remoteMS.ConfigureStartupBeamCheck(false);
                }
                // Saves the confirmed entry and reports its index to the parent form, matching
                // what the selection handler does.
                lastSelectedItem = referenceFileDropDown.SelectedItem; // To store the current selected ReferenceMass type
                if (lastSelectedItem != null && !string.IsNullOrEmpty(lastSelectedItem.ToString()) && referenceFileDropDown.Items.Contains(lastSelectedItem.ToString()))
                {
                    int selectedIndex = referenceFileDropDown.Items.IndexOf(lastSelectedItem.ToString());
                    parentForm.SetSelectedRefFileIndex(selectedIndex);
                }
            }
        }


        /// <summary>
        /// Created only in the Empower branch of the constructor and released by the finalizer.
        /// </summary>
        private MilStorageServerLib.MilStorageServerClass mss = null;

        /// <summary>
        /// Walks count pointer-sized slots starting at ptr, reading one string pointer from each.
        /// For example, count 3 in a 64-bit process reads offsets 0, 8 and 16. A count of zero or
        /// less returns an empty list without touching ptr.
        /// </summary>
        private ArrayList IntPtrToArray(int count, IntPtr ptr)
        {
            ArrayList list = new ArrayList();
            if (count > 0)
            {
                IntPtr addr = ptr;
                for (int i = 0; i < count; i++)
                {
                    IntPtr a = Marshal.ReadIntPtr(addr);
                    string s = Marshal.PtrToStringAuto(a);
                    list.Add(s);
                    // Marshal.SizeOf on an IntPtr gives the pointer width of the process, 4 or 8
                    // bytes.
                    addr = (IntPtr)((long)addr + Marshal.SizeOf(a));
                }
            }
            return list;
        }
    }
}
