using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// The column library: the column catalog (ColumnLibrary.xml) in a column list. Opened from the AMT menu
    /// to browse it (with the pump's form manager), or with "Choose" to pick a column (OK returns CurrentColumn).
    /// </summary>
    public class ColumnLibraryForm : Form
    {
        private ColumnListView list;
        private IFormManager pump = null;
        private string mode = null;

        public ColumnLibraryForm(IFormManager pump)
        {
            this.pump = pump;
            Build();
        }

        public ColumnLibraryForm(string mode)
        {
            this.mode = mode;
            Build();
        }

        private void Build()
        {
            list = new ColumnListView();
            list.Dock = DockStyle.Fill;
            list.View = View.Details;
            list.FullRowSelect = true;
            list.HideSelection = false;
            list.MultiSelect = false;
            list.Columns.Add(Resources.GetString("Caption_ColumnLibrary"), 360);

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Visible = mode != null;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 34;
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);

            Controls.Add(list);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            Text = Resources.GetString("Caption_ColumnLibrary");
            ClientSize = new Size(400, 420);
            StartPosition = FormStartPosition.CenterParent;
            Load += new EventHandler(ColumnLibraryForm_Load);
        }

        private void ColumnLibraryForm_Load(object sender, EventArgs e)
        {
            list.Initialize();
        }

        /// <summary>The column chosen in the list (null when none is).</summary>
        public ColumnType CurrentColumn
        {
            get { return list.CurrentColumn; }
        }

        public IFormManager Pump
        {
            get { return pump; }
        }
    }
}
