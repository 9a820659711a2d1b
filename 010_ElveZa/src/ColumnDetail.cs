using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// The details of one column of the column catalog (from the inventory list of the AMT screen), shown
    /// read-only in a property grid.
    /// </summary>
    public class ColumnDetail : Form
    {
        private PropertyGrid grid;
        private ColumnCatalog catalog;
        private IFormManager pump = null;
        private bool columnCatalogMode = false;

        public ColumnDetail(ColumnType column, ColumnCatalog catalog)
        {
            this.catalog = catalog;
            grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            grid.ToolbarVisible = false;
            grid.Enabled = true;
            Controls.Add(grid);
            Button close = new Button();
            close.Text = "OK";
            close.Dock = DockStyle.Bottom;
            close.DialogResult = DialogResult.OK;
            Controls.Add(close);
            AcceptButton = close;
            CancelButton = close;
            ClientSize = new Size(380, 460);
            StartPosition = FormStartPosition.CenterParent;
            if (column != null)
                DisplayColumn(column);
        }

        public IFormManager Pump
        {
            get { return pump; }
            set { pump = value; }
        }

        /// <summary>True when the column is shown from the catalog (not from a column in the system).</summary>
        public bool ColumnCatalogMode
        {
            get { return columnCatalogMode; }
            set { columnCatalogMode = value; }
        }

        public ColumnCatalog Catalog
        {
            get { return catalog; }
        }

        public void DisplayColumn(ColumnType column)
        {
            grid.SelectedObject = column;
            Text = column == null ? "" : column.Name;
        }
    }
}
