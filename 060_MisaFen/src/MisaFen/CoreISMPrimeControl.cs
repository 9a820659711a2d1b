using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ElveZa;

namespace MisaFen
{
    /// <summary>
    /// The ISM pump's prime page of the system startup: the solvent A lines to prime (one per position of the solvent
    /// selection valve, or the single line A without one), the seal-wash prime and the prime time per line.
    /// </summary>
    public class CoreISMPrimeControl : UserControl
    {
        private CheckBox[] lineA = new CheckBox[6];
        private CheckBox sealWash;
        private NumericUpDown primeTime;
        private int positionCount;

        public CoreISMPrimeControl()
        {
            Size = new Size(260, 200);
            for (int i = 0; i < lineA.Length; i++)
            {
                lineA[i] = new CheckBox();
                lineA[i].Text = Resources.GetString("SolventAPrefix") + (i + 1);
                lineA[i].Location = new Point(8 + (i % 3) * 80, 8 + (i / 3) * 26);
                lineA[i].AutoSize = true;
                Controls.Add(lineA[i]);
            }
            sealWash = new CheckBox();
            sealWash.Text = Resources.GetString("TopForm_MenuPrimeSealWash");
            sealWash.Location = new Point(8, 68);
            sealWash.AutoSize = true;
            Controls.Add(sealWash);
            Label timeLabel = new Label();
            timeLabel.Text = Resources.GetString("Tooltip_PrimeTime");
            timeLabel.Location = new Point(8, 100);
            timeLabel.AutoSize = true;
            Controls.Add(timeLabel);
            primeTime = new NumericUpDown();
            primeTime.DecimalPlaces = 1;
            primeTime.Increment = 0.5m;
            primeTime.Minimum = 0.1m;
            primeTime.Maximum = 60m;
            primeTime.Location = new Point(8, 122);
            primeTime.Width = 70;
            Controls.Add(primeTime);
            SetSolventSelectionValvePositionCounts(0);
        }

        /// <summary>
        /// Shows one line per valve position; with fewer than two positions only line A (A1) is offered.
        /// </summary>
        public void SetSolventSelectionValvePositionCounts(int countA)
        {
            positionCount = countA;
            for (int i = 0; i < lineA.Length; i++)
                lineA[i].Visible = countA >= 2 ? i < countA : i == 0;
            lineA[0].Text = countA >= 2 ? Resources.GetString("SolventAPrefix") + "1" : Resources.GetString("SolventAPrefix");
        }

        /// <summary>Shows the settings.</summary>
        public void Apply(ISMStartupParameters settings)
        {
            bool[] lines = settings.PrimeLines;
            for (int i = 0; i < lineA.Length; i++)
                lineA[i].Checked = lines[i];
            sealWash.Checked = settings.primeSealWash;
            primeTime.Value = Math.Max(primeTime.Minimum, Math.Min(primeTime.Maximum, (decimal)settings.primeTime));
        }

        /// <summary>Reads the settings shown; lines the valve lacks are not primed.</summary>
        public void Retrieve(ISMStartupParameters settings)
        {
            bool[] lines = settings.PrimeLines;
            for (int i = 0; i < lineA.Length; i++)
                lines[i] = lineA[i].Visible && lineA[i].Checked;
            settings.PrimeLines = lines;
            settings.primeSealWash = sealWash.Checked;
            settings.primeTime = (float)primeTime.Value;
        }
    }
}
