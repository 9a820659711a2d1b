using System;
using System.Drawing;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// The column configuration dialog: for each column position of the automation server, the catalog column
    /// placed there (or none), whether it is the column currently installed, and whether it is stored.
    /// AMTForm fills the choices from Settings.xml and writes them back on OK.
    /// </summary>
    public class ColumnConfig : Form
    {
        private ComboBox[] choices;
        private CheckBox[] current;
        private CheckBox[] stored;
        private IFormManager pump;

        public ColumnConfig(IRemoteAutomation remote, IFormManager pump)
        {
            this.pump = pump;
            AutomationColumn[] columns = remote.AutomationServer.Columns;
            int count = columns == null ? 0 : columns.Length;
            choices = new ComboBox[count];
            current = new CheckBox[count];
            stored = new CheckBox[count];

            string[] names = ColumnNames();
            for (int i = 0; i < count; i++)
            {
                int y = 12 + i * 30;
                Label label = new Label();
                label.Text = string.IsNullOrEmpty(columns[i].Label) ? (i + 1).ToString() : columns[i].Label;
                label.SetBounds(12, y + 3, 60, 18);
                choices[i] = new ComboBox();
                choices[i].DropDownStyle = ComboBoxStyle.DropDownList;
                choices[i].Items.AddRange(names);
                choices[i].SetBounds(76, y, 240, 21);
                current[i] = new CheckBox();
                current[i].Text = "Current";
                current[i].SetBounds(324, y, 80, 21);
                stored[i] = new CheckBox();
                stored[i].Text = "Stored";
                stored[i].Checked = columns[i].Stored;
                stored[i].SetBounds(408, y, 80, 21);
                Controls.AddRange(new Control[] { label, choices[i], current[i], stored[i] });
            }

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(332, 18 + count * 30, 75, 23);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(413, 18 + count * 30, 75, 23);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(500, 50 + count * 30);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = Resources.GetString("AMTName");
        }

        /// <summary>The choices: no column, then every column of the catalog.</summary>
        private static string[] ColumnNames()
        {
            System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
            names.Add(ColumnCatalog.BracketedName(ColumnListView.NoColumn));
            using (ColumnCatalog catalog = new ColumnCatalog())
            {
                catalog.Load(false);
                foreach (ColumnType column in catalog)
                    if (!string.IsNullOrEmpty(column.Name) && !names.Contains(column.Name))
                        names.Add(column.Name);
            }
            return names.ToArray();
        }

        /// <summary>
        /// Shows the stored choice of position index: "__Current__" ticks Current, "__NoColumn__" or an empty
        /// value selects no column; enabled false greys the row.
        /// </summary>
        public void SetColumnChoice(int index, string value, bool enabled)
        {
            if (index < 0 || index >= choices.Length)
                return;
            current[index].Checked = value == "__Current__";
            int found = 0;
            if (!string.IsNullOrEmpty(value) && value != "__Current__" && value != "__NoColumn__")
            {
                found = choices[index].Items.IndexOf(value);
                if (found < 0)
                    found = choices[index].Items.Add(value);
            }
            choices[index].SelectedIndex = found;
            choices[index].Enabled = current[index].Enabled = stored[index].Enabled = enabled;
        }

        /// <summary>The column chosen for position index (null for none); isCurrent tells the Current box.</summary>
        public string ColumnChoice(int index, out bool isCurrent)
        {
            isCurrent = current[index].Checked;
            if (choices[index].SelectedIndex <= 0)
                return null;
            return (string)choices[index].SelectedItem;
        }

        public bool IsStored(int index)
        {
            return stored[index].Checked;
        }
    }
}
