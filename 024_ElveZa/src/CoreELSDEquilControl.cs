/*
 * Edits a set of ELSD startup parameters. The constructor that takes an IRemoteELSD builds the
 * controls, sets each field's range, hides the column heater fields when the device has no heater,
 * and then loads defaults through Apply. Apply copies an ElsdStartupParameters into the controls,
 * and Retrieve reads them back into a new one. The event handlers keep the enabled state of each
 * group in step with its check box or with the nebulizer mode. Apply, Retrieve and
 * NebulizerMode_SelectedIndexChanged all use the same combo index mapping: 0 is HEATING, 1 is OFF
 * and 2 is COOLING.
 */
namespace ElveZa
{
    using System;
    using System.Windows.Forms;
    using ElveZa.Remote;

    /// <summary>
    /// Summary description for CoreElsdEquilControl
    /// </summary>
    public partial class CoreElsdEquilControl : UserControl
    {
        /// <summary />
        public CoreElsdEquilControl()
        {
            // Only builds the controls. No ranges are set and Apply is not called, so the fields
            // keep their designer values.
            InitializeComponent();
        }

        /// <summary />
        /// <param name="iRemoteELSD"></param>
        public CoreElsdEquilControl(IRemoteELSD iRemoteELSD)
        {
            InitializeComponent();

            // Runs after InitializeComponent because the control fields are null until it has
            // built them.
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Static);

            // These controls are only hidden. Retrieve still reads their text, so column heater
            // values are returned even when no heater is present.
            ColumnHeaterOn.Visible = iRemoteELSD.ColumnHeaterPresent;
            ColumnHeaterTemperature.Visible = iRemoteELSD.ColumnHeaterPresent;
            ColumnHeaterPlusMinus.Visible = iRemoteELSD.ColumnHeaterPresent;
            ColumnHeaterAlarmLimit.Visible = iRemoteELSD.ColumnHeaterPresent;
            ColumnHeaterUnits.Visible = iRemoteELSD.ColumnHeaterPresent;
            GasPressure.Minimum = 20;
            GasPressure.Maximum = 60;
            PowerLevel.Minimum = 0;
            PowerLevel.Maximum = 100;

            DriftTubeTemperature.Minimum = 5;
            DriftTubeTemperature.Maximum = 100;
            DriftTubeAlarmLimit.Minimum = 5;
            DriftTubeAlarmLimit.Maximum = 25;

            ColumnHeaterTemperature.Minimum = 5;
            ColumnHeaterTemperature.Maximum = 150;
            ColumnHeaterAlarmLimit.Minimum = 5;
            ColumnHeaterAlarmLimit.Maximum = 25;

            // By this point the ranges are set, so the defaults from a fresh ElsdStartupParameters
            // are loaded after the limits are in place.
            Apply(new ElsdStartupParameters());
        }

        /// <summary />
        /// <param name="startupParameters"></param>
        public void Apply(ElsdStartupParameters startupParameters)
        {
            // Lamp
            lampOn.Checked = startupParameters.lampOn;
            // Gas Pressure
            GasPressureOn.Checked = startupParameters.gasPressureOn;
            // Formats with the invariant "0.0" pattern, so 40 becomes "40.0" and 42.5 becomes
            // "42.5". Retrieve parses the text with the same invariant culture, so values
            // round-trip whatever the user's locale.
            GasPressure.Text = startupParameters.gasPressure.ToString("0.0", System.Globalization.NumberFormatInfo.InvariantInfo);
            // Set Nebulizer Mode before Nebulizer PowerLevel
            switch (startupParameters.nebulizerMode)
            {
                // Changing SelectedIndex raises NebulizerMode_SelectedIndexChanged. For OFF or
                // COOLING that handler writes "0.0" into PowerLevel, and the line after the switch
                // overwrites it with the stored level; that is why the mode is set first. A mode
                // outside these three cases leaves the selection unchanged.
                case ElsdStartupParameters.NEBULIZER_MODE.HEATING:
                    NebulizerMode.SelectedIndex = 0;
                    PowerLevel.Enabled = true;
                    break;
                case ElsdStartupParameters.NEBULIZER_MODE.OFF:
                    NebulizerMode.SelectedIndex = 1;
                    PowerLevel.Enabled = false;
                    break;
                case ElsdStartupParameters.NEBULIZER_MODE.COOLING:
                    NebulizerMode.SelectedIndex = 2;
                    PowerLevel.Enabled = false;
                    break;
            }
            PowerLevel.Text = startupParameters.nebulizerPowerLevel.ToString("0.0", System.Globalization.NumberFormatInfo.InvariantInfo);
            // Drift Tube
            DriftTubeOn.Checked = startupParameters.driftTubeOn;
            DriftTubeTemperature.Text = startupParameters.driftTubeTemperature.ToString("0.0", System.Globalization.NumberFormatInfo.InvariantInfo);
            DriftTubeAlarmLimit.Text = startupParameters.driftTubeTemperatureLimit.ToString("0.0", System.Globalization.NumberFormatInfo.InvariantInfo);
            // Column Heater
            ColumnHeaterOn.Checked = startupParameters.columnHeaterOn;
            ColumnHeaterTemperature.Text = startupParameters.columnHeaterTemperature.ToString("0.0", System.Globalization.NumberFormatInfo.InvariantInfo);
            ColumnHeaterAlarmLimit.Text = startupParameters.columnHeaterTemperatureLimit.ToString("0.0", System.Globalization.NumberFormatInfo.InvariantInfo);
        }

