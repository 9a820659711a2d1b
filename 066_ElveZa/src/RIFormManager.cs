/*
 * Connects the RI detector to the console shell: navigator tree nodes and callbacks, lazily
 * created top and schematic forms, a toolbar auto-zero button, status and LED refresh, leak
 * detector controls and text rendering of logged result records. Initialize must run first,
 * because it resolves iRemoteRI from the instrument id and nearly every other member uses it.
 * TopFormNodeName is the shared key for tree nodes, callbacks, ShowForm and captions, and gains a
 * serial-number suffix when UseLongName is set. Forms are created once under a lock in LoadForms,
 * which both Show methods call before use. Members for features this detector lacks return null.
 */
using System;
using System.Drawing;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using ElveZa;
using ElveZa.Remote;
using ElveZa.V140;

namespace ElveZa
{
	public class RIFormManager : IFormManager2, IFormManager, ILeakDetectors, IConsoleArguments
	{
		/// <summary>
		/// Sizes the leak detector array; with 1, a single control with Index 0 is built.
		/// </summary>
		private const int leakDetCount = 1;
		private RIDetectorTopForm RIDetectorTopForm;
		private RISchematicForm riSchematicForm;
		private IRemoteRI iRemoteRI;
		private string serialNumber = string.Empty;
		/// <summary>
		/// Guards LoadForms so each form is created only once.
		/// </summary>
		private object syncObject = new System.Object();
		private bool useLongName;
		private IParentForm iParentForm;
		private Form parentForm;
		private EventHandler showSystem;
		private EventHandler showPage;
		private string instrumentId = string.Empty;
		private LeakDetectorUserControl[] leakDetControls;
		private ConsoleToolBar systemToolBar;
		private InstrumentImage instrumentImage;
		private string consoleArgs = string.Empty;
		private V140.IdentityInfo identityInfo = Identity.Info();

		private enum Stage
		{
			Null,
			SettingMethod
		}

		public RIFormManager() { }


		public void Initialize(string instId, Form mdiParentForm, EventHandler showSystemHandler, EventHandler showPageHandler)
		{
			parentForm = mdiParentForm;
			showSystem = showSystemHandler;
			showPage = showPageHandler;
			instrumentId = instId;
			// ProductName takes TopFormNodeName as it stands now, so UseLongName must be set
			// before Initialize to include the serial number.
			iRemoteRI = (IRemoteRI)Globals.s_IRemote.GetRemoteInterface(instrumentId);
			iRemoteRI.ProductName = TopFormNodeName;
			int index = instrumentId.IndexOf("#");
			// For "RI#12345", index is 2 and Remove(0, 3) leaves "12345"; if '#' is missing or
			// first, serialNumber stays empty.
			if (index > 0)
			{
				serialNumber = instrumentId.Remove(0, index + 1);
			}
		}

		/// <summary>
		/// Registers callbacks with tree node control.
		/// </summary>
		/// <param name="navigatorTree"></param>
		public void RegisterCallbacks(ConsoleTreeView navigatorTree)
		{
			// Callback keys are built in the same English context in which
			// GetSubSystemNavigatorNode sets node Names, so keys match Names and not the localised
			// Text; the child path joins names with "|".
			using (EnglishResourceContext context = new EnglishResourceContext())
			{
				navigatorTree.SetCallback(TopFormNodeName,
					new ConsoleTreeView.TreeViewDelegate(ShowRIDetectorTopForm));
				navigatorTree.SetCallback(TopFormNodeName + "|" + Resources.GetString("InteractiveDisplayName"),
					new ConsoleTreeView.TreeViewDelegate(ShowRISchematicForm));
			}
		}

		/// <summary>
		/// Gets a tree node that represents RI subsystem.
		/// </summary>
		/// <param name="configuration">string configuration of RI</param>
		/// <returns></returns>
		public TreeNode GetSubSystemNavigatorNode(string configuration)
		{
			string interactiveDisplay = Resources.GetString("InteractiveDisplayName");
			TreeNode childNode = new TreeNode(interactiveDisplay);
			childNode.Name = interactiveDisplay;
			TreeNode[] children = new TreeNode[1] { childNode };
			TreeNode topNode = new TreeNode(TopFormNodeName, children);
			using (EnglishResourceContext context = new EnglishResourceContext())
			{
				// The localised text stays as the node Text, while Name is reset here in the
				// English context.
				childNode.Name = Resources.GetString("InteractiveDisplayName");
				topNode.Name = TopFormNodeName;
			}
			return topNode;
		}

