using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Xml.XPath;

using Northwoods.Go;
using Northwoods.Go.Tools;
using Northwoods.Go.Xml;
using ElveZa.Remote;


using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Menus;


namespace ElveZa
{
    public partial class AMTForm : ConsoleForm
	{
        #region Data

        // because these fields are modified by an event in a non-instantiable class, they need to be static.

        #region Static Data

        static IAMTFlowModule pumpFlowModule = null;
        static IAMTFlowModule cmFlowModule = null;
        static bool validateSolvents = false;
        static bool validateColumn = false;
        static ColumnCatalog columnCatalog = ColumnCatalog.Make();
        static bool adminLogin = false;
        static bool refreshColumnCatalog = false;
        static IFormManager pumpFormManager = null;
        static bool hasQSM = false;
        static bool hasBSM = false;
        static bool hasCM = false;

        [TypeConverter(typeof(EnumConverter))]
        enum AMTLayout
        {
            QSMOnly,
            QSMCM,
            QSMCM2,
            QSMCM2Aux,
            QSMCM2AuxAux,
            QSMCM4,
            QSMCM4Aux,
            BSMOnly,
            BSMCM,
            BSMCM2,
            BSMCM2Aux,
            BSMCM2AuxAux,
            BSMCM4,
            BSMCM4Aux
        }

        static AMTLayout?  theLayout = null;

        enum ProcessView
        {
            Idle,
            Startup,
            BatchStart,
            Setup,
            Acquisition,
            BatchEnd,
            Shutdown
        }

        [TypeConverter(typeof(EnumConverter))]
        enum CMModuleConfiguration
        {
            UNDEFINED,
            MAIN_2COL,
            MAIN_4COL,
            MAIN_2COL_TOP_AUX,
            MAIN_2COL_BOTH_AUX,
            MAIN_4COL_TOP_AUX
        };

        enum Function
        {
            BufferFunction,
            ColumnFunction,
            EquilFunction,
            FlushFunction
        }

        #endregion // Static Data

        #endregion // Data



        #region Event Handlers


        void inventory_Click(object sender, EventArgs e)
        {
        }

        bool IsIconLocation(Point p)
        {
            return ( p.X <= 40 ) ;
        }


