/*
 * Builds and runs a fixed preferences dialog with two pairs of radio buttons: one pair for how a
 * missing vial is handled, one for whether a light is turned on. The caller sets the
 * WarnOnMissingVial and TurnLightOn properties to fill the radios, shows the dialog, then reads
 * the same properties back; each getter returns the radio's current state. OK and Cancel close the
 * dialog with the matching DialogResult. While the dialog is active, it swaps in its own F1 help
 * ID and puts back the previous one when it loses focus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElveZa
{
	/// <summary>
	/// Summary description for Preferences.
	/// </summary>
	public class Preferences : ElveZa.ConsoleForm
	{

		#region Data Members
		private IdentityInfo identityInfo = Identity.Info();
        /// <summary>
        /// These three fields hold the help ID that was active before this dialog. They are filled
        /// on Activated and handed back on Deactivate.
        /// </summary>
        string filename;
        string keyword;
        string chmfilename;
        private System.ComponentModel.IContainer components = null;

		#endregion

		#region Constructor\Dispose
		/// <summary>
		/// Summary description for Constructor.
		/// </summary>
		public Preferences()
		{
			// Required designer code to support
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Preferences));
            this.consoleLabel1 = new ElveZa.ConsoleLabel();
            this.failOnMissingVial = new ElveZa.ConsoleRadioButton();
            this.warnOnMissingVial = new ElveZa.ConsoleRadioButton();
            this.okButton = new ElveZa.ConsoleButton();
            this.cancelButton = new ElveZa.ConsoleButton();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lightOff = new ElveZa.ConsoleRadioButton();
            this.consoleLabel2 = new ElveZa.ConsoleLabel();
            this.lightOn = new ElveZa.ConsoleRadioButton();
            this.helpButton = new ElveZa.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.failOnMissingVial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warnOnMissingVial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lightOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lightOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.AutoSize = true;
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.ClearTop;
            this.consoleLabel1.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.Bold | ElveZa.FontStyleType.Text)));
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            this.consoleLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.consoleLabel1.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Natural;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.TabIndex = 0;
            this.consoleLabel1.WordWrap = false;
            // 
            // failOnMissingVial
            // 
            this.failOnMissingVial.AutoSize = true;
            this.failOnMissingVial.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.failOnMissingVial.Checked = true;
            this.failOnMissingVial.ConsoleBackStyle = ElveZa.BackgroundStyleType.ClearTop;
            this.failOnMissingVial.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.System | ElveZa.FontStyleType.Text)));
            this.failOnMissingVial.Exclusive = false;
            this.failOnMissingVial.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.failOnMissingVial.ForeColor = System.Drawing.Color.Navy;
            this.failOnMissingVial.HasError = false;
            resources.ApplyResources(this.failOnMissingVial, "failOnMissingVial");
            this.failOnMissingVial.Name = "failOnMissingVial";
            this.failOnMissingVial.Offline = false;
            this.failOnMissingVial.TabIndex = 1;
            this.failOnMissingVial.TabStop = true;
            this.failOnMissingVial.ToolTip = "";
            this.failOnMissingVial.UseVisualStyleBackColor = false;
            // 
            // warnOnMissingVial
            // 
            this.warnOnMissingVial.AutoSize = true;
            this.warnOnMissingVial.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.warnOnMissingVial.ConsoleBackStyle = ElveZa.BackgroundStyleType.ClearTop;
            this.warnOnMissingVial.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.System | ElveZa.FontStyleType.Text)));
            this.warnOnMissingVial.Exclusive = false;
            this.warnOnMissingVial.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.warnOnMissingVial.ForeColor = System.Drawing.Color.Navy;
            this.warnOnMissingVial.HasError = false;
            resources.ApplyResources(this.warnOnMissingVial, "warnOnMissingVial");
            this.warnOnMissingVial.Name = "warnOnMissingVial";
            this.warnOnMissingVial.Offline = false;
            this.warnOnMissingVial.TabIndex = 2;
            this.warnOnMissingVial.TabStop = true;
            this.warnOnMissingVial.ToolTip = "";
            this.warnOnMissingVial.UseVisualStyleBackColor = false;
            // 
            // okButton
            // 
            this.okButton.BackColor = System.Drawing.Color.GreenYellow;
            this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.NoBorder;
            this.okButton.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.Bold | ElveZa.FontStyleType.System)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Exclusive = false;
            this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.okButton.ForeColor = System.Drawing.Color.Black;
            this.okButton.HasError = false;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Offline = false;
            this.okButton.TabIndex = 3;
            this.okButton.ToolTip = "";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
            this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.NoBorder;
            this.cancelButton.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.Bold | ElveZa.FontStyleType.System)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.TabIndex = 4;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.warnOnMissingVial);
            this.groupBox1.Controls.Add(this.consoleLabel1);
            this.groupBox1.Controls.Add(this.failOnMissingVial);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lightOff);
            this.groupBox2.Controls.Add(this.consoleLabel2);
            this.groupBox2.Controls.Add(this.lightOn);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            // 
            // lightOff
            // 
            this.lightOff.AutoSize = true;
            this.lightOff.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.lightOff.ConsoleBackStyle = ElveZa.BackgroundStyleType.ClearTop;
            this.lightOff.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.System | ElveZa.FontStyleType.Text)));
            this.lightOff.Exclusive = false;
            this.lightOff.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lightOff.ForeColor = System.Drawing.Color.Navy;
            this.lightOff.HasError = false;
            resources.ApplyResources(this.lightOff, "lightOff");
            this.lightOff.Name = "lightOff";
            this.lightOff.Offline = false;
            this.lightOff.TabIndex = 2;
            this.lightOff.TabStop = true;
            this.lightOff.ToolTip = "";
            this.lightOff.UseVisualStyleBackColor = false;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.AutoSize = true;
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.ClearTop;
            this.consoleLabel2.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.Bold | ElveZa.FontStyleType.Text)));
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            this.consoleLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.consoleLabel2.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Natural;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.TabIndex = 0;
            this.consoleLabel2.WordWrap = false;
            // 
            // lightOn
            // 
            this.lightOn.AutoSize = true;
            this.lightOn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.lightOn.Checked = true;
            this.lightOn.ConsoleBackStyle = ElveZa.BackgroundStyleType.ClearTop;
            this.lightOn.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.System | ElveZa.FontStyleType.Text)));
            this.lightOn.Exclusive = false;
            this.lightOn.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lightOn.ForeColor = System.Drawing.Color.Navy;
            this.lightOn.HasError = false;
            resources.ApplyResources(this.lightOn, "lightOn");
            this.lightOn.Name = "lightOn";
            this.lightOn.Offline = false;
            this.lightOn.TabIndex = 1;
            this.lightOn.TabStop = true;
            this.lightOn.ToolTip = "";
            this.lightOn.UseVisualStyleBackColor = false;
            // 
            // helpButton
            // 
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.NoBorder;
            this.helpButton.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.Bold | ElveZa.FontStyleType.System)));
            this.helpButton.Exclusive = false;
            this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.TabIndex = 252;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Visible = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // rFTNPreferences
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Preferences";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Activated += new System.EventHandler(this.rFTNPreferences_Activated);
            this.Deactivate += new System.EventHandler(this.rFTNPreferences_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.failOnMissingVial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warnOnMissingVial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lightOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lightOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion


        #region Properties
        /// <summary>
        /// Exactly one radio in the pair is checked after a set. For example, setting false checks
        /// failOnMissingVial and clears warnOnMissingVial.
        /// </summary>
        public bool WarnOnMissingVial
        {
            get
            {
                // The backing field is refreshed from the control on every read, so the result
                // reflects the user's choice rather than the last value set.
                bWarnOnMissingVial = warnOnMissingVial.Checked;
                return bWarnOnMissingVial;
            }
            set
            {
                bWarnOnMissingVial = value;
                warnOnMissingVial.Checked = bWarnOnMissingVial;
                // Both radios are set explicitly so the pair stays consistent even when Checked is
                // changed in code.
                failOnMissingVial.Checked = !bWarnOnMissingVial;
            }
        }

        /// <summary>
        /// Works like WarnOnMissingVial: the getter reads lightOn and the setter checks one radio
        /// and clears the other.
        /// </summary>
        public bool TurnLightOn
        {
            get
            {
                bTurnLightOn = lightOn.Checked;
                return bTurnLightOn;
            }
            set
            {
                bTurnLightOn = value;
                lightOn.Checked = bTurnLightOn;
                lightOff.Checked = !bTurnLightOn;
            }
        }

        #endregion

        #region Data
        /// <summary>
        /// These defaults are not what the getters report before a set. The designer checks
        /// failOnMissingVial and lightOn, so the getters return false and true.
        /// </summary>
        private bool bWarnOnMissingVial = false;
        private bool bTurnLightOn = false;
        private ElveZa.ConsoleLabel consoleLabel1;
        private ElveZa.ConsoleRadioButton failOnMissingVial;
        private ElveZa.ConsoleRadioButton warnOnMissingVial;
        private ElveZa.ConsoleButton okButton;
        private ElveZa.ConsoleButton cancelButton;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private ElveZa.ConsoleRadioButton lightOff;
        private ElveZa.ConsoleLabel consoleLabel2;
        private ElveZa.ConsoleRadioButton lightOn;
        private ElveZa.ConsoleButton helpButton;
        #endregion

		#region Event Handlers
		/// <summary>
		/// Closing is enough, since the designer sets okButton.DialogResult to OK for the caller of
		/// ShowDialog.
		/// </summary>
		private void okButton_Click( object sender, System.EventArgs e)
		{
			this.Close();
		}

        private void rFTNPreferences_Activated(object sender, EventArgs e)
        {
            // The current help ID is saved first so Deactivate can restore it after this dialog's
            // ID replaces it.
            F1HelpFilter.GetHelpID(ref filename, ref keyword, ref chmfilename);
            F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_Config_Preferences");
        }

        private void rFTNPreferences_Deactivate(object sender, EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(filename,keyword,chmfilename);
        }

        #endregion

        private void helpButton_Click(object sender, EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }
	}
}
