using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Windows.Forms;

using Talrelor.Controls;

namespace ElveZa
{
	/// <summary>
	/// The console's main window: an MDI parent with the navigator tree of the system and its
	/// instruments on the left and the status bar at the bottom. The instruments' screens (and the
	/// system view, SystemForm) are its MDI children. It is Globals.theParentForm, the form every
	/// console plug-in gets in IFormManager.Initialize.
	/// </summary>
	public class ParentForm : ConsoleForm, IParentForm, IParentFormSize
	{
		#region Private Members

		private ConsoleTreeView navigatorTree;
		private Splitter navigatorSplitter;
		private Panel statusBar;
		private PictureBox systemLed;
		private ConsoleLabel subStatus;
		private ConsoleLabel statusBarText;
		private CounterControl runtimeCounter;
		private ConsoleLabel injectionsRemainingText;
		private ConsoleLabel injectionsRemainingValue;
		private ToolTip toolTip;
		// Source of the LED images and their ranks (GetLed); never shown.
		private ConsoleStatusLED ledImages;
		private System.ComponentModel.IContainer components = null;

		private SystemForm systemForm = null;
		private TreeNode systemNode = null;
		private bool freezePainting = false;
		private Form activeScreen = null;

		#endregion

		#region Constructor

		public ParentForm()
		{
			InitializeComponent();
			Globals.theParentForm = this;
			foreach (Control control in Controls)
				if (control is MdiClient)
					control.ControlAdded += MdiClient_ControlAdded;
		}

		// Under Mono a screen that joins the window hidden (its MdiParent set before it is shown) becomes the
		// active screen, and the screen shown gets its Deactivate (screens poll their status only while active);
		// the screen shown is activated again once the joining is done.
		private void MdiClient_ControlAdded(object sender, ControlEventArgs e)
		{
			if (!e.Control.Visible && IsHandleCreated)
				BeginInvoke(new MethodInvoker(delegate
				{
					foreach (Control control in ((Control)sender).Controls)
						if (control.Visible)
						{
							// Mono raises Activated only for a screen that is not the window's active control.
							ActiveControl = navigatorTree;
							((Form)control).Activate();
							return;
						}
				}));
		}

		#endregion

		#region Connection

		/// <summary>
		/// Connects to the system named on the console's command line (the server is started first
		/// when it runs on this machine), loads the instruments' console plug-ins, fills the navigator
		/// and shows the system view. False when no system could be had.
		/// </summary>
		public bool Connect(string consoleArgs)
		{
			TraceLog.Write(TraceLevel.Info, "Connect " + consoleArgs, "ParentForm");
			// A channel that listens on a free port, so that the server can call back into what the console hands it (the
			// file a status plot is saved to); the connection's own channels only make calls.
			IDictionary channelProperties = new Hashtable();
			channelProperties["name"] = "";
			channelProperties["port"] = 0;
			ChannelServices.RegisterChannel(new TcpChannel(channelProperties, null, null), false);
			Globals.CreateRemoteSystem(consoleArgs);
			if (Globals.Remote == null)
				return false;

			Globals.systemStyle.SetType(Globals.SystemConfigXml);
			systemForm = new SystemForm(this);
			Globals.theSystemForm = systemForm;
			PopulateNavigator();
			ShowSystem(this, EventArgs.Empty);
			return true;
		}

		/// <summary>
		/// Shows the navigator page given as "node" or "node|subnode" under the system node (the
		/// command line's InitialForm); false when the tree has no such page.
		/// </summary>
		public bool ShowInitialForm(string initialForm)
		{
			if (String.IsNullOrEmpty(initialForm))
				return false;
			TreeNode node = ConsoleTreeView.FindTreeNodeByPath(navigatorTree.Nodes, SystemDesciption + "|" + initialForm, true);
			if (node == null)
				return false;
			ShowNode(node);
			return true;
		}

		#endregion

		#region IParentForm Members

		public void SetFormCaption(string caption)
		{
			Text = String.IsNullOrEmpty(caption) ? SystemDesciption : SystemDesciption + " - " + caption;
		}

		/// <summary>
		/// Layout is suspended while set, so a form can be shown and brought to front in one step; once
		/// released, the screen in front is the active one.
		/// </summary>
		public bool FreezePainting
		{
			get { return freezePainting; }
			set
			{
				if (value == freezePainting)
					return;
				freezePainting = value;
				if (value)
				{
					activeScreen = ActiveMdiChild;
					SuspendLayout();
				}
				else
				{
					ResumeLayout(true);
					// Under Mono, Show and BringToFront of a screen already shown raise no Activated (screens poll
					// their status only while active): the screen left is deactivated and the one shown activated.
					Form shown = ActiveMdiChild;
					if (shown != null && activeScreen != null && shown != activeScreen && ActiveControl != shown)
					{
						activeScreen.BringToFront();
						ActiveControl = activeScreen;
						shown.Activate();
					}
				}
			}
		}