		public void LoadForms()
		{
			// iParentForm is assigned only here, so the Show methods need LoadForms to run before
			// they use it.
			iParentForm = parentForm as IParentForm;
			lock (syncObject)
			{
				if (RIDetectorTopForm == null)
				{
					RIDetectorTopForm = new RIDetectorTopForm(iRemoteRI);
					RIDetectorTopForm.MdiParent = parentForm;
					RIDetectorTopForm.Dock = DockStyle.Fill;
					RIDetectorTopForm.toolbar.ToolButtonClick += showSystem;
				}
				if (riSchematicForm == null)
				{
					// The schematic form takes the top form, so the top form is created first
					// within the same lock.
					riSchematicForm = new RISchematicForm(iRemoteRI, RIDetectorTopForm);
					riSchematicForm.MdiParent = parentForm;
					riSchematicForm.Dock = DockStyle.Fill;
					riSchematicForm.toolbar.ToolButtonClick += showSystem;
				}
			}
		}

		/// <summary>
		/// Gets a formatted name of RI Top Form
		/// </summary>
		public string TopFormNodeName
		{
			get
			{
				string name = Resources.GetString("RIName");
				if (useLongName)
				{
					// The formatted serial-number resource is appended to the base name, e.g. the
					// RI name followed by text containing "12345".
					name = name + string.Format(Resources.GetString("RISerialNumber"), serialNumber);
				}
				return name;
			}
		}

		public bool UseLongName
		{
			set
			{
				useLongName = value;
			}
		}

		/// <summary>
		/// Shows the form.
		/// </summary>
		/// <param name="formName">name of form</param>
		public void ShowForm(string formName)
		{
			// Compares against current-culture strings, unlike the English names used as tree
			// keys.
			if (formName == TopFormNodeName)
			{
				ShowRIDetectorTopForm();
			}
			else if (formName == Resources.GetString("InteractiveDisplayName"))
			{
				ShowRISchematicForm();
			}
		}

		public string[] AdditionalForms
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Sets the system tool bar.
		/// </summary>
		/// <param name="toolBar">ConsoleToolBar object</param>
		public void SetSystemToolBar(ConsoleToolBar toolBar)
		{
			string product = iRemoteRI.Name;
			string RIColumn = product + Resources.GetString("COLUMN");
			// The label joins the instrument name with two resource strings; the product name is
			// also passed to the button delegate.
			string label = RIColumn + Resources.GetString("RISystemAutozeroButton");
			toolBar.AddButton(ConsoleToolBar.ToolButton.AutoZero, label, "RI_AutoZero");
			toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.AutoZero, new ConsoleToolBar.ToolButtonDelegate(this.OnAutoZero), product);
			systemToolBar = toolBar;
		}

		/// <summary>
		/// Sets the system menu.
		/// </summary>
		/// <param name="systemMenu"></param>
		public void SetSystemMenu(Crownwood.DotNetMagic.Menus.MenuControl systemMenu)
		{
		}

		/// <summary>
		/// Updates the system gui.
		/// </summary>
		public void UpdateSystemGui()
		{
			try
			{
				String statusXML = iRemoteRI.RIStatusXml;
				if (statusXML != null)
				{
					string product = iRemoteRI.Name;
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(statusXML);
					XmlNode responseNode = doc.DocumentElement;

					// Offline is taken from IsOnLine and drives both the toolbar button and the
					// first LED.
					bool bOffline = !(iRemoteRI.IsOnLine);

					if (systemToolBar != null)
					{
						RIGlobals.SetAutozeroButton(systemToolBar, bOffline, responseNode, product);
					}

					// The image exists only after Image has been read, so LEDs are not updated
					// before that.
					if (instrumentImage != null)
					{
						string sInstRemote = "Off";
						if (!bOffline)
						{
							sInstRemote = "Green";
						}
						// First LED is "Green" when online and "Off" otherwise; the second comes
						// from LedState, and a missing element throws and is logged.
						instrumentImage.UpdateLedStates(new string[] { sInstRemote, responseNode["LedState"].InnerText });
					}
				}
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

		public bool XmlToText(string xmlIn, out string textOut)
		{
			bool bRecognized = false;
			textOut = string.Empty;
			bRecognized = false;

			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xmlIn);
				XmlNode types = doc.DocumentElement;

				// With a null or invalid identity nothing is recognised; false is returned with
				// empty text.
				if ((identityInfo != null) && identityInfo.IsValid)
				{
					// Root names are matched with Contains and the first branch that matches wins,
					// so the order of these checks decides overlapping names.
					if (types.Name.Contains(identityInfo.RootElement("NoiseDriftTest")))
					{
						textOut = RIAnalogNoiseAndDrift.XmlToText(xmlIn);
						bRecognized = true;
					}
					else if (types.Name.Contains(identityInfo.RootElement("OptimizeLampResult")))
					{
						textOut = OptimizeLamp.XmlToText(xmlIn);
						bRecognized = true;
					}
					else if (types.Name.Contains(identityInfo.RootElement("LampOpticsAdjustResult")))
					{
						textOut = LampOpticsAdjustForm.XmlToText(xmlIn);
						bRecognized = true;
					}
					else if (types.Name.Contains(identityInfo.RootElement("AutoZeroOffsetResult")))
					{
						textOut = RIAutoZeroOffset.XmlToText(xmlIn);
						bRecognized = true;
					}
				}
			}
			catch
			{ }
			return bRecognized;

		}