        /// <summary />
        /// <param name="parameters"></param>
        public void Retrieve(out ElsdStartupParameters parameters)
        {
            // Any field not assigned below keeps the new object's value. For example,
            // nebulizerMode is left as it is when SelectedIndex is -1.
            parameters = new ElsdStartupParameters();
            // Lamp
            parameters.lampOn = lampOn.Checked;
            switch (NebulizerMode.SelectedIndex)
            {
                case 0: parameters.nebulizerMode = ElsdStartupParameters.NEBULIZER_MODE.HEATING; break;
                case 1: parameters.nebulizerMode = ElsdStartupParameters.NEBULIZER_MODE.OFF; break;
                case 2: parameters.nebulizerMode = ElsdStartupParameters.NEBULIZER_MODE.COOLING; break;
            }
            // Convert.ToSingle throws FormatException when the text is not a number, and that
            // includes empty text.
            parameters.nebulizerPowerLevel = Convert.ToSingle(PowerLevel.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
            // Gas Pressure
            parameters.gasPressureOn = GasPressureOn.Checked;
            parameters.gasPressure = Convert.ToSingle(GasPressure.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
            // Drift Tube
            parameters.driftTubeOn = DriftTubeOn.Checked;
            parameters.driftTubeTemperature = Convert.ToSingle(DriftTubeTemperature.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
            parameters.driftTubeTemperatureLimit = Convert.ToSingle(DriftTubeAlarmLimit.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
            // Column Heater
            parameters.columnHeaterOn = ColumnHeaterOn.Checked;
            parameters.columnHeaterTemperature = Convert.ToSingle(ColumnHeaterTemperature.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
            parameters.columnHeaterTemperatureLimit = Convert.ToSingle(ColumnHeaterAlarmLimit.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Also fires when Apply sets the box to false, so loading parameters with the gas off
        /// shows the same confirmation prompt.
        /// </summary>
        private void GasPressureOn_CheckedChanged(object sender, EventArgs e)
        {
            this.GasPressure.Enabled = GasPressureOn.Checked;
            this.GasPressureUnits.Enabled = GasPressureOn.Checked;

            // confirm before switching the gas off
            if (!GasPressureOn.Checked)
            {
                if (AcquityMessageBox.Show(Resources.GetString("GasPressureWarningMessage"),
                    Resources.GetString("GasPressureWarning"),
                    MessageBoxButtons.YesNo,
                    AcquityMessageBox.MessageType.Question) == DialogResult.No)
                {
                    // Re-checking the box raises this handler again with Checked true. That pass
                    // re-enables the fields and skips the prompt.
                    GasPressureOn.Checked = true;
                }
            }
        }


        private void NebulizerMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (NebulizerMode.SelectedIndex)
            {
                // Only heating enables the power level.
                case 0:
                    PowerLevel.Enabled = true;
                    break;
                case 1:
                    PowerLevel.Enabled = false;
                    // Forces the power level to "0.0" whenever the nebulizer is not heating, so
                    // Retrieve then returns 0 for it.
                    PowerLevel.Text = "0.0";
                    break;
                case 2:
                    PowerLevel.Enabled = false;
                    PowerLevel.Text = "0.0";
                    break;
            }
        }

        /// <summary>
        /// Enables or disables the whole drift tube group together. Unlike the gas box, turning it
        /// off asks for no confirmation.
        /// </summary>
        private void DriftTubeTemperatureOn_CheckedChanged(object sender, EventArgs e)
        {
            DriftTubeTemperature.Enabled = DriftTubeOn.Checked;
            DriftTubePlusMinus.Enabled = DriftTubeOn.Checked;
            DriftTubeAlarmLimit.Enabled = DriftTubeOn.Checked;
            DriftTubeUnits.Enabled = DriftTubeOn.Checked;
        }


        /// <summary>
        /// Affects only the enabled state. Whether these controls are visible was fixed in the
        /// constructor.
        /// </summary>
        private void ColumnHeaterTemperatureOn_CheckedChanged(object sender, EventArgs e)
        {
            ColumnHeaterTemperature.Enabled = ColumnHeaterOn.Checked;
            ColumnHeaterPlusMinus.Enabled = ColumnHeaterOn.Checked;
            ColumnHeaterAlarmLimit.Enabled = ColumnHeaterOn.Checked;
            ColumnHeaterUnits.Enabled = ColumnHeaterOn.Checked;
        }
    }
}
