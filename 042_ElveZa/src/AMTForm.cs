/*
 * A partial Windows Forms console screen that drives automatic method transitions. The designer
 * constructor only builds the controls. The main constructor also reads a registry value to set
 * admin login and finds which pump and column-manager instruments exist. It then copies stored
 * automation settings into the remote automation server and starts a realtime thread that polls
 * status every second. Finally it loads the status LED bitmaps and builds the process diagram
 * layers. Every step runs inside one try block that logs exceptions, so a failure leaves the form
 * partly built instead of throwing to the caller.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Reflection;
using System.Resources;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Menus;
using Microsoft.Win32;
using Microsoft.Samples;
using ElveZa.Remote;
using Northwoods.Go;
using Northwoods.Go.Xml;

namespace ElveZa
{
	/// <summary>
	/// AMTForm.
	/// </summary>
	public partial class AMTForm : ConsoleForm
	{

		#region Constants
		private const int myTimerDelay = 250;

		private const float myPenDashRepeat = 7F;
		#endregion // Constants

		#region Members

		private System.Windows.Forms.ProgressBar progressBar3;
		private System.Windows.Forms.ProgressBar progressBar4;

		private MenuControl topMenu;

		// members
		public ConsoleToolBar toolbar = null;

		private RealtimeThread realtimeThread;

		private Microsoft.Samples.LocalizationFilter localizationFilter1;

		private IParentForm iParentForm;


        /// <summary>
        /// Both are read from the shared global when the instance is created; iAutomation is null
        /// if that object does not implement IRemoteAutomation, and the constructor dereferences
        /// it, so that case ends in the logged exception.
        /// </summary>
        private IRemote iRemote = Globals.s_IRemote;
        private IRemoteAutomation iAutomation = Globals.s_IRemote as IRemoteAutomation;

		private System.Windows.Forms.PictureBox schematic;
		private ConsolePanel consolePanel1;
		private ConsoleLabel consoleLabel1;

		static private MenuCommand		menuEnableAutomation;
		static private MenuCommand		menuSimulateAutomation;
		static private MenuCommand		menuDisableAutomation;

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
		private ConsoleLabel automationEnabledLabel;
		private ConsoleLabel consoleLabel4;
		private Northwoods.Go.GoView goView1;
		private System.Windows.Forms.ImageList imageList1;

		// Use an Invoke to show the Properties Dialog to allow the server pipe to complete.
		public delegate void InvokeShowPropertiesDelegate(bool isBSM);
        /// <summary>
        /// Bound to InvokeShowProperties once in the main constructor, so callers can pass the same
        /// instance to Invoke.
        /// </summary>
        private InvokeShowPropertiesDelegate invokeShowPropertiesDelegate;

		private ConsoleLabel alarmText;
		private ConsoleLabel stateText;
		private PictureBox alarmHelp;
        private ImageList ledImages;

        // list of ConsolePanel
        private ArrayList panels = new ArrayList();

        // property sheet
        private PropsForm propsForm = null;

        private ConsolePanel consolePanel3;
        private ConsoleListView inventory;
        private ConsoleLabel consoleLabel13;
        private ColumnHeader id;
        private ColumnHeader setting;
        private ConsoleDropdown solventSelector;

        private FlowLayoutPanel actionsLayout;
        private ToolTip inventoryToolTip;

        private AbortShutdown abortShutdown;

        private FunctionLED equilLED;
        private FunctionLED washColumnLED;
        private FunctionLED storeColumnLED;
        private FunctionLED ssvLED;

        private ConsoleDropdown currentSelector = null;
        /// <summary>
        /// Starts at -1, which is outside any valid list index.
        /// </summary>
        private int selectorItemIndex = -1;

        /// <summary>
        /// Starts at -1 for the same reason, while the image index starts at the first image, 0.
        /// </summary>
        private int columnFirstIndex = -1;
        private int columnImageFirstIndex = 0;

        ConsolePanel consolePanel4;
        PictureBox scrollDownBtn;
        PictureBox scrollUpBtn;

        private SolventManager solventManager = new SolventManager();
        private SolventCatalog solventCatalog = new SolventCatalog();

        ColumnListViewDropdown columnSelector;

		private System.ComponentModel.IContainer components = null;

        private System.Drawing.Bitmap enabledIdleBm = null;
        private System.Drawing.Bitmap enabledRunningBm = null;
        private System.Drawing.Bitmap simIdleBm = null;
        private System.Drawing.Bitmap simRunningBm = null;
        private System.Drawing.Bitmap disabledBm = null;
        private System.Drawing.Bitmap errorBm = null;

        ProcessDocument systemDoc = null;
        GoLayer systemLayer = null;
        GoLink deletedLink = null;

        MenuCommand troubleshootSaveDiagram = null;
        MenuCommand troubleshootPickLayout = null;

        MenuCommand menuConfigColumns = null;
        MenuCommand menuConfigSolvents = null;

        bool developmentMode = false;
        bool showProcess = false;
        /// <summary>
        /// Null means no process change has been recorded yet.
        /// </summary>
        DateTime? lastProcessChange = null;


        bool actionsInitialized = false;

        bool allowInteraction = true;

        /// <summary>
        /// Maps each AMTLayout value to an embedded diagram resource name and is filled by
        /// InitializeLayoutTable; Hashtable.Add throws on a duplicate key, so the table must be
        /// filled only once per form.
        /// </summary>
        private System.Collections.Hashtable LayoutXml = new System.Collections.Hashtable();

        private System.Threading.Timer myTimer = null;
        private float myPenDashOffset = 0F;

        // instrument diagram layouts
        enum AMTLayout {QSMOnly, QSMCM, QSMCM2, QSMCM2Aux, QSMCM2AuxAux, QSMCM4, QSMCM4Aux,
                              /// <summary>
                              /// Each value has exactly one entry in LayoutXml, and the QSM and BSM
                              /// groups list the same seven variants.
                              /// </summary>
                              BSMOnly, BSMCM, BSMCM2, BSMCM2Aux, BSMCM2AuxAux, BSMCM4, BSMCM4Aux
                       };

		#endregion // Members

		/// <summary>
		/// The designer constructor only builds the controls and logs any failure, so it never
		/// throws.
		/// </summary>
		public AMTForm()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}

		}


		public AMTForm(Form parent)
		{
			try
			{
                // Set the Resource Manager to the Acquity Culture and Language.
                AcquityResources.SetCulture();

                // Diagram images are looked up in this form's own resources.
                GoImage.DefaultResourceManager = new ResourceManager(typeof(AMTForm));

                // A missing key gives null, which the next line handles; admin login is set only
                // when the value begins with "Admin" under a case-sensitive check, so
                // "Administrator" qualifies and "admin" does not.
                using (RegistryKey talrelor = Registry.LocalMachine.OpenSubKey(@"Software\Talrelor\Instruments"))
                {
                    string topLevel = talrelor != null ? talrelor.GetValue("AMT") as string : null;
                    if (topLevel != null && topLevel.StartsWith("Admin"))
                        adminLogin = true;
                }

                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                // If the parent does not implement IParentForm, this cast throws and the catch
                // below logs it, so every later setup step is skipped.
                iParentForm = (IParentForm)parent;

                abortShutdown = AbortShutdown.MakeInstance(Globals.s_IRemote as IRemoteAutomation);

                invokeShowPropertiesDelegate = new InvokeShowPropertiesDelegate(InvokeShowProperties);

				// from remote
                InitializeLayoutTable();

                // When both pump types are present, the QSM form manager wins; when neither is
                // present, pumpFormManager is not assigned here.
                hasCM = Globals.s_IRemote.RemoteSystem.HasInstrument(CompanyBrand.ColMgr);
                hasQSM = Globals.s_IRemote.RemoteSystem.HasInstrument(CompanyBrand.Pump);
				hasBSM = Globals.s_IRemote.RemoteSystem.HasInstrument("ACQ-BSM");
				if (hasQSM)
                    pumpFormManager = Globals.GetFormManager(CompanyBrand.Pump);
                else if (hasBSM)
                    pumpFormManager = Globals.GetFormManager("ACQ-BSM");

				topMenu = AddMenu(this);
                toolbar = AddToolbar(this);


				// privates
                IAutomationServer2 autoServer2 = iAutomation.AutomationServer as IAutomationServer2;

                // automation settings
                autoServer2.Enabled = AutomationSettings.LoadSystemSetting(null, "Enable") == "true";
                // Simulation is forced off whenever automation is disabled: Enable "false" with
                // Simulate "true" leaves SimulationMode false. All these comparisons need the
                // exact text "true", so "True" reads as false.
                autoServer2.SimulationMode = autoServer2.Enabled ?
                    AutomationSettings.LoadSystemSetting(null, "Simulate") == "true" : false;

                // Solvent confirmation is read from the "Method" section, while column
                // confirmation is read from the default (null) section.
                validateSolvents = AutomationSettings.LoadSystemSetting("Method", "ConfirmSolvents") == "true";
                validateColumn = AutomationSettings.LoadSystemSetting(null, "ConfirmColumn") == "true";

				// the size of the default screen
				Size = new Size(ConsoleStyles.Width_DefaultScreen, ConsoleStyles.Height_DefaultScreen);

				// set background
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.screen);
				ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.screen);

                ConsoleStyles.ChangeFont(topMenu, FontStyleType.amtPrimaryMenus);

				// The thread is created before its interval and handlers are set below.
				realtimeThread = new RealtimeThread(this);

				// enable polling status timer
                realtimeThread.PollingIntervalMs = 1000;

				// Status data and thread events both come back through these two handlers.
				realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);

                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(this.realtimeThread_RealTimeThreadEvent);

				// If the assembly cannot be loaded, all six bitmaps stay null and the enabled
				// indicator below gets no image.
				Assembly imagesAssembly   = AcquitySettings.LoadWithPartialName(CompanyBrand.AssemblyPrefix + "AutoMethodTransition");
                if (imagesAssembly != null)
                {
                    Stream imageStream = imagesAssembly.GetManifestResourceStream("ElveZa.Images.yellowball.gif");
                    enabledIdleBm = new Bitmap(imageStream);
                    imageStream = imagesAssembly.GetManifestResourceStream("ElveZa.Images.greenball.gif");
                    enabledRunningBm = new Bitmap(imageStream);
                    imageStream = imagesAssembly.GetManifestResourceStream("ElveZa.Images.SimYellowLED.gif");
                    simIdleBm = new Bitmap(imageStream);
                    imageStream = imagesAssembly.GetManifestResourceStream("ElveZa.Images.SimGreenLED.gif");
                    simRunningBm = new Bitmap(imageStream);
                    imageStream = imagesAssembly.GetManifestResourceStream("ElveZa.Images.blackball.gif");
                    disabledBm = new Bitmap(imageStream);
                    imageStream = imagesAssembly.GetManifestResourceStream("ElveZa.Images.redball.gif");
                    errorBm = new Bitmap(imageStream);
                }

                // The enabled-idle image is the starting state of the automation indicator.
                automationEnabled.Image = enabledIdleBm;

                inventory.ShowScrollBars = false;
                // The list view's own scroll bars are hidden, and the two picture boxes drive
                // scrolling through InventoryScroller instead.
                inventory.VScrollbar = new InventoryScroller(inventory, scrollUpBtn, scrollDownBtn);

                systemDoc = new ProcessDocument();
                // The standard relinking tool is replaced so that links can be moved among the
                // ports MultiPortRelinkingTool handles.
                goView1.ReplaceMouseTool(typeof(GoToolRelinking), new MultiPortRelinkingTool(goView1));

                // The system layer is added before the process layer, and
                // SetDevelopmentMode(false) then runs with both layers present.
                AddSystemLayer(systemDoc, null);
                AddProcessLayer();

                SetDevelopmentMode(false);

                // add event for update column catalog
                columnCatalog.ColumnCatalogChanged += new ColumnCatalog.ColumnCatalogChangedEventHandler(columnCatalog_ColumnCatalogChanged);

                // Both lists are filled last, after the catalog subscription above, so they
                // reflect the catalog as it stands now.
                columnSelector.AddListViewTool(null);
                ShowSolvents(true);
                ShowColumns(true);
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}

		}


        /// <summary>
        /// A static read-only accessor for the shared column catalog.
        /// </summary>
        static private ColumnCatalog TheColumnCatalog
        {
            get
            {
                return columnCatalog;
            }
        }

        /// <summary>
        /// Records the change in refreshColumnCatalog and does no other work, so it is cheap on
        /// whatever thread raises the event.
        /// </summary>
        static private void columnCatalog_ColumnCatalogChanged(object sender, EventArgs e)
        {
            refreshColumnCatalog = true;
        }

        #region Initialize Components
        /// <summary>
        /// Define instrument name to diagram xml mapping.
        /// </summary>
        private void InitializeLayoutTable()
        {
            // Each name must match an embedded resource in this assembly exactly, including the
            // namespace prefix and letter case.
            LayoutXml.Add(AMTLayout.QSMOnly, "ElveZa.QSMDiagram.xml");
            LayoutXml.Add(AMTLayout.QSMCM, "ElveZa.QSMCMDiagram.xml");
            LayoutXml.Add(AMTLayout.QSMCM2, "ElveZa.QSMCM2Diagram.xml");
            LayoutXml.Add(AMTLayout.QSMCM2Aux, "ElveZa.QSMCM2AuxDiagram.xml");
            LayoutXml.Add(AMTLayout.QSMCM2AuxAux, "ElveZa.QSMCMAuxAuxDiagram.xml");
            LayoutXml.Add(AMTLayout.QSMCM4, "ElveZa.QSMCM4Diagram.xml");
            LayoutXml.Add(AMTLayout.QSMCM4Aux, "ElveZa.QSMCM4AuxDiagram.xml");

            LayoutXml.Add(AMTLayout.BSMOnly, "ElveZa.BSMDiagram.xml");
            LayoutXml.Add(AMTLayout.BSMCM, "ElveZa.BSMCMDiagram.xml");
            LayoutXml.Add(AMTLayout.BSMCM2, "ElveZa.BSMCM2Diagram.xml");
            LayoutXml.Add(AMTLayout.BSMCM2Aux, "ElveZa.BSMCM2AuxDiagram.xml");
            LayoutXml.Add(AMTLayout.BSMCM2AuxAux, "ElveZa.BSMCMAuxAuxDiagram.xml");
            LayoutXml.Add(AMTLayout.BSMCM4, "ElveZa.BSMCM4Diagram.xml");
            LayoutXml.Add(AMTLayout.BSMCM4Aux, "ElveZa.BSMCM4AuxDiagram.xml");
        }

        #endregion // Initialize Components


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not during
			// finalization, and the base class always runs last.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


    }
}