        void inventory_MouseUp(object sender, MouseEventArgs e)
        {
            // Only an administrator can edit the inventory, so every click is ignored until
            // adminLogin is set; the cursor in inventory_MouseMove follows the same flag.
            if (!adminLogin) {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                // Reset first so that a click on empty space leaves no stale row for
                // selector_DropDownClosed to write back to.
                selectorItemIndex = -1;

                int itemNbr = IndexAt(e.Location);
                if (itemNbr >= 0)
                {
                    // we chose one of the selection rows.
                    ListViewItem item = inventory.Items[itemNbr];

                    // note the rectangle of the subitem
                    Rectangle cellRect = item.SubItems[1].Bounds;

                    // figure out whether this subitem is one of the selectors
                    int ColumnIndex = ColumnIndexAt(e.Location);

                    // the dropdown that we will use next
                    selectorItemIndex = itemNbr;

                    // if one of the selectors....
                    if (ColumnIndex >= 0)
                        currentSelector = columnSelector;
                    else
                        currentSelector = solventSelector;


                    // copy the current value of the subitem into the selector
                    currentSelector.SelectedItem = item.SubItems[ 1 ].Text;

                    // move the dropdown to exactly the position of the subitem
                    currentSelector.Location = new Point(inventory.Bounds.Left + cellRect.Left + 12, inventory.Bounds.Top + cellRect.Top - 2);

                    // A non-negative ColumnIndex means the row is at or past columnFirstIndex, so
                    // it belongs to the columns group; every other row is treated as a solvent
                    // row.
                    if (ColumnIndex >= 0)
                    {
                        // as a side effect of modelling columns, we need to give priority to
                        // the eCord check boxes - which are subordinate to the column checkboxes
                        // in the static list of column databases. Looking at the subitem text
                        // of the index in the inventory, one can determine if one is an
                        // eCord checkbox or not, since it starts with 'e'.

                        string labelContent = inventory.Items[columnFirstIndex + ColumnIndex].SubItems[0].Text;

                        // Clicks in the leftmost 40 pixels, where the icon sits, open the detail
                        // dialog instead of the selector.
                        if (IsIconLocation(e.Location))
                        {
                            string columnName = item.SubItems[1].Text;

                            // Get the id and ColumnDetails
                            if (!String.IsNullOrEmpty(columnName))
                            {

                                // A name that is no longer in the catalog returns null and no
                                // dialog opens.
                                ColumnType column = columnCatalog.GetColumnByName(columnName, false);

                                if (column != null)
                                {
                                    ColumnDetail cDialog = new ColumnDetail(null, columnCatalog);
                                    cDialog.Pump = pumpFormManager;
                                    cDialog.ColumnCatalogMode = true;
                                    cDialog.DisplayColumn(column);
                                    cDialog.ShowDialog();
                                }
                            }
                        }
                        else if (!labelContent.StartsWith("e"))
                        {
                            // Rows whose label starts with 'e' get no selector, so those entries
                            // cannot be picked here.
                            columnSelector.ShowListView(item.SubItems[1].Text);
                        }
                    }
                    else
                    {
                        if (IsIconLocation(e.Location))
                        {
                            string solventName = item.SubItems[1].Text;

                            // Get the id and solventDetails
                            if (!String.IsNullOrEmpty(solventName))
                            {

                                Solvent s = solventManager.GetSolventByName(solventName);

                                if (s != null)
                                {
                                    SolventDetailsForm sDialog = new SolventDetailsForm();
                                    sDialog.SetSolvent(s);
                                    sDialog.ShowDialog();

                                }
                            }
                        }
                        else
                        {
                            // The list is rebuilt from disk on every open, so solvents edited
                            // elsewhere show up without reopening the form.
                            PopulateSolventList(solventSelector);
                            solventSelector.SelectedItem = item.SubItems[1].Text;
                            solventSelector.DroppedDown = true;
                        }
                    }
                }
                else
                {
                    // we clicked on blank space not in one of the items, so see if it looks like a menu point.

                    int solventRegionTop = inventory.Groups[0].Items[0].Bounds.Top;
                    // This assumes the solvent group holds at least SolventChoices.Count items,
                    // otherwise the index is out of range.
                    int solventRegionBottom = inventory.Groups[0].Items[SolventChoices.Count - 1].Bounds.Bottom;
                    // Stays at -1 when there is no column group, so the e.Y < columnRegionTop test
                    // can never pass and no columns menu opens.
                    int columnRegionTop = -1;
                    if (inventory.Groups.Count > 1 && inventory.Groups[1].Items.Count > 0)
                        columnRegionTop = inventory.Groups[1].Items[0].Bounds.Top;

                    // The gaps above each group act as headers: a click above the solvents opens
                    // the solvent configuration, and a click between the two groups opens the
                    // column configuration.
                    if (e.Y < solventRegionTop)
                        // user clicked above the solvents.
                        configureSolventsMenu_Click(null, null);
                    else if (e.Y > solventRegionBottom && e.Y < columnRegionTop)
                        // user actually clicked above the columns bit.
                        configureColumnsMenu_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Returns the position of the item within the columns group, or -1 when there is no item
        /// at the point or the item comes before columnFirstIndex. For example, with
        /// columnFirstIndex 6, item 8 gives 2.
        /// </summary>
        int ColumnIndexAt(Point p)
        {
            int ColumnIndex = -1;
            ListViewItem item = inventory.GetItemAt(p.X, p.Y);
            if (item != null)
            {
                // see if the selected item is one of the buttons in the columns group. If so, get the index of the
                // button in the columns group.
                int itemNbr = item.Index;

                // is this an item in the Configure Columns group?
                if (itemNbr >= columnFirstIndex)
                    ColumnIndex = itemNbr - columnFirstIndex;
            }
            return ColumnIndex;
        }

        /// <summary>
        /// Returns the overall item index, or -1 over blank space.
        /// </summary>
        int IndexAt(Point p)
        {
            int itemNbr = -1;
            ListViewItem item = inventory.GetItemAt(p.X, p.Y);
            if (item != null)
                itemNbr = item.Index;
            return itemNbr;
        }


        void inventory_MouseMove(object sender, MouseEventArgs e)
        {
            int itemNbr = IndexAt(e.Location);

            // set cursor style
            if (itemNbr >= 0)
                inventory.Cursor = (adminLogin ? Cursors.Hand : Cursors.Default);
            else
                inventory.Cursor = Cursors.Default;

            // set tooltip

            string tip = null;
            int ecordColumnNumber = ColumnIndexAt(e.Location);
            if (ecordColumnNumber >= 0)
            {
                string labelContent = inventory.Items[columnFirstIndex + ecordColumnNumber].SubItems[0].Text;
                if (labelContent.StartsWith("e"))
                {
                    string column;
                    // GetECordColumn gives back the column name through its out parameter, and
                    // that name is used in the tooltip.
                    ColumnType ecordColumn = GetECordColumn(ecordColumnNumber, columnCatalog, out column);

                    if (ecordColumn != null)
                        tip = string.Format(Resources.GetString("Tooltip_eCordInfo"), column);
                    else
                        tip = Resources.GetString("Tooltip_eCordNotPresent");
                }
            }

            // Only call SetToolTip when the text changes; doing it on every mouse move would
            // restart the tooltip and make it flicker.
            if (tip != inventoryToolTip.GetToolTip(inventory))
            {
                // shows extra help text if the mouse hovers over an ecord option
                inventoryToolTip.SetToolTip(inventory, tip);
            }
        }

        void inventory_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
        }

        void inventory_MouseEnter(object sender, EventArgs e)
        {
            inventoryToolTip.Active = true;
        }

        void inventory_MouseLeave(object sender, EventArgs e)
        {
            inventoryToolTip.Active = false;
        }

        void inventory_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
        }

        void inventory_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // The icon and text are drawn by hand only in the first column of items that have an
            // image; every other cell gets the default drawing on the control background colour.
            if (inventory.SmallImageList != null &&
                e.Item.ImageIndex != -1 &&
                e.ColumnIndex <= 0)
            {
                // draw backgrounds - e.Item - Get the item which is to be drawn
                // 					e.SubItem - Get the sub item within that item which is to be drawn
                // 					e.ColumnIndex - The column index i.e the column in which the subitem has to be drawn for version 6.0 or higher of .NET
                // 					e.Bounds - Has the bounding rectangle for the item
                // 					e.ItemState - Has the state of the item like checked, focused, selected, disabled, grayed, default,hot, marked, indeterminate, inactive, no accellerator, no focus cues, out of rectangle, pressed.

                Rectangle myRectangle = e.Bounds;
                Size s = inventory.SmallImageList.ImageSize;
                // The icon keeps the image-list width but takes the row height minus 4 pixels, so
                // it is stretched vertically to fit the row.
                inventory.SmallImageList.Draw(e.Graphics, myRectangle.Left + 2, myRectangle.Top, s.Width, myRectangle.Height - 4, e.Item.ImageIndex);
                e.Graphics.DrawString(e.SubItem.Text, e.SubItem.Font, new SolidBrush(e.SubItem.ForeColor), myRectangle.Left + s.Width + 4, myRectangle.Top);
            }
            else
            {
                // draw background.
                e.Item.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.Control);

                e.DrawBackground();
                e.DrawText();
            }
        }
        void inventory_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        void inventory_Leave(object sender, EventArgs e)
        {
        }


