/*
 * Shows a preferences dialog for a remote device: a shutter idle on/off choice, a three-way
 * temperature setting and two memory-device requirement checkboxes, all exposed as public
 * properties. The shutter and temperature choices live in backing fields, and the setters and
 * radio handlers keep those fields and the radio buttons in step. On each activation the form
 * re-applies the stored settings, asks TUVGlobals.Compat with the remote's Name which features it
 * supports, and hides or disables the unsupported groups. It also swaps in its own F1 help ID and
 * restores the previous one on deactivation. OK starts disabled and is enabled by a change.
 */
using System;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Preferences sub-panel.
    /// </summary>
	public class TUVPreferences : ConsoleForm
	{
		/// <summary>
		/// The help ID that was active before this form took focus. GetHelpID fills it in
		/// Activated, and Deactivated hands it back.
		/// </summary>
		private string filename;
		private string keyword;
		private string chmfilename;

		private ConsoleButton okButton;
		private ConsoleButton cancelButton;
		private ConsoleLabel shutterControlLabel;
		private ConsoleLabel opticsTempStabLabel;
		private ConsoleLabel componentMemDevReqLabel;
		private ConsoleRadioButton afterPeriodOfInactivityRadioButton;
		private ConsoleRadioButton neverRadioButton;
		private ConsoleRadioButton maxCoolingRadioButton;
		private ConsoleRadioButton elevatedLabTempRadioButton;
		private ConsoleRadioButton normalLabTempRadioButton;
		private ConsoleCheckBox flowCellMemDeviceCheckBox;
		private ConsoleCheckBox lampMemDeviceCheckBox;
		protected ConsoleGroupBox shutterControlGroupBox;
		protected ConsoleGroupBox opticsTempStabGroupBox;
		protected ConsoleGroupBox componentMemDevRepGroupBox;
		private ConsoleButton helpButton;

		/// <summary>
		/// May be null. Activated then treats every optional feature as unsupported.
		/// </summary>
		private ElveZa.Remote.IRemoteTUV iRemoteTUV = null;
		// default on
		private bool shutterIdleEnabledSetting = true;
		//default normal lab temperature
		private int temperatureControllerSetting = 1;
		/// <summary>
		/// Makes sure OK is disabled only on the first activation, not again each time the form
		/// regains focus.
		/// </summary>
		private bool okButtonInitialised = false;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Construct a Device
		/// </summary>
		public TUVPreferences(ElveZa.Remote.IRemoteTUV iRemote)
		{
			InitializeComponent();
			lampMemDeviceCheckBox.Text = Resources.GetString("Lamp_resident_id");
			flowCellMemDeviceCheckBox.Text = Resources.GetString("Flow_cell_resident_id");
			this.Text = Resources.GetString("Preferences_Caption");
			iRemoteTUV = iRemote;
		}

		/// <summary>
		/// Get/Set whether or not lamp device is swapped;  Default is True
		/// </summary>
		public bool RequireLampMemDevice
		{
			// Reads and writes the checkbox directly, with no backing field, unlike the shutter
			// and temperature settings.
			get { return lampMemDeviceCheckBox.Checked; }
			set { lampMemDeviceCheckBox.Checked = value; }
		}

		/// <summary>
		/// Get/Set whether or not flow cell device is swapped; Default is True 
		/// </summary>
		public bool RequireFlowCellMemDevice
		{
			get { return flowCellMemDeviceCheckBox.Checked; }
			set { flowCellMemDeviceCheckBox.Checked = value; }
		}

		/// <summary>
		/// Get/Set the Inactivity Mode.  Set it to True to turn InactivityMode On.  Default is True.
		/// </summary>
		public bool ShutterIdleEnabled
		{
			get { return shutterIdleEnabledSetting; }
			set
			{
				shutterIdleEnabledSetting = value;

				afterPeriodOfInactivityRadioButton.Checked = shutterIdleEnabledSetting;
				neverRadioButton.Checked = !shutterIdleEnabledSetting;
			}
		}

		/// <summary>
		/// The values are 1 for normal lab temperature, 2 for elevated and 0 for maximum cooling.
		/// Any other value is stored as given but leaves all three radio buttons unchecked; for
		/// example, 5 clears every button.
		/// </summary>
		public int TemperatureControllerSetting
		{
			get { return temperatureControllerSetting; }
			set
			{
				temperatureControllerSetting = value;
				normalLabTempRadioButton.Checked = temperatureControllerSetting == 1;
				elevatedLabTempRadioButton.Checked = temperatureControllerSetting == 2;
				maxCoolingRadioButton.Checked = temperatureControllerSetting == 0;
			}
		}

		/// <summary>
		/// Acts only when its button becomes checked. It clears the other two by hand so exactly
		/// one stays checked. Clearing a sibling re-enters that sibling's handler, but the Checked
		/// guard there makes it do nothing.
		/// </summary>
		private void normalLabTemp_CheckedChanged(object sender, System.EventArgs e)
		{
			if (normalLabTempRadioButton.Checked)
			{
				temperatureControllerSetting = 1;
				this.elevatedLabTempRadioButton.Checked = false;
				this.maxCoolingRadioButton.Checked = false;
				this.okButton.Enabled = true;
			}
		}
		private void elevatedLabTemp_CheckedChanged(object sender, System.EventArgs e)
		{
			if (elevatedLabTempRadioButton.Checked)
			{
				temperatureControllerSetting = 2;
				this.normalLabTempRadioButton.Checked = false;
				this.maxCoolingRadioButton.Checked = false;
				this.okButton.Enabled = true;
			}
		}
		private void maxCooling_CheckedChanged(object sender, System.EventArgs e)
		{
			if (maxCoolingRadioButton.Checked)
			{
				temperatureControllerSetting = 0;
				this.normalLabTempRadioButton.Checked = false;
				this.elevatedLabTempRadioButton.Checked = false;
				this.okButton.Enabled = true;
			}
		}

		/// <summary>
		/// Same pattern as the temperature handlers: record true, clear the opposite button and
		/// enable OK.
		/// </summary>
		private void after10min_CheckedChanged(object sender, System.EventArgs e)
		{
            if (afterPeriodOfInactivityRadioButton.Checked)
            {
                shutterIdleEnabledSetting = true;
                this.neverRadioButton.Checked = false;
                this.okButton.Enabled = true;
            }
		}
		private void never_CheckedChanged(object sender, System.EventArgs e)
		{
            if (neverRadioButton.Checked)
            {
                shutterIdleEnabledSetting = false;
                this.afterPeriodOfInactivityRadioButton.Checked = false;
                this.okButton.Enabled = true;
            }
		}

		/// <summary>
		/// Any toggle of either memory-device box counts as a change, even toggling it back.
		/// </summary>
		private void lampMemDevice_CheckedChanged(object sender, System.EventArgs e)
		{
			this.okButton.Enabled = true;
		}

		private void flowCellMemDevice_CheckedChanged(object sender, System.EventArgs e)
		{
			this.okButton.Enabled = true;
		}

		/// <summary>
		/// Runs on every activation, not only the first, so it re-applies the stored settings each
		/// time the form regains focus; OK is disabled only on the first.
		/// </summary>
		private void TUVPref_Activated(object sender, System.EventArgs e)
		{
			this.afterPeriodOfInactivityRadioButton.Checked = shutterIdleEnabledSetting;
			this.neverRadioButton.Checked = !shutterIdleEnabledSetting;

			// If iRemoteTUV is null, reading Name throws inside the try. The empty catch leaves
			// the flag false, so a null remote and a failing Compat lookup both count as
			// unsupported. The same applies to the two memory-device checks below.
			bool supportsTempControl = false;
			try
			{
				supportsTempControl = TUVGlobals.Compat(iRemoteTUV.Name).SupportsTempControl;
			}
			catch {}
			// When unsupported, the whole temperature group is hidden, but
			// temperatureControllerSetting keeps its value and the property still returns it.
			if( iRemoteTUV != null && supportsTempControl )
			{
				this.normalLabTempRadioButton.Checked = (TemperatureControllerSetting == 1);
				this.elevatedLabTempRadioButton.Checked = (TemperatureControllerSetting == 2);
				this.maxCoolingRadioButton.Checked = (TemperatureControllerSetting == 0);
			}
			else
			{
				this.opticsTempStabGroupBox.Visible = false;
				this.opticsTempStabLabel.Visible = false;
				this.normalLabTempRadioButton.Visible = false;
				this.elevatedLabTempRadioButton.Visible = false;
				this.maxCoolingRadioButton.Visible = false;
			}

            bool supportsLampMemDevice = false;
            try
            {
                supportsLampMemDevice = TUVGlobals.Compat(iRemoteTUV.Name).SupportsLampMemDevice;
            }
            catch { }

            bool supportsFlowCellMemDevice = false;
            try
            {
                supportsFlowCellMemDevice = TUVGlobals.Compat(iRemoteTUV.Name).SupportsFlowCellMemDevice;
            }
            catch { }

            //Feature does NOT support a memory device.
            if ((iRemoteTUV != null) && !supportsLampMemDevice && !supportsFlowCellMemDevice)
            {
                this.componentMemDevRepGroupBox.Visible = false;
                this.componentMemDevReqLabel.Visible = false;
                this.lampMemDeviceCheckBox.Visible = false;
                this.flowCellMemDeviceCheckBox.Visible = false;
            }

            // RequireLampMemDevice reads this same checkbox, so the assignment leaves it as it is.
            // If only one memory device is supported, the other box stays visible but disabled.
            // With a null remote the group stays visible and both boxes are disabled.
            if (iRemoteTUV != null && supportsLampMemDevice)
                this.lampMemDeviceCheckBox.Checked = RequireLampMemDevice;
            else
                this.lampMemDeviceCheckBox.Enabled = false;

            if (iRemoteTUV != null && supportsFlowCellMemDevice)
                this.flowCellMemDeviceCheckBox.Checked = RequireFlowCellMemDevice;
            else
                this.flowCellMemDeviceCheckBox.Enabled = false;

			// Runs after the programmatic check changes above, so any OK enabling those changes
			// cause through the change handlers is overridden on first show.
			if (!okButtonInitialised)
			{
				this.okButton.Enabled = false;
				okButtonInitialised = true;
			}

			// Saves the current help ID into the fields before SetDriverHelp replaces it with this
			// form's ID.
			F1HelpFilter.GetHelpID(ref filename, ref keyword, ref chmfilename);
			F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_Preferences");
		}

		private void TUVPref_Deactivated(object sender, System.EventArgs e)
		{ 
			F1HelpFilter.SetPreviousHelpID(filename, keyword, chmfilename);
		}

		private void helpButton_Click(object sender, System.EventArgs e)
		{
			F1HelpFilter.ShowContextHelp();
		}

		/// <summary>
		/// The designer gives this button DialogResult.OK and gives Cancel DialogResult.Cancel. The
		/// result set there is the only difference between the two click handlers.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
            // components is disposed only on an explicit Dispose call and only if the designer
            // created it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
			base.Dispose( disposing );
		}


		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TUVPreferences));
			this.shutterControlGroupBox = new ConsoleGroupBox();
			this.afterPeriodOfInactivityRadioButton = new ConsoleRadioButton();
			this.neverRadioButton = new ConsoleRadioButton();
			this.shutterControlLabel = new ConsoleLabel();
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
			this.shutterControlGroupBox.BeginInit();
			this.shutterControlGroupBox.SuspendLayout();
			this.afterPeriodOfInactivityRadioButton.BeginInit();
			this.neverRadioButton.BeginInit();
			this.shutterControlLabel.BeginInit();
			this.opticsTempStabGroupBox.BeginInit();
			this.opticsTempStabGroupBox.SuspendLayout();
			this.maxCoolingRadioButton.BeginInit();
			this.elevatedLabTempRadioButton.BeginInit();
			this.normalLabTempRadioButton.BeginInit();
			this.opticsTempStabLabel.BeginInit();
			this.componentMemDevRepGroupBox.BeginInit();
			this.componentMemDevRepGroupBox.SuspendLayout();
			this.flowCellMemDeviceCheckBox.BeginInit();
			this.lampMemDeviceCheckBox.BeginInit();
			this.componentMemDevReqLabel.BeginInit();
			this.okButton.BeginInit();
			this.cancelButton.BeginInit();
			this.helpButton.BeginInit();
			this.BeginInit();
			this.SuspendLayout();
			// 
			// shutterControlGroupBox
			// 
			this.shutterControlGroupBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.shutterControlGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Form;
			this.shutterControlGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.GroupBox;
			this.shutterControlGroupBox.Controls.Add(this.afterPeriodOfInactivityRadioButton);
			this.shutterControlGroupBox.Controls.Add(this.neverRadioButton);
			this.shutterControlGroupBox.Controls.Add(this.shutterControlLabel);
			this.shutterControlGroupBox.Exclusive = false;
			resources.ApplyResources(this.shutterControlGroupBox, "shutterControlGroupBox");
			this.shutterControlGroupBox.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.shutterControlGroupBox.Name = "shutterControlGroupBox";
			this.shutterControlGroupBox.Offline = false;
			this.shutterControlGroupBox.TabStop = false;
			this.shutterControlGroupBox.ToolTip = "";
			// 
			// afterPeriodOfInactivityRadioButton
			// 
			resources.ApplyResources(this.afterPeriodOfInactivityRadioButton, "afterPeriodOfInactivityRadioButton");
			this.afterPeriodOfInactivityRadioButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.afterPeriodOfInactivityRadioButton.Checked = true;
			this.afterPeriodOfInactivityRadioButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Form;
			this.afterPeriodOfInactivityRadioButton.ConsoleFontStyle = ElveZa.FontStyleType.RadioButton;
			this.afterPeriodOfInactivityRadioButton.Exclusive = false;
			this.afterPeriodOfInactivityRadioButton.ForeColor = System.Drawing.Color.Navy;
			this.afterPeriodOfInactivityRadioButton.HasError = false;
			this.afterPeriodOfInactivityRadioButton.Name = "afterPeriodOfInactivityRadioButton";
			this.afterPeriodOfInactivityRadioButton.Offline = false;
			this.afterPeriodOfInactivityRadioButton.TabStop = true;
			this.afterPeriodOfInactivityRadioButton.ToolTip = "";
			this.afterPeriodOfInactivityRadioButton.UseVisualStyleBackColor = false;
			this.afterPeriodOfInactivityRadioButton.CheckedChanged += new System.EventHandler(this.after10min_CheckedChanged);
			// 
			// neverRadioButton
			// 
			resources.ApplyResources(this.neverRadioButton, "neverRadioButton");
			this.neverRadioButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.neverRadioButton.Checked = true;
			this.neverRadioButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Form;
			this.neverRadioButton.ConsoleFontStyle = ElveZa.FontStyleType.RadioButton;
			this.neverRadioButton.Exclusive = false;
			this.neverRadioButton.ForeColor = System.Drawing.Color.Navy;
			this.neverRadioButton.HasError = false;
			this.neverRadioButton.Name = "neverRadioButton";
			this.neverRadioButton.Offline = false;
			this.neverRadioButton.TabStop = true;
			this.neverRadioButton.ToolTip = "";
			this.neverRadioButton.UseVisualStyleBackColor = false;
			this.neverRadioButton.CheckedChanged += new System.EventHandler(this.never_CheckedChanged);
			// 
			// shutterControlLabel
			// 
			resources.ApplyResources(this.shutterControlLabel, "shutterControlLabel");
			this.shutterControlLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.shutterControlLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Form;
			this.shutterControlLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
			this.shutterControlLabel.DecimalPlaces = -1;
			this.shutterControlLabel.Exclusive = false;
			this.shutterControlLabel.ForeColor = System.Drawing.Color.Navy;
			this.shutterControlLabel.Name = "shutterControlLabel";
			this.shutterControlLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.shutterControlLabel.Offline = false;
			this.shutterControlLabel.WordWrap = false;
			// 
			// opticsTempStabGroupBox
			// 
			this.opticsTempStabGroupBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.opticsTempStabGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Form;
			this.opticsTempStabGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.GroupBox;
			this.opticsTempStabGroupBox.Controls.Add(this.maxCoolingRadioButton);
			this.opticsTempStabGroupBox.Controls.Add(this.elevatedLabTempRadioButton);
			this.opticsTempStabGroupBox.Controls.Add(this.normalLabTempRadioButton);
			this.opticsTempStabGroupBox.Controls.Add(this.opticsTempStabLabel);
			this.opticsTempStabGroupBox.Exclusive = false;
			resources.ApplyResources(this.opticsTempStabGroupBox, "opticsTempStabGroupBox");
			this.opticsTempStabGroupBox.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.opticsTempStabGroupBox.Name = "opticsTempStabGroupBox";
			this.opticsTempStabGroupBox.Offline = false;
			this.opticsTempStabGroupBox.TabStop = false;
			this.opticsTempStabGroupBox.ToolTip = "";
			// 
			// maxCoolingRadioButton
			// 
			resources.ApplyResources(this.maxCoolingRadioButton, "maxCoolingRadioButton");
			this.maxCoolingRadioButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.maxCoolingRadioButton.Checked = true;
			this.maxCoolingRadioButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Form;
			this.maxCoolingRadioButton.ConsoleFontStyle = ElveZa.FontStyleType.RadioButton;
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
			this.elevatedLabTempRadioButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.elevatedLabTempRadioButton.Checked = true;
			this.elevatedLabTempRadioButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Form;
			this.elevatedLabTempRadioButton.ConsoleFontStyle = ElveZa.FontStyleType.RadioButton;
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
			this.normalLabTempRadioButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.normalLabTempRadioButton.Checked = true;
			this.normalLabTempRadioButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Form;
			this.normalLabTempRadioButton.ConsoleFontStyle = ElveZa.FontStyleType.RadioButton;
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
			this.opticsTempStabLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.opticsTempStabLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Form;
			this.opticsTempStabLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
			this.opticsTempStabLabel.DecimalPlaces = -1;
			this.opticsTempStabLabel.Exclusive = false;
			this.opticsTempStabLabel.ForeColor = System.Drawing.Color.Navy;
			this.opticsTempStabLabel.Name = "opticsTempStabLabel";
			this.opticsTempStabLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.opticsTempStabLabel.Offline = false;
			this.opticsTempStabLabel.WordWrap = false;
			// 
			// componentMemDevRepGroupBox
			// 
			this.componentMemDevRepGroupBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.componentMemDevRepGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Form;
			this.componentMemDevRepGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.GroupBox;
			this.componentMemDevRepGroupBox.Controls.Add(this.flowCellMemDeviceCheckBox);
			this.componentMemDevRepGroupBox.Controls.Add(this.lampMemDeviceCheckBox);
			this.componentMemDevRepGroupBox.Controls.Add(this.componentMemDevReqLabel);
			this.componentMemDevRepGroupBox.Exclusive = false;
			resources.ApplyResources(this.componentMemDevRepGroupBox, "componentMemDevRepGroupBox");
			this.componentMemDevRepGroupBox.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.componentMemDevRepGroupBox.Name = "componentMemDevRepGroupBox";
			this.componentMemDevRepGroupBox.Offline = false;
			this.componentMemDevRepGroupBox.TabStop = false;
			this.componentMemDevRepGroupBox.ToolTip = "";
			// 
			// flowCellMemDeviceCheckBox
			// 
			this.flowCellMemDeviceCheckBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.flowCellMemDeviceCheckBox.Checked = true;
			this.flowCellMemDeviceCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.flowCellMemDeviceCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Form;
			this.flowCellMemDeviceCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.RadioButton;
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
			this.lampMemDeviceCheckBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.lampMemDeviceCheckBox.Checked = true;
			this.lampMemDeviceCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.lampMemDeviceCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Form;
			this.lampMemDeviceCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.RadioButton;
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
			this.componentMemDevReqLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.componentMemDevReqLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Form;
			this.componentMemDevReqLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
			this.componentMemDevReqLabel.DecimalPlaces = -1;
			this.componentMemDevReqLabel.Exclusive = false;
			this.componentMemDevReqLabel.ForeColor = System.Drawing.Color.Navy;
			this.componentMemDevReqLabel.Name = "componentMemDevReqLabel";
			this.componentMemDevReqLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.componentMemDevReqLabel.Offline = false;
			this.componentMemDevReqLabel.WordWrap = false;
			// 
			// okButton
			// 
			this.okButton.BackColor = System.Drawing.Color.GreenYellow;
			this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
			this.okButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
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
			this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
			this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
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
			this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
			this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
			this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
			this.helpButton.Exclusive = false;
			resources.ApplyResources(this.helpButton, "helpButton");
			this.helpButton.ForeColor = System.Drawing.Color.Black;
			this.helpButton.HasError = false;
			this.helpButton.Name = "helpButton";
			this.helpButton.Offline = false;
			this.helpButton.ToolTip = "";
			this.helpButton.UseVisualStyleBackColor = false;
			this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
			this.helpButton.Visible = false;
			// 
			// TUVPreferences
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.helpButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.componentMemDevRepGroupBox);
			this.Controls.Add(this.opticsTempStabGroupBox);
			this.Controls.Add(this.shutterControlGroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "TUVPreferences";
			this.ShowInTaskbar = false;
			this.Activated += new System.EventHandler(this.TUVPref_Activated);
			this.Deactivate += new System.EventHandler(this.TUVPref_Deactivated);
			this.shutterControlGroupBox.EndInit();
			this.shutterControlGroupBox.ResumeLayout(false);
			this.shutterControlGroupBox.PerformLayout();
			this.afterPeriodOfInactivityRadioButton.EndInit();
			this.neverRadioButton.EndInit();
			this.shutterControlLabel.EndInit();
			this.opticsTempStabGroupBox.EndInit();
			this.opticsTempStabGroupBox.ResumeLayout(false);
			this.opticsTempStabGroupBox.PerformLayout();
			this.maxCoolingRadioButton.EndInit();
			this.elevatedLabTempRadioButton.EndInit();
			this.normalLabTempRadioButton.EndInit();
			this.opticsTempStabLabel.EndInit();
			this.componentMemDevRepGroupBox.EndInit();
			this.componentMemDevRepGroupBox.ResumeLayout(false);
			this.componentMemDevRepGroupBox.PerformLayout();
			this.flowCellMemDeviceCheckBox.EndInit();
			this.lampMemDeviceCheckBox.EndInit();
			this.componentMemDevReqLabel.EndInit();
			this.okButton.EndInit();
			this.cancelButton.EndInit();
			this.helpButton.EndInit();
			this.EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
