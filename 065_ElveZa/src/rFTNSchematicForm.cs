/*
 * Shows a live instrument schematic whose labels, images and LEDs are refreshed from status XML,
 * and lets the user send single settings back to the instrument by clicking parts of the drawing.
 * A RealtimeThread raises two events on this form. RealTimeThreadEvent fetches the status string
 * for this instrument and also stores a set of capability flags read from the remote interface.
 * DisplayStatusDataEvent parses that string, keeps its root element in autosamplerRoot, and uses
 * the stored flags to show or hide optional hardware. Activation turns the thread's updates on and
 * deactivation turns them off and gives up interactive mode, while the parent top form supplies
 * the menu and the LED logic.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;
using System.Diagnostics;

namespace ElveZa
{
    /// <summary>
    /// rAcquity FTN Interactive Display Form
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class rFTNSchematicForm : ConsoleForm
    {
        #region Member Variables
        /// <summary>
        /// Created and subscribed in the parameterized constructor. Activated sets its
        /// EnableUpdates to true, while Deactivate and Dispose set it to false.
        /// </summary>
        private RealtimeThread realtimeThread;
        /// <summary>
        /// Document element of the most recent status XML. It stays null until the first non-null
        /// status is parsed, and the two detail click handlers return early while it is null.
        /// </summary>
        private XmlNode autosamplerRoot;
        private Crownwood.DotNetMagic.Menus.MenuControl topMenu;
        /// <summary>
        /// Parent form that builds this form's menu and sets the power and status LEDs from each
        /// status document.
        /// </summary>
        private rFTNTopForm topForm;
        private System.Windows.Forms.Panel schematicPanel;
        private ConsoleLabel consoleLabel1;
        private ConsoleLabel consoleLabel2;
        private ConsoleStatusLED statusLed;
        private ConsoleStatusLED powerLed;
        private ConsolePanel ledPanel;
        private ConsoleLabel columnLabel;
        private ConsoleLabel label3;
        private System.Windows.Forms.PictureBox powerSupplyDetail;
        private System.Windows.Forms.PictureBox powerSupplyState;
        private System.Windows.Forms.PictureBox pictureBox1;
        private ConsoleLabel purgeWashName;
        private ConsoleLabel weakWashName;
        private ConsoleLabel wasteLabel;
        private ConsoleLabel consoleLabel5;
        private ConsoleLabel consoleLabel4;
        private ConsoleLabel sampleTemp;
        private ConsoleLabel sampleTempSetPoint;
        private ConsoleLabel consoleLabel3;
        private ConsoleLabel ambientTemp;
        private ConsoleLabel columnTemp;
        private ConsoleLabel columnTempSetPoint;
        private ConsoleLabel label43;
        private ConsoleLabel sampleHeaterPowerPercent;
        private ConsoleLabel label42;
        private ConsoleLabel columnHeaterPowerPercent;
        private ConsoleLabel columnSerialNumber;
        private ConsoleLabel ecordLabel;
        private ConsoleStatusLED eCordPresentLED;
        private ConsoleLabel aspiratePumpLabel;
        private ConsoleLabel consoleLabel6;
        private ConsoleLabel label4;
        private ConsoleLabel label40;
        private ConsoleLabel label2;
        private ConsoleLabel label24;
        private System.Windows.Forms.PictureBox chamberLight;
        private System.Windows.Forms.PictureBox sampleOverTempState;
        private System.Windows.Forms.PictureBox doorOpenState;
        private ConsoleLabel sampleSyringeValveState;
        private ConsoleLabel injectionValveState;
        private ConsoleLabel label23;
        private ConsoleStatusLED sampleSyringeHomeLED;
        private ConsoleLabel samplePressure;
        private ConsoleLabel consoleLabel10;
        private System.Windows.Forms.PictureBox upperSampleLeakDetectState;
        private System.Windows.Forms.PictureBox columnLeakDetectState;
        private System.Windows.Forms.PictureBox samplePressureDetail;
        private ConsoleLabel pumpLabel;
        /// <summary>
        /// Public picture box. The constructor shows it only when the remote system reports the
        /// instrument named there, and its click handler checks that same name again.
        /// </summary>
        public System.Windows.Forms.PictureBox pumpPictureBox;
        private ConsoleLabel sampleFullPercent;
        private ConsoleLabel loopSize;
        private ConsoleLabel sampleLocation;
        private ConsoleLabel preheaterTemp;
        private ConsoleLabel preheater;
        private System.Windows.Forms.PictureBox columnDoorOpenState;
        private ConsoleLabel consoleLabel8;
        private ConsoleLabel consoleLabel9;
        private System.Windows.Forms.PictureBox ssvPictureBox;
        private System.Windows.Forms.PictureBox injValvePictureBox;
        private System.Windows.Forms.PictureBox sampleTempBox;
        private System.Windows.Forms.PictureBox pictureBox2;
        private ConsoleLabel columnDegLabel;
        private ConsoleLabel sampleDegLabel;
        private ConsoleLabel columnSelection;
        private ConsoleLabel consoleLabel7;
        private ConsoleLabel washPumpState;
        private ConsoleLabel aspiratePumpState;
        private System.Windows.Forms.PictureBox lowerSampleLeakDetectState;

        /// <summary>
        /// These three help identifiers are filled by F1HelpFilter.GetHelpID on activation and
        /// passed back to SetPreviousHelpID on deactivation, so the earlier help context comes back
        /// when this form loses focus.
        /// </summary>
        private string filename;
        private string keyword;
        private string chmfilename;
        /// <summary>
        /// Remote instrument interface, used both to read capability flags and status and to send
        /// every command. Only the parameterized constructor assigns it.
        /// </summary>
        private Remote.IRemoteSM iRemoterFTN = null;
        private bool initialized = false;
        /// <summary>
        /// Popup used by ShowDetail. It is created on first use and reused after that, so the size
        /// passed on later calls has no effect.
        /// </summary>
        private ComponentInfo info = null;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Built by AddToolbar in the constructor and returned through the ToolBar property. It
        /// stays null when the parameterless constructor is used.
        /// </summary>
        public ConsoleToolBar toolbar = null;

        /// <summary>
        /// Each image is loaded once in the constructor, and the display handler switches picture
        /// boxes between them by reference. The guarded loads leave a field null when its resource
        /// is missing.
        /// </summary>
        private Bitmap schematicNoVaporControlBm = null;
        private Bitmap schematicVaporControlBm = null;
        private Bitmap noColumnModuleBm = null;
        private Bitmap columnModuleWithValveBm = null;
        private Bitmap columnModuleNoValveBm = null;
        private Bitmap injectValveLoadBm = null;
        private Bitmap injectValveInjectBm = null;
        private Bitmap ssvValveFillBm = null;
        private Bitmap ssvValveBypassBm = null;
        private Bitmap ssvValveNeedleBm = null;
        private Bitmap sampleCompBm = null;
        private Bitmap lightOnBm = null;
        private Bitmap lightOffBm = null;
        private Bitmap overTempOkBm = null;
        private Bitmap overTempErrorBm = null;
        private Bitmap leakSensorOkBm = null;
        private Bitmap leakSensorLeakDetectedBm = null;
        private Bitmap leakSensorDisabledBm = null;
        private Bitmap doorOpenBm = null;
        private Bitmap doorClosedBm = null;
        private Bitmap sampleTempBm = null;

        private IdentityInfo identityInfo = Identity.Info();
        /// <summary>
        /// Reused for every manifest resource that the constructor reads.
        /// </summary>
        private System.IO.Stream bmpStream = null;
        private string helpKeyword = "";
        private string helpFile = "";
        /// <summary>
        /// Cached instrument name, used as the key for every InstrumentGlobals lookup. InstrumentID
        /// fills it lazily if it is still empty.
        /// </summary>
        private string instrumentID = "";

        /// <summary>
        /// The fetch handler writes these capability flags and the display handler reads them. They
        /// start false, so every optional section stays hidden until a fetch succeeds.
        /// </summary>
        private bool _IsInteractive = false;
        private bool _HasVaporControl = false;
        private bool _HasColumnModule = false;
        private bool _HasSampleHeaterCooler = false;
        private bool _HasPressureXDucer = false;
        private bool _HasPreheater = false;
        /// <summary>
        /// Start at the enum's zero value until the first fetch reads the real module and valve
        /// type.
        /// </summary>
        private Remote.ServerLibEnum.ColumnModuleType _ColumnManagerType = 0;
        private Remote.ServerLibEnum.ColumnModuleValveType _ColumnManagerValveType = 0;
        #endregion

        #region Constructor & Destructor
        /// <summary>
        /// Parameterless constructor. It only builds the controls, leaving the remote interface,
        /// parent, toolbar and realtime thread unassigned.
        /// </summary>
        public rFTNSchematicForm()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception e)
            {
                // A failure while building the controls is logged and swallowed, so the form still
                // exists but may be only partly laid out.
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Main constructor. The remote interface and its name are stored before the controls are
        /// built. The menu and toolbar are attached only after InitializeComponent has created the
        /// controls they sit beside. Images and the thread are set up last. Any exception is logged
        /// and the remaining steps are skipped, which can leave the thread or some images null.
        /// </summary>
        public rFTNSchematicForm(rFTNTopForm parent, Remote.IRemoteSM iRemote)
        {
            try
            {
                iRemoterFTN = iRemote;
                instrumentID = iRemoterFTN.Name;
                topForm = parent;
                InitializeComponent();
                // Starting value only. Every status update recomputes Exclusive from the
                // instrument's exclusive state.
                Exclusive = true;

                // set the menubar
                topMenu = parent.AddMenu(this);

                // add the toolbar
                toolbar = AddToolbar(this);

                // load the images

                string filePath = "ElveZa.CommonForms";
                // These six images are loaded through the DotNetMagic ResourceHelper from the
                // named assembly. The remaining images are read straight from this form's own
                // assembly manifest.
                lightOnBm = Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap(filePath, "ElveZa.Images.LightOn.gif", new Point(0, 0));
                lightOffBm = Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap(filePath, "ElveZa.Images.LightOff.gif", new Point(0, 0));
                overTempOkBm = Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap(filePath, "ElveZa.Images.OverTemp.gif", new Point(0, 0));
                overTempErrorBm = Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap(filePath, "ElveZa.Images.OverTempError.gif", new Point(0, 0));
                doorOpenBm = Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap(filePath, "ElveZa.Images.DoorOpen.gif", new Point(0, 0));
                doorClosedBm = Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap(filePath, "ElveZa.Images.DoorClosed.gif", new Point(0, 0));

                Assembly assembly = this.GetType().Assembly;
                // The two schematic images are loaded without a null check. If either resource is
                // missing, constructing the Bitmap throws, and the catch skips the rest of the
                // constructor, including the realtime thread setup.
                bmpStream = assembly.GetManifestResourceStream("ElveZa.Images.rAcquityFTNSchematic_NoVaporControl.gif");
                schematicNoVaporControlBm = new Bitmap(bmpStream);
                bmpStream = assembly.GetManifestResourceStream("ElveZa.Images.rAcquityFTNSchematic_VaporControl.gif");
                schematicVaporControlBm = new Bitmap(bmpStream);

                bmpStream = assembly.GetManifestResourceStream("ElveZa.Images.rFTN_ColumnModule_None.gif");
                // The remaining loads are guarded. A missing resource leaves its field null, and
                // any picture box later given that field shows nothing.
                if (bmpStream != null) this.noColumnModuleBm = new Bitmap(bmpStream);
                bmpStream = assembly.GetManifestResourceStream("ElveZa.Images.rFTN_ColumnModule_WithValve.gif");
                if (bmpStream != null) this.columnModuleWithValveBm = new Bitmap(bmpStream);
                bmpStream = assembly.GetManifestResourceStream("ElveZa.Images.rFTN_ColumnModule_NoColValve.gif");
                if (bmpStream != null) this.columnModuleNoValveBm = new Bitmap(bmpStream);

                bmpStream = assembly.GetManifestResourceStream("ElveZa.Images.LeakDetector.gif");
                if (bmpStream != null) this.leakSensorOkBm = new Bitmap(bmpStream);
                bmpStream = assembly.GetManifestResourceStream("ElveZa.Images.LeakDetectorError.gif");
                if (bmpStream != null) this.leakSensorLeakDetectedBm = new Bitmap(bmpStream);
                bmpStream = assembly.GetManifestResourceStream("ElveZa.Images.LeakDetectorDisabled.gif");
                if (bmpStream != null) this.leakSensorDisabledBm = new Bitmap(bmpStream);

                bmpStream = assembly.GetManifestResourceStream("ElveZa.Images.rFTN_Load.gif");
                if (bmpStream != null) this.injectValveLoadBm = new Bitmap(bmpStream);
                bmpStream = assembly.GetManifestResourceStream("ElveZa.Images.rFTN_Inject.gif");
                if (bmpStream != null) this.injectValveInjectBm = new Bitmap(bmpStream);

                bmpStream = assembly.GetManifestResourceStream("ElveZa.Images.rFTN_SSV_Fill.gif");
                if (bmpStream != null) this.ssvValveFillBm = new Bitmap(bmpStream);
                bmpStream = assembly.GetManifestResourceStream("ElveZa.Images.rFTN_SSV_Bypass.gif");
                if (bmpStream != null) this.ssvValveBypassBm = new Bitmap(bmpStream);
                bmpStream = assembly.GetManifestResourceStream("ElveZa.Images.rFTN_SSV_Needle.gif");
                if (bmpStream != null) this.ssvValveNeedleBm = new Bitmap(bmpStream);

                bmpStream = assembly.GetManifestResourceStream("ElveZa.Images.rFTN_SampleComp.gif");
                if (bmpStream != null) this.sampleCompBm = new Bitmap(bmpStream);

                // Show Vista Pump picture only when the pump is present
                pumpPictureBox.Visible = Globals.Remote.RemoteSystem.HasInstrument("ACQ-rQSM");
                pumpLabel.Visible = true;

                // This image is set once. The display handler changes only whether the box is
                // visible.
                this.sampleTempBox.Image = sampleCompBm;

                // Setup Real-time thread
                realtimeThread = new RealtimeThread(this);
                // Both handlers are attached here and detached in Dispose. The fetch handler must
                // store the capability flags that the display handler relies on.
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);

                // Set colors
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Debug);
                // The menu gets the same background as the form and a small font.
                ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Debug);
                ConsoleStyles.ChangeFont(topMenu, FontStyleType.Small);

            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// 
        protected override void Dispose( bool disposing )
        {
            try
            {
                // Updates are turned off and both handlers detached before the base disposal, so
                // status arriving mid-teardown cannot reach disposed controls. Removing a newly
                // built delegate works because delegates compare equal when their target and
                // method match. Every exception here is ignored.
                realtimeThread.EnableUpdates = false;
                realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
                realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);

                if (disposing)
                {
                    if (components != null)
                    {
                        // The designer container is disposed only on an explicit Dispose, not
                        // during finalization.
                        components.Dispose();
                    }
                }
                base.Dispose( disposing );
            }
            catch (Exception) { }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Exposes the toolbar built in the constructor to the ConsoleForm base.
        /// </summary>
        public override ConsoleToolBar ToolBar
        {
            get { return toolbar; }
        }
        #endregion
        /// <summary>
        /// Returns the cached name, reading it from the remote interface on first use if it is
        /// still empty. A failed read is swallowed and leaves an empty string, which later calls
        /// will try again.
        /// </summary>
        public string InstrumentID
        {
            get
            {
                try
                {
                    if (string.IsNullOrEmpty(instrumentID))
                    {
                        if (iRemoterFTN != null)
                            instrumentID = iRemoterFTN.Name;
                    }
                }
                catch { }
                return instrumentID;
            }
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(rFTNSchematicForm));
            this.schematicPanel = new System.Windows.Forms.Panel();
            this.aspiratePumpState = new ElveZa.ConsoleLabel();
            this.washPumpState = new ElveZa.ConsoleLabel();
            this.consoleLabel7 = new ElveZa.ConsoleLabel();
            this.columnSelection = new ElveZa.ConsoleLabel();
            this.lowerSampleLeakDetectState = new System.Windows.Forms.PictureBox();
            this.pumpLabel = new ElveZa.ConsoleLabel();
            this.columnDegLabel = new ElveZa.ConsoleLabel();
            this.sampleDegLabel = new ElveZa.ConsoleLabel();
            this.sampleTempBox = new System.Windows.Forms.PictureBox();
            this.injValvePictureBox = new System.Windows.Forms.PictureBox();
            this.columnLabel = new ElveZa.ConsoleLabel();
            this.columnSerialNumber = new ElveZa.ConsoleLabel();
            this.ssvPictureBox = new System.Windows.Forms.PictureBox();
            this.columnTemp = new ElveZa.ConsoleLabel();
            this.consoleLabel9 = new ElveZa.ConsoleLabel();
            this.columnTempSetPoint = new ElveZa.ConsoleLabel();
            this.consoleLabel8 = new ElveZa.ConsoleLabel();
            this.label42 = new ElveZa.ConsoleLabel();
            this.eCordPresentLED = new ElveZa.ConsoleStatusLED();
            this.columnHeaterPowerPercent = new ElveZa.ConsoleLabel();
            this.ecordLabel = new ElveZa.ConsoleLabel();
            this.columnDoorOpenState = new System.Windows.Forms.PictureBox();
            this.preheaterTemp = new ElveZa.ConsoleLabel();
            this.preheater = new ElveZa.ConsoleLabel();
            this.sampleLocation = new ElveZa.ConsoleLabel();
            this.loopSize = new ElveZa.ConsoleLabel();
            this.sampleFullPercent = new ElveZa.ConsoleLabel();
            this.pumpPictureBox = new System.Windows.Forms.PictureBox();
            this.samplePressureDetail = new System.Windows.Forms.PictureBox();
            this.columnLeakDetectState = new System.Windows.Forms.PictureBox();
            this.upperSampleLeakDetectState = new System.Windows.Forms.PictureBox();
            this.consoleLabel10 = new ElveZa.ConsoleLabel();
            this.samplePressure = new ElveZa.ConsoleLabel();
            this.label23 = new ElveZa.ConsoleLabel();
            this.sampleSyringeHomeLED = new ElveZa.ConsoleStatusLED();
            this.injectionValveState = new ElveZa.ConsoleLabel();
            this.sampleSyringeValveState = new ElveZa.ConsoleLabel();
            this.doorOpenState = new System.Windows.Forms.PictureBox();
            this.sampleOverTempState = new System.Windows.Forms.PictureBox();
            this.chamberLight = new System.Windows.Forms.PictureBox();
            this.label24 = new ElveZa.ConsoleLabel();
            this.label2 = new ElveZa.ConsoleLabel();
            this.label40 = new ElveZa.ConsoleLabel();
            this.label4 = new ElveZa.ConsoleLabel();
            this.aspiratePumpLabel = new ElveZa.ConsoleLabel();
            this.label43 = new ElveZa.ConsoleLabel();
            this.sampleHeaterPowerPercent = new ElveZa.ConsoleLabel();
            this.consoleLabel3 = new ElveZa.ConsoleLabel();
            this.ambientTemp = new ElveZa.ConsoleLabel();
            this.sampleTemp = new ElveZa.ConsoleLabel();
            this.sampleTempSetPoint = new ElveZa.ConsoleLabel();
            this.consoleLabel4 = new ElveZa.ConsoleLabel();
            this.consoleLabel5 = new ElveZa.ConsoleLabel();
            this.wasteLabel = new ElveZa.ConsoleLabel();
            this.purgeWashName = new ElveZa.ConsoleLabel();
            this.weakWashName = new ElveZa.ConsoleLabel();
            this.consoleLabel6 = new ElveZa.ConsoleLabel();
            this.powerSupplyDetail = new System.Windows.Forms.PictureBox();
            this.powerSupplyState = new System.Windows.Forms.PictureBox();
            this.label3 = new ElveZa.ConsoleLabel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.consoleLabel1 = new ElveZa.ConsoleLabel();
            this.consoleLabel2 = new ElveZa.ConsoleLabel();
            this.statusLed = new ElveZa.ConsoleStatusLED();
            this.powerLed = new ElveZa.ConsoleStatusLED();
            this.ledPanel = new ElveZa.ConsolePanel();
            this.schematicPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aspiratePumpState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.washPumpState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowerSampleLeakDetectState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pumpLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDegLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleDegLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleTempBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.injValvePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnSerialNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssvPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnTempSetPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label42)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eCordPresentLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnHeaterPowerPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ecordLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDoorOpenState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.preheaterTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.preheater)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loopSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleFullPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pumpPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.samplePressureDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnLeakDetectState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upperSampleLeakDetectState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.samplePressure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleSyringeHomeLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.injectionValveState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleSyringeValveState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doorOpenState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleOverTempState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chamberLight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label40)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aspiratePumpLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label43)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleHeaterPowerPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ambientTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleTempSetPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wasteLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.purgeWashName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.weakWashName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerSupplyDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerSupplyState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
            this.ledPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // schematicPanel
            // 
            resources.ApplyResources(this.schematicPanel, "schematicPanel");
            this.schematicPanel.Controls.Add(this.aspiratePumpState);
            this.schematicPanel.Controls.Add(this.washPumpState);
            this.schematicPanel.Controls.Add(this.consoleLabel7);
            this.schematicPanel.Controls.Add(this.columnSelection);
            this.schematicPanel.Controls.Add(this.lowerSampleLeakDetectState);
            this.schematicPanel.Controls.Add(this.pumpLabel);
            this.schematicPanel.Controls.Add(this.columnDegLabel);
            this.schematicPanel.Controls.Add(this.sampleDegLabel);
            this.schematicPanel.Controls.Add(this.sampleTempBox);
            this.schematicPanel.Controls.Add(this.injValvePictureBox);
            this.schematicPanel.Controls.Add(this.columnLabel);
            this.schematicPanel.Controls.Add(this.columnSerialNumber);
            this.schematicPanel.Controls.Add(this.ssvPictureBox);
            this.schematicPanel.Controls.Add(this.columnTemp);
            this.schematicPanel.Controls.Add(this.consoleLabel9);
            this.schematicPanel.Controls.Add(this.columnTempSetPoint);
            this.schematicPanel.Controls.Add(this.consoleLabel8);
            this.schematicPanel.Controls.Add(this.label42);
            this.schematicPanel.Controls.Add(this.eCordPresentLED);
            this.schematicPanel.Controls.Add(this.columnHeaterPowerPercent);
            this.schematicPanel.Controls.Add(this.ecordLabel);
            this.schematicPanel.Controls.Add(this.columnDoorOpenState);
            this.schematicPanel.Controls.Add(this.preheaterTemp);
            this.schematicPanel.Controls.Add(this.preheater);
            this.schematicPanel.Controls.Add(this.sampleLocation);
            this.schematicPanel.Controls.Add(this.loopSize);
            this.schematicPanel.Controls.Add(this.sampleFullPercent);
            this.schematicPanel.Controls.Add(this.pumpPictureBox);
            this.schematicPanel.Controls.Add(this.samplePressureDetail);
            this.schematicPanel.Controls.Add(this.columnLeakDetectState);
            this.schematicPanel.Controls.Add(this.upperSampleLeakDetectState);
            this.schematicPanel.Controls.Add(this.consoleLabel10);
            this.schematicPanel.Controls.Add(this.samplePressure);
            this.schematicPanel.Controls.Add(this.label23);
            this.schematicPanel.Controls.Add(this.sampleSyringeHomeLED);
            this.schematicPanel.Controls.Add(this.injectionValveState);
            this.schematicPanel.Controls.Add(this.sampleSyringeValveState);
            this.schematicPanel.Controls.Add(this.doorOpenState);
            this.schematicPanel.Controls.Add(this.sampleOverTempState);
            this.schematicPanel.Controls.Add(this.chamberLight);
            this.schematicPanel.Controls.Add(this.label24);
            this.schematicPanel.Controls.Add(this.label2);
            this.schematicPanel.Controls.Add(this.label40);
            this.schematicPanel.Controls.Add(this.label4);
            this.schematicPanel.Controls.Add(this.aspiratePumpLabel);
            this.schematicPanel.Controls.Add(this.label43);
            this.schematicPanel.Controls.Add(this.sampleHeaterPowerPercent);
            this.schematicPanel.Controls.Add(this.consoleLabel3);
            this.schematicPanel.Controls.Add(this.ambientTemp);
            this.schematicPanel.Controls.Add(this.sampleTemp);
            this.schematicPanel.Controls.Add(this.sampleTempSetPoint);
            this.schematicPanel.Controls.Add(this.consoleLabel4);
            this.schematicPanel.Controls.Add(this.consoleLabel5);
            this.schematicPanel.Controls.Add(this.wasteLabel);
            this.schematicPanel.Controls.Add(this.purgeWashName);
            this.schematicPanel.Controls.Add(this.weakWashName);
            this.schematicPanel.Controls.Add(this.consoleLabel6);
            this.schematicPanel.Controls.Add(this.powerSupplyDetail);
            this.schematicPanel.Controls.Add(this.powerSupplyState);
            this.schematicPanel.Controls.Add(this.label3);
            this.schematicPanel.Controls.Add(this.pictureBox2);
            this.schematicPanel.Controls.Add(this.pictureBox1);
            this.schematicPanel.Name = "schematicPanel";
            // 
            // aspiratePumpState
            // 
            this.aspiratePumpState.BackColor = System.Drawing.Color.Honeydew;
            this.aspiratePumpState.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gritty;
            this.aspiratePumpState.ConsoleFontStyle = ElveZa.FontStyleType.BigValue;
            this.aspiratePumpState.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aspiratePumpState.DecimalPlaces = -1;
            this.aspiratePumpState.Exclusive = false;
            resources.ApplyResources(this.aspiratePumpState, "aspiratePumpState");
            this.aspiratePumpState.ForeColor = System.Drawing.Color.Blue;
            this.aspiratePumpState.Name = "aspiratePumpState";
            this.aspiratePumpState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.aspiratePumpState.Offline = false;
            this.aspiratePumpState.WordWrap = false;
            this.aspiratePumpState.Click += new System.EventHandler(this.solenoidPumpState_Click);
            // 
            // washPumpState
            // 
            this.washPumpState.BackColor = System.Drawing.Color.Honeydew;
            this.washPumpState.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gritty;
            this.washPumpState.ConsoleFontStyle = ElveZa.FontStyleType.BigValue;
            this.washPumpState.Cursor = System.Windows.Forms.Cursors.Hand;
            this.washPumpState.DecimalPlaces = -1;
            this.washPumpState.Exclusive = false;
            resources.ApplyResources(this.washPumpState, "washPumpState");
            this.washPumpState.ForeColor = System.Drawing.Color.Blue;
            this.washPumpState.Name = "washPumpState";
            this.washPumpState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.washPumpState.Offline = false;
            this.washPumpState.WordWrap = false;
            this.washPumpState.Click += new System.EventHandler(this.solenoidPumpState_Click);
            // 
            // consoleLabel7
            // 
            this.consoleLabel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel7.ConsoleBackStyle = ElveZa.BackgroundStyleType.Debug;
            this.consoleLabel7.ConsoleFontStyle = ElveZa.FontStyleType.SmallLabel;
            this.consoleLabel7.DecimalPlaces = -1;
            this.consoleLabel7.Exclusive = false;
            resources.ApplyResources(this.consoleLabel7, "consoleLabel7");
            this.consoleLabel7.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel7.Name = "consoleLabel7";
            this.consoleLabel7.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.consoleLabel7.Offline = false;
            this.consoleLabel7.WordWrap = false;
            // 
            // columnSelection
            // 
            this.columnSelection.BackColor = System.Drawing.Color.Honeydew;
            this.columnSelection.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gritty;
            this.columnSelection.ConsoleFontStyle = ElveZa.FontStyleType.SmallValueUnderline;
            this.columnSelection.Cursor = System.Windows.Forms.Cursors.Hand;
            this.columnSelection.DecimalPlaces = -1;
            this.columnSelection.Exclusive = false;
            resources.ApplyResources(this.columnSelection, "columnSelection");
            this.columnSelection.ForeColor = System.Drawing.Color.Blue;
            this.columnSelection.Name = "columnSelection";
            this.columnSelection.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.columnSelection.Offline = false;
            this.columnSelection.WordWrap = false;
            this.columnSelection.Click += new System.EventHandler(this.columnSelectionValve_Click);
            // 
            // lowerSampleLeakDetectState
            // 
            this.lowerSampleLeakDetectState.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lowerSampleLeakDetectState, "lowerSampleLeakDetectState");
            this.lowerSampleLeakDetectState.Name = "lowerSampleLeakDetectState";
            this.lowerSampleLeakDetectState.TabStop = false;
            // 
            // pumpLabel
            // 
            this.pumpLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.pumpLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Debug;
            this.pumpLabel.ConsoleFontStyle = ElveZa.FontStyleType.SmallLabel;
            this.pumpLabel.DecimalPlaces = -1;
            this.pumpLabel.Exclusive = false;
            resources.ApplyResources(this.pumpLabel, "pumpLabel");
            this.pumpLabel.ForeColor = System.Drawing.Color.Navy;
            this.pumpLabel.Name = "pumpLabel";
            this.pumpLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.pumpLabel.Offline = false;
            this.pumpLabel.WordWrap = false;
            // 
            // columnDegLabel
            // 
            this.columnDegLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.columnDegLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Data;
            this.columnDegLabel.ConsoleFontStyle = ElveZa.FontStyleType.SmallBigValue;
            this.columnDegLabel.DecimalPlaces = -1;
            this.columnDegLabel.Exclusive = false;
            resources.ApplyResources(this.columnDegLabel, "columnDegLabel");
            this.columnDegLabel.ForeColor = System.Drawing.Color.Navy;
            this.columnDegLabel.Name = "columnDegLabel";
            this.columnDegLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.columnDegLabel.Offline = false;
            this.columnDegLabel.WordWrap = false;
            // 
            // sampleDegLabel
            // 
            this.sampleDegLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.sampleDegLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Data;
            this.sampleDegLabel.ConsoleFontStyle = ElveZa.FontStyleType.SmallBigValue;
            this.sampleDegLabel.DecimalPlaces = -1;
            this.sampleDegLabel.Exclusive = false;
            resources.ApplyResources(this.sampleDegLabel, "sampleDegLabel");
            this.sampleDegLabel.ForeColor = System.Drawing.Color.Navy;
            this.sampleDegLabel.Name = "sampleDegLabel";
            this.sampleDegLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.sampleDegLabel.Offline = false;
            this.sampleDegLabel.WordWrap = false;
            // 
            // sampleTempBox
            // 
            resources.ApplyResources(this.sampleTempBox, "sampleTempBox");
            this.sampleTempBox.Name = "sampleTempBox";
            this.sampleTempBox.TabStop = false;
            // 
            // injValvePictureBox
            // 
            resources.ApplyResources(this.injValvePictureBox, "injValvePictureBox");
            this.injValvePictureBox.Name = "injValvePictureBox";
            this.injValvePictureBox.TabStop = false;
            // 
            // columnLabel
            // 
            this.columnLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.columnLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.DataUnits;
            this.columnLabel.ConsoleFontStyle = ElveZa.FontStyleType.DataLabel;
            this.columnLabel.DecimalPlaces = -1;
            this.columnLabel.Exclusive = false;
            resources.ApplyResources(this.columnLabel, "columnLabel");
            this.columnLabel.ForeColor = System.Drawing.Color.Black;
            this.columnLabel.Name = "columnLabel";
            this.columnLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.columnLabel.Offline = false;
            this.columnLabel.WordWrap = false;
            // 
            // columnSerialNumber
            // 
            this.columnSerialNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.columnSerialNumber.ConsoleBackStyle = ElveZa.BackgroundStyleType.Data;
            this.columnSerialNumber.ConsoleFontStyle = ElveZa.FontStyleType.SmallBigValue;
            this.columnSerialNumber.DecimalPlaces = -1;
            this.columnSerialNumber.Exclusive = false;
            resources.ApplyResources(this.columnSerialNumber, "columnSerialNumber");
            this.columnSerialNumber.ForeColor = System.Drawing.Color.Navy;
            this.columnSerialNumber.Name = "columnSerialNumber";
            this.columnSerialNumber.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.columnSerialNumber.Offline = false;
            this.columnSerialNumber.WordWrap = false;
            // 
            // ssvPictureBox
            // 
            resources.ApplyResources(this.ssvPictureBox, "ssvPictureBox");
            this.ssvPictureBox.Name = "ssvPictureBox";
            this.ssvPictureBox.TabStop = false;
            // 
            // columnTemp
            // 
            this.columnTemp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.columnTemp.ConsoleBackStyle = ElveZa.BackgroundStyleType.Data;
            this.columnTemp.ConsoleFontStyle = ElveZa.FontStyleType.SmallBigValue;
            this.columnTemp.DecimalPlaces = 1;
            this.columnTemp.Exclusive = false;
            resources.ApplyResources(this.columnTemp, "columnTemp");
            this.columnTemp.ForeColor = System.Drawing.Color.Navy;
            this.columnTemp.Name = "columnTemp";
            this.columnTemp.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.columnTemp.Offline = false;
            this.columnTemp.WordWrap = false;
            // 
            // consoleLabel9
            // 
            this.consoleLabel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel9.ConsoleBackStyle = ElveZa.BackgroundStyleType.Debug;
            this.consoleLabel9.ConsoleFontStyle = ElveZa.FontStyleType.SmallLabel;
            this.consoleLabel9.DecimalPlaces = -1;
            this.consoleLabel9.Exclusive = false;
            resources.ApplyResources(this.consoleLabel9, "consoleLabel9");
            this.consoleLabel9.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel9.Name = "consoleLabel9";
            this.consoleLabel9.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.consoleLabel9.Offline = false;
            this.consoleLabel9.WordWrap = false;
            // 
            // columnTempSetPoint
            // 
            this.columnTempSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.columnTempSetPoint.ConsoleBackStyle = ElveZa.BackgroundStyleType.Data;
            this.columnTempSetPoint.ConsoleFontStyle = ElveZa.FontStyleType.BigValue;
            this.columnTempSetPoint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.columnTempSetPoint.DecimalPlaces = 1;
            this.columnTempSetPoint.Exclusive = false;
            resources.ApplyResources(this.columnTempSetPoint, "columnTempSetPoint");
            this.columnTempSetPoint.ForeColor = System.Drawing.Color.Blue;
            this.columnTempSetPoint.Name = "columnTempSetPoint";
            this.columnTempSetPoint.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.columnTempSetPoint.Offline = false;
            this.columnTempSetPoint.WordWrap = false;
            this.columnTempSetPoint.Click += new System.EventHandler(this.columnTemp_Click);
            // 
            // consoleLabel8
            // 
            this.consoleLabel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.consoleLabel8.ConsoleBackStyle = ElveZa.BackgroundStyleType.Data;
            this.consoleLabel8.ConsoleFontStyle = ElveZa.FontStyleType.SmallBigValue;
            this.consoleLabel8.DecimalPlaces = -1;
            this.consoleLabel8.Exclusive = false;
            resources.ApplyResources(this.consoleLabel8, "consoleLabel8");
            this.consoleLabel8.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel8.Name = "consoleLabel8";
            this.consoleLabel8.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.consoleLabel8.Offline = false;
            this.consoleLabel8.WordWrap = false;
            // 
            // label42
            // 
            this.label42.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.label42.ConsoleBackStyle = ElveZa.BackgroundStyleType.Data;
            this.label42.ConsoleFontStyle = ElveZa.FontStyleType.SmallBigValue;
            this.label42.DecimalPlaces = -1;
            this.label42.Exclusive = false;
            resources.ApplyResources(this.label42, "label42");
            this.label42.ForeColor = System.Drawing.Color.Navy;
            this.label42.Name = "label42";
            this.label42.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.label42.Offline = false;
            this.label42.WordWrap = false;
            // 
            // eCordPresentLED
            // 
            this.eCordPresentLED.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            resources.ApplyResources(this.eCordPresentLED, "eCordPresentLED");
            this.eCordPresentLED.Mode = ElveZa.LED.Mode.Red;
            this.eCordPresentLED.Name = "eCordPresentLED";
            // 
            // columnHeaterPowerPercent
            // 
            this.columnHeaterPowerPercent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.columnHeaterPowerPercent.ConsoleBackStyle = ElveZa.BackgroundStyleType.Data;
            this.columnHeaterPowerPercent.ConsoleFontStyle = ElveZa.FontStyleType.SmallBigValue;
            this.columnHeaterPowerPercent.Cursor = System.Windows.Forms.Cursors.Default;
            this.columnHeaterPowerPercent.DecimalPlaces = -1;
            this.columnHeaterPowerPercent.Exclusive = false;
            resources.ApplyResources(this.columnHeaterPowerPercent, "columnHeaterPowerPercent");
            this.columnHeaterPowerPercent.ForeColor = System.Drawing.Color.Navy;
            this.columnHeaterPowerPercent.Name = "columnHeaterPowerPercent";
            this.columnHeaterPowerPercent.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.columnHeaterPowerPercent.Offline = false;
            this.columnHeaterPowerPercent.WordWrap = false;
            // 
            // ecordLabel
            // 
            this.ecordLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.ecordLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.DataUnits;
            this.ecordLabel.ConsoleFontStyle = ElveZa.FontStyleType.DataLabel;
            this.ecordLabel.DecimalPlaces = -1;
            this.ecordLabel.Exclusive = false;
            resources.ApplyResources(this.ecordLabel, "ecordLabel");
            this.ecordLabel.ForeColor = System.Drawing.Color.Black;
            this.ecordLabel.Name = "ecordLabel";
            this.ecordLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.ecordLabel.Offline = false;
            this.ecordLabel.WordWrap = false;
            // 
            // columnDoorOpenState
            // 
            this.columnDoorOpenState.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.columnDoorOpenState, "columnDoorOpenState");
            this.columnDoorOpenState.Name = "columnDoorOpenState";
            this.columnDoorOpenState.TabStop = false;
            // 
            // preheaterTemp
            // 
            this.preheaterTemp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.preheaterTemp.ConsoleBackStyle = ElveZa.BackgroundStyleType.Data;
            this.preheaterTemp.ConsoleFontStyle = ElveZa.FontStyleType.SmallBigValue;
            this.preheaterTemp.DecimalPlaces = 1;
            this.preheaterTemp.Exclusive = false;
            resources.ApplyResources(this.preheaterTemp, "preheaterTemp");
            this.preheaterTemp.ForeColor = System.Drawing.Color.Navy;
            this.preheaterTemp.Name = "preheaterTemp";
            this.preheaterTemp.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.preheaterTemp.Offline = false;
            this.preheaterTemp.WordWrap = false;
            // 
            // preheater
            // 
            this.preheater.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.preheater.ConsoleBackStyle = ElveZa.BackgroundStyleType.DataUnits;
            this.preheater.ConsoleFontStyle = ElveZa.FontStyleType.DataLabel;
            this.preheater.DecimalPlaces = -1;
            this.preheater.Exclusive = false;
            resources.ApplyResources(this.preheater, "preheater");
            this.preheater.ForeColor = System.Drawing.Color.Black;
            this.preheater.Name = "preheater";
            this.preheater.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.preheater.Offline = false;
            this.preheater.WordWrap = false;
            // 
            // sampleLocation
            // 
            this.sampleLocation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.sampleLocation.ConsoleBackStyle = ElveZa.BackgroundStyleType.Data;
            this.sampleLocation.ConsoleFontStyle = ElveZa.FontStyleType.SmallBigValue;
            this.sampleLocation.DecimalPlaces = -1;
            this.sampleLocation.Exclusive = false;
            resources.ApplyResources(this.sampleLocation, "sampleLocation");
            this.sampleLocation.ForeColor = System.Drawing.Color.Navy;
            this.sampleLocation.Name = "sampleLocation";
            this.sampleLocation.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.sampleLocation.Offline = false;
            this.sampleLocation.WordWrap = false;
            // 
            // loopSize
            // 
            this.loopSize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.loopSize.ConsoleBackStyle = ElveZa.BackgroundStyleType.Data;
            this.loopSize.ConsoleFontStyle = ElveZa.FontStyleType.SmallBigValue;
            this.loopSize.DecimalPlaces = -1;
            this.loopSize.Exclusive = false;
            resources.ApplyResources(this.loopSize, "loopSize");
            this.loopSize.ForeColor = System.Drawing.Color.Navy;
            this.loopSize.Name = "loopSize";
            this.loopSize.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.loopSize.Offline = false;
            this.loopSize.WordWrap = false;
            // 
            // sampleFullPercent
            // 
            this.sampleFullPercent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.sampleFullPercent.ConsoleBackStyle = ElveZa.BackgroundStyleType.Data;
            this.sampleFullPercent.ConsoleFontStyle = ElveZa.FontStyleType.SmallBigValue;
            this.sampleFullPercent.Cursor = System.Windows.Forms.Cursors.Default;
            this.sampleFullPercent.DecimalPlaces = -1;
            this.sampleFullPercent.Exclusive = false;
            resources.ApplyResources(this.sampleFullPercent, "sampleFullPercent");
            this.sampleFullPercent.ForeColor = System.Drawing.Color.Navy;
            this.sampleFullPercent.Name = "sampleFullPercent";
            this.sampleFullPercent.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.sampleFullPercent.Offline = false;
            this.sampleFullPercent.WordWrap = false;
            // 
            // pumpPictureBox
            // 
            this.pumpPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.pumpPictureBox, "pumpPictureBox");
            this.pumpPictureBox.Name = "pumpPictureBox";
            this.pumpPictureBox.TabStop = false;
            this.pumpPictureBox.Click += new System.EventHandler(this.VistaPump_Click);
            // 
            // samplePressureDetail
            // 
            this.samplePressureDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.samplePressureDetail, "samplePressureDetail");
            this.samplePressureDetail.Name = "samplePressureDetail";
            this.samplePressureDetail.TabStop = false;
            this.samplePressureDetail.Click += new System.EventHandler(this.samplePressureDetail_Click);
            // 
            // columnLeakDetectState
            // 
            this.columnLeakDetectState.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.columnLeakDetectState, "columnLeakDetectState");
            this.columnLeakDetectState.Name = "columnLeakDetectState";
            this.columnLeakDetectState.TabStop = false;
            // 
            // upperSampleLeakDetectState
            // 
            this.upperSampleLeakDetectState.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.upperSampleLeakDetectState, "upperSampleLeakDetectState");
            this.upperSampleLeakDetectState.Name = "upperSampleLeakDetectState";
            this.upperSampleLeakDetectState.TabStop = false;
            // 
            // consoleLabel10
            // 
            this.consoleLabel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel10.ConsoleBackStyle = ElveZa.BackgroundStyleType.Debug;
            this.consoleLabel10.ConsoleFontStyle = ElveZa.FontStyleType.SmallLabel;
            this.consoleLabel10.DecimalPlaces = -1;
            this.consoleLabel10.Exclusive = false;
            resources.ApplyResources(this.consoleLabel10, "consoleLabel10");
            this.consoleLabel10.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel10.Name = "consoleLabel10";
            this.consoleLabel10.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.consoleLabel10.Offline = false;
            this.consoleLabel10.WordWrap = false;
            // 
            // samplePressure
            // 
            this.samplePressure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.samplePressure.ConsoleBackStyle = ElveZa.BackgroundStyleType.Data;
            this.samplePressure.ConsoleFontStyle = ElveZa.FontStyleType.SmallBigValue;
            this.samplePressure.DecimalPlaces = -1;
            this.samplePressure.Exclusive = false;
            resources.ApplyResources(this.samplePressure, "samplePressure");
            this.samplePressure.ForeColor = System.Drawing.Color.Navy;
            this.samplePressure.Name = "samplePressure";
            this.samplePressure.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.samplePressure.Offline = false;
            this.samplePressure.WordWrap = false;
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label23.ConsoleBackStyle = ElveZa.BackgroundStyleType.Debug;
            this.label23.ConsoleFontStyle = ElveZa.FontStyleType.DataLabel;
            this.label23.DecimalPlaces = -1;
            this.label23.Exclusive = false;
            resources.ApplyResources(this.label23, "label23");
            this.label23.ForeColor = System.Drawing.Color.Black;
            this.label23.Name = "label23";
            this.label23.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.label23.Offline = false;
            this.label23.WordWrap = false;
            // 
            // sampleSyringeHomeLED
            // 
            resources.ApplyResources(this.sampleSyringeHomeLED, "sampleSyringeHomeLED");
            this.sampleSyringeHomeLED.Mode = ElveZa.LED.Mode.Red;
            this.sampleSyringeHomeLED.Name = "sampleSyringeHomeLED";
            // 
            // injectionValveState
            // 
            this.injectionValveState.BackColor = System.Drawing.Color.Honeydew;
            this.injectionValveState.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gritty;
            this.injectionValveState.ConsoleFontStyle = ElveZa.FontStyleType.BigValue;
            this.injectionValveState.Cursor = System.Windows.Forms.Cursors.Hand;
            this.injectionValveState.DecimalPlaces = -1;
            this.injectionValveState.Exclusive = false;
            resources.ApplyResources(this.injectionValveState, "injectionValveState");
            this.injectionValveState.ForeColor = System.Drawing.Color.Blue;
            this.injectionValveState.Name = "injectionValveState";
            this.injectionValveState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.injectionValveState.Offline = false;
            this.injectionValveState.WordWrap = false;
            this.injectionValveState.Click += new System.EventHandler(this.injectionValveState_Click);
            // 
            // sampleSyringeValveState
            // 
            this.sampleSyringeValveState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.sampleSyringeValveState.ConsoleBackStyle = ElveZa.BackgroundStyleType.Data;
            this.sampleSyringeValveState.ConsoleFontStyle = ElveZa.FontStyleType.BigValue;
            this.sampleSyringeValveState.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sampleSyringeValveState.DecimalPlaces = -1;
            this.sampleSyringeValveState.Exclusive = false;
            resources.ApplyResources(this.sampleSyringeValveState, "sampleSyringeValveState");
            this.sampleSyringeValveState.ForeColor = System.Drawing.Color.Blue;
            this.sampleSyringeValveState.Name = "sampleSyringeValveState";
            this.sampleSyringeValveState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.sampleSyringeValveState.Offline = false;
            this.sampleSyringeValveState.WordWrap = false;
            this.sampleSyringeValveState.Click += new System.EventHandler(this.sampleSyringeValveState_Click);
            // 
            // doorOpenState
            // 
            this.doorOpenState.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.doorOpenState, "doorOpenState");
            this.doorOpenState.Name = "doorOpenState";
            this.doorOpenState.TabStop = false;
            // 
            // sampleOverTempState
            // 
            this.sampleOverTempState.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.sampleOverTempState, "sampleOverTempState");
            this.sampleOverTempState.Name = "sampleOverTempState";
            this.sampleOverTempState.TabStop = false;
            // 
            // chamberLight
            // 
            this.chamberLight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.chamberLight.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.chamberLight, "chamberLight");
            this.chamberLight.Name = "chamberLight";
            this.chamberLight.TabStop = false;
            this.chamberLight.Click += new System.EventHandler(this.chamberLight_Click);
            // 
            // label24
            // 
            this.label24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label24.ConsoleBackStyle = ElveZa.BackgroundStyleType.Debug;
            this.label24.ConsoleFontStyle = ElveZa.FontStyleType.SmallLabel;
            this.label24.DecimalPlaces = -1;
            this.label24.Exclusive = false;
            resources.ApplyResources(this.label24, "label24");
            this.label24.ForeColor = System.Drawing.Color.Navy;
            this.label24.Name = "label24";
            this.label24.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.label24.Offline = false;
            this.label24.WordWrap = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Debug;
            this.label2.ConsoleFontStyle = ElveZa.FontStyleType.SmallLabel;
            this.label2.DecimalPlaces = -1;
            this.label2.Exclusive = false;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Name = "label2";
            this.label2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.label2.Offline = false;
            this.label2.WordWrap = false;
            // 
            // label40
            // 
            this.label40.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label40.ConsoleBackStyle = ElveZa.BackgroundStyleType.Debug;
            this.label40.ConsoleFontStyle = ElveZa.FontStyleType.SmallLabel;
            this.label40.DecimalPlaces = -1;
            this.label40.Exclusive = false;
            resources.ApplyResources(this.label40, "label40");
            this.label40.ForeColor = System.Drawing.Color.Navy;
            this.label40.Name = "label40";
            this.label40.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.label40.Offline = false;
            this.label40.WordWrap = false;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Debug;
            this.label4.ConsoleFontStyle = ElveZa.FontStyleType.SmallLabel;
            this.label4.DecimalPlaces = -1;
            this.label4.Exclusive = false;
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.Navy;
            this.label4.Name = "label4";
            this.label4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.label4.Offline = false;
            this.label4.WordWrap = false;
            // 
            // aspiratePumpLabel
            // 
            this.aspiratePumpLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.aspiratePumpLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Debug;
            this.aspiratePumpLabel.ConsoleFontStyle = ElveZa.FontStyleType.SmallLabel;
            this.aspiratePumpLabel.DecimalPlaces = -1;
            this.aspiratePumpLabel.Exclusive = false;
            resources.ApplyResources(this.aspiratePumpLabel, "aspiratePumpLabel");
            this.aspiratePumpLabel.ForeColor = System.Drawing.Color.Navy;
            this.aspiratePumpLabel.Name = "aspiratePumpLabel";
            this.aspiratePumpLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.aspiratePumpLabel.Offline = false;
            this.aspiratePumpLabel.WordWrap = false;
            // 
            // label43
            // 
            this.label43.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.label43.ConsoleBackStyle = ElveZa.BackgroundStyleType.Data;
            this.label43.ConsoleFontStyle = ElveZa.FontStyleType.SmallBigValue;
            this.label43.DecimalPlaces = -1;
            this.label43.Exclusive = false;
            resources.ApplyResources(this.label43, "label43");
            this.label43.ForeColor = System.Drawing.Color.Navy;
            this.label43.Name = "label43";
            this.label43.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.label43.Offline = false;
            this.label43.WordWrap = false;
            // 
            // sampleHeaterPowerPercent
            // 
            this.sampleHeaterPowerPercent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.sampleHeaterPowerPercent.ConsoleBackStyle = ElveZa.BackgroundStyleType.Data;
            this.sampleHeaterPowerPercent.ConsoleFontStyle = ElveZa.FontStyleType.SmallBigValue;
            this.sampleHeaterPowerPercent.Cursor = System.Windows.Forms.Cursors.Default;
            this.sampleHeaterPowerPercent.DecimalPlaces = -1;
            this.sampleHeaterPowerPercent.Exclusive = false;
            resources.ApplyResources(this.sampleHeaterPowerPercent, "sampleHeaterPowerPercent");
            this.sampleHeaterPowerPercent.ForeColor = System.Drawing.Color.Navy;
            this.sampleHeaterPowerPercent.Name = "sampleHeaterPowerPercent";
            this.sampleHeaterPowerPercent.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.sampleHeaterPowerPercent.Offline = false;
            this.sampleHeaterPowerPercent.WordWrap = false;
            // 
            // consoleLabel3
            // 
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Data;
            this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.SmallBigValue;
            this.consoleLabel3.DecimalPlaces = -1;
            this.consoleLabel3.Exclusive = false;
            resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
            this.consoleLabel3.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel3.Name = "consoleLabel3";
            this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.consoleLabel3.Offline = false;
            this.consoleLabel3.WordWrap = false;
            // 
            // ambientTemp
            // 
            this.ambientTemp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.ambientTemp.ConsoleBackStyle = ElveZa.BackgroundStyleType.Data;
            this.ambientTemp.ConsoleFontStyle = ElveZa.FontStyleType.SmallBigValue;
            this.ambientTemp.DecimalPlaces = 1;
            this.ambientTemp.Exclusive = false;
            resources.ApplyResources(this.ambientTemp, "ambientTemp");
            this.ambientTemp.ForeColor = System.Drawing.Color.Navy;
            this.ambientTemp.Name = "ambientTemp";
            this.ambientTemp.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.ambientTemp.Offline = false;
            this.ambientTemp.WordWrap = false;
            // 
            // sampleTemp
            // 
            this.sampleTemp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.sampleTemp.ConsoleBackStyle = ElveZa.BackgroundStyleType.Data;
            this.sampleTemp.ConsoleFontStyle = ElveZa.FontStyleType.SmallBigValue;
            this.sampleTemp.DecimalPlaces = 1;
            this.sampleTemp.Exclusive = false;
            resources.ApplyResources(this.sampleTemp, "sampleTemp");
            this.sampleTemp.ForeColor = System.Drawing.Color.Navy;
            this.sampleTemp.Name = "sampleTemp";
            this.sampleTemp.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.sampleTemp.Offline = false;
            this.sampleTemp.WordWrap = false;
            // 
            // sampleTempSetPoint
            // 
            this.sampleTempSetPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.sampleTempSetPoint.ConsoleBackStyle = ElveZa.BackgroundStyleType.Data;
            this.sampleTempSetPoint.ConsoleFontStyle = ElveZa.FontStyleType.BigValue;
            this.sampleTempSetPoint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sampleTempSetPoint.DecimalPlaces = 1;
            this.sampleTempSetPoint.Exclusive = false;
            resources.ApplyResources(this.sampleTempSetPoint, "sampleTempSetPoint");
            this.sampleTempSetPoint.ForeColor = System.Drawing.Color.Blue;
            this.sampleTempSetPoint.Name = "sampleTempSetPoint";
            this.sampleTempSetPoint.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.sampleTempSetPoint.Offline = false;
            this.sampleTempSetPoint.WordWrap = false;
            this.sampleTempSetPoint.Click += new System.EventHandler(this.sampleTemp_Click);
            // 
            // consoleLabel4
            // 
            this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Debug;
            this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.SmallLabel;
            this.consoleLabel4.DecimalPlaces = -1;
            this.consoleLabel4.Exclusive = false;
            resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
            this.consoleLabel4.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel4.Name = "consoleLabel4";
            this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.consoleLabel4.Offline = false;
            this.consoleLabel4.WordWrap = false;
            // 
            // consoleLabel5
            // 
            this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel5.ConsoleBackStyle = ElveZa.BackgroundStyleType.Debug;
            this.consoleLabel5.ConsoleFontStyle = ElveZa.FontStyleType.SmallLabel;
            this.consoleLabel5.DecimalPlaces = -1;
            this.consoleLabel5.Exclusive = false;
            resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
            this.consoleLabel5.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel5.Name = "consoleLabel5";
            this.consoleLabel5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.consoleLabel5.Offline = false;
            this.consoleLabel5.WordWrap = false;
            // 
            // wasteLabel
            // 
            this.wasteLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.wasteLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Debug;
            this.wasteLabel.ConsoleFontStyle = ElveZa.FontStyleType.SmallLabel;
            this.wasteLabel.DecimalPlaces = -1;
            this.wasteLabel.Exclusive = false;
            resources.ApplyResources(this.wasteLabel, "wasteLabel");
            this.wasteLabel.ForeColor = System.Drawing.Color.Navy;
            this.wasteLabel.Name = "wasteLabel";
            this.wasteLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.wasteLabel.Offline = false;
            this.wasteLabel.WordWrap = false;
            // 
            // purgeWashName
            // 
            this.purgeWashName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.purgeWashName.ConsoleBackStyle = ElveZa.BackgroundStyleType.Data;
            this.purgeWashName.ConsoleFontStyle = ElveZa.FontStyleType.SmallBigValue;
            this.purgeWashName.DecimalPlaces = 0;
            this.purgeWashName.Exclusive = false;
            resources.ApplyResources(this.purgeWashName, "purgeWashName");
            this.purgeWashName.ForeColor = System.Drawing.Color.Navy;
            this.purgeWashName.Name = "purgeWashName";
            this.purgeWashName.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.purgeWashName.Offline = false;
            this.purgeWashName.WordWrap = false;
            // 
            // weakWashName
            // 
            this.weakWashName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.weakWashName.ConsoleBackStyle = ElveZa.BackgroundStyleType.Data;
            this.weakWashName.ConsoleFontStyle = ElveZa.FontStyleType.SmallBigValue;
            this.weakWashName.DecimalPlaces = -1;
            this.weakWashName.Exclusive = false;
            resources.ApplyResources(this.weakWashName, "weakWashName");
            this.weakWashName.ForeColor = System.Drawing.Color.Navy;
            this.weakWashName.Name = "weakWashName";
            this.weakWashName.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.weakWashName.Offline = false;
            this.weakWashName.WordWrap = false;
            // 
            // consoleLabel6
            // 
            this.consoleLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel6.ConsoleBackStyle = ElveZa.BackgroundStyleType.Debug;
            this.consoleLabel6.ConsoleFontStyle = ElveZa.FontStyleType.SmallLabel;
            this.consoleLabel6.DecimalPlaces = -1;
            this.consoleLabel6.Exclusive = false;
            resources.ApplyResources(this.consoleLabel6, "consoleLabel6");
            this.consoleLabel6.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel6.Name = "consoleLabel6";
            this.consoleLabel6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.consoleLabel6.Offline = false;
            this.consoleLabel6.WordWrap = false;
            // 
            // powerSupplyDetail
            // 
            this.powerSupplyDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.powerSupplyDetail, "powerSupplyDetail");
            this.powerSupplyDetail.Name = "powerSupplyDetail";
            this.powerSupplyDetail.TabStop = false;
            this.powerSupplyDetail.Click += new System.EventHandler(this.powerSupplyDetail_Click);
            // 
            // powerSupplyState
            // 
            resources.ApplyResources(this.powerSupplyState, "powerSupplyState");
            this.powerSupplyState.Name = "powerSupplyState";
            this.powerSupplyState.TabStop = false;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.label3.ConsoleBackStyle = ElveZa.BackgroundStyleType.DataUnits;
            this.label3.ConsoleFontStyle = ElveZa.FontStyleType.DataLabel;
            this.label3.DecimalPlaces = -1;
            this.label3.Exclusive = false;
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Name = "label3";
            this.label3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.label3.Offline = false;
            this.label3.WordWrap = false;
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Debug;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.MainMenu;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Debug;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.MainMenu;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.WordWrap = false;
            // 
            // statusLed
            // 
            resources.ApplyResources(this.statusLed, "statusLed");
            this.statusLed.Mode = ElveZa.LED.Mode.Red;
            this.statusLed.Name = "statusLed";
            this.statusLed.TabStop = false;
            // 
            // powerLed
            // 
            resources.ApplyResources(this.powerLed, "powerLed");
            this.powerLed.Mode = ElveZa.LED.Mode.Red;
            this.powerLed.Name = "powerLed";
            // 
            // ledPanel
            // 
            resources.ApplyResources(this.ledPanel, "ledPanel");
            this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Debug;
            this.ledPanel.ConsoleFontStyle = ElveZa.FontStyleType.MainMenu;
            this.ledPanel.Controls.Add(this.consoleLabel1);
            this.ledPanel.Controls.Add(this.consoleLabel2);
            this.ledPanel.Controls.Add(this.statusLed);
            this.ledPanel.Controls.Add(this.powerLed);
            this.ledPanel.Exclusive = false;
            this.ledPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ledPanel.Name = "ledPanel";
            this.ledPanel.Offline = false;
            this.ledPanel.RoundedCorners = true;
            // 
            // rFTNSchematicForm
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.ledPanel);
            this.Controls.Add(this.schematicPanel);
            this.ForeColor = System.Drawing.Color.Navy;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "rFTNSchematicForm";
            this.Deactivate += new System.EventHandler(this.SMSchematicForm_Deactivate);
            this.Activated += new System.EventHandler(this.SMSchematicForm_Activated);
            this.Resize += new System.EventHandler(this.rFTNSchematicForm_Resize);
            this.schematicPanel.ResumeLayout(false);
            this.schematicPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aspiratePumpState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.washPumpState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnSelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowerSampleLeakDetectState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pumpLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDegLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleDegLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleTempBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.injValvePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnSerialNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssvPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnTempSetPoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label42)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eCordPresentLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnHeaterPowerPercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ecordLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDoorOpenState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.preheaterTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.preheater)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loopSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleFullPercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pumpPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.samplePressureDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnLeakDetectState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upperSampleLeakDetectState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.samplePressure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleSyringeHomeLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.injectionValveState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleSyringeValveState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doorOpenState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleOverTempState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chamberLight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label40)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aspiratePumpLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label43)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleHeaterPowerPercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ambientTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleTempSetPoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wasteLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.purgeWashName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.weakWashName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerSupplyDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerSupplyState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
            this.ledPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// Display handler for one status update. It sets Offline, refreshes the LEDs and toolbar
        /// state, then fills every label and image from named child elements of the XML root.
        /// Visibility of optional sections follows the flags stored by the last fetch. Any missing
        /// element or failed parse throws into the catch, which logs it and leaves the remaining
        /// controls showing their previous values.
        /// </summary>
        private void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
        {
            try
            {
                // Offline is updated on every call, including calls where no status XML was
                // delivered.
                Offline = !InstrumentGlobals<Remote.IRemoteSM>.IsOnline(InstrumentID);

                // When no status string is delivered, only the LEDs are refreshed, with a null
                // document, and every other control keeps its last value.
                if (oStatusXml != null)
                {
                    string statusXml = (string)oStatusXml;
                    XmlDocument doc = new XmlDocument();
                    // LoadXml throws on malformed text. The catch then skips the rest of the
                    // update, and autosamplerRoot keeps the previous document.
                    doc.LoadXml(statusXml);                    
                    this.autosamplerRoot = doc.DocumentElement;                    

                    topForm.SetLeds(this, doc, powerLed, statusLed);

                    // Image index 1 is shown while this instrument is held exclusively and index 0
                    // otherwise.
                    toolbar.SetButtonImage(ConsoleToolBar.ToolButton.ActivateSchematic, InstrumentGlobals<Remote.IRemoteSM>.IsExclusive(InstrumentID) ? 1 : 0);
                    // True when the State element's text matches the localized initializing entry
                    // of the system-state enumeration.
                    bool INITIALIZING = autosamplerRoot["State"].InnerText == Resources.GetICSEnumeration("tSystemState", "SystemStateInitializing_0");
                    // Decides the activate button's state and the form's Exclusive flag. Exclusive
                    // but not interactive disables the button. Otherwise, if the XML says
                    // IsExclusive is true, Exclusive becomes the inverse of the instrument's
                    // exclusive state, and the button is enabled only when the instrument is
                    // exclusive and not initializing. For example, exclusive, interactive, XML
                    // "true" and not initializing gives Exclusive false with the button enabled.
                    // If the XML says false, Exclusive is true and the button is enabled unless
                    // the instrument is initializing.
                    if (InstrumentGlobals<Remote.IRemoteSM>.IsExclusive(InstrumentID) && !this._IsInteractive)
                    {
                        toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic, false);
                    }
                    else
                    {
                        if (autosamplerRoot["IsExclusive"].InnerText == "true")
                        {
                            Exclusive = !InstrumentGlobals<Remote.IRemoteSM>.IsExclusive(InstrumentID);
                            toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic, !INITIALIZING && InstrumentGlobals<Remote.IRemoteSM>.IsExclusive(InstrumentID));
                        }
                        else
                        {
                            Exclusive = true;
                            toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic, !INITIALIZING);
                        }
                    }
                    // The base schematic is re-chosen on every update, so a change in the vapor
                    // control flag takes effect on the next status.
                    this.pictureBox1.Image = _HasVaporControl ? this.schematicVaporControlBm : this.schematicNoVaporControlBm;

                    // Set Column Module and Cooler package picture
                    if (this._HasColumnModule)
                    {
                        // Only two valve types are handled. With a column module and any other
                        // valve type, pictureBox2 and the column selection label keep whatever the
                        // previous update set.
                        if (this._ColumnManagerValveType == Remote.ServerLibEnum.ColumnModuleValveType.NO_COLUMN_VALVE)
                        {
                            this.pictureBox2.Image = this.columnModuleNoValveBm;
                            this.columnSelection.Visible = false;
                        }
                        else if (this._ColumnManagerValveType == Remote.ServerLibEnum.ColumnModuleValveType.SMART_COLUMN_VALVE)
                        {
                            this.pictureBox2.Image = this.columnModuleWithValveBm;
                            // Shows the localized "Column" text followed directly by the selection
                            // from the XML.
                            this.columnSelection.Text = Resources.GetString("Column") + autosamplerRoot["ColumnSelection"].InnerText;
                            this.columnSelection.Visible = true;
                        }
                    }
                    else
                        this.pictureBox2.Image = this.noColumnModuleBm;

                    //If no column module is installed we should not display any of the column related items
                    this.columnLabel.Visible = this._HasColumnModule;
                    // These are hidden, not skipped. Their text is still written below even when
                    // no column module is present.
                    this.columnDegLabel.Visible = this._HasColumnModule;
                    this.columnTemp.Visible = this._HasColumnModule;
                    this.columnTempSetPoint.Visible = this._HasColumnModule;
                    this.columnHeaterPowerPercent.Visible = this._HasColumnModule;
                    this.label42.Visible = this._HasColumnModule;
                    
                    // The column door image is updated below on every status, whatever this
                    // visibility is.
                    this.columnDoorOpenState.Visible = this._HasColumnModule;

                    // Goes through Text rather than TruncatedText, as ambientTemp, sampleTemp and
                    // preheaterTemp do.
                    this.columnTemp.Text = autosamplerRoot["ColumnTemperatureDegC"].InnerText;
                    string columnState = autosamplerRoot["ColumnTempState"].InnerText;
                    // When ColumnTempState equals the enumeration's Off entry, the localized Off
                    // word is shown; otherwise the numeric set point is shown. columnTemp_Click
                    // later reads this label back and passes its text to SetTemperature.
                    if (columnState == Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B"))
                        columnState = Resources.GetString("SM_MixedCase_Off");
                    else
                        columnState = autosamplerRoot["ColumnTempSetPointDegC"].InnerText;
                    this.columnTempSetPoint.TruncatedText = columnState;
                    this.columnHeaterPowerPercent.TruncatedText = autosamplerRoot["ColumnPercentPower"].InnerText;

                    // An empty serial number hides the label and clears it. Otherwise the label
                    // shows the localized prefix followed by the number.
                    string ecordSerialNumber = autosamplerRoot["SmartColumnSerialNumber"].InnerText;
                    if (ecordSerialNumber.Length > 0)
                    {
                        this.columnSerialNumber.Visible = true;
                        this.columnSerialNumber.TruncatedText = Resources.GetString("SM_SchematicForm_SN") + ecordSerialNumber;
                    }
                    else
                    {
                        this.columnSerialNumber.Visible = false;
                        this.columnSerialNumber.TruncatedText = "";
                    }

                    //If no preheater is installed we should not display any of the preheater related items.
                    this.preheater.Visible = this._HasPreheater;
                    this.preheaterTemp.Visible = this._HasPreheater;
                    this.consoleLabel8.Visible = this._HasPreheater;
                    // The preheater reading is written every time. The title label is set to empty
                    // text when no preheater is present.
                    this.preheaterTemp.Text = autosamplerRoot["ColumnPreheaterTemperatureDegC"].InnerText;
                    this.preheater.Text = this._HasPreheater ? Resources.GetString("SMSchematicForm_ActivePreheater") : "";

                    //If no sample heater/cooler package is installed we should not display any of the sample temperature related items.
                    this.sampleTemp.Visible = this._HasSampleHeaterCooler;
                    this.sampleTempBox.Visible = this._HasSampleHeaterCooler;
                    this.sampleTempSetPoint.Visible = this._HasSampleHeaterCooler;
                    this.sampleHeaterPowerPercent.Visible = this._HasSampleHeaterCooler;
                    this.label43.Visible = this._HasSampleHeaterCooler;
                    this.sampleOverTempState.Visible = this._HasSampleHeaterCooler;
                    this.sampleDegLabel.Visible = this._HasSampleHeaterCooler;

                    // Same pattern as the column block. The set point label shows Off or the
                    // numeric set point, and sampleTemp_Click reads it back.
                    this.sampleTemp.Text = autosamplerRoot["SampleTemperatureDegC"].InnerText;
                    string sampleState = autosamplerRoot["SampleTempState"].InnerText;
                    if (sampleState == Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B"))
                        sampleState = Resources.GetString("SM_MixedCase_Off");
                    else
                        sampleState = autosamplerRoot["SampleTempSetPointDegC"].InnerText;
                    this.sampleTempSetPoint.TruncatedText = sampleState;
                    this.sampleHeaterPowerPercent.TruncatedText = autosamplerRoot["SampleHeaterPercentPower"].InnerText;
                    // The over-temperature image shows the error bitmap only when the sensor text
                    // is exactly "true".
                    this.sampleOverTempState.Image = autosamplerRoot["SampleOverTempSensor"].InnerText == "true" ? this.overTempErrorBm : this.overTempOkBm;

                    //If no pressure xducer is installed we should not display any of the pressure related items
                    this.samplePressure.Visible = this._HasPressureXDucer;
                    this.samplePressureDetail.Visible = this._HasPressureXDucer;
                    // The psi reading is passed through Globals.LocalizePressure and followed by a
                    // space and the current unit name. It is written even when the pressure
                    // transducer is hidden.
                    this.samplePressure.TruncatedText = Globals.LocalizePressure(autosamplerRoot["SamplePressurePsi"].InnerText) + " " + Globals.PressureUnits;

                    // Plain copies from the XML. TruncatedText is used for these labels, and Text
                    // for the temperatures.
                    this.weakWashName.TruncatedText = autosamplerRoot["WeakWashName"].InnerText;
                    this.purgeWashName.TruncatedText = autosamplerRoot["PurgeWashName"].InnerText;
                    this.loopSize.TruncatedText = autosamplerRoot["LoopSizeUl"].InnerText;
                    this.ambientTemp.Text = autosamplerRoot["AmbientTemperatureDegC"].InnerText;
                    this.sampleLocation.TruncatedText = autosamplerRoot["SampleLocation"].InnerText;
                    this.sampleFullPercent.TruncatedText = autosamplerRoot["SampleSyrPercentFull"].InnerText;
                    this.sampleSyringeValveState.TruncatedText = autosamplerRoot["SampleSyrValveState"].InnerText;
                    // Exactly three valve states have images. Any other text leaves the picture
                    // from the previous update in place.
                    if (sampleSyringeValveState.TruncatedText == Resources.GetICSEnumeration("tSampleSyrValveState", "SampleSyrValveState_1"))  //ssvValveFill
                        ssvPictureBox.Image = ssvValveFillBm;
                    else if (sampleSyringeValveState.TruncatedText == Resources.GetICSEnumeration("tSampleSyrValveState", "SampleSyrValveState_2"))  //ssvValveBypass
                        ssvPictureBox.Image = ssvValveBypassBm;
                    else if (sampleSyringeValveState.TruncatedText == Resources.GetICSEnumeration("tSampleSyrValveState", "SampleSyrValveState_3"))  //ssvValveNeedle
                        ssvPictureBox.Image = ssvValveNeedleBm;
                    this.injectionValveState.TruncatedText = autosamplerRoot["InjectionValveState"].InnerText;
                    // Only load and inject have images. Any other state leaves the previous
                    // picture.
                    if (injectionValveState.TruncatedText == Resources.GetICSEnumeration("tInjectionValveState", "InjectionValveLoad_2"))  //injectValveLoad
                        injValvePictureBox.Image = injectValveLoadBm;
                    else if (injectionValveState.TruncatedText == Resources.GetICSEnumeration("tInjectionValveState", "InjectionValveInject_3"))  //injectValveInject
                        injValvePictureBox.Image = injectValveInjectBm;

                    // The home LED is green when the home sensor text is "true" and red for
                    // anything else.
                    sampleSyringeHomeLED.Mode = autosamplerRoot["SampleSyrHomeSensor"].InnerText == "true" ? LED.Mode.Green : LED.Mode.Red;

                    // The column identification LED and its label appear only for the _COLD_VALVE
                    // column module type.
                    this.eCordPresentLED.Visible = this._ColumnManagerType == Remote.ServerLibEnum.ColumnModuleType._COLD_VALVE;
                    this.ecordLabel.Visible = this._ColumnManagerType == Remote.ServerLibEnum.ColumnModuleType._COLD_VALVE;
                    this.eCordPresentLED.Mode = autosamplerRoot["HasSmartColumn"].InnerText == "true" ? LED.Mode.Green : LED.Mode.Red;
                    // Maps HasSmartColumn's integer value to an LED color: new or recognized gives
                    // green, interrogating gives yellow, no column gives red, and anything else
                    // gives Off. The text must parse as an integer, since Convert.ToInt32 throws
                    // on anything else and the catch then ends this update.
                    switch (Convert.ToInt32(autosamplerRoot["HasSmartColumn"].InnerText))
                    {
                        case (int)Remote.ServerLibEnum.ECordStates.NEW_COLUMN:
                        case (int)Remote.ServerLibEnum.ECordStates.RECOGNIZED_COLUMN:
                            this.eCordPresentLED.Mode = LED.Mode.Green;
                            break;
                        case (int)Remote.ServerLibEnum.ECordStates.INTERROGATING_COLUMN:
                            this.eCordPresentLED.Mode = LED.Mode.Yellow;
                            break;
                        case (int)Remote.ServerLibEnum.ECordStates.NO_COLUMN:
                            this.eCordPresentLED.Mode = LED.Mode.Red;
                            break;
                        default:
                            this.eCordPresentLED.Mode = LED.Mode.Off;
                            break;
                    }
                    // Both door images share the same open and closed bitmaps, and the chamber
                    // light swaps between its on and off bitmaps. Each test is against the exact
                    // text "true".
                    this.doorOpenState.Image = autosamplerRoot["IsDoorOpen"].InnerText == "true" ? this.doorOpenBm : this.doorClosedBm;
                    this.columnDoorOpenState.Image = autosamplerRoot["IsColumnHeaterDoorOpen"].InnerText == "true" ? this.doorOpenBm : this.doorClosedBm;
                    this.chamberLight.Image = autosamplerRoot["IsChamberLightOn"].InnerText == "true" ? this.lightOnBm : this.lightOffBm;
                    string lowerLeakStatus = autosamplerRoot["SampleLowerLeakDetectState"].InnerText;
                    string upperLeakStatus = autosamplerRoot["SampleUpperLeakDetectState"].InnerText;

                    string lowerLeakDetectConfig = autosamplerRoot["SampleLowerLeakDetectConfig"].InnerText;
                    string upperLeakDetectConfig = autosamplerRoot["SampleUpperLeakDetectConfig"].InnerText;

                    // A detector counts as present when its state matches neither
                    // LeakDetectorState_3 nor LeakDetectorState_4. It shows a leak when the state
                    // matches LeakDetectorState_1, and it is disabled when its config matches
                    // LeakDetectorConfig_1.
                    bool isLowerLeakPresent = (lowerLeakStatus != Resources.GetICSEnumeration("tLeakDetectorState", "LeakDetectorState_3")) && (lowerLeakStatus != Resources.GetICSEnumeration("tLeakDetectorState", "LeakDetectorState_4"));
                    bool isUpperLeakPresent = (upperLeakStatus != Resources.GetICSEnumeration("tLeakDetectorState", "LeakDetectorState_3")) && (upperLeakStatus != Resources.GetICSEnumeration("tLeakDetectorState", "LeakDetectorState_4"));
                    bool leakDetectedLowerColumn = lowerLeakStatus == Resources.GetICSEnumeration("tLeakDetectorState", "LeakDetectorState_1");
                    bool leakDetectedUpperColumn = upperLeakStatus == Resources.GetICSEnumeration("tLeakDetectorState", "LeakDetectorState_1");
                    bool disabledDualSampleLeakDetector = lowerLeakDetectConfig == Resources.GetICSEnumeration("tLeakDetectorConfig", "LeakDetectorConfig_1");
                    bool disabledColumnLeakDetector = upperLeakDetectConfig == Resources.GetICSEnumeration("tLeakDetectorConfig", "LeakDetectorConfig_1");

                    // Image priority is disabled, then leak, then OK. Visibility is set
                    // separately, so a detector that is disabled but present still appears,
                    // showing the disabled image.
                    if (disabledDualSampleLeakDetector)
                        this.lowerSampleLeakDetectState.Image = this.leakSensorDisabledBm;
                    else if (leakDetectedLowerColumn)
                        this.lowerSampleLeakDetectState.Image = this.leakSensorLeakDetectedBm;
                    else                                                           
                        this.lowerSampleLeakDetectState.Image = this.leakSensorOkBm;             
                    this.lowerSampleLeakDetectState.Visible = isLowerLeakPresent;

                    if (disabledColumnLeakDetector)
                        this.upperSampleLeakDetectState.Image = this.leakSensorDisabledBm;
                    else if (leakDetectedUpperColumn)
                        this.upperSampleLeakDetectState.Image = this.leakSensorLeakDetectedBm;
                    else
                        this.upperSampleLeakDetectState.Image = this.leakSensorOkBm;
                    this.upperSampleLeakDetectState.Visible = isUpperLeakPresent;

                    // The column leak detector is read only for the _COLD_VALVE module type. For
                    // other types it is hidden, and its two XML elements are not read at all.
                    if (this._ColumnManagerType == Remote.ServerLibEnum.ColumnModuleType._COLD_VALVE) //eCord
                    {
                        string ecordLeakStatus = autosamplerRoot["ColLeakDetectState"].InnerText;
                        string ecordLeakDetectConfig = autosamplerRoot["ColLeakDetectConfig"].InnerText;

                        bool isEcordLeakPresent = (ecordLeakStatus != Resources.GetICSEnumeration("tLeakDetectorState", "LeakDetectorState_3")) && (ecordLeakStatus != Resources.GetICSEnumeration("tLeakDetectorState", "LeakDetectorState_4"));
                        bool leakDetectedEcordColumn = ecordLeakStatus == Resources.GetICSEnumeration("tLeakDetectorState", "LeakDetectorState_1");
                        bool disabledEcordLeakDetector = ecordLeakDetectConfig == Resources.GetICSEnumeration("tLeakDetectorConfig", "LeakDetectorConfig_1");

                        if (disabledEcordLeakDetector)
                            this.columnLeakDetectState.Image = this.leakSensorDisabledBm;
                        else if (leakDetectedEcordColumn)
                            this.columnLeakDetectState.Image = this.leakSensorLeakDetectedBm;
                        else
                            this.columnLeakDetectState.Image = this.leakSensorOkBm;
                        this.columnLeakDetectState.Visible = isEcordLeakPresent;
                    }
                    else
                        this.columnLeakDetectState.Visible = false;

                    // solenoidPumpState_Click reads this On or Off text back to preselect the
                    // dialog, so the two must use the same localized strings.
                    this.washPumpState.Text = autosamplerRoot["SolWashPumpOn"].InnerText == "true" ? Resources.GetString("SM_MixedCase_On") : Resources.GetString("SM_MixedCase_Off");

                    //If no aspiratePump is allowed we should not display the aspirate pump label and state
                    this.aspiratePumpLabel.Visible = this._HasVaporControl;
                    // The aspirate pump text is refreshed even while the label is hidden.
                    this.aspiratePumpState.Visible = this._HasVaporControl;
                    this.aspiratePumpState.Text = autosamplerRoot["AspiratePumpOn"].InnerText == "true" ? Resources.GetString("SM_MixedCase_On") : Resources.GetString("SM_MixedCase_Off");
                }
                else
                    topForm.SetLeds(this, null, this.powerLed, this.statusLed);
            }
            catch (Exception ex)
            {
                // Logs any failure in this update. Controls not reached yet keep their previous
                // values until the next status.
                TraceLog.WriteException(ex, "Error in rFTNSchematicForm.realtimeThread_DisplayStatusDataEvent");
            }
        }
       
        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the AddLogEntry dialog modally. Its result is not used.
        /// </summary>
        private void menuItem33_Click(object sender, EventArgs e)
        {
            AddLogEntry dlg = new AddLogEntry();
            dlg.ShowDialog();
        }       

        /// <summary>
        /// Turns off the control, minimize and maximize boxes whenever it runs.
        /// </summary>
        private void SMSchematicForm_Resize(object sender, EventArgs e)
        {			
            ControlBox = false;
            MinimizeBox = false;
            MaximizeBox = false;
        }

        /// <summary>
        /// Opens the column valve dialog only while the instrument reports online, and sends the
        /// chosen position only when OK is pressed. Exceptions, including those from the remote
        /// calls, are logged and swallowed.
        /// </summary>
        private void columnSelectionValve_Click(object sender, EventArgs e)
        {
            try
            {
                if (iRemoterFTN.IsOnLine)
                {
                    ColumnValvePositionForm dlg = new ColumnValvePositionForm(iRemoterFTN);
                    DialogResult result = dlg.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        if (iRemoterFTN != null) iRemoterFTN.SetValvePosition(dlg.valvePosition);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Handles clicks on both pump labels, which share this handler. The sender's Name picks
        /// the pump, and any name other than washPumpState is treated as the aspirate pump. The
        /// dialog's OFF and ON options sit at indexes 0 and 1, so the current state maps directly
        /// to Setting. For example, if the wash label reads On, Setting starts at 1; choosing OFF
        /// then sends SetSolenoidPump(WASHPUMP, false).
        /// </summary>
        private void solenoidPumpState_Click(object sender, EventArgs e)
        {
            ConsoleLabel pumpCB = (ConsoleLabel)sender;
            // A placeholder only; both branches below assign the real pump type.
            Remote.ServerLibEnum.SolenoidPumpType subAssy = Remote.ServerLibEnum.SolenoidPumpType.WASHPUMP;
            string assy = string.Empty;
            int pumpOn;

            if (pumpCB.Name == "washPumpState")
            {
                subAssy = Remote.ServerLibEnum.SolenoidPumpType.WASHPUMP;
                assy = Resources.GetString("SM_WashPump");
                pumpOn = washPumpState.Text == Resources.GetString("SM_MixedCase_On") ? 1 : 0;
            }
            else
            {
                subAssy = Remote.ServerLibEnum.SolenoidPumpType.ASPIRATEPUMP;
                assy = Resources.GetString("SM_AspiratePump");
                pumpOn = aspiratePumpState.Text == Resources.GetString("SM_MixedCase_On") ? 1 : 0;
            }

            RadioParameterForm dlg = new RadioParameterForm(Identity.Info(), "HelpID_InteractiveDisplay");
            dlg.Text = assy;
            dlg.Prompt = Resources.GetString("SM_Pump");
            dlg.Option1 = Resources.GetString("SM_UpperCase_OFF");
            dlg.Option2 = Resources.GetString("SM_UpperCase_ON");
            dlg.Setting = pumpOn;               //current pump state 
            if (dlg.ShowDialog() == DialogResult.OK)
                iRemoterFTN.SetSolenoidPump(subAssy, dlg.Setting == 0 ? false : true);
        }

        /// <summary>
        /// Option order fixes the indexes: 0 is needle, 1 is fill and 2 is bypass. The current
        /// label text preselects an option, and any unrecognized text falls back to index 2. After
        /// OK, the index is mapped to a valve position, and SSV_UNKNOWN is left only for a Setting
        /// outside 0 to 2, in which case nothing is sent.
        /// </summary>
        private void sampleSyringeValveState_Click(object sender, EventArgs e)
        {
            RadioParameterForm dlg = new RadioParameterForm(Identity.Info(), "HelpID_InteractiveDisplay");
            dlg.Text = Resources.GetString("SM_SampleSyringeValve");
            dlg.Prompt = Resources.GetString("SM_ValvePosition");
            dlg.Option1 = Resources.GetString("SM_Needle") + Resources.GetString("SM_SchematicForm_SampSyrToNeedle");
            dlg.Option2 = Resources.GetString("SM_Fill") + Resources.GetString("SM_SchematicForm_SampSyrToWashSol");
            dlg.Option3 = Resources.GetString("SM_Bypass") + Resources.GetString("SM_SchematicForm_WashSolToNeedle");

            if (this.sampleSyringeValveState.Text == Resources.GetString("SM_Needle"))
                dlg.Setting = 0;
            else if (this.sampleSyringeValveState.Text == Resources.GetString("SM_Fill"))
                dlg.Setting = 1;
            else if (this.sampleSyringeValveState.Text == Resources.GetString("SM_Bypass"))
                dlg.Setting = 2;
            else
                dlg.Setting = 2;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Remote.ServerLibEnum.SampleSyringeValvePosition position = Remote.ServerLibEnum.SampleSyringeValvePosition.SSV_UNKNOWN;
                switch (dlg.Setting)
                {
                    case 0:
                        position = Remote.ServerLibEnum.SampleSyringeValvePosition.SAMPLESYRINGE_NEEDLE;
                        break;
                    case 1:
                        position = Remote.ServerLibEnum.SampleSyringeValvePosition.SAMPLESYRINGE_FILL;
                        break;
                    case 2:
                        position = Remote.ServerLibEnum.SampleSyringeValvePosition.SAMPLESYRINGE_BYPASS;
                        break;
                }
                if (position != Remote.ServerLibEnum.SampleSyringeValvePosition.SSV_UNKNOWN)
                    this.iRemoterFTN.SetSampleSyringeValvePosition(position);
            }
        }

        /// <summary>
        /// The load text preselects index 0 and any other text preselects index 1. On OK, index 0
        /// sends the load position and anything else sends inject.
        /// </summary>
        private void injectionValveState_Click(object sender, EventArgs e)
        {
            RadioParameterForm dlg = new RadioParameterForm(Identity.Info(), "HelpID_InteractiveDisplay");
            dlg.Text = Resources.GetString("SM_InjectionValve");
            dlg.Prompt = Resources.GetString("SM_ValvePosition");
            dlg.Option1 = Resources.GetString("SM_Load");
            dlg.Option2 = Resources.GetString("SM_Inject");

            if (this.injectionValveState.Text == Resources.GetString("SM_Load"))
                dlg.Setting = 0;
            else
                dlg.Setting = 1;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.iRemoterFTN.SetInjectValvePosition(dlg.Setting == 0 ? Remote.ServerLibEnum.InjectValvePosition.INJECTVALVE_LOAD : Remote.ServerLibEnum.InjectValvePosition.INJECTVALVE_INJECT);
            }
        }

        private void washFullPercent_Click(object sender, EventArgs e)
        {
            ParameterForm dlg = new ParameterForm(Identity.Info(), "HelpID_InteractiveDisplay");
            dlg.Text = Resources.GetString("SM_WashSyringePosition");
            dlg.Prompt = Resources.GetString("SM_SchematicForm_MoveTo");
            dlg.Units = Resources.GetString("SM_PercentSign");
            dlg.Minimum = 0f;
            dlg.Maximum = 100f;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
            }
        }

        private void sampleFullPercent_Click(object sender, EventArgs e)
        {
            ParameterForm dlg = new ParameterForm(Identity.Info(), "HelpID_InteractiveDisplay");
            dlg.Text = Resources.GetString("SM_SampSyrPosition");
            dlg.Prompt = Resources.GetString("SM_SchematicForm_MoveTo");
            dlg.Setting = this.sampleFullPercent.Text;
            dlg.Units = Resources.GetString("SM_PercentSign");
            dlg.Minimum = 0f;
            dlg.Maximum = 100f;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
            }
        }

        private void sampleSyringeSpeedPercent_Click(object sender, EventArgs e)
        {
            ParameterForm dlg = new ParameterForm();
            dlg.Text = "Sample Syringe Speed";
            dlg.Prompt = "Relative Speed:";
            dlg.Units = "% of full speed";
            dlg.Minimum = 0f;
            dlg.Maximum = 100f;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
            }
        }

        /// <summary>
        /// Edits the column set point, within limits taken from the remote interface and with
        /// OffIsZero set. SetTemperature takes both set points together, so the current sample set
        /// point is re-sent from its label unchanged. If the lowercased entry equals the localized
        /// lowercase off word, it is replaced by the Off value from the gBoolean enumeration, which
        /// is the same value the status XML uses.
        /// </summary>
        private void columnTemp_Click(object sender, EventArgs e)
        {
            ParameterForm dlg = new ParameterForm(Identity.Info(), "HelpID_InteractiveDisplay");
            dlg.OffIsZero = true;
            dlg.Text = Resources.GetString("SM_Temperature");
            dlg.Prompt = Resources.GetString("SM_ColumnTemperaturePrompt");
            dlg.Units = Resources.GetString("SM_DegreeC");
            dlg.Minimum = iRemoterFTN.MinColumnHeaterTemp;
            dlg.Maximum = iRemoterFTN.MaxColumnHeaterTemp;
            string off = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");
            dlg.Setting = this.columnTempSetPoint.Text;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (dlg.Setting.ToLower() == Resources.GetString("SM_LowerCase_off"))
                    dlg.Setting = off;
                iRemoterFTN.SetTemperature(dlg.Setting, this.sampleTempSetPoint.Text);
            }
        }

        /// <summary>
        /// Same flow as columnTemp_Click, but with a fixed range of 4 to 40. The column set point
        /// is re-sent from its label, so only the sample value changes.
        /// </summary>
        private void sampleTemp_Click(object sender, EventArgs e)
        {
            ParameterForm dlg = new ParameterForm(Identity.Info(), "HelpID_InteractiveDisplay");
            dlg.OffIsZero = true;
            dlg.Text = Resources.GetString("SM_Temperature");
            dlg.Prompt = Resources.GetString("SM_SampleTemperaturePrompt");
            dlg.Units = Resources.GetString("SM_DegreeC");
            dlg.Minimum = 4;
            dlg.Maximum = 40;
            string off = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");
            dlg.Setting = this.sampleTempSetPoint.Text;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (dlg.Setting.ToLower() == Resources.GetString("SM_LowerCase_off"))
                    dlg.Setting = off;
                iRemoterFTN.SetTemperature(this.columnTempSetPoint.Text, dlg.Setting);
            }
        }

        private void chamberLight_Click(object sender, EventArgs e)
        {
            RadioParameterForm dlg = new RadioParameterForm(Identity.Info(), "HelpID_InteractiveDisplay");
            dlg.Text = Resources.GetString("SM_SampleChamberLight");
            dlg.Prompt = Resources.GetString("SM_SchematicForm_TurnLight");
            dlg.Option1 = Resources.GetString("SM_MixedCase_Off");
            dlg.Option2 = Resources.GetString("SM_MixedCase_On");
            // The current light state comes from comparing references, so it is on only when the
            // displayed image is the exact lightOnBm object loaded in the constructor.
            dlg.Setting = this.chamberLight.Image == this.lightOnBm ? 1 : 0;
            if (dlg.ShowDialog() == DialogResult.OK)
                iRemoterFTN.SetChamberLight(dlg.Setting == 1 ? true : false);
        }

        /// <summary>
        /// Does something only when the named instrument is present in the remote system. It then
        /// writes two localized names into Globals.showPageParentNode and Globals.showPageForm and
        /// does nothing else here.
        /// </summary>
        private void VistaPump_Click(object sender, EventArgs e)
        {
            if (Globals.Remote.RemoteSystem.HasInstrument("ACQ-rQSM"))
            {
                Globals.showPageParentNode = Resources.GetString("SM_QuaternarySolventManager");
                Globals.showPageForm = Resources.GetString("SM_InteractiveDisplay");
            }
        }

        private void pictureBox1_Click_1(object sender, EventArgs e)
        {

        }

        private void SMSchematicForm_Load(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Fetch handler. statusObject is cleared first, so the out value is null when there is no
        /// remote interface or when the status read throws. The status string is read before the
        /// capability flags, so an exception from a flag read still returns the status but leaves
        /// the later flags at their previous values.
        /// </summary>
        private void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            statusObject = null;

            try
            {
                if (iRemoterFTN != null)
                {
                    string statusXml = InstrumentGlobals<Remote.IRemoteSM>.StatusXml(InstrumentID);
                    statusObject = statusXml;

                    // These flags are stored as plain fields for the display handler, which reads
                    // them when it places the returned status.
                    _IsInteractive = Globals.Remote.RemoteSystem.IsInteractive;
                    _HasVaporControl = iRemoterFTN.HasAspirationPump;
                    _HasColumnModule = iRemoterFTN.HasColumnModule;
                    _ColumnManagerType = iRemoterFTN.ColumnModuleType;
                    _ColumnManagerValveType = iRemoterFTN.ColumnModuleValveType;                   
                    _HasPreheater = iRemoterFTN.HasPreHeater;
                    _HasSampleHeaterCooler = iRemoterFTN.HasSampleHeaterCooler;
                    _HasPressureXDucer = iRemoterFTN.HasPressureXducer;                 
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "Error in rFTNSchematicForm.realtimeThread_RealTimeThreadEvent");
            }
        }
        #region Form Events

        /// <summary>
        /// Runs on every activation. It re-enables status updates, reapplies unit strings, saves
        /// the current help context and installs this form's help ID. The saved context is restored
        /// in SMSchematicForm_Deactivate.
        /// </summary>
        private void SMSchematicForm_Activated(object sender, EventArgs e)
        {
            if (!initialized)
            {
                initialized = true;
            }
            realtimeThread.EnableUpdates = true;

            LocalizePressureUnits();
            SetOtherUnits();
            F1HelpFilter.GetHelpID(ref filename, ref keyword, ref chmfilename);
            F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_InteractiveDisplayHead");
        }

        /// <summary>
        /// Acts only while the remote system is interactive. It then releases interactive mode,
        /// resets the autosampler and shows a warning. The message strings are built on every call,
        /// even when nothing is shown.
        /// </summary>
        private void ReleaseAndReset()
        {
            string msg = string.Format(Resources.GetString("ReturningToNonInteractiveMode"), Resources.GetString("InstrumentName"));
            string titlePrefix = Resources.GetString("InstrumentName") + " " + Resources.GetString("Interactive");
            if (Globals.Remote.RemoteSystem.IsInteractive)
            {
                Globals.Remote.RemoteSystem.ReleaseInteractive();
                iRemoterFTN.ResetAutosampler();
                AcquityMessageBox.Show(msg, titlePrefix, MessageBoxButtons.OK, AcquityMessageBox.MessageType.Warning);   
            }
        }

        /// <summary>
        /// Updates are stopped before interactive mode is released, so status stops arriving before
        /// the reset. Losing focus therefore always leaves interactive mode if it was held.
        /// </summary>
        private void SMSchematicForm_Deactivate(object sender, EventArgs e)
        {
            realtimeThread.EnableUpdates = false;
            ReleaseAndReset();
            F1HelpFilter.SetPreviousHelpID(filename, keyword, chmfilename);
        }

        /// <summary>
        /// Toolbar toggle. When the system is exclusive it calls ReleaseAndReset, which acts only
        /// if the system is also interactive. Otherwise it requests interactive mode.
        /// </summary>
        private void ActivateSchematic_ButtonClick(object sender, EventArgs e)
        {
            if (Globals.Remote.RemoteSystem.IsExclusive)
                ReleaseAndReset();
            else
                Globals.Remote.RemoteSystem.RequestInteractive();
        }

        #endregion
        /// <summary>
        /// Builds a single line from the raw pressure voltage and the zero offset voltage, each
        /// wrapped in localized labels, and shows it in the popup at the cursor.
        /// </summary>
        private void samplePressureDetail_Click(object sender, EventArgs e)
        {
            if (autosamplerRoot == null)
                return;
            ShowDetail(true, 0, Resources.GetString("SM_SchematicForm_RawVoltage") + autosamplerRoot["SamplePressureV"].InnerText + Resources.GetString("SM_SchematicForm_Voltage") + Resources.GetString("SM_SchematicForm_ZeroOffset") + autosamplerRoot["SamplePressureZeroOffsetV"].InnerText + Resources.GetString("SM_SchematicForm_Volts"));
        }

        /// <summary>
        /// Hides any visible popup first, so passing false only hides it. When showing, the popup
        /// is centered on the mouse. For example, a 200 by 60 popup with the mouse at (500, 400) is
        /// placed at (400, 370). The size argument matters only on the very first call, when the
        /// popup is created.
        /// </summary>
        private void ShowDetail(bool doShow, int size, string detail)
        {
            if (this.info == null)
                this.info = new ComponentInfo(true /*wide*/, size);
            if (this.info.Visible)
                this.info.Hide();
            if (doShow)
            {
                Point p = new Point(Control.MousePosition.X, Control.MousePosition.Y);
                //Need to subtract half the Width of the tooltip in the X and half the Height in the Y
                p.Offset(-info.Width / 2, -info.Height / 2);

                info.Location = p;
                info.SetText(detail);
                info.Display(true);
            }
        }

        /// <summary>
        /// Adds a toolbar with stop flow, a separator, activate schematic and return home buttons
        /// to the given form, sized to this form's height at the time of the call. Delegates are
        /// attached to the three real buttons, with return home going to the shared Globals
        /// handler.
        /// </summary>
        public ConsoleToolBar AddToolbar(Form f)
        {
            ConsoleToolBar tool = new ConsoleToolBar(this.Size, new ConsoleToolBar.ToolButton[] 
            {
                ConsoleToolBar.ToolButton.StopFlow, 
                ConsoleToolBar.ToolButton.Separator,                
                ConsoleToolBar.ToolButton.ActivateSchematic,  
                ConsoleToolBar.ToolButton.ReturnHome                                       
            });
            tool.Size = new Size(tool.Width, this.Height);
            f.Controls.Add(tool);

            tool.SetButtonDelegate(ConsoleToolBar.ToolButton.StopFlow, new ConsoleToolBar.ToolButtonDelegate(this.stopFlow_Click));
            tool.SetButtonDelegate(ConsoleToolBar.ToolButton.ReturnHome, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));
            tool.SetButtonDelegate(ConsoleToolBar.ToolButton.ActivateSchematic, new ConsoleToolBar.ToolButtonDelegate(this.ActivateSchematic_ButtonClick));
            return tool;
        }

        /// <summary>
        /// Stop flow is delegated to the static rFTNGlobals.StopPump call.
        /// </summary>
        private void stopFlow_Click(object sender, EventArgs e)
        {
            rFTNGlobals.StopPump();
        }

        /// <summary>
        /// Shows the 24 volt supply reading behind its localized label, once a status document
        /// exists.
        /// </summary>
        private void powerSupplyDetail_Click(object sender, EventArgs e)
        {
            if (autosamplerRoot == null)
                return;
            ShowDetail(true, 0, Resources.GetString("SM_SchematicForm_Plus24Volts") + autosamplerRoot["PowerSupply24Volts"].InnerText);
        }

        /// <summary>
        /// Redraws the schematic with two colors swapped. The color of the top-left pixel becomes
        /// the Debug background, and the DataUnits color of the Standard facade becomes the
        /// Standard background. The image must be a Bitmap, because of the cast, and it is drawn at
        /// its own pixel size from the origin.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            Bitmap bm = (Bitmap)pictureBox1.Image;
            ColorMap[] map = new ColorMap[2];
            // A new ColorMap array holds null entries, so each one is constructed before its
            // colors are set.
            for (int i = 0; i < map.Length; i++)
                map[i] = new ColorMap();

            map[0].OldColor = bm.GetPixel(0, 0);
            map[0].NewColor = ConsoleStyles.GetColor(BackgroundStyleType.Debug);
            map[1].OldColor = ConsoleStyles.GetColor(BackgroundStyleType.DataUnits, ConsoleFacadeType.Standard);
            map[1].NewColor = ConsoleStyles.GetColor(BackgroundStyleType.Standard);

            ImageAttributes attr;
            attr = new ImageAttributes();
            attr.SetRemapTable(map);
            e.Graphics.DrawImage(bm, new Rectangle(0, 0, bm.Width, bm.Height),
                0, 0, bm.Width, bm.Height, GraphicsUnit.Pixel, attr);
        }
        #endregion

        private void LocalizePressureUnits()
        {                        
            string psi = " " + Globals.PressureUnits;
            string psia = Resources.GetString("SM_SchematicForm_psia");
            if (Globals.PressureUnits != Resources.GetString("SM_psi"))
                psia = " " + Globals.PressureUnits + Resources.GetString("SM_SchematicForm_abs");
        }

        /// <summary>
        /// Re-applied on each activation. The loop size label gets the microliter unit string, and
        /// three labels get the percent sign.
        /// </summary>
        private void SetOtherUnits()
        {
            this.loopSize.Units = Resources.GetString("SM_MicroLiters");

            string percent = Resources.GetString("SM_PercentSign");
            this.columnHeaterPowerPercent.Units = percent;
            this.sampleHeaterPowerPercent.Units = percent;
            this.sampleFullPercent.Units = percent;
        }

        /// <summary>
        /// Wired to the form's Resize event, so every resize turns the minimize and maximize boxes
        /// off again.
        /// </summary>
        private void rFTNSchematicForm_Resize(object sender, EventArgs e)
        {
            MinimizeBox = false;
            MaximizeBox = false;
        }
    }
}
