/*
 * Builds a modal dialog that lists valve positions and sends the chosen one to the column manager.
 * The constructor works out which valve to drive from the label, fills the list from the module's
 * column count and its bypass and waste support, and selects the first entry. OK reads
 * SelectedPosition and calls SetValvePosition on the resolved valve before closing with
 * DialogResult.OK. Cancel closes without contacting the module.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Sets a column manager valve to a position: the column selection valve (both valves) when no
    /// valve label is given, else the valve whose ICS name (tValve) the label shows. The positions are
    /// the columns 1..NumColumns, and bypass and waste where the module supports them.
    /// </summary>
    public class CMValvePositionForm : Form
    {
        readonly IRemoteCM iRemoteCM;
        /// <summary>
        /// Stays at both valves unless the constructor matches the label to a single valve.
        /// </summary>
        readonly int valve = (int)ServerLibEnum.ValveEnum.RMT_BOTH_VALVES;
        readonly ListBox positions = new ListBox();
        readonly ImageList columnImageList = new ImageList();

        class Position
        {
            public int Value;
            public string Text;
            /// <summary>
            /// The ListBox shows each item through ToString, so the list displays the localized
            /// text.
            /// </summary>
            public override string ToString() { return Text; }
        }

        public CMValvePositionForm(IRemoteCM iRemoteCM, string valveLabel)
        {
            this.iRemoteCM = iRemoteCM;
            if (!string.IsNullOrEmpty(valveLabel))
            {
                foreach (ServerLibEnum.ValveEnum v in new ServerLibEnum.ValveEnum[] { ServerLibEnum.ValveEnum.ValveLeft_1,
                    ServerLibEnum.ValveEnum.ValveRight_2, ServerLibEnum.ValveEnum.ValveExternal_4,
                    ServerLibEnum.ValveEnum.ValveExternal_5, ServerLibEnum.ValveEnum.ValveExternal_6 })
                {
                    // Each candidate's localized name is compared with the label. If several
                    // match, the last one in the array wins; if none match, valve keeps its
                    // default.
                    if (Resources.GetICSEnumeration("tValve", v.ToString()) == valveLabel)
                        valve = (int)v;
                }
            }

            // One picture per physical column (the column number), for the views that show columns.
            columnImageList.ImageSize = new Size(16, 16);
            // Eight pictures are built whatever NumColumns is; picture i shows the number i + 1.
            for (int i = 0; i < 8; i++)
            {
                Bitmap b = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.Clear(Color.LightSteelBlue);
                    g.DrawString((i + 1).ToString(), SystemFonts.DefaultFont, Brushes.Black, 2, 1);
                }
                columnImageList.Images.Add(b);
            }

            Text = string.IsNullOrEmpty(valveLabel) ? Resources.GetString("TopForm_ColumnSelection") : valveLabel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(240, 230);

            positions.SetBounds(10, 10, 220, 170);
            int numColumns = iRemoteCM.NumColumns;
            // Items are added in this order: the columns, then -2 for bypass, then -1 for waste.
            // For example, three columns with both options give 1, 2, 3, -2, -1.
            for (int i = 1; i <= numColumns; i++)
                Add(i);
            if (iRemoteCM.IsBypassSupported)
                Add(-2);
            if (iRemoteCM.IsWasteSupported)
                Add(-1);
            // With no columns and neither option supported, the list is empty, nothing is
            // selected, and OK does nothing.
            if (positions.Items.Count > 0)
                positions.SelectedIndex = 0;

            Button ok = new Button();
            ok.Text = Resources.GetString("Button_OK");
            ok.SetBounds(70, 190, 75, 28);
            ok.Click += new EventHandler(ok_Click);
            Button cancel = new Button();
            cancel.Text = Resources.GetString("Button_Cancel");
            cancel.SetBounds(155, 190, 75, 28);
            cancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { positions, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        void Add(int position)
        {
            Position p = new Position();
            p.Value = position;
            // The display text is looked up per value, so -2 reads the entry ValvePosition_-2.
            p.Text = Resources.GetICSEnumeration("tValvePosition", "ValvePosition_" + position);
            positions.Items.Add(p);
        }

        /// <summary>
        /// The column pictures, indexed by physical column.
        /// </summary>
        public ImageList ColumnImageList
        {
            get { return columnImageList; }
        }

        /// <summary>
        /// The position picked (null before one is).
        /// </summary>
        public int? SelectedPosition
        {
            get { Position p = positions.SelectedItem as Position; return p == null ? (int?)null : p.Value; }
        }

        void ok_Click(object sender, EventArgs e)
        {
            if (SelectedPosition == null)
                return;
            iRemoteCM.SetValvePosition(valve, SelectedPosition.Value);
            // The modal form closes only after SetValvePosition returns without throwing.
            DialogResult = DialogResult.OK;
        }
    }
}
