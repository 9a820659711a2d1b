/*
 * Shows live mass spectrometer readbacks on a borderless, top-most console form, driven by a
 * RealtimeThread built in the constructor. The handler wired to RealTimeThreadEvent reads the
 * status XML string from the remote MS interface. The handler wired to DisplayStatusDataEvent
 * parses such a string and sets the LEDs, toolbar state, exclusivity and health text, then fills
 * the readback labels. The current ion mode decides which labels are shown and which XML fields
 * feed them. Activation turns updates on, and deactivation or disposal turns them off. Clicking
 * the ion mode label opens a dialog that sends a new mode to the global remote MS.
 */
namespace ElveZa
{
    /// <summary>
    /// Keeps this form hidden from COM even if the assembly exposes its types to COM.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class MSDisplayVulcanForm : ElveZa.ConsoleForm
    {
        /// <summary>
        /// Designer component container, released in Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Remote MS interface given to the constructor; it supplies the status XML, the online,
        /// offline and lock flags, availability for menus and the tune page. GetStatusThread,
        /// SetMSLeds and tunePageButton_Click check it for null before use.
        /// </summary>
        private ElveZa.Remote.IRemoteMS iRemoteMS;

        /// <summary>
        /// Created by AddToolbar in the constructor; DisplayStatusData and UpdateToolbars change
        /// its offline flag and button states on every status cycle.
        /// </summary>
        public ElveZa.MSToolBar toolbar;

        /// <summary>
        /// Menu returned by the parent form's AddMenu for this form, then styled in the
        /// constructor.
        /// </summary>
        private Crownwood.DotNetMagic.Menus.MenuControl topMenu;

        /// <summary>
        /// Runs the status cycle through its two events; its EnableUpdates flag is switched by
        /// Activated, Deactivate and Dispose.
        /// </summary>
        private ElveZa.RealtimeThread realtimeThread;

        /// <summary>
        /// This and keyword are filled by F1HelpFilter.GetHelpID when the form is activated, with
        /// the help ID that was current before this form sets its own.
        /// </summary>
        private string filename;

        private string keyword;

        private ElveZa.ConsoleLabel power;

        private ElveZa.ConsolePanel ledPanel;

        /// <summary>
        /// Follows the LedState field of the status XML, as mapped in SetMSLeds.
        /// </summary>
        internal ElveZa.ConsoleStatusLED operateStandbyLed;

        private ElveZa.ConsoleLabel operate;

        private ElveZa.ConsolePanel displayPanel;

        private ElveZa.ConsoleLabel probeLabel_Vulcan;

        private ElveZa.ConsoleLabel quadLabel_Vulcan;

        private ElveZa.ConsoleLabel detectorLabel_Vulcan;

        private ElveZa.ConsoleLabel gasLabel_Vulcan;

        private ElveZa.ConsoleLabel sourceLabel_Vulcan;

        private ElveZa.ConsoleLabel capillaryLabel_Vulcan;

        private ElveZa.ConsoleLabel coneLabel_Vulcan;

        private ElveZa.ConsoleLabel sourceTempReadbackLabel_Vulcan;

        private ElveZa.ConsoleLabel capillaryReadbackLabel_Vulcan;

        private ElveZa.ConsoleLabel coneGasFlowReadbackLabel_Vulcan;

        private ElveZa.ConsoleLabel coneReadbackLabel_Vulcan;

        private ElveZa.ConsoleLabel phosphorLabel_Vulcan;

        private ElveZa.ConsoleLabel desolvationReadbackLabel_Vulcan;

        private ElveZa.ConsoleLabel desolvationLabel_Vulcan;

        private ElveZa.ConsoleLabel apciProbeLabel_Vulcan;

        private ElveZa.ConsoleLabel apciTempReadback_Vulcan;

        private ElveZa.ConsoleLabel desolvationGasFlowReadback_Vulcan;

        private ElveZa.ConsoleLabel coronaLabel_Vulcan;

        private ElveZa.ConsoleLabel coronaReadbackLabel_Vulcan;

        private ElveZa.ConsoleLabel cone2ReadbackLabel_Vulcan;

        private ElveZa.ConsoleLabel dynodeLabel1_Vulcan;

        private ElveZa.ConsoleLabel gasCellLabel_Vulcan;

        private ElveZa.ConsoleLabel quad2Label_Vulcan;

        private ElveZa.ConsoleLabel gas2Label_Vulcan;

        private ElveZa.ConsoleLabel ionModeLabel_Vulcan;

        private ElveZa.ConsoleLabel collisionPressureLabel_Vulcan;

        private ElveZa.ConsoleLabel collisionGasFlowLabel_Vulcan;

        private ElveZa.ConsoleLabel collisionEnergyLabel_Vulcan;

        private ElveZa.ConsoleLabel collisionEnergyReadbackLabel_Vulcan;

        private ElveZa.ConsoleLabel exitLabel_Vulcan;

        private ElveZa.ConsoleLabel exitReadbackLabel_Vulcan;

        private ElveZa.ConsoleLabel entranceLabel_Vulcan;

        private ElveZa.ConsoleLabel entranceReadbackLabel_Vulcan;

        /// <summary>
        /// Holds a comms error message while the remote MS reports not online, and is emptied
        /// otherwise.
        /// </summary>
        private ElveZa.ConsoleLabel alarmText;

        /// <summary>
        /// First set to an error text or emptied from the online flag, then normally overwritten by
        /// SetMSHealth in the same cycle.
        /// </summary>
        private ElveZa.ConsoleLabel stateText;

        private ElveZa.ConsoleLabel appiLampLabel_Vulcan;

        private ElveZa.ConsoleLabel nanoflowGasFlowReadback_Vulcan;

        private System.Windows.Forms.PictureBox vulcanPicture;

        private ElveZa.ConsoleLabel diffAp2ReadbackLabel_Vulcan;

        private ElveZa.ConsoleLabel diffAp1ReadbackLabel_Vulcan;

        private ElveZa.ConsoleLabel ionGuidePressureLabel_Vulcan;

        private ElveZa.ConsoleLabel diffApLabel_Vulcan;

        private ElveZa.ConsoleLabel diffAp2Label_Vulcan;

        /// <summary>
        /// On whenever SetMSLeds runs with a remote interface, and off without one.
        /// </summary>
        internal ElveZa.ConsoleStatusLED powerLed;

        /// <summary>
        /// Last ion mode string, taken from ION_MODE on each parsed cycle or from the ion mode
        /// dialog. It selects the branch in DisplayStatusData and seeds the dialog; the initial
        /// empty value matches no branch.
        /// </summary>
        private string ionMode = "";

        /// <summary>
        /// Resolved once at construction; SetMSHealth shows it instead of the health text whenever
        /// the global remote MS reports offline.
        /// </summary>
        private string targetOfflineText = ElveZa.Resources.GetString("targetOffline");

        /// <summary>
        /// InitializeComponent has to run first, because AddToolbar sizes the toolbar from the
        /// form's Size, which the designer resources set. The realtime handlers are attached last,
        /// so the toolbar that DisplayStatusData updates already exists when they are hooked up.
        /// </summary>
        public MSDisplayVulcanForm(ElveZa.Remote.IRemoteMS iRemote, ElveZa.MSDetectorTopForm parent)
        {
            this.iRemoteMS = iRemote;
            this.InitializeComponent();
            // Starts exclusive; DisplayStatusData recomputes Exclusive from acquisition,
            // exclusivity and lock state on each parsed cycle.
            base.Exclusive = true;
            this.topMenu = parent.AddMenu(this);
            this.toolbar = this.AddToolbar(this);
            ElveZa.ConsoleStyles.ChangeBackground(this, ElveZa.BackgroundStyleType.Float);
            ElveZa.ConsoleStyles.ChangeBackground(this.topMenu, ElveZa.BackgroundStyleType.Float);
            ElveZa.ConsoleStyles.ChangeFont(this.topMenu, ElveZa.FontStyleType.Menu);
            this.realtimeThread = new ElveZa.RealtimeThread(this);
            // GetStatusThread fetches the status XML, and DisplayStatusData accepts a status
            // object that must be a string or null.
            this.realtimeThread.RealTimeThreadEvent += new ElveZa.RealtimeThread.RealTimeThreadHandler(this.GetStatusThread);
            this.realtimeThread.DisplayStatusDataEvent += new ElveZa.RealtimeThread.DisplayStatusDataHandler(this.DisplayStatusData);
        }

        protected override void Dispose(bool disposing)
        {
            // Switches realtime updates off before any component is released, the same switch
            // Deactivate uses.
            this.realtimeThread.EnableUpdates = false;
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Every control is created, wrapped in BeginInit/EndInit and laid out
        /// under SuspendLayout/ResumeLayout, so properties and resources apply as one batch. The
        /// LEDs go into ledPanel with the power and operate labels, and the readback labels go into
        /// displayPanel with the picture. The two panels and the alarm and state texts are placed
        /// on the form. Positions and texts come from ApplyResources. Only the ion mode label has a
        /// click handler, and the form's Activated and Deactivate events are wired here to the
        /// update switch.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElveZa.MSDisplayVulcanForm));
            this.power = new ElveZa.ConsoleLabel();
            this.ledPanel = new ElveZa.ConsolePanel();
            this.powerLed = new ElveZa.ConsoleStatusLED();
            this.operateStandbyLed = new ElveZa.ConsoleStatusLED();
            this.operate = new ElveZa.ConsoleLabel();
            this.displayPanel = new ElveZa.ConsolePanel();
            this.diffAp2Label_Vulcan = new ElveZa.ConsoleLabel();
            this.diffApLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.ionGuidePressureLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.diffAp2ReadbackLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.diffAp1ReadbackLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.nanoflowGasFlowReadback_Vulcan = new ElveZa.ConsoleLabel();
            this.appiLampLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.collisionEnergyLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.collisionEnergyReadbackLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.exitLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.exitReadbackLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.entranceLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.entranceReadbackLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.coronaReadbackLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.capillaryReadbackLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.collisionGasFlowLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.gas2Label_Vulcan = new ElveZa.ConsoleLabel();
            this.collisionPressureLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.ionModeLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.gasCellLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.quad2Label_Vulcan = new ElveZa.ConsoleLabel();
            this.dynodeLabel1_Vulcan = new ElveZa.ConsoleLabel();
            this.coneReadbackLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.cone2ReadbackLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.coronaLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.capillaryLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.desolvationLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.desolvationGasFlowReadback_Vulcan = new ElveZa.ConsoleLabel();
            this.apciProbeLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.apciTempReadback_Vulcan = new ElveZa.ConsoleLabel();
            this.coneLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.desolvationReadbackLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.phosphorLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.coneGasFlowReadbackLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.sourceTempReadbackLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.sourceLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.detectorLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.gasLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.quadLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.probeLabel_Vulcan = new ElveZa.ConsoleLabel();
            this.vulcanPicture = new System.Windows.Forms.PictureBox();
            this.alarmText = new ElveZa.ConsoleLabel();
            this.stateText = new ElveZa.ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
            this.ledPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.operateStandbyLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.operate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.displayPanel)).BeginInit();
            this.displayPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diffAp2Label_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diffApLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ionGuidePressureLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diffAp2ReadbackLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diffAp1ReadbackLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nanoflowGasFlowReadback_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appiLampLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionEnergyLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionEnergyReadbackLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exitLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exitReadbackLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.entranceLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.entranceReadbackLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coronaReadbackLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.capillaryReadbackLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionGasFlowLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gas2Label_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionPressureLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ionModeLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gasCellLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.quad2Label_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dynodeLabel1_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coneReadbackLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cone2ReadbackLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coronaLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.capillaryLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.desolvationLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.desolvationGasFlowReadback_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.apciProbeLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.apciTempReadback_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coneLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.desolvationReadbackLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.phosphorLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coneGasFlowReadbackLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceTempReadbackLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detectorLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gasLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.quadLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.probeLabel_Vulcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vulcanPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // power
            // 
            this.power.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.power.ConsoleBackStyle = ElveZa.BackgroundStyleType.Float;
            this.power.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.power.DecimalPlaces = -1;
            this.power.Exclusive = false;
            resources.ApplyResources(this.power, "power");
            this.power.ForeColor = System.Drawing.Color.Navy;
            this.power.Name = "power";
            this.power.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.power.Offline = false;
            this.power.WordWrap = false;
            // 
            // ledPanel
            // 
            resources.ApplyResources(this.ledPanel, "ledPanel");
            this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Float;
            this.ledPanel.ConsoleFontStyle = ElveZa.FontStyleType.Standard;
            this.ledPanel.Controls.Add(this.powerLed);
            this.ledPanel.Controls.Add(this.power);
            this.ledPanel.Controls.Add(this.operateStandbyLed);
            this.ledPanel.Controls.Add(this.operate);
            this.ledPanel.Exclusive = false;
            this.ledPanel.ForeColor = System.Drawing.Color.Red;
            this.ledPanel.Name = "ledPanel";
            this.ledPanel.Offline = false;
            this.ledPanel.RoundedCorners = true;
            // 
            // powerLed
            // 
            resources.ApplyResources(this.powerLed, "powerLed");
            this.powerLed.Mode = ElveZa.LED.Mode.Off;
            this.powerLed.Name = "powerLed";
            // 
            // operateStandbyLed
            // 
            resources.ApplyResources(this.operateStandbyLed, "operateStandbyLed");
            this.operateStandbyLed.Mode = ElveZa.LED.Mode.Off;
            this.operateStandbyLed.Name = "operateStandbyLed";
            // 
            // operate
            // 
            this.operate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.operate.ConsoleBackStyle = ElveZa.BackgroundStyleType.Float;
            this.operate.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.operate.DecimalPlaces = -1;
            this.operate.Exclusive = false;
            resources.ApplyResources(this.operate, "operate");
            this.operate.ForeColor = System.Drawing.Color.Navy;
            this.operate.Name = "operate";
            this.operate.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.operate.Offline = false;
            this.operate.WordWrap = false;
            // 
            // displayPanel
            // 
            resources.ApplyResources(this.displayPanel, "displayPanel");
            this.displayPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.displayPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Float;
            this.displayPanel.ConsoleFontStyle = ElveZa.FontStyleType.Standard;
            this.displayPanel.Controls.Add(this.diffAp2Label_Vulcan);
            this.displayPanel.Controls.Add(this.diffApLabel_Vulcan);
            this.displayPanel.Controls.Add(this.ionGuidePressureLabel_Vulcan);
            this.displayPanel.Controls.Add(this.diffAp2ReadbackLabel_Vulcan);
            this.displayPanel.Controls.Add(this.diffAp1ReadbackLabel_Vulcan);
            this.displayPanel.Controls.Add(this.nanoflowGasFlowReadback_Vulcan);
            this.displayPanel.Controls.Add(this.appiLampLabel_Vulcan);
            this.displayPanel.Controls.Add(this.collisionEnergyLabel_Vulcan);
            this.displayPanel.Controls.Add(this.collisionEnergyReadbackLabel_Vulcan);
            this.displayPanel.Controls.Add(this.exitLabel_Vulcan);
            this.displayPanel.Controls.Add(this.exitReadbackLabel_Vulcan);
            this.displayPanel.Controls.Add(this.entranceLabel_Vulcan);
            this.displayPanel.Controls.Add(this.entranceReadbackLabel_Vulcan);
            this.displayPanel.Controls.Add(this.coronaReadbackLabel_Vulcan);
            this.displayPanel.Controls.Add(this.capillaryReadbackLabel_Vulcan);
            this.displayPanel.Controls.Add(this.collisionGasFlowLabel_Vulcan);
            this.displayPanel.Controls.Add(this.gas2Label_Vulcan);
            this.displayPanel.Controls.Add(this.collisionPressureLabel_Vulcan);
            this.displayPanel.Controls.Add(this.ionModeLabel_Vulcan);
            this.displayPanel.Controls.Add(this.gasCellLabel_Vulcan);
            this.displayPanel.Controls.Add(this.quad2Label_Vulcan);
            this.displayPanel.Controls.Add(this.dynodeLabel1_Vulcan);
            this.displayPanel.Controls.Add(this.coneReadbackLabel_Vulcan);
            this.displayPanel.Controls.Add(this.cone2ReadbackLabel_Vulcan);
            this.displayPanel.Controls.Add(this.coronaLabel_Vulcan);
            this.displayPanel.Controls.Add(this.capillaryLabel_Vulcan);
            this.displayPanel.Controls.Add(this.desolvationLabel_Vulcan);
            this.displayPanel.Controls.Add(this.desolvationGasFlowReadback_Vulcan);
            this.displayPanel.Controls.Add(this.apciProbeLabel_Vulcan);
            this.displayPanel.Controls.Add(this.apciTempReadback_Vulcan);
            this.displayPanel.Controls.Add(this.coneLabel_Vulcan);
            this.displayPanel.Controls.Add(this.desolvationReadbackLabel_Vulcan);
            this.displayPanel.Controls.Add(this.phosphorLabel_Vulcan);
            this.displayPanel.Controls.Add(this.coneGasFlowReadbackLabel_Vulcan);
            this.displayPanel.Controls.Add(this.sourceTempReadbackLabel_Vulcan);
            this.displayPanel.Controls.Add(this.sourceLabel_Vulcan);
            this.displayPanel.Controls.Add(this.detectorLabel_Vulcan);
            this.displayPanel.Controls.Add(this.gasLabel_Vulcan);
            this.displayPanel.Controls.Add(this.quadLabel_Vulcan);
            this.displayPanel.Controls.Add(this.probeLabel_Vulcan);
            this.displayPanel.Controls.Add(this.vulcanPicture);
            this.displayPanel.Exclusive = false;
            this.displayPanel.ForeColor = System.Drawing.Color.Red;
            this.displayPanel.Name = "displayPanel";
            this.displayPanel.Offline = false;
            this.displayPanel.RoundedCorners = true;
            // 
            // diffAp2Label_Vulcan
            // 
            this.diffAp2Label_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.diffAp2Label_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken2Step;
            this.diffAp2Label_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown;
            this.diffAp2Label_Vulcan.DecimalPlaces = -1;
            this.diffAp2Label_Vulcan.Exclusive = false;
            resources.ApplyResources(this.diffAp2Label_Vulcan, "diffAp2Label_Vulcan");
            this.diffAp2Label_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.diffAp2Label_Vulcan.Name = "diffAp2Label_Vulcan";
            this.diffAp2Label_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.diffAp2Label_Vulcan.Offline = false;
            this.diffAp2Label_Vulcan.WordWrap = false;
            // 
            // diffApLabel_Vulcan
            // 
            this.diffApLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.diffApLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken2Step;
            this.diffApLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown;
            this.diffApLabel_Vulcan.DecimalPlaces = -1;
            this.diffApLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.diffApLabel_Vulcan, "diffApLabel_Vulcan");
            this.diffApLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.diffApLabel_Vulcan.Name = "diffApLabel_Vulcan";
            this.diffApLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.diffApLabel_Vulcan.Offline = false;
            this.diffApLabel_Vulcan.WordWrap = false;
            // 
            // ionGuidePressureLabel_Vulcan
            // 
            this.ionGuidePressureLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.ionGuidePressureLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.ionGuidePressureLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown2;
            this.ionGuidePressureLabel_Vulcan.DecimalPlaces = -1;
            this.ionGuidePressureLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.ionGuidePressureLabel_Vulcan, "ionGuidePressureLabel_Vulcan");
            this.ionGuidePressureLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.ionGuidePressureLabel_Vulcan.Name = "ionGuidePressureLabel_Vulcan";
            this.ionGuidePressureLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.ionGuidePressureLabel_Vulcan.Offline = false;
            this.ionGuidePressureLabel_Vulcan.WordWrap = false;
            // 
            // diffAp2ReadbackLabel_Vulcan
            // 
            this.diffAp2ReadbackLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.diffAp2ReadbackLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.diffAp2ReadbackLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown2;
            this.diffAp2ReadbackLabel_Vulcan.DecimalPlaces = 0;
            this.diffAp2ReadbackLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.diffAp2ReadbackLabel_Vulcan, "diffAp2ReadbackLabel_Vulcan");
            this.diffAp2ReadbackLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.diffAp2ReadbackLabel_Vulcan.Name = "diffAp2ReadbackLabel_Vulcan";
            this.diffAp2ReadbackLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.diffAp2ReadbackLabel_Vulcan.Offline = false;
            this.diffAp2ReadbackLabel_Vulcan.WordWrap = false;
            // 
            // diffAp1ReadbackLabel_Vulcan
            // 
            this.diffAp1ReadbackLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.diffAp1ReadbackLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.diffAp1ReadbackLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown2;
            this.diffAp1ReadbackLabel_Vulcan.DecimalPlaces = 0;
            this.diffAp1ReadbackLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.diffAp1ReadbackLabel_Vulcan, "diffAp1ReadbackLabel_Vulcan");
            this.diffAp1ReadbackLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.diffAp1ReadbackLabel_Vulcan.Name = "diffAp1ReadbackLabel_Vulcan";
            this.diffAp1ReadbackLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.diffAp1ReadbackLabel_Vulcan.Offline = false;
            this.diffAp1ReadbackLabel_Vulcan.WordWrap = false;
            // 
            // nanoflowGasFlowReadback_Vulcan
            // 
            this.nanoflowGasFlowReadback_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.nanoflowGasFlowReadback_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.nanoflowGasFlowReadback_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown2;
            this.nanoflowGasFlowReadback_Vulcan.DecimalPlaces = 2;
            this.nanoflowGasFlowReadback_Vulcan.Exclusive = false;
            resources.ApplyResources(this.nanoflowGasFlowReadback_Vulcan, "nanoflowGasFlowReadback_Vulcan");
            this.nanoflowGasFlowReadback_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.nanoflowGasFlowReadback_Vulcan.Name = "nanoflowGasFlowReadback_Vulcan";
            this.nanoflowGasFlowReadback_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.nanoflowGasFlowReadback_Vulcan.Offline = false;
            this.nanoflowGasFlowReadback_Vulcan.WordWrap = false;
            // 
            // appiLampLabel_Vulcan
            // 
            this.appiLampLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.appiLampLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Float;
            this.appiLampLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown;
            this.appiLampLabel_Vulcan.DecimalPlaces = -1;
            this.appiLampLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.appiLampLabel_Vulcan, "appiLampLabel_Vulcan");
            this.appiLampLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.appiLampLabel_Vulcan.Name = "appiLampLabel_Vulcan";
            this.appiLampLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.appiLampLabel_Vulcan.Offline = false;
            this.appiLampLabel_Vulcan.WordWrap = false;
            // 
            // collisionEnergyLabel_Vulcan
            // 
            this.collisionEnergyLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.collisionEnergyLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken2Step;
            this.collisionEnergyLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown;
            this.collisionEnergyLabel_Vulcan.DecimalPlaces = -1;
            this.collisionEnergyLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.collisionEnergyLabel_Vulcan, "collisionEnergyLabel_Vulcan");
            this.collisionEnergyLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.collisionEnergyLabel_Vulcan.Name = "collisionEnergyLabel_Vulcan";
            this.collisionEnergyLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.collisionEnergyLabel_Vulcan.Offline = false;
            this.collisionEnergyLabel_Vulcan.WordWrap = false;
            // 
            // collisionEnergyReadbackLabel_Vulcan
            // 
            this.collisionEnergyReadbackLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.collisionEnergyReadbackLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.collisionEnergyReadbackLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown2;
            this.collisionEnergyReadbackLabel_Vulcan.DecimalPlaces = -1;
            this.collisionEnergyReadbackLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.collisionEnergyReadbackLabel_Vulcan, "collisionEnergyReadbackLabel_Vulcan");
            this.collisionEnergyReadbackLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.collisionEnergyReadbackLabel_Vulcan.Name = "collisionEnergyReadbackLabel_Vulcan";
            this.collisionEnergyReadbackLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.collisionEnergyReadbackLabel_Vulcan.Offline = false;
            this.collisionEnergyReadbackLabel_Vulcan.WordWrap = false;
            // 
            // exitLabel_Vulcan
            // 
            this.exitLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.exitLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken2Step;
            this.exitLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown;
            this.exitLabel_Vulcan.DecimalPlaces = -1;
            this.exitLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.exitLabel_Vulcan, "exitLabel_Vulcan");
            this.exitLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.exitLabel_Vulcan.Name = "exitLabel_Vulcan";
            this.exitLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.exitLabel_Vulcan.Offline = false;
            this.exitLabel_Vulcan.WordWrap = false;
            // 
            // exitReadbackLabel_Vulcan
            // 
            this.exitReadbackLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.exitReadbackLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.exitReadbackLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown2;
            this.exitReadbackLabel_Vulcan.DecimalPlaces = 1;
            this.exitReadbackLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.exitReadbackLabel_Vulcan, "exitReadbackLabel_Vulcan");
            this.exitReadbackLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.exitReadbackLabel_Vulcan.Name = "exitReadbackLabel_Vulcan";
            this.exitReadbackLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.exitReadbackLabel_Vulcan.Offline = false;
            this.exitReadbackLabel_Vulcan.WordWrap = false;
            // 
            // entranceLabel_Vulcan
            // 
            this.entranceLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.entranceLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken2Step;
            this.entranceLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown;
            this.entranceLabel_Vulcan.DecimalPlaces = -1;
            this.entranceLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.entranceLabel_Vulcan, "entranceLabel_Vulcan");
            this.entranceLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.entranceLabel_Vulcan.Name = "entranceLabel_Vulcan";
            this.entranceLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.entranceLabel_Vulcan.Offline = false;
            this.entranceLabel_Vulcan.WordWrap = false;
            // 
            // entranceReadbackLabel_Vulcan
            // 
            this.entranceReadbackLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.entranceReadbackLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.entranceReadbackLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown2;
            this.entranceReadbackLabel_Vulcan.DecimalPlaces = 1;
            this.entranceReadbackLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.entranceReadbackLabel_Vulcan, "entranceReadbackLabel_Vulcan");
            this.entranceReadbackLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.entranceReadbackLabel_Vulcan.Name = "entranceReadbackLabel_Vulcan";
            this.entranceReadbackLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.entranceReadbackLabel_Vulcan.Offline = false;
            this.entranceReadbackLabel_Vulcan.WordWrap = false;
            // 
            // coronaReadbackLabel_Vulcan
            // 
            this.coronaReadbackLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.coronaReadbackLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.coronaReadbackLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown2;
            this.coronaReadbackLabel_Vulcan.DecimalPlaces = -1;
            this.coronaReadbackLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.coronaReadbackLabel_Vulcan, "coronaReadbackLabel_Vulcan");
            this.coronaReadbackLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.coronaReadbackLabel_Vulcan.Name = "coronaReadbackLabel_Vulcan";
            this.coronaReadbackLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.coronaReadbackLabel_Vulcan.Offline = false;
            this.coronaReadbackLabel_Vulcan.WordWrap = false;
            // 
            // capillaryReadbackLabel_Vulcan
            // 
            this.capillaryReadbackLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.capillaryReadbackLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.capillaryReadbackLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown2;
            this.capillaryReadbackLabel_Vulcan.DecimalPlaces = -1;
            this.capillaryReadbackLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.capillaryReadbackLabel_Vulcan, "capillaryReadbackLabel_Vulcan");
            this.capillaryReadbackLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.capillaryReadbackLabel_Vulcan.Name = "capillaryReadbackLabel_Vulcan";
            this.capillaryReadbackLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.capillaryReadbackLabel_Vulcan.Offline = false;
            this.capillaryReadbackLabel_Vulcan.WordWrap = false;
            // 
            // collisionGasFlowLabel_Vulcan
            // 
            this.collisionGasFlowLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.collisionGasFlowLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.collisionGasFlowLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown2;
            this.collisionGasFlowLabel_Vulcan.DecimalPlaces = 0;
            this.collisionGasFlowLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.collisionGasFlowLabel_Vulcan, "collisionGasFlowLabel_Vulcan");
            this.collisionGasFlowLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.collisionGasFlowLabel_Vulcan.Name = "collisionGasFlowLabel_Vulcan";
            this.collisionGasFlowLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.collisionGasFlowLabel_Vulcan.Offline = false;
            this.collisionGasFlowLabel_Vulcan.WordWrap = false;
            // 
            // gas2Label_Vulcan
            // 
            this.gas2Label_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.gas2Label_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Float;
            this.gas2Label_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown;
            this.gas2Label_Vulcan.DecimalPlaces = -1;
            this.gas2Label_Vulcan.Exclusive = false;
            resources.ApplyResources(this.gas2Label_Vulcan, "gas2Label_Vulcan");
            this.gas2Label_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.gas2Label_Vulcan.Name = "gas2Label_Vulcan";
            this.gas2Label_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.gas2Label_Vulcan.Offline = false;
            this.gas2Label_Vulcan.WordWrap = false;
            // 
            // collisionPressureLabel_Vulcan
            // 
            this.collisionPressureLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.collisionPressureLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.collisionPressureLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown2;
            this.collisionPressureLabel_Vulcan.DecimalPlaces = -1;
            this.collisionPressureLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.collisionPressureLabel_Vulcan, "collisionPressureLabel_Vulcan");
            this.collisionPressureLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.collisionPressureLabel_Vulcan.Name = "collisionPressureLabel_Vulcan";
            this.collisionPressureLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.collisionPressureLabel_Vulcan.Offline = false;
            this.collisionPressureLabel_Vulcan.WordWrap = false;
            // 
            // ionModeLabel_Vulcan
            // 
            this.ionModeLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ionModeLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Float;
            this.ionModeLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown;
            this.ionModeLabel_Vulcan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ionModeLabel_Vulcan.DecimalPlaces = 0;
            this.ionModeLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.ionModeLabel_Vulcan, "ionModeLabel_Vulcan");
            this.ionModeLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.ionModeLabel_Vulcan.Name = "ionModeLabel_Vulcan";
            this.ionModeLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.ionModeLabel_Vulcan.Offline = false;
            this.ionModeLabel_Vulcan.WordWrap = false;
            this.ionModeLabel_Vulcan.Click += new System.EventHandler(this.ionModeLabel_Click);
            // 
            // gasCellLabel_Vulcan
            // 
            this.gasCellLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.gasCellLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken2Step;
            this.gasCellLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown;
            this.gasCellLabel_Vulcan.DecimalPlaces = -1;
            this.gasCellLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.gasCellLabel_Vulcan, "gasCellLabel_Vulcan");
            this.gasCellLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.gasCellLabel_Vulcan.Name = "gasCellLabel_Vulcan";
            this.gasCellLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.gasCellLabel_Vulcan.Offline = false;
            this.gasCellLabel_Vulcan.WordWrap = false;
            // 
            // quad2Label_Vulcan
            // 
            this.quad2Label_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.quad2Label_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken2Step;
            this.quad2Label_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown;
            this.quad2Label_Vulcan.DecimalPlaces = -1;
            this.quad2Label_Vulcan.Exclusive = false;
            resources.ApplyResources(this.quad2Label_Vulcan, "quad2Label_Vulcan");
            this.quad2Label_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.quad2Label_Vulcan.Name = "quad2Label_Vulcan";
            this.quad2Label_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.quad2Label_Vulcan.Offline = false;
            this.quad2Label_Vulcan.WordWrap = false;
            // 
            // dynodeLabel1_Vulcan
            // 
            this.dynodeLabel1_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.dynodeLabel1_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken2Step;
            this.dynodeLabel1_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown;
            this.dynodeLabel1_Vulcan.DecimalPlaces = -1;
            this.dynodeLabel1_Vulcan.Exclusive = false;
            resources.ApplyResources(this.dynodeLabel1_Vulcan, "dynodeLabel1_Vulcan");
            this.dynodeLabel1_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.dynodeLabel1_Vulcan.Name = "dynodeLabel1_Vulcan";
            this.dynodeLabel1_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.dynodeLabel1_Vulcan.Offline = false;
            this.dynodeLabel1_Vulcan.WordWrap = false;
            // 
            // coneReadbackLabel_Vulcan
            // 
            this.coneReadbackLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.coneReadbackLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.coneReadbackLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown2;
            this.coneReadbackLabel_Vulcan.DecimalPlaces = 0;
            this.coneReadbackLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.coneReadbackLabel_Vulcan, "coneReadbackLabel_Vulcan");
            this.coneReadbackLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.coneReadbackLabel_Vulcan.Name = "coneReadbackLabel_Vulcan";
            this.coneReadbackLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.coneReadbackLabel_Vulcan.Offline = false;
            this.coneReadbackLabel_Vulcan.WordWrap = false;
            // 
            // cone2ReadbackLabel_Vulcan
            // 
            this.cone2ReadbackLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.cone2ReadbackLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.cone2ReadbackLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown2;
            this.cone2ReadbackLabel_Vulcan.DecimalPlaces = 0;
            this.cone2ReadbackLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.cone2ReadbackLabel_Vulcan, "cone2ReadbackLabel_Vulcan");
            this.cone2ReadbackLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.cone2ReadbackLabel_Vulcan.Name = "cone2ReadbackLabel_Vulcan";
            this.cone2ReadbackLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.cone2ReadbackLabel_Vulcan.Offline = false;
            this.cone2ReadbackLabel_Vulcan.WordWrap = false;
            // 
            // coronaLabel_Vulcan
            // 
            this.coronaLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.coronaLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken2Step;
            this.coronaLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown;
            this.coronaLabel_Vulcan.DecimalPlaces = -1;
            this.coronaLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.coronaLabel_Vulcan, "coronaLabel_Vulcan");
            this.coronaLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.coronaLabel_Vulcan.Name = "coronaLabel_Vulcan";
            this.coronaLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.coronaLabel_Vulcan.Offline = false;
            this.coronaLabel_Vulcan.WordWrap = false;
            // 
            // capillaryLabel_Vulcan
            // 
            this.capillaryLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.capillaryLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken2Step;
            this.capillaryLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown;
            this.capillaryLabel_Vulcan.DecimalPlaces = -1;
            this.capillaryLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.capillaryLabel_Vulcan, "capillaryLabel_Vulcan");
            this.capillaryLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.capillaryLabel_Vulcan.Name = "capillaryLabel_Vulcan";
            this.capillaryLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.capillaryLabel_Vulcan.Offline = false;
            this.capillaryLabel_Vulcan.WordWrap = false;
            // 
            // desolvationLabel_Vulcan
            // 
            this.desolvationLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.desolvationLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken2Step;
            this.desolvationLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown;
            this.desolvationLabel_Vulcan.DecimalPlaces = -1;
            this.desolvationLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.desolvationLabel_Vulcan, "desolvationLabel_Vulcan");
            this.desolvationLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.desolvationLabel_Vulcan.Name = "desolvationLabel_Vulcan";
            this.desolvationLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.desolvationLabel_Vulcan.Offline = false;
            this.desolvationLabel_Vulcan.WordWrap = false;
            // 
            // desolvationGasFlowReadback_Vulcan
            // 
            this.desolvationGasFlowReadback_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.desolvationGasFlowReadback_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.desolvationGasFlowReadback_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown2;
            this.desolvationGasFlowReadback_Vulcan.DecimalPlaces = 0;
            this.desolvationGasFlowReadback_Vulcan.Exclusive = false;
            resources.ApplyResources(this.desolvationGasFlowReadback_Vulcan, "desolvationGasFlowReadback_Vulcan");
            this.desolvationGasFlowReadback_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.desolvationGasFlowReadback_Vulcan.Name = "desolvationGasFlowReadback_Vulcan";
            this.desolvationGasFlowReadback_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.desolvationGasFlowReadback_Vulcan.Offline = false;
            this.desolvationGasFlowReadback_Vulcan.WordWrap = false;
            // 
            // apciProbeLabel_Vulcan
            // 
            this.apciProbeLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.apciProbeLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Float;
            this.apciProbeLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown;
            this.apciProbeLabel_Vulcan.DecimalPlaces = -1;
            this.apciProbeLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.apciProbeLabel_Vulcan, "apciProbeLabel_Vulcan");
            this.apciProbeLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.apciProbeLabel_Vulcan.Name = "apciProbeLabel_Vulcan";
            this.apciProbeLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.apciProbeLabel_Vulcan.Offline = false;
            this.apciProbeLabel_Vulcan.WordWrap = false;
            // 
            // apciTempReadback_Vulcan
            // 
            this.apciTempReadback_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.apciTempReadback_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.apciTempReadback_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown2;
            this.apciTempReadback_Vulcan.DecimalPlaces = 0;
            this.apciTempReadback_Vulcan.Exclusive = false;
            resources.ApplyResources(this.apciTempReadback_Vulcan, "apciTempReadback_Vulcan");
            this.apciTempReadback_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.apciTempReadback_Vulcan.Name = "apciTempReadback_Vulcan";
            this.apciTempReadback_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.apciTempReadback_Vulcan.Offline = false;
            this.apciTempReadback_Vulcan.WordWrap = false;
            // 
            // coneLabel_Vulcan
            // 
            this.coneLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.coneLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken2Step;
            this.coneLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown;
            this.coneLabel_Vulcan.DecimalPlaces = -1;
            this.coneLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.coneLabel_Vulcan, "coneLabel_Vulcan");
            this.coneLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.coneLabel_Vulcan.Name = "coneLabel_Vulcan";
            this.coneLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.coneLabel_Vulcan.Offline = false;
            this.coneLabel_Vulcan.WordWrap = false;
            // 
            // desolvationReadbackLabel_Vulcan
            // 
            this.desolvationReadbackLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.desolvationReadbackLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.desolvationReadbackLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown2;
            this.desolvationReadbackLabel_Vulcan.DecimalPlaces = 0;
            this.desolvationReadbackLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.desolvationReadbackLabel_Vulcan, "desolvationReadbackLabel_Vulcan");
            this.desolvationReadbackLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.desolvationReadbackLabel_Vulcan.Name = "desolvationReadbackLabel_Vulcan";
            this.desolvationReadbackLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.desolvationReadbackLabel_Vulcan.Offline = false;
            this.desolvationReadbackLabel_Vulcan.WordWrap = false;
            // 
            // phosphorLabel_Vulcan
            // 
            this.phosphorLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.phosphorLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken2Step;
            this.phosphorLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown;
            this.phosphorLabel_Vulcan.DecimalPlaces = -1;
            this.phosphorLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.phosphorLabel_Vulcan, "phosphorLabel_Vulcan");
            this.phosphorLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.phosphorLabel_Vulcan.Name = "phosphorLabel_Vulcan";
            this.phosphorLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.phosphorLabel_Vulcan.Offline = false;
            this.phosphorLabel_Vulcan.WordWrap = false;
            // 
            // coneGasFlowReadbackLabel_Vulcan
            // 
            this.coneGasFlowReadbackLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.coneGasFlowReadbackLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.coneGasFlowReadbackLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown2;
            this.coneGasFlowReadbackLabel_Vulcan.DecimalPlaces = 0;
            this.coneGasFlowReadbackLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.coneGasFlowReadbackLabel_Vulcan, "coneGasFlowReadbackLabel_Vulcan");
            this.coneGasFlowReadbackLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.coneGasFlowReadbackLabel_Vulcan.Name = "coneGasFlowReadbackLabel_Vulcan";
            this.coneGasFlowReadbackLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.coneGasFlowReadbackLabel_Vulcan.Offline = false;
            this.coneGasFlowReadbackLabel_Vulcan.WordWrap = false;
            // 
            // sourceTempReadbackLabel_Vulcan
            // 
            this.sourceTempReadbackLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.sourceTempReadbackLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.sourceTempReadbackLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown2;
            this.sourceTempReadbackLabel_Vulcan.DecimalPlaces = 0;
            this.sourceTempReadbackLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.sourceTempReadbackLabel_Vulcan, "sourceTempReadbackLabel_Vulcan");
            this.sourceTempReadbackLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.sourceTempReadbackLabel_Vulcan.Name = "sourceTempReadbackLabel_Vulcan";
            this.sourceTempReadbackLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.sourceTempReadbackLabel_Vulcan.Offline = false;
            this.sourceTempReadbackLabel_Vulcan.WordWrap = false;
            // 
            // sourceLabel_Vulcan
            // 
            this.sourceLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.sourceLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken2Step;
            this.sourceLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown;
            this.sourceLabel_Vulcan.DecimalPlaces = -1;
            this.sourceLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.sourceLabel_Vulcan, "sourceLabel_Vulcan");
            this.sourceLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.sourceLabel_Vulcan.Name = "sourceLabel_Vulcan";
            this.sourceLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.sourceLabel_Vulcan.Offline = false;
            this.sourceLabel_Vulcan.WordWrap = false;
            // 
            // detectorLabel_Vulcan
            // 
            this.detectorLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.detectorLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Float;
            this.detectorLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown;
            this.detectorLabel_Vulcan.DecimalPlaces = -1;
            this.detectorLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.detectorLabel_Vulcan, "detectorLabel_Vulcan");
            this.detectorLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.detectorLabel_Vulcan.Name = "detectorLabel_Vulcan";
            this.detectorLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.detectorLabel_Vulcan.Offline = false;
            this.detectorLabel_Vulcan.WordWrap = false;
            // 
            // gasLabel_Vulcan
            // 
            this.gasLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.gasLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Float;
            this.gasLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown;
            this.gasLabel_Vulcan.DecimalPlaces = -1;
            this.gasLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.gasLabel_Vulcan, "gasLabel_Vulcan");
            this.gasLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.gasLabel_Vulcan.Name = "gasLabel_Vulcan";
            this.gasLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.gasLabel_Vulcan.Offline = false;
            this.gasLabel_Vulcan.WordWrap = false;
            // 
            // quadLabel_Vulcan
            // 
            this.quadLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.quadLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken2Step;
            this.quadLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown;
            this.quadLabel_Vulcan.DecimalPlaces = -1;
            this.quadLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.quadLabel_Vulcan, "quadLabel_Vulcan");
            this.quadLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.quadLabel_Vulcan.Name = "quadLabel_Vulcan";
            this.quadLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.quadLabel_Vulcan.Offline = false;
            this.quadLabel_Vulcan.WordWrap = false;
            // 
            // probeLabel_Vulcan
            // 
            this.probeLabel_Vulcan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.probeLabel_Vulcan.ConsoleBackStyle = ElveZa.BackgroundStyleType.Float;
            this.probeLabel_Vulcan.ConsoleFontStyle = ElveZa.FontStyleType.Countdown;
            this.probeLabel_Vulcan.DecimalPlaces = -1;
            this.probeLabel_Vulcan.Exclusive = false;
            resources.ApplyResources(this.probeLabel_Vulcan, "probeLabel_Vulcan");
            this.probeLabel_Vulcan.ForeColor = System.Drawing.Color.Navy;
            this.probeLabel_Vulcan.Name = "probeLabel_Vulcan";
            this.probeLabel_Vulcan.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.probeLabel_Vulcan.Offline = false;
            this.probeLabel_Vulcan.WordWrap = false;
            // 
            // vulcanPicture
            // 
            resources.ApplyResources(this.vulcanPicture, "vulcanPicture");
            this.vulcanPicture.Name = "vulcanPicture";
            this.vulcanPicture.TabStop = false;
            // 
            // alarmText
            // 
            this.alarmText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.alarmText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Float;
            this.alarmText.ConsoleFontStyle = ElveZa.FontStyleType.Headline2;
            this.alarmText.DecimalPlaces = -1;
            this.alarmText.Exclusive = false;
            resources.ApplyResources(this.alarmText, "alarmText");
            this.alarmText.ForeColor = System.Drawing.Color.Red;
            this.alarmText.Name = "alarmText";
            this.alarmText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.alarmText.Offline = false;
            this.alarmText.WordWrap = false;
            // 
            // stateText
            // 
            this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Float;
            this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.Headline;
            this.stateText.DecimalPlaces = -1;
            this.stateText.Exclusive = false;
            resources.ApplyResources(this.stateText, "stateText");
            this.stateText.ForeColor = System.Drawing.Color.Navy;
            this.stateText.Name = "stateText";
            this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.stateText.Offline = false;
            this.stateText.WordWrap = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.Controls.Add(this.alarmText);
            this.Controls.Add(this.stateText);
            this.Controls.Add(this.displayPanel);
            this.Controls.Add(this.ledPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MSDisplayVulcanForm";
            this.Tag = "";
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.MSDisplayVulcanForm_Deactivate);
            this.Activated += new System.EventHandler(this.MSDisplayVulcanForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
            this.ledPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.operateStandbyLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.operate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.displayPanel)).EndInit();
            this.displayPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.diffAp2Label_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diffApLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ionGuidePressureLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diffAp2ReadbackLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diffAp1ReadbackLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nanoflowGasFlowReadback_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appiLampLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionEnergyLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionEnergyReadbackLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exitLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exitReadbackLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.entranceLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.entranceReadbackLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coronaReadbackLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.capillaryReadbackLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionGasFlowLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gas2Label_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionPressureLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ionModeLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gasCellLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quad2Label_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dynodeLabel1_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coneReadbackLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cone2ReadbackLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coronaLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.capillaryLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.desolvationLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.desolvationGasFlowReadback_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.apciProbeLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.apciTempReadback_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coneLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.desolvationReadbackLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.phosphorLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coneGasFlowReadbackLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceTempReadbackLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detectorLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gasLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quadLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.probeLabel_Vulcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vulcanPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Reads MSStatusXml once and hands the string back through statusObject. The out value
        /// stays null when no remote interface is set or when the read throws. Exceptions are
        /// logged and not rethrown, so DisplayStatusData has to cope with a null status.
        /// </summary>
        private void GetStatusThread(out object statusObject)
        {
            // Assigned before the try because an out parameter must be set on every path,
            // including the catch.
            statusObject = null;
            try
            {
                if (this.iRemoteMS != null)
                {
                    string statusXml = this.iRemoteMS.MSStatusXml;
                    // Returned as the raw string; all parsing happens in DisplayStatusData.
                    statusObject = statusXml;
                }
            }
            catch (System.Exception e)
            {
                ElveZa.TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Builds one element of the form &lt;param name="..." type="string"&gt;value&lt;/param&gt;
        /// and appends it to parentNode. For Name "Mode" and Value "ES+" that gives &lt;param
        /// name="Mode" type="string"&gt;ES+&lt;/param&gt;. The ref parameters are only read here.
        /// </summary>
        private static void AddNode(ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement parentNode, string Name, string Value)
        {
            System.Xml.XmlElement node = xmlDoc.CreateElement("param");
            node.SetAttribute("name", Name);
            // The type attribute is the literal string whatever Value holds.
            node.SetAttribute("type", "string");
            node.InnerText = Value;
            parentNode.AppendChild(node);
        }

        /// <summary>
        /// Maps the LedState text of the status root onto the operate/standby LED and turns the
        /// power LED on. With no remote interface, both LEDs go off and the XML is not read.
        /// Matching is exact and case-sensitive: "Green" gives On and "Green Flashing" gives
        /// Blinking, while an unlisted value such as "green" leaves the LED in its previous mode.
        /// </summary>
        private void SetMSLeds(System.Xml.XmlNode MSRoot)
        {
            if (this.iRemoteMS != null)
            {
                // If the root has no LedState child the indexer returns null and this throws; the
                // exception ends the cycle in the catch of DisplayStatusData.
                string LedMode = MSRoot["LedState"].InnerText;
                switch (LedMode)
                {
                    case "Off":
                        this.operateStandbyLed.Mode = ElveZa.LED.Mode.Off;
                        break;

                    case "Green":
                        this.operateStandbyLed.Mode = ElveZa.LED.Mode.On;
                        break;

                    case "Green Flashing":
                        this.operateStandbyLed.Mode = ElveZa.LED.Mode.Blinking;
                        break;

                    case "Red":
                        this.operateStandbyLed.Mode = ElveZa.LED.Mode.Fault;
                        break;

                    case "Red Flashing":
                        this.operateStandbyLed.Mode = ElveZa.LED.Mode.FlashingFault;
                        break;

                    case "Visual Identify":
                        this.operateStandbyLed.Mode = ElveZa.LED.Mode.Identify;
                        break;

                    // Yellow is the only value mapped to Standby.
                    case "Yellow":
                        this.operateStandbyLed.Mode = ElveZa.LED.Mode.Standby;
                        break;
                }

                // Set after the switch, so the power LED is on even when the LedState value was
                // not recognised.
                this.powerLed.Mode = ElveZa.LED.Mode.On;
            }
            else
            {
                // Without an interface both LEDs are forced off whatever the XML says.
                this.operateStandbyLed.Mode = ElveZa.LED.Mode.Off;
                this.powerLed.Mode = ElveZa.LED.Mode.Off;
            }
        }

        /// <summary>
        /// First derives the offline state from the global and remote online flags, then updates
        /// the texts, the toolbar and the base Offline flag. Only when a status string is present
        /// and the target is online does it parse the XML, refresh LEDs, interlocks and readbacks,
        /// and compute the health state. A missing element or unparsable number throws and is
        /// logged. Labels already written this cycle keep their new text, while the rest, including
        /// SetMSHealth, are skipped.
        /// </summary>
        private void DisplayStatusData(object oStatusXml)
        {
            try
            {
                // determine the ready state of the ms target
                bool offline = (!ElveZa.MSGlobals.isOnLine) || (!this.iRemoteMS.IsOnLine);
                // These two texts follow IsOnLine alone, while base.Offline also takes the global
                // online flag and IsOffline into account.
                this.stateText.TruncatedText = this.iRemoteMS.IsOnLine ? "" : ElveZa.Resources.GetString("stateErrorText");
                this.alarmText.TruncatedText = this.iRemoteMS.IsOnLine ? "" : ElveZa.Resources.GetString("alarmCommsErrorText");
                // Example: with global online true, remote IsOnLine true and IsOffline true,
                // offline is false, so parsing still runs. The form is still marked Offline, and
                // the health state is forced to Offline later.
                base.Offline = offline || this.iRemoteMS.IsOffline;

                // pass the current status to the tool bars
                this.toolbar.SetOffline("MS", offline);
                // Runs before the XML is parsed, so it sees isAcquiring as set by the previous
                // successful cycle.
                this.UpdateToolbars();
                // Defaults used when nothing is parsed: the Offline state and empty texts.
                // SetMSHealth turns these into either the offline text or an empty state line.
                ElveZa.MSGlobals.LedState state = ElveZa.MSGlobals.LedState.Offline;
                string readyText = string.Empty;
                string readyTip = string.Empty;
                // A null status, from a missing interface or a failed read in GetStatusThread, or
                // an offline target skips all parsing.
                if ((null != oStatusXml) && (offline == false))
                {
                    // interpret the retrieved status fields
                    string statusXml = (string)oStatusXml;
                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    // With no resolver, LoadXml does not fetch external DTDs or entities the text
                    // might reference.
                    doc.XmlResolver = null;
                    // Malformed text throws an XmlException here, ending the cycle in the catch
                    // before any label changes.
                    doc.LoadXml(statusXml);
                    // Every field below is read by name as a direct child of this root element.
                    System.Xml.XmlNode MSRoot = doc.DocumentElement;
                    ElveZa.DataSystemCheck.IsEmpower();

                    // set the manual roller LEDs
                    this.SetMSLeds(MSRoot);

                    // set interlocks based upon collected acquisition data
                    ElveZa.MSGlobals.isAcquiring = "true" == MSRoot["ACQUIRING"].InnerText;
                    // Exclusive when acquiring, when globally online and exclusive, or when the
                    // remote target is locked. For example, not acquiring, online, not exclusive
                    // and unlocked gives false.
                    this.Exclusive = ElveZa.MSGlobals.isAcquiring || (ElveZa.MSGlobals.isOnLine && ElveZa.MSGlobals.isExclusive) || this.iRemoteMS.IsLocked;

                    // enable toolbar manual stop-flow control based upon flow status
                    bool flowing = ElveZa.SystemParameters.ToBool("IsPumpFlowing");
                    // Stop-flow is enabled purely from the IsPumpFlowing system parameter, not
                    // from the XML.
                    this.toolbar.EnableButton(ElveZa.MSToolBar.ToolButton.StopFlow, flowing);

                    // update ion mode
                    this.ionMode = MSRoot["ION_MODE"].InnerText;
                    // The text is looked up under IonMode_ plus the raw mode, for example
                    // "IonMode_ES+" for ES+.
                    this.ionModeLabel_Vulcan.Text = ElveZa.Resources.GetString("IonMode_" + this.ionMode);

                    // get current voltage mode
                    string voltageMode = MSRoot["CURRENT_VOLTAGE_MODE"].InnerText;
                    // The lamp text is set for every mode, but only the APPI branches leave the
                    // label visible.
                    this.appiLampLabel_Vulcan.Text = MSDisplayVulcanForm.GetAPPIStatus(MSRoot["APPI_LAMP_STATE"].InnerText);
                    this.capillaryLabel_Vulcan.Visible = true;
                    // A mode that matches none of the branches below keeps the capillary labels
                    // visible. Every other visibility and mode-specific text stays as the last
                    // matched mode set it.
                    this.capillaryReadbackLabel_Vulcan.Visible = true;

                    // set nano mode
                    if ((this.ionMode == "NanoFlow+") || (this.ionMode == "NanoFlow-"))
                    {
                        // ES desolv lbls invisible
                        this.desolvationLabel_Vulcan.Visible = false;
                        this.desolvationReadbackLabel_Vulcan.Visible = false;
                        this.desolvationGasFlowReadback_Vulcan.Visible = false;
                        // The nanoflow gas label stays visible in every mode and only its source
                        // field changes: NANO_FLOW_RB here and NEBULISER_GAS_FLOW_RB elsewhere.
                        this.nanoflowGasFlowReadback_Vulcan.Visible = true;
                        this.apciProbeLabel_Vulcan.Visible = false;
                        this.apciTempReadback_Vulcan.Visible = false;

                        // APcI corona readback label invisible
                        this.coronaLabel_Vulcan.Visible = false;
                        this.coronaReadbackLabel_Vulcan.Visible = false;
                        this.cone2ReadbackLabel_Vulcan.Visible = false;

                        // ES Cone/Repeller readback
                        this.coneReadbackLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["ES_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0") + " " + ElveZa.Resources.GetString("MSDisplay_ConeVoltage_Units");

                        // ES capillary readback
                        this.capillaryLabel_Vulcan.Text = ElveZa.Resources.GetString("MSDisplay_CapillaryLabel");
                        // Two decimals with the invariant parser: "3.456" becomes "3.46" before
                        // the unit text, whatever the user's decimal separator. The cone readbacks
                        // use "0" instead, so "12.6" shows as 13.
                        this.capillaryReadbackLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0.00") + " " + ElveZa.Resources.GetString("MSDisplay_CapillaryVoltage_Units");

                        // APPI lamp readback invisible
                        this.appiLampLabel_Vulcan.Visible = false;

                        // Glayer readback
                        this.nanoflowGasFlowReadback_Vulcan.Text = System.Convert.ToDouble(MSRoot["NANO_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0.00") + " " + ElveZa.Resources.GetString("MSDisplay_NanoflowGasFlow_Units");
                    }
                    else if ((this.ionMode == "ES+") || (this.ionMode == "ES-"))
                    {
                        // ES desolv lbls visible
                        this.desolvationLabel_Vulcan.Visible = true;
                        // ES shows the desolvation labels and hides the APcI probe and corona
                        // labels, and its nanoflow label carries the nebuliser flow.
                        this.desolvationReadbackLabel_Vulcan.Visible = true;
                        this.desolvationGasFlowReadback_Vulcan.Visible = true;
                        this.nanoflowGasFlowReadback_Vulcan.Visible = true;
                        this.apciProbeLabel_Vulcan.Visible = false;
                        this.apciTempReadback_Vulcan.Visible = false;

                        // APcI corona readback label invisible
                        this.coronaLabel_Vulcan.Visible = false;
                        this.coronaReadbackLabel_Vulcan.Visible = false;
                        this.cone2ReadbackLabel_Vulcan.Visible = false;

                        // ES Cone/Repeller readback
                        this.coneReadbackLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["ES_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0") + " " + ElveZa.Resources.GetString("MSDisplay_ConeVoltage_Units");

                        // ES capillary readback
                        this.capillaryLabel_Vulcan.Text = ElveZa.Resources.GetString("MSDisplay_CapillaryLabel");
                        this.capillaryReadbackLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0.00") + " " + ElveZa.Resources.GetString("MSDisplay_CapillaryVoltage_Units");

                        // APPI lamp readback invisible
                        this.appiLampLabel_Vulcan.Visible = false;

                        // Nebulizer Gas readback
                        this.nanoflowGasFlowReadback_Vulcan.Text = System.Convert.ToDouble(MSRoot["NEBULISER_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0.00") + " " + ElveZa.Resources.GetString("MSDisplay_NanoflowGasFlow_Units");
                    }
                    else if ((this.ionMode == "APcI+") || (this.ionMode == "APcI-"))
                    {
                        // desolv lbls invisible
                        this.desolvationLabel_Vulcan.Visible = false;
                        this.desolvationReadbackLabel_Vulcan.Visible = false;
                        // APcI keeps the desolvation gas flow visible but hides the desolvation
                        // label and temperature. It takes the probe temperature and cone voltage
                        // from the PROBE_ and APCI_ fields.
                        this.desolvationGasFlowReadback_Vulcan.Visible = true;
                        this.nanoflowGasFlowReadback_Vulcan.Visible = true;
                        this.apciProbeLabel_Vulcan.Visible = true;
                        this.apciTempReadback_Vulcan.Visible = true;

                        // APcI probe and corona lbls
                        this.coronaLabel_Vulcan.Visible = true;
                        this.coronaReadbackLabel_Vulcan.Visible = true;
                        this.cone2ReadbackLabel_Vulcan.Visible = false;

                        // probe temp readback
                        this.apciTempReadback_Vulcan.Text = System.Convert.ToDouble(MSRoot["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0") + " " + ElveZa.Resources.GetString("MSDisplay_APcIProbeTemp_Units");

                        // APcI Cone/Repeller readback
                        this.coneReadbackLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["APCI_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0") + " " + ElveZa.Resources.GetString("MSDisplay_ConeVoltage_Units");

                        // capillary readback invisible
                        this.capillaryLabel_Vulcan.Visible = false;
                        // This branch hides the capillary labels. They are shown again before the
                        // mode branches run on each cycle.
                        this.capillaryReadbackLabel_Vulcan.Visible = false;

                        // APPI lamp readback invisible
                        this.appiLampLabel_Vulcan.Visible = false;

                        // Nebulizer Gas readback
                        this.nanoflowGasFlowReadback_Vulcan.Text = System.Convert.ToDouble(MSRoot["NEBULISER_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0.00") + " " + ElveZa.Resources.GetString("MSDisplay_NanoflowGasFlow_Units");
                    }
                    else if ((this.ionMode == "APPI+") || (this.ionMode == "APPI-"))
                    {
                        // desolv lbls invisible
                        this.desolvationLabel_Vulcan.Visible = false;
                        this.desolvationReadbackLabel_Vulcan.Visible = false;
                        // APPI shows the probe labels and reads the cone from
                        // APPI_SAMPLE_CONE_VOLTAGE_RB. It relabels the capillary row as repeller
                        // while still reading CAPILLARY_VOLTAGE_RB.
                        this.desolvationGasFlowReadback_Vulcan.Visible = true;
                        this.nanoflowGasFlowReadback_Vulcan.Visible = true;
                        this.apciProbeLabel_Vulcan.Visible = true;
                        this.apciTempReadback_Vulcan.Visible = true;

                        // APcI corona readback label invisible
                        this.coronaLabel_Vulcan.Visible = false;
                        this.coronaReadbackLabel_Vulcan.Visible = false;
                        this.cone2ReadbackLabel_Vulcan.Visible = false;

                        // probe temp readback
                        this.apciTempReadback_Vulcan.Text = System.Convert.ToDouble(MSRoot["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0") + " " + ElveZa.Resources.GetString("MSDisplay_APcIProbeTemp_Units");
                        this.coneReadbackLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["APPI_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0") + " " + ElveZa.Resources.GetString("MSDisplay_ConeVoltage_Units");

                        // ES capillary readback is actually APPI Repel readback
                        this.capillaryLabel_Vulcan.Text = ElveZa.Resources.GetString("MSDisplay_RepellerLabel");
                        this.capillaryReadbackLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0.00") + " " + ElveZa.Resources.GetString("MSDisplay_CapillaryVoltage_Units");

                        // APPI lamp readback visible
                        this.appiLampLabel_Vulcan.Visible = true;

                        // Nebulizer Gas readback
                        this.nanoflowGasFlowReadback_Vulcan.Text = System.Convert.ToDouble(MSRoot["NEBULISER_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0.00") + " " + ElveZa.Resources.GetString("MSDisplay_NanoflowGasFlow_Units");
                    }
                    else if ((this.ionMode == "ESCi+") || (this.ionMode == "ESCi-"))
                    {
                        // ES desolv lbls visible
                        this.desolvationLabel_Vulcan.Visible = true;
                        this.desolvationReadbackLabel_Vulcan.Visible = true;
                        // ESCi is the only ES-based mode with corona and a second cone readback:
                        // the first cone comes from the ES field and the second from the APCI
                        // field.
                        this.desolvationGasFlowReadback_Vulcan.Visible = true;
                        this.nanoflowGasFlowReadback_Vulcan.Visible = true;
                        this.apciProbeLabel_Vulcan.Visible = false;
                        this.apciTempReadback_Vulcan.Visible = false;

                        // ES corona lbl visible
                        this.coronaLabel_Vulcan.Visible = true;
                        this.coronaReadbackLabel_Vulcan.Visible = true;
                        this.cone2ReadbackLabel_Vulcan.Visible = true;

                        // ES Cone/Repeller readback
                        this.coneReadbackLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["ES_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0") + " " + ElveZa.Resources.GetString("MSDisplay_ConeVoltage_Units");
                        this.cone2ReadbackLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["APCI_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0") + " " + ElveZa.Resources.GetString("MSDisplay_ConeVoltage_Units");

                        // ES capillary readback
                        this.capillaryLabel_Vulcan.Text = ElveZa.Resources.GetString("MSDisplay_CapillaryLabel");
                        this.capillaryReadbackLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0.00") + " " + ElveZa.Resources.GetString("MSDisplay_CapillaryVoltage_Units");

                        // APPI lamp readback invisible
                        this.appiLampLabel_Vulcan.Visible = false;

                        // Nebulizer Gas readback
                        this.nanoflowGasFlowReadback_Vulcan.Text = System.Convert.ToDouble(MSRoot["NEBULISER_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0.00") + " " + ElveZa.Resources.GetString("MSDisplay_NanoflowGasFlow_Units");
                    }
                    else if ((this.ionMode == "APPI+/APcI+") || (this.ionMode == "APPI-/APcI-"))
                    {
                        // no desolv lbls
                        this.desolvationLabel_Vulcan.Visible = false;
                        this.desolvationReadbackLabel_Vulcan.Visible = false;
                        // The combined APPI/APcI modes show every source label except the
                        // desolvation label and temperature. The cone comes from the APPI field,
                        // the second cone from the APCI field, and the capillary row carries the
                        // repeller label.
                        this.desolvationGasFlowReadback_Vulcan.Visible = true;
                        this.nanoflowGasFlowReadback_Vulcan.Visible = true;
                        this.apciProbeLabel_Vulcan.Visible = true;
                        this.apciTempReadback_Vulcan.Visible = true;

                        // APcI corona readback
                        this.coronaLabel_Vulcan.Visible = true;
                        this.coronaReadbackLabel_Vulcan.Visible = true;
                        this.cone2ReadbackLabel_Vulcan.Visible = true;

                        // probe temp readback
                        this.apciTempReadback_Vulcan.Text = System.Convert.ToDouble(MSRoot["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0") + " " + ElveZa.Resources.GetString("MSDisplay_APcIProbeTemp_Units");
                        this.coneReadbackLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["APPI_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0") + " " + ElveZa.Resources.GetString("MSDisplay_ConeVoltage_Units");
                        this.cone2ReadbackLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["APCI_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0") + " " + ElveZa.Resources.GetString("MSDisplay_ConeVoltage_Units");

                        // ES capillary readback is actually APPI Repel readback
                        this.capillaryLabel_Vulcan.Text = ElveZa.Resources.GetString("MSDisplay_RepellerLabel");
                        this.capillaryReadbackLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0.00") + " " + ElveZa.Resources.GetString("MSDisplay_CapillaryVoltage_Units");

                        // APPI lamp readback visible
                        this.appiLampLabel_Vulcan.Visible = true;

                        // GC2 readback
                        this.nanoflowGasFlowReadback_Vulcan.Text = System.Convert.ToDouble(MSRoot["NEBULISER_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0.00") + " " + ElveZa.Resources.GetString("MSDisplay_NanoflowGasFlow_Units");
                    }

                    // Desolv temp readback
                    this.desolvationReadbackLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["DESOLVATION_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0") + " " + ElveZa.Resources.GetString("MSDisplay_DesolvTemp_Units");

                    // ion guide pressure readback
                    this.ionGuidePressureLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["ION_GUIDE_VACUUM_READING"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0.00E+00") + " " + ElveZa.Resources.GetString("MSDisplay_CollisionPressure_Units");

                    // DC1 pressure readback
                    this.collisionPressureLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["COLLISION_VACUUM_READING"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0.00E+00") + " " + ElveZa.Resources.GetString("MSDisplay_CollisionPressure_Units");

                    // source temperature readback
                    this.sourceTempReadbackLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["SOURCE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0") + " " + ElveZa.Resources.GetString("MSDisplay_SourceTemp_Units");

                    // Glayer readback
                    this.desolvationGasFlowReadback_Vulcan.Text = System.Convert.ToDouble(MSRoot["DESOLVATION_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0") + " " + ElveZa.Resources.GetString("MSDisplay_DesolvationGasFlow_Units");

                    // Glayer readback
                    this.coneGasFlowReadbackLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["CONE_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0") + " " + ElveZa.Resources.GetString("MSDisplay_ConeGasFlow_Units");

                    // DC1 gas readback
                    this.collisionGasFlowLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["COLLISION_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0.00") + " " + ElveZa.Resources.GetString("MSDisplay_CollisionGasFlow_Units");

                    // STOR entrance Unit and update
                    this.entranceReadbackLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["STOR_ENTRANCE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0") + " " + ElveZa.Resources.GetString("MSDisplay_EntranceVoltage_Units");

                    // SWAVE exit Unit and update
                    this.exitReadbackLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["SWAVE_ENTRANCE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0.00") + " " + ElveZa.Resources.GetString("MSDisplay_ExitVoltage_Units");

                    // DC1 collision energy
                    this.collisionEnergyReadbackLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["COLLISION_ENERGY_SETTING"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0") + " " + ElveZa.Resources.GetString("MSDisplay_CollisionEnergy_Units");

                    // DiffAp1
                    this.diffAp1ReadbackLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["TWAVE2_CH0_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0.0") + " " + ElveZa.Resources.GetString("MSDisplay_EntranceVoltage_Units");
                    // Channels 0 and 10 of TWAVE2 feed the two differential aperture readbacks,
                    // each with one decimal and the entrance voltage unit text.
                    this.diffAp2ReadbackLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["TWAVE2_CH10_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0.0") + " " + ElveZa.Resources.GetString("MSDisplay_EntranceVoltage_Units");

                    // update corona current readback
                    if ("current" == voltageMode)
                    {
                        // Exact comparison: any voltage mode other than "current", including an
                        // empty one, selects the voltage readback instead. The corona text is
                        // refreshed every cycle, even in modes where its labels are hidden.
                        this.coronaReadbackLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["CORONA_CURRENT_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0.0") + " " + ElveZa.Resources.GetString("MSDisplay_CoronaCurrent_Units");
                    }

                    // update corona voltage readback per value
                    else
                    {
                        this.coronaReadbackLabel_Vulcan.Text = System.Convert.ToDouble(MSRoot["CORONA_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString("0.0") + " " + ElveZa.Resources.GetString("MSDisplay_CoronaVoltage_Units");
                    }

                    // update the general ready status
                    state = (MSRoot["MS_HEALTH"].InnerText == "ready") ? ElveZa.MSGlobals.LedState.Standby : ElveZa.MSGlobals.LedState.Error;
                    // MS_HEALTH "ready" gives Standby and anything else gives Error; IsOffline
                    // true then turns either result into Offline.
                    state = (this.iRemoteMS.IsOffline) ? ElveZa.MSGlobals.LedState.Offline : state;
                    // MS_HEALTH_TRANSLATION_ID must exist even for a ready target, or the cycle
                    // ends in the catch before SetMSHealth runs.
                    string translateID = MSRoot["MS_HEALTH_TRANSLATION_ID"].InnerText;
                    // Message and advice come from the same translation ID; the message becomes
                    // the state line and the advice is passed on as the tip.
                    readyText = ElveZa.Resources.GetICSEnumeration(translateID, "message");
                    readyTip = ElveZa.Resources.GetICSEnumeration(translateID, "advice");
                }

                // update ready and status lines as appropriate
                this.SetMSHealth(state, readyText, readyTip);
            }
            catch (System.Exception e)
            {
                // Exceptions are logged and not rethrown into the realtime thread's event.
                ElveZa.TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Sets the MS status information.
        /// </summary>
        /// <param name="ledState">state of the LED</param>
        /// <param name="readyText">text desccribing the target state suitable for showing on an ms display</param>
        /// <param name="readyTip">tip shown for the ready text</param>
        private void SetMSHealth(ElveZa.MSGlobals.LedState ledState, string readyText, string readyTip)
        {
            // Reads the offline flag from the global MSGlobals.RemoteMS rather than this form's
            // iRemoteMS. When that is offline, the cached offline text replaces readyText.
            if (ElveZa.MSGlobals.RemoteMS.IsOffline)
            {
                this.stateText.Text = this.targetOfflineText;
            }
            else
            {
                this.stateText.Text = readyText;
            }
        }

        /// <summary>
        /// Builds the toolbar and adds it to f. On systems other than iSeriesMS, a separator and
        /// ReturnHome come first. Then a separator and the Operate, Gas, CollisionGas and Tune
        /// buttons follow, each registered under a string key that its delegate is then attached
        /// by.
        /// </summary>
        public ElveZa.MSToolBar AddToolbar(System.Windows.Forms.Form f)
        {
            // Toggle buttons get two images, first the Off picture and then the On picture; the
            // tune button has a single image.
            System.Drawing.Bitmap[] bmps_operate = { MSToolBar.LoadBitmap("ElveZa.MSDetector", "ElveZa.Images.OperateOffTool_large.gif"), MSToolBar.LoadBitmap("ElveZa.MSDetector", "ElveZa.Images.OperateOnTool_large.gif") };
            System.Drawing.Bitmap[] bmps_gas = { MSToolBar.LoadBitmap("ElveZa.MSDetector", "ElveZa.Images.GasOffTool_large.gif"), MSToolBar.LoadBitmap("ElveZa.MSDetector", "ElveZa.Images.GasOnTool_large.gif") };
            // Collision gas uses the same gas image resources but loads its own bitmap instances.
            System.Drawing.Bitmap[] bmps_collisiongas = { MSToolBar.LoadBitmap("ElveZa.MSDetector", "ElveZa.Images.GasOffTool_large.gif"), MSToolBar.LoadBitmap("ElveZa.MSDetector", "ElveZa.Images.GasOnTool_large.gif") };
            System.Drawing.Bitmap[] bmps_tune = { MSToolBar.LoadBitmap("ElveZa.MSDetector", "ElveZa.Images.TuneTool_large.gif") };

            // Sized from the form's current Size, which is why the constructor calls this after
            // InitializeComponent.
            ElveZa.MSToolBar toolbar = new ElveZa.MSToolBar(base.Size, new ElveZa.MSToolBar.ToolButton[1]);
            if (ElveZa.Globals.systemStyle.Type != AcquitySettings.SystemTypes.iSeriesMS)
            {
                toolbar.AddButton(ElveZa.MSToolBar.ToolButton.Separator);
                toolbar.AddButton(ElveZa.MSToolBar.ToolButton.ReturnHome);
            }

            f.Controls.Add(toolbar);
            // ReturnHome and StopFlow handlers are attached on every system type. StopFlow's
            // enabled state is set on each parsed cycle in DisplayStatusData.
            toolbar.SetButtonDelegate(ElveZa.MSToolBar.ToolButton.ReturnHome, new ElveZa.MSToolBar.MSToolButtonDelegate(ElveZa.Globals.ReturnHome_Click));
            toolbar.SetButtonDelegate(ElveZa.MSToolBar.ToolButton.StopFlow, new ElveZa.MSToolBar.MSToolButtonDelegate(ElveZa.Globals.StopFlow_click));
            toolbar.AddButton(ElveZa.MSToolBar.ToolButton.Separator);
            toolbar.AddButton(bmps_operate, ElveZa.Resources.GetString("ToolBarButton_Operate"), ElveZa.Resources.GetString("ToolBarButton_OperateTooltip"), "Operate");
            toolbar.SetButtonDelegate("Operate", new ElveZa.MSToolBar.MSToolButtonDelegate(ElveZa.MSGlobals.OnOperateStandby));
            toolbar.AddButton(bmps_gas, ElveZa.Resources.GetString("ToolBarButton_GasOn"), ElveZa.Resources.GetString("ToolBarButton_GasOnTooltip"), "Gas");
            toolbar.SetButtonDelegate("Gas", new ElveZa.MSToolBar.MSToolButtonDelegate(ElveZa.MSGlobals.OnGasOnOff));
            toolbar.AddButton(bmps_collisiongas, ElveZa.Resources.GetString("ToolBarButton_CollisionGasOn"), ElveZa.Resources.GetString("ToolBarButton_CollisionGasOnTooltip"), "CollisionGas");
            toolbar.SetButtonDelegate("CollisionGas", new ElveZa.MSToolBar.MSToolButtonDelegate(ElveZa.MSGlobals.OnCollisionGasOnOff));
            toolbar.AddButton(bmps_tune, ElveZa.Resources.GetString("ToolBarButton_TuneShow"), ElveZa.Resources.GetString("ToolBarButton_TuneShowTooltip"), "Tune");
            toolbar.SetButtonDelegate("Tune", new ElveZa.MSToolBar.MSToolButtonDelegate(ElveZa.MSGlobals.OnShowTunePage));

            return toolbar;
        }

        /// <summary>
        /// Builds a Configure menu with a module information item, a Maintain menu with a log entry
        /// item, and the shared help menu, then adds the control to f. The information item's
        /// Update handler enables it only in simulation or when the remote target is available.
        /// </summary>
        public override Crownwood.DotNetMagic.Menus.MenuControl AddMenu(System.Windows.Forms.Form f)
        {
            Crownwood.DotNetMagic.Menus.MenuControl menu = ElveZa.Globals.CreateMenu();
            // Copies f's background so the menu matches the form it is added to.
            menu.BackColor = f.BackColor;
            Crownwood.DotNetMagic.Menus.MenuCommand fileMenu = new Crownwood.DotNetMagic.Menus.MenuCommand(ElveZa.Resources.GetString("Menu_Configure"));
            menu.MenuCommands.Add(fileMenu);

            Crownwood.DotNetMagic.Menus.MenuCommand infoMenu = new Crownwood.DotNetMagic.Menus.MenuCommand(ElveZa.Resources.GetString("Menu_ViewModuleInformation"), new System.EventHandler(this.OnMenuShowInfo));
            fileMenu.MenuCommands.Add(infoMenu);
            infoMenu.Update += new System.EventHandler(this.MenuItemAvailable);

            Crownwood.DotNetMagic.Menus.MenuCommand maintenanceMenu = new Crownwood.DotNetMagic.Menus.MenuCommand(ElveZa.Resources.GetString("Menu_Maintain"));
            menu.MenuCommands.Add(maintenanceMenu);
            maintenanceMenu.MenuCommands.Add(new Crownwood.DotNetMagic.Menus.MenuCommand(ElveZa.Resources.GetString("Menu_CreateLogEntry"), new System.EventHandler(this.OnAddLogEntry)));

            ElveZa.Globals.AddHelpMenu(menu);

            f.Controls.Add(menu);
            return menu;
        }

        protected void OnMenuShowInfo(object sender, System.EventArgs e)
        {
            // Opens the module information dialog modally for this form's remote interface.
            ElveZa.MSSystemInfo infoForm = new ElveZa.MSSystemInfo(this.iRemoteMS);
            infoForm.ShowDialog();
        }

        /// <summary>
        /// In service mode, availability decides as for the information item; outside it the item
        /// is disabled. The sender is expected to be a MenuCommand.
        /// </summary>
        protected void OnTroubleShootMenuUpdate(object sender, System.EventArgs e)
        {
            if (ElveZa.Globals.isServiceMode)
            {
                this.MenuItemAvailable(sender, e);
                return;
            }

            Crownwood.DotNetMagic.Menus.MenuCommand item = sender as Crownwood.DotNetMagic.Menus.MenuCommand;
            item.Enabled = false;
        }

        protected void OnAddLogEntry(object sender, System.EventArgs e)
        {
            ElveZa.AddLogEntry frm = new ElveZa.AddLogEntry();
            // The log entry dialog is preselected with the global RemoteMS name, not this form's
            // interface.
            frm.SelectedInstrument = ElveZa.MSGlobals.RemoteMS.Name;
            frm.ShowDialog();
        }

        private void tunePageButton_Click(object sender, System.EventArgs e)
        {
            // Does nothing when no remote interface is set.
            if (this.iRemoteMS != null)
            {
                this.iRemoteMS.ShowTunePage();
            }
        }

        private void MSDisplayVulcanForm_Deactivate(object sender, System.EventArgs e)
        {
            // Updates are wanted only while this form is active; Activated turns them back on.
            this.realtimeThread.EnableUpdates = false;
        }

        private void MSDisplayVulcanForm_Activated(object sender, System.EventArgs e)
        {
            this.realtimeThread.EnableUpdates = true;
            // GetHelpID runs before SetHelpID, so filename and keyword hold the help ID in effect
            // before this form's schematic topic is set.
            ElveZa.F1HelpFilter.GetHelpID(ref this.filename, ref this.keyword);
            ElveZa.F1HelpFilter.SetHelpID(this, ElveZa.MSGlobals.HelpFile(), ElveZa.MSGlobals.HelpLink("MSConsole_MSDetectorSchematic"), ElveZa.MSGlobals.HelpFileChm());
        }

        private void OnHelpAbout(object sender, System.EventArgs e)
        {
            ElveZa.AboutForm frm = new ElveZa.AboutForm();
            frm.ShowDialog();
        }

        private void MenuItemAvailable(object sender, System.EventArgs e)
        {
            // Simulation enables the item; otherwise it follows IsAvailable of the form's remote
            // interface, checked again on each Update.
            Crownwood.DotNetMagic.Menus.MenuCommand item = sender as Crownwood.DotNetMagic.Menus.MenuCommand;
            if (ElveZa.Globals.Simulation)
            {
                item.Enabled = true;
            }
            else
            {
                item.Enabled = this.iRemoteMS.IsAvailable;
            }
        }

        private void ionModeLabel_Click(object sender, System.EventArgs e)
        {
            // Seeds the dialog with the current mode. On OK the field takes the dialog's value,
            // and a non-empty value is sent to the global RemoteMS. The next successful status
            // cycle replaces the field with ION_MODE from the target.
            ElveZa.SetMSIonModeForm frm = new ElveZa.SetMSIonModeForm();
            frm.IonMode = this.ionMode;
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.ionMode = frm.IonMode;
                if (this.ionMode.Length > 0)
                {
                    ElveZa.MSGlobals.RemoteMS.SetIonMode(this.ionMode);
                }
            }
        }

        private static string GetAPPIStatus(string state)
        {
            // Maps the lamp state text to a localised string. Only the exact lowercase values on,
            // off and failure match, so "On" or an unknown value leaves the label empty.
            string sRet = "";
            switch (state)
            {
                case "on":
                    sRet = ElveZa.Resources.GetString("MSDisplay_APPILampOn");
                    break;

                case "off":
                    sRet = ElveZa.Resources.GetString("MSDisplay_APPILampOff");
                    break;

                case "failure":
                    sRet = ElveZa.Resources.GetString("MSDisplay_APPILampFailure");
                    break;
            }

            return sRet;
        }

        /// <summary>
        /// Recomputed every cycle from the tune page permission. hasNewInstAccess is the negation
        /// of AccessTunePageAllowed. Operate, gas and collision gas receive true while acquiring
        /// and hasNewInstAccess otherwise; tune always receives hasNewInstAccess. Example: not
        /// acquiring with tune access allowed passes false to all four.
        /// </summary>
        private void UpdateToolbars()
        {
            bool hasNewInstAccess = !ElveZa.IntelliStartConfiguration.Instance.SecurityProvider.AccessTunePageAllowed;

            ElveZa.MSGlobals.SetOperateControl(this.toolbar, ElveZa.MSGlobals.isAcquiring ? true : hasNewInstAccess);
            ElveZa.MSGlobals.SetGasControl(this.toolbar, ElveZa.MSGlobals.isAcquiring ? true : hasNewInstAccess);
            ElveZa.MSGlobals.SetCollisionGasControl(this.toolbar, ElveZa.MSGlobals.isAcquiring ? true : hasNewInstAccess);
            ElveZa.MSGlobals.SetTuneControl(this.toolbar, hasNewInstAccess);
        }
    }
}