        void inventory_MouseHover(object sender, EventArgs e)
        {
        }

        void inventory_FontChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The first entry is always the bracketed "no solvent" choice, and after it come the names
        /// sorted alphabetically. Disabled solvents and solvent sets are left out, while aliases
        /// count as entries of their own.
        /// </summary>
        private void PopulateSolventList(ConsoleDropdown solventList)
        {

            // reload just for this dialog.
            solventCatalog.Load(false);

            solventList.Items.Clear();

            // add the "no solvent" option at the top of the list
            solventList.Items.Add(ColumnCatalog.BracketedName(Resources.GetString("Solvent_NoSolvent")));

            // we now order the list alphabetically (so Neat will go at the end)

            List<string> allSolventNames = new List<string>();


            // add the dynamic solvents from our file
            foreach (SolventType solvent in solventCatalog)
            {
                // can't set a solvent to be a set of solvents
                if (solvent.Enabled && !solvent.IsSolventSet)
                {

                    string choice = solvent.LocalName;

                    // we don't want to put New on the list - its a placeholder
                    // so add the similar name.

                    if (choice == SolventDetailsForm.NewSolventNameInvariant)
                        choice = SolventDetailsForm.NewSolventName;

                    allSolventNames.Add(choice);

                    if (solvent.Aliases != null)
                    {
                        foreach (String alias in solvent.Aliases)
                        {
                            allSolventNames.Add(alias);
                        }
                    }
                }
            }
            // Only the names after the "no solvent" entry are sorted, so that entry stays first.
            allSolventNames.Sort();
            foreach (string s in allSolventNames)
            {
                solventList.Items.Add(s);
            }

            // Selects the "no solvent" entry, which is always present at this point.
            if (solventList.Items.Count > 0)
                solventList.SelectedIndex = 0;
        }

