/*
 * Shows journal entries from a JournalFileCache as a flat tree, with each message localized
 * through the remote automation server and filled in from its XML parameters. The tree holds only
 * the cached window of records that starts at journal.TopOfCache, while vScrollBar1 spans the
 * whole journal and drives journal.Top. RefreshDisplay is the single rebuild path; activation, the
 * toolbar, the filter dialog, the journal-cleared handler and the journal's Recache event all go
 * through it. Keyboard, wheel and scrollbar handlers share scrollbarIsThumbing, lastKeyDown and
 * keyRepeat, so held keys move only the scrollbar and the selection settles on key-up.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Xml;
using System.Windows.Forms;

using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Menus;

namespace ElveZa
{
    /// <summary>
    /// This is the main log form of the AMT application
    /// </summary>
    public class AMTLogForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ProgressBar progressBar3;
        private System.Windows.Forms.ProgressBar progressBar4;
        #region Form Fields
        /// <summary>
        /// The topMenu of the dialog
        /// </summary>
        private MenuControl topMenu;
        /// <summary>
        /// Threaded localization filter
        /// </summary>
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        /// <summary>
        /// Designer container; it owns imageList1 and is disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private IParentForm iParentForm;

        public ConsoleToolBar toolbar = null; // The Console Styled toolbar
        private ConsoleButton collapseButton;
        private ConsoleButton expandButton;
        private System.Windows.Forms.ImageList imageList1;
        private ConsoleButton filterButton;
        private ConsoleTreeView consoleTreeView1;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private ConsoleLabel journalPositionLabel;

        /// <summary>
        /// Wheel delta reported for one notch. The wheel handler divides by it, so a delta of 240
        /// moves two records.
        /// </summary>
        private const int WHEEL_DELTA = 120;

        /// <summary>
        /// Read once when the form is created. iAutomation is derived from it with an "as" cast and
        /// stays null if the remote object does not implement the automation interface.
        /// </summary>
        private ElveZa.Remote.IRemote iRemote = Globals.Remote; // The top-level remote interface
        /// <summary>
        /// Nothing in this class reads or writes this list.
        /// </summary>
        private ArrayList panels = new ArrayList(); // The list of expandable panels
        private ElveZa.Remote.IRemoteAutomation iAutomation = null;
        /// <summary>
        /// Source of every displayed entry. Because nodes are added in cache order, TopOfCache plus
        /// a node index gives the absolute record number.
        /// </summary>
        private JournalFileCache journal = new JournalFileCache();
        /// <summary>
        /// True while the thumb is dragged or a navigation key auto-repeats. AfterSelect and
        /// ValueChanged then skip their selection work, so fast scrolling does not reselect on
        /// every step.
        /// </summary>
        private bool scrollbarIsThumbing = false;
        /// <summary>
        /// Number of KeyDown events seen for the key that is still held. KeyUp multiplies the
        /// selection move by it.
        /// </summary>
        private int keyRepeat = 0;
        override protected void Dispose(bool disposing) // inherited from Form
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion //Form Fields

        /// <summary>
        /// Parameterless constructor. It leaves iParentForm and iAutomation null, keeps the tree's
        /// default wheel handling and traces any setup exception instead of throwing it.
        /// </summary>
        public AMTLogForm()
        {
            try
            {
                InitializeComponent();
                journal.Recache += new JournalCacheEventHandler(journal_Recache);
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Parent must implement IParentForm. Otherwise the cast throws, the catch traces it, and
        /// the menu, toolbar and styling steps after the cast are skipped.
        /// </summary>
        public AMTLogForm(Form parent)
        {
            try
            {
                InitializeComponent();
                // The designer sets this to false. It is turned on together with the handler
                // below, so wheel movement is routed to consoleTreeView1_MouseWheel.
                consoleTreeView1.CustomizeMouseWheel = true;
                this.consoleTreeView1.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.consoleTreeView1_MouseWheel);
                journal.Recache += new JournalCacheEventHandler(journal_Recache);
                iParentForm = (IParentForm)parent;
                iAutomation = iRemote as ElveZa.Remote.IRemoteAutomation;

                topMenu = AMTForm.AddMenu(this); //Create the Form dropdown menu
                toolbar = AMTForm.AddToolbar(this);
                toolbar.AddButton(ConsoleToolBar.ToolButton.Print);
                toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.Print, new ConsoleToolBar.ToolButtonDelegate(PrintJournal));
                // RefreshDisplay reloads the journal only when its sender is non-null; a null
                // sender just rebuilds from the in-memory cache.
                toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.Refresh, new ConsoleToolBar.ToolButtonDelegate(RefreshDisplay));
                this.Size = new System.Drawing.Size(ConsoleStyles.Width_DefaultScreen, ConsoleStyles.Height_DefaultScreen);

                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Form);
                ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Form);
                ConsoleStyles.ChangeFont(topMenu, FontStyleType.Menu);
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Passes its own sender on, so a non-null sender makes the journal reload before the tree
        /// is rebuilt.
        /// </summary>
        public void AMTLogForm_JournalClearedEvent(object sender, EventArgs e)
        {
            RefreshDisplay(sender, e);
        }

        /// <summary>
        /// Rebuilds the tree from the current cache (null sender, no reload), and RefreshDisplay
        /// restores journal.Top from e.top. EndUpdate and the cursor reset sit after the try, so
        /// painting and the cursor come back even if the rebuild throws.
        /// </summary>
        private void journal_Recache(object sender, CacheEventArgs e)
        {
            System.Diagnostics.Trace.WriteLine("*** RECACHEING ***");
            try
            {
                Cursor = Cursors.WaitCursor;
                consoleTreeView1.BeginUpdate();
                RefreshDisplay(null, e);
            }
            catch (Exception)
            {
            }
            consoleTreeView1.EndUpdate();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Designer setup. The sample nodes added here are removed by the first RefreshDisplay,
        /// which clears Nodes. The image list order matters because group ids are used directly as
        /// image indices.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMTLogForm));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Sample list begins");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Flow: 0.7 mL/min, 95.0%A, 5.0%C");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("FLUSH Column 2: [Default]", new System.Windows.Forms.TreeNode[] {
            treeNode2});
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("EQUIL Column 2: [Default]");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Node3");
            this.progressBar3 = new System.Windows.Forms.ProgressBar();
            this.progressBar4 = new System.Windows.Forms.ProgressBar();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.expandButton = new ElveZa.ConsoleButton();
            this.collapseButton = new ElveZa.ConsoleButton();
            this.consoleTreeView1 = new ElveZa.ConsoleTreeView();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.filterButton = new ElveZa.ConsoleButton();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.journalPositionLabel = new ElveZa.ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.expandButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collapseButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.journalPositionLabel)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar3
            // 
            this.progressBar3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.progressBar3, "progressBar3");
            this.progressBar3.Name = "progressBar3";
            this.progressBar3.TabIndex = 0;
            // 
            // progressBar4
            // 
            this.progressBar4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.progressBar4, "progressBar4");
            this.progressBar4.Name = "progressBar4";
            this.progressBar4.TabIndex = 0;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "JournalNode.gif");
            this.imageList1.Images.SetKeyName(1, "InfoNode.gif");
            this.imageList1.Images.SetKeyName(2, "MetthodSetupNode.gif");
            this.imageList1.Images.SetKeyName(3, "InspectAndPassNode.gif");
            this.imageList1.Images.SetKeyName(4, "InspectAndActNode.gif");
            this.imageList1.Images.SetKeyName(5, "RunNode.gif");
            this.imageList1.Images.SetKeyName(6, "ErrorNode.gif");
            this.imageList1.Images.SetKeyName(7, "AlarmNode.gif");
            // 
            // expandButton
            // 
            this.expandButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.expandButton.BackColor = System.Drawing.Color.White;
            this.expandButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.BannerTextWarning;
            this.expandButton.ConsoleFontStyle = ElveZa.FontStyleType.Menu;
            this.expandButton.Exclusive = false;
            this.expandButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.expandButton.ForeColor = System.Drawing.Color.Black;
            this.expandButton.HasError = false;
            resources.ApplyResources(this.expandButton, "expandButton");
            this.expandButton.Name = "expandButton";
            this.expandButton.Offline = false;
            this.expandButton.TabIndex = 1;
            this.expandButton.UseVisualStyleBackColor = false;
            this.expandButton.Click += new System.EventHandler(this.expandButton_Click);
            // 
            // collapseButton
            // 
            this.collapseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.collapseButton.BackColor = System.Drawing.Color.White;
            this.collapseButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.BannerTextWarning;
            this.collapseButton.ConsoleFontStyle = ElveZa.FontStyleType.Menu;
            this.collapseButton.Exclusive = false;
            this.collapseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.collapseButton.ForeColor = System.Drawing.Color.Black;
            this.collapseButton.HasError = false;
            resources.ApplyResources(this.collapseButton, "collapseButton");
            this.collapseButton.Name = "collapseButton";
            this.collapseButton.Offline = false;
            this.collapseButton.TabIndex = 1;
            this.collapseButton.UseVisualStyleBackColor = false;
            this.collapseButton.Click += new System.EventHandler(this.collapseButton_Click);
            // 
            // consoleTreeView1
            // 
            this.consoleTreeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.consoleTreeView1.CustomizeMouseWheel = false;
            this.consoleTreeView1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.consoleTreeView1.ForeColor = System.Drawing.Color.SeaGreen;
            this.consoleTreeView1.FullRowSelect = true;
            this.consoleTreeView1.ImageIndex = 0;
            this.consoleTreeView1.ImageList = this.imageList1;
            this.consoleTreeView1.Indent = 30;
            this.consoleTreeView1.LineColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.consoleTreeView1, "consoleTreeView1");
            this.consoleTreeView1.Name = "consoleTreeView1";
            treeNode1.Name = "Node0";
            resources.ApplyResources(treeNode1, "treeNode1");
            treeNode2.Name = "Node4";
            resources.ApplyResources(treeNode2, "treeNode2");
            treeNode3.Name = "Node1";
            resources.ApplyResources(treeNode3, "treeNode3");
            treeNode4.Name = "Node2";
            resources.ApplyResources(treeNode4, "treeNode4");
            treeNode5.Name = "Node3";
            resources.ApplyResources(treeNode5, "treeNode5");
            this.consoleTreeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode3,
            treeNode4,
            treeNode5});
            this.consoleTreeView1.PathSeparator = "|";
            this.consoleTreeView1.SelectedImageIndex = 0;
            this.consoleTreeView1.TabIndex = 0;
            this.consoleTreeView1.SizeChanged += new System.EventHandler(this.consoleTreeView1_SizeChanged);
            this.consoleTreeView1.Enter += new System.EventHandler(this.consoleTreeView1_Enter);
            this.consoleTreeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.consoleTreeView1_AfterSelect);
            this.consoleTreeView1.MouseEnter += new System.EventHandler(this.consoleTreeView1_MouseEnter);
            this.consoleTreeView1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.consoleTreeView1_PreviewKeyDown);
            this.consoleTreeView1.Leave += new System.EventHandler(this.consoleTreeView1_Leave);
            this.consoleTreeView1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.consoleTreeView1_KeyUp);
            this.consoleTreeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.consoleTreeView1_KeyDown);
            this.consoleTreeView1.Click += new System.EventHandler(this.consoleTreeView1_Click);
            // 
            // filterButton
            // 
            this.filterButton.BackColor = System.Drawing.Color.White;
            this.filterButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.BannerTextWarning;
            this.filterButton.ConsoleFontStyle = ElveZa.FontStyleType.Menu;
            this.filterButton.Exclusive = false;
            this.filterButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.filterButton.ForeColor = System.Drawing.Color.Black;
            this.filterButton.HasError = false;
            resources.ApplyResources(this.filterButton, "filterButton");
            this.filterButton.Name = "filterButton";
            this.filterButton.Offline = false;
            this.filterButton.TabIndex = 2;
            this.filterButton.UseVisualStyleBackColor = false;
            this.filterButton.Click += new System.EventHandler(this.filterButton_Click);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            resources.ApplyResources(this.vScrollBar1, "vScrollBar1");
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.TabIndex = 3;
            this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            // 
            // journalPositionLabel
            // 
            this.journalPositionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.journalPositionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.journalPositionLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Form;
            this.journalPositionLabel.ConsoleFontStyle = ElveZa.FontStyleType.Error;
            this.journalPositionLabel.DecimalPlaces = -1;
            this.journalPositionLabel.Exclusive = false;
            this.journalPositionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.journalPositionLabel.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.journalPositionLabel, "journalPositionLabel");
            this.journalPositionLabel.Name = "journalPositionLabel";
            this.journalPositionLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.journalPositionLabel.Offline = false;
            this.journalPositionLabel.TabIndex = 4;
            this.journalPositionLabel.WordWrap = false;
            // 
            // AMTLogForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.journalPositionLabel);
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.filterButton);
            this.Controls.Add(this.expandButton);
            this.Controls.Add(this.collapseButton);
            this.Controls.Add(this.consoleTreeView1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "AMTLogForm";
            this.Activated += new System.EventHandler(this.AMTLogForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.expandButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.collapseButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.journalPositionLabel)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Collects every Params/Param element in the XML, in document order, as format arguments.
        /// For example, "Pump {0} at {1}" with Params A and 5 gives "Pump A at 5". With no Param
        /// elements the message is returned unchanged and its braces are not processed. Invalid XML
        /// throws from LoadXml.
        /// </summary>
        public static string FormatMessageWithParams(string msg, string xml)
        {
            string rtrn = msg;
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(xml);
            XmlNodeList nodeList = doc.DocumentElement.SelectNodes("//Params/Param");
            if (nodeList.Count > 0)
            {
                // build up the params string array
                string[] strings = new string[nodeList.Count];
                for (int i = 0; i < nodeList.Count; i++)
                {
                    strings[i] = nodeList[i].InnerText;
                }
                rtrn = string.Format(msg, strings);
            }
            return rtrn;
        }

        /// <summary>
        /// Expands every node first so that child lines are included. Only the cached window
        /// currently in the tree is printed.
        /// </summary>
        private void PrintJournal(object sender, EventArgs e)
        {
            consoleTreeView1.ExpandAll();
            AcquityPrintTreeView Printer = new AcquityPrintTreeView();
            Printer.PrintPreviewTree(consoleTreeView1, "");
        }
        /// <summary>
        /// Refreshes the display from the event log.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RefreshDisplay(object sender, EventArgs e)
        {
            // Recomputes PageSize and rescales the scrollbar before any reload, because clearing
            // the nodes can change the visible row count.
            consoleTreeView1.Nodes.Clear();
            consoleTreeView1_SizeChanged(null, null);

            try
            {
                if (sender != null)
                {
                    journal.Reload(); // reload the journal, or else we don't care and just scroll around the in-memory version
                }
                ScaleScrollbar( ); // scale here if resize event, the count will be different.

                TreeNode node = null;

                // Each entry is XML with Message, Assembly, Detail and UTC children and an
                // optional group attribute. The inner catch makes one malformed entry get skipped
                // rather than end the loop.
                for (int i = 0; i < journal.CacheSize; i++)
                {
                    try
                    {
                        System.Xml.XmlNode msgNode = journal.EntryNode(i);
                        string msgID = msgNode["Message"].InnerText;

                        System.Xml.XmlElement detailNode = null;
                        string localized_msg = "";
                        int groupId = -1;

                        // Without a group attribute the id stays -1. The message is still
                        // localized, but no icon or colour is set later.
                        System.Xml.XmlNode groupNode = msgNode.Attributes["group"];
                        if (groupNode != null)
                            groupId = Convert.ToInt16(groupNode.InnerText);

                        // Separator entries (group 8) skip lookup entirely; their Message text is
                        // used directly as the node text further down.
                        if (groupId != 8)
                        {
                            detailNode = msgNode["Detail"];
                            string assemblyName = msgNode["Assembly"].InnerText;
                            if (groupId == 7) // STACK_ASM_ERROR
                            {
                                if (detailNode != null)
                                    localized_msg = string.Format("{0} ({1})", msgID, detailNode.InnerText);
                                else
                                    localized_msg = msgID;
                            }
                            else
                            {
                                // Every group except 7 and 8 looks up the message id as a resource
                                // of the named assembly. Group 7 shows the raw id, with its Detail
                                // text in parentheses when Detail is present.
                                localized_msg = iAutomation.AutomationServer.GetResourceString(assemblyName, msgID);
                            }
                            // An empty lookup result is replaced by a "String not found" text.
                            // Parameters are substituted only into a non-empty message, and that
                            // includes group 7 text whose Detail carries Params.
                            if (String.IsNullOrEmpty(localized_msg))
                            {
                                localized_msg = string.Format("String not found: {0} in {1}", msgID, assemblyName);
                            }
                            else
                            {
                                if (detailNode != null)
                                {
                                    System.Xml.XmlNode paramsNode = detailNode["Params"];
                                    if (paramsNode != null)
                                        localized_msg = FormatMessageWithParams(localized_msg, paramsNode.OuterXml);
                                }
                            }
                        }

                        // utc becomes the node key, and separators all share the key "separator".
                        string utc, displayTime;
                        if (groupId == 8) // STACK_SEPARATOR
                        {
                            utc = "separator";
                            displayTime = msgID;
                        }
                        else
                        {
                            utc = msgNode["UTC"].InnerText;
                            System.DateTime realTime;
                            // Parsed with invariant culture, then shown as the short date, short
                            // time and message in the current culture's formats.
                            if (System.DateTime.TryParse(utc, DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.None, out realTime))
                            {
                                displayTime = string.Format("{0} {1} {2}", realTime.ToShortDateString(), realTime.ToShortTimeString(), localized_msg);
                            }
                            else
                            {
                                // An unparseable stamp ending in '*' is kept with the star removed
                                // and prefixed by the simulation label. Any other unparseable
                                // stamp skips the entry, so it gets no node. An empty stamp makes
                                // the index -1, which throws and is skipped by the inner catch.
                                int UTCLen = utc.Length;
                                if (utc[UTCLen - 1] == '*')
                                {
                                    utc = utc.Substring(0, UTCLen - 1);
                                    displayTime = String.Format("{0} {1}",
                                                                Resources.GetString("Journal_SimulateAutomation"),
                                                                localized_msg);
                                }
                                else
                                    continue;
                            }
                        }

                        // Nodes are appended in cache order, so node.Index stays equal to the
                        // record's offset from TopOfCache, which AfterSelect and SelectTopRecord
                        // rely on.
                        node = consoleTreeView1.Nodes.Add(utc, displayTime);

                        // Group id doubles as the image index; -1 removes the icon for separators.
                        // Groups 6 and 7 are drawn red and every other group sea green.
                        if (groupId >= 0)
                        {
                            if (groupId == 8) // STACK_SEPARATOR
                            {
                                node.ImageIndex = -1;
                                node.SelectedImageIndex = -1;
                            }
                            else
                            {
                                node.ImageIndex = groupId;
                                node.SelectedImageIndex = node.ImageIndex;

                                if ((groupId == 6) || (groupId == 7))
                                    node.ForeColor = Color.Red;
                                else
                                    node.ForeColor = Color.SeaGreen;
                            }
                        }


                        // Each non-empty Subs child becomes a regular-font maroon child node with
                        // image 1, unless its text already appears in the parent's display text.
                        // For example, a sub "Pump stopped" under "... Pump stopped" is dropped.
                        if (detailNode != null)
                        {
                            // do we have child nodes?
                            XmlNode subListNode = detailNode["Subs"];
                            if ((subListNode != null) && (subListNode.ChildNodes.Count > 0))
                            {
                                foreach (XmlNode subNode in subListNode.ChildNodes)
                                {
                                    string subNodeLabel = subNode.InnerText;

                                    if (!string.IsNullOrEmpty(subNodeLabel) && !displayTime.Contains(subNodeLabel))
                                    {
                                        TreeNode sub = node.Nodes.Add(subNodeLabel);
                                        sub.NodeFont = new Font(consoleTreeView1.Font, FontStyle.Regular);
                                        sub.ForeColor = Color.Maroon;
                                        sub.ImageIndex = 1;
                                        sub.SelectedImageIndex = sub.ImageIndex;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // Only a Recache keeps the cache's top. Every other caller resets Top to 0, so
                // activation, refresh and filtering return the view to the first record.
                if (e is CacheEventArgs)
                {
                    journal.Top = ((CacheEventArgs)e).top;
                }
                else
                    journal.Top = 0;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The form itself is the sender, so the journal is reloaded from its source each time the
        /// form is activated.
        /// </summary>
        private void AMTLogForm_Activated(object sender, EventArgs e)
        {
            RefreshDisplay(sender, null);
            consoleTreeView1.Focus();
        }

        /// <summary>
        /// Scrolls back to the first node after expanding, so the view does not end up deep inside
        /// a large subtree.
        /// </summary>
        private void expandButton_Click(object sender, EventArgs e)
        {
            if (consoleTreeView1.Nodes.Count > 0)
            {
                consoleTreeView1.ExpandAll();
                consoleTreeView1.Nodes[0].EnsureVisible();
            }
        }

        private void collapseButton_Click(object sender, EventArgs e)
        {
            if (consoleTreeView1.Nodes.Count > 0)
            {
                consoleTreeView1.CollapseAll();
                consoleTreeView1.Nodes[0].EnsureVisible();
            }
        }

        /// <summary>
        /// Reloads only when the dialog returns OK, but rebuilds in either case. The null sender
        /// prevents a second reload, and Top goes back to 0.
        /// </summary>
        private void filterButton_Click(object sender, EventArgs e)
        {
            JournalFilter filter = new JournalFilter(this);

            if (filter.ShowDialog() == DialogResult.OK)
                journal.Reload();

            RefreshDisplay(null, null);
        }

        /// <summary>
        /// Same image list the tree uses, with indices matching the group ids.
        /// </summary>
        public ImageList JournalNodeImages
        {
            get { return imageList1; }
        }


        /// <summary>
        /// Converts the node index to an absolute record and shows it 1-based. For example,
        /// TopOfCache 200 and node index 5 give record 205, displayed as 206 of Count.
        /// </summary>
        private void consoleTreeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (!scrollbarIsThumbing)
            {
                journal.SelectedRecord = journal.TopOfCache + e.Node.Index;
                journalPositionLabel.Text = string.Format(Resources.GetString("JournalPosition"), journal.SelectedRecord + 1, journal.Count);
            }
        }

        /// <summary>
        /// ThumbTrack only sets the thumbing flag. Any other scroll type moves journal.Top to the
        /// new value; EndScroll also selects the top record, while intermediate steps only
        /// reposition the tree inside the cache.
        /// </summary>
        private void vScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            if (consoleTreeView1.Nodes.Count > 0)
            {
                System.Diagnostics.Trace.WriteLine("Scroll event: Value " + vScrollBar1.Value.ToString() + ", Type " + e.Type.ToString("g"));
                consoleTreeView1.Focus();
                scrollbarIsThumbing = (e.Type == System.Windows.Forms.ScrollEventType.ThumbTrack);
                if (!scrollbarIsThumbing)
                {
                    journal.Top = e.NewValue;

                    if (e.Type == System.Windows.Forms.ScrollEventType.EndScroll)
                    {
                        journal.SelectedRecord = journal.Top;
                        SelectTopRecord();
                    }
                    else
                    {
                        // display the new cache representation
                        int iTopIndex = journal.Top - journal.TopOfCache;
                        // A target past the loaded nodes backs up one page from the end. For
                        // example, Top 1050, TopOfCache 1000, 40 nodes and PageSize 20 give 50,
                        // which becomes 20.
                        if (iTopIndex >= consoleTreeView1.Nodes.Count)
                            iTopIndex = consoleTreeView1.Nodes.Count - journal.PageSize;
                        if (iTopIndex < 0)
                            iTopIndex = 0;

                        if (consoleTreeView1.Nodes.Count > 0)
                            consoleTreeView1.TopNode = consoleTreeView1.Nodes[iTopIndex];
                    }
                }
            }
        }

        /// <summary>
        /// The range covers every record, 0 to Count-1, not just the cache. Because LargeChange is
        /// the page size, WinForms limits user scrolling to Maximum - LargeChange + 1. For example,
        /// Count 100 and PageSize 20 let the thumb reach 80.
        /// </summary>
        private void ScaleScrollbar( )
        {
            vScrollBar1.Minimum = 0;
            vScrollBar1.Maximum = journal.Count - 1;
            vScrollBar1.SmallChange = 1;
            vScrollBar1.LargeChange = journal.PageSize;
            System.Diagnostics.Trace.WriteLine("Scaling scrollbar to " + vScrollBar1.Maximum.ToString());
        }

        private void consoleTreeView1_SizeChanged(object sender, System.EventArgs e)
        {
            // VisibleCount is the number of fully visible rows, and it sets the page size for
            // scrolling and paging keys.
            journal.PageSize = consoleTreeView1.VisibleCount;
            ScaleScrollbar();
        }

        /// <summary>
        /// Escape serves as the "no navigation key held" value, and KeyUp resets to it.
        /// </summary>
        private Keys lastKeyDown = Keys.Escape;

        /// <summary>
        /// The first press of a navigation key only records it and sets keyRepeat to 1. Each
        /// auto-repeat of the same key marks thumbing and steps the scrollbar by one row or one
        /// page, clamped to its range. For example, holding Down for three KeyDowns moves the value
        /// by 2 and leaves keyRepeat at 3.
        /// </summary>
        private void consoleTreeView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Next) || (e.KeyCode == Keys.Prior) || (e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Up))
            {
                if (e.KeyCode == lastKeyDown)
                {
                    scrollbarIsThumbing = true;
                    keyRepeat++;

                    switch (e.KeyCode)
                    {
                        case Keys.Next:
                            vScrollBar1.Value = Math.Min(vScrollBar1.Maximum, vScrollBar1.Value + journal.PageSize);
                            break;
                        case Keys.Prior:
                            vScrollBar1.Value = Math.Max(vScrollBar1.Minimum, vScrollBar1.Value - journal.PageSize);
                            break;
                        case Keys.Down:
                            vScrollBar1.Value = Math.Min(vScrollBar1.Maximum, vScrollBar1.Value + 1);
                            break;
                        case Keys.Up:
                            vScrollBar1.Value = Math.Max(vScrollBar1.Minimum, vScrollBar1.Value - 1);
                            break;
                    }

                    System.Diagnostics.Trace.WriteLine("Key Down: (" + keyRepeat.ToString() + ") " + e.KeyCode.ToString("g"));
                }
                else
                    keyRepeat = 1;

                lastKeyDown = e.KeyCode;
            }
        }


        private void consoleTreeView1_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            if ((e.KeyCode == Keys.Next) || (e.KeyCode == Keys.Prior) || (e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down))
            {
                System.Diagnostics.Trace.WriteLine("Preview key press/key down");
            }
        }

        /// <summary>
        /// When the released key matches the held one, the selection moves keyRepeat rows or pages,
        /// clamped to 0..Count-1. For example, SelectedRecord 10 after three Down KeyDowns becomes
        /// 13. Thumbing is cleared before the scrollbar value is set, so ValueChanged is allowed to
        /// reselect.
        /// </summary>
        private void consoleTreeView1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            int newSelectedRecord = 0;
            if (lastKeyDown == e.KeyCode)
            {
                switch (e.KeyCode)
                {
                    case Keys.Up:
                        newSelectedRecord = journal.SelectedRecord - keyRepeat;
                        if (newSelectedRecord < 0)
                            newSelectedRecord = 0;
                        e.Handled = true;
                        break;
                    case Keys.Down:
                        newSelectedRecord = journal.SelectedRecord + keyRepeat;
                        if (newSelectedRecord >= journal.Count)
                            newSelectedRecord = journal.Count - 1;
                        e.Handled = true;
                        break;
                    case Keys.Prior:
                        newSelectedRecord = journal.SelectedRecord - keyRepeat * journal.PageSize;
                        if (newSelectedRecord < 0)
                            newSelectedRecord = 0;
                        e.Handled = true;
                        break;
                    case Keys.Next:
                        newSelectedRecord = journal.SelectedRecord + keyRepeat * journal.PageSize;
                        if (newSelectedRecord >= journal.Count)
                            newSelectedRecord = journal.Count - 1;
                        e.Handled = true;
                        break;
                }


            }
            else
                e.Handled = false;

            lastKeyDown = Keys.Escape;
            scrollbarIsThumbing = false;
            keyRepeat = 0;

            if (e.Handled)
            {
                journal.SelectedRecord = newSelectedRecord;
                vScrollBar1.Value = newSelectedRecord;
            }
        }

        /// <summary>
        /// Also fires for values set in code (KeyUp, the wheel), so those paths reposition the tree
        /// here unless a drag or key repeat is in progress.
        /// </summary>
        private void vScrollBar1_ValueChanged(object sender, System.EventArgs e)
        {
            if (!scrollbarIsThumbing)
            {
                System.Diagnostics.Trace.WriteLine("Scroll value changed to " + vScrollBar1.Value.ToString());
                SelectTopRecord();
            }
        }

        /// <summary>
        /// Makes the node for journal.Top the first visible row, clamped to the loaded nodes, then
        /// selects the node offset by SelectedRecord - Top. For example, TopOfCache 100, Top 120
        /// and SelectedRecord 125 give TopNode 20 and selected node 25. The selection is left
        /// unchanged when the selected record lies outside the cache.
        /// </summary>
        private void SelectTopRecord()
        {
            if (consoleTreeView1.Nodes.Count > 0)
            {
                int iTopIndex = journal.Top - journal.TopOfCache;
                if (iTopIndex < 0)
                    iTopIndex = 0;
                else if (iTopIndex >= consoleTreeView1.Nodes.Count)
                    iTopIndex = consoleTreeView1.Nodes.Count - 1;

                consoleTreeView1.TopNode = consoleTreeView1.Nodes[iTopIndex];

                iTopIndex += journal.SelectedRecord - journal.Top;
                if ((iTopIndex >= 0) && (iTopIndex < consoleTreeView1.Nodes.Count))
                    consoleTreeView1.SelectedNode = consoleTreeView1.Nodes[iTopIndex];
            }
        }

        /// <summary>
        /// A positive delta moves toward earlier records. For example, delta 360 gives 3 clicks, so
        /// Top 50 becomes 47. The result is clamped to 0 going up and to TopViewedRecordAtEnd going
        /// down. Deltas under 120 divide to zero and leave Top unchanged.
        /// </summary>
        private void consoleTreeView1_MouseWheel(object sender, MouseEventArgs e)
        {
            System.Diagnostics.Trace.WriteLine(String.Format("Delta={0}, buttons={1}, loc={2},{3}", e.Delta, e.Button.ToString("g"), e.X, e.Y));
            if (e.Delta != 0)
            {
                int wheelclicks = e.Delta / WHEEL_DELTA;
                int topdisplayrecord;

                topdisplayrecord = journal.Top - wheelclicks;
                if (e.Delta > 0)
                {
                    if (topdisplayrecord < 0)
                        topdisplayrecord = 0;
                }
                else
                {
                    if (topdisplayrecord > journal.TopViewedRecordAtEnd)
                        topdisplayrecord = journal.TopViewedRecordAtEnd;
                }

                consoleTreeView1.BeginUpdate();
                journal.Top = topdisplayrecord;
                vScrollBar1.Value = journal.Top;
                consoleTreeView1.EndUpdate();
            }
        }

        private void consoleTreeView1_Enter(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Blanks the position text; AfterSelect fills it in again on the next selection change.
        /// </summary>
        private void consoleTreeView1_Leave(object sender, System.EventArgs e)
        {
            try
            {
                journalPositionLabel.Text = "";
            }
            catch (Exception)
            {
            }
        }

        private void consoleTreeView1_Click(object sender, System.EventArgs e)
        {
            // A click clears the position label. The Enter handler does nothing, so the label
            // stays blank until the selection changes.
            consoleTreeView1_Leave(null, null);
            consoleTreeView1_Enter(null, null);
        }

        // Sets focus for scrolling active form via pointer to the form object
        private void consoleTreeView1_MouseEnter(object sender, System.EventArgs e)
        {
            Focus();
        }
    }

    /// <summary>
    /// Implements an EventArg supporting raw synchronous cache update by the scrollbar control
    /// </summary>
    public class CacheEventArgs : System.EventArgs
    {
        /// <summary>
        /// Record number that RefreshDisplay assigns to journal.Top after rebuilding the tree from
        /// the cache.
        /// </summary>
        public int top;

        public CacheEventArgs(int t)
        {
            top = t;
        }
    }
}
