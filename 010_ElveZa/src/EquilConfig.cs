using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElveZa
{
    public partial class EquilConfig : Form
    {
        /// <summary>
        /// Create a new EquilConfig form.
        /// </summary>
        public EquilConfig()
        {
            InitializeComponent();

            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Light);
            // Match the enabled fields to the designer default of time mode. The handler ignores
            // its arguments.
            timeButton_CheckedChanged(null, null);

            // Handlers go on the inner text boxes, so the sender in value_Validating is the inner
            // box, not the ConsoleTextBox2.
            equilTime.TextBox.Validating += value_Validating;
            systemVolume.TextBox.Validating += value_Validating;
            systemVolumes.TextBox.Validating += value_Validating;
            columnVolumes.TextBox.Validating += value_Validating;
        }

        /// <summary>
        /// EquilConfig form load.
        /// </summary>
        private void EquilConfig_Load(object sender, EventArgs e)
        {

        }

        private void consoleLabel2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Switch between time or volume mode.
        /// </summary>
        private void timeButton_CheckedChanged(object sender, EventArgs e)
        {
            equilTime.Enabled = timeButton.Checked;
            systemVolume.Enabled = !timeButton.Checked;
            systemVolumes.Enabled = !timeButton.Checked;
            columnVolumes.Enabled = !timeButton.Checked;
        }

        /// <summary>
        /// Equilibration Time
        /// </summary>
        public float Time
        {
            get { return equilTime.Value; }
            set { equilTime.Value = value; }
        }

        /// <summary>
        /// Number of System Volumes
        /// </summary>
        public int SystemVolumes
        {
            // The box has zero decimal places, so the cast loses nothing.
            get { return (int)systemVolumes.Value; }
            set { systemVolumes.Value = value; }
        }

        /// <summary>
        /// Number of Column Volumes
        /// </summary>
        public int ColumnVolumes
        {
            get { return (int)columnVolumes.Value; }
            set { columnVolumes.Value = value; }
        }

        /// <summary>
        /// System Volume in mL
        /// </summary>
        public float SystemVolume
        {
            get { return systemVolume.Value; }
            set { systemVolume.Value = value; }
        }

        /// <summary>
        /// Use volume-based
        /// </summary>
        public bool ByVolume
        {
            get { return volumeButton.Checked; }
            // Only ever checks a button, so one of the two modes is always chosen.
            set { if (value) volumeButton.Checked = true; else timeButton.Checked = true; }
        }

        /// <summary>
        /// Show the estimate
        /// </summary>
        public void ShowEstimate()
        {
            // Uses the current FlowRate and ColumnVolume, so set those first.
            volume_Validated(null, null);
        }

        private float flowRate = 1f;

        /// <summary>
        /// Flow rate to use.
        /// </summary>
        public float FlowRate
        {
            get { return flowRate; }
            set { flowRate = value; flowEstimate.Text = flowRate.ToString("F2", AcquityResources.numericFormat); }
        }

        private float colVol = 0.45f;
        /// <summary>
        /// Column Volume to use
        /// </summary>
        public float ColumnVolume
        {
            get { return colVol; }
            set { colVol = value; }
        }
        /// <summary>
        /// Calculate volume
        /// </summary>
        private void volume_Validated(object sender, EventArgs e)
        {
            int columnVolsX = (int)columnVolumes.Value;
            int systemVolsX = (int)systemVolumes.Value;
            float sysVolMl = systemVolume.Value;

            // Estimate in minutes from the current entries. With the defaults (3 system volumes of
            // 0.1 mL, 5 column volumes of 0.45, flow 1) it gives (0.3 + 2.25) / 1 = 2.55. This is
            // float division, so a zero flow rate gives Infinity rather than an exception.
            float calcTimeMin = (systemVolsX * sysVolMl + columnVolsX * ColumnVolume) / flowRate;
            // The ColumnVolume setter does not touch this label, so it is refreshed only here.
            columnVolume.Text = colVol.ToString("F4", AcquityResources.NumericFormat);

            string display = Resources.GetString("Equil_TimeEstimate");

            timeEstimate.Text = string.Format(display, calcTimeMin, FlowRate);
        }

        private void flowEstimate_Click(object sender, EventArgs e)
        {
            ParameterForm dlg = new ParameterForm();
            dlg.SettingValue = flowRate;
            dlg.Text = Resources.GetString("Equil_FlowRateEstimate");
            dlg.Units = flowUnits.Text;
            dlg.Prompt = Resources.GetString("Equil_Flow");
            dlg.DecimalPlaces = 2;
            dlg.StartPosition = FormStartPosition.CenterParent;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                 // Go through the property so the flow label is updated too.
                 FlowRate = dlg.SettingValue;
                 volume_Validated(null, null);

             }
        }

        private void columnVolume_Click(object sender, EventArgs e)
        {
            ColumnLibraryForm flcForm = new ColumnLibraryForm("Choose");
            if (flcForm.ShowDialog() == DialogResult.OK)
            {
                ColumnType chosenColumn = flcForm.CurrentColumn;

                this.ColumnVolume = (float)chosenColumn.ColumnVolume;
                volume_Validated(null, null);
            }
        }

        /// <summary>
        /// Handle a parameter validating event
        /// </summary>
        private void value_Validating(object sender, CancelEventArgs e)
        {
            // Block OK closing the dialog until this box passes. OK closes the dialog only when
            // no box of the chosen mode shows an error.
            okButton.DialogResult = DialogResult.None;

            ConsoleTextBox2 textBox2 = null;
            ConsoleTextBox textBox = sender as ConsoleTextBox;
            if (textBox != null)
                textBox2 = textBox.Parent as ConsoleTextBox2;


            if (textBox2 != null)
            {
                // A cancel already set by an earlier handler and a blank entry both count as
                // failure.
                if (e.Cancel || textBox2.IsBlank)
                {
                    // validation failed
                    // because of validating event or because parameter is blank
                    string numOfDecimal = "F" + textBox2.DecimalPlaces.ToString();
                    errorProvider1.SetError(textBox2, string.Format(Resources.GetString("Message_OutOfRange"),
                        textBox2.Minimum.ToString(numOfDecimal, AcquityResources.NumericFormat),
                        textBox2.Maximum.ToString(numOfDecimal, AcquityResources.NumericFormat)));
                }
                else
                {
                    // validation passed
                    errorProvider1.SetError(textBox2, string.Empty);
                    bool blocked = false;
                    // A disabled box belongs to the mode not chosen, so its error does not block OK.
                    foreach (ConsoleTextBox2 box in new ConsoleTextBox2[] { equilTime, systemVolume, systemVolumes, columnVolumes })
                        if (box.Enabled && !string.IsNullOrEmpty(errorProvider1.GetError(box)))
                            blocked = true;
                    if (!blocked)
                        okButton.DialogResult = DialogResult.OK;
                }
            }
        }
    }

}