        private void PopulateColumnList(ConsoleDropdown columnList)
        {
            // The catalog is reloaded only when a refresh has been asked for, and the flag is
            // cleared before loading so the reload happens once.
            if (refreshColumnCatalog)
            {
                refreshColumnCatalog = false;
                columnCatalog.Load(false);
            }

            columnList.Items.Clear();
            columnList.Items.Add(ColumnCatalog.BracketedName(ColumnListView.NoColumn));

            List<string> allColumnNames = new List<string>();

            // add the dynamic columns from our file
            foreach (ColumnType column in columnCatalog)
            {
                string columnChoice = column.LocalName;
                // The invariant names of the default and new columns are shown in their localized
                // form.
                if (columnChoice == ColumnCatalog.DefaultColumnNameInvariant)
                {
                    columnChoice = ColumnCatalog.DefaultColumnName;
                }
                else if (columnChoice == ColumnCatalog.NewColumnNameInvariant)
                {
                    columnChoice = ColumnCatalog.NewColumnName;
                }

                if (column.Enabled)
                {
                    allColumnNames.Add(columnChoice);
                }
            }

            allColumnNames.Sort();
            foreach (string s in allColumnNames)
            {
                columnList.Items.Add(s);
            }

            if (columnList.Items.Count > 0)
                columnList.SelectedIndex = 0;
        }


        /// <summary>
        /// This handler serves both selectors. The values it saves are catalog IDs, not display
        /// names. The sentinels "__NoSolvent__" and "__NoColumn__" stand for "none", and when the
        /// name no longer matches a catalog entry the display name is saved unchanged.
        /// </summary>
        void selector_DropDownClosed(object sender, EventArgs e)
        {
            string newValue = (string)currentSelector.SelectedItem;
            currentSelector.Visible = false;

            // find out if we selected one of the local column or local solvent options, or a column option.

            if (selectorItemIndex >= 0 &&
                selectorItemIndex < inventory.Groups[ 0 ].Items.Count)
            {
                // we modified the solvent selector and must update the inventory.
                // first copy the string from the selector to the listview.
                ListViewItem item = inventory.Items[ selectorItemIndex ];
                // The setting is written only when the shown value actually changed, so closing
                // the list without a change stores nothing.
                if (newValue != item.SubItems[ 1 ].Text)
                {
                    item.SubItems[1].Text = newValue;

                    if (string.IsNullOrEmpty(newValue) ||
                        newValue == ColumnCatalog.BracketedName(Resources.GetString("Solvent_NoSolvent"))
                       )
                    {

                        // An empty selection or the bracketed "no solvent" text are both saved as
                        // the same sentinel.
                        newValue = "__NoSolvent__";
                    }
                    else
                    {
                        SolventType aSolvent = solventCatalog.GetSolventByName(newValue, false);

                        // the solvent may have been deleted by the user. In this case, we want to send
                        // up an empty string

                        if (aSolvent != null)
                            newValue = aSolvent.ID;
                    }
                    // The row's Tag holds the setting key under "Solvents".
                    AutomationSettings.StoreSystemSetting("Solvents", (string)item.Tag, newValue);
                }
            }
            else if (columnFirstIndex != -1 &&
                     selectorItemIndex >= columnFirstIndex &&
                     selectorItemIndex < columnFirstIndex + inventory.Groups[ 1 ].Items.Count)
            {
                // we modified one of the column selectors and must update the inventory.
                // first copy the string from the selector to the listview - irrespective of whether
                // it is the local or the column catalog option.
                ListViewItem item = inventory.Items[ selectorItemIndex ];
                if (newValue != item.SubItems[ 1 ].Text)
                {
                    // table display list should show the selected item, either the local option or
                    // the selection from the column catalog.
                    item.SubItems[1].Text = newValue;

                    // note this index is based on the number of columns, not the
                    // index of the selector in the overall list

                    int ColumnIndex = selectorItemIndex - columnFirstIndex;
                    // root name of column that will be stored - either local or the selected catalog row

                    string noColumnName = ColumnCatalog.BracketedName(ColumnListView.NoColumn);
                    // Choosing "no column" marks that column position as stored; picking a real
                    // column clears the mark.
                    if (newValue == noColumnName)
                    {
                        newValue = "__NoColumn__";
                        iAutomation.AutomationServer.SetColumnStored(ColumnIndex, true);
                    }
                    else
                    {
                        ColumnType column = columnCatalog.GetColumnByName(newValue, false);

                        // the column may have been deleted by the user. In this case, we want to send
                        // up an empty string.

                        if (column != null)
                            newValue = column.ID;
                        iAutomation.AutomationServer.SetColumnStored(ColumnIndex, false);
                    }

                    // Settings keys are numbered from 1, so ColumnIndex 0 is saved as "Column1".
                    AutomationSettings.StoreSystemSetting("Columns", "Column" + (ColumnIndex + 1).ToString(), newValue);

                    // need to update the icons in the inventory tab.
                    // we must keep track of the enabled columns to do so.
                    SetColumnPresent(ColumnIndex, newValue);
                }
            }
        }