		/// <summary>
		/// Fits the schematic (interactive display) form just shown to the window's MDI area.
		/// </summary>
		public void SetSchematicSize()
		{
			Form schematic = ActiveMdiChild;
			if (schematic != null)
			{
				schematic.Dock = DockStyle.Fill;
				schematic.PerformLayout();
			}
		}

		public SortedList InstrumentFormList
		{
			get { return Globals.InstrumentFormList; }
		}

		public PictureBox SystemLed
		{
			get { return systemLed; }
		}

		public ToolTip ToolTipOnParentForm
		{
			get { return toolTip; }
		}

		public ConsoleLabel SubStatus
		{
			get { return subStatus; }
		}

		public CounterControl RuntimeCounter
		{
			get { return runtimeCounter; }
		}

		public ConsoleLabel InjectionsRemainingValue
		{
			get { return injectionsRemainingValue; }
		}

		public ConsoleLabel InjectionsRemainingText
		{
			get { return injectionsRemainingText; }
		}

		public void SetRuntimeCounter(double currentRuntime, double maxRuntime)
		{
			runtimeCounter.Maximum = maxRuntime;
			runtimeCounter.Value = currentRuntime;
			runtimeCounter.Visible = true;
		}

		public Bitmap GetLed(string ledState, out int rank)
		{
			return ledImages.LEDBitmap(ledImages.StringToMode(ledState, out rank));
		}

		public ConsoleTreeView NavigatorTree
		{
			get { return navigatorTree; }
		}

		/// <summary>
		/// The text of the navigator's system node: the brand's system node text, else the system
		/// name of the command line, else the default system name.
		/// </summary>
		public string SystemDesciption
		{
			get
			{
				if (!String.IsNullOrEmpty(Globals.systemStyle.SystemNodeText))
					return Globals.systemStyle.SystemNodeText;
				if (AcquitySettings.SystemName != "none")
					return AcquitySettings.SystemName;
				return Globals.systemStyle.Name;
			}
		}

		/// <summary>
		/// Shows the page a plug-in asked for in Globals.showPageParentNode and showPageForm (the
		/// instrument node and its sub node, as shown in the tree).
		/// </summary>
		public void ShowPage(object sender, EventArgs e)
		{
			string parentNode = Globals.showPageParentNode;
			string form = Globals.showPageForm;
			Globals.showPageParentNode = null;
			Globals.showPageForm = null;
			if (parentNode == null || form == null)
				return;
			TreeNode node = ConsoleTreeView.FindTreeNodeByPath(navigatorTree.Nodes,
				SystemDesciption + "|" + parentNode + "|" + form, true);
			if (node != null)
				ShowNode(node);
		}

		/// <summary>
		/// Shows the system view (the home page) and selects the system node.
		/// </summary>
		public void ShowSystem(object sender, EventArgs e)
		{
			// The plug-ins hand this to their tool bars' ToolButtonClick, raised after any button's own
			// delegate: only the Return Home button's (Globals.ReturnHome_Click) goes to the system page.
			if (sender is Crownwood.DotNetMagic.Controls.Command.ButtonCommand)
			{
				if (!Globals.bGoHome)
					return;
				Globals.bGoHome = false;
			}
			if (systemForm == null)
				return;
			FreezePainting = true;
			systemForm.Show();
			systemForm.BringToFront();
			FreezePainting = false;
			SetFormCaption(null);
			if (systemNode != null && navigatorTree.SelectedNode != systemNode)
				navigatorTree.SelectNode(systemNode);
		}

		/// <summary>
		/// Builds the navigator from the loaded form managers, in their tree order: one system node
		/// with each manager's node under it, and the managers' callbacks for their pages.
		/// </summary>
		public void PopulateNavigator()
		{
			navigatorTree.BeginUpdate();
			try
			{
				navigatorTree.Nodes.Clear();
				navigatorTree.ClearCallbacks();
				systemNode = new TreeNode(SystemDesciption);
				systemNode.Name = systemNode.Text;
				navigatorTree.Nodes.Add(systemNode);

				SortedList formList = InstrumentFormList;
				for (int i = 0; i < formList.Count; i++)
				{
					IFormManager formManager = formList.GetByIndex(i) as IFormManager;
					if (formManager == null)
						continue;
					try
					{
						TreeNode node = formManager.GetSubSystemNavigatorNode(Globals.SystemConfigXml);
						if (node != null)
							systemNode.Nodes.Add(node);
						formManager.RegisterCallbacks(navigatorTree);
					}
					catch (Exception ex)
					{
						TraceLog.WriteException(ex, "ParentForm.PopulateNavigator " + formManager.InstrumentId);
					}
				}
				systemNode.Expand();
			}
			finally
			{
				navigatorTree.EndUpdate();
			}
		}

		public void SetStatusBarText(string s)
		{
			statusBarText.Text = s;
		}

		#endregion

		#region IParentFormSize Members

		public void SetSize(int width, int height)
		{
			Size = new Size(width, height);
		}

		#endregion

		#region Navigator

