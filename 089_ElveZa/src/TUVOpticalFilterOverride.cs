/*
 * Presents a dialog for choosing an optical filter position: automatic, second order, none, erbium
 * or shutter. The caller passes the current position string to SetMode, which selects the matching
 * combo item and enables the combo only when the position is not automatic. Unchecking the
 * override checkbox returns the selection to automatic and locks the combo. While the form is
 * active, its own context help replaces the help that was set before, and that earlier help is
 * restored on deactivation.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ElveZa;


namespace ElveZa
{
    [ComVisible(false)]
    public class TUVOpticalFilterOverride : Form
    {
        /// <summary>
        /// The member order doubles as combo indexes (Automatic=0 … Shutter=4), so it must match
        /// the order in which the constructor adds the item strings.
        /// </summary>
        enum FilterType{  Automatic, Order, None, Erbium, Shutter};


        private System.Windows.Forms.ComboBox filterMode;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.CheckBox enableOverride;
        string FilterAutomatic;
        string FilterSecondOrder;
        string FilterNone;
        string FilterErbium;
        string FilterShutter;
        /// <summary>
        /// These three fields hold the help settings captured on activation, so that the deactivate
        /// handler can put them back.
        /// </summary>
        private string filename;
        private string keyword;
        private string chmfilename;
        private ConsoleButton helpButton;
        private IdentityInfo identityInfo = Identity.Info();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public TUVOpticalFilterOverride()
        {
            // Any exception from designer setup or resource lookup is discarded, so the form is
            // still built, possibly without all five items.
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                FilterAutomatic = Resources.GetString("FilterType_Automatic");
                FilterSecondOrder = Resources.GetString("FilterType_SecondOrder");
                FilterNone = Resources.GetString("FilterType_None");
                FilterErbium = Resources.GetString("FilterType_Erbium");
                FilterShutter = Resources.GetString("FilterType_Shutter");
                filterMode.Items.Add(FilterAutomatic);
                filterMode.Items.Add(FilterSecondOrder);
                filterMode.Items.Add(FilterNone);
                filterMode.Items.Add(FilterErbium);
                filterMode.Items.Add(FilterShutter);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        public void SetMode(string currentMode)
        {
            FilterType currentFilter;

            // These strings are compared with the caller's value; any value matching none of them
            // falls back to Automatic.
            string noneFilter = Resources.GetICSEnumeration("tFilterPosition", "FilterPositionNone_0");

            string secondOrderFilter = Resources.GetICSEnumeration("tFilterPosition", "FilterPositionOrder_1");
            string erbiumFilter = Resources.GetICSEnumeration("tFilterPosition", "FilterPositionErbium_2");
            string shutterFilter = Resources.GetICSEnumeration("tFilterPosition", "FilterPositionShutter_3");
            string automaticFilter = Resources.GetICSEnumeration("tFilterPosition", "FilterPositionAuto_4");

            if (currentMode == noneFilter)
                currentFilter = FilterType.None;
            else if (currentMode==secondOrderFilter)
                currentFilter = FilterType.Order;
            else if (currentMode==erbiumFilter)
                currentFilter = FilterType.Erbium;
            else if (currentMode==shutterFilter)
                currentFilter = FilterType.Shutter;
            else if (currentMode==automaticFilter)
                currentFilter = FilterType.Automatic;
            else
                currentFilter = FilterType.Automatic;
            
            // This compares the raw string rather than the chosen enum, so an unrecognised mode
            // selects Automatic but leaves the combo enabled.
            filterMode.Enabled = currentMode != automaticFilter;
            // For example, the erbium string maps to Erbium = 3, the fourth item added,
            // FilterErbium.
            filterMode.SelectedIndex =  (int)currentFilter;
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TUVOpticalFilterOverride));
            this.filterMode = new System.Windows.Forms.ComboBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.enableOverride = new System.Windows.Forms.CheckBox();
            this.helpButton = new ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            this.SuspendLayout();
            // 
            // filterMode
            // 
            this.filterMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.filterMode, "filterMode");
            this.filterMode.Name = "filterMode";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Click += new System.EventHandler(this.TUVOpticalFilterOverrideCancelButton_Click);
            // 
            // enableOverride
            // 
            resources.ApplyResources(this.enableOverride, "enableOverride");
            this.enableOverride.ForeColor = System.Drawing.Color.SlateGray;
            this.enableOverride.Name = "enableOverride";
            this.enableOverride.Click += new System.EventHandler(this.enableOverride_Click);
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
            this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.Dynamic;
            this.helpButton.Exclusive = false;
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            this.helpButton.Visible = false;
            // 
            // TUVOpticalFilterOverride
            // 
            this.AcceptButton = this.okButton;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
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
            this.Name = "TUVOpticalFilterOverride";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Activated += new System.EventHandler(this.TUVOpticalFilterOverride_Activated);
            this.Deactivate += new System.EventHandler(this.TUVOpticalFilterOverride_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private void TUVOpticalFilterOverrideCancelButton_Click(object sender, System.EventArgs e)
        {
            // The button's DialogResult is already Cancel, so closing here returns Cancel to a
            // ShowDialog caller.
            Close();
        }
        private void enableOverride_Click(object sender, System.EventArgs e)
        {
            if (enableOverride.Checked)
            {
                filterMode.Enabled = true;
            }
            else
            {
                // Index 0 is FilterAutomatic, the first item added, so turning the override off
                // always falls back to automatic.
                filterMode.SelectedIndex = 0;  // automatic
                // Disable combo box control    
                filterMode.Enabled = false;
            }
        }
        private void helpButton_Click(object sender, System.EventArgs e)
        {
            // Visible is set to false in InitializeComponent, so this handler runs only if other
            // code shows the button.
            F1HelpFilter.ShowContextHelp();

        }

        private void TUVOpticalFilterOverride_Activated(object sender, System.EventArgs e)
        {
	        //lets retrieve any previous help set by the driver to enable us to restore it later
            F1HelpFilter.GetHelpID( ref filename, ref keyword, ref chmfilename );
            // The earlier help must be read before this call overwrites it with the dialog's own
            // help ID.
            F1HelpFilter.SetDriverHelp( Identity.Info(), this, "HelpID_OpticalFilterOverride" );
        }

        private void TUVOpticalFilterOverride_Deactivate(object sender, System.EventArgs e)
        {
	        // This restores the values saved by the last activation; before any activation, the
	        // fields hold their defaults.
	        F1HelpFilter.SetPreviousHelpID( filename, keyword, chmfilename );
        }
    }
}
