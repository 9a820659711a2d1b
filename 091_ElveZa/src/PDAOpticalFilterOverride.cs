/*
 * Dialog for overriding the automatic choice of optical filter. The constructor fills a drop-down
 * list with five localized names, in the same order as FilterType, so a list index equals an enum
 * value. SetMode turns the current mode string into that index, and the check box either enables
 * the list or resets it to Automatic. OK and Cancel return through DialogResult. Activation saves
 * the current help context and sets this form's own topic; deactivation restores the saved one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElveZa.Console.Controls;
using ElveZa.Utilities;

namespace ElveZa
{
	/// <summary>
	/// This form allows the user to override the automatic selection
	/// of the Optical Filter set.
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class PDAOpticalFilterOverride : System.Windows.Forms.Form
	{
        private System.Windows.Forms.ComboBox filterMode;
        private System.Windows.Forms.CheckBox enableOverride;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private ConsoleButton helpButton;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Fetched once when the form is built and passed to F1HelpFilter each time the form is
        /// activated.
        /// </summary>
        private IdentityInfo identityInfo = Identity.Info();

		public PDAOpticalFilterOverride()
		{
            // Any exception here is caught and ignored, so if a resource lookup throws, the list
            // keeps only the items added before the failure.
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                // For user interface update - Forms are no longer autoscaled
                AutoScaleMode = AutoScaleMode.Font;
            
                //
                // Initialize strings for drop-down list
                //

                // these strings MUST correspond to the order of the
                // FilterType enumeration
                FilterAutomaticStr = Resources.GetString("FilterType_Automatic");
                FilterSecondOrderStr = Resources.GetString("FilterType_SecondOrder");
                FilterNoneStr = Resources.GetString("FilterType_None");
                FilterErbiumStr = Resources.GetString("FilterType_Erbium");
                FilterShutterStr = Resources.GetString("FilterType_Shutter");
                // The resulting indices are 0 Automatic, 1 second order, 2 None, 3 Erbium and 4
                // Shutter; SetMode casts FilterType to int to pick an index, so this order must
                // match the enum.
                filterMode.Items.Add( FilterAutomaticStr );
                filterMode.Items.Add( FilterSecondOrderStr );
                filterMode.Items.Add( FilterNoneStr );
                filterMode.Items.Add( FilterErbiumStr );
                filterMode.Items.Add( FilterShutterStr );

            }
            catch (Exception)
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
		/// <summary>
		/// These values serve directly as drop-down indices, so they must stay contiguous from 0
		/// and in the same order as the items added in the constructor.
		/// </summary>
		private enum FilterType : int
		{
			Automatic  = 0,
			Order	   = 1,
			None	   = 2,
			Erbium	   = 3,
			Shutter = 4
		}

		
		/// <summary>
		/// Compares the mode string with five localized filter-position names; a mode equal to the
		/// Erbium name selects index 3, and any string that matches none of them falls back to
		/// Automatic at index 0.
		/// </summary>
		public void SetMode(string currentMode)
		{
			FilterType currentSelection;

			string filterNoneStr = Resources.GetICSEnumeration("tFilterPosition", "FilterPositionNone_0");
			string filterOrderStr = Resources.GetICSEnumeration("tFilterPosition", "FilterPositionOrder_1");
			string filterErbiumStr = Resources.GetICSEnumeration("tFilterPosition", "FilterPositionErbium_2");
			string filterShutterStr = Resources.GetICSEnumeration("tFilterPosition", "FilterPositionShutter_3");
			string filterAutoStr = Resources.GetICSEnumeration("tFilterPosition", "FilterPositionAuto_4");

			if( currentMode == filterNoneStr )
        		currentSelection = FilterType.None;
			else if( currentMode == filterOrderStr )
        		currentSelection = FilterType.Order;
			else if( currentMode == filterErbiumStr )
				currentSelection = FilterType.Erbium;
			else if( currentMode == filterShutterStr )
				currentSelection = FilterType.Shutter;
			else if( currentMode == filterAutoStr )
				currentSelection = FilterType.Automatic;
			else	// default case is automatic.
        		currentSelection = FilterType.Automatic;
			
			//If the optical filter override is not active then don't allow the user to change the filter mode.
			filterMode.Enabled = currentMode != filterAutoStr ;
			filterMode.SelectedIndex = (int)currentSelection;
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PDAOpticalFilterOverride));
            this.filterMode = new System.Windows.Forms.ComboBox();
            this.enableOverride = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.helpButton = new ElveZa.Console.Controls.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            this.SuspendLayout();
            // 
            // filterMode
            // 
            this.filterMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.filterMode, "filterMode");
            this.filterMode.Name = "filterMode";
            // 
            // enableOverride
            // 
            resources.ApplyResources(this.enableOverride, "enableOverride");
            this.enableOverride.ForeColor = System.Drawing.Color.SlateGray;
            this.enableOverride.Name = "enableOverride";
            this.enableOverride.Click += new System.EventHandler(this.enableOverride_Click);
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
            this.cancelButton.Click += new System.EventHandler(this.PDAOpticalFilterOverrideCancelButton_Click);
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.Console.Controls.BackgroundStyleType.Standard;
            this.helpButton.ConsoleFontStyle = ElveZa.Console.Controls.FontStyleType.Big;
            this.helpButton.Exclusive = false;
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            // 
            // PDAOpticalFilterOverride
            // 
            this.AcceptButton = okButton;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.CancelButton = cancelButton;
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
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Activated += new System.EventHandler(this.PDAOpticalFilterOverride_Activated);
            this.Deactivate += new System.EventHandler(this.PDAOpticalFilterOverride_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


		/// <summary>
		/// The button's DialogResult is already Cancel, so closing here ends the dialog with that
		/// result.
		/// </summary>
		private void PDAOpticalFilterOverrideCancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Checking the box enables the list; unchecking it forces the selection back to index 0
		/// (Automatic) and locks it, so an override is dropped when the box is cleared.
		/// </summary>
		private void enableOverride_Click(object sender, System.EventArgs e)
		{
        	if( enableOverride.Checked )
        	{
                filterMode.Enabled = true;
        	}
        	else
        	{
                filterMode.SelectedIndex =	0;	// Automatic
				filterMode.Enabled = false;
        	}
		}


		#region private attribs
        private string FilterAutomaticStr; 
		private string FilterSecondOrderStr; 
		private string FilterNoneStr; 
		private string FilterErbiumStr;
		private string FilterShutterStr; 
        #endregion

        #region F1/F2 Help.
        /// <summary>
        /// Hold the help file and parent topic in effect before this form was activated, so
        /// Deactivate can put them back.
        /// </summary>
        string filename;
        string parentHelpID;

        #region F1/F2 help activate event
        /// <summary>
        /// The previous help context is read through ref parameters first; only after it is saved
        /// does the form install its own help topic.
        /// </summary>
        private void PDAOpticalFilterOverride_Activated(object sender, System.EventArgs e)
        {
            F1HelpFilter.GetHelpID(
                ref filename,
                ref parentHelpID);

            F1HelpFilter.SetHelpID(identityInfo,
                (Form)this, "Setting_The_Optical_Filter_Override");
        }
        #endregion

        #region F1/F2 help deactivate
        /// <summary>
        /// Restores the values captured in Activated; if Activated has not run, both are still null
        /// when passed here.
        /// </summary>
        private void PDAOpticalFilterOverride_Deactivate(object sender, System.EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(filename, parentHelpID);
        }
        #endregion

        #endregion


	}
}