		/// <summary>
		/// The key a plug-in registers a page's callback under: the node's (English) name, after
		/// its parent's name when the parent is not the system node.
		/// </summary>
		public static string CallbackKey(TreeNode node)
		{
			string key = NodeName(node);
			TreeNode parent = node.Parent;
			if (parent != null && parent.Parent != null)
				key = NodeName(parent) + "|" + key;
			return key;
		}

		private static string NodeName(TreeNode node)
		{
			return String.IsNullOrEmpty(node.Name) ? node.Text : node.Name;
		}

		private void ShowNode(TreeNode node)
		{
			if (navigatorTree.SelectedNode == node)
				OpenNode(node);
			else
				navigatorTree.SelectNode(node);
		}

		private void OpenNode(TreeNode node)
		{
			try
			{
				if (node == systemNode)
					ShowSystem(navigatorTree, EventArgs.Empty);
				else
					navigatorTree.Callback(CallbackKey(node));
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex, "ParentForm.OpenNode " + node.FullPath);
			}
		}

		private void navigatorTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			OpenNode(e.Node);
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.navigatorTree = new ConsoleTreeView();
			this.navigatorSplitter = new Splitter();
			this.statusBar = new Panel();
			this.systemLed = new PictureBox();
			this.subStatus = new ConsoleLabel();
			this.statusBarText = new ConsoleLabel();
			this.runtimeCounter = new CounterControl();
			this.injectionsRemainingText = new ConsoleLabel();
			this.injectionsRemainingValue = new ConsoleLabel();
			this.toolTip = new ToolTip(this.components);
			this.ledImages = new ConsoleStatusLED();
			this.statusBar.SuspendLayout();
			this.SuspendLayout();
			//
			// navigatorTree
			//
			this.navigatorTree.Dock = DockStyle.Left;
			this.navigatorTree.HideSelection = false;
			this.navigatorTree.Name = "navigatorTree";
			this.navigatorTree.Width = 220;
			this.navigatorTree.AfterSelect += new TreeViewEventHandler(this.navigatorTree_AfterSelect);
			//
			// navigatorSplitter
			//
			this.navigatorSplitter.Dock = DockStyle.Left;
			this.navigatorSplitter.Name = "navigatorSplitter";
			//
			// systemLed
			//
			this.systemLed.Dock = DockStyle.Left;
			this.systemLed.Name = "systemLed";
			this.systemLed.Width = 24;
			this.systemLed.SizeMode = PictureBoxSizeMode.CenterImage;
			this.systemLed.Image = this.ledImages.LEDBitmap(LED.Mode.Off);
			//
			// subStatus
			//
			this.subStatus.Dock = DockStyle.Left;
			this.subStatus.Name = "subStatus";
			this.subStatus.Width = 200;
			this.subStatus.TextAlign = ContentAlignment.MiddleLeft;
			//
			// statusBarText
			//
			this.statusBarText.Dock = DockStyle.Fill;
			this.statusBarText.Name = "statusBarText";
			this.statusBarText.TextAlign = ContentAlignment.MiddleLeft;
			//
			// runtimeCounter
			//
			this.runtimeCounter.Dock = DockStyle.Right;
			this.runtimeCounter.Name = "runtimeCounter";
			this.runtimeCounter.Width = 150;
			this.runtimeCounter.Visible = false;
			//
			// injectionsRemainingText
			//
			this.injectionsRemainingText.Dock = DockStyle.Right;
			this.injectionsRemainingText.Name = "injectionsRemainingText";
			this.injectionsRemainingText.Text = Resources.GetString("ParentForm_InjectionsRemaining");
			this.injectionsRemainingText.TextAlign = ContentAlignment.MiddleRight;
			this.injectionsRemainingText.Width = 130;
			this.injectionsRemainingText.Visible = false;
			//
			// injectionsRemainingValue
			//
			this.injectionsRemainingValue.Dock = DockStyle.Right;
			this.injectionsRemainingValue.Name = "injectionsRemainingValue";
			this.injectionsRemainingValue.TextAlign = ContentAlignment.MiddleLeft;
			this.injectionsRemainingValue.Width = 40;
			this.injectionsRemainingValue.Visible = false;
			//
			// statusBar
			//
			this.statusBar.Controls.Add(this.statusBarText);
			this.statusBar.Controls.Add(this.subStatus);
			this.statusBar.Controls.Add(this.systemLed);
			this.statusBar.Controls.Add(this.injectionsRemainingText);
			this.statusBar.Controls.Add(this.injectionsRemainingValue);
			this.statusBar.Controls.Add(this.runtimeCounter);
			this.statusBar.Dock = DockStyle.Bottom;
			this.statusBar.Height = 26;
			this.statusBar.Name = "statusBar";
			//
			// ParentForm
			//
			this.ClientSize = new Size(1024, 720);
			this.Controls.Add(this.navigatorSplitter);
			this.Controls.Add(this.navigatorTree);
			this.Controls.Add(this.statusBar);
			this.IsMdiContainer = true;
			this.Name = "ParentForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.statusBar.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
