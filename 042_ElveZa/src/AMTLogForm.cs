/*
 * Shows the automation journal as a tree whose root nodes are the records held in a
 * JournalFileCache window, with optional child nodes taken from each record's Detail/Subs block.
 * The tree only ever holds the cached records, while the separate vertical scrollbar spans the
 * whole journal, so its value is an absolute record index (0 to Count-1). Scrollbar, mouse-wheel
 * and key handlers move journal.Top and journal.SelectedRecord, and SelectTopRecord maps those
 * back to tree nodes by subtracting journal.TopOfCache. The cache's Recache event rebuilds the
 * tree through RefreshDisplay. The fields scrollbarIsThumbing, keyRepeat and lastKeyDown are
 * shared by the KeyDown, KeyUp, Scroll and ValueChanged handlers so that held keys and thumb drags
 * move only the scrollbar until they finish.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Xml;
using System.Drawing.Text;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Form that displays the automation journal as a tree.
	/// </summary>
	public class AMTLogForm : Form
	{
		/// <summary>
		/// One wheel notch in Windows mouse messages; wheel deltas are divided by it to get whole
		/// notches.
		/// </summary>
		private const int WHEEL_DELTA = 120;
		private System.Windows.Forms.ProgressBar progressBar3;
		private System.Windows.Forms.ProgressBar progressBar4;
		private Crownwood.DotNetMagic.Menus.MenuControl topMenu;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;		
		private IParentForm iParentForm;
        private ConsoleButton collapseButton;
        private ConsoleButton expandButton;
		private System.Windows.Forms.ImageList imageList1;
        private ConsoleButton filterButton;
        private ConsoleTreeView consoleTreeView1;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private ConsoleLabel journalPositionLabel;
		private System.ComponentModel.IContainer components = null;
		public ConsoleToolBar toolbar = null;
		private IRemote iRemote = Globals.s_IRemote;
		private ArrayList panels = new ArrayList();
		
        // Remoting interfaces
		private IRemoteAutomation iAutomation = null;

        // Managed Journal Cache (MJC)
        private JournalFileCache journal = new JournalFileCache();

        // Mouse messages and key events
        bool scrollbarIsThumbing = false;       // Are we slewing though; we need to skip the user interactive journal display
        /// <summary>
        /// Set to 1 on the first KeyDown of a navigation key, raised on each repeated KeyDown of
        /// that key, and reset to 0 on KeyUp, which scales the final jump by it.
        /// </summary>
        int  keyRepeat = 0;                     // Counts key repeats for uniform auto-repeat rates and buffering
        /// <summary>
        /// Escape serves as the "no navigation key held" value, since KeyUp resets to it and only
        /// the four navigation keys are ever stored.
        /// </summary>
        Keys lastKeyDown= Keys.Escape;          // Last key seen pressed
		
		/// <summary>
		/// Builds only the designer controls and the Recache hook. The parent link, remoting
		/// interface, menu, toolbar and custom wheel handling are set up only by the Form overload.
		/// </summary>
		public AMTLogForm()
		{
            try
            {
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
                journal.Recache += new JournalCacheEventHandler(journal_Recache);
            }
            catch (System.Exception except)
            {
                TraceLog.WriteException(except);
            }
		}
		
		/// <summary>
		/// Any exception here is logged and ends setup at that point, so every step after the
		/// failing one is left undone.
		/// </summary>
		public AMTLogForm(Form parent)
		{
            try
            {
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
                // The designer leaves CustomizeMouseWheel false; only this overload switches it
                // on, together with the handler that moves journal.Top per wheel notch.
                consoleTreeView1.CustomizeMouseWheel = true;
                consoleTreeView1.MouseWheel += new MouseEventHandler(consoleTreeView1_MouseWheel);
                journal.Recache += new JournalCacheEventHandler(journal_Recache);
				//
				// Add code here to initial the component
				//
				iParentForm = (IParentForm) parent;
				iAutomation = Globals.s_IRemote as IRemoteAutomation;
				topMenu = AMTForm.AddMenu(this);
				toolbar = AMTForm.AddToolbar(this);
				toolbar.AddButton(ConsoleToolBar.ToolButton.Print);
				toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.Print, new ConsoleToolBar.ToolButtonDelegate(this.PrintJournal));
				toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.Reload, new ConsoleToolBar.ToolButtonDelegate(this.RefreshDisplay));
                Size = new System.Drawing.Size(ConsoleStyles.Width_DefaultScreen, ConsoleStyles.Height_DefaultScreen);
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.GroupBoxesContainer);
                ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.GroupBoxesContainer);
                ConsoleStyles.ChangeFont(topMenu, FontStyleType.FontMethodValue);
            }
            catch (System.Exception except)
            {
                TraceLog.WriteException(except);
            }
		}
		
        /// <summary>
        /// Passes its own sender through, so a non-null sender makes RefreshDisplay reload the
        /// journal from disk.
        /// </summary>
        public void AMTLogForm_JournalClearedEvent(object sender, System.EventArgs e)
        {
            RefreshDisplay(sender, e);
        }

        /// <summary>
        /// Rebuilds with a null sender, so nothing is reread from disk, and with the
        /// CacheEventArgs, so RefreshDisplay restores journal.Top from it. EndUpdate and the cursor
        /// reset sit after the catch, so they run even when the rebuild throws.
        /// </summary>
        private void journal_Recache(object sender, CacheEventArgs e)
        {
            Trace.WriteLine("*** RECACHEING ***");

            try
            {
                this.Cursor = Cursors.WaitCursor;
                consoleTreeView1.BeginUpdate();
                RefreshDisplay(null, e);
            }
            catch (System.Exception)
            {
            }
            consoleTreeView1.EndUpdate();
            this.Cursor = Cursors.Default;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		#region Designer generated code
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
			this.expandButton = new ConsoleButton();
			this.collapseButton = new ConsoleButton();
			this.consoleTreeView1 = new ConsoleTreeView();
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			this.filterButton = new ConsoleButton();
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.journalPositionLabel = new ConsoleLabel();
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
			this.expandButton.ConsoleBackStyle = BackgroundStyleType.DefaultBackground;
			this.expandButton.ConsoleFontStyle = FontStyleType.FontMethodValue;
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
			this.collapseButton.ConsoleBackStyle = BackgroundStyleType.DefaultBackground;
			this.collapseButton.ConsoleFontStyle = FontStyleType.FontMethodValue;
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
			this.consoleTreeView1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.consoleTreeView1.Leave += new System.EventHandler(this.consoleTreeView1_Leave);
			this.consoleTreeView1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.consoleTreeView1_PreviewKeyDown);
			this.consoleTreeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.consoleTreeView1_KeyDown);
			this.consoleTreeView1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.consoleTreeView1_KeyUp);
			this.consoleTreeView1.Click += new System.EventHandler(this.consoleTreeView1_Click);
			// 
			// filterButton
			// 
			this.filterButton.BackColor = System.Drawing.Color.White;
			this.filterButton.ConsoleBackStyle = BackgroundStyleType.DefaultBackground;
			this.filterButton.ConsoleFontStyle = FontStyleType.FontMethodValue;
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
			this.journalPositionLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.journalPositionLabel.ConsoleBackStyle = BackgroundStyleType.GroupBoxesContainer;
			this.journalPositionLabel.ConsoleFontStyle = FontStyleType.GroupBoxesContainerLabels;
			this.journalPositionLabel.DecimalPlaces = -1;
			this.journalPositionLabel.Exclusive = false;
			this.journalPositionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.journalPositionLabel.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.journalPositionLabel, "journalPositionLabel");
			this.journalPositionLabel.Name = "journalPositionLabel";
			this.journalPositionLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Float;
			this.journalPositionLabel.Offline = false;
			this.journalPositionLabel.TabIndex = 4;
			this.journalPositionLabel.WordWrap = false;
			// 
			// AMTLogForm
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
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
		#endregion		
		
			
		/// <summary>
		/// Collects the inner text of each Param element under a Params element in document order
		/// and substitutes them into msg by position. For example, "Flow {0} at {1}" with Params
		/// 0.7 and 95 gives "Flow 0.7 at 95". With no Param elements, msg comes back unchanged.
		/// Malformed XML or a placeholder index past the argument count throws.
		/// </summary>
		public static string FormatMessageWithParams(string msg, string xml)
		{
			string returnMessage = msg;
			XmlDocument xd = new XmlDocument();
			xd.LoadXml(xml);
			XmlNodeList nl = xd.DocumentElement.SelectNodes("//Params/Param");
			if(nl.Count > 0)
			{
				string[] args = new string[nl.Count];
				for(int i = 0; i < nl.Count; i++) 
					args[i] = nl[i].InnerText;
				returnMessage = String.Format(msg, args);
			}      
			return returnMessage;
		}

		/// <summary>
		/// Only nodes currently in the tree are printed, which is the cached window of records
		/// rather than the whole journal.
		/// </summary>
		private void PrintJournal(object sender, EventArgs e)
		{
            // Must expand the tree before printing it
            consoleTreeView1.ExpandAll();

            AcquityPrintTreeView pt = new AcquityPrintTreeView();
            pt.PrintPreviewTree(consoleTreeView1, "");
		}

		/// <summary>
		/// Rebuilds the tree from cache entries 0 to CacheSize-1, one root node per record. Callers
		/// with a non-null sender (Activated, the Reload button, the journal-cleared event) force a
		/// disk reload first. Both null-sender callers skip the reload: Recache skips it entirely,
		/// and the filter button reloads only on OK before calling. At the end, journal.Top is
		/// restored from CacheEventArgs or reset to 0 for every other caller.
		/// </summary>
		private void RefreshDisplay(object sender, EventArgs e)
		{
            // Clear tree
            consoleTreeView1.Nodes.Clear();

            // Make sure cache is sized to fit the tree - this should only happen at launch
            consoleTreeView1_SizeChanged(null, null);

			// Force disk journal to be reread; it happens upon launch as well, so wipe out the scrollbar
            try
            {
                if (sender!=null)
                    journal.Reload();

                // Keep the scrollbar linear scale sync'ed up with the journal file size
                ScaleScrollbar();
                
                // Build the treeview from each cached journal entry
                XmlNode journalNode;
				string msgGUID;
                string asmGUID;
                string displayString;
                XmlElement detailNode;

                // Each record is processed inside its own try, so a record that throws is dropped
                // and the loop moves on to the next index.
                for(int i = 0; i < journal.CacheSize; i++)
			    {

                    try
                    {
                        journalNode = journal.EntryNode(i);

                        // Data entry fields we want to extract from each node
                        msgGUID = journalNode["Message"].InnerText;
                        detailNode = null;
                        int imageIndex=-1;
                        displayString="";
                        XmlNode groupNode = journalNode.Attributes["group"];
                        // The group number selects both the icon (its index in imageList1) and
                        // special handling: 8 is a separator and 7 shows its message text
                        // directly. A missing attribute leaves -1, meaning no icon or colour is
                        // set. Non-numeric text throws, which drops the record.
                        if (groupNode != null) imageIndex = Convert.ToInt16(groupNode.InnerText);

                        // Group 8 is a separator
                        if (imageIndex != 8)
                        {
                            detailNode= journalNode["Detail"];

                            // Some message formatting
                            asmGUID = journalNode["Assembly"].InnerText;
                            // Group 7 uses the Message text itself instead of a resource lookup,
                            // adding the Detail text in parentheses when present, e.g. "Pump
                            // stall" with Detail "P1" gives "Pump stall (P1)".
                            if (imageIndex == 7)
                            {
                                if (detailNode != null) displayString = String.Format("{0} ({1})", msgGUID, detailNode.InnerText);
                                else displayString = msgGUID;
                            }
                            else
                            {
                                // Every other group resolves its text through the automation
                                // server from the Assembly and Message ids.
                                displayString = iAutomation.AutomationServer.GetResourceString(asmGUID, msgGUID);
                            }

                            // An empty lookup result becomes a "String not found" text, and
                            // parameter substitution is then skipped.
                            if (String.IsNullOrEmpty(displayString))
                            {
                                displayString = String.Format("String not found: {0} in {1}", msgGUID, asmGUID);
                            }
                            else if (detailNode != null)
                            {
                                XmlNode paramBlock = detailNode["Params"];
                                if (paramBlock != null)
                                    displayString = FormatMessageWithParams(displayString, paramBlock.OuterXml);
                            }
                        }

                        string journalTime;
                        string displayMessage;
                        // Separators use the fixed key "separator" and the raw Message text, and
                        // because Detail was never read, they get no child nodes.
                        if (imageIndex == 8)
                        {
                            journalTime = "separator";
                            displayMessage = msgGUID;
                        }
                        else
                        {
                            // New "meta" format
                            journalTime = journalNode["UTC"].InnerText;
                            DateTime timeOut;
                            // The stored UTC text is parsed with the invariant culture but shown
                            // with the current culture's short date and time formats.
                            if (DateTime.TryParse(journalTime, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out timeOut))
                            {
                                displayMessage = String.Format(
                                    "{0} {1} {2}",
                                    timeOut.ToShortDateString(),
                                    timeOut.ToShortTimeString(),
                                    displayString);
                            }
                            else
                            {
                                // Simulation has no valid date format. Its signified in the file by an asterisk at the end of its time stamp.
                                int length = journalTime.Length;
                                // An empty time stamp makes this index -1 and throws, dropping the
                                // record. Any other unparsable stamp without a trailing asterisk
                                // is dropped by the continue below.
                                if (journalTime[length-1] == '*')
                                {
                                    // This is a simulated journal entry
                                    journalTime = journalTime.Substring(0, length - 1);
                                    displayMessage = String.Format("{0} {1}", Resources.GetString("Journal_SimulateAutomation"),displayString);
                                }
                                else
                                {
                                    // Don't recognize this record...
                                    continue;
                                }
                            }
                        }

                        // Main node
                        TreeNode node = consoleTreeView1.Nodes.Add(journalTime, displayMessage);
                        // Groups 0 to 7 set the node icon from imageList1. Index 6 (ErrorNode.gif)
                        // and index 7 (AlarmNode.gif) are drawn in red.
                        if (imageIndex >= 0)
                        {
                            if (imageIndex == 8)
                            {
                                node.ImageIndex = -1;
                                node.SelectedImageIndex = -1;
                            }
                            else
                            {
                                node.ImageIndex = imageIndex;
                                node.SelectedImageIndex = node.ImageIndex;
                                
                                if (imageIndex == 6 ||imageIndex == 7 )
                                    node.ForeColor = Color.Red;
                                else
                                    node.ForeColor = Color.SeaGreen;
                            }
                        }

                        // Sub-nodes if any
                        if (detailNode != null)
                        {
                            // Each non-empty Subs child becomes a child node unless its text
                            // already appears in the parent text. For example, a sub "Column 2"
                            // under "... FLUSH Column 2" is dropped.
                            XmlNode subBlock = detailNode["Subs"];
                            if (subBlock != null && subBlock.ChildNodes.Count > 0)
                            {
                                foreach (XmlNode childNode in subBlock.ChildNodes)
                                {
                                    // Sub-nodes are not localized - the innerText of the string is the localized value
                                    string subText = childNode.InnerText;

                                    // Merge if any duplicated info (resource strings could be the same)
                                    if (!String.IsNullOrEmpty(subText) && !displayMessage.Contains(subText))
                                    {
                                        // Build and stuff this child treenode (method step) in with the journal record!
                                        TreeNode subnode = node.Nodes.Add(subText);
                                        // Derives a regular-weight font from the bold tree font,
                                        // so child nodes stand apart from the records they belong
                                        // to.
                                        subnode.NodeFont = new Font(consoleTreeView1.Font, FontStyle.Regular);
                                        subnode.ForeColor = Color.Maroon;

                                        subnode.ImageIndex = 1;
                                        subnode.SelectedImageIndex = subnode.ImageIndex;
                                    }
                                }

                            }
                        }
                    }
                    catch (System.Exception)
                    {
                        // If we can't process one record, try to process the rest
                    }
                }

                // Only the Recache path keeps the current view position; every other refresh
                // returns the view to the first record.
                if (e is CacheEventArgs)
                    journal.Top = ((CacheEventArgs) e).top;
                else
                    journal.Top = 0;
            }
            catch (System.Exception)
            {
                // do nothing
            }
		}
		
		/// <summary>
		/// Passes a non-null sender, so each activation rereads the journal from disk before
		/// rebuilding.
		/// </summary>
		private void AMTLogForm_Activated(object sender, EventArgs e)
		{
            RefreshDisplay(sender, null);

            consoleTreeView1.Focus();	// Activate keyboard for user; otherwise the radio buttons get the messages
        }
		
		/// <summary>
		/// The Nodes.Count guard avoids indexing Nodes[0] on an empty tree. Scrolling the first
		/// root into view after expanding keeps the view at the top of the cached records.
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
		/// Whatever the dialog result, the tree is rebuilt with a null sender, so the view returns
		/// to Top 0 without a second disk read.
		/// </summary>
		private void filterButton_Click(object sender, EventArgs e)
		{
            JournalFilter filterPrivilegeForm = new JournalFilter(this);
            
            // Reload from disk only if the user wants the change
            if(filterPrivilegeForm.ShowDialog() == DialogResult.OK)
                journal.Reload();

            RefreshDisplay(null, null);
		}

		/// <summary>
		/// The index order of this list matches the group numbers that RefreshDisplay uses as icon
		/// indexes.
		/// </summary>
		public ImageList JournalNodeImages
		{
			get{return imageList1;}
		}

        #region Scrollbar control

        /// <summary>
        /// Converts the node's position in the cached window to an absolute record and shows it
        /// 1-based. For example, TopOfCache 200 with node index 5 gives record 205, displayed as
        /// 206 of Count. This is skipped during thumb drags and held keys.
        /// </summary>
        private void consoleTreeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (!scrollbarIsThumbing)
            {
            // In case we want to, e.g. export an individual record
            journal.SelectedRecord = journal.TopOfCache + e.Node.Index;

                // Update the status
                journalPositionLabel.Text = string.Format(Resources.GetString("JournalPosition"), journal.SelectedRecord + 1, journal.Count);
            }
        }

        /// <summary>
        /// A ThumbTrack event sets scrollbarIsThumbing, which mutes ValueChanged and AfterSelect
        /// until a later Scroll event of another type clears it. Non-track events store the new
        /// value in journal.Top. EndScroll also selects that record, while other event types only
        /// reposition TopNode inside the cached nodes.
        /// </summary>
        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
		{
            if (consoleTreeView1.Nodes.Count > 0)
            {
            Trace.WriteLine(string.Format("Scroll event: Value {0}, Type {1}", vScrollBar1.Value, e.Type.ToString("g")));
            consoleTreeView1.Focus();	// Activate keyboard for user
            scrollbarIsThumbing = e.Type == ScrollEventType.ThumbTrack;
                
            if (!scrollbarIsThumbing)
            {
                journal.Top = e.NewValue;
                if (e.Type == ScrollEventType.EndScroll)
                {
                    // The user likes what he's seeing, so update the selected common denominator too
                    journal.SelectedRecord = journal.Top;
                    SelectTopRecord();
                }
                else
                {
                    // Position tree within node cache (navigation lists high-speed interaction)
                    int cacheIndex = journal.Top - journal.TopOfCache;

                    // if we are still in unpopulated cache, show last complement of available nodes
                    if (cacheIndex>=consoleTreeView1.Nodes.Count)
                        cacheIndex = consoleTreeView1.Nodes.Count -  journal.PageSize;

                    // When the target lies past the populated nodes, the last page is shown
                    // instead. For example, 50 nodes with PageSize 20 show from index 30, and
                    // fewer nodes than a page clamp to 0.
                    if (cacheIndex < 0)
                        cacheIndex =  0;
                    
                    // Nodes is 0-based
                    if (consoleTreeView1.Nodes.Count>0)
                        consoleTreeView1.TopNode = consoleTreeView1.Nodes[cacheIndex];
                }
            }
            }
		}

        /// <summary>
        /// Maps the scrollbar one-to-one onto record indexes. Because a WinForms scrollbar can be
        /// dragged only to Maximum - LargeChange + 1, a journal of 1000 records with PageSize 20
        /// stops the thumb at 980, which keeps the last page full.
        /// </summary>
        private void ScaleScrollbar()
        {
            // The linear data stream modeled as a discrete array. This is where we determine scrollbar length
            vScrollBar1.Minimum = 0;
            vScrollBar1.Maximum = (int)journal.Count - 1;
            vScrollBar1.SmallChange = 1;
            vScrollBar1.LargeChange = journal.PageSize;
            Trace.WriteLine(string.Format("Scaling scrollbar to {0}", vScrollBar1.Maximum));
        }

		/// <summary>
		/// PageSize follows the number of fully visible rows, and the scrollbar is rescaled so its
		/// LargeChange matches. RefreshDisplay also calls this directly.
		/// </summary>
		private void consoleTreeView1_SizeChanged(object sender, EventArgs e)
		{
            journal.PageSize = consoleTreeView1.VisibleCount;
            ScaleScrollbar();
		}

        // If a key is seen, simply remember it
        // Perform a simple counter that detects "drag" or key doubling; that is a valid follow on the same action thats key downed
        private void consoleTreeView1_KeyDown(object sender, KeyEventArgs e)
        {
            // The first press only records the key. Each repeated KeyDown of the same key sets
            // scrollbarIsThumbing, counts the repeat and moves only the scrollbar value, since
            // ValueChanged then skips SelectTopRecord.
            if (e.KeyCode == Keys.Next     // Page Down
                || e.KeyCode == Keys.Prior // Page up
                || e.KeyCode == Keys.Down
                || e.KeyCode == Keys.Up
                )
            {
                if (e.KeyCode == lastKeyDown)
                {
                    scrollbarIsThumbing = true;
                    keyRepeat++;
                    switch (e.KeyCode)
                    {
                       case Keys.Next:     // Page Down
                            // Clamped because Value outside Minimum..Maximum throws. For example,
                            // Value 990 plus PageSize 20 with Maximum 999 gives 999.
                            vScrollBar1.Value = Math.Min(vScrollBar1.Value + journal.PageSize, vScrollBar1.Maximum);
                            break;

                       case Keys.Prior: // Page up
                            vScrollBar1.Value = Math.Max(vScrollBar1.Value - journal.PageSize, vScrollBar1.Minimum);
                            break;

                        case Keys.Down:
                            vScrollBar1.Value = Math.Min(vScrollBar1.Value + 1, vScrollBar1.Maximum);
                            break;

                        case Keys.Up:
                            vScrollBar1.Value = Math.Max(vScrollBar1.Value - 1, vScrollBar1.Minimum);
                            break;

                        default:
                            break;
                   }
                    Trace.WriteLine(string.Format("Key Down: ({0}) {1}", keyRepeat, e.KeyCode.ToString("g")));
                }
                else
                    keyRepeat = 1;

                lastKeyDown = e.KeyCode;
            }
        }


        // If the key is a navigation key, note the key down so that we could process it later. Avoid the natural behavior to reset the treeview's view tracking
        private void consoleTreeView1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Only traces the four navigation keys and changes nothing about how they are handled.
            if (e.KeyCode == Keys.Next     // Page Down
                || e.KeyCode == Keys.Prior // Page up
                || e.KeyCode == Keys.Up
                || e.KeyCode == Keys.Down
                )
            {
                Trace.WriteLine("Preview key press/key down");
            }
        }

        // We need to track the key pressed locally because the default behavior disables the centralized journal mangement.
        // By keeping track of the actual number of times a key repeat is detected, we can force a scroll and ride the inherent OS auto-repeat rate smoothed by the forced
        // "throttle" of the scroll action.
        private void consoleTreeView1_KeyUp(object sender, KeyEventArgs e)
        {
            // If the released key is the one being tracked, the jump is computed from
            // SelectedRecord and keyRepeat and clamped to 0..Count-1. For example, SelectedRecord
            // 100 after four Down KeyDowns gives 104, and three PageDown KeyDowns with PageSize 20
            // give 160.
            int viewIndex = 0;
            if (lastKeyDown == e.KeyCode)
            {
                // initiate auto-repeat scroll
                switch (e.KeyCode)
                {
                    case Keys.Up:
                        // general one-line scroll up because we are at bottom window
                        viewIndex = journal.SelectedRecord - keyRepeat;
                        // Clamp to the top of the selected view
                        if (viewIndex < 0) viewIndex = 0;
                        e.Handled = true;
                        break;

                   case Keys.Down:
                        viewIndex = journal.SelectedRecord + keyRepeat;
                        // Clamp to the end of the selected view
                        if (viewIndex >= journal.Count) viewIndex = journal.Count - 1;
                        e.Handled = true;
                        break;

                    case Keys.Prior:
                        viewIndex = journal.SelectedRecord - keyRepeat*journal.PageSize;
                        // Clamp to the top of the selected view
                        if (viewIndex < 0) viewIndex = 0;
                        e.Handled = true;
                        break;

                    case Keys.Next:     // Page Down
                        viewIndex = journal.SelectedRecord + keyRepeat*journal.PageSize;
                        // Clamp to the end of the selected view
                        if (viewIndex >= journal.Count) viewIndex = journal.Count - 1;
                        e.Handled = true;
                        break;

                    default:
                        break;
                }
            }
            else
                e.Handled = false;

            // Reset dynamic keyboard control
            lastKeyDown = Keys.Escape;
            // Cleared before the value is set below, so the resulting ValueChanged is not muted
            // and SelectTopRecord repositions the tree.
            scrollbarIsThumbing = false;
            keyRepeat = 0;

            if (e.Handled)
            {
                journal.SelectedRecord = viewIndex;
                vScrollBar1.Value = viewIndex;
            }
        }

		/// <summary>
		/// Only raised when the value actually changes. While a thumb drag or held key is in
		/// progress it does nothing, so the tree stays put until the action ends.
		/// </summary>
		private void vScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            if (!scrollbarIsThumbing)
            {
                Trace.WriteLine(string.Format("Scroll value changed to {0}", vScrollBar1.Value));

                SelectTopRecord();
            }
        }

        /// <summary>
        /// Scrolls so that the node for journal.Top sits at the top, clamped into the cached nodes,
        /// then selects the node offset by SelectedRecord - Top. For example, TopOfCache 200, Top
        /// 230 and SelectedRecord 235 give TopNode index 30 and selected index 35. A selected
        /// record outside the cache leaves the selection unchanged.
        /// </summary>
        void SelectTopRecord()
        {
            if (consoleTreeView1.Nodes.Count > 0)
            {
                // Convert from live scrollbar to cache coordinate (view to buffer).
            int cacheIndex = journal.Top - journal.TopOfCache;

                // Enforce bounds (don't show partial view in window)
                if (cacheIndex < 0)
                    cacheIndex = 0;
                else if (cacheIndex >= consoleTreeView1.Nodes.Count)
                    cacheIndex = consoleTreeView1.Nodes.Count - 1;

                // Nodes is 0-based
                consoleTreeView1.TopNode = consoleTreeView1.Nodes[cacheIndex];

                // Now visually center the node with the (possibly different) selected record
                cacheIndex += journal.SelectedRecord - journal.Top;

                // We can't guarantee the central record is not at a buffer boundary, so bounds check it too
                if (cacheIndex >= 0 && cacheIndex < consoleTreeView1.Nodes.Count)
                    // In case we need to lookup info about this particular record
                    consoleTreeView1.SelectedNode = consoleTreeView1.Nodes[cacheIndex];
            }
        }

        /// <summary>
        /// Positive deltas move Top toward earlier records, with one record per notch, clamped at 0
        /// going up and at TopViewedRecordAtEnd going down. For example, Top 50 and Delta -360 give
        /// 53. Deltas under one notch truncate to 0 and leave Top unchanged.
        /// </summary>
        private void consoleTreeView1_MouseWheel(object sender, MouseEventArgs e)
        {
            Trace.WriteLine(string.Format("Delta={0}, buttons={1}, loc={2},{3}", 
                e.Delta, 
                e.Button.ToString("g"), 
                e.X, 
                e.Y
                ));
            
            if (e.Delta != 0)
            {
                // Convert to user-friend wheel notches
                int notches = e.Delta / WHEEL_DELTA;
                int iLatestLineAboveTopVisibleLine = journal.Top - notches;	

                // set new top line
                if (e.Delta > 0)
                {
                    // bounds check according to forward movement
                    if (iLatestLineAboveTopVisibleLine < 0)
                        iLatestLineAboveTopVisibleLine = 0;
                }
                else
                {
                    // bounds check according to backward (reverse)
                    int iMaxScrollableAboveTopVisibleLine = journal.TopViewedRecordAtEnd;
                    if ((iLatestLineAboveTopVisibleLine > iMaxScrollableAboveTopVisibleLine))
                        iLatestLineAboveTopVisibleLine = iMaxScrollableAboveTopVisibleLine;   
                }

                // Stop repainting the UI
                consoleTreeView1.BeginUpdate();

                // so the mouse message goes through to the control
                journal.Top = iLatestLineAboveTopVisibleLine;	
                // Setting the value raises ValueChanged, which calls SelectTopRecord to realign
                // the tree with the new Top.
                vScrollBar1.Value = journal.Top;

                // Let the treeview continue its painting updates
                consoleTreeView1.EndUpdate();
            }
        }
        #endregion

        private void consoleTreeView1_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The label is filled again only when AfterSelect runs outside a thumb drag or held key.
        /// </summary>
        private void consoleTreeView1_Leave(object sender, EventArgs e)
        {
            try
            {
                journalPositionLabel.Text = "";
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Clears the position label on each click through the Leave handler; the Enter handler
        /// does nothing.
        /// </summary>
        private void consoleTreeView1_Click(object sender, EventArgs e)
        {
            consoleTreeView1_Leave(null, null);
            consoleTreeView1_Enter(null, null);
        }

        /// <summary>
        /// Moves focus to the form itself rather than the tree when the pointer enters the tree.
        /// </summary>
        private void consoleTreeView1_MouseEnter(object sender, EventArgs e)
        {
            this.Focus();

        }

	}

	/// <summary>
	/// Carries the record index that RefreshDisplay writes back into journal.Top after a Recache
	/// rebuild.
	/// </summary>
	public class CacheEventArgs: EventArgs
	{
		public int top;

		public CacheEventArgs(int t)
		{
			top = t;
		}
	}
}
