/*
 * Shows a dialog that sets the column heater through IRemoteCM.SetColumnTemp. It opens with the
 * heater box checked and the set point at the module's minimum temperature, and unchecking the box
 * disables the set point. The OK click handler, not a DialogResult on the button, decides whether
 * the form closes. An invalid set point leaves the form open after a warning; otherwise the
 * setting is sent and the form closes with OK.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Turns the column heater on at a set point within the module's temperature range, or off.
    /// </summary>
    public class TemperatureControlForm : Form
    {
        readonly IRemoteCM iRemoteCM;
        readonly CheckBox heaterOn = new CheckBox();
        readonly TextBox setPoint = new TextBox();

        public TemperatureControlForm(IRemoteCM iRemoteCM)
        {
            this.iRemoteCM = iRemoteCM;
            Text = Resources.GetString("CM_ColumnTemperature");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 120);

            heaterOn.Text = Resources.GetString("TempControl_HeaterOn");
            heaterOn.SetBounds(10, 10, 240, 24);
            heaterOn.Checked = true;
            // The handler fires only on changes, so setting HeaterOn to false before showing also
            // disables the set point box.
            heaterOn.CheckedChanged += delegate { setPoint.Enabled = heaterOn.Checked; };
            Label units = new Label();
            units.Text = Resources.GetString("CM_DegreeC");
            units.SetBounds(120, 43, 80, 20);
            setPoint.SetBounds(10, 40, 100, 24);
            // The minimum is formatted with one decimal in the current culture, the same culture
            // ok_Click parses with. For example, a minimum of 20 shows as 20.0 or 20,0.
            setPoint.Text = iRemoteCM.MinColumnManagerTemp.ToString("F1", CultureInfo.CurrentCulture);

            Button ok = new Button();
            ok.Text = Resources.GetString("Button_OK");
            ok.SetBounds(90, 80, 75, 28);
            ok.Click += new EventHandler(ok_Click);
            Button cancel = new Button();
            cancel.Text = Resources.GetString("Button_Cancel");
            cancel.SetBounds(175, 80, 75, 28);
            cancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { heaterOn, setPoint, units, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public bool HeaterOn
        {
            get { return heaterOn.Checked; }
            set { heaterOn.Checked = value; }
        }

        public string SetPoint
        {
            get { return setPoint.Text; }
            set { setPoint.Text = value; }
        }

        /// <summary>
        /// Sends the setting; a set point that is no number or outside the module's range is refused with a message.
        /// </summary>
        void ok_Click(object sender, EventArgs e)
        {
            // temp stays 0 when the heater is off, so turning the heater off sends
            // SetColumnTemp(false, 0).
            float temp = 0;
            if (heaterOn.Checked)
            {
                float min = iRemoteCM.MinColumnManagerTemp, max = iRemoteCM.MaxColumnManagerTemp;
                // The bounds are inclusive: with a range of 20 to 90, 90.0 passes and 90.1 is
                // refused. Text that doesn't parse is refused the same way.
                if (!float.TryParse(setPoint.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out temp) || temp < min || temp > max)
                {
                    AcquityMessageBox.Show(string.Format(Resources.GetString("TempControl_Range"), min, max), Text,
                        MessageBoxButtons.OK, AcquityMessageBox.MessageType.Warning);
                    return;
                }
            }
            iRemoteCM.SetColumnTemp(heaterOn.Checked, temp);
            DialogResult = DialogResult.OK;
        }
    }
}