		public UserControl ControlPanel
		{
			get
			{
				// A new panel is built on each read, connected with the current ConsoleArguments.
				RIControlPanel panel = new RIControlPanel();
				panel.UseLongName = useLongName;
				panel.RoundedCorners = true;
				panel.ConnectToServer(ConsoleArguments);
				return panel;
			}
		}

		public UserControl StatusControl
		{
			get
			{
				return new RIStatusControl(iRemoteRI, useLongName);
			}
		}

		public ICounterControl[] CounterControls
		{
			get
			{
				return null;
			}
		}

		public LeakDetectorUserControl[] LeakDetControls
		{
			get
			{
				// Returns null unless the identity is valid and reports a leak detector.
				if ((identityInfo== null) || !identityInfo.IsValid || !identityInfo.HasLeakDetector)
				{
					return null;
				}

				try
				{
					// The status XML is parsed before the controls are built; if that fails, the
					// exception is logged and the cached array, null on a first call, is returned.
					String statusxml = iRemoteRI.StatusXml;
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(statusxml);
					XmlNode status = doc.DocumentElement;
					// Controls are built once and reused on later reads.
					if (leakDetControls == null)
					{
						leakDetControls = new LeakDetectorUserControl[leakDetCount];
						for (int i = 0; i < leakDetCount; i++)
						{
							leakDetControls[i] = new LeakDetectorUserControl();
							leakDetControls[i].Index = i;
							leakDetControls[i].InstrumentId = InstrumentId;
							leakDetControls[i].Name = iRemoteRI.ProductName;
							leakDetControls[i].LeakDetector = iRemoteRI as ILeakDetector;
						}
					}
				}
				catch (Exception e)
				{
					TraceLog.WriteException(e, "RIFormManager");
				}
				return leakDetControls;
			}
		}

		public IInstrumentBase Instrument
		{
			get
			{
				return iRemoteRI;
			}
		}

		public InstrumentImage Image
		{
			get
			{
				if (instrumentImage == null)
				{
					instrumentImage = new RiInstrumentImage(iRemoteRI.Name);
				}
				return instrumentImage;
			}
		}

		public string InstrumentId
		{
			get
			{
				return instrumentId;
			}
		}

		private void ShowRIDetectorTopForm()
		{
			// The wait cursor covers only form creation; painting is frozen while the form is
			// shown and brought to front.
			Cursor.Current = Cursors.WaitCursor;
			LoadForms();
			Cursor.Current = Cursors.Default;
			if (RIDetectorTopForm != null)
			{
				iParentForm.FreezePainting = true;
				RIDetectorTopForm.Show();
				RIDetectorTopForm.BringToFront();
				iParentForm.FreezePainting = false;
				iParentForm.SetFormCaption(TopFormNodeName);
			}
		}

		private void ShowRISchematicForm()
		{
			Cursor.Current = Cursors.WaitCursor;
			LoadForms();
			Cursor.Current = Cursors.Default;
			if (riSchematicForm != null)
			{
				iParentForm.FreezePainting = true;
				riSchematicForm.Show();
				riSchematicForm.BringToFront();
				iParentForm.FreezePainting = false;
				iParentForm.SetFormCaption(TopFormNodeName + " " + Resources.GetString("InteractiveDisplayName"));
				iParentForm.SetSchematicSize();
			}
		}

		/// <summary>
		/// Handles autozero button click event.
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="e"></param>
		private void OnAutoZero(object obj, EventArgs e)
		{
			RIGlobals.AutoZero(iRemoteRI);
		}

		/// <summary>
		/// Creates the control panel viewport.
		/// </summary>
		/// <param name="height">height of viewport</param>
		/// <param name="width">width of viewport</param>
		/// <returns>new viewport as panel</returns>
		public Panel ControlPanelViewPort(int height, int width)
		{
			Panel ctrlPanelVP = new Panel();
			ctrlPanelVP.Height = height;
			ctrlPanelVP.Width = width;
			UserControl ctrlPanel = ControlPanel;
			// Negative offsets place the panel up and left of the viewport origin, so its first 3
			// columns and 2 rows of pixels are clipped.
			ctrlPanel.Left = -3;
			ctrlPanel.Top = -2;
			ctrlPanelVP.Controls.Add(ctrlPanel);
			return ctrlPanelVP;
		}

		public IParameterControl FlowControl
		{
			get
			{
				return null;
			}
		}

		public string ConsoleArguments
		{
			get
			{
				return consoleArgs;
			}
			set
			{
				consoleArgs = value;
			}
		}
	}
}
