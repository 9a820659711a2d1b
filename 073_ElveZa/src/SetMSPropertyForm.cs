/*
 * Takes one set point as text and checks it against an optional range. Assigning Minimum or
 * Maximum redraws the range label. OK parses the text and keeps the dialog open until it is a
 * number inside that range.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Enters one MS set point; OK only with a number from Minimum to Maximum.
    /// </summary>
    public class SetMSPropertyForm : ConsoleForm
    {
        private readonly TextBox setPointBox = new TextBox();
        private readonly Label rangeLabel;
        private readonly int decimalPlaces;
        /// <summary>
        /// Until they are set, the bounds are float's extremes, so any number that parses passes.
        /// </summary>
        private float minimum = float.MinValue;
        private float maximum = float.MaxValue;

        public SetMSPropertyForm(string title, string units, int decimalPlaces)
        {
            this.decimalPlaces = decimalPlaces;
            MSDialogLayout.Begin(this, title);
            setPointBox.Name = "setPointBox";
            MSDialogLayout.AddRow(this, setPointBox);
            // The label shows only the units until Minimum or Maximum is assigned.
            rangeLabel = MSDialogLayout.NewLabel(units);
            rangeLabel.Name = "rangeLabel";
            MSDialogLayout.AddRow(this, rangeLabel);
            MSDialogLayout.End(this, new EventHandler(okButton_Click));
            this.units = units;
        }

        private readonly string units;

        public string SetPoint
        {
            get { return setPointBox.Text; }
            set { setPointBox.Text = value; }
        }

        public float Minimum
        {
            get { return minimum; }
            set { minimum = value; ShowRange(); }
        }

        public float Maximum
        {
            get { return maximum; }
            set { maximum = value; ShowRange(); }
        }

        private void ShowRange()
        {
            // decimalPlaces 1 gives "F1", so Minimum 0 and Maximum 150 show "0.0 - 150.0" followed
            // by the units; a negative count uses "G".
            string format = decimalPlaces >= 0 ? "F" + decimalPlaces : "G";
            rangeLabel.Text = string.Format("{0} - {1} {2}", minimum.ToString(format), maximum.ToString(format), units);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            double value;
            // Parsing follows the current culture. With a range of 0 to 150, "200" and "abc" both
            // keep the dialog open, while "75" closes it with OK.
            if (!double.TryParse(setPointBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value)
                || value < minimum || value > maximum)
            {
                MessageBox.Show(this, Resources.GetString("Error_validation"), Text);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
