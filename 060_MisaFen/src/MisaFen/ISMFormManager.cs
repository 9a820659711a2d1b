/*
 * Manages the console side of one ISM instrument. Initialize binds it to a remote instrument proxy
 * and to the host's MDI parent form; from then on it builds the navigator node, creates three MDI
 * child forms on first use, and adds flow and prime commands to system toolbars and menus. It also
 * hands out panels and controls for the host. RunStartup runs StartupProc on a background thread
 * that primes, waits for the pump, pauses until AdvanceStartup moves the stage on, then sets the
 * final flow; the startupStage and startupState fields are shared between that thread and the
 * caller-side startup methods. Log must be assigned before the startup methods run, because stage
 * and state changes post to it.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Threading;
using System.Reflection;
using System.Net.Sockets;
using System.Diagnostics;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;

using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Menus;

using ElveZa;
using ElveZa.Remote;
using static ElveZa.Remote.ServerLibEnum;



namespace MisaFen
{
	public class ISMFormManager : IStartupFormManager, IStartup, IFormManager2, IFormManager, ILeakDetectors, IConsoleArguments, IFormManagerEx, IFormManagerAMTPump, IISMFormManagerCompatibility
	{
		/// <summary>
		/// The three forms stay null until LoadForms creates them under syncObject; after that the
		/// Show methods reuse the same instances.
		/// </summary>
		private CoreISMTopForm topForm = null;
		private CoreISMSchematicForm schematicForm = null;
		private CoreISMPerformanceForm performanceForm = null;

		/// <summary>
		/// Set by Initialize and passed to every form and control this class creates, so Initialize
		/// must run before any of them are requested.
		/// </summary>
		protected IRemoteISM iRemoteISM = null;
		/// <summary>
		/// Changed only through SetState, which logs each real transition; AdvanceStartup acts only
		/// while this is Paused.
		/// </summary>
		private StState startupState;
		/// <summary>
		/// Filled by Initialize and used only when the long node name is requested.
		/// </summary>
		private string serialNumber = String.Empty;
		private bool useLongName = false;

		private ICounterControl[] counterControls;
		private LeakDetectorUserControl[] leakDetControls;
		private IParentForm iParentForm = null;
		/// <summary>
		/// With a count of 1, LeakDetControls builds a single control at index 0.
		/// </summary>
		private const int leakDetCount = 1;

		private object syncObject = new Object();
		private Form parentForm = null;

		private EventHandler showSystem = null;
		private EventHandler showPage = null;

		/// <summary>
		/// RunStartup uses this to refuse a second startup while the first thread is alive.
		/// </summary>
		private Thread startupThread = null;
		private ISMStartupSettings ismStartupSettings = null;
		private CoreISMPrimeControl ismPrimeControl = null;
		private CoreISMFlowControl ismEquilControl = null;
		private MessageLog log = null;

		public enum Model
		{
			BRADEREL,
		}
		/// <summary>
		/// StartupProc's wait loops end as soon as the stage becomes Null, so setting Null from
		/// another thread stops a running startup. Priming covers the prime command and the pause
		/// after it, and SettingMethod is entered only through AdvanceStartup.
		/// </summary>
		private enum Stage
		{
			Null,
			Priming,
			SettingMethod,
		}
		private Stage startupStage = Stage.Null;

		public ISMFormManager()
		{
		}
		/// <summary>
		/// Set or read through Set and Get with the name "StartupWashColumn"; when true,
		/// StartupProc skips setting the final flow and valve positions.
		/// </summary>
		private bool startupWashColumn = false;

		/// <summary>
		/// Holds every toolbar passed to SetSystemToolBar so UpdateSystemGui can refresh pump
		/// buttons on all of them.
		/// </summary>
		ArrayList systemToolBar = new ArrayList(5);
		/// <summary>
		/// Holds the identity default until Initialize replaces it with the id the host passes in.
		/// </summary>
		string instrumentId = Identity.Info().GetIdentityString("ChannelNamePrefix");
		/// <summary>
		/// Used by Initialize to locate the remote instrument, so ConsoleArguments must be set
		/// before Initialize for it to take effect.
		/// </summary>
		string consoleArgs = String.Empty;
		/// <summary>
		/// Created on first read of Image; UpdateSystemGui changes LEDs only after that.
		/// </summary>
		InstrumentImage instrumentImage = null;
		protected IdentityInfo identityInfo = Identity.Info();

		public void Initialize(string instId, Form mdiParentForm, EventHandler showSystemHandler, EventHandler showPageHandler)
		{
			instrumentId = instId;
			parentForm = mdiParentForm;
			showSystem = showSystemHandler;
			showPage = showPageHandler;
			// The proxy is looked up by console arguments and instrument id and then used through
			// the IRemoteISM interface.
			iRemoteISM = Globals.GetRemoteInstrument<CachedRemoteISMAdapter>(consoleArgs, instrumentId) as IRemoteISM;
			iRemoteISM.ProductName = TopFormNodeName;
			// The serial number is the text after the first '#'. Example: "BRADEREL#A123" gives
			// "A123". If there is no '#', or it comes first, the serial number stays empty.
			int iPos = instId.IndexOf("#");
			if (iPos > 0)
				serialNumber = instId.Remove(0,iPos+1);
		}

		/// <summary>
		/// Each callback key is the top node name, alone or joined with '|' to a child display
		/// name, so each of the three navigator nodes opens its own form.
		/// </summary>
		public void RegisterCallbacks(ConsoleTreeView navigatorTree)
		{
			navigatorTree.SetCallback(TopFormNodeName, new ConsoleTreeView.TreeViewDelegate(ShowTopForm));
			navigatorTree.SetCallback(TopFormNodeName + "|" + Resources.GetString("InteractiveDisplayName"), new ConsoleTreeView.TreeViewDelegate(ShowSchematicForm));
			navigatorTree.SetCallback(TopFormNodeName + "|" + Resources.GetString("PerformanceName"), new ConsoleTreeView.TreeViewDelegate(ShowPerformanceForm));
		}

		/// <summary>
		/// getter for sub system node shown in console
		/// </summary>
		public TreeNode GetSubSystemNavigatorNode(string configuration)
		{
			string InteractiveDisplayString = Resources.GetString("InteractiveDisplayName");
			TreeNode InteractiveDisplayNode = new TreeNode(InteractiveDisplayString);
			string PerformanceString = Resources.GetString("PerformanceName");
			TreeNode PerformanceNode = new TreeNode(PerformanceString);
			TreeNode[] CoreISMNode = new TreeNode[2];
			CoreISMNode[0] = InteractiveDisplayNode;
			CoreISMNode[1] = PerformanceNode;
			TreeNode mainISMNode = new TreeNode(TopFormNodeName, CoreISMNode);
			mainISMNode.Tag = new NavigatorTag((IInstrumentBase2)Instrument, true);
			// Node Text keeps the localized strings read above, while Name gets the strings read
			// inside the English resource context.
			using (new EnglishResourceContext())
			{
				InteractiveDisplayNode.Name = Resources.GetString("InteractiveDisplayName");
				PerformanceNode.Name = Resources.GetString("PerformanceName");
				mainISMNode.Name = TopFormNodeName;
			}

			return mainISMNode;
		}

		/// <summary>
		/// The lock keeps two callers from creating duplicate forms, and each form is built only if
		/// still null. The top form must be created first, because the other two take it as a
		/// constructor argument. Every form's toolbar clicks go to the host's showSystem handler.
		/// </summary>
		public void LoadForms()
		{
			// The Show methods use iParentForm, which is set only here; each of them calls
			// LoadForms first.
			iParentForm = (IParentForm)parentForm;

			lock (syncObject)
			{
				if (topForm == null)
				{
					topForm = new CoreISMTopForm(iRemoteISM);

					topForm.MdiParent = parentForm;
					topForm.Dock = DockStyle.Fill;
					topForm.toolbar.ToolButtonClick += showSystem;
				}

				if (schematicForm == null)
				{
					schematicForm = new CoreISMSchematicForm(iRemoteISM, topForm);

					schematicForm.MdiParent = parentForm;
					schematicForm.Dock = DockStyle.Fill;
					schematicForm.toolbar.ToolButtonClick += showSystem;
				}

				if (performanceForm == null)
				{
					performanceForm = new CoreISMPerformanceForm(iRemoteISM, topForm);

					performanceForm.MdiParent = parentForm;
					performanceForm.Dock = DockStyle.Fill;
					performanceForm.toolbar.ToolButtonClick += showSystem;
				}
			}
		}

		/// <summary>
		/// With the long name on, the serial number is formatted through the SerialNumberFormat
		/// resource and appended to the product name; otherwise only the product name is returned.
		/// </summary>
		public string TopFormNodeName
		{
			get
			{
				if (useLongName)
				{
					string childResx = Resources.GetString("SerialNumberFormat");
					string serialNum = String.Format(childResx, serialNumber);
					return Resources.GetString("BRADERELName") + serialNum;
				}
				else
				{
					return Resources.GetString("BRADERELName");
				}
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
		/// Names are compared with the current localized strings; a name that matches none of the
		/// three does nothing.
		/// </summary>
		public void ShowForm(String formName)
		{
			if (formName == TopFormNodeName)
			{
				ShowTopForm();
			}
			else if (formName == Resources.GetString("InteractiveDisplayName"))
			{
				ShowSchematicForm();
			}
			else if (formName == Resources.GetString("PerformanceName"))
			{
				ShowPerformanceForm();
			}
		}

		public string[] AdditionalForms
		{
			get
			{
				return new string[] { "ACQ-ISM_BOTTLES" };
			}
		}

		/// <summary>
		/// On a SystemToolBar, each button is added only if it is absent, so repeated calls do not
		/// duplicate it, and role delegates are attached. The set-flow delegate gets its own new
		/// CoreISMFlowControl. Other toolbars get both buttons added with a false flag and plain
		/// delegates. Either way the toolbar is recorded for later refreshes.
		/// </summary>
		public void SetSystemToolBar(ConsoleToolBar toolBar)
		{
            if (toolBar is SystemToolBar)
            {
                if(!((SystemToolBar)toolBar).Contains(ConsoleToolBar.ToolButton.btnFlowSetStop))
                    toolBar.AddButton(ConsoleToolBar.ToolButton.btnFlowSetStop);
                if(!((SystemToolBar)toolBar).Contains(ConsoleToolBar.ToolButton.btnFlowStop))
                    toolBar.AddButton(ConsoleToolBar.ToolButton.btnFlowStop);
                ((SystemToolBar)toolBar).SetButtonRoleDelegate(ConsoleToolBar.ToolButton.btnFlowSetStop, new RoleDelegate(BRADERELGlobals.SetFlow_Click, new CoreISMFlowControl(), (IInstrumentBase2)Instrument), InstrumentId);
                ((SystemToolBar)toolBar).SetButtonRoleDelegate(ConsoleToolBar.ToolButton.btnFlowStop, new RoleDelegate(BRADERELGlobals.StopFlow_Click, null, (IInstrumentBase2)Instrument), InstrumentId);
            }
            else
            {
                toolBar.AddButton(ConsoleToolBar.ToolButton.btnFlowSetStop, false);
                toolBar.AddButton(ConsoleToolBar.ToolButton.btnFlowStop, false);
                toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.btnFlowSetStop, new ConsoleToolBar.ToolButtonDelegate(BRADERELGlobals.SetFlow_Click), InstrumentId);
                toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.btnFlowStop, new ConsoleToolBar.ToolButtonDelegate(BRADERELGlobals.StopFlow_Click), InstrumentId);
            }
			systemToolBar.Add(toolBar);
		}

		public void SetSystemMenu(Crownwood.DotNetMagic.Menus.MenuControl systemMenu)
		{
			if (IsSystem)
			{
				MenuCommand setMenu = new MenuCommand(Resources.GetString("TopForm_MenuSetFlow"));
                MenuCommand stopMenu = new MenuCommand(Resources.GetString("TopForm_MenuStopFlow"));
                MenuCommand flowSep = new MenuCommand("-");
				MenuCommand runStartupMenu = new MenuCommand(Resources.GetString("TopForm_MenuSysStartup"));
				MenuCommand runShutdownMenu = new MenuCommand(Resources.GetString("TopForm_MenuSysShutdown"));
                MenuCommand startupSep = new MenuCommand("-");
				MenuCommand wetPrimeMenu = new MenuCommand(Resources.GetString("TopForm_MenuWetPrime"));
                MenuCommand sealWashPrimeMenu = new MenuCommand(Resources.GetString("TopForm_MenuPrimeSealWash"));
                MenuCommand primeSep = new MenuCommand("-");


                // The menu layout depends on the pump role. A proxy that is not IPumpBase3, or a
                // primary-flow pump, gets the flow items, then startup and shutdown except on the
                // Nano system type, then the prime items. A non-primary IPumpBase3 pump gets only
                // wet prime and seal-wash prime.
                IPumpBase3 iPump3 = iRemoteISM as IPumpBase3;
                if (iPump3 == null)
                {
                    if (Globals.systemStyle.Type == AcquitySettings.SystemTypes.NanoAcquity)
                    {
                        // All items are appended to the sub-items of the first top-level menu.
                        systemMenu.MenuCommands[0].MenuCommands.AddRange(new MenuCommand[] { setMenu, stopMenu, flowSep, wetPrimeMenu, sealWashPrimeMenu, primeSep });
                    }
                    else
                    {
                        systemMenu.MenuCommands[0].MenuCommands.AddRange(new MenuCommand[] { setMenu, stopMenu, flowSep, runStartupMenu, runShutdownMenu, startupSep, wetPrimeMenu, sealWashPrimeMenu, primeSep });
                    }
                }
                else if (iPump3 != null && iPump3.IsPrimaryFlow)
                {
                    if (Globals.systemStyle.Type == AcquitySettings.SystemTypes.NanoAcquity)
                    {
                        systemMenu.MenuCommands[0].MenuCommands.AddRange(new MenuCommand[] { setMenu, stopMenu, flowSep, wetPrimeMenu, sealWashPrimeMenu, primeSep });
                    }
                    else
                    {
                        systemMenu.MenuCommands[0].MenuCommands.AddRange(new MenuCommand[] { setMenu, stopMenu, flowSep, runStartupMenu, runShutdownMenu, startupSep, wetPrimeMenu, sealWashPrimeMenu, primeSep });
                    }
                }
                else
                {
                    systemMenu.MenuCommands[0].MenuCommands.AddRange(new MenuCommand[] { wetPrimeMenu, sealWashPrimeMenu, primeSep });
                }

				setMenu.Click += new EventHandler(BRADERELGlobals.SetFlow_Click);
				stopMenu.Click += new EventHandler(BRADERELGlobals.StopFlow_Click);

				// On Nano the startup and shutdown items are never added to the menu, so no click handler is
				// attached.
				if (Globals.systemStyle.Type != AcquitySettings.SystemTypes.NanoAcquity)
				{
					runStartupMenu.Click += new EventHandler(sysStartup_Click);
					runShutdownMenu.Click += new EventHandler(sysShutdown_Click);
				}
				wetPrimeMenu.Click += new EventHandler(OnWetPrimeClick);
				sealWashPrimeMenu.Click += new EventHandler(OnSealWashPrimeClick);

				// Update handlers run as the menu is shown: availability enables each item, stop
				// flow also defers to the top form, shutdown is hidden without a licensed
				// automation server, and seal-wash prime is checked while that pump primes.
				setMenu.Update += new EventHandler(MenuItemOnlineOffline);
				stopMenu.Update += new EventHandler(MenuItemOnlineOffline);
				stopMenu.Update += new EventHandler(stopFlowMenu_Update);
				runStartupMenu.Update += new EventHandler(MenuItemOnlineOffline);
				runShutdownMenu.Update += new EventHandler(UpdateShutdownMenuItem);
				wetPrimeMenu.Update += new EventHandler(MenuItemOnlineOffline);
				sealWashPrimeMenu.Update += new EventHandler(MenuItemOnlineOffline);
				sealWashPrimeMenu.Update += new EventHandler(sealWashPrimeMenu_Update);

			}
		}

		/// <summary>
		/// Refreshes pump buttons on every recorded toolbar. Once Image has been created, it also
		/// sets two LEDs: the first is "Green" when the instrument is online and "Off" otherwise,
		/// and the second takes the LedState element of the status XML.
		/// </summary>
		public void UpdateSystemGui()
		{
			if (IsSystem)
			{
				//update tool bars
				if (systemToolBar != null)
				{
					foreach (ConsoleToolBar toolBar in systemToolBar)
					{
                        BRADERELGlobals.SetPumpButtons(iRemoteISM, toolBar);
                    }
				}

				//update the instrument image
				if (instrumentImage != null)
				{
					instrumentImage.ToolTipText = iRemoteISM.RoleName;
					string dynamixMcbBoardState = "Off";
					if (iRemoteISM.IsOnLine)
						dynamixMcbBoardState = "Green";

					string remoteISMStatus = iRemoteISM.StatusXml;
					if (remoteISMStatus != null)
					{
						XmlDocument doc = new XmlDocument();
						doc.LoadXml(remoteISMStatus);
						XmlNode root = doc.DocumentElement;
						instrumentImage.UpdateLedStates(new string[] { dynamixMcbBoardState, root["LedState"].InnerText });
					}
				}
			}
		}

		/// <summary>
		/// Looks up a class name for the root element's name in the identity data, prefixes
		/// "MisaFen.", and invokes that type's static XmlToText(string) by reflection. Example: a
		/// root element mapped to class "X" runs MisaFen.X.XmlToText. It returns true only for
		/// non-empty output that does not start with '&lt;'. Any failure, such as bad XML or a
		/// missing type or method, returns false, and textOut stays empty if the invoke never
		/// completed.
		/// </summary>
		public bool XmlToText(string xmlIn, out string textOut)
		{
			bool oResult = false;
			textOut = string.Empty;
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xmlIn);
				XmlNode node = doc.DocumentElement;
				string tmpValue = identityInfo.GetXmlTypeEntityBySibling("RootElement", node.Name, "Class");
				if (!string.IsNullOrEmpty(tmpValue))
				{
					string tmpAssembly = "MisaFen.";
					tmpValue = tmpAssembly + tmpValue;
					Assembly assembly = Assembly.GetExecutingAssembly();
					Type type = assembly.GetType(tmpValue);
					MethodInfo method = type.GetMethod("XmlToText", new Type[] { typeof(string) });
					object remTextObj = method.Invoke(null, new object[] { xmlIn });
					textOut = remTextObj as string;
					if (!string.IsNullOrEmpty(textOut) && (textOut[0] != '<'))
						oResult = true;
				}
			}
			catch { }
			return oResult;
		}

		/// <summary>
		/// Always true, so the menu and GUI update code always runs.
		/// </summary>
		bool IsSystem
		{
			get { return true; }
		}

		/// <summary>
		/// Each read builds a new panel already connected to the server, so callers never share an
		/// instance.
		/// </summary>
		public UserControl ControlPanel
		{
			get
			{
				CoreISMControlPanel controlPanel = new CoreISMControlPanel(InstrumentId);
				controlPanel.RoundedCorners = true;
				controlPanel.ConnectToServer(ConsoleArguments);
				return controlPanel;
			}
		}

		public UserControl StatusControl
		{
			get
			{
				UserControl statusControl = null;
				// create status control
				statusControl = new CoreISMStatusControl(iRemoteISM);
				return statusControl;
			}
		}

		/// <summary>
		/// The array is built on the first read only, so later reads return that same array. The
		/// control it holds is the one made on the first read.
		/// </summary>
		public ICounterControl[] CounterControls
		{
			get	//called many times for each forms manager, therefore the pre-creation optimization
			{
				CoreISMLitersPumpedCounterControl litersPumpedControl = new CoreISMLitersPumpedCounterControl();				// an the CountersControl is a litersPumpedControl too
				litersPumpedControl.RemoteISM = iRemoteISM;
				if (counterControls == null)
				{	//array init is necessary for the case more than 1 control is active per instrument
					counterControls = new ICounterControl[] { litersPumpedControl };
				}
				return counterControls;
			}
		}
		/// <summary>
		/// The status XML is fetched and parsed before the array is built. If that throws, the
		/// exception is logged and the array stays unbuilt, so the getter returns null until a
		/// later read succeeds; once built, the array is kept.
		/// </summary>
		public ElveZa.LeakDetectorUserControl[] LeakDetControls
		{
			get
			{
				try
				{
					string statusXml = iRemoteISM.StatusXml;

					XmlDocument doc = new XmlDocument();
					doc.LoadXml(statusXml);
					XmlNode root = doc.DocumentElement;
					if (leakDetControls == null)
					{
						leakDetControls = new LeakDetectorUserControl[leakDetCount];
						for (int i = 0; i < leakDetCount; i++)
						{
							leakDetControls[i] = new LeakDetectorUserControl();
							leakDetControls[i].Index = i;
							leakDetControls[i].InstrumentId = InstrumentId;
							leakDetControls[i].Name = Resources.GetString("BRADERELName");
							leakDetControls[i].LeakDetector = iRemoteISM as ILeakDetector;
						}
					}
				}
				catch (Exception ex)
				{
					TraceLog.WriteException(ex, "ISMFormManager");
				}
				return this.leakDetControls;
			}
		}

		public IInstrumentBase Instrument
		{
			get { return iRemoteISM; }
		}
		/// <summary>
		/// Created on first read using the instrument's name, then reused.
		/// </summary>
		public InstrumentImage Image
		{
			get 
			{
                if (instrumentImage == null)
					instrumentImage = new ISMInstrumentImage(iRemoteISM.Name);
				return instrumentImage; 
			}
		}
		public string InstrumentId
		{
			get { return instrumentId; }
		}

		#region MenuEvents

		/// <summary>
		/// In simulation the item is always enabled. Otherwise it follows the proxy's IsAvailable,
		/// and a missing proxy disables it.
		/// </summary>
		internal void MenuItemOnlineOffline(object sender, EventArgs e)
		{
			if (Globals.Simulation)
			{
				((MenuCommand)sender).Enabled = true;
				return;
			}
			if (iRemoteISM != null)
				((MenuCommand)sender).Enabled = iRemoteISM.IsAvailable;
			else
				((MenuCommand)sender).Enabled = false;
		}
		private void sysStartup_Click(object sender, EventArgs e)
		{
			SysStartupForm.RunStartup();
		}

		private void sysShutdown_Click(object sender, EventArgs e)
		{
			SysShutdownForm.RunShutdown(true);
		}

		/// <summary>
		/// Availability is applied first; the item is then hidden when Globals.Remote is not an
		/// automation remote or its server is unlicensed. Nothing here makes it visible again.
		/// </summary>
		private void UpdateShutdownMenuItem(object sender, EventArgs e)
		{
			MenuItemOnlineOffline(sender, e);

			IRemoteAutomation remoteAuto = Globals.Remote as IRemoteAutomation;
			if (remoteAuto == null || !remoteAuto.AutomationServer.Licensed)
			{
				if (sender is MenuCommand)
					((MenuCommand)sender).Visible = false;
			}
		}

		public void OnWetPrimeClick(Object sender, EventArgs e)
		{
			CoreISMTopForm.WetPrimeRequested(iRemoteISM, topForm);
		}

		void OnSealWashPrimeClick(object sender, EventArgs e)
		{
			CoreISMTopForm.SealWashPrimeRequested(iRemoteISM);
		}

		/// <summary>
		/// Stop-flow state is decided by the top form, and only once that form exists.
		/// </summary>
		void stopFlowMenu_Update(object sender, EventArgs e)
		{
			if (topForm != null)
				topForm.controlStopFlow_Update(sender, e);
		}

		void sealWashPrimeMenu_Update(object sender, EventArgs e)
		{
			MenuCommand mnu = sender as MenuCommand;
			mnu.Checked = iRemoteISM.IsSealWashPumpPriming;
		}

		#endregion

		/// <summary>
		/// Example: role "Pump1" and caption "ISM" give "Pump1 - ISM". An empty role, or a role
		/// equal to the caption, leaves the caption unchanged.
		/// </summary>
		private string PrefixRoleName(string caption)
		{
			string roleName = ((IInstrumentBase2)Instrument).RoleName;
			if (!string.IsNullOrEmpty(roleName))
			{
				if (roleName != caption)
					caption = roleName + " - " + caption;
			}
			return caption;
		}

		/// <summary>
		/// The wait cursor covers form creation, and painting is frozen while the form is shown and
		/// raised so the parent redraws once; the caption then gets the role prefix.
		/// </summary>
		void ShowTopForm()
		{
			Cursor.Current = Cursors.WaitCursor;

			LoadForms();

			Cursor.Current = Cursors.Default;

			if (topForm != null)
			{
				iParentForm.FreezePainting = true;
				topForm.Show();
				topForm.BringToFront();
				iParentForm.FreezePainting = false;
				iParentForm.SetFormCaption(PrefixRoleName(TopFormNodeName));
			}
		}

		/// <summary>
		/// Same sequence as ShowTopForm, but it also asks the parent to apply its schematic sizing.
		/// </summary>
		void ShowSchematicForm()
		{
			Cursor.Current = Cursors.WaitCursor;

			LoadForms();

			Cursor.Current = Cursors.Default;

			if (schematicForm != null)
			{
				iParentForm.FreezePainting = true;
				schematicForm.Show();
				schematicForm.BringToFront();
				iParentForm.FreezePainting = false;
				iParentForm.SetFormCaption(PrefixRoleName(TopFormNodeName) + " " + Resources.GetString("InteractiveDisplayName"));
				iParentForm.SetSchematicSize();
			}
		}

		/// <summary>
		/// Same sequence as ShowSchematicForm, with the performance caption.
		/// </summary>
		void ShowPerformanceForm()
		{
			Cursor.Current = Cursors.WaitCursor;

			LoadForms();

			Cursor.Current = Cursors.Default;

			if (performanceForm != null)
			{
				iParentForm.FreezePainting = true;
				performanceForm.Show();
				performanceForm.BringToFront();
				iParentForm.FreezePainting = false;
				iParentForm.SetFormCaption(PrefixRoleName(TopFormNodeName) + " " + Resources.GetString("PerformanceName"));
				iParentForm.SetSchematicSize();
			}
		}

		void OnControlSpargeClick(object sender, EventArgs e)
		{
			CoreISMTopForm.ControlSprageRequested(iRemoteISM);
		}

		/// <summary>
		/// The control is offset by -3 and -2 pixels inside a panel of the given size, so a strip
		/// at its left and top edges falls outside the panel.
		/// </summary>
		public Panel ControlPanelViewPort(int height, int width)
		{
			Panel panel = new Panel();
			panel.Height = height;
			panel.Width = width;
			UserControl newControlPanel = ControlPanel;
			newControlPanel.Left = -3;
			newControlPanel.Top = -2;
			panel.Controls.Add(newControlPanel);
			return panel;
		}

		/// <summary>
		/// Each read returns a new flow control bound to the instrument.
		/// </summary>
		public IParameterControl FlowControl
		{
			get
			{
				CoreISMFlowControl newFlowControl = new CoreISMFlowControl();
				newFlowControl.Remote = Instrument as IInstrumentBase2;
				return newFlowControl;
			}
		}

		public bool ShowInConsole
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
		/// <summary>
		/// Created once and bound to the proxy. The same instance is used by Validate, the settings
		/// methods and the startup defaults.
		/// </summary>
		public UserControl EquilControl
		{
			get
			{
				if (ismEquilControl == null)
				{
					ismEquilControl = new CoreISMFlowControl();
					ismEquilControl.Remote = iRemoteISM;
				}
				return ismEquilControl;
			}
		}

		public UserControl CharacterizeControl
		{
			get
			{
				return null;
			}
		}

		public void LoadSettings()
		{

		}

		/// <summary>
		/// The control is cached, but its valve position count is refreshed on every read from the
		/// pump configuration XML. Example: a SolventSelectionValveAPositionCount element of "6"
		/// passes 6; with no proxy, 0 is passed.
		/// </summary>
		public UserControl PrimeControl
		{
			get 
			{
				if (ismPrimeControl == null)
					ismPrimeControl = new CoreISMPrimeControl();

				if (iRemoteISM != null)
				{
					string remotePump = iRemoteISM.PumpConfig;
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(remotePump);
					XmlNode root = doc.DocumentElement;
					int valveACount = Convert.ToInt32(root["SolventSelectionValveAPositionCount"].InnerText);
					ismPrimeControl.SetSolventSelectionValvePositionCounts(valveACount);
				}
				else
					ismPrimeControl.SetSolventSelectionValvePositionCounts(0);

				return ismPrimeControl; 
			}
		}

		public MessageLog Log
		{
			get { return log; }
			set { log = value; }
		}

		/// <summary>
		/// Only "StartupWashColumn" is recognised. Only the exact lowercase value "true" turns it
		/// on, and any other value turns it off.
		/// </summary>
		public void Set(string parameter, string value)
		{
			if (parameter == "StartupWashColumn")
				startupWashColumn = (value == "true");
		}
		/// <summary>
		/// Returns null for any name other than "StartupWashColumn".
		/// </summary>
		public string Get(string parameter)
		{
			if (parameter == "StartupWashColumn")
				return startupWashColumn ? "true" : "false";
			return null;
		}

		public void UpdateData(bool readFromForms)
		{

		}

		/// <summary>
		/// Fails only when the equilibration control reports an error; msg is always empty.
		/// </summary>
		public bool Validate(out string msg)
		{
			msg = "";
			if (ismEquilControl.HasError)
				return false;
			return true;
		}

		public XmlDocument doc
		{
			get { return new XmlDocument(); }
		}
		/// <summary>
		/// A newly constructed parameter set is pushed into the prime and equilibration controls,
		/// so they now show it, and is returned as its string form.
		/// </summary>
		public string DefaultStartupSettings()
		{
			ISMStartupParameters param = new ISMStartupParameters();
			((CoreISMPrimeControl)PrimeControl).Apply(param);
			((CoreISMFlowControl)EquilControl).Apply(param);
			return param.ToString();
		}

		/// <summary>
		/// Runs on the startup thread. It sends one priming command, polls the pump, pauses in the
		/// Priming stage until AdvanceStartup or an interrupt, then applies the final method. At
		/// each check, a raised stop-flow flag throws StartupInterruptedException so the catch
		/// below resets the pump.
		/// </summary>
		void StartupProc()
		{
			StartupStage = (int)Stage.Priming;
			SetState(StState.Starting);
			try
			{
				ISMStartupParameters p = ismStartupSettings.parameters;
				string primingCommand = "";
                // One empty element is added per selected reservoir channel, A1 through D6.
                // Example: A1 and B2 selected with a prime time of 2.5 give
                // "<PrimeA1/><PrimeB2/><PrimeTime>2.50</PrimeTime>".
                if (p.primeA1) primingCommand += "<PrimeA1/>";
                if (p.primeA2) primingCommand += "<PrimeA2/>";
                if (p.primeA3) primingCommand += "<PrimeA3/>";
                if (p.primeA4) primingCommand += "<PrimeA4/>";
                if (p.primeA5) primingCommand += "<PrimeA5/>";
                if (p.primeA6) primingCommand += "<PrimeA6/>";
                if (p.primeB1) primingCommand += "<PrimeB1/>";
                if (p.primeB2) primingCommand += "<PrimeB2/>";
                if (p.primeB3) primingCommand += "<PrimeB3/>";
                if (p.primeB4) primingCommand += "<PrimeB4/>";
                if (p.primeB5) primingCommand += "<PrimeB5/>";
                if (p.primeB6) primingCommand += "<PrimeB6/>";
                if (p.primeC1) primingCommand += "<PrimeC1/>";
                if (p.primeC2) primingCommand += "<PrimeC2/>";
                if (p.primeC3) primingCommand += "<PrimeC3/>";
                if (p.primeC4) primingCommand += "<PrimeC4/>";
                if (p.primeC5) primingCommand += "<PrimeC5/>";
                if (p.primeC6) primingCommand += "<PrimeC6/>";
                if (p.primeD1) primingCommand += "<PrimeD1/>";
                if (p.primeD2) primingCommand += "<PrimeD2/>";
				if (p.primeD3) primingCommand += "<PrimeD3/>";
                if (p.primeD4) primingCommand += "<PrimeD4/>";
                if (p.primeD5) primingCommand += "<PrimeD5/>";
                if (p.primeD6) primingCommand += "<PrimeD6/>";

				if (p.primeSealWash)
					primingCommand += "<PrimeSealWash/>";
				// Note: The InvariantInfo is required for the decimal separator in some locales
				primingCommand += String.Format(NumberFormatInfo.InvariantInfo, "<PrimeTime>{0:F2}</PrimeTime>", p.primeTime);
				// The PrimeTime element is always appended above, so the command is always sent,
				// wrapped in a Startup element.
				if (primingCommand.Length > 0)
					iRemoteISM.DoCommand("<Startup>" + primingCommand + "</Startup>");

				if (Globals.stoppedFlow)
					throw new StartupInterruptedException("Startup interrupted by stop flow button");

				// No status is read for the first 3 s. After that the pump is polled each second
				// until it is idle or in error, or until the stage becomes Null from
				// InterruptStartup or RunStartup.
				Thread.Sleep(3000);

				while (!iRemoteISM.IsIdle && !iRemoteISM.IsError && startupStage != Stage.Null)
				{
					if (Globals.stoppedFlow)
						throw new StartupInterruptedException("Startup interrupted by stop flow button");
					Thread.Sleep(1000);
				}
				// InterruptStartup sets the stage to Null, so the Priming branch below is skipped
				// after an error.
				if (iRemoteISM.IsError)
					InterruptStartup();

				// State Paused signals that AdvanceStartup may continue. The loop waits until the
				// stage becomes SettingMethod, or Null if startup is cancelled.
				if (startupStage == Stage.Priming)
				{
					SetState(StState.Paused);

					while (startupStage != Stage.SettingMethod && startupStage != Stage.Null)
					{
						if (Globals.stoppedFlow)
							throw new StartupInterruptedException("Startup interrupted by stop flow button");
						Thread.Sleep(1000);
					}

					if (startupStage == Stage.SettingMethod)
					{
						if (Globals.stoppedFlow)
							throw new StartupInterruptedException("Startup interrupted by stop flow button");
						// After a 6 s wait, the final flow rate, the four-solvent composition and
						// the four solvent selection valve positions are applied, unless the
						// wash-column option is on. The state then becomes Ready.
						Thread.Sleep(6000);
						if (!startupWashColumn)
						{
							iRemoteISM.SetFlow(p.finalFlowRate, p.finalPercentA, p.finalPercentB, p.finalPercentC, p.finalPercentD);
                            iRemoteISM.SetSolventSelectionValvePosition(ISM_SOLVENTS.ISM_SOLVENT_A, p.solventSelectionValveAPosition);
                            iRemoteISM.SetSolventSelectionValvePosition(ISM_SOLVENTS.ISM_SOLVENT_B, p.solventSelectionValveBPosition);
                            iRemoteISM.SetSolventSelectionValvePosition(ISM_SOLVENTS.ISM_SOLVENT_C, p.solventSelectionValveCPosition);
                            iRemoteISM.SetSolventSelectionValvePosition(ISM_SOLVENTS.ISM_SOLVENT_D, p.solventSelectionValveDPosition);
						}
						
						SetState(StState.Ready);
					}
				}
			}
			catch (StartupInterruptedException se)
			{
				TraceLog.Write(TraceLevel.Info, "Exception :" + se.Message, "CompatQSMFormManager.StartupProc");
				InterruptStartup();
				return;
			}
			catch (Exception ex)
			{
				TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteISM.StartupProc");
				try
				{
					InterruptStartup();
				}
				catch (Exception ex2)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :" + ex2.Message, "RemoteISM.StartupProc");
					SetState(StState.Ready);
				}
			}
			// Every path that reaches here leaves the stage at Null.
			StartupStage = (int)Stage.Null;
		}

		public string ConsoleArguments
		{
			get { return consoleArgs; }
			set { consoleArgs = value; }
		}

		/// <summary>
		/// Reads the IcsVersion element of the configuration XML and splits it on '.'. Example:
		/// "1.62.3" gives major 1 and minor 62, and "2" gives 2 and 0. A part that does not parse
		/// stays 0. Any exception returns null with both numbers 0.
		/// </summary>
		string IcsVersion(out int major, out int minor)
		{
			string iniicsversion = null;
			major = minor = 0;
			try
			{
				string initialXml = iRemoteISM.ConfigurationXml;
				if (!string.IsNullOrEmpty(initialXml))
				{
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(initialXml);
					XmlNode icsVersionNode = doc.DocumentElement["IcsVersion"];
					if (icsVersionNode != null)
					{
						iniicsversion = icsVersionNode.InnerText;
						if (!string.IsNullOrEmpty(iniicsversion))
						{
							string[] versions = iniicsversion.Split('.');
							int.TryParse(versions[0], out major);
							if (versions.Length > 1)
								int.TryParse(versions[1], out minor);
						}
					}
				}
			}
			catch (Exception)
			{
				iniicsversion = null;
				major = minor = 0;
			}
			return iniicsversion;
		}

		/// <summary>
		/// Minor is compared as an integer. Example: "1.62" and "2.0" pass with orLater true, while
		/// "1.5" has minor 5 and fails. Without orLater, only minors 50 through 59 on major 1 pass.
		/// </summary>
		public bool IsServer150(bool orLater)
		{
			int major, minor;
			string icsVersion = IcsVersion(out major, out minor);
			if (orLater)
				return major > 1 || (major == 1 && minor >= 50);
			else
				return major == 1 && (minor >= 50 && minor < 60);
		}
		/// <summary>
		/// Same rule as IsServer150 with bounds of 60 and 70. Example: "1.65" passes either way,
		/// while "1.72" passes only with orLater.
		/// </summary>
		public bool IsServer160(bool orLater)
		{
			int major, minor;
			string icsVersion = IcsVersion(out major, out minor);
			if (orLater)
				return major > 1 || (major == 1 && minor >= 60);
			else
				return major == 1 && (minor >= 60 && minor < 70);
		}

		/// <summary>
		/// Takes the file version of the product's server executable from the bin directory, or
		/// from a fixed fallback folder when it is absent there. Any failure returns an empty
		/// string.
		/// </summary>
		public string ClientVersion
		{
			get
			{
				string result = "";
				try
				{
					// work out the file version of the file $BIN_PRJCPATH\<InstrNamePrefix>Server.exe
					string fullname = string.Format("{0}\\{1}Server.exe",
						AcquitySettings.BinDirectory,
						Identity.Info().ProductRoot);
					if (!File.Exists(fullname))
					{
						fullname = String.Format("{0}\\{1}Server.exe", @"Q:\ICS\Instruments\Release", Identity.Info().ProductRoot);
					}
					FileVersionInfo info = FileVersionInfo.GetVersionInfo(fullname);
					result = info.FileVersion;
				}
				catch (Exception)
				{
				}
				return result;
			}
		}

		public string ServerVersion
		{
			get
			{
				int major, minor;
				return IcsVersion(out major, out minor);
			}
		}

		/// <summary>
		/// Servers older than 1.50 are not asked and report false; SetRole, SetFlowRampRate and
		/// SetHighPressureLimit follow the same rule.
		/// </summary>
		public bool IsInitializing
		{
			get
			{
				if (IsServer150(true))
					return iRemoteISM.IsInitializing;
				else
					return false;
			}
		}

		public bool SetRole(ISM_ROLES role)
		{
			if (IsServer150(true))
				return iRemoteISM.SetRole(role);
			else
				return false;
		}
		public bool SetFlowRampRate(float flowRampRate)
		{
			if (IsServer150(true))
				return iRemoteISM.SetFlowRampRate(flowRampRate);
			else
				return false;
		}
		public bool SetHighPressureLimit(float highPressureLimit)
		{
			if (IsServer150(true))
				return iRemoteISM.SetHighPressureLimit(highPressureLimit);
			else
				return false;
		}
		/// <summary>
		/// Only servers of 1.60 or later get the ramp and maximum-pressure arguments; older ones
		/// get the five-argument call, and those two values are dropped.
		/// </summary>
		public void SetFlow(float flow, float percentA, float percentB, float percentC, float percentD, float flowRamp, float maxPressure)
		{
			if (IsServer160(true))
				iRemoteISM.SetFlow(flow, percentA, percentB, percentC, percentD, flowRamp, maxPressure);
			else
				iRemoteISM.SetFlow(flow, percentA, percentB, percentC, percentD);
		}

		public float HighPressureLimit
		{
			// Servers older than 1.60 report a fixed 15000 here and 1 for FlowRampRate, and
			// setting either property has no effect on them.
			get { return IsServer160(true) ? iRemoteISM.HighPressureLimit : 15000; }
			set { if (IsServer160(true)) iRemoteISM.HighPressureLimit = value; }
		}
		public float FlowRampRate
		{
			get { return IsServer160(true) ? iRemoteISM.FlowRampRate : 1; }
			set { if (IsServer160(true)) iRemoteISM.FlowRampRate = value; }
		}

		/// <summary>
		/// Each read makes a fresh remote call. It returns null when that call reports failure, and
		/// otherwise a parsed object named after the instrument.
		/// </summary>
		public object DiagnosticData
		{
			get
			{
				CoreISMDiagnosticData data = null;
				string diagnosticXml = string.Empty;
				if (iRemoteISM.GetDiagnosticData(out diagnosticXml))
				{
					data = new CoreISMDiagnosticData(iRemoteISM.Name);
					data.Parse(diagnosticXml);
				}
				return data;
			}
		}

		public string DetailXml
		{
			get
			{
				CoreISMDiagnosticData data = DiagnosticData as CoreISMDiagnosticData;
				if (data != null)
				{
					return data.GetXml();
				}
				else
				{
					// Fragment conformance with no XML declaration lets the returned text be
					// embedded inside another document.
					StringBuilder sb = new StringBuilder();
					XmlWriterSettings settings = new XmlWriterSettings();
					settings.ConformanceLevel = ConformanceLevel.Fragment;
					settings.OmitXmlDeclaration = true;
					settings.Indent = true;
					XmlWriter writer = XmlWriter.Create(sb, settings);

					try
					{
						XmlNode statusNode = null;
						try
						{
							XmlDocument doc = new XmlDocument();
							doc.LoadXml(iRemoteISM.PumpStatusXml);
							statusNode = doc.DocumentElement;
						}
						catch (Exception) { }
						XmlNode ConfigNode = null;
						try
						{
							XmlDocument doc = new XmlDocument();
							doc.LoadXml(iRemoteISM.PumpConfig);
							ConfigNode = doc.DocumentElement;
						}
						catch (Exception) { }
					}
					catch (Exception) { }

					writer.Flush();
					writer.Close();
					return sb.ToString();
				}
			}
		}

		/// <summary>
		/// Only real changes are applied and logged, with the current stage in the message; log
		/// must already be set.
		/// </summary>
		private void SetState(StState newState)
		{
			if (startupState != newState)
			{
				log.Post(this, string.Format("In Stage {0}, changing state from {1} to {2}",
					startupStage.ToString(),
					startupState.ToString(), newState.ToString()));
				startupState = newState;
			}
		}

		/// <summary>
		/// Acts only while the state is Paused. Priming moves to SettingMethod and sets Starting,
		/// which releases StartupProc's wait loop; SettingMethod moves to Null. It returns true
		/// only when one of these moves happened.
		/// </summary>
		public bool AdvanceStartup()
		{
			bool bAdvanced = false;
			switch (StartupState)
			{
				case StState.Paused:
					switch (startupStage)
					{
						case Stage.Priming:
							StartupStage = (int)Stage.SettingMethod;
							SetState(StState.Starting);
							bAdvanced = true;
							break;
						case Stage.SettingMethod:
							StartupStage = (int)Stage.Null;
							bAdvanced = true;
							break;
					}
					break;
			}
			return bAdvanced;
		}

		public void DefaultNanoSettings()
		{
		}

		/// <summary>
		/// Requires ismStartupSettings, which RestoreSettings creates. The reset values are pushed
		/// into the prime and equilibration controls.
		/// </summary>
		public void DefaultSettings()
		{
			log.Post(this, "Setting defaults");
			ismStartupSettings.SetDefaults();
			((CoreISMPrimeControl)PrimeControl).Apply(ismStartupSettings.parameters);
			((CoreISMFlowControl)EquilControl).Apply(ismStartupSettings.parameters);
		}

		/// <summary>
		/// Resetting the stage to Null ends StartupProc's wait loops. Clearing the stop-flow flag
		/// keeps the next startup from aborting at its first check.
		/// </summary>
		public void InterruptStartup()
		{
			iRemoteISM.ResetPump();
			SetState(StState.Ready);
			StartupStage = (int)Stage.Null;
			Globals.stoppedFlow = false;
		}

		public bool LogResult(string functionName, string instrumentName, string context)
		{
			return true;
		}

		/// <summary>
		/// Creates the settings object on first call, so it must run before Settings, StoreSettings
		/// or DefaultSettings are used.
		/// </summary>
		public void RestoreSettings()
		{
			if (ismStartupSettings == null)
				ismStartupSettings = new ISMStartupSettings(instrumentId);
			ismStartupSettings.Restore();
			((CoreISMPrimeControl)PrimeControl).Apply(ismStartupSettings.parameters);
			((CoreISMFlowControl)EquilControl).Apply(ismStartupSettings.parameters);
		}

		/// <summary>
		/// If a startup thread is still alive, setting the stage to Null makes its loops exit and
		/// false is returned without starting another. Otherwise a new thread, named after the
		/// instrument, runs StartupProc.
		/// </summary>
		public bool RunStartup()
		{
			log.Post(this, "RunStartup() begins");
			if (startupThread != null && startupThread.IsAlive)
			{
				StartupStage = (int)Stage.Null;
				return false;
			}
			else
			{
				try
				{
					startupThread = new Thread(new ThreadStart(StartupProc));
					startupThread.Name = String.Format("Startup Thread - {0}", instrumentId);
					startupThread.Start();
					return true;
				}
				catch (Exception ex)
				{
					TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemotenISM.RunStartup");
					return false;
				}
			}
		}
		public string Settings
		{
			get { return ismStartupSettings.ToString(); }
			set { ismStartupSettings.Set(value); }
		}

		public StState StartupState
		{
			get { return startupState; }
		}

		/// <summary>
		/// The stage is exposed as an int, and set values are cast to Stage without a range check.
		/// Each change is logged before it is stored.
		/// </summary>
		public int StartupStage
		{
			get { return (int)startupStage; }
			set
			{
				if (startupStage != (Stage)value)
					log.Post(this, string.Format("Changing stage {0} --> {1}", startupStage.ToString(), ((Stage)value).ToString()));
				startupStage = (Stage)value;
			}
		}

		/// <summary>
		/// Reads the current values from the two controls back into the parameters and then
		/// persists them, the reverse of RestoreSettings.
		/// </summary>
		public void StoreSettings()
		{
			((CoreISMPrimeControl)PrimeControl).Retrieve(ismStartupSettings.parameters);
			((CoreISMFlowControl)EquilControl).Retrieve(ismStartupSettings.parameters);
			ismStartupSettings.Store();
		}
	}
}
