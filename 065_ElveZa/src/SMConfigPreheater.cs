/*
 * A fixed-size dialog that shows the column module type and whether a preheater is present, and
 * sends the chosen preheater mode to the remote interface. The constructor that takes a remote
 * reads the autosampler configuration XML once, fills the labels and preselects a radio button. OK
 * stays disabled until a radio button's checked state changes; clicking it sends the matching mode
 * and closes the dialog. Activation and deactivation swap the F1 help context in and out, and a
 * realtime thread is set up to poll status XML from the same remote.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ElveZa.Remote;
using System.Xml;

namespace ElveZa
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class SMConfigPreheater
		: ConsoleForm
    {
        /// <summary>
        /// Source of the configuration and target of SetPreheater; it stays null when the
        /// parameterless constructor is used, and then no configuration is read.
        /// </summary>
        protected IRemoteSM iRemoteSM = null;
        protected RealtimeThread realtimeThread;

        protected bool firstStatus = false;
        protected IdentityInfo identityInfo = Identity.Info();

        private System.ComponentModel.IContainer components;

        protected ConsoleButton cancelButton;
        protected ConsoleButton okButton;
        private ConsoleLabel consoleLabel6;
        private System.Windows.Forms.GroupBox groupBox2;
        private ConsoleLabel preheaterStatus;
        private ConsoleRadioButton preheaterActive;
        private ConsoleRadioButton preheaterDisabled;
        private ConsoleLabel consoleLabel2;
        /// <summary>
        /// Together with keyword and chmfilename, this holds the help ID that was current before
        /// this dialog was activated, so Deactivate can put it back.
        /// </summary>
        private string filename;
        private string keyword;
        private string chmfilename;
        private ConsoleLabel moduleType;
        private ConsoleLabel columnModuleType;
        private ConsoleButton helpButton;
        protected Microsoft.Samples.LocalizationFilter localizationFilter1;

        /// <summary>
        /// Builds the controls only, with no remote and no realtime thread; an exception from
        /// InitializeComponent is logged instead of thrown.
        /// </summary>
        public SMConfigPreheater()
		{
			try 
			{
				InitializeComponent();
			}
			catch (Exception ex) 
			{
                TraceLog.WriteException(ex);
			}
        }

        /// <summary>
        /// Any exception after InitializeComponent, such as a missing XML element or a non-numeric
        /// mode, is swallowed and ends the filling early, so later labels and buttons keep their
        /// designer defaults.
        /// </summary>
        public SMConfigPreheater(IRemoteSM iRemote)
		{
			try 
			{
                this.iRemoteSM = iRemote;

				InitializeComponent();

				this.realtimeThread = new RealtimeThread(this);
				this.realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
				this.realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
				this.realtimeThread.EnableUpdates = true;

                if(null != iRemoteSM)
                {
                    string statusXml = iRemoteSM.AutosamplerConfig;
                    XmlDocument statusXmlDoc = new XmlDocument();
                    statusXmlDoc.LoadXml(statusXml);

                    ServerLibEnum.ColumnModuleType modType = this.iRemoteSM.ColumnModuleType;
                    
                    Boolean bPreheaterPresent = false;
                    // The options group starts disabled, and only the CH30A_3 branch enables it;
                    // for every other type, the preheater presence also stays false.
                    groupBox2.Enabled = false;

                    if (modType == ServerLibEnum.ColumnModuleType.CH30A_3)
                    {
                        columnModuleType.Text = Resources.GetICSEnumeration("tColumnModuleType", "CH30A_3");
                        bPreheaterPresent = Convert.ToBoolean(statusXmlDoc.DocumentElement["ColumnModulePreheaterPresent"].InnerText);
                        groupBox2.Enabled = true;
                    }
                    else if (modType == ServerLibEnum.ColumnModuleType.CH_1)
                        columnModuleType.Text = Resources.GetICSEnumeration("tColumnModuleType", "CH_1");
                    else if (modType == ServerLibEnum.ColumnModuleType.CHC_2)
                        columnModuleType.Text = Resources.GetICSEnumeration("tColumnModuleType", "CHC_2");
                    else if (modType == ServerLibEnum.ColumnModuleType.Unknown)
                        columnModuleType.Text = Resources.GetICSEnumeration("tColumnModuleType", "Unknown_0");

                    if (bPreheaterPresent)
                        preheaterStatus.Text = Resources.GetString("SMPreheater_Present");
                    else
                        preheaterStatus.Text = Resources.GetString("SMPreheater_NotPresent");

                    string preheaterState = statusXmlDoc.DocumentElement["PreHeaterConfig"].InnerText;
                    // Takes the text after the first underscore; for example, "X_1" gives "1".
                    // With no underscore, IndexOf returns -1, so the whole string is used.
                    string value = preheaterState.Substring(preheaterState.IndexOf('_') + 1);

                    // Checking preheaterDisabled changes both radio buttons from the designer
                    // default, so both CheckedChanged handlers fire and OK becomes enabled. A
                    // value of 1 changes nothing, and any other number leaves the default
                    // selection.
                    if (Convert.ToInt16(value) == 0) 
                        preheaterDisabled.Checked = true;
                    else if (Convert.ToInt16(value) == 1) 
                        preheaterActive.Checked = true;
                }
            }
            catch (Exception)
			{
			}
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMConfigPreheater));
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.cancelButton = new ElveZa.ConsoleButton();
            this.okButton = new ElveZa.ConsoleButton();
            this.consoleLabel6 = new ElveZa.ConsoleLabel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.preheaterDisabled = new ElveZa.ConsoleRadioButton();
            this.consoleLabel2 = new ElveZa.ConsoleLabel();
            this.preheaterActive = new ElveZa.ConsoleRadioButton();
            this.preheaterStatus = new ElveZa.ConsoleLabel();
            this.moduleType = new ElveZa.ConsoleLabel();
            this.columnModuleType = new ElveZa.ConsoleLabel();
            this.helpButton = new ElveZa.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.preheaterDisabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.preheaterActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.preheaterStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnModuleType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
            this.cancelButton.CausesValidation = false;
            this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
            this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.ControlButton;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.TabIndex = 90;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.BackColor = System.Drawing.Color.GreenYellow;
            this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
            this.okButton.ConsoleFontStyle = ElveZa.FontStyleType.ControlButton;
            this.okButton.Enabled = false;
            this.okButton.Exclusive = false;
            this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.okButton.ForeColor = System.Drawing.Color.Black;
            this.okButton.HasError = false;
            this.okButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Offline = false;
            this.okButton.TabIndex = 89;
            this.okButton.ToolTip = "";
            this.okButton.UseVisualStyleBackColor = false;
            this.okButton.Click += new System.EventHandler(this.acceptButton_Click);
            // 
            // consoleLabel6
            // 
            this.consoleLabel6.AutoSize = true;
            this.consoleLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel6.ConsoleBackStyle = ElveZa.BackgroundStyleType.HeaderStyleLight;
            this.consoleLabel6.ConsoleFontStyle = ElveZa.FontStyleType.HeaderText;
            this.consoleLabel6.DecimalPlaces = -1;
            this.consoleLabel6.Exclusive = false;
            this.consoleLabel6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel6.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.consoleLabel6, "consoleLabel6");
            this.consoleLabel6.Name = "consoleLabel6";
            this.consoleLabel6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.consoleLabel6.Offline = false;
            this.consoleLabel6.TabIndex = 97;
            this.consoleLabel6.WordWrap = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.preheaterDisabled);
            this.groupBox2.Controls.Add(this.consoleLabel2);
            this.groupBox2.Controls.Add(this.preheaterActive);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabIndex = 99;
            this.groupBox2.TabStop = false;
            // 
            // preheaterDisabled
            // 
            this.preheaterDisabled.AutoSize = true;
            this.preheaterDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.preheaterDisabled.ConsoleBackStyle = ElveZa.BackgroundStyleType.HeaderStyleLight;
            this.preheaterDisabled.ConsoleFontStyle = ElveZa.FontStyleType.RadioButtonNormalGray;
            this.preheaterDisabled.Exclusive = false;
            this.preheaterDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.preheaterDisabled.ForeColor = System.Drawing.Color.Navy;
            this.preheaterDisabled.HasError = false;
            resources.ApplyResources(this.preheaterDisabled, "preheaterDisabled");
            this.preheaterDisabled.Name = "preheaterDisabled";
            this.preheaterDisabled.Offline = false;
            this.preheaterDisabled.TabIndex = 3;
            this.preheaterDisabled.TabStop = true;
            this.preheaterDisabled.ToolTip = "";
            this.preheaterDisabled.UseVisualStyleBackColor = false;
            this.preheaterDisabled.CheckedChanged += new System.EventHandler(this.disabled_CheckedChanged);
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.AutoSize = true;
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.HeaderStyleLight;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.HeaderText;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            this.consoleLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel2.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.TabIndex = 0;
            this.consoleLabel2.WordWrap = false;
            // 
            // preheaterActive
            // 
            this.preheaterActive.AutoSize = true;
            this.preheaterActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.preheaterActive.Checked = true;
            this.preheaterActive.ConsoleBackStyle = ElveZa.BackgroundStyleType.HeaderStyleLight;
            this.preheaterActive.ConsoleFontStyle = ElveZa.FontStyleType.RadioButtonNormalGray;
            this.preheaterActive.Exclusive = false;
            this.preheaterActive.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.preheaterActive.ForeColor = System.Drawing.Color.Navy;
            this.preheaterActive.HasError = false;
            resources.ApplyResources(this.preheaterActive, "preheaterActive");
            this.preheaterActive.Name = "preheaterActive";
            this.preheaterActive.Offline = false;
            this.preheaterActive.TabIndex = 1;
            this.preheaterActive.TabStop = true;
            this.preheaterActive.ToolTip = "";
            this.preheaterActive.UseVisualStyleBackColor = false;
            this.preheaterActive.CheckedChanged += new System.EventHandler(this.active_CheckedChanged);
            // 
            // preheaterStatus
            // 
            this.preheaterStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.preheaterStatus.ConsoleBackStyle = ElveZa.BackgroundStyleType.ContentStyleWhiteBG;
            this.preheaterStatus.ConsoleFontStyle = ElveZa.FontStyleType.FieldTextBlackBG;
            this.preheaterStatus.DecimalPlaces = -1;
            this.preheaterStatus.Exclusive = false;
            this.preheaterStatus.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.preheaterStatus.ForeColor = System.Drawing.Color.Navy;
            this.preheaterStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.preheaterStatus, "preheaterStatus");
            this.preheaterStatus.Name = "preheaterStatus";
            this.preheaterStatus.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.preheaterStatus.Offline = false;
            this.preheaterStatus.TabIndex = 173;
            this.preheaterStatus.WordWrap = false;
            // 
            // moduleType
            // 
            this.moduleType.AutoSize = true;
            this.moduleType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.moduleType.ConsoleBackStyle = ElveZa.BackgroundStyleType.HeaderStyleLight;
            this.moduleType.ConsoleFontStyle = ElveZa.FontStyleType.HeaderText;
            this.moduleType.DecimalPlaces = -1;
            this.moduleType.Exclusive = false;
            this.moduleType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.moduleType.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.moduleType, "moduleType");
            this.moduleType.Name = "moduleType";
            this.moduleType.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.moduleType.Offline = false;
            this.moduleType.TabIndex = 174;
            this.moduleType.WordWrap = false;
            // 
            // columnModuleType
            // 
            this.columnModuleType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.columnModuleType.ConsoleBackStyle = ElveZa.BackgroundStyleType.ContentStyleWhiteBG;
            this.columnModuleType.ConsoleFontStyle = ElveZa.FontStyleType.FieldTextBlackBG;
            this.columnModuleType.DecimalPlaces = -1;
            this.columnModuleType.Exclusive = false;
            this.columnModuleType.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.columnModuleType.ForeColor = System.Drawing.Color.Navy;
            this.columnModuleType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.columnModuleType, "columnModuleType");
            this.columnModuleType.Name = "columnModuleType";
            this.columnModuleType.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.columnModuleType.Offline = false;
            this.columnModuleType.TabIndex = 175;
            this.columnModuleType.WordWrap = false;
            // 
            // helpButton
            // 
            this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
            this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.ControlButton;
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
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            this.helpButton.Visible = false;
            // 
            // SMConfigPreheater
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.ClientSize = new System.Drawing.Size(298, 209);
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.columnModuleType);
            this.Controls.Add(this.moduleType);
            this.Controls.Add(this.preheaterStatus);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.consoleLabel6);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SMConfigPreheater";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Activated += new System.EventHandler(this.SMConfigPreheater_Activated);
            this.Deactivate += new System.EventHandler(this.SMConfigPreheater_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.preheaterDisabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.preheaterActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.preheaterStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnModuleType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Polling callback for the realtime thread: it yields the status XML string, or null when
        /// there is no remote or no status.
        /// </summary>
        void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            statusObject = null;

            if (null != this.iRemoteSM)
            {
                if (null != this.iRemoteSM.AutosamplerStatusXml)
                {
                    string statusXml = iRemoteSM.AutosamplerStatusXml;
                    statusObject = statusXml;
                }
            }
        }
        
        void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
		{
			try 
			{
			}
			catch (Exception ex) 
			{
				TraceLog.WriteException(ex);
			}
		}		

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// When neither button is checked, no mode is sent, but the dialog still closes.
        /// </summary>
        protected virtual void acceptButton_Click(object sender, System.EventArgs e)
        {
            if (preheaterDisabled.Checked)
                iRemoteSM.SetPreheater(ServerLibEnum.PreheaterMode.Disabled);
            else if (preheaterActive.Checked)
                iRemoteSM.SetPreheater(ServerLibEnum.PreheaterMode.Active);

            this.Close();
        }
        private void SMConfigPreheater_Activated(object sender, EventArgs e)
        {
            // Saves the current help ID into the fields before this dialog's own help ID is
            // installed, so the order of these two calls matters.
            F1HelpFilter.GetHelpID(ref filename, ref keyword, ref chmfilename);
            F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_Config_Preheater");

        }
        private void SMConfigPreheater_Deactivate(object sender, EventArgs e)
        {
            // Restores the help ID that Activated saved.
            F1HelpFilter.SetPreviousHelpID(this.filename , this.keyword, this.chmfilename);
        }

        /// <summary>
        /// Any change in selection enables OK, including changes made from the constructor.
        /// </summary>
        private void active_CheckedChanged(object sender, EventArgs e)
        {
            okButton.Enabled = true;
        }

        private void disabled_CheckedChanged(object sender, EventArgs e)
        {
            okButton.Enabled = true;

        }

        private void passive_CheckedChanged(object sender, EventArgs e)
        {
            okButton.Enabled = true;

        }  
   
        private void helpButton_Click(object sender, EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }
    }
}
