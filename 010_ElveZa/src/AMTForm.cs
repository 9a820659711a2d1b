/*
 * Sets up the automation console form: it reads an admin flag from the registry, builds the
 * designer controls, fills a table from layout values to embedded diagram resource names, finds
 * which instruments exist, loads automation settings, starts a status polling thread and loads the
 * indicator bitmaps. The parameterless constructor only builds the controls, while the parent-form
 * constructor does all of the wiring. Each constructor logs any exception and does not rethrow it,
 * so a form whose setup failed partway is still returned. A column catalog change only sets a
 * static refresh flag and does no refresh itself.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Xml.Schema;
using System.IO;
using Crownwood.DotNetMagic.Menus;
using ElveZa;
using ElveZa.Remote;
using Northwoods.Go;
using Northwoods.Go.Xml;

namespace ElveZa {
	/////////////////////////////////////////////////////////////
	//AMT main form
	/////////////////////////////////////////////////////////////
	public partial class AMTForm : ConsoleForm {
		/// <summary>
		/// 250 ms gives four ticks per second.
		/// </summary>
		private const int myTimerDelay = 250;	// fast enough to simulate flow, slow enough should still get a CPU break
		private const float myPenDashRepeat = 7.0f;  // length of repeating dash pattern (dash + gap)

		public ConsoleToolBar toolbar = null;
		IRemote iRemote = Globals.Remote;
		/// <summary>
		/// Both fields read Globals.Remote once, when the form is built; iAutomation is null when
		/// the remote object does not implement IRemoteAutomation.
		/// </summary>
		IRemoteAutomation iAutomation = Globals.Remote as IRemoteAutomation;
		ArrayList panels = new ArrayList();
		/// <summary>
		/// These six bitmaps stay null if the assembly looked up in the constructor is not found.
		/// </summary>
		System.Drawing.Bitmap enabledIdleBm = null;
		System.Drawing.Bitmap enabledRunningBm = null;
		System.Drawing.Bitmap simIdleBm = null;
		System.Drawing.Bitmap simRunningBm = null;
		System.Drawing.Bitmap disabledBm = null;
		System.Drawing.Bitmap errorBm = null;
		ProcessDocument systemDoc = null;
		MenuCommand troubleshootSaveDiagram = null;
		MenuCommand troubleshootPickLayout = null;
		MenuCommand menuConfigColumns = null;
		MenuCommand menuConfigSolvents = null;
		private System.Windows.Forms.ProgressBar progressBar3;
		private System.Windows.Forms.ProgressBar progressBar4;
		bool developmentMode = false;
		MenuControl topMenu = null;
		PropsForm propsForm = null;
		ConsoleDropdown currentSelector = null;
		int selectorItemIndex = -1;
		int columnFirstIndex = -1;
		int columnImageFirstIndex = 0;
		SolventManager solventManager = new SolventManager();
		SolventCatalog solventCatalog = new SolventCatalog();
		RealtimeThread realtimeThread = null;
		Microsoft.Samples.LocalizationFilter localizationFilter1;
		GoLayer systemLayer = null;
		GoLink deletedLink = null;
		bool showProcess = false;
		DateTime? lastProcessChange = null;
		bool actionsInitialized = false;
		bool allowInteraction = true;
		/// <summary>
		/// Keys are AMTLayout values and values are manifest resource names. Hashtable.Add throws
		/// on a duplicate key, so InitializeLayoutTable must run only once per instance.
		/// </summary>
		Hashtable LayoutXml = new Hashtable();
		System.Threading.Timer myTimer = null;
		float myPenDashOffset = 0f;
		IParentForm iParentForm = null;
		private System.Windows.Forms.PictureBox schematic;
		private ConsolePanel consolePanel1;
		private ConsoleLabel consoleLabel1;
		private static MenuCommand menuEnableAutomation;
		private static MenuCommand menuSimulateAutomation;
		private static MenuCommand menuDisableAutomation;
		private ConsolePanel consolePanel2;
		private ConsoleLabel functionName;
		private ConsoleLabel consoleLabel3;
		private ConsoleLabel consoleLabel2;
		private ConsoleLabel consoleLabel8;
		private ConsoleLabel consoleLabel7;
		private ConsoleLabel consoleLabel5;
		private ConsoleLabel columnSelection;
		private ConsoleLabel solventSelection;
		private ConsoleLabel onlineColumn;
		private ConsoleLabel consoleLabel11;
		private ConsoleLabel consoleLabel10;
		private ConsoleLabel consoleLabel9;
		private ConsoleLabel loopSize;
		private ConsoleLabel offlineColumn;
		private ConsoleLabel consoleLabel15;
		private ConsoleLabel flowRate;
		private ConsoleLabel equilLabel;
		private ConsoleLabel storeLabel;
		private ConsoleLabel washLabel;
		private ConsoleLabel ssvLabel;
		private System.Windows.Forms.PictureBox automationEnabled;
		private System.ComponentModel.IContainer components = null;
		private ConsoleLabel automationEnabledLabel;
		private ConsoleLabel consoleLabel4;
		private GoView goView1;
		private System.Windows.Forms.ImageList imageList1;
		private InvokeShowPropertiesDelegate invokeShowPropertiesDelegate;
		private ConsoleLabel alarmText;
		private ConsoleLabel stateText;
		private System.Windows.Forms.PictureBox alarmHelp;
		private System.Windows.Forms.ImageList ledImages;
		private ConsolePanel consolePanel3;
		private ConsoleListView inventory;
		private ConsoleLabel consoleLabel13;
		private System.Windows.Forms.ColumnHeader id;
		private System.Windows.Forms.ColumnHeader setting;
		private ConsoleDropdown solventSelector;
		private System.Windows.Forms.FlowLayoutPanel actionsLayout;
		private System.Windows.Forms.ToolTip inventoryToolTip;
		AbortShutdown abortShutdown;
		FunctionLED equilLED;
		FunctionLED washColumnLED;
		FunctionLED storeColumnLED;
		FunctionLED ssvLED;

		private ConsolePanel consolePanel4;
		private System.Windows.Forms.PictureBox scrollDownBtn;
		private System.Windows.Forms.PictureBox scrollUpBtn;
		ColumnListViewDropdown columnSelector;

		/// <summary>
		/// Builds only the designer controls: no settings, menus, polling thread or diagram layers
		/// are set up.
		/// </summary>
		public AMTForm()
			: base() {
			// A failure here is logged and swallowed, so the constructor still returns an
			// instance.
			try {
				InitializeComponent();
			}
			catch (Exception e) {
				TraceLog.WriteException(e);
			}
		}

		public AMTForm(System.Windows.Forms.Form parent) {
			try {
				// The culture is set before InitializeComponent so that localized resources load
				// in that culture.
				AcquityResources.SetCulture();
				GoImage.DefaultResourceManager = new System.Resources.ResourceManager(typeof(AMTForm));

				// If the key is missing, rkLM is null and adminLogin keeps its value. StartsWith
				// here is case-sensitive, so "AdminGroup" sets the flag but "adminGroup" does not.
				using (Microsoft.Win32.RegistryKey rkLM = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Talrelor\Instruments")) { //CIR-28631
					string acquityProductInventoryGroup = (rkLM != null) ? rkLM.GetValue("AMT") as string : null;
					if (acquityProductInventoryGroup != null && acquityProductInventoryGroup.StartsWith("Admin")) adminLogin = true;
				} // using

				InitializeComponent();
				// The cast throws if parent does not implement IParentForm. The catch below then
				// skips all of the remaining setup.
				iParentForm = (IParentForm)parent;
				abortShutdown = AbortShutdown.MakeInstance(Globals.Remote as IRemoteAutomation);
				invokeShowPropertiesDelegate = new InvokeShowPropertiesDelegate(InvokeShowProperties);

				// Must run before any diagram layout is looked up by its AMTLayout value.
				InitializeLayoutTable();

				hasCM = Globals.Remote.RemoteSystem.HasInstrument("ACQ-CM");
				hasQSM = Globals.Remote.RemoteSystem.HasInstrument("ACQ-QSM");
				hasBSM = Globals.Remote.RemoteSystem.HasInstrument("ACQ-BSM");

				// hasQSM wins when both pump types are present; with neither, pumpFormManager is
				// left unchanged.
				if (hasQSM)
					pumpFormManager = Globals.GetFormManager("ACQ-QSM");
				else if (hasBSM)
					pumpFormManager = Globals.GetFormManager("ACQ-BSM");

				this.topMenu = AddMenu(this);
				this.toolbar = AddToolbar(this);
				// The result of the as-cast is null if the server does not implement
				// IAutomationServer2, and the next line would then throw into the catch.
				IAutomationServer2 iAutomationServer = iAutomation.AutomationServer as IAutomationServer2;
				// The string comparison is ordinal and exact, so a stored "True" leaves automation
				// disabled.
				iAutomationServer.Enabled = AutomationSettings.LoadSystemSetting(null, "Enable") == "true";
				// Simulation can only be on while automation is enabled; when Enabled is false,
				// SimulationMode is forced to false whatever is stored.
				iAutomationServer.SimulationMode = (iAutomationServer.Enabled) ? AutomationSettings.LoadSystemSetting(null, "Simulate") == "true" : false;
				// ConfirmSolvents is read from the "Method" section, while the other settings use
				// the null (default) section.
				validateSolvents = AutomationSettings.LoadSystemSetting("Method", "ConfirmSolvents") == "true";
				validateColumn = AutomationSettings.LoadSystemSetting(null, "ConfirmColumn") == "true";
				//set this Form size
				this.Size = new System.Drawing.Size(ConsoleStyles.Width_DefaultScreen, ConsoleStyles.Height_DefaultScreen);
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.WindowsBackground);
				ConsoleStyles.ChangeBackground(this.topMenu, BackgroundStyleType.WindowsBackground);
				ConsoleStyles.ChangeFont(this.topMenu, FontStyleType.WindowsBackground);

				realtimeThread = new RealtimeThread(this);
				// One status poll per second, four times slower than the 250 ms timer delay.
				realtimeThread.PollingIntervalMs = 1000;
				realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
				realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);

				// If the assembly is not found, every indicator bitmap stays null and the
				// indicator below shows no image.
				System.Reflection.Assembly assembly = AcquitySettings.LoadWithPartialName("ElveZa.AutoMethodTransition");
				if (assembly != null) {
					//automationEnabled indicator
					System.IO.Stream stream = assembly.GetManifestResourceStream("ElveZa.Images.yellowball.gif");
					enabledIdleBm = new System.Drawing.Bitmap(stream);

					stream = assembly.GetManifestResourceStream("ElveZa.Images.greenball.gif");
					enabledRunningBm = new System.Drawing.Bitmap(stream);

					stream = assembly.GetManifestResourceStream("ElveZa.Images.SimYellowLED.gif");
					simIdleBm = new System.Drawing.Bitmap(stream);

					stream = assembly.GetManifestResourceStream("ElveZa.Images.SimGreenLED.gif");
					simRunningBm = new System.Drawing.Bitmap(stream);

					stream = assembly.GetManifestResourceStream("ElveZa.Images.blackball.gif");
					disabledBm = new System.Drawing.Bitmap(stream);

					stream = assembly.GetManifestResourceStream("ElveZa.Images.redball.gif");
					errorBm = new System.Drawing.Bitmap(stream);
				} // if

				// The form starts by showing the enabled-idle indicator, whatever the loaded
				// settings say.
				automationEnabled.Image = enabledIdleBm;

				// Set up the Inventory list
				inventory.ShowScrollBars = false;
				// The list's own scrollbars are hidden, and scrolling is driven by the up and down
				// picture boxes instead.
				inventory.VScrollbar = new InventoryScroller(inventory, scrollUpBtn, scrollDownBtn);

				systemDoc = new ProcessDocument();

				//Custom tool for relinking link ports/connections
				goView1.ReplaceMouseTool(typeof(GoToolRelinking), new MultiPortRelinkingTool(goView1));

				//Add system layer
				AddSystemLayer(systemDoc, null);
				AddProcessLayer();
				SetDevelopmentMode(false);
				// The handler is static, so each form built adds one more subscription to the same
				// static method. Each raised event sets the same flag once per subscription.
				columnCatalog.ColumnCatalogChanged += new ColumnCatalog.ColumnCatalogChangedEventHandler(columnCatalog_ColumnCatalogChanged);
				// A null argument is passed when adding the list view tool to the column selector.
				columnSelector.AddListViewTool(null);
				// The two lists are shown only after the layers and the catalog handler are in
				// place.
				ShowSolvents(true);
				ShowColumns(true);
			}
			catch (Exception e) {
				TraceLog.WriteException(e);
			}
		}


		static ColumnCatalog TheColumnCatalog {
			get { return columnCatalog; }
		}

		/// <summary>
		/// Only marks the catalog as stale; no control is touched on the thread that raises the
		/// event.
		/// </summary>
		static void columnCatalog_ColumnCatalogChanged(object sender, System.EventArgs e) {
			refreshColumnCatalog = true;
		} // columnCatalog_ColumnCatalogChanged

		/// <summary>
		/// Fills 14 entries, seven for hasQSM layouts and seven for hasBSM layouts, each naming an
		/// embedded diagram XML resource.
		/// </summary>
		void InitializeLayoutTable() {
			// QSM only
			LayoutXml.Add(AMTLayout.QSMOnly, "ElveZa.QSMDiagram.xml");

			// QSM and CM
			LayoutXml.Add(AMTLayout.QSMCM, "ElveZa.QSMCMDiagram.xml");
			LayoutXml.Add(AMTLayout.QSMCM2, "ElveZa.QSMCM2Diagram.xml");
			LayoutXml.Add(AMTLayout.QSMCM2Aux, "ElveZa.QSMCM2AuxDiagram.xml");
			LayoutXml.Add(AMTLayout.QSMCM2AuxAux, "ElveZa.QSMCMAuxAuxDiagram.xml");
			LayoutXml.Add(AMTLayout.QSMCM4, "ElveZa.QSMCM4Diagram.xml");
			LayoutXml.Add(AMTLayout.QSMCM4Aux, "ElveZa.QSMCM4AuxDiagram.xml");

			//BSM only
			LayoutXml.Add(AMTLayout.BSMOnly, "ElveZa.BSMDiagram.xml");

			// BSM and CM
			LayoutXml.Add(AMTLayout.BSMCM, "ElveZa.BSMCMDiagram.xml");
			LayoutXml.Add(AMTLayout.BSMCM2, "ElveZa.BSMCM2Diagram.xml");
			LayoutXml.Add(AMTLayout.BSMCM2Aux, "ElveZa.BSMCM2AuxDiagram.xml");
			LayoutXml.Add(AMTLayout.BSMCM2AuxAux, "ElveZa.BSMCMAuxAuxDiagram.xml");
			LayoutXml.Add(AMTLayout.BSMCM4, "ElveZa.BSMCM4Diagram.xml");
			LayoutXml.Add(AMTLayout.BSMCM4Aux, "ElveZa.BSMCM4AuxDiagram.xml");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Designer components are released only on an explicit Dispose; on the finalizer path,
			// only the base cleanup runs.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
