/*
 * Shows a live schematic of a pump module and lets the user act on it. The constructor builds the
 * toolbar and reads the instrument configuration to decide whether the solvent selection valve and
 * degasser pictures are shown. It then loads the state bitmaps and hooks up a RealtimeThread. That
 * thread's fetch handler reads status XML from the remote interface, and the display handler
 * parses it into pumpRoot, which fills the labels, LEDs, leak sensor image and valve position.
 * Activation turns updates on and re-reads the configuration, while deactivation turns them off
 * and gives up interactive control. The detail and valve click handlers read the last stored
 * pumpRoot, so they show nothing until one status update has arrived.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using ElveZa;
using static ElveZa.Remote.ServerLibEnum;
using ElveZa.Remote;

namespace MisaFen
{
	/// <summary>
	/// Schematic view of the isocratic solvent manager
	/// </summary>
	[global::System.Runtime.InteropServices.ComVisible(false)]public class CoreISMSchematicForm : ConsoleForm
	{
        #region Private Data
        /// <summary>
        /// Remote interface
        /// </summary>
        private IRemoteISM iRemoteISM = null;
        /// <summary>
        /// To check if the startup initialization was done
        /// </summary>
        private bool initialized = false;
        /// <summary>
        /// Created in the constructor and subscribed to two events: one fetches status, the other
        /// displays it. Activated, Deactivate and Dispose toggle its EnableUpdates flag.
        /// </summary>
        private RealtimeThread realtimeThread;
        /// <summary>
        /// We don't know how many there are from IKernel
        /// </summary>
        private int ssvPositionCount = -1;

        private ConsoleLabel ventValveLabel;
        private ConsoleLabel sealWashPumpLabel;
        private ConsoleLabel wasteLabel;
        private ConsoleLabel leakDetectorLabel;
        private ConsoleLabel leftPumpLabel;
        private ConsoleLabel rightPumpLabel;
        private ConsoleLabel pressureLeft;
        private ConsoleLabel pressureRight;
        private ConsoleLabel flowRateSystem;
        private Crownwood.DotNetMagic.Menus.MenuControl topMenu;
        private ConsoleLabel sealWashState;
        private ConsoleLabel sealWashRate;
        private PictureBox leakDetector;
        private ConsoleLabel leakDetectorState;
        /// <summary>
        /// Root element of the most recent status document, replaced on every display update; stays
        /// null until the first non-null status arrives, and the detail click handlers return early
        /// while it is null.
        /// </summary>
        private XmlNode pumpRoot;
        private ConsoleLabel power;
        /// <summary>
        /// Parent form that supplies the top menu and sets the power and status LEDs from each
        /// status document.
        /// </summary>
        private CoreISMTopForm topForm;
        private Panel schematicPanel;
        private System.ComponentModel.IContainer components = null;
        private PictureBox pressureLeftDetail;
        private PictureBox pressureRightDetail;
        private ConsoleLabel ventValve;
        private PictureBox powerSupplyState;
        private ConsolePanel ledPanel;
        private ConsoleLabel consoleLabel1;
        private ConsoleLabel consoleLabel2;
        private ConsoleStatusLED powerLed;
        private ConsoleStatusLED statusLed;
        /// <summary>
        /// Never placed on the form; it serves only to convert the LedState text from the status
        /// XML into an LED mode for statusLed.
        /// </summary>
        private ConsoleStatusLED statusLEDResource;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        private ConsoleLabel filterLabel;
        private PictureBox pictureBox1;
        private ConsoleLabel degasserLabel;
        private ConsoleLabel degasserPressure;
        private ConsoleLabel degasserState;
        private PictureBox ledPanelDetail;
        private ConsoleLabel solventAName;
        private ConsoleLabel sealWashLabel;
        private PictureBox I2V;
        private PictureBox SSV;
        private ConsoleLabel solventOutletLabel;
        private ConsoleLabel ssvPosition;
        private PictureBox degasser;
        /// <summary>
        /// Popup for detail text, created lazily on the first ShowDetail call and reused
        /// afterwards.
        /// </summary>
        private ComponentInfo info = null;

        /// <summary>
        /// State bitmaps loaded from embedded resources at the end of the constructor; they stay
        /// null until that loading code runs.
        /// </summary>
        private Bitmap ventValveSystemBm = null;
        private Bitmap ventValveVentBm = null;
        private Bitmap ventValveBlockedBm = null;
        private Bitmap ventValveUnknownBm = null;
        private Bitmap leakSensorOk = null;
        private Bitmap leakSensorLeakDetected = null;
        private Bitmap leakSensorDisabled = null;
        private Bitmap ssv2Bm = null;
        private Bitmap ssv3Bm = null;
        private Bitmap ssv4Bm = null;
        private Bitmap ssv5Bm = null;
        private Bitmap ssv6Bm = null;
        #endregion

        #region Public Data
        /// <summary>
        /// ToolBar
        /// </summary>
        public ConsoleToolBar toolbar = null;
        #endregion
        #region Private Data
        /// <summary>
        /// Null until the remote interface is queried; ShowDegasser casts it to bool, so while it
        /// is null that cast throws and the degasser visibility is left unchanged.
        /// </summary>
        private bool? hasDegasser = null;
        private ToolTip toolTip1 = new ToolTip();
        /// <summary>
        /// Last solvent A name shown; the tooltip is reset only when the incoming name differs from
        /// this cached value.
        /// </summary>
        private string solventName = string.Empty;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor only for form designer support
        /// </summary>
        public CoreISMSchematicForm()
        {
            try
            {
                this.InitializeComponent();
            }
            catch(Exception exp)
            {
                TraceLog.WriteException(exp);
            }
        }
        #endregion

        #region Constructor
        /// <summary>Constructor</summary>
        /// <param name="iRemote">pass in an SdkRemote interface to talk to
        /// the instrument over remoting</param>
        /// <param name="pumpForm">parent pump form</param>
        public CoreISMSchematicForm(
                                IRemoteISM iRemote,
                                CoreISMTopForm pumpForm)
        {
            try
            {
                // this helps with exceptions from InitializeComponent
                    this.statusLEDResource = new ConsoleStatusLED();
                    this.InitializeComponent();

                // Pressures are shown as whole numbers here; the transducer offset popups request
                // 3 decimal places separately.
                this.pressureLeft.DecimalPlaces = 0;
                this.pressureRight.DecimalPlaces = 0;

                this.iRemoteISM = iRemote;
                this.Exclusive = true;

				// The parent form builds this form's menu from the remote interface, and the
				// result is restyled below.
				this.topMenu = pumpForm.AddMenu(this, iRemote);
				this.toolbar = new ConsoleToolBar(
					this.Size, new ConsoleToolBar.ToolButton[] {
					ConsoleToolBar.ToolButton.StopFlow,
					ConsoleToolBar.ToolButton.Separator,
					ConsoleToolBar.ToolButton.ActivateSchematic,
					ConsoleToolBar.ToolButton.ReturnHome });
				// Stretch the toolbar to the full form height, keeping the width it computed for
				// itself.
				this.toolbar.Size = new Size(toolbar.Width, this.Height);
				this.Controls.Add(this.toolbar);
				this.toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.StopFlow, 
					new ConsoleToolBar.ToolButtonDelegate(BRADERELGlobals.StopFlow_Click));
				this.toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.ActivateSchematic,
					new ConsoleToolBar.ToolButtonDelegate(this.ActivateSchematic_Click));
				this.toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.ReturnHome,
					new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));

                this.topForm = pumpForm;

                // At this point the SSV bitmaps have not been loaded yet, so ShowSSV can only set
                // visibility correctly here; the Activated handler calls it again once the images
                // exist.
                this.ssvPositionCount = this.GetConfiguredSSV();
                this.ShowSSV();

                // Reading HasDegasser makes a call through the remote interface; ShowDegasser then
                // shows or hides all four degasser controls together.
                this.hasDegasser = this.iRemoteISM.HasDegasser;
                this.ShowDegasser();

                // create and start realtime thread
                this.realtimeThread = new RealtimeThread(this);
                // The thread is created but not yet enabled; updates start only when the form is
                // activated.
                this.realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
                this.realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);

    			// Resize to the standard console screen; this overrides the designer's client
    			// size.
    			this.Size = new System.Drawing.Size(ConsoleStyles.Width_DefaultScreen, ConsoleStyles.Height_DefaultScreen);
				this.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.Background1);
				this.topMenu.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.Background1);
				ConsoleStyles.ChangeFont(this.topMenu,	FontStyleType.TopMenu); 
				ConsoleStyles.ChangeFont(this.sealWashPumpLabel, FontStyleType.LabelDisplay5); 
				ConsoleStyles.ChangeFont(this.ventValveLabel, FontStyleType.LabelDisplay5); 
				ConsoleStyles.ChangeFont(this.leakDetectorLabel, FontStyleType.LabelDisplay5); 
				ConsoleStyles.ChangeFont(this.sealWashLabel, FontStyleType.LabelDisplay5); 
				ConsoleStyles.ChangeFont(this.wasteLabel, FontStyleType.LabelDisplay5);
				// Only controls placed directly on the form are checked here, matched by name
				// prefix; controls nested inside schematicPanel or ledPanel are not visited.
				foreach (Control control in this.Controls)
				{
					if(control.Name.StartsWith("VentValvePort"))
						control.BackColor = Color.FromArgb(253, 253, 204);
					if(control.Name.StartsWith("solventA") || control.Name.StartsWith("solventB") ||
						control.Name.StartsWith("solventC") || control.Name.StartsWith("solventD"))
						control.BackColor = Color.FromArgb(178, 242, 255);
				}
				
				// Each image is read as a manifest resource by its full name. If a name is not
				// found the stream is null and the Bitmap constructor throws, so the catch below
				// ends construction with that bitmap and all later ones still null.
				Assembly assembly = this.GetType().Assembly;
				Stream stream;
	
   			
				stream = assembly.GetManifestResourceStream("MisaFen.Images.Pump_VentValve_System.gif");
				this.ventValveSystemBm = new Bitmap(stream);
        stream = assembly.GetManifestResourceStream("MisaFen.Images.Pump_VentValve_Vent.gif");
				this.ventValveVentBm = new Bitmap(stream);
        stream = assembly.GetManifestResourceStream("MisaFen.Images.Pump_VentValve_Blocked.gif");
				this.ventValveBlockedBm = new Bitmap(stream);
        stream = assembly.GetManifestResourceStream("MisaFen.Images.Pump_VentValve_Unknown.gif");
				this.ventValveUnknownBm = new Bitmap(stream);
        stream = assembly.GetManifestResourceStream("MisaFen.Images.LeakDetector.gif");
				this.leakSensorOk = new Bitmap(stream);
        stream = assembly.GetManifestResourceStream("MisaFen.Images.LeakDetectorError.gif");
				this.leakSensorLeakDetected = new Bitmap(stream);
        stream = assembly.GetManifestResourceStream("MisaFen.Images.LeakDetectorDisabled.gif");
				this.leakSensorDisabled = new Bitmap(stream);
        stream = assembly.GetManifestResourceStream("MisaFen.Images.ISM-SSV2.png");
				this.ssv2Bm = new Bitmap(stream);
        stream = assembly.GetManifestResourceStream("MisaFen.Images.ISM-SSV3.png");
				this.ssv3Bm = new Bitmap(stream);
        stream = assembly.GetManifestResourceStream("MisaFen.Images.ISM-SSV4.png");
				this.ssv4Bm = new Bitmap(stream);
        stream = assembly.GetManifestResourceStream("MisaFen.Images.ISM-SSV5.png");
				this.ssv5Bm = new Bitmap(stream);
        stream = assembly.GetManifestResourceStream("MisaFen.Images.ISM-SSV6.png");
				this.ssv6Bm = new Bitmap(stream);
			}
			catch(Exception exp){ TraceLog.WriteException(exp); return;}
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				// Stop updates and unsubscribe before the base dispose, so a late status event
				// cannot touch disposed controls. Removing a newly built delegate works because
				// delegates compare equal by target and method.
				this.realtimeThread.EnableUpdates = false;
				this.realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
				this.realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch(Exception){ return;}
		}
		#endregion

		#region WinForm Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoreISMSchematicForm));
			this.ventValveLabel = new ElveZa.ConsoleLabel();
			this.sealWashPumpLabel = new ElveZa.ConsoleLabel();
			this.wasteLabel = new ElveZa.ConsoleLabel();
			this.leakDetectorLabel = new ElveZa.ConsoleLabel();
			this.pressureLeft = new ElveZa.ConsoleLabel();
			this.pressureRight = new ElveZa.ConsoleLabel();
			this.leftPumpLabel = new ElveZa.ConsoleLabel();
			this.rightPumpLabel = new ElveZa.ConsoleLabel();
			this.flowRateSystem = new ElveZa.ConsoleLabel();
			this.sealWashState = new ElveZa.ConsoleLabel();
			this.sealWashRate = new ElveZa.ConsoleLabel();
			this.leakDetector = new System.Windows.Forms.PictureBox();
			this.leakDetectorState = new ElveZa.ConsoleLabel();
			this.ventValve = new ElveZa.ConsoleLabel();
			this.power = new ElveZa.ConsoleLabel();
			this.schematicPanel = new System.Windows.Forms.Panel();
			this.degasserPressure = new ElveZa.ConsoleLabel();
			this.degasserState = new ElveZa.ConsoleLabel();
			this.degasserLabel = new ElveZa.ConsoleLabel();
			this.ssvPosition = new ElveZa.ConsoleLabel();
			this.solventAName = new ElveZa.ConsoleLabel();
			this.degasser = new System.Windows.Forms.PictureBox();
			this.SSV = new System.Windows.Forms.PictureBox();
			this.I2V = new System.Windows.Forms.PictureBox();
			this.solventOutletLabel = new ElveZa.ConsoleLabel();
			this.filterLabel = new ElveZa.ConsoleLabel();
			this.powerSupplyState = new System.Windows.Forms.PictureBox();
			this.ledPanelDetail = new System.Windows.Forms.PictureBox();
			this.pressureRightDetail = new System.Windows.Forms.PictureBox();
			this.pressureLeftDetail = new System.Windows.Forms.PictureBox();
			this.sealWashLabel = new ElveZa.ConsoleLabel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.ledPanel = new ElveZa.ConsolePanel();
			this.consoleLabel1 = new ElveZa.ConsoleLabel();
			this.consoleLabel2 = new ElveZa.ConsoleLabel();
			this.statusLed = new ElveZa.ConsoleStatusLED();
			this.powerLed = new ElveZa.ConsoleStatusLED();
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			((System.ComponentModel.ISupportInitialize)(this.ventValveLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sealWashPumpLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wasteLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.leakDetectorLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.leftPumpLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rightPumpLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flowRateSystem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sealWashState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sealWashRate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.leakDetector)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.leakDetectorState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ventValve)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
			this.schematicPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.degasserPressure)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.degasserState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.degasserLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ssvPosition)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.solventAName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.degasser)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SSV)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.I2V)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.solventOutletLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.filterLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.powerSupplyState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanelDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureRightDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureLeftDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sealWashLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
			this.ledPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// ventValveLabel
			// 
			this.ventValveLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.ventValveLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background1;
			this.ventValveLabel.ConsoleFontStyle = ElveZa.FontStyleType.LabelDisplay2;
			this.ventValveLabel.DecimalPlaces = -1;
			this.ventValveLabel.Exclusive = false;
			this.ventValveLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.ventValveLabel.ForeColor = System.Drawing.Color.Navy;
			this.ventValveLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.ventValveLabel, "ventValveLabel");
			this.ventValveLabel.Name = "ventValveLabel";
			this.ventValveLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.ventValveLabel.Offline = false;
			this.ventValveLabel.TabIndex = 182;
			this.ventValveLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.ventValveLabel.WordWrap = false;
			// 
			// sealWashPumpLabel
			// 
			this.sealWashPumpLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.sealWashPumpLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background1;
			this.sealWashPumpLabel.ConsoleFontStyle = ElveZa.FontStyleType.LabelDisplay2;
			this.sealWashPumpLabel.DecimalPlaces = -1;
			this.sealWashPumpLabel.Exclusive = false;
			this.sealWashPumpLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.sealWashPumpLabel.ForeColor = System.Drawing.Color.Navy;
			this.sealWashPumpLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.sealWashPumpLabel, "sealWashPumpLabel");
			this.sealWashPumpLabel.Name = "sealWashPumpLabel";
			this.sealWashPumpLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.sealWashPumpLabel.Offline = false;
			this.sealWashPumpLabel.TabIndex = 178;
			this.sealWashPumpLabel.WordWrap = false;
			// 
			// wasteLabel
			// 
			this.wasteLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.wasteLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background1;
			this.wasteLabel.ConsoleFontStyle = ElveZa.FontStyleType.LabelDisplay2;
			this.wasteLabel.DecimalPlaces = -1;
			this.wasteLabel.Exclusive = false;
			this.wasteLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.wasteLabel.ForeColor = System.Drawing.Color.Navy;
			this.wasteLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.wasteLabel, "wasteLabel");
			this.wasteLabel.Name = "wasteLabel";
			this.wasteLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.wasteLabel.Offline = false;
			this.wasteLabel.TabIndex = 166;
			this.wasteLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.wasteLabel.WordWrap = false;
			// 
			// leakDetectorLabel
			// 
			this.leakDetectorLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.leakDetectorLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background1;
			this.leakDetectorLabel.ConsoleFontStyle = ElveZa.FontStyleType.LabelDisplay2;
			this.leakDetectorLabel.DecimalPlaces = -1;
			this.leakDetectorLabel.Exclusive = false;
			this.leakDetectorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.leakDetectorLabel.ForeColor = System.Drawing.Color.Navy;
			this.leakDetectorLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.leakDetectorLabel, "leakDetectorLabel");
			this.leakDetectorLabel.Name = "leakDetectorLabel";
			this.leakDetectorLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.leakDetectorLabel.Offline = false;
			this.leakDetectorLabel.TabIndex = 187;
			this.leakDetectorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.leakDetectorLabel.Visible = false;
			this.leakDetectorLabel.WordWrap = false;
			// 
			// pressureLeft
			// 
			this.pressureLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
			this.pressureLeft.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background4;
			this.pressureLeft.ConsoleFontStyle = ElveZa.FontStyleType.DisplayField5;
			this.pressureLeft.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.pressureLeft.DecimalPlaces = -1;
			this.pressureLeft.Exclusive = false;
			this.pressureLeft.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.pressureLeft.ForeColor = System.Drawing.Color.Navy;
			this.pressureLeft.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.pressureLeft, "pressureLeft");
			this.pressureLeft.Name = "pressureLeft";
			this.pressureLeft.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.pressureLeft.Offline = false;
			this.pressureLeft.TabIndex = 189;
			this.pressureLeft.WordWrap = true;
			// 
			// pressureRight
			// 
			this.pressureRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
			this.pressureRight.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background4;
			this.pressureRight.ConsoleFontStyle = ElveZa.FontStyleType.DisplayField5;
			this.pressureRight.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.pressureRight.DecimalPlaces = -1;
			this.pressureRight.Exclusive = false;
			this.pressureRight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.pressureRight.ForeColor = System.Drawing.Color.Navy;
			this.pressureRight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.pressureRight, "pressureRight");
			this.pressureRight.Name = "pressureRight";
			this.pressureRight.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.pressureRight.Offline = false;
			this.pressureRight.TabIndex = 190;
			this.pressureRight.WordWrap = true;
			// 
			// leftPumpLabel
			// 
			this.leftPumpLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.leftPumpLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background1;
			this.leftPumpLabel.ConsoleFontStyle = ElveZa.FontStyleType.LabelDisplay4;
			this.leftPumpLabel.DecimalPlaces = -1;
			this.leftPumpLabel.Exclusive = false;
			this.leftPumpLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.leftPumpLabel.ForeColor = System.Drawing.Color.Black;
			this.leftPumpLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.leftPumpLabel, "leftPumpLabel");
			this.leftPumpLabel.Name = "leftPumpLabel";
			this.leftPumpLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.leftPumpLabel.Offline = false;
			this.leftPumpLabel.TabIndex = 200;
			this.leftPumpLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.leftPumpLabel.WordWrap = false;
			// 
			// rightPumpLabel
			// 
			this.rightPumpLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.rightPumpLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background1;
			this.rightPumpLabel.ConsoleFontStyle = ElveZa.FontStyleType.LabelDisplay4;
			this.rightPumpLabel.DecimalPlaces = -1;
			this.rightPumpLabel.Exclusive = false;
			this.rightPumpLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.rightPumpLabel.ForeColor = System.Drawing.Color.Black;
			this.rightPumpLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.rightPumpLabel, "rightPumpLabel");
			this.rightPumpLabel.Name = "rightPumpLabel";
			this.rightPumpLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.rightPumpLabel.Offline = false;
			this.rightPumpLabel.TabIndex = 203;
			this.rightPumpLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.rightPumpLabel.WordWrap = false;
			// 
			// flowRateSystem
			// 
			this.flowRateSystem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
			this.flowRateSystem.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background4;
			this.flowRateSystem.ConsoleFontStyle = ElveZa.FontStyleType.LabelDisplay3;
			this.flowRateSystem.Cursor = System.Windows.Forms.Cursors.Hand;
			this.flowRateSystem.DecimalPlaces = 3;
			this.flowRateSystem.Exclusive = false;
			this.flowRateSystem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
			this.flowRateSystem.ForeColor = System.Drawing.Color.Blue;
			this.flowRateSystem.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.flowRateSystem, "flowRateSystem");
			this.flowRateSystem.Name = "flowRateSystem";
			this.flowRateSystem.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.flowRateSystem.Offline = false;
			this.flowRateSystem.TabIndex = 205;
			this.flowRateSystem.WordWrap = false;
			this.flowRateSystem.Click += new System.EventHandler(this.FlowRateSystem_Click);
			// 
			// sealWashState
			// 
			this.sealWashState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
			this.sealWashState.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background4;
			this.sealWashState.ConsoleFontStyle = ElveZa.FontStyleType.DisplayField5;
			this.sealWashState.DecimalPlaces = -1;
			this.sealWashState.Exclusive = false;
			this.sealWashState.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.sealWashState.ForeColor = System.Drawing.Color.Navy;
			this.sealWashState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.sealWashState, "sealWashState");
			this.sealWashState.Name = "sealWashState";
			this.sealWashState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.sealWashState.Offline = false;
			this.sealWashState.TabIndex = 211;
			this.sealWashState.WordWrap = false;
			// 
			// sealWashRate
			// 
			this.sealWashRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
			this.sealWashRate.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background4;
			this.sealWashRate.ConsoleFontStyle = ElveZa.FontStyleType.DisplayField5;
			this.sealWashRate.DecimalPlaces = -1;
			this.sealWashRate.Exclusive = false;
			this.sealWashRate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.sealWashRate.ForeColor = System.Drawing.Color.Navy;
			this.sealWashRate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.sealWashRate, "sealWashRate");
			this.sealWashRate.Name = "sealWashRate";
			this.sealWashRate.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.sealWashRate.Offline = false;
			this.sealWashRate.TabIndex = 210;
			this.sealWashRate.WordWrap = false;
			// 
			// leakDetector
			// 
			this.leakDetector.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.leakDetector.Image = ((System.Drawing.Image)(resources.GetObject("leakDetector.Image")));
			this.leakDetector.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.leakDetector, "leakDetector");
			this.leakDetector.Name = "leakDetector";
			this.leakDetector.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.leakDetector.TabIndex = 212;
			this.leakDetector.TabStop = false;
			this.leakDetector.Visible = false;
			// 
			// leakDetectorState
			// 
			this.leakDetectorState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
			this.leakDetectorState.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background4;
			this.leakDetectorState.ConsoleFontStyle = ElveZa.FontStyleType.DisplayField5;
			this.leakDetectorState.DecimalPlaces = -1;
			this.leakDetectorState.Exclusive = false;
			this.leakDetectorState.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.leakDetectorState.ForeColor = System.Drawing.Color.Navy;
			this.leakDetectorState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.leakDetectorState, "leakDetectorState");
			this.leakDetectorState.Name = "leakDetectorState";
			this.leakDetectorState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.leakDetectorState.Offline = false;
			this.leakDetectorState.TabIndex = 213;
			this.leakDetectorState.Visible = false;
			this.leakDetectorState.WordWrap = false;
			// 
			// ventValve
			// 
			this.ventValve.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
			this.ventValve.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background4;
			this.ventValve.ConsoleFontStyle = ElveZa.FontStyleType.LabelDisplay3;
			this.ventValve.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ventValve.DecimalPlaces = -1;
			this.ventValve.Exclusive = false;
			this.ventValve.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
			this.ventValve.ForeColor = System.Drawing.Color.Blue;
			this.ventValve.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.ventValve, "ventValve");
			this.ventValve.Name = "ventValve";
			this.ventValve.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.ventValve.Offline = false;
			this.ventValve.TabIndex = 224;
			this.ventValve.WordWrap = false;
			this.ventValve.Click += new System.EventHandler(this.ventValve_Click);
			// 
			// power
			// 
			this.power.BackColor = System.Drawing.Color.GreenYellow;
			this.power.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background0;
			this.power.ConsoleFontStyle = ElveZa.FontStyleType.General;
			this.power.DecimalPlaces = -1;
			this.power.Exclusive = false;
			this.power.Font = new System.Drawing.Font("Courier New", 12F);
			this.power.ForeColor = System.Drawing.Color.Red;
			this.power.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.power, "power");
			this.power.Name = "power";
			this.power.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.power.Offline = false;
			this.power.TabIndex = 0;
			this.power.WordWrap = false;
			// 
			// schematicPanel
			// 
			this.schematicPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.schematicPanel.AutoScroll = true;
			this.schematicPanel.Controls.Add(this.degasserPressure);
			this.schematicPanel.Controls.Add(this.degasserState);
			this.schematicPanel.Controls.Add(this.degasserLabel);
			this.schematicPanel.Controls.Add(this.ssvPosition);
			this.schematicPanel.Controls.Add(this.solventAName);
			this.schematicPanel.Controls.Add(this.degasser);
			this.schematicPanel.Controls.Add(this.SSV);
			this.schematicPanel.Controls.Add(this.leftPumpLabel);
			this.schematicPanel.Controls.Add(this.I2V);
			this.schematicPanel.Controls.Add(this.solventOutletLabel);
			this.schematicPanel.Controls.Add(this.filterLabel);
			this.schematicPanel.Controls.Add(this.leakDetectorLabel);
			this.schematicPanel.Controls.Add(this.powerSupplyState);
			this.schematicPanel.Controls.Add(this.ledPanelDetail);
			this.schematicPanel.Controls.Add(this.pressureRightDetail);
			this.schematicPanel.Controls.Add(this.pressureLeftDetail);
			this.schematicPanel.Controls.Add(this.ventValveLabel);
			this.schematicPanel.Controls.Add(this.sealWashPumpLabel);
			this.schematicPanel.Controls.Add(this.sealWashLabel);
			this.schematicPanel.Controls.Add(this.wasteLabel);
			this.schematicPanel.Controls.Add(this.pressureLeft);
			this.schematicPanel.Controls.Add(this.pressureRight);
			this.schematicPanel.Controls.Add(this.rightPumpLabel);
			this.schematicPanel.Controls.Add(this.flowRateSystem);
			this.schematicPanel.Controls.Add(this.sealWashRate);
			this.schematicPanel.Controls.Add(this.leakDetector);
			this.schematicPanel.Controls.Add(this.leakDetectorState);
			this.schematicPanel.Controls.Add(this.ventValve);
			this.schematicPanel.Controls.Add(this.sealWashState);
			this.schematicPanel.Controls.Add(this.pictureBox1);
			resources.ApplyResources(this.schematicPanel, "schematicPanel");
			this.schematicPanel.Name = "schematicPanel";
			this.schematicPanel.TabIndex = 227;
			// 
			// degasserPressure
			// 
			this.degasserPressure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
			this.degasserPressure.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background4;
			this.degasserPressure.ConsoleFontStyle = ElveZa.FontStyleType.DisplayField5;
			this.degasserPressure.DecimalPlaces = -1;
			this.degasserPressure.Exclusive = false;
			this.degasserPressure.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.degasserPressure.ForeColor = System.Drawing.Color.Navy;
			this.degasserPressure.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.degasserPressure, "degasserPressure");
			this.degasserPressure.Name = "degasserPressure";
			this.degasserPressure.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.degasserPressure.Offline = false;
			this.degasserPressure.TabIndex = 398;
			this.degasserPressure.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.degasserPressure.WordWrap = false;
			// 
			// degasserState
			// 
			this.degasserState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
			this.degasserState.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background4;
			this.degasserState.ConsoleFontStyle = ElveZa.FontStyleType.DisplayField5;
			this.degasserState.DecimalPlaces = -1;
			this.degasserState.Exclusive = false;
			this.degasserState.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.degasserState.ForeColor = System.Drawing.Color.Navy;
			this.degasserState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.degasserState, "degasserState");
			this.degasserState.Name = "degasserState";
			this.degasserState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.degasserState.Offline = false;
			this.degasserState.TabIndex = 399;
			this.degasserState.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.degasserState.WordWrap = false;
			// 
			// degasserLabel
			// 
			this.degasserLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.degasserLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background1;
			this.degasserLabel.ConsoleFontStyle = ElveZa.FontStyleType.LabelDisplay2;
			this.degasserLabel.DecimalPlaces = -1;
			this.degasserLabel.Exclusive = false;
			this.degasserLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.degasserLabel.ForeColor = System.Drawing.Color.Navy;
			this.degasserLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.degasserLabel, "degasserLabel");
			this.degasserLabel.Name = "degasserLabel";
			this.degasserLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.degasserLabel.Offline = false;
			this.degasserLabel.TabIndex = 392;
			this.degasserLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.degasserLabel.WordWrap = false;
			// 
			// ssvPosition
			// 
			this.ssvPosition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
			this.ssvPosition.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background4;
			this.ssvPosition.ConsoleFontStyle = ElveZa.FontStyleType.DisplayField5;
			this.ssvPosition.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.ssvPosition.DecimalPlaces = -1;
			this.ssvPosition.Exclusive = false;
			this.ssvPosition.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.ssvPosition.ForeColor = System.Drawing.Color.Navy;
			this.ssvPosition.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.ssvPosition, "ssvPosition");
			this.ssvPosition.Name = "ssvPosition";
			this.ssvPosition.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.ssvPosition.Offline = false;
			this.ssvPosition.TabIndex = 190;
			this.ssvPosition.WordWrap = true;
			// 
			// solventAName
			// 
			this.solventAName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
			this.solventAName.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background4;
			this.solventAName.ConsoleFontStyle = ElveZa.FontStyleType.DisplayField5;
			this.solventAName.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.solventAName.DecimalPlaces = -1;
			this.solventAName.Exclusive = false;
			this.solventAName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.solventAName.ForeColor = System.Drawing.Color.Navy;
			this.solventAName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.solventAName, "solventAName");
			this.solventAName.Name = "solventAName";
			this.solventAName.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.solventAName.Offline = false;
			this.solventAName.TabIndex = 394;
			this.solventAName.WordWrap = false;
			// 
			// degasser
			// 
			this.degasser.Image = ((System.Drawing.Image)(resources.GetObject("degasser.Image")));
			resources.ApplyResources(this.degasser, "degasser");
			this.degasser.Name = "degasser";
			this.degasser.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.degasser.TabIndex = 402;
			this.degasser.TabStop = false;
			// 
			// SSV
			// 
			this.SSV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.SSV.Image = ((System.Drawing.Image)(resources.GetObject("SSV.Image")));
			resources.ApplyResources(this.SSV, "SSV");
			this.SSV.Name = "SSV";
			this.SSV.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.SSV.TabIndex = 401;
			this.SSV.TabStop = false;
			this.SSV.Visible = false;
			// 
			// I2V
			// 
			this.I2V.Image = ((System.Drawing.Image)(resources.GetObject("I2V.Image")));
			resources.ApplyResources(this.I2V, "I2V");
			this.I2V.Name = "I2V";
			this.I2V.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.I2V.TabIndex = 400;
			this.I2V.TabStop = false;
			// 
			// solventOutletLabel
			// 
			this.solventOutletLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.solventOutletLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background1;
			this.solventOutletLabel.ConsoleFontStyle = ElveZa.FontStyleType.LabelDisplay2;
			this.solventOutletLabel.DecimalPlaces = -1;
			this.solventOutletLabel.Exclusive = false;
			this.solventOutletLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.solventOutletLabel.ForeColor = System.Drawing.Color.Navy;
			this.solventOutletLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.solventOutletLabel, "solventOutletLabel");
			this.solventOutletLabel.Name = "solventOutletLabel";
			this.solventOutletLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.solventOutletLabel.Offline = false;
			this.solventOutletLabel.TabIndex = 389;
			this.solventOutletLabel.WordWrap = false;
			// 
			// filterLabel
			// 
			this.filterLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.filterLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background1;
			this.filterLabel.ConsoleFontStyle = ElveZa.FontStyleType.LabelDisplay2;
			this.filterLabel.DecimalPlaces = -1;
			this.filterLabel.Exclusive = false;
			this.filterLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.filterLabel.ForeColor = System.Drawing.Color.Navy;
			this.filterLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.filterLabel, "filterLabel");
			this.filterLabel.Name = "filterLabel";
			this.filterLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.filterLabel.Offline = false;
			this.filterLabel.TabIndex = 382;
			this.filterLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.filterLabel.WordWrap = false;
			// 
			// powerSupplyState
			// 
			this.powerSupplyState.Image = ((System.Drawing.Image)(resources.GetObject("powerSupplyState.Image")));
			this.powerSupplyState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.powerSupplyState, "powerSupplyState");
			this.powerSupplyState.Name = "powerSupplyState";
			this.powerSupplyState.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.powerSupplyState.TabIndex = 372;
			this.powerSupplyState.TabStop = false;
			// 
			// ledPanelDetail
			// 
			this.ledPanelDetail.BackColor = System.Drawing.Color.Transparent;
			this.ledPanelDetail.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ledPanelDetail.Image = ((System.Drawing.Image)(resources.GetObject("ledPanelDetail.Image")));
			this.ledPanelDetail.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.ledPanelDetail, "ledPanelDetail");
			this.ledPanelDetail.Name = "ledPanelDetail";
			this.ledPanelDetail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.ledPanelDetail.TabIndex = 231;
			this.ledPanelDetail.TabStop = false;
			this.ledPanelDetail.Click += new System.EventHandler(this.ledPanelDetail_Click);
			// 
			// pressureRightDetail
			// 
			this.pressureRightDetail.BackColor = System.Drawing.Color.Transparent;
			this.pressureRightDetail.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pressureRightDetail.Image = ((System.Drawing.Image)(resources.GetObject("pressureRightDetail.Image")));
			this.pressureRightDetail.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.pressureRightDetail, "pressureRightDetail");
			this.pressureRightDetail.Name = "pressureRightDetail";
			this.pressureRightDetail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pressureRightDetail.TabIndex = 227;
			this.pressureRightDetail.TabStop = false;
			this.pressureRightDetail.Click += new System.EventHandler(this.pressureRightDetail_Click);
			// 
			// pressureLeftDetail
			// 
			this.pressureLeftDetail.BackColor = System.Drawing.Color.Transparent;
			this.pressureLeftDetail.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pressureLeftDetail.Image = ((System.Drawing.Image)(resources.GetObject("pressureLeftDetail.Image")));
			this.pressureLeftDetail.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.pressureLeftDetail, "pressureLeftDetail");
			this.pressureLeftDetail.Name = "pressureLeftDetail";
			this.pressureLeftDetail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pressureLeftDetail.TabIndex = 226;
			this.pressureLeftDetail.TabStop = false;
			this.pressureLeftDetail.Click += new System.EventHandler(this.pressureLeftDetail_Click);
			// 
			// sealWashLabel
			// 
			this.sealWashLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.sealWashLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background1;
			this.sealWashLabel.ConsoleFontStyle = ElveZa.FontStyleType.LabelDisplay2;
			this.sealWashLabel.DecimalPlaces = -1;
			this.sealWashLabel.Exclusive = false;
			this.sealWashLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.sealWashLabel.ForeColor = System.Drawing.Color.Navy;
			this.sealWashLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.sealWashLabel, "sealWashLabel");
			this.sealWashLabel.Name = "sealWashLabel";
			this.sealWashLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.sealWashLabel.Offline = false;
			this.sealWashLabel.TabIndex = 166;
			this.sealWashLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.sealWashLabel.WordWrap = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 214;
			this.pictureBox1.TabStop = false;
			// 
			// ledPanel
			// 
			this.ledPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background1;
			this.ledPanel.ConsoleFontStyle = ElveZa.FontStyleType.General;
			this.ledPanel.Controls.Add(this.consoleLabel1);
			this.ledPanel.Controls.Add(this.consoleLabel2);
			this.ledPanel.Controls.Add(this.statusLed);
			this.ledPanel.Controls.Add(this.powerLed);
			this.ledPanel.Exclusive = false;
			this.ledPanel.Font = new System.Drawing.Font("Courier New", 12F);
			this.ledPanel.ForeColor = System.Drawing.Color.Red;
			resources.ApplyResources(this.ledPanel, "ledPanel");
			this.ledPanel.Name = "ledPanel";
			this.ledPanel.Offline = false;
			this.ledPanel.RoundedCorners = true;
			this.ledPanel.TabIndex = 228;
			// 
			// consoleLabel1
			// 
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background1;
			this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.LabelDisplay5;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			this.consoleLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.consoleLabel1.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.TabIndex = 67;
			this.consoleLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.consoleLabel1.WordWrap = false;
			// 
			// consoleLabel2
			// 
			this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background1;
			this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.LabelDisplay5;
			this.consoleLabel2.DecimalPlaces = -1;
			this.consoleLabel2.Exclusive = false;
			this.consoleLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.consoleLabel2.ForeColor = System.Drawing.Color.Navy;
			this.consoleLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
			this.consoleLabel2.Name = "consoleLabel2";
			this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
			this.consoleLabel2.Offline = false;
			this.consoleLabel2.TabIndex = 74;
			this.consoleLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.consoleLabel2.WordWrap = false;
			// 
			// statusLed
			// 
			resources.ApplyResources(this.statusLed, "statusLed");
			this.statusLed.Mode = ElveZa.LED.Mode.Off;
			this.statusLed.Name = "statusLed";
			this.statusLed.TabIndex = 229;
			this.statusLed.TabStop = false;
			// 
			// powerLed
			// 
			resources.ApplyResources(this.powerLed, "powerLed");
			this.powerLed.Mode = ElveZa.LED.Mode.Off;
			this.powerLed.Name = "powerLed";
			this.powerLed.TabIndex = 230;
			// 
			// CoreISMSchematicForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(808, 560);
			this.ControlBox = false;
			this.Controls.Add(this.ledPanel);
			this.Controls.Add(this.schematicPanel);
			this.ForeColor = System.Drawing.Color.Navy;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MinimizeBox = false;
			this.Name = "CoreISMSchematicForm";
			this.Activated += new System.EventHandler(this.SchematicForm_Activated);
			this.Deactivate += new System.EventHandler(this.SchematicForm_Deactivate);
			this.Load += new System.EventHandler(this.SchematicForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.ventValveLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sealWashPumpLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wasteLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.leakDetectorLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.leftPumpLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rightPumpLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flowRateSystem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sealWashState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sealWashRate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.leakDetector)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.leakDetectorState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ventValve)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
			this.schematicPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.degasserPressure)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.degasserState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.degasserLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ssvPosition)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.solventAName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.degasser)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SSV)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.I2V)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.solventOutletLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.filterLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.powerSupplyState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanelDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureRightDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureLeftDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sealWashLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
			this.ledPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region GetConfiguredSSV
		/// <summary>
		/// We need to read this value from IKernel before we can continue startup
		/// </summary>
		/// <returns>number of positions</returns>
		int GetConfiguredSSV()
		{
			// Starts at -1 so a missing or unreadable configuration ends up at 0 after the range
			// check below.
			int retval = -1;
			try
			{
				string ss = this.iRemoteISM.ConfigurationXml;
				if(!string.IsNullOrEmpty(ss))
				{
					XmlDocument xmlDocument = new XmlDocument();
					// With a null resolver, external entities and DTDs referenced by the
					// configuration string are not fetched.
					xmlDocument.XmlResolver = null;
					xmlDocument.LoadXml(ss);

					// A missing element makes the indexer return null, which throws and is
					// swallowed, leaving retval at -1. A non-numeric value makes TryParse set
					// retval to 0.
					int.TryParse(xmlDocument.DocumentElement["SolventSelectionValveAPositionCount"].InnerText, out retval);
				}
			}
			catch(Exception)
			{
			}

			// value check
			if(retval != 0 && (retval < 2 || retval > 6))
				retval = 0;

			// The result is always 0 or a count from 2 to 6: for example 4 stays 4, while 7, 1 or
			// -1 all become 0, which ShowSSV treats as no valve.
			return retval;
		}
		#endregion

		#region SchematicForm_Load
		private void SchematicForm_Load(object sender, EventArgs e)
		{
		}
		#endregion
		#region ChangeFlow_Click
		/// <summary>
		/// Opens a new flow dialog for every click, preset to the requested input field.
		/// </summary>
		void ChangeFlow_Click(CoreISMFlowForm.Input input)
		{
			CoreISMFlowForm flowForm = new CoreISMFlowForm(iRemoteISM);
			flowForm.ShowSetFlow(input);
		}
		#endregion
		#region FlowRateSystem_Click
		private void FlowRateSystem_Click(object sender, EventArgs e)
		{
			ChangeFlow_Click(CoreISMFlowForm.Input.Flow);
		}
		#endregion

		#region SchematicForm_Activated
		/// <summary>
		/// Runs on every activation, so optional hardware added or removed while the form was
		/// hidden is picked up here.
		/// </summary>
		private void SchematicForm_Activated(object sender, EventArgs e)
		{
			if(!this.initialized)
			{
				this.initialized = true;
			}
			// Without a remote interface all optional hardware pictures and their labels are
			// hidden instead of being queried.
			if (this.iRemoteISM != null)
			{
				this.I2V.Visible = this.iRemoteISM.HasIntelligentIntakeValve;

				this.ssvPositionCount = this.GetConfiguredSSV();
				this.ShowSSV();

				this.hasDegasser = this.iRemoteISM.HasDegasser;
				this.ShowDegasser();
			}
			else
			{
				this.I2V.Visible = false;
				this.SSV.Visible = false;
				this.ssvPosition.Visible = false;
				this.degasser.Visible = false;
				this.degasserLabel.Visible = false;
				this.degasserPressure.Visible = false;
				this.degasserState.Visible = false;
			}

			// Updates are enabled only after the configuration has been refreshed, so the first
			// status display lands on correctly shown controls.
			if (this.realtimeThread != null)
				this.realtimeThread.EnableUpdates = true;
			
			// Pressing F1 while this form is active opens this help topic; Deactivate resets it to
			// the default.
			F1HelpFilter.SetHelpID(this, BRADERELGlobals.HelpFile, "/Maintaining_the_Isocratic_Solvent_Manager/determining_the_status_of_isocratic_solvent_manager.htm");
		}
		#endregion

        #region ReleaseAndReset
        /// <summary>
        /// Acts only when the system is in interactive mode: it gives that mode up, resets the pump
        /// and tells the user that control has returned. It does nothing otherwise.
        /// </summary>
        private void ReleaseAndReset()
        {
            if (Globals.Remote.RemoteSystem.IsInteractive)
            {
                Globals.Remote.RemoteSystem.ReleaseInteractive();
                this.iRemoteISM.ResetPump();
                AcquityMessageBox.Show(
                    Resources.GetString("SchematicForm_ReturnControlMessage"),
                    Resources.GetString("SchematicForm_ReturnControlCaption"),
                    MessageBoxButtons.OK,
                    AcquityMessageBox.MessageType.Information);
            }
        }
        #endregion

        #region SchematicForm_Deactivate
        /// <summary>
        /// Order matters: updates stop first, then interactive control is released, so no status
        /// redraw runs while control changes.
        /// </summary>
        private void SchematicForm_Deactivate(object sender, EventArgs e)
		{
			if (this.realtimeThread != null)
				this.realtimeThread.EnableUpdates = false;
            this.ReleaseAndReset();
			F1HelpFilter.SetDefaultHelpID();
		}
		#endregion
		#region ManageFlowButtons
		/// <summary>
		/// manage the flow buttons for on/off-line and interactive
		/// </summary>
		public void ManageFlowButtons(
			ConsoleForm f,
			ConsoleToolBar tb)
		{
			// The exclusive state is pushed only when the pump is online; when offline, only the
			// offline flag changes.
			bool offline = !Globals.IsPumpOnline();
			f.SetOffline("Pump", offline);
			if (!offline)
				f.SetExclusive("Pump", this.iRemoteISM.IsExclusive);
			BRADERELGlobals.SetPumpButtons(this.iRemoteISM, tb);
		}
		#endregion
		#region ReadbackValue
		/// <summary>
		/// Parses with invariant culture because the status XML uses '.' as the decimal separator.
		/// A missing element throws a NullReferenceException, and text that is not numeric throws a
		/// FormatException.
		/// </summary>
		private float ReadbackValue(
			string elementName)
		{
			float result = Convert.ToSingle(
								this.pumpRoot[elementName].InnerText, 
								System.Globalization.NumberFormatInfo.InvariantInfo);
		return result;
		}
		#endregion
        #region ReadbackText
        /// <summary>
        /// Builds a fixed-point format from precision, e.g. precision 3 gives "F3", so a readback
        /// of "0.5" becomes "0.500" using the application's numeric format for the separator.
        /// </summary>
        private string ReadbackText(
            string elementName, int precision)
        {
            string prec = string.Format("F{0}", precision);
            return this.ReadbackValue(elementName).ToString(prec, AcquityResources.NumericFormat);
        }
		#endregion
        #region realtimeThread_DisplayStatusDataEvent
        /// <summary>
        /// Parses the status XML produced by realtimeThread_RealTimeThreadEvent and refreshes every
        /// readback on the schematic. Any missing element or parse error throws, is logged, and
        /// skips the rest of this update while leaving the earlier fields already set.
        /// </summary>
        private void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
		{
			try
			{
				// Offline is set before parsing so the button rules below see the current online
				// state.
				this.Offline = !this.iRemoteISM.IsOnLine;
                if (oStatusXml != null)
                {
                    string s = (string)oStatusXml;
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(s);
                    // Stored for the detail click handlers, which read the same document between
                    // updates.
                    this.pumpRoot = doc.DocumentElement;

                    // units
                    string flowUnits = Resources.GetString("Schematic_FlowUnits");
                    string sealWashUnits = Resources.GetString("Schematic_SealWashRateUnits");
                    // A leading space separates the unit from the number for the pressure labels
                    // and the degasser pressure text.
                    string pressureUnits = " " + Globals.PressureUnits;

                    this.pressureLeft.Units = pressureUnits;
                    this.pressureRight.Units = pressureUnits;

                    this.degasserState.Text = this.pumpRoot["DegasserState"].InnerText;
                    this.degasserPressure.Text = Globals.LocalizePressure(this.pumpRoot["DegasserPressure"].InnerText, 2) + pressureUnits + Resources.GetString("Schematic_AbsolutePressureSuffix");

                    string newSolventName = this.pumpRoot["SolventNameA"].InnerText;
                    if (!newSolventName.Equals(this.solventName))
                    {
                        this.solventName = newSolventName;
                        this.toolTip1.SetToolTip(this.solventAName, this.solventName);
                    }
                    // Reassigned on every update, although the tooltip changes only when the name
                    // changes.
                    this.solventAName.TruncatedText = this.solventName;

                    // activate / deactivate button
                    this.toolbar.SetButtonImage(
                        ConsoleToolBar.ToolButton.ActivateSchematic,
                        Globals.Remote.RemoteSystem.IsExclusive ? 1 : 0);

                    // Compared as text against the localized enumeration string, because the
                    // status XML carries display text rather than numeric codes.
                    bool isInitializing = this.pumpRoot["State"].InnerText ==
                        Resources.GetICSEnumeration("tSystemState", "SystemStateInitializing_0");

                    // if the system is exclusive, check that the IS interactive property
                    // still thinks it is. If not, we got control back from the UI
                    if (Globals.Remote.RemoteSystem.IsExclusive && !Globals.Remote.RemoteSystem.IsInteractive)
                    {
                        this.toolbar.EnableButton(ConsoleToolBar.ToolButton.ActivateSchematic, false);
                    }
                    else if (this.pumpRoot["IsExclusive"].InnerText == "true")
                    {
                        // another client is exclusive, so this is inactive
                        this.Exclusive = !Globals.Remote.RemoteSystem.IsExclusive;
                        // Another client holds exclusivity: this form is marked exclusive only if
                        // this system is not exclusive itself, and the button is enabled only when
                        // online, not initializing and this system is exclusive.
                        this.toolbar.EnableButton(
                            ConsoleToolBar.ToolButton.ActivateSchematic,
                            !this.Offline && !isInitializing && Globals.Remote.RemoteSystem.IsExclusive);
                    }
                    else
                    {
                        // No client holds exclusivity, so the activate button depends only on
                        // being online and not initializing.
                        this.Exclusive = true;
                        this.toolbar.EnableButton(
                            ConsoleToolBar.ToolButton.ActivateSchematic,
                            !this.Offline && !isInitializing);
                    }
                    this.ManageFlowButtons(this, this.toolbar);
                    // The parent form sets both LEDs from the whole document; passing null in the
                    // else branch below makes it show the no-data state.
                    this.topForm._SetLeds(this, doc, this.powerLed, this.statusLed);

                    this.flowRateSystem.TruncatedText = this.ReadbackText("Flow", 3) + flowUnits;

                    this.pressureLeft.TruncatedText = Globals.LocalizePressure(this.pumpRoot["PrimaryPressure"].InnerText);
                    this.pressureRight.TruncatedText = Globals.LocalizePressure(this.pumpRoot["AccumulatorPressure"].InnerText);

                    this.sealWashState.TruncatedText = this.pumpRoot["SealWashPumpState"].InnerText;
                    this.sealWashRate.TruncatedText = this.ReadbackText("SealWashPumpRate", 2) + sealWashUnits;

                    string leakDetectorState = this.pumpRoot["LeakSensorState"].InnerText;
                    string leakDetectorConfiguration = this.pumpRoot["LeakSensorConfiguration"].InnerText;
                    // The sensor counts as present unless its state reads not present or not
                    // supported; this decides the visibility of the label, image and state text
                    // together.
                    bool hasLeakSensor =
                        leakDetectorState != Resources.GetICSEnumeration("tLeakSensorState", "LeakSensorStateNotPresent_2") &&
                        leakDetectorState != Resources.GetICSEnumeration("tLeakSensorState", "LeakSensorStateNotSupported_3");
                    bool hasLeak = leakDetectorState == Resources.GetICSEnumeration("tLeakSensorState", "LeakSensorStateLeak_0");
                    bool leakSensorDisabled = leakDetectorConfiguration ==
                        Resources.GetICSEnumeration("tLeakSensorConfiguration", "LeakSensorConfigurationDisabled_0");

                    // Disabled takes precedence: a disabled sensor shows the disabled image even
                    // if its state reports a leak.
                    if (leakSensorDisabled)
                        this.leakDetector.Image = this.leakSensorDisabled;
                    else if (hasLeak)
                        this.leakDetector.Image = this.leakSensorLeakDetected;
                    else
                        this.leakDetector.Image = this.leakSensorOk;

                    this.leakDetectorLabel.Visible = hasLeakSensor;
                    this.leakDetector.Visible = hasLeakSensor;
                    this.leakDetectorState.Visible = hasLeakSensor;
                    this.leakDetectorState.TruncatedText = leakDetectorState;

                    this.statusLed.Mode = this.statusLEDResource.StringToMode(this.pumpRoot["LedState"].InnerText);

                    this.ventValve.Text = this.pumpRoot["VentValveState"].InnerText;

                    // A position of 255 marks a missing valve, and then ssvPosition keeps whatever
                    // text it had before. A non-numeric value throws here and ends the update.
                    bool hasSsv = Convert.ToInt32(this.pumpRoot["SolventSelectionValveAPosition"].InnerText) != 255;

                    if (hasSsv)
                    {
                        int x = Convert.ToInt32(this.pumpRoot["SolventSelectionValveAPosition"].InnerText);
                        // Positions 1 to 6 map to solvent prefix strings, e.g. 3 shows the
                        // Solvent3Prefix resource; 0 or 7 clears the text.
                        if (x >= 1 && x <= 6)
                        {
                            switch (x)
                            {
                                case 1:
                                    this.ssvPosition.Text = Resources.GetString("Solvent1Prefix");
                                    break;
                                case 2:
                                    this.ssvPosition.Text = Resources.GetString("Solvent2Prefix");
                                    break;
                                case 3:
                                    this.ssvPosition.Text = Resources.GetString("Solvent3Prefix");
                                    break;
                                case 4:
                                    this.ssvPosition.Text = Resources.GetString("Solvent4Prefix");
                                    break;
                                case 5:
                                    this.ssvPosition.Text = Resources.GetString("Solvent5Prefix");
                                    break;
                                case 6:
                                    this.ssvPosition.Text = Resources.GetString("Solvent6Prefix");
                                    break;
                            }
                        }
                        else
                        {
                            this.ssvPosition.Text = String.Empty;
                        }
                    }
                }
                else
                {
					this.topForm._SetLeds(this, null, this.powerLed, this.statusLed);
				}

			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);
			}
			return;
		}
        #endregion

        #region realtimeThread_RealTimeThreadEvent
        /// <summary>
        /// Runs on the realtime thread and only fetches the raw XML string; parsing and UI work are
        /// left to the display handler. statusObject stays null when there is no remote interface
        /// or the read fails, and the display handler then clears the LEDs.
        /// </summary>
        private void realtimeThread_RealTimeThreadEvent(out object statusObject)
		{
			// read status from the remote
			// to make the UI as responsive as possible, the xml representing
			// the state of the instrument is read in the realtime thread
			// context.  It is then displayed for the UI thread in the
			// realtime Status Display
			statusObject = null;
			try
			{
                if (this.iRemoteISM != null)
                {
                    string xml = this.iRemoteISM.PumpStatusXml;
                    statusObject = xml;
                }
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);
			}
		}
        #endregion

        #region RemoveUnits
        /// <summary>
        /// Returns the text before the first space, e.g. "12.5 psi" gives "12.5". A string with no
        /// space is returned whole.
        /// </summary>
        string RemoveUnits(string s)
		{
            string delimStr = " ";
            char[] delimiter = delimStr.ToCharArray();
            string[] result;
            result = s.Split(delimiter);
            s = result[0];
            return s;
		}
        #endregion

        #region ShowDetail
        /// <summary>
        /// The popup is created with size on the first call only, so later calls with a different
        /// size reuse the first one. An open popup is always hidden first, so doShow false simply
        /// closes it.
        /// </summary>
        private void ShowDetail(bool doShow, int size, string detail)
		{
			if (this.info == null)
				this.info = new ComponentInfo(true, size);
			if (this.info.Visible)
				this.info.Hide();
			if (doShow)
			{
                // Centers the popup on the cursor: a 200 by 100 popup opened at screen point (500,
                // 400) is placed at (400, 350).
                Point p = new Point(Control.MousePosition.X, Control.MousePosition.Y);
				p.Offset(-info.Width / 2, -info.Height / 2);
				this.info.Location = p;
				this.info.SetText(detail);
				this.info.Display(true);
			}
		}
        #endregion

        #region ventValve_Click
        private void ventValve_Click(object sender, EventArgs e)
		{
			// Offers the three vent valve positions as radio options, each labelled with the
			// localized enumeration text that the status XML also uses.
			RadioParameterForm f = new RadioParameterForm(
                BRADERELGlobals.HelpFile, "/Maintaining_the_Isocratic_Solvent_Manager/determining_the_status_of_isocratic_solvent_manager.htm");
			f.Text = Resources.GetString("Schematic_VentValveCaption");
			f.Prompt = Resources.GetString("Schematic_SolventSelectPrompt");
			f.Option1 = Resources.GetICSEnumeration("tVentValveState", "VentValveStateVentPosition_0");
			f.Option2 = Resources.GetICSEnumeration("tVentValveState", "VentValveStateSystemPosition_1");
			f.Option3 = Resources.GetICSEnumeration("tVentValveState", "VentValveStateClosedPosition_2");

			// The current label text picks the preselected option; any text other than the system
			// or closed position, including an unknown state, preselects option 0 (vent).
			if (this.ventValve.Text == f.Option2)
				f.Setting = 1;
			else if (this.ventValve.Text == f.Option3)
				f.Setting = 2;
			else
				f.Setting = 0;	// don't know

			if (f.ShowDialog() == DialogResult.OK)
			{
				ISM_VENT_VALVE_STATES state;
				switch (f.Setting)
				{
					case 0:
						state = ISM_VENT_VALVE_STATES.ISM_VENT_VALVE_STATE_VENT_POSITION;
						break;
					case 1:
						state = ISM_VENT_VALVE_STATES.ISM_VENT_VALVE_STATE_SYSTEM_POSITION;
						break;
					case 2:
						state = ISM_VENT_VALVE_STATES.ISM_VENT_VALVE_STATE_CLOSED_POSITION;
						break;
					default:
						state = ISM_VENT_VALVE_STATES.ISM_VENT_VALVE_STATE_UNKNOWN;
						break;
				}
				// Settings outside 0 to 2 map to the unknown state, and no command is sent for it.
				if (state != ISM_VENT_VALVE_STATES.ISM_VENT_VALVE_STATE_UNKNOWN)
					this.iRemoteISM.SetVentValvePosition(state);
			}
		}
        #endregion
        #region pressureLeftDetail_Click
        private void pressureLeftDetail_Click(object sender, System.EventArgs e)
		{
			// No popup is shown until the first status update has filled pumpRoot.
			if (this.pumpRoot == null)
				return;
			// The offset is shown with 3 decimal places, more than the main pressure readout,
			// which uses none.
			const int dp = 3;
			this.ShowDetail(
				true, 
				0,
				Resources.GetString("Schematic_PressureOffsetPrefix") + 
				Globals.LocalizePressure(
					this.pumpRoot["PrimaryPressureTransducerOffset"].InnerText,
					dp) + " " + Globals.PressureUnits);
		}
        #endregion
        #region pressureRightDetail_Click
        private void pressureRightDetail_Click(object sender, System.EventArgs e)
		{
			if (this.pumpRoot == null)
				return;
			const int dp = 3;
			this.ShowDetail(
				true, 
				0,
				Resources.GetString("Schematic_PressureOffsetPrefix") +
				Globals.LocalizePressure(
					this.pumpRoot["AccumulatorPressureTransducerOffset"].InnerText, 
					dp) + " " + Globals.PressureUnits);
		}
        #endregion
        #region ledPanelDetail_Click
        private void ledPanelDetail_Click(object sender, System.EventArgs e)
		{
			if (this.pumpRoot == null)
				return;
			// Each supply voltage appears on its own line as prefix, raw status text and volt
			// unit; the values are not reformatted.
			string uVolts = Resources.GetString("Schematic_VoltUnits");
			this.ShowDetail(
				true, 
				0,
				Resources.GetString("Schematic_VCCPrefix") + this.pumpRoot["VCC"].InnerText + " " + uVolts +
				"\n" + Resources.GetString("Schematic_VCCGroundPrefix") + this.pumpRoot["VCCGround"].InnerText + " " + uVolts +
				"\n" + Resources.GetString("Schematic_Plus15VPrefix") + this.pumpRoot["P15VDC"].InnerText + " " + uVolts +
				"\n" + Resources.GetString("Schematic_Minus15VPrefix") + this.pumpRoot["N15VDC"].InnerText + " " + uVolts +
				"\n" + Resources.GetString("Schematic_Plus24VPrefix") + this.pumpRoot["P24VDC"].InnerText + " " + uVolts +
				"\n" + Resources.GetString("Schematic_Plus24VGroundPrefix") + this.pumpRoot["P24VDCGround"].InnerText + " " + uVolts);
		}
        #endregion

        #region ActivateSchematic_Click
        /// <summary>
        /// Works as a toggle: when exclusive it releases control and resets the pump, otherwise it
        /// only asks for interactive control. The next status update then changes the button image
        /// and enabled state.
        /// </summary>
        private void ActivateSchematic_Click(
			object sender, 
			EventArgs e)
		{
            if (Globals.Remote.RemoteSystem.IsExclusive)
            {
                this.ReleaseAndReset();
            }
            else
            {
                Globals.Remote.RemoteSystem.RequestInteractive();
            }
		}
        #endregion
        #region SetFlow_Click
        /// <summary>
        /// Hands off to the shared flow setter with the flow field selected.
        /// </summary>
        private void SetFlow_Click(object sender, EventArgs e)
		{
			BRADERELGlobals.SetFlow(
				this.iRemoteISM,CoreISMFlowForm.Input.Flow);
		}
        #endregion

        #region ShowSSV
        /// <summary>
        /// Valid counts are 2 to 6, as GetConfiguredSSV produces; 0 or the initial -1 hides the
        /// valve picture and its position label.
        /// </summary>
        private void ShowSSV()
        {
			bool ssvPresent = this.ssvPositionCount >= 2 && this.ssvPositionCount <= 6;
			if (ssvPresent)
			{
				switch (this.ssvPositionCount)
				{
					case 2:
						this.SSV.Image = this.ssv2Bm;
						break;
					case 3:
						this.SSV.Image = this.ssv3Bm;
						break;
					case 4:
						this.SSV.Image = this.ssv4Bm;
						break;
					case 5:
						this.SSV.Image = this.ssv5Bm;
						break;
					case 6:
						this.SSV.Image = this.ssv6Bm;
						break;
				}
			}
			// Visibility is set even when the image is still null, as happens during construction
			// before the bitmaps are loaded.
			this.SSV.Visible=ssvPresent;
			this.ssvPosition.Visible=ssvPresent;
        }
        #endregion
        #region ShowDegasser
        /// <summary>
        /// The chained assignment gives the picture and its three labels the same visibility from
        /// hasDegasser.
        /// </summary>
        private void ShowDegasser()
        {
            try
            {
                this.degasser.Visible = 
                    this.degasserLabel.Visible =
                    this.degasserState.Visible =
                    this.degasserPressure.Visible =
                    (bool)this.hasDegasser;
            }
            catch (Exception)
            {
            }
        }
		#endregion
	}
}
