/*
 * A dialog form that lets the user override the optical filter position. The constructor fills the
 * drop-down with five localized filter names. Their order must match the FilterType values,
 * because the enum doubles as the list index. SetMode must be called after construction: it maps
 * an instrument enumeration string to FilterType, selects that index and disables the list for
 * automatic mode. The checkbox enables the list or resets it to Automatic. OK and Cancel end the
 * dialog through DialogResult. Activation swaps in this dialog's F1 help topic, and deactivation
 * restores the previous one.
 */
namespace ElveZa
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Summary description for PDAOpticalFilterOverride.
    /// </summary>
    [ComVisible(false)]
    public class PDAOpticalFilterOverride : Form
    {
        private ComboBox filterMode;
        private CheckBox enableOverride;
        private string FilterAutomaticStr;
        private string FilterSecondOrderStr;
        private string FilterNoneStr;
        private string FilterErbiumStr;
        private string FilterShutterStr;
        private string filename;
        private string parentHelpID;

        private Button okButton;
        private Button cancelButton;
        private ConsoleButton helpButton;

        private Container components;

        /// <summary>
        /// Read once when the form is created and passed to the help lookup on every activation.
        /// </summary>
        private IdentityInfo identityInfo = Identity.Info();

        #region constructor

        public PDAOpticalFilterOverride()
        {
            try
            {
                // If any step in this block throws, the exception is swallowed and the drop-down
                // keeps only the entries added before the failure.
                InitializeComponent();
                // Set the form's auto scale mode to "Font" so it will be compatible with different
                // OSes and their default fonts
                this.AutoScaleMode = AutoScaleMode.Font;

                // Fill the drop-down with strings that are culture specific
                FilterAutomaticStr = Resources.GetString("FilterType_Automatic");
                FilterSecondOrderStr = Resources.GetString("FilterType_SecondOrder");
                FilterNoneStr = Resources.GetString("FilterType_None");
                FilterErbiumStr = Resources.GetString("FilterType_Erbium");
                FilterShutterStr = Resources.GetString("FilterType_Shutter");

                // The add order gives Automatic index 0, SecondOrder 1, None 2, Erbium 3 and
                // Shutter 4, which matches FilterType. SetMode and enableOverride_Click select by
                // those indices, so reordering these lines would select the wrong filter.
                filterMode.Items.Add(FilterAutomaticStr);
                filterMode.Items.Add(FilterSecondOrderStr);
                filterMode.Items.Add(FilterNoneStr);
                filterMode.Items.Add(FilterErbiumStr);
                filterMode.Items.Add(FilterShutterStr);
            }
            catch (Exception) { }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region public members

        public void SetMode(string currentMode)
        {
            FilterType mode;
            // These five strings are the instrument's names for each filter position. currentMode
            // is compared against them with exact, case-sensitive string equality.
            string FilterNone = Resources.GetICSEnumeration("tFilterPosition", "FilterPositionNone_0");
            string FilterOrder = Resources.GetICSEnumeration("tFilterPosition", "FilterPositionOrder_1");
            string FilterErbium = Resources.GetICSEnumeration("tFilterPosition", "FilterPositionErbium_2");
            string FilterShutter = Resources.GetICSEnumeration("tFilterPosition", "FilterPositionShutter_3");
            string FilterAuto = Resources.GetICSEnumeration("tFilterPosition", "FilterPositionAuto_4");

            if (currentMode == FilterNone)
            {
                mode = FilterType.None;
            }
            else if (currentMode == FilterOrder)
            {
                mode = FilterType.Order;
            }
            else if (currentMode == FilterErbium)
            {
                mode = FilterType.Erbium;
            }
            else if (currentMode == FilterShutter)
            {
                mode = FilterType.Shutter;
            }
            else if (currentMode == FilterAuto)
            {
                mode = FilterType.Automatic;
            }
            else
            {
                // Any string that matches none of the five positions selects Automatic.
                mode = FilterType.Automatic; // unknown type, perform auto
            }

            // Only the exact automatic string disables the list. For example, the Erbium string
            // selects index 3 with the list enabled, and the automatic string selects index 0 with
            // it disabled. An unknown string also selects index 0, but the list stays enabled.
            filterMode.Enabled = (currentMode != FilterAuto);
            filterMode.SelectedIndex = (int)mode;
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PDAOpticalFilterOverride));
            this.filterMode = new ComboBox();
            this.enableOverride = new CheckBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.helpButton = new ConsoleButton();
            ((ISupportInitialize)(this.helpButton)).BeginInit();
            this.SuspendLayout();
            //
            // filterMode
            //
            this.filterMode.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.filterMode, "filterMode");
            this.filterMode.Name = "filterMode";
            //
            // enableOverride
            //
            resources.ApplyResources(this.enableOverride, "enableOverride");
            this.enableOverride.ForeColor = Color.SlateGray;
            this.enableOverride.Name = "enableOverride";
            this.enableOverride.Click += new EventHandler(this.enableOverride_Click);
            //
            // okButton
            //
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Name = "okButton";
            //
            // cancelButton
            //
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Click += new EventHandler(this.PDAOpticalFilterOverrideCancelButton_Click);
            //
            // helpButton
            //
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.BackColor = Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = BackgroundStyleType.Normal;
            this.helpButton.ConsoleFontStyle = FontStyleType.Help;
            this.helpButton.Exclusive = false;
            this.helpButton.ForeColor = Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            //
            // PDAOpticalFilterOverride
            //
            this.AcceptButton = this.okButton;
            this.BackColor = Color.FromArgb(213, 223, 238);
            this.CancelButton = this.cancelButton;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.enableOverride);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.filterMode);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PDAOpticalFilterOverride";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Activated += new EventHandler(this.PDAOpticalFilterOverride_Activated);
            this.Deactivate += new EventHandler(this.PDAOpticalFilterOverride_Deactivate);
            ((ISupportInitialize)(this.helpButton)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region event handlers

        private void PDAOpticalFilterOverrideCancelButton_Click(object sender, EventArgs e)
        {
            // DialogResult is already Cancel from the button's property, so closing the form
            // returns that result to the caller.
            Close();
        }

        private void enableOverride_Click(object sender, EventArgs e)
        {
            // Unchecking resets the selection to index 0 (Automatic) before disabling the list.
            // Clearing the override therefore always leaves automatic mode selected.
            if (enableOverride.Checked)
            {
                filterMode.Enabled = true;
            }
            else
            {
                filterMode.SelectedIndex = 0;
                filterMode.Enabled = false;
            }
        }

        private void PDAOpticalFilterOverride_Activated(object sender, EventArgs e)
        {
            // The current help file and parent topic are saved into fields before this dialog's
            // topic replaces them. Deactivate restores whatever the most recent activation saved.
            F1HelpFilter.GetHelpID(ref filename, ref parentHelpID);
            F1HelpFilter.SetHelpID(identityInfo, this, "Setting_The_Optical_Filter_Override");
        }

        private void PDAOpticalFilterOverride_Deactivate(object sender, EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(filename, parentHelpID);
        }

        #endregion

        /// <summary>
        /// The numeric values are the drop-down indices, not the instrument's enumeration order.
        /// </summary>
        private enum FilterType
        {
            Automatic = 0,
            Order = 1,
            None = 2,
            Erbium = 3,
            Shutter = 4
        };
    }
}
