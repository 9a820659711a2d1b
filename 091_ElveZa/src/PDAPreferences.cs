/*
 * A preferences dialog for a remote PDA lets the user pick one of three temperature controller
 * modes and say whether lamp and flow-cell memory devices are required. The constructor builds the
 * controls and keeps the remote interface. On each activation the form asks PDAGlobals.Compat,
 * keyed by the remote's Name, which features exist, then hides or disables unsupported controls
 * and copies the current values into the rest. Callers set the properties before showing the form
 * and read them after it closes. The help context is saved on activation and handed back on
 * deactivation.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
    public class PDAPreferences : ConsoleForm
    {
        /// <summary>
        /// iRemote may be null. Activated then treats every feature as unsupported, so the
        /// temperature controls are hidden while the memory check boxes stay visible but disabled.
        /// </summary>
        public PDAPreferences(IRemotePDA iRemote)
            : base()
        {
            InitializeComponent();
            this.iRemotePDA = iRemote;
        }

        #region data
        private IRemotePDA iRemotePDA = null;
        private bool shutterIdleEnabledSetting = true;
        private int temperatureControllerSetting = 1;   // 0=Cooling,1=Normal,2=Elevated
        string filename;
        string keyword;
        /// <summary>
        /// Keeps OK from being disabled again on later activations, so a change made earlier is
        /// still accepted after the user switches windows and back.
        /// </summary>
        private bool okButtonInitialised = false;
        #endregion data

        #region Controls
        private ConsoleButton okButton;
        private ConsoleButton cancelButton;
        private ConsoleLabel opticsTempStabLabel;
        private ConsoleLabel componentMemDevReqLabel;
        private ConsoleRadioButton maxCoolingRadioButton;
        private ConsoleRadioButton elevatedLabTempRadioButton;
        private ConsoleRadioButton normalLabTempRadioButton;
        private ConsoleCheckBox flowCellMemDeviceCheckBox;
        private ConsoleCheckBox lampMemDeviceCheckBox;
        protected ConsoleGroupBox opticsTempStabGroupBox;
        protected ConsoleGroupBox componentMemDevRepGroupBox;
        private ConsoleButton helpButton;
        private System.ComponentModel.IContainer components = null;
        #endregion Controls

        #region Properties

        /// <summary>
        /// The check box itself holds this value, with no separate field, so the property reports
        /// the control even while it is hidden or disabled.
        /// </summary>
        public bool RequireLampMemDevice
        {
            get { return lampMemDeviceCheckBox.Checked;  }
            set { lampMemDeviceCheckBox.Checked = value; }
        }

        public bool RequireFlowCellMemDevice
        {
            get { return flowCellMemDeviceCheckBox.Checked;  }
            set { flowCellMemDeviceCheckBox.Checked = value; }
        }

        /// <summary>
        /// A value outside 0 to 2 is stored but leaves all three radios unchecked. Setting it
        /// before the form is shown fires the radio handlers, which enable OK; the first activation
        /// turns OK off again.
        /// </summary>
        public int TemperatureControllerSetting
        {
            get { return temperatureControllerSetting; }
            set
            {
                temperatureControllerSetting = value;
                normalLabTempRadioButton.Checked = (temperatureControllerSetting == 1);
                elevatedLabTempRadioButton.Checked = (temperatureControllerSetting == 2);
                maxCoolingRadioButton.Checked = (temperatureControllerSetting == 0);
            }
        }
        #endregion Properties

        #region Private methods
        /// <summary>
        /// Acts only when this radio becomes checked. It clears the other two radios itself; their
        /// handlers then run but do nothing because those radios are now unchecked.
        /// </summary>
        private void normalLabTemp_CheckedChanged(object sender, EventArgs e)
        {
            if (normalLabTempRadioButton.Checked)
            {
                this.temperatureControllerSetting = 1;
                this.elevatedLabTempRadioButton.Checked = false;
                this.maxCoolingRadioButton.Checked = false;
                this.okButton.Enabled = true;
            }
        }

        private void elevatedLabTemp_CheckedChanged(object sender, EventArgs e)
        {
            if (elevatedLabTempRadioButton.Checked)
            {
                this.temperatureControllerSetting = 2;
                this.normalLabTempRadioButton.Checked = false;
                this.maxCoolingRadioButton.Checked = false;
                this.okButton.Enabled = true;
            }
        }

        private void maxCooling_CheckedChanged(object sender, EventArgs e)
        {
            if (maxCoolingRadioButton.Checked)
            {
                this.temperatureControllerSetting = 0;
                this.normalLabTempRadioButton.Checked = false;
                this.elevatedLabTempRadioButton.Checked = false;
                this.okButton.Enabled = true;
            }
        }

        /// <summary>
        /// Any toggle enables OK, even one that restores the original state.
        /// </summary>
        private void lampMemDevice_CheckedChanged(object sender, EventArgs e)
        {
            this.okButton.Enabled = true;
        }

        private void flowCellMemDevice_CheckedChanged(object sender, EventArgs e)
        {
            this.okButton.Enabled = true;
        }

        private void PDAPref_Activated(object sender, EventArgs e)
        {
            /* Enabling controls according to the entry parameters */
            bool supportsTemp = false;
            // Each capability lookup is guarded separately. Any exception, such as one from a null
            // remote, counts as the feature being unsupported.
            try { supportsTemp = PDAGlobals.Compat(iRemotePDA.Name).SupportsTempControl; }
            catch { }

            if ((iRemotePDA != null) && supportsTemp)
            {
                // These assignments can fire the radio handlers, which enable OK before the
                // first-activation block below runs.
                normalLabTempRadioButton.Checked = TemperatureControllerSetting == 1;
                elevatedLabTempRadioButton.Checked = TemperatureControllerSetting == 2;
                maxCoolingRadioButton.Checked = TemperatureControllerSetting == 0;
            }
            else
            {
                opticsTempStabGroupBox.Visible = false;
                opticsTempStabLabel.Visible = false;

                normalLabTempRadioButton.Visible = false;
                elevatedLabTempRadioButton.Visible = false;
                maxCoolingRadioButton.Visible = false;
            }

            bool supportsLampMem = false;
            try { supportsLampMem = PDAGlobals.Compat(iRemotePDA.Name).SupportsLampMemDevice; }
            catch { }

            bool supportsFlowCellMem = false;
            try { supportsFlowCellMem = PDAGlobals.Compat(iRemotePDA.Name).SupportsFlowCellMemDevice; }
            catch { }

            /* hide check boxes if neither feature present */
            if ((iRemotePDA != null) && (!supportsLampMem) && (!supportsFlowCellMem))
            {
                // The group is hidden only for a known remote with neither memory feature. With a
                // null remote it stays visible, and only the check boxes are disabled below.
                componentMemDevRepGroupBox.Visible = false;
                componentMemDevReqLabel.Visible = false;
                lampMemDeviceCheckBox.Visible = false;
                flowCellMemDeviceCheckBox.Visible = false;
            }

            /* Reflect the current settings in the controls */
            if ((iRemotePDA != null) && supportsLampMem)
                lampMemDeviceCheckBox.Checked = RequireLampMemDevice;
            else
                this.lampMemDeviceCheckBox.Enabled = false;

            if ((iRemotePDA != null) && supportsFlowCellMem)
                flowCellMemDeviceCheckBox.Checked = RequireFlowCellMemDevice;
            else
                flowCellMemDeviceCheckBox.Enabled = false;

            // Runs after every programmatic change above, so on the first activation OK starts
            // disabled and only a later user edit enables it.
            if (!okButtonInitialised)
            {
                okButton.Enabled = false;
                okButtonInitialised = true;
            }

            // The help file and keyword come back through ref here, and Deactivated returns the
            // same pair to SetPreviousHelpID.
            F1HelpFilter.GetHelpID(ref this.filename, ref this.keyword);
        }

        private void PDAPref_Deactivated(object sender, EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(this.filename, this.keyword);
        }

        /// <summary>
        /// OK and Cancel both just close the form; callers tell them apart by the DialogResult each
        /// button sets. Cancel does not undo control changes, so callers should read the properties
        /// only after OK.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion Private methods

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The help button is created with its Click handler wired but is then hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDAPreferences));
            this.opticsTempStabGroupBox = new ConsoleGroupBox();
            this.maxCoolingRadioButton = new ConsoleRadioButton();
            this.elevatedLabTempRadioButton = new ConsoleRadioButton();
            this.normalLabTempRadioButton = new ConsoleRadioButton();
            this.opticsTempStabLabel = new ConsoleLabel();
            this.componentMemDevRepGroupBox = new ConsoleGroupBox();
            this.flowCellMemDeviceCheckBox = new ConsoleCheckBox();
            this.lampMemDeviceCheckBox = new ConsoleCheckBox();
            this.componentMemDevReqLabel = new ConsoleLabel();
            this.okButton = new ConsoleButton();
            this.cancelButton = new ConsoleButton();
            this.helpButton = new ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.opticsTempStabGroupBox)).BeginInit();
            this.opticsTempStabGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxCoolingRadioButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.elevatedLabTempRadioButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.normalLabTempRadioButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.opticsTempStabLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.componentMemDevRepGroupBox)).BeginInit();
            this.componentMemDevRepGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowCellMemDeviceCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lampMemDeviceCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.componentMemDevReqLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // opticsTempStabGroupBox
            // 
            this.opticsTempStabGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.opticsTempStabGroupBox.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.opticsTempStabGroupBox.ConsoleFontStyle = FontStyleType.GroupBoxTitle;
            this.opticsTempStabGroupBox.Controls.Add(this.maxCoolingRadioButton);
            this.opticsTempStabGroupBox.Controls.Add(this.elevatedLabTempRadioButton);
            this.opticsTempStabGroupBox.Controls.Add(this.normalLabTempRadioButton);
            this.opticsTempStabGroupBox.Controls.Add(this.opticsTempStabLabel);
            this.opticsTempStabGroupBox.Exclusive = false;
            resources.ApplyResources(this.opticsTempStabGroupBox, "opticsTempStabGroupBox");
            this.opticsTempStabGroupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.opticsTempStabGroupBox.Name = "opticsTempStabGroupBox";
            this.opticsTempStabGroupBox.Offline = false;
            this.opticsTempStabGroupBox.TabStop = false;
            this.opticsTempStabGroupBox.ToolTip = "";
            // 
            // maxCoolingRadioButton
            // 
            resources.ApplyResources(this.maxCoolingRadioButton, "maxCoolingRadioButton");
            this.maxCoolingRadioButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.maxCoolingRadioButton.Checked = true;
            this.maxCoolingRadioButton.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.maxCoolingRadioButton.ConsoleFontStyle = FontStyleType.Control;
            this.maxCoolingRadioButton.Exclusive = false;
            this.maxCoolingRadioButton.ForeColor = System.Drawing.Color.Navy;
            this.maxCoolingRadioButton.HasError = false;
            this.maxCoolingRadioButton.Name = "maxCoolingRadioButton";
            this.maxCoolingRadioButton.Offline = false;
            this.maxCoolingRadioButton.TabStop = true;
            this.maxCoolingRadioButton.ToolTip = "";
            this.maxCoolingRadioButton.UseVisualStyleBackColor = false;
            this.maxCoolingRadioButton.CheckedChanged += new System.EventHandler(this.maxCooling_CheckedChanged);
            // 
            // elevatedLabTempRadioButton
            // 
            resources.ApplyResources(this.elevatedLabTempRadioButton, "elevatedLabTempRadioButton");
            this.elevatedLabTempRadioButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.elevatedLabTempRadioButton.Checked = true;
            this.elevatedLabTempRadioButton.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.elevatedLabTempRadioButton.ConsoleFontStyle = FontStyleType.Control;
            this.elevatedLabTempRadioButton.Exclusive = false;
            this.elevatedLabTempRadioButton.ForeColor = System.Drawing.Color.Navy;
            this.elevatedLabTempRadioButton.HasError = false;
            this.elevatedLabTempRadioButton.Name = "elevatedLabTempRadioButton";
            this.elevatedLabTempRadioButton.Offline = false;
            this.elevatedLabTempRadioButton.TabStop = true;
            this.elevatedLabTempRadioButton.ToolTip = "";
            this.elevatedLabTempRadioButton.UseVisualStyleBackColor = false;
            this.elevatedLabTempRadioButton.CheckedChanged += new System.EventHandler(this.elevatedLabTemp_CheckedChanged);
            // 
            // normalLabTempRadioButton
            // 
            resources.ApplyResources(this.normalLabTempRadioButton, "normalLabTempRadioButton");
            this.normalLabTempRadioButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.normalLabTempRadioButton.Checked = true;
            this.normalLabTempRadioButton.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.normalLabTempRadioButton.ConsoleFontStyle = FontStyleType.Control;
            this.normalLabTempRadioButton.Exclusive = false;
            this.normalLabTempRadioButton.ForeColor = System.Drawing.Color.Navy;
            this.normalLabTempRadioButton.HasError = false;
            this.normalLabTempRadioButton.Name = "normalLabTempRadioButton";
            this.normalLabTempRadioButton.Offline = false;
            this.normalLabTempRadioButton.TabStop = true;
            this.normalLabTempRadioButton.ToolTip = "";
            this.normalLabTempRadioButton.UseVisualStyleBackColor = false;
            this.normalLabTempRadioButton.CheckedChanged += new System.EventHandler(this.normalLabTemp_CheckedChanged);
            // 
            // opticsTempStabLabel
            // 
            resources.ApplyResources(this.opticsTempStabLabel, "opticsTempStabLabel");
            this.opticsTempStabLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.opticsTempStabLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.opticsTempStabLabel.ConsoleFontStyle = FontStyleType.Label;
            this.opticsTempStabLabel.DecimalPlaces = -1;
            this.opticsTempStabLabel.Exclusive = false;
            this.opticsTempStabLabel.ForeColor = System.Drawing.Color.Navy;
            this.opticsTempStabLabel.Name = "opticsTempStabLabel";
            this.opticsTempStabLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.opticsTempStabLabel.Offline = false;
            this.opticsTempStabLabel.WordWrap = false;
            // 
            // componentMemDevRepGroupBox
            // 
            this.componentMemDevRepGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.componentMemDevRepGroupBox.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.componentMemDevRepGroupBox.ConsoleFontStyle = FontStyleType.GroupBoxTitle;
            this.componentMemDevRepGroupBox.Controls.Add(this.flowCellMemDeviceCheckBox);
            this.componentMemDevRepGroupBox.Controls.Add(this.lampMemDeviceCheckBox);
            this.componentMemDevRepGroupBox.Controls.Add(this.componentMemDevReqLabel);
            this.componentMemDevRepGroupBox.Exclusive = false;
            resources.ApplyResources(this.componentMemDevRepGroupBox, "componentMemDevRepGroupBox");
            this.componentMemDevRepGroupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.componentMemDevRepGroupBox.Name = "componentMemDevRepGroupBox";
            this.componentMemDevRepGroupBox.Offline = false;
            this.componentMemDevRepGroupBox.TabStop = false;
            this.componentMemDevRepGroupBox.ToolTip = "";
            // 
            // flowCellMemDeviceCheckBox
            // 
            this.flowCellMemDeviceCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.flowCellMemDeviceCheckBox.Checked = true;
            this.flowCellMemDeviceCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.flowCellMemDeviceCheckBox.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.flowCellMemDeviceCheckBox.ConsoleFontStyle = FontStyleType.Control;
            this.flowCellMemDeviceCheckBox.Exclusive = false;
            resources.ApplyResources(this.flowCellMemDeviceCheckBox, "flowCellMemDeviceCheckBox");
            this.flowCellMemDeviceCheckBox.ForeColor = System.Drawing.Color.Navy;
            this.flowCellMemDeviceCheckBox.HasError = false;
            this.flowCellMemDeviceCheckBox.Name = "flowCellMemDeviceCheckBox";
            this.flowCellMemDeviceCheckBox.Offline = false;
            this.flowCellMemDeviceCheckBox.ToolTip = "";
            this.flowCellMemDeviceCheckBox.UseVisualStyleBackColor = false;
            this.flowCellMemDeviceCheckBox.CheckedChanged += new System.EventHandler(this.flowCellMemDevice_CheckedChanged);
            // 
            // lampMemDeviceCheckBox
            // 
            this.lampMemDeviceCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.lampMemDeviceCheckBox.Checked = true;
            this.lampMemDeviceCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.lampMemDeviceCheckBox.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.lampMemDeviceCheckBox.ConsoleFontStyle = FontStyleType.Control;
            this.lampMemDeviceCheckBox.Exclusive = false;
            resources.ApplyResources(this.lampMemDeviceCheckBox, "lampMemDeviceCheckBox");
            this.lampMemDeviceCheckBox.ForeColor = System.Drawing.Color.Navy;
            this.lampMemDeviceCheckBox.HasError = false;
            this.lampMemDeviceCheckBox.Name = "lampMemDeviceCheckBox";
            this.lampMemDeviceCheckBox.Offline = false;
            this.lampMemDeviceCheckBox.ToolTip = "";
            this.lampMemDeviceCheckBox.UseVisualStyleBackColor = false;
            this.lampMemDeviceCheckBox.CheckedChanged += new System.EventHandler(this.lampMemDevice_CheckedChanged);
            // 
            // componentMemDevReqLabel
            // 
            resources.ApplyResources(this.componentMemDevReqLabel, "componentMemDevReqLabel");
            this.componentMemDevReqLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.componentMemDevReqLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.componentMemDevReqLabel.ConsoleFontStyle = FontStyleType.Label;
            this.componentMemDevReqLabel.DecimalPlaces = -1;
            this.componentMemDevReqLabel.Exclusive = false;
            this.componentMemDevReqLabel.ForeColor = System.Drawing.Color.Navy;
            this.componentMemDevReqLabel.Name = "componentMemDevReqLabel";
            this.componentMemDevReqLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.componentMemDevReqLabel.Offline = false;
            this.componentMemDevReqLabel.WordWrap = false;
            // 
            // okButton
            // 
            this.okButton.BackColor = System.Drawing.Color.GreenYellow;
            this.okButton.ConsoleBackStyle = BackgroundStyleType.Default;
            this.okButton.ConsoleFontStyle = FontStyleType.Button;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Exclusive = false;
            this.okButton.ForeColor = System.Drawing.Color.Black;
            this.okButton.HasError = false;
            this.okButton.Name = "okButton";
            this.okButton.Offline = false;
            this.okButton.ToolTip = "";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
            this.cancelButton.ConsoleBackStyle = BackgroundStyleType.Default;
            this.cancelButton.ConsoleFontStyle = FontStyleType.Button;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = BackgroundStyleType.Default;
            this.helpButton.ConsoleFontStyle = FontStyleType.Button;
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
            // PDAPreferences
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.componentMemDevRepGroupBox);
            this.Controls.Add(this.opticsTempStabGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "PDAPreferences";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.PDAPref_Activated);
            this.Deactivate += new System.EventHandler(this.PDAPref_Deactivated);
            ((System.ComponentModel.ISupportInitialize)(this.opticsTempStabGroupBox)).EndInit();
            this.opticsTempStabGroupBox.ResumeLayout(false);
            this.opticsTempStabGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxCoolingRadioButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.elevatedLabTempRadioButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.normalLabTempRadioButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.opticsTempStabLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.componentMemDevRepGroupBox)).EndInit();
            this.componentMemDevRepGroupBox.ResumeLayout(false);
            this.componentMemDevRepGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowCellMemDeviceCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lampMemDeviceCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.componentMemDevReqLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
} // ElveZa
