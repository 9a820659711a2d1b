using System;
using System.Drawing;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Configure > Numeric referencing: the order in which the vials of the sample manager's plates are numbered
    /// (its PlateTraversal: by rows or by columns, each row or column starting over or continuing from the end
    /// of the last one).
    /// </summary>
    public class NumericReferencing : Form
    {
        /// <summary>The traversal types, as the plate setup stores them (PlateTraversal attribute).</summary>
        public static readonly string[] Traversals = { "HorizontalDiscontinuous", "HorizontalContinuous", "VerticalDiscontinuous", "VerticalContinuous" };

        readonly IRemoteSM iRemoteSM;
        readonly RadioButton[] choices = new RadioButton[Traversals.Length];

        public NumericReferencing(IRemoteSM remote)
        {
            iRemoteSM = remote;
            Text = Resources.GetString("NumericReferencing_Caption");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            string current = iRemoteSM.PlateTraversal;
            for (int i = 0; i < Traversals.Length; i++)
            {
                choices[i] = new RadioButton();
                choices[i].Text = Resources.GetString("NumericReferencing_" + Traversals[i]);
                choices[i].SetBounds(15, 12 + 26 * i, 300, 22);
                choices[i].Checked = Traversals[i] == current;
                Controls.Add(choices[i]);
            }
            int y = 12 + 26 * Traversals.Length + 8;
            Button ok = new Button();
            ok.Text = Resources.GetString("Button_OK");
            ok.SetBounds(160, y, 75, 28);
            ok.Click += new EventHandler(ok_Click);
            Button cancel = new Button();
            cancel.Text = Resources.GetString("Button_Cancel");
            cancel.SetBounds(245, y, 75, 28);
            cancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(330, y + 38);
        }

        /// <summary>
        /// The traversal chosen; null when none is (the sample manager's setting names none of them).
        /// </summary>
        public string Traversal
        {
            get
            {
                for (int i = 0; i < choices.Length; i++)
                    if (choices[i].Checked)
                        return Traversals[i];
                return null;
            }
            set
            {
                for (int i = 0; i < choices.Length; i++)
                    choices[i].Checked = Traversals[i] == value;
            }
        }

        /// <summary>
        /// Sends the traversal chosen; with none chosen the setting stays.
        /// </summary>
        void ok_Click(object sender, EventArgs e)
        {
            if (Traversal != null && Traversal != iRemoteSM.PlateTraversal)
                iRemoteSM.PlateTraversal = Traversal;
            DialogResult = DialogResult.OK;
        }
    }
}