        /// <summary>
        /// Used in development mode: a link the user draws is restyled, and then a dialog asks
        /// which module and name it belongs to. The chosen name becomes a labelled AMTLink that
        /// copies the new link's ports and points. "System" puts the link on the system layer with
        /// no instrument.
        /// </summary>
        void goView1_LinkCreated(object sender, GoSelectionEventArgs e)
        {
            if (e.GoObject is GoLink)
            {

                GoLink newLink = e.GoObject as GoLink;

                newLink.AutoRescales = false;
                newLink.AdjustingStyle = GoLinkAdjustingStyle.End;
                newLink.Orthogonal = true;
                newLink.Style = GoStrokeStyle.RoundedLineWithJumpOvers;
                newLink.AvoidsNodes = false;

                DevModeNewLink dialog = new DevModeNewLink();
                dialog.module.Items.Clear();
                dialog.name.Items.Clear();
                dialog.module.Items.Add("System");
                foreach (GoObject g in systemLayer)
                {
                    if (g is AMTFlowModule)
                    {
                        AMTFlowModule flow = (AMTFlowModule)g;
                        dialog.module.Items.Add(flow.Name);
                        foreach (GoObject ginner in flow)
                        {
                            if (ginner is GoLink)
                            {
                                GoLink link = (GoLink)ginner;
                                // Every link inside a flow module is expected to carry an
                                // AMTUserInfo as its UserObject; any other object here makes this
                                // cast throw.
                                dialog.name.Items.Add(((AMTUserInfo)link.UserObject).Name);
                            }
                        }
                    }
                }

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string module = (string)dialog.module.SelectedItem;
                    string name = dialog.name.Text;
                    if (module == "System")
                    {
                        AMTLink L = new AMTLink(null, name);
                        L.SetLinkStyle(AMTLink.LinkStyle.label);
                        L.FromPort = newLink.FromPort;
                        L.ToPort = newLink.ToPort;
                        PointF[] p = new PointF[newLink.PointsCount];
                        for (int i = 0; i < newLink.PointsCount; i++)
                            p[i] = newLink.GetPoint(i);
                        L.SetPoints(p);
                        systemLayer.Add(L);
                    }
                    else
                    {
                        // The label is added to every module whose name matches, so two modules
                        // with the same name would each get a copy.
                        foreach (GoObject g in systemLayer)
                        {
                            if (g is AMTFlowModule)
                            {
                                AMTFlowModule flow = (AMTFlowModule)g;
                                if (flow.Name == module)
                                {
                                    AMTUserInfo userInfo = (AMTUserInfo)flow.UserObject;
                                    AMTLink L = new AMTLink(userInfo.Instrument, name);
                                    L.SetLinkStyle(AMTLink.LinkStyle.label);
                                    L.FromPort = newLink.FromPort;
                                    L.ToPort = newLink.ToPort;
                                    PointF[] p = new PointF[newLink.PointsCount];
                                    for (int i = 0; i < newLink.PointsCount; i++)
                                        p[i] = newLink.GetPoint(i);
                                    L.SetPoints(p);
                                    flow.Add(L);
                                }
                            }
                        }
                    }
                }
            }
        }

        void goView1_SelectionDeleted(object sender, EventArgs e)
        {
        }

        void goView1_SelectionDeleting(object sender, CancelEventArgs e)
        {
            // The link is captured before deletion because the selection is no longer available
            // once the delete has finished.
            deletedLink = goView1.Selection.Primary as GoLink;
        }

        private void equilLabel_Click(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && adminLogin)
                configureEquilMenu_Click(null, null);
        }

        private void ssvLabel_Click(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && adminLogin)
                configureSSVMenu_Click(null, null);
        }

        #endregion // Event Handlers

        private void inventory_ColumnClick(object sender, ColumnClickEventArgs e)
        {
        }

        private void inventory_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Development mode is switched off while the document is cleared and replaced, then
        /// switched back on before the chosen layout is built. The menu item's Tag must hold an
        /// AMTLayout.
        /// </summary>
        private void pickLayout_Click(object sender, EventArgs e)
        {
            AMTFlowModule.AMTDevelopmentMode = false;

            MenuCommand menu = (MenuCommand)sender;
            AMTLayout mode = (AMTLayout)menu.Tag;
            // clear
            inventory.Items.Clear();
            goView1.Document.Clear();
            // generate modules
            goView1.Document = new ProcessDocument();

            AMTFlowModule.AMTDevelopmentMode = true;
            AddSystemLayer(goView1.Document, mode);
        }

        private void checkedChanged(object sender, string funcName)
        {
            if (sender is ConsoleCheckBox)
            {
                ConsoleCheckBox control = sender as ConsoleCheckBox;
                // Image 1 is the lit LED and image 0 the unlit one; the server is told about the
                // change on every toggle.
                control.ImageIndex = (control.Checked) ? 1 : 0;
                iAutomation.AutomationServer.SetFunctionEnabled(funcName, control.Checked);
            }
        }

        private void equilLED_CheckedChanged(object sender, EventArgs e)
        {
            // The "g" format sends the enum member name as the function name.
            string funcName = AutomationFunction.Equilibration.ToString("g");
            checkedChanged(sender, funcName);

        }

        private void washColumnLED_CheckedChanged(object sender, EventArgs e)
        {
            string funcName = AutomationFunction.WashColumn.ToString("g");
            checkedChanged(sender, funcName);
        }

        private void storeColumnLED_CheckedChanged(object sender, EventArgs e)
        {
            string funcName = AutomationFunction.StoreColumn.ToString("g");
            checkedChanged(sender, funcName);
        }

        private void ssvLED_CheckedChanged(object sender, EventArgs e)
        {
            string funcName = AutomationFunction.SmartSolventValves.ToString("g");
            checkedChanged(sender, funcName);
        }

        private void goView1_SizeChanged(object sender, EventArgs e)
        {
            RectangleF docBounds = goView1.Document.ComputeBounds();
            // The document bounds are set to match the view's client size.
            goView1.Document.Bounds = new RectangleF(0, 0, goView1.Width, goView1.Height);
        }

        private void scrollUpBtn_Click(object sender, EventArgs e)
        {
            ((InventoryScroller)inventory.VScrollbar)._init = 0;
            int newValue = inventory.VScrollbar.Value - inventory.VScrollbar.LargeChange;
            // Clamped to Minimum so a page-up near the top stops at the top.
            if (newValue < inventory.VScrollbar.Minimum)
                newValue = inventory.VScrollbar.Minimum;
            inventory.VScrollbar.Value = newValue;
        }

        private void scrollDownBtn_Click(object sender, EventArgs e)
        {
            ((InventoryScroller)inventory.VScrollbar)._init = 0;
            int newValue = inventory.VScrollbar.Value + inventory.VScrollbar.LargeChange;
            // Clamped to Maximum so a page-down near the bottom stops at the end.
            if (newValue > inventory.VScrollbar.Maximum)
                newValue = inventory.VScrollbar.Maximum;
            inventory.VScrollbar.Value = newValue;
        }

        private void inventory_SizeChanged(object sender, EventArgs e)
        {
            // The scroll range is in pixels of the control height. For example, a height of 500
            // gives a range of 0 to 499, a small step of 10 and a large step of 50.
            inventory.VScrollbar.Maximum = inventory.Size.Height - 1;
            inventory.VScrollbar.Minimum = 0;
            inventory.VScrollbar.SmallChange = inventory.Size.Height / 50;
            inventory.VScrollbar.LargeChange = inventory.Size.Height / 10;
            ((InventoryScroller)inventory.VScrollbar).SetButtonStates();
        }

        private delegate void InvokeShowPropertiesDelegate(object obj);
        private static object _syncGetEcord = new object();

    } // AMTForm
}
