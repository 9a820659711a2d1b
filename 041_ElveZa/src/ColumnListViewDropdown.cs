/*
 * Shows a dropdown whose left click opens a floating column picker in place of the native list.
 * Populate, called from the constructor, fills the items with a bracketed no-column entry followed
 * by the sorted names of enabled catalog columns. Once AddListViewTool has attached a picker,
 * WndProc turns each left click into a show or hide of that picker. When the picker hides, its
 * VisibleChanged handler copies an OK selection into SelectedItem and raises DropDownClosed.
 */
namespace ElveZa
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// Dropdown that clicking opens a columnlistview...
    /// </summary>
    public class ColumnListViewDropdown : ConsoleDropdown
    {
        #region Members

        /// <summary>
        /// Win32 message ids for a left-button press and a left-button double-click.
        /// </summary>
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONDBLCLK = 0x0203;

        private ColumnListViewTool clv = null;

        #endregion

        #region Constructors

        public ColumnListViewDropdown() : base()
        {
           Populate();
        }

        #endregion

        #region Properties

        public ColumnListViewTool ListViewTool
        {
            get
            {
                return clv;
            }
        }
        
        #endregion

        #region Methods

        /// <summary>
        /// Until this is called, clv is null and WndProc passes every message to the base dropdown.
        /// A null argument creates a new tool.
        /// </summary>
        public void AddListViewTool(ColumnListViewTool t)
        {
            // The tool, created here or passed in, copies its selection back through VisibleChanged.
            if (t == null)
                this.clv = new ColumnListViewTool();
            else
                this.clv = t;
            this.clv.VisibleChanged += new EventHandler(this.clv_VisibleChanged);
        }

        public void ShowListView(string columnName)
        {
            if (this.clv != null)
            {
                // Places the picker just below the dropdown in screen coordinates. For example, a
                // dropdown at (10,20) in a parent whose client origin is at screen (100,200), with
                // height 21, puts the picker at (110,241).
                Point point = this.Parent.PointToScreen(this.Location);
                this.clv.Location = new Point(point.X, point.Y + this.Size.Height);
                this.clv.SelectedColumnName = columnName;
                this.clv.Show(this.Parent);
            }
        }

        /// <summary>
        /// Runs on both show and hide but acts only on hide. An OK with no column selected falls
        /// back to the bracketed no-column item. DropDownClosed is raised for OK and Cancel alike.
        /// </summary>
        public void clv_VisibleChanged(object sender, EventArgs e)
        {
            if ((clv) != null && (!clv.Visible))
            {
                if ((clv.DialogResult == DialogResult.OK))
                {
                    this.SelectedItem = this.clv.SelectedColumnName;
                    if (this.SelectedItem == null)
                        this.SelectedItem = ColumnCatalog.BracketedName(ColumnListView.NoColumn);
                }

                this.OnDropDownClosed(new EventArgs());
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (clv != null)
            {
                // The return skips base.WndProc, so the native item list never opens while a
                // picker is attached.
                if (m.Msg == WM_LBUTTONDOWN)
                {
                    // if the clv is visible hide it and return, otherwise show it and return
                    if (this.clv.Visible)
                        this.clv.Hide();
                    else
                        this.ShowListView(this.SelectedItem as string);
                    return;
                }
                else
                    if (m.Msg == WM_LBUTTONDBLCLK)
                        return; // This leads to some issues in clv_VisibleChanged event
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// The no-column entry stays first and is not sorted with the catalog names. Invariant
        /// default and new column names are replaced by their display names, and disabled types are
        /// left out. Because that first entry is always added, SelectedIndex ends at 0.
        /// </summary>
        public void Populate()
        {
            this.Items.Clear();
            this.Items.Add(ColumnCatalog.BracketedName(ColumnListView.NoColumn));
            
            ColumnCatalog catalog = new ColumnCatalog();
            catalog.Load(false);
            List <string> names = new List<string>();
            string name;

            foreach (ColumnType title in catalog)
            {
                name = title.LocalName;
                if (name == ColumnCatalog.DefaultColumnNameInvariant)
                    name = ColumnCatalog.DefaultColumnName;
                else
                    if (name == ColumnCatalog.NewColumnNameInvariant)
                    name = ColumnCatalog.NewColumnName;
                if(title.Enabled)
                    names.Add(name);
            }

            names.Sort();

            foreach(string text in names)
                this.Items.Add(text);
            if (this.Items.Count > 0)
                this.SelectedIndex = 0;
        }
        #endregion
    }
}
