/*
 * Handles the inventory list of solvent and column assignments, the animated highlight of the
 * selected link in the flow diagram, link creation in development mode, function toggles and the
 * inventory scroll buttons. For an admin, a left mouse-up on an inventory row records the row in
 * selectorItemIndex and currentSelector and places that dropdown over the row's value cell.
 * selector_DropDownClosed later reads both fields to write the chosen ID into system settings.
 * columnFirstIndex splits the list: rows before it are solvents and rows from it on are columns.
 * The link animation uses a one-shot timer: timer_Callback hands each tick to the UI thread,
 * timer_Tick re-arms the timer, and StopAnimation restores the plain pen and disposes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Text;
using ElveZa;
using Crownwood.DotNetMagic.Common;
using ElveZa.Remote;
using Crownwood.DotNetMagic.Menus;
using Northwoods.Go;
using Northwoods.Go.Xml;
using Talrelor.Xml;

namespace ElveZa
{
    public partial class AMTForm : ElveZa.ConsoleForm
    {
        static Object _syncGetEcord = new Object();
        /// <summary>
        /// Built once per process and shared by all AMTForm instances; PopulateColumnList reloads
        /// it only while refreshColumnCatalog is set.
        /// </summary>
        static private ColumnCatalog columnCatalog = ColumnCatalog.Make();
        /// <summary>
        /// Handed to every ColumnDetail dialog opened from a column row's icon.
        /// </summary>
        private static IFormManager pumpFormManager = null;

        /// <summary>
        /// Acts only while an animation timer exists. Links get a plain black 1-pixel pen again,
        /// the timer is disabled and disposed, and the field is cleared, so a second call does
        /// nothing.
        /// </summary>
        private void StopAnimation()
        {
            // set the selected link's pen back to normal
            if (myTimer != null)
            {
                ProcessDocument doc = goView1.Document as ProcessDocument;
                if (doc != null)
                {
                    Pen p = new Pen(Color.Black, 1);
                    doc.SetLinkPen(p, false);  // color the selected link green, regular link black
                }
                myTimer.Change(Timeout.Infinite, Timeout.Infinite);
                myTimer.Dispose();
                myTimer = null;
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread. Invoke runs the tick on the UI thread and waits for it,
        /// because the tick changes pens in the diagram document.
        /// </summary>
        private void timer_Callback(object target)
        {
            // Any exception from the tick, including one raised on the UI thread and rethrown by
            // Invoke, is swallowed here, so the timer thread never sees it.
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new EventHandler(timer_Tick));
                }
                else
                {
                    timer_Tick(null, EventArgs.Empty);
                }
            }
            catch (Exception)
            {
                // do nothing
            }
        }

        /// <summary>
        /// Each tick builds a 4-pixel dash-dot-dot green pen whose DashOffset is one less than the
        /// previous tick's, so the dashes appear to crawl along the selected link. The true
        /// argument applies the pen to the selected link.
        /// </summary>
        private void timer_Tick(Object sender, EventArgs evt)
        {
            ProcessDocument doc = goView1.Document as ProcessDocument;
            if (doc != null)
            {
                // To make a dashed line, we set the DashStyle
                Pen p = new Pen(Color.ForestGreen, 4);
                p.DashStyle = DashStyle.DashDotDot;

                // In order to animate the dashes, we change the DashOffset
                p.DashOffset = myPenDashOffset--;

                doc.SetLinkPen(p, true);  // color the selected link green, regular link black

                // reset the DashOffset to create the animation
                if (myPenDashOffset < 0)
                    myPenDashOffset = myPenDashRepeat;

                // Restart the timer for the next callback.
                myTimer.Change(myTimerDelay, Timeout.Infinite);
            }
        }
        
        private void currentMethod_Click(object sender, EventArgs e)
        {

        }

        private void goView1_Click(object sender, EventArgs e)
        {

        }

        private void goView1_ObjectEnterLeave(object sender, GoObjectEnterLeaveEventArgs e)
        {
        }

        private void goView1_ObjectSingleClicked(object sender, GoObjectEventArgs e)
        {
        }

        private delegate void InvokeShowPropertiesDelegate(Object obj);

        private void goView1_ObjectGotSelection(object sender, GoSelectionEventArgs e)
        {
            // Forwards each newly selected diagram object to the properties window, but only while
            // that window is open.
            if (propsForm != null)
                propsForm.Object = e.GoObject;
        }

        private void goView1_SelectionFinished(object sender, EventArgs e)
        {

        }

        private void equilRadioButton_Click(object sender, EventArgs e)
        {
        }

        private void flushRadioButton_Click(object sender, EventArgs e)
        {
        }

        private void columnRadioButton_Click(object sender, EventArgs e)
        {
        }

        private void bufferRadioButton_Click(object sender, EventArgs e)
        {
        }

        private void stateText_Click(object sender, EventArgs e)
        {
        }

        private void OnBottleClicked(MultiPortNode sender)
        {
            // Only an admin can open solvent configuration by clicking a bottle.
            if (adminLogin)
                configureSolventsMenu_Click(null, null);
        }

        private void OnColumnClicked(MultiPortNode sender)
        {
            // Column configuration opens on a column click whenever development mode is off, with
            // no admin check.
            if (!AMTFlowModule.AMTDevelopmentMode)
                configureColumnsMenu_Click(null, null);
        }

        private void inventory_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Treats the first 40 pixels of a row, in list coordinates, as its icon. A click at X = 35
        /// opens a details dialog instead of the selector.
        /// </summary>
        private bool IsIconLocation(Point p)
        {
            return p.X <= 40;
        }

        private void inventory_MouseUp(object sender, MouseEventArgs e)
        {
            // All inventory editing is limited to admin logins.
            if (!adminLogin)
                return;

            if (e.Button == MouseButtons.Left)
            {
                // Cleared first, so a click that misses every row leaves nothing for
                // selector_DropDownClosed to write back.
                selectorItemIndex = -1;
                int index = IndexAt(e.Location);
                if (index >= 0)
                {
                    ListViewItem item = inventory.Items[index];
                    // The value cell is sub-item 1. The selector is placed over it, offset from
                    // the list's own position on the form by 12 pixels right and 2 up.
                    Rectangle itemBounds = item.SubItems[1].Bounds;
                    int columnIndex = ColumnIndexAt(e.Location);
                    selectorItemIndex = index;
                    // A non-negative column index means the row lies at or after columnFirstIndex,
                    // so it is a column row.
                    if (columnIndex >= 0)
                        currentSelector = columnSelector;
                    else
                        currentSelector = solventSelector;
                    currentSelector.SelectedItem = item.SubItems[1].Text;
                    currentSelector.Location = new Point(inventory.Bounds.Left + itemBounds.Left + 12, inventory.Bounds.Top + itemBounds.Top - 2);

                    if (columnIndex >= 0)
                    {
                        // columnFirstIndex + columnIndex is the clicked row itself, and its first
                        // sub-item is the row label.
                        string columnLabel = inventory.Items[columnFirstIndex + columnIndex].SubItems[0].Text;
                        if (IsIconLocation(e.Location))
                        {
                            string columnName = item.SubItems[1].Text;
                            if (!string.IsNullOrEmpty(columnName))
                            {
                                ColumnType col = columnCatalog.GetColumnByName(columnName, false);
                                if (col != null)
                                {
                                    // Opens column details modally in catalog mode, with no
                                    // library form, for a column name the catalog recognises.
                                    // Unknown or empty names open nothing.
                                    ColumnDetail cd = new ColumnDetail((ColumnLibraryForm)null, columnCatalog);
                                    cd.Pump = pumpFormManager;
                                    cd.ColumnCatalogMode = true;
                                    cd.DisplayColumn(col);
                                    cd.ShowDialog();
                                }
                            }
                        }
                        else if (!columnLabel.StartsWith("e"))
                        {
                            columnSelector.ShowListView(item.SubItems[1].Text);
                        }
                    }
                    else
                    {
                        if (IsIconLocation(e.Location))
                        {
                            string solventName = item.SubItems[1].Text;
                            if (!string.IsNullOrEmpty(solventName))
                            {
                                Solvent solvent = solventManager.GetSolventByName(solventName);
                                if (solvent != null)
                                {
                                    SolventDetailsForm sdf = new SolventDetailsForm();
                                    sdf.SetSolvent(solvent);
                                    sdf.ShowDialog();
                                }
                            }
                        }
                        else
                        {
                            // The list is rebuilt from the catalog on every open, so recent
                            // catalog edits appear. The current value is selected afterwards
                            // because populating resets the selection to the first entry.
                            PopulateSolventList(solventSelector);
                            solventSelector.SelectedItem = item.SubItems[1].Text;
                            solventSelector.DroppedDown = true;
                        }
                    }
                }
                else
                {
                    // These reads assume the solvent group holds at least SolventChoices.Count
                    // items. The column top is taken from the first column row, and stays -1 when
                    // that group is absent, so the column-configuration branch can never match.
                    int solventTop = inventory.Groups[0].Items[0].Bounds.Top;
                    int solventBottom = inventory.Groups[0].Items[SolventChoices.Count - 1].Bounds.Bottom;
                    int columnTop = -1;
                    if (inventory.Groups.Count > 1 && inventory.Groups[1].Items.Count > 0)
                        columnTop = inventory.Groups[1].Items[0].Bounds.Top;

                    // A click above the first solvent row opens solvent configuration. A click in
                    // the gap between the last solvent row and the first column row opens column
                    // configuration.
                    if (e.Y < solventTop)
                        configureSolventsMenu_Click(null, null);
                    else if (e.Y > solventBottom && e.Y < columnTop)
                        configureColumnsMenu_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Returns the zero-based position within the column rows, or -1 when no row is hit or the
        /// hit row comes before columnFirstIndex. With columnFirstIndex 6, hitting row 8 gives 2.
        /// </summary>
        private int ColumnIndexAt(Point p)
        {
            int columnIndex = -1;
            ListViewItem item = inventory.GetItemAt(p.X, p.Y);
            if (item != null)
            {
                int index = item.Index;
                if (index >= columnFirstIndex)
                    columnIndex = index - columnFirstIndex;
            }
            return columnIndex;
        }

        /// <summary>
        /// Returns the hit row's absolute index in the list, or -1 when the point is over no row.
        /// </summary>
        private int IndexAt(Point p)
        {
            int index = -1;
            ListViewItem item = inventory.GetItemAt(p.X, p.Y);
            if (item != null)
                index = item.Index;
            return index;
        }

        private void inventory_MouseMove(object sender, MouseEventArgs e)
        {
            int index = IndexAt(e.Location);
            // The hand cursor signals that a row can be edited, so only admins get it.
            if (index >= 0)
                inventory.Cursor = adminLogin ? Cursors.Hand : Cursors.Default;
            else
                inventory.Cursor = Cursors.Default;

            string tip = null;
            int columnIndex = ColumnIndexAt(e.Location);
            if (columnIndex >= 0)
            {
                string columnLabel = inventory.Items[columnFirstIndex + columnIndex].SubItems[0].Text;
                // Only column rows labelled with a leading "e" get a tooltip. It shows the info
                // text from GetECordColumn, or a not-present message when that returns no column.
                if (columnLabel.StartsWith("e"))
                {
                    string ecordInfo;
                    ColumnType col = GetECordColumn(columnIndex, columnCatalog, out ecordInfo);
                    if (col != null)
                        tip = string.Format(Resources.GetString("Tooltip_eCordInfo"), ecordInfo);
                    else
                        tip = Resources.GetString("Tooltip_eCordNotPresent");
                }
            }

            // The tooltip is set only when its text changes, so it is not reset on every mouse
            // move over the same row.
            if (tip != inventoryToolTip.GetToolTip(inventory))
                inventoryToolTip.SetToolTip(inventory, tip);
        }

        private void inventory_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
        }

        private void inventory_MouseEnter(object sender, EventArgs e)
        {
            // The tooltip is active only while the pointer is inside the list, and is turned off
            // on leave.
            inventoryToolTip.Active = true;
        }

        private void inventory_MouseLeave(object sender, EventArgs e)
        {
            inventoryToolTip.Active = false;
        }

        private void inventory_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
        }

        /// <summary>
        /// Owner drawing for list cells. The first column of a row with an image gets custom
        /// drawing; every other cell gets the light background style and default text drawing.
        /// </summary>
        private void inventory_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            if (inventory.SmallImageList == null || e.Item.ImageIndex == -1 || e.ColumnIndex > 0)
            {
                e.Item.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.DbLightBackground);
                e.DrawBackground();
                e.DrawText();
            }
            else
            {
                Rectangle bounds = e.Bounds;
                Size imageSize = inventory.SmallImageList.ImageSize;
                // The icon is drawn 2 pixels in at the image list's width, with height equal to
                // the cell height minus 4. The text starts 4 pixels past the icon.
                inventory.SmallImageList.Draw(e.Graphics, bounds.Left + 2, bounds.Top, imageSize.Width, bounds.Height - 4, e.Item.ImageIndex);
                e.Graphics.DrawString(e.SubItem.Text, e.SubItem.Font, new SolidBrush(e.SubItem.ForeColor), bounds.Left + imageSize.Width + 4, bounds.Top);
            }
        }

        private void inventory_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void inventory_Leave(object sender, EventArgs e)
        {
        }

        private void inventory_MouseHover(object sender, EventArgs e)
        {
        }

        private void inventory_FontChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reloads the solvent catalog, then fills the list with a bracketed no-solvent entry
        /// first, followed by sorted names. Names come from enabled solvents that are not solvent
        /// sets, together with their aliases. Duplicates are kept. Because the no-solvent entry is
        /// always present, index 0 is selected at the end.
        /// </summary>
        private void PopulateSolventList(ConsoleDropdown solventList)
        {
            solventCatalog.Load(false);
            solventList.Items.Clear();
            solventList.Items.Add(ColumnCatalog.BracketedName(Resources.GetString("Solvent_NoSolvent")));

            List<string> names = new List<string>();
            foreach (SolventType solvent in solventCatalog)
            {
                if (solvent.Enabled && !solvent.IsSolventSet)
                {
                    string name = solvent.LocalName;
                    // The invariant placeholder name is shown in its localized form.
                    if (name == SolventDetailsForm.NewSolventNameInvariant)
                        name = SolventDetailsForm.NewSolventName;
                    names.Add(name);
                    if (solvent.Aliases != null)
                    {
                        foreach (string alias in solvent.Aliases)
                            names.Add(alias);
                    }
                }
            }
            names.Sort();
            foreach (string name in names)
                solventList.Items.Add(name);

            if (solventList.Items.Count > 0)
                solventList.SelectedIndex = 0;
        }

        /// <summary>
        /// Reloads the shared column catalog only when refreshColumnCatalog is set, and clears the
        /// flag first so later calls reuse the loaded catalog. The bracketed no-column entry always
        /// comes first, followed by the sorted names of enabled columns.
        /// </summary>
        private void PopulateColumnList(ConsoleDropdown columnList)
        {
            if (refreshColumnCatalog)
            {
                refreshColumnCatalog = false;
                columnCatalog.Load(false);
            }
            columnList.Items.Clear();
            columnList.Items.Add(ColumnCatalog.BracketedName(ColumnListView.NoColumn));

            List<string> names = new List<string>();
            foreach (ColumnType column in columnCatalog)
            {
                string name = column.LocalName;
                if (name == ColumnCatalog.DefaultColumnNameInvariant)
                    name = ColumnCatalog.DefaultColumnName;
                else if (name == ColumnCatalog.NewColumnNameInvariant)
                    name = ColumnCatalog.NewColumnName;
                if (column.Enabled)
                    names.Add(name);
            }
            names.Sort();
            foreach (string name in names)
                columnList.Items.Add(name);

            if (columnList.Items.Count > 0)
                columnList.SelectedIndex = 0;
        }

        /// <summary>
        /// Hides the selector and stores the choice only when it differs from the row's current
        /// cell text. The branch is picked by row index, not by which selector was shown.
        /// </summary>
        private void selector_DropDownClosed(object sender, EventArgs e)
        {
            string selected = (string)currentSelector.SelectedItem;
            currentSelector.Visible = false;

            // This range check treats rows 0 up to the size of the first group as solvent rows.
            if (selectorItemIndex >= 0 && selectorItemIndex < inventory.Groups[0].Items.Count)
            {
                ListViewItem item = inventory.Items[selectorItemIndex];
                if (selected != item.SubItems[1].Text)
                {
                    item.SubItems[1].Text = selected;
                    if (string.IsNullOrEmpty(selected) || selected == ColumnCatalog.BracketedName(Resources.GetString("Solvent_NoSolvent")))
                    {
                        // An empty choice or the bracketed no-solvent entry is stored as the
                        // "__NoSolvent__" marker.
                        selected = "__NoSolvent__";
                    }
                    else
                    {
                        // A recognised name is stored as the solvent's ID. An unrecognised name is
                        // stored as the display text itself.
                        SolventType solvent = solventCatalog.GetSolventByName(selected, false);
                        if (solvent != null)
                            selected = solvent.ID;
                    }
                    // The setting key is the row's Tag string, which must be set on every solvent
                    // row.
                    AutomationSettings.StoreSystemSetting("Solvents", (string)item.Tag, selected);
                }
            }
            else if (columnFirstIndex != -1 && selectorItemIndex >= columnFirstIndex && selectorItemIndex < columnFirstIndex + inventory.Groups[1].Items.Count)
            {
                ListViewItem item = inventory.Items[selectorItemIndex];
                if (selected != item.SubItems[1].Text)
                {
                    item.SubItems[1].Text = selected;
                    int columnIndex = selectorItemIndex - columnFirstIndex;
                    string noColumn = ColumnCatalog.BracketedName(ColumnListView.NoColumn);
                    if (selected == noColumn)
                    {
                        selected = "__NoColumn__";
                        // Choosing no column marks that column slot as stored on the automation
                        // server; choosing a real column clears the mark.
                        iAutomation.AutomationServer.SetColumnStored(columnIndex, true);
                    }
                    else
                    {
                        ColumnType col = columnCatalog.GetColumnByName(selected, false);
                        if (col != null)
                            selected = col.ID;
                        iAutomation.AutomationServer.SetColumnStored(columnIndex, false);
                    }
                    // Slot numbers in the setting key are one-based: columnIndex 0 is stored as
                    // "Column1". SetColumnPresent receives the same ID or "__NoColumn__" marker.
                    AutomationSettings.StoreSystemSetting("Columns", "Column" + (columnIndex + 1).ToString(), selected);
                    SetColumnPresent(columnIndex, selected);
                }
            }
        }

        /// <summary>
        /// A link drawn by hand gets orthogonal rounded routing. A dialog then offers "System" and
        /// each flow module as owner, and suggests the names of links already inside modules.
        /// </summary>
        private void goView1_LinkCreated(object sender, GoSelectionEventArgs e)
        {
            if (e.GoObject is GoLink)
            {
                GoLink link = (GoLink)e.GoObject;
                link.AutoRescales = false;
                link.AdjustingStyle = GoLinkAdjustingStyle.End;
                link.Orthogonal = true;
                link.Style = GoStrokeStyle.RoundedLineWithJumpOvers;
                link.AvoidsNodes = false;

                DevModeNewLink dlg = new DevModeNewLink();
                dlg.module.Items.Clear();
                dlg.name.Items.Clear();
                dlg.module.Items.Add("System");

                foreach (GoObject obj in systemLayer)
                {
                    if (obj is AMTFlowModule)
                    {
                        AMTFlowModule flowModule = (AMTFlowModule)obj;
                        dlg.module.Items.Add(flowModule.Name);
                        foreach (GoObject child in flowModule)
                        {
                            if (child is GoLink)
                            {
                                GoLink childLink = (GoLink)child;
                                // Every link inside a flow module must carry an AMTUserInfo as its
                                // UserObject, or this cast throws.
                                dlg.name.Items.Add(((AMTUserInfo)childLink.UserObject).Name);
                            }
                        }
                    }
                }

                // On OK, an AMTLink copies the drawn link's ports and every point. It goes into
                // the system layer with no instrument, or into each module whose Name matches,
                // using that module's instrument.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    string moduleName = (string)dlg.module.SelectedItem;
                    string linkName = dlg.name.Text;
                    if (moduleName == "System")
                    {
                        AMTLink newLink = new AMTLink((IAMTInstrument)null, linkName);
                        newLink.SetLinkStyle(AMTLink.LinkStyle.Normal);
                        newLink.FromPort = link.FromPort;
                        newLink.ToPort = link.ToPort;
                        PointF[] points = new PointF[link.PointsCount];
                        for (int i = 0; i < link.PointsCount; i++)
                            points[i] = link.GetPoint(i);
                        newLink.SetPoints(points);
                        systemLayer.Add(newLink);
                    }
                    else
                    {
                        foreach (GoObject obj in systemLayer)
                        {
                            if (obj is AMTFlowModule)
                            {
                                AMTFlowModule flowModule = (AMTFlowModule)obj;
                                if (flowModule.Name == moduleName)
                                {
                                    AMTUserInfo info = (AMTUserInfo)flowModule.UserObject;
                                    AMTLink newLink = new AMTLink(info.Instrument, linkName);
                                    newLink.SetLinkStyle(AMTLink.LinkStyle.Normal);
                                    newLink.FromPort = link.FromPort;
                                    newLink.ToPort = link.ToPort;
                                    PointF[] points = new PointF[link.PointsCount];
                                    for (int i = 0; i < link.PointsCount; i++)
                                        points[i] = link.GetPoint(i);
                                    newLink.SetPoints(points);
                                    flowModule.Add(newLink);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void goView1_SelectionDeleted(object sender, EventArgs e)
        {
        }

        private void goView1_SelectionDeleting(object sender, CancelEventArgs e)
        {
            // Records the primary selection before deletion. The field becomes null when the
            // primary object is not a link.
            deletedLink = goView1.Selection.Primary as GoLink;
        }

        private void equilLabel_Click(object sender, MouseEventArgs e)
        {
            // Left clicks by an admin open the equilibration settings; other buttons and non-admin
            // users are ignored.
            if (e.Button == MouseButtons.Left && adminLogin)
                configureEquilMenu_Click(null, null);
        }

        private void ssvLabel_Click(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && adminLogin)
                configureSSVMenu_Click(null, null);
        }

        private void inventory_ColumnClick(object sender, ColumnClickEventArgs e)
        {
        }

        private void inventory_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
	    {
          

        }

        /// <summary>
        /// The menu command's Tag must hold an AMTLayout, or the cast throws. Development mode is
        /// turned off while the inventory and document are cleared. It is turned back on before
        /// AddSystemLayer builds the chosen layout into a fresh ProcessDocument.
        /// </summary>
        private void pickLayout_Click(object sender, System.EventArgs e)
        {
            AMTFlowModule.AMTDevelopmentMode = false;
            MenuCommand mc = ((MenuCommand)sender);
            AMTLayout lay = (AMTLayout)mc.Tag;
            inventory.Items.Clear();
            goView1.Document.Clear();
            GoDocument testdoc = new ProcessDocument();
            goView1.Document = testdoc;
            AMTFlowModule.AMTDevelopmentMode = true;
            AddSystemLayer(goView1.Document, lay);
        }

        #region check boxes

        /// <summary>
        /// Image index 1 means checked and 0 means unchecked; FunctionLED paints from these
        /// indices. The new state is sent to the automation server under the given function name.
        /// Senders that are not ConsoleCheckBox are ignored.
        /// </summary>
        private void checkedChanged(object sender, string funcName)
        {
            if (sender is ConsoleCheckBox)
            {
                ConsoleCheckBox ccb = sender as ConsoleCheckBox;
                ccb.ImageIndex = ccb.Checked ? 1 : 0;
                iAutomation.AutomationServer.SetFunctionEnabled(funcName, ccb.Checked);
            }
        }

        // sender object is generic to allow for future additions
        private void equilLED_CheckedChanged(object sender, System.EventArgs e)
        {
            // The "g" format yields the enum member's name, here "CommandEquilColumnFlow", which
            // is the key the server receives.
            string selectedFunction = AutomationFunction.CommandEquilColumnFlow.ToString("g");
            checkedChanged(sender, selectedFunction);
        }


        private void washColumnLED_CheckedChanged(object sender, System.EventArgs e)
        {
            string selectedFunction = AutomationFunction.CommandWashColumn.ToString("g");
            checkedChanged(sender, selectedFunction);
        }

        private void storeColumnLED_CheckedChanged(object sender, System.EventArgs e)
        {
            string selectedFunction = AutomationFunction.CommandStoreColumn.ToString("g");
            checkedChanged(sender, selectedFunction);
        }

        // sender object is generic to allow for future additions
        private void ssvLED_CheckedChanged(object sender, System.EventArgs e)
        {
            String selectedFunction = AutomationFunction.CommandSsv.ToString("g");
            checkedChanged(sender, selectedFunction);
        }

        #endregion checkboxes

        private void goView1_SizeChanged(object sender, EventArgs e)
        {
            RectangleF bounds = goView1.Document.ComputeBounds();
            // The document bounds follow the view's size, with the origin kept at 0,0.
            goView1.Document.Bounds = new RectangleF(0, 0, goView1.Width, goView1.Height);
        }

        private static bool hasQSM = false;
        private static bool hasBSM = false;
        private static bool hasCM = false;
        private static AMTLayout? theLayout = null;
        /// <summary>
        /// pickLayout_Click reads one of these values from a menu command's Tag. There are two
        /// families of seven layouts each.
        /// </summary>
        private enum AMTLayout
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
            BSMCM4Aux,
            
        }

        private enum CMModuleConfiguration
        {
            UNDEFINED,
            MAIN_2COL, // NO AUX
            MAIN_4COL, // NO AUX
            MAIN_2COL_TOP_AUX,
            MAIN_2COL_BOTH_AUX,
            MAIN_4COL_TOP_AUX
        }

        private enum Function
        {
            BufferFunction = 0,
            ColumnFunction = 1,
            EquilFunction = 2,
            FlushFunction = 3,
        }

        private enum ProcessView
        {
            Idle,
            Startup,
            BatchStart,
            Setup,
            Acquisition,
            BatchEnd,
            Shutdown
        }

        private static IAMTFlowModule pumpFlowModule = null;
        private static IAMTFlowModule cmFlowModule = null;

        private static bool validateSolvents = false;

        private static bool validateColumn = false;

        /// <summary>
        /// Static, so it applies to all forms. It gates inventory editing, bottle clicks, label
        /// clicks and the hand cursor.
        /// </summary>
        private static bool adminLogin = false;

        /// <summary>
        /// Set to make the next PopulateColumnList reload the column catalog; that call clears it
        /// again.
        /// </summary>
        private static bool refreshColumnCatalog = false;

        private void scrollUpBtn_Click(object sender, EventArgs e)
        {
            ((InventoryScroller)inventory.VScrollbar)._init = 0;
            // Steps up by one page, clamped at Minimum. With Value 30 and LargeChange 40 the
            // result is 0.
            int val = inventory.VScrollbar.Value - inventory.VScrollbar.LargeChange;
            if (val < inventory.VScrollbar.Minimum)
                val = inventory.VScrollbar.Minimum;
            inventory.VScrollbar.Value = val;
        }

        private void scrollDownBtn_Click(object sender, EventArgs e)
        {
            ((InventoryScroller)inventory.VScrollbar)._init = 0;
            // Steps down by one page, clamped at Maximum.
            int val = inventory.VScrollbar.Value + inventory.VScrollbar.LargeChange;
            if (val > inventory.VScrollbar.Maximum)
                val = inventory.VScrollbar.Maximum;
            inventory.VScrollbar.Value = val;
        }

        private void inventory_SizeChanged(object sender, EventArgs e)
        {
            // Set the vscrollbar properties.
            inventory.VScrollbar.Maximum = inventory.Size.Height - 1;
            inventory.VScrollbar.Minimum = 0;
            inventory.VScrollbar.SmallChange = inventory.Size.Height/50;
            inventory.VScrollbar.LargeChange = inventory.Size.Height/10;
            ((InventoryScroller)inventory.VScrollbar).SetButtonStates();
        }
    }

    
    /// <summary>
    /// A check box that paints only an image from its ImageList. While the mouse is held down,
    /// indices 0 and 1 are shown as 3 and 4 to give a pressed look.
    /// </summary>
    public class FunctionLED : ConsoleCheckBox
    {
        bool mouseButtonDown = false;

        public FunctionLED()
        {
            SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | 
                System.Windows.Forms.ControlStyles.UserPaint |
                System.Windows.Forms.ControlStyles.DoubleBuffer |
                System.Windows.Forms.ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            // Any exception while painting, such as a null ImageList or an index beyond the list,
            // is swallowed, and the control is simply left unpainted.
            try
            {
                if (!DesignMode)
                {
                    Graphics graphics = pevent.Graphics;
                    int idx = ImageIndex;
                    if (mouseButtonDown && (idx == 1 || idx == 0))
                        idx+=3;
                    Image i = ImageList.Images[idx];
                    // clear it
                    graphics.Clear(ConsoleStyles.GetColor(BackgroundStyleType.DbLightBackground));				
                    // draw the image
                    graphics.DrawImage(i, pevent.ClipRectangle.Location);
                }
                else
                    base.OnPaint(pevent);
            }
            catch (System.Exception)
            {
            }
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            // Setting the flag and invalidating shows the pressed image at once; OnMouseUp
            // reverses both.
            mouseButtonDown = true;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            mouseButtonDown = false;
            Invalidate();
        }


    }

}
