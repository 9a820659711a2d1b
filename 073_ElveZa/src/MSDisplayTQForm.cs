/*
 * Shows a console tab with live status readbacks from a remote MS instrument, plus its own menu
 * and toolbar. The constructor builds the controls, the menu and the toolbar, then creates a
 * RealtimeThread with two hooks. GetStatusThread fetches the status XML string from the remote
 * object, and DisplayStatusData parses that string into LEDs, visibilities and label texts.
 * Updates run only while the form is active: Activated turns them on, and Deactivate and Dispose
 * turn them off. The ionMode field is shared between the status parser and the ion-mode dialog.
 * MSGlobals.isAcquiring is written by the parser and read by UpdateToolbars.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ElveZa.Remote;
using Crownwood.DotNetMagic.Menus;
using System.Xml;

namespace ElveZa
{
    /// <summary>
    /// This class defines TQ specific tab, called "MS Display", overriden from MSDetectorTopForm class.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class MSDisplayTQForm : ConsoleForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Remote MS object instance
        /// </summary>
        private IRemoteMS iRemoteMS = null;

        /// <summary>
        /// Variable holding instance of the toolbar
        /// </summary>
        public MSToolBar toolbar;

        /// <summary>
        /// The top menu.
        /// </summary>
        private MenuControl topMenu;

        /// <summary>
        ///  Realtime thread object to get realtime data from MS server
        /// </summary>
        private RealtimeThread realtimeThread;

        /// <summary>
        /// The filename
        /// </summary>
        string filename;

        /// <summary>
        /// The keyword
        /// </summary>
        string keyword;

        #region Control Declaration
        private ConsoleLabel power;
        private ConsolePanel ledPanel;
        /// <summary>
        /// Its mode is set on every status pass by SetMSLeds from the LedState element.
        /// </summary>
        internal ConsoleStatusLED operateStandbyLed;
        private ConsoleLabel operate;
        private ConsolePanel displayPanel;
        /// <summary>
        /// Only resources are applied to this picture box; no code changes it afterwards.
        /// </summary>
        private PictureBox sqPicture;
        private ConsoleLabel probeLabel;
        private ConsoleLabel quadLabel;
        private ConsoleLabel analyserLabel;
        private ConsoleLabel detectorLabel;
        private ConsoleLabel gasLabel;
        private ConsoleLabel sourceHexapoleLabel;
        private ConsoleLabel extractorLabel;
        private ConsoleLabel sourceLabel;
        private ConsoleLabel capillaryLabel;
        private ConsoleLabel coneLabel;
        private ConsoleLabel extractorReadbackLabel;
        private ConsoleLabel sourceTempReadbackLabel;
        private ConsoleLabel capillaryReadbackLabel;
        private ConsoleLabel analyserReadbackLabel;
        private ConsoleLabel coneGasFlowReadbackLabel;
        private ConsoleLabel coneReadbackLabel;
        private ConsoleLabel phosphorLabel;
        private ConsoleLabel desolvationReadbackLabel;
        private ConsoleLabel desolvationLabel;
        private ConsoleLabel apciProbeLabel;
        private ConsoleLabel apciTempReadback;
        private ConsoleLabel desolvationGasFlowReadback;
        private ConsoleLabel coronaLabel;
        private ConsoleLabel coronaReadbackLabel;
        /// <summary>
        /// Holds a second cone voltage and is shown only in the ESCi and APPI/APcI dual modes.
        /// </summary>
        private ConsoleLabel cone2ReadbackLabel;
        private ConsoleLabel dynodeLabel1;
        private ConsoleLabel gasCellLabel;
        private ConsoleLabel quad2Label;
        private ConsoleLabel gas2Label;
        private ConsoleLabel ionModeLabel;
        private ConsoleLabel collisionPressureLabel;
        private ConsoleLabel collisionGasFlowLabel;
        private ConsoleLabel collisionEnergyLabel;
        private ConsoleLabel collisionEnergyReadbackLabel;
        private ConsoleLabel exitLabel;
        private ConsoleLabel exitReadbackLabel;
        private ConsoleLabel entranceLabel;
        private ConsoleLabel entranceReadbackLabel;
        /// <summary>
        /// Holds a comms error text while the remote is not online, and is empty otherwise.
        /// </summary>
        private ConsoleLabel alarmText;
        private ConsoleLabel stateText;
        private ConsoleLabel appiLampLabel;
        #endregion //Control Declaration

        /// <summary>
        /// The powerLed
        /// </summary>
        internal ConsoleStatusLED powerLed;

        /// <summary>
        /// Last known ion mode, taken from each parsed status or from the ion-mode dialog; it is
        /// empty until the first status arrives.
        /// </summary>
        private string ionMode = "";
        /// <summary>
        /// Resolved once, when the form is constructed, and shown by SetMSHealth whenever the
        /// remote reports offline.
        /// </summary>
        string targetOfflineText = Resources.GetString("targetOffline");

        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="T:MSDisplayTQForm"/> class.
        /// </summary>
        /// <param name="iRemote">The instance of IRemoteMS.</param>
        /// <param name="parent">The parent.</param>
        public MSDisplayTQForm(IRemoteMS iRemote, MSDetectorTopForm parent)
        {
            // Must be assigned before AddToolbar runs below, because AddToolbar reads
            // iRemoteMS.IsTQ and IsTQD2.
            iRemoteMS = iRemote;

            // Has to come before the menu and toolbar are built, because AddMenu copies the form's
            // BackColor and AddToolbar uses the form's Size, and both are set here from resources.
            InitializeComponent();

            //Exclusive mode prevents access to the page from all the other consoles
            base.Exclusive = true;

            // The menu is built by the parent form's AddMenu, with this form passed as the host,
            // and the menu control is kept for the styling below.
            this.topMenu = parent.AddMenu(this);
            toolbar = AddToolbar(this);

            //Set the console resource styles
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Enhanced);
            // The menu is styled only after it exists, so these calls must stay after AddMenu.
            ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Enhanced);
            ConsoleStyles.ChangeFont(topMenu, FontStyleType.Menu);

            //Create a real time thread to get status data from server and dispay on UI
            realtimeThread = new RealtimeThread(this);
            // GetStatusThread fills an out object and DisplayStatusData receives an object, so
            // these two handlers form the fetch-then-display pair; updates are switched on in
            // MSDisplayTQForm_Activated.
            realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
            realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);
        }
        #endregion //Public Methods

        #region Private Methods

        /// <summary>
        /// Releases the resources.
        /// </summary>
        /// <param name="disposing">is true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Realtime updates are turned off before the child controls are released, whether or
            // not disposing is true.
            realtimeThread.EnableUpdates = false;
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MSDisplayTQForm));
            this.power = new ElveZa.ConsoleLabel();
            this.ledPanel = new ElveZa.ConsolePanel();
            this.powerLed = new ElveZa.ConsoleStatusLED();
            this.operateStandbyLed = new ElveZa.ConsoleStatusLED();
            this.operate = new ElveZa.ConsoleLabel();
            this.displayPanel = new ElveZa.ConsolePanel();
            this.appiLampLabel = new ElveZa.ConsoleLabel();
            this.collisionEnergyLabel = new ElveZa.ConsoleLabel();
            this.collisionEnergyReadbackLabel = new ElveZa.ConsoleLabel();
            this.exitLabel = new ElveZa.ConsoleLabel();
            this.exitReadbackLabel = new ElveZa.ConsoleLabel();
            this.entranceLabel = new ElveZa.ConsoleLabel();
            this.entranceReadbackLabel = new ElveZa.ConsoleLabel();
            this.coronaReadbackLabel = new ElveZa.ConsoleLabel();
            this.capillaryReadbackLabel = new ElveZa.ConsoleLabel();
            this.collisionGasFlowLabel = new ElveZa.ConsoleLabel();
            this.gas2Label = new ElveZa.ConsoleLabel();
            this.collisionPressureLabel = new ElveZa.ConsoleLabel();
            this.ionModeLabel = new ElveZa.ConsoleLabel();
            this.gasCellLabel = new ElveZa.ConsoleLabel();
            this.quad2Label = new ElveZa.ConsoleLabel();
            this.dynodeLabel1 = new ElveZa.ConsoleLabel();
            this.coneReadbackLabel = new ElveZa.ConsoleLabel();
            this.cone2ReadbackLabel = new ElveZa.ConsoleLabel();
            this.coronaLabel = new ElveZa.ConsoleLabel();
            this.capillaryLabel = new ElveZa.ConsoleLabel();
            this.desolvationLabel = new ElveZa.ConsoleLabel();
            this.extractorLabel = new ElveZa.ConsoleLabel();
            this.desolvationGasFlowReadback = new ElveZa.ConsoleLabel();
            this.apciProbeLabel = new ElveZa.ConsoleLabel();
            this.apciTempReadback = new ElveZa.ConsoleLabel();
            this.coneLabel = new ElveZa.ConsoleLabel();
            this.desolvationReadbackLabel = new ElveZa.ConsoleLabel();
            this.phosphorLabel = new ElveZa.ConsoleLabel();
            this.coneGasFlowReadbackLabel = new ElveZa.ConsoleLabel();
            this.sourceTempReadbackLabel = new ElveZa.ConsoleLabel();
            this.analyserReadbackLabel = new ElveZa.ConsoleLabel();
            this.extractorReadbackLabel = new ElveZa.ConsoleLabel();
            this.sourceLabel = new ElveZa.ConsoleLabel();
            this.analyserLabel = new ElveZa.ConsoleLabel();
            this.detectorLabel = new ElveZa.ConsoleLabel();
            this.gasLabel = new ElveZa.ConsoleLabel();
            this.sourceHexapoleLabel = new ElveZa.ConsoleLabel();
            this.quadLabel = new ElveZa.ConsoleLabel();
            this.probeLabel = new ElveZa.ConsoleLabel();
            this.sqPicture = new System.Windows.Forms.PictureBox();
            this.alarmText = new ElveZa.ConsoleLabel();
            this.stateText = new ElveZa.ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
            this.ledPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.operateStandbyLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.operate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.displayPanel)).BeginInit();
            this.displayPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.appiLampLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionEnergyLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionEnergyReadbackLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exitLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exitReadbackLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.entranceLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.entranceReadbackLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coronaReadbackLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.capillaryReadbackLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionGasFlowLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gas2Label)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionPressureLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ionModeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gasCellLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.quad2Label)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dynodeLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coneReadbackLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cone2ReadbackLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coronaLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.capillaryLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.desolvationLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extractorLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.desolvationGasFlowReadback)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.apciProbeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.apciTempReadback)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coneLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.desolvationReadbackLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.phosphorLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coneGasFlowReadbackLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceTempReadbackLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.analyserReadbackLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extractorReadbackLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.analyserLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detectorLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gasLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceHexapoleLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.quadLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.probeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ledPanel
            // 
            resources.ApplyResources(this.ledPanel, "ledPanel");
            this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Enhanced;
            this.ledPanel.ConsoleFontStyle = ElveZa.FontStyleType.Default;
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
            // power
            // 
            this.power.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.power.ConsoleBackStyle = ElveZa.BackgroundStyleType.Enhanced;
            this.power.ConsoleFontStyle = ElveZa.FontStyleType.LargeText;
            this.power.DecimalPlaces = -1;
            this.power.Exclusive = false;
            resources.ApplyResources(this.power, "power");
            this.power.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.power.Name = "power";
            this.power.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.power.Offline = false;
            this.power.WordWrap = false;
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
            this.operate.ConsoleBackStyle = ElveZa.BackgroundStyleType.Enhanced;
            this.operate.ConsoleFontStyle = ElveZa.FontStyleType.LargeText;
            this.operate.DecimalPlaces = -1;
            this.operate.Exclusive = false;
            resources.ApplyResources(this.operate, "operate");
            this.operate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.operate.Name = "operate";
            this.operate.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.operate.Offline = false;
            this.operate.WordWrap = false;
            // 
            // displayPanel
            // 
            resources.ApplyResources(this.displayPanel, "displayPanel");
            this.displayPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.displayPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Enhanced;
            this.displayPanel.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.displayPanel.Controls.Add(this.appiLampLabel);
            this.displayPanel.Controls.Add(this.collisionEnergyLabel);
            this.displayPanel.Controls.Add(this.collisionEnergyReadbackLabel);
            this.displayPanel.Controls.Add(this.exitLabel);
            this.displayPanel.Controls.Add(this.exitReadbackLabel);
            this.displayPanel.Controls.Add(this.entranceLabel);
            this.displayPanel.Controls.Add(this.entranceReadbackLabel);
            this.displayPanel.Controls.Add(this.coronaReadbackLabel);
            this.displayPanel.Controls.Add(this.capillaryReadbackLabel);
            this.displayPanel.Controls.Add(this.collisionGasFlowLabel);
            this.displayPanel.Controls.Add(this.gas2Label);
            this.displayPanel.Controls.Add(this.collisionPressureLabel);
            this.displayPanel.Controls.Add(this.ionModeLabel);
            this.displayPanel.Controls.Add(this.gasCellLabel);
            this.displayPanel.Controls.Add(this.quad2Label);
            this.displayPanel.Controls.Add(this.dynodeLabel1);
            this.displayPanel.Controls.Add(this.coneReadbackLabel);
            this.displayPanel.Controls.Add(this.cone2ReadbackLabel);
            this.displayPanel.Controls.Add(this.coronaLabel);
            this.displayPanel.Controls.Add(this.capillaryLabel);
            this.displayPanel.Controls.Add(this.desolvationLabel);
            this.displayPanel.Controls.Add(this.extractorLabel);
            this.displayPanel.Controls.Add(this.desolvationGasFlowReadback);
            this.displayPanel.Controls.Add(this.apciProbeLabel);
            this.displayPanel.Controls.Add(this.apciTempReadback);
            this.displayPanel.Controls.Add(this.coneLabel);
            this.displayPanel.Controls.Add(this.desolvationReadbackLabel);
            this.displayPanel.Controls.Add(this.phosphorLabel);
            this.displayPanel.Controls.Add(this.coneGasFlowReadbackLabel);
            this.displayPanel.Controls.Add(this.sourceTempReadbackLabel);
            this.displayPanel.Controls.Add(this.analyserReadbackLabel);
            this.displayPanel.Controls.Add(this.extractorReadbackLabel);
            this.displayPanel.Controls.Add(this.sourceLabel);
            this.displayPanel.Controls.Add(this.analyserLabel);
            this.displayPanel.Controls.Add(this.detectorLabel);
            this.displayPanel.Controls.Add(this.gasLabel);
            this.displayPanel.Controls.Add(this.sourceHexapoleLabel);
            this.displayPanel.Controls.Add(this.quadLabel);
            this.displayPanel.Controls.Add(this.probeLabel);
            this.displayPanel.Controls.Add(this.sqPicture);
            this.displayPanel.Exclusive = false;
            this.displayPanel.ForeColor = System.Drawing.Color.Red;
            this.displayPanel.Name = "displayPanel";
            this.displayPanel.Offline = false;
            this.displayPanel.RoundedCorners = true;
            // 
            // appiLampLabel
            // 
            this.appiLampLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.appiLampLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Enhanced;
            this.appiLampLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.appiLampLabel.DecimalPlaces = -1;
            this.appiLampLabel.Exclusive = false;
            resources.ApplyResources(this.appiLampLabel, "appiLampLabel");
            this.appiLampLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.appiLampLabel.Name = "appiLampLabel";
            this.appiLampLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.appiLampLabel.Offline = false;
            this.appiLampLabel.WordWrap = false;
            // 
            // collisionEnergyLabel
            // 
            this.collisionEnergyLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.collisionEnergyLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.collisionEnergyLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.collisionEnergyLabel.DecimalPlaces = -1;
            this.collisionEnergyLabel.Exclusive = false;
            resources.ApplyResources(this.collisionEnergyLabel, "collisionEnergyLabel");
            this.collisionEnergyLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.collisionEnergyLabel.Name = "collisionEnergyLabel";
            this.collisionEnergyLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.collisionEnergyLabel.Offline = false;
            this.collisionEnergyLabel.WordWrap = false;
            // 
            // collisionEnergyReadbackLabel
            // 
            this.collisionEnergyReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.collisionEnergyReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
            this.collisionEnergyReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            this.collisionEnergyReadbackLabel.DecimalPlaces = -1;
            this.collisionEnergyReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.collisionEnergyReadbackLabel, "collisionEnergyReadbackLabel");
            this.collisionEnergyReadbackLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.collisionEnergyReadbackLabel.Name = "collisionEnergyReadbackLabel";
            this.collisionEnergyReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.collisionEnergyReadbackLabel.Offline = false;
            this.collisionEnergyReadbackLabel.WordWrap = false;
            // 
            // exitLabel
            // 
            this.exitLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.exitLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.exitLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.exitLabel.DecimalPlaces = -1;
            this.exitLabel.Exclusive = false;
            resources.ApplyResources(this.exitLabel, "exitLabel");
            this.exitLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.exitLabel.Name = "exitLabel";
            this.exitLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.exitLabel.Offline = false;
            this.exitLabel.WordWrap = false;
            // 
            // exitReadbackLabel
            // 
            this.exitReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.exitReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
            this.exitReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            this.exitReadbackLabel.DecimalPlaces = -1;
            this.exitReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.exitReadbackLabel, "exitReadbackLabel");
            this.exitReadbackLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.exitReadbackLabel.Name = "exitReadbackLabel";
            this.exitReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.exitReadbackLabel.Offline = false;
            this.exitReadbackLabel.WordWrap = false;
            // 
            // entranceLabel
            // 
            this.entranceLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.entranceLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.entranceLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.entranceLabel.DecimalPlaces = -1;
            this.entranceLabel.Exclusive = false;
            resources.ApplyResources(this.entranceLabel, "entranceLabel");
            this.entranceLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.entranceLabel.Name = "entranceLabel";
            this.entranceLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.entranceLabel.Offline = false;
            this.entranceLabel.WordWrap = false;
            // 
            // entranceReadbackLabel
            // 
            this.entranceReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.entranceReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
            this.entranceReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            this.entranceReadbackLabel.DecimalPlaces = -1;
            this.entranceReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.entranceReadbackLabel, "entranceReadbackLabel");
            this.entranceReadbackLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.entranceReadbackLabel.Name = "entranceReadbackLabel";
            this.entranceReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.entranceReadbackLabel.Offline = false;
            this.entranceReadbackLabel.WordWrap = false;
            // 
            // coronaReadbackLabel
            // 
            this.coronaReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.coronaReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
            this.coronaReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            this.coronaReadbackLabel.DecimalPlaces = -1;
            this.coronaReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.coronaReadbackLabel, "coronaReadbackLabel");
            this.coronaReadbackLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.coronaReadbackLabel.Name = "coronaReadbackLabel";
            this.coronaReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.coronaReadbackLabel.Offline = false;
            this.coronaReadbackLabel.WordWrap = false;
            // 
            // capillaryReadbackLabel
            // 
            this.capillaryReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.capillaryReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
            this.capillaryReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            this.capillaryReadbackLabel.DecimalPlaces = -1;
            this.capillaryReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.capillaryReadbackLabel, "capillaryReadbackLabel");
            this.capillaryReadbackLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.capillaryReadbackLabel.Name = "capillaryReadbackLabel";
            this.capillaryReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.capillaryReadbackLabel.Offline = false;
            this.capillaryReadbackLabel.WordWrap = false;
            // 
            // collisionGasFlowLabel
            // 
            this.collisionGasFlowLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.collisionGasFlowLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
            this.collisionGasFlowLabel.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            this.collisionGasFlowLabel.DecimalPlaces = 0;
            this.collisionGasFlowLabel.Exclusive = false;
            resources.ApplyResources(this.collisionGasFlowLabel, "collisionGasFlowLabel");
            this.collisionGasFlowLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.collisionGasFlowLabel.Name = "collisionGasFlowLabel";
            this.collisionGasFlowLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.collisionGasFlowLabel.Offline = false;
            this.collisionGasFlowLabel.WordWrap = false;
            // 
            // gas2Label
            // 
            this.gas2Label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.gas2Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.Enhanced;
            this.gas2Label.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.gas2Label.DecimalPlaces = -1;
            this.gas2Label.Exclusive = false;
            resources.ApplyResources(this.gas2Label, "gas2Label");
            this.gas2Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.gas2Label.Name = "gas2Label";
            this.gas2Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.gas2Label.Offline = false;
            this.gas2Label.WordWrap = false;
            // 
            // collisionPressureLabel
            // 
            this.collisionPressureLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.collisionPressureLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
            this.collisionPressureLabel.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            this.collisionPressureLabel.DecimalPlaces = -1;
            this.collisionPressureLabel.Exclusive = false;
            resources.ApplyResources(this.collisionPressureLabel, "collisionPressureLabel");
            this.collisionPressureLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.collisionPressureLabel.Name = "collisionPressureLabel";
            this.collisionPressureLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.collisionPressureLabel.Offline = false;
            this.collisionPressureLabel.WordWrap = false;
            // 
            // ionModeLabel
            // 
            this.ionModeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ionModeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Enhanced;
            this.ionModeLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.ionModeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ionModeLabel.DecimalPlaces = 0;
            this.ionModeLabel.Exclusive = false;
            resources.ApplyResources(this.ionModeLabel, "ionModeLabel");
            this.ionModeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ionModeLabel.Name = "ionModeLabel";
            this.ionModeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.ionModeLabel.Offline = false;
            this.ionModeLabel.WordWrap = false;
            this.ionModeLabel.Click += new System.EventHandler(this.ionModeLabel_Click);
            // 
            // gasCellLabel
            // 
            this.gasCellLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.gasCellLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.gasCellLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.gasCellLabel.DecimalPlaces = -1;
            this.gasCellLabel.Exclusive = false;
            resources.ApplyResources(this.gasCellLabel, "gasCellLabel");
            this.gasCellLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.gasCellLabel.Name = "gasCellLabel";
            this.gasCellLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.gasCellLabel.Offline = false;
            this.gasCellLabel.WordWrap = false;
            // 
            // quad2Label
            // 
            this.quad2Label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.quad2Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.quad2Label.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.quad2Label.DecimalPlaces = -1;
            this.quad2Label.Exclusive = false;
            resources.ApplyResources(this.quad2Label, "quad2Label");
            this.quad2Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.quad2Label.Name = "quad2Label";
            this.quad2Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.quad2Label.Offline = false;
            this.quad2Label.WordWrap = false;
            // 
            // dynodeLabel1
            // 
            this.dynodeLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.dynodeLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.dynodeLabel1.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.dynodeLabel1.DecimalPlaces = -1;
            this.dynodeLabel1.Exclusive = false;
            resources.ApplyResources(this.dynodeLabel1, "dynodeLabel1");
            this.dynodeLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.dynodeLabel1.Name = "dynodeLabel1";
            this.dynodeLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.dynodeLabel1.Offline = false;
            this.dynodeLabel1.WordWrap = false;
            // 
            // coneReadbackLabel
            // 
            this.coneReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.coneReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
            this.coneReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            this.coneReadbackLabel.DecimalPlaces = 0;
            this.coneReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.coneReadbackLabel, "coneReadbackLabel");
            this.coneReadbackLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.coneReadbackLabel.Name = "coneReadbackLabel";
            this.coneReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.coneReadbackLabel.Offline = false;
            this.coneReadbackLabel.WordWrap = false;
            // 
            // cone2ReadbackLabel
            // 
            this.cone2ReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.cone2ReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
            this.cone2ReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            this.cone2ReadbackLabel.DecimalPlaces = 0;
            this.cone2ReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.cone2ReadbackLabel, "cone2ReadbackLabel");
            this.cone2ReadbackLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cone2ReadbackLabel.Name = "cone2ReadbackLabel";
            this.cone2ReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.cone2ReadbackLabel.Offline = false;
            this.cone2ReadbackLabel.WordWrap = false;
            // 
            // coronaLabel
            // 
            this.coronaLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.coronaLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.coronaLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.coronaLabel.DecimalPlaces = -1;
            this.coronaLabel.Exclusive = false;
            resources.ApplyResources(this.coronaLabel, "coronaLabel");
            this.coronaLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.coronaLabel.Name = "coronaLabel";
            this.coronaLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.coronaLabel.Offline = false;
            this.coronaLabel.WordWrap = false;
            // 
            // capillaryLabel
            // 
            this.capillaryLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.capillaryLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.capillaryLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.capillaryLabel.DecimalPlaces = -1;
            this.capillaryLabel.Exclusive = false;
            resources.ApplyResources(this.capillaryLabel, "capillaryLabel");
            this.capillaryLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.capillaryLabel.Name = "capillaryLabel";
            this.capillaryLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.capillaryLabel.Offline = false;
            this.capillaryLabel.WordWrap = false;
            // 
            // desolvationLabel
            // 
            this.desolvationLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.desolvationLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.desolvationLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.desolvationLabel.DecimalPlaces = -1;
            this.desolvationLabel.Exclusive = false;
            resources.ApplyResources(this.desolvationLabel, "desolvationLabel");
            this.desolvationLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.desolvationLabel.Name = "desolvationLabel";
            this.desolvationLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.desolvationLabel.Offline = false;
            this.desolvationLabel.WordWrap = false;
            // 
            // extractorLabel
            // 
            this.extractorLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.extractorLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.extractorLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.extractorLabel.DecimalPlaces = -1;
            this.extractorLabel.Exclusive = false;
            resources.ApplyResources(this.extractorLabel, "extractorLabel");
            this.extractorLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.extractorLabel.Name = "extractorLabel";
            this.extractorLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.extractorLabel.Offline = false;
            this.extractorLabel.WordWrap = false;
            // 
            // desolvationGasFlowReadback
            // 
            this.desolvationGasFlowReadback.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.desolvationGasFlowReadback.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
            this.desolvationGasFlowReadback.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            this.desolvationGasFlowReadback.DecimalPlaces = 0;
            this.desolvationGasFlowReadback.Exclusive = false;
            resources.ApplyResources(this.desolvationGasFlowReadback, "desolvationGasFlowReadback");
            this.desolvationGasFlowReadback.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.desolvationGasFlowReadback.Name = "desolvationGasFlowReadback";
            this.desolvationGasFlowReadback.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.desolvationGasFlowReadback.Offline = false;
            this.desolvationGasFlowReadback.WordWrap = false;
            // 
            // apciProbeLabel
            // 
            this.apciProbeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.apciProbeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Enhanced;
            this.apciProbeLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.apciProbeLabel.DecimalPlaces = -1;
            this.apciProbeLabel.Exclusive = false;
            resources.ApplyResources(this.apciProbeLabel, "apciProbeLabel");
            this.apciProbeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.apciProbeLabel.Name = "apciProbeLabel";
            this.apciProbeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.apciProbeLabel.Offline = false;
            this.apciProbeLabel.WordWrap = false;
            // 
            // apciTempReadback
            // 
            this.apciTempReadback.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.apciTempReadback.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
            this.apciTempReadback.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            this.apciTempReadback.DecimalPlaces = 0;
            this.apciTempReadback.Exclusive = false;
            resources.ApplyResources(this.apciTempReadback, "apciTempReadback");
            this.apciTempReadback.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.apciTempReadback.Name = "apciTempReadback";
            this.apciTempReadback.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.apciTempReadback.Offline = false;
            this.apciTempReadback.WordWrap = false;
            // 
            // coneLabel
            // 
            this.coneLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.coneLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.coneLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.coneLabel.DecimalPlaces = -1;
            this.coneLabel.Exclusive = false;
            resources.ApplyResources(this.coneLabel, "coneLabel");
            this.coneLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.coneLabel.Name = "coneLabel";
            this.coneLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.coneLabel.Offline = false;
            this.coneLabel.WordWrap = false;
            // 
            // desolvationReadbackLabel
            // 
            this.desolvationReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.desolvationReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
            this.desolvationReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            this.desolvationReadbackLabel.DecimalPlaces = 0;
            this.desolvationReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.desolvationReadbackLabel, "desolvationReadbackLabel");
            this.desolvationReadbackLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.desolvationReadbackLabel.Name = "desolvationReadbackLabel";
            this.desolvationReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.desolvationReadbackLabel.Offline = false;
            this.desolvationReadbackLabel.WordWrap = false;
            // 
            // phosphorLabel
            // 
            this.phosphorLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.phosphorLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.phosphorLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.phosphorLabel.DecimalPlaces = -1;
            this.phosphorLabel.Exclusive = false;
            resources.ApplyResources(this.phosphorLabel, "phosphorLabel");
            this.phosphorLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.phosphorLabel.Name = "phosphorLabel";
            this.phosphorLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.phosphorLabel.Offline = false;
            this.phosphorLabel.WordWrap = false;
            // 
            // coneGasFlowReadbackLabel
            // 
            this.coneGasFlowReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.coneGasFlowReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
            this.coneGasFlowReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            this.coneGasFlowReadbackLabel.DecimalPlaces = 0;
            this.coneGasFlowReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.coneGasFlowReadbackLabel, "coneGasFlowReadbackLabel");
            this.coneGasFlowReadbackLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.coneGasFlowReadbackLabel.Name = "coneGasFlowReadbackLabel";
            this.coneGasFlowReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.coneGasFlowReadbackLabel.Offline = false;
            this.coneGasFlowReadbackLabel.WordWrap = false;
            // 
            // sourceTempReadbackLabel
            // 
            this.sourceTempReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.sourceTempReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
            this.sourceTempReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            this.sourceTempReadbackLabel.DecimalPlaces = 0;
            this.sourceTempReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.sourceTempReadbackLabel, "sourceTempReadbackLabel");
            this.sourceTempReadbackLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.sourceTempReadbackLabel.Name = "sourceTempReadbackLabel";
            this.sourceTempReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.sourceTempReadbackLabel.Offline = false;
            this.sourceTempReadbackLabel.WordWrap = false;
            // 
            // analyserReadbackLabel
            // 
            this.analyserReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.analyserReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
            this.analyserReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            this.analyserReadbackLabel.DecimalPlaces = -1;
            this.analyserReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.analyserReadbackLabel, "analyserReadbackLabel");
            this.analyserReadbackLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.analyserReadbackLabel.Name = "analyserReadbackLabel";
            this.analyserReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.analyserReadbackLabel.Offline = false;
            this.analyserReadbackLabel.WordWrap = false;
            // 
            // extractorReadbackLabel
            // 
            this.extractorReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.extractorReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inset;
            this.extractorReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            this.extractorReadbackLabel.DecimalPlaces = -1;
            this.extractorReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.extractorReadbackLabel, "extractorReadbackLabel");
            this.extractorReadbackLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.extractorReadbackLabel.Name = "extractorReadbackLabel";
            this.extractorReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.extractorReadbackLabel.Offline = false;
            this.extractorReadbackLabel.WordWrap = false;
            // 
            // sourceLabel
            // 
            this.sourceLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.sourceLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.sourceLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.sourceLabel.DecimalPlaces = -1;
            this.sourceLabel.Exclusive = false;
            resources.ApplyResources(this.sourceLabel, "sourceLabel");
            this.sourceLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.sourceLabel.Name = "sourceLabel";
            this.sourceLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.sourceLabel.Offline = false;
            this.sourceLabel.WordWrap = false;
            // 
            // analyserLabel
            // 
            this.analyserLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.analyserLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Enhanced;
            this.analyserLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.analyserLabel.DecimalPlaces = -1;
            this.analyserLabel.Exclusive = false;
            resources.ApplyResources(this.analyserLabel, "analyserLabel");
            this.analyserLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.analyserLabel.Name = "analyserLabel";
            this.analyserLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.analyserLabel.Offline = false;
            this.analyserLabel.WordWrap = false;
            // 
            // detectorLabel
            // 
            this.detectorLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.detectorLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Enhanced;
            this.detectorLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.detectorLabel.DecimalPlaces = -1;
            this.detectorLabel.Exclusive = false;
            resources.ApplyResources(this.detectorLabel, "detectorLabel");
            this.detectorLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.detectorLabel.Name = "detectorLabel";
            this.detectorLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.detectorLabel.Offline = false;
            this.detectorLabel.WordWrap = false;
            // 
            // gasLabel
            // 
            this.gasLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.gasLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Enhanced;
            this.gasLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.gasLabel.DecimalPlaces = -1;
            this.gasLabel.Exclusive = false;
            resources.ApplyResources(this.gasLabel, "gasLabel");
            this.gasLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.gasLabel.Name = "gasLabel";
            this.gasLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.gasLabel.Offline = false;
            this.gasLabel.WordWrap = false;
            // 
            // sourceHexapoleLabel
            // 
            this.sourceHexapoleLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.sourceHexapoleLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.sourceHexapoleLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.sourceHexapoleLabel.DecimalPlaces = -1;
            this.sourceHexapoleLabel.Exclusive = false;
            resources.ApplyResources(this.sourceHexapoleLabel, "sourceHexapoleLabel");
            this.sourceHexapoleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.sourceHexapoleLabel.Name = "sourceHexapoleLabel";
            this.sourceHexapoleLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.sourceHexapoleLabel.Offline = false;
            this.sourceHexapoleLabel.WordWrap = false;
            // 
            // quadLabel
            // 
            this.quadLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.quadLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.quadLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.quadLabel.DecimalPlaces = -1;
            this.quadLabel.Exclusive = false;
            resources.ApplyResources(this.quadLabel, "quadLabel");
            this.quadLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.quadLabel.Name = "quadLabel";
            this.quadLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.quadLabel.Offline = false;
            this.quadLabel.WordWrap = false;
            // 
            // probeLabel
            // 
            this.probeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.probeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Enhanced;
            this.probeLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.probeLabel.DecimalPlaces = -1;
            this.probeLabel.Exclusive = false;
            resources.ApplyResources(this.probeLabel, "probeLabel");
            this.probeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.probeLabel.Name = "probeLabel";
            this.probeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.probeLabel.Offline = false;
            this.probeLabel.WordWrap = false;
            // 
            // sqPicture
            // 
            resources.ApplyResources(this.sqPicture, "sqPicture");
            this.sqPicture.Name = "sqPicture";
            this.sqPicture.TabStop = false;
            // 
            // alarmText
            // 
            this.alarmText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.alarmText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Enhanced;
            this.alarmText.ConsoleFontStyle = ElveZa.FontStyleType.AlarmMessage;
            this.alarmText.DecimalPlaces = -1;
            this.alarmText.Exclusive = false;
            resources.ApplyResources(this.alarmText, "alarmText");
            this.alarmText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.alarmText.Name = "alarmText";
            this.alarmText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.alarmText.Offline = false;
            this.alarmText.WordWrap = false;
            // 
            // stateText
            // 
            this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Enhanced;
            this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.StateMessage;
            this.stateText.DecimalPlaces = -1;
            this.stateText.Exclusive = false;
            resources.ApplyResources(this.stateText, "stateText");
            this.stateText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.stateText.Name = "stateText";
            this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.stateText.Offline = false;
            this.stateText.WordWrap = false;
            // 
            // MSDisplayTQForm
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
            this.Name = "MSDisplayTQForm";
            this.Tag = "";
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.MSDisplayTQForm_Deactivate);
            this.Activated += new System.EventHandler(this.MSDisplayTQForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
            this.ledPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.operateStandbyLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.operate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.displayPanel)).EndInit();
            this.displayPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.appiLampLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionEnergyLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionEnergyReadbackLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exitLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exitReadbackLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.entranceLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.entranceReadbackLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coronaReadbackLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.capillaryReadbackLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionGasFlowLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gas2Label)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.collisionPressureLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ionModeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gasCellLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quad2Label)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dynodeLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coneReadbackLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cone2ReadbackLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coronaLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.capillaryLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.desolvationLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extractorLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.desolvationGasFlowReadback)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.apciProbeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.apciTempReadback)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coneLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.desolvationReadbackLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.phosphorLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coneGasFlowReadbackLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceTempReadbackLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.analyserReadbackLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extractorReadbackLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.analyserLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detectorLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gasLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceHexapoleLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quadLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.probeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Real time thread delegate to handle data retrieval from server
        /// </summary>
        /// <param name="statusObject">The status object.</param>
        private void GetStatusThread(out object statusObject)
        {
            // Starts as null, so a null remote or a failed remote call hands null to
            // DisplayStatusData, which then skips all XML parsing.
            statusObject = null;
            try
            {                
                if (iRemoteMS != null)
                {
                    // One read of the remote property returns the whole status document as a
                    // string; parsing is left to the display side.
                    string processXml = iRemoteMS.MSStatusXml;
                    statusObject = processXml;
                }
            }
            catch (Exception e)
            {
                // The exception is only logged, so the realtime loop keeps running and this pass
                // yields null.
                TraceLog.WriteException(e);
            }
        }//GetStatusThread

        
        /// <summary>
        /// Adds the node with param name, type.
        /// </summary>
        /// <param name="xmlDoc">The XML document.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="Name">The child node name.</param>
        /// <param name="Value">The child node value.</param>
        private static void AddNode(ref XmlDocument xmlDoc, ref XmlElement parentNode, string Name, string Value)
        {
            // Builds a param element whose type attribute is always "string". For example, Name
            // "Mode" and Value "ES+" append <param name="Mode" type="string">ES+</param> to
            // parentNode; the ref parameters are never reassigned.
            XmlElement node = xmlDoc.CreateElement("param");
            node.SetAttribute("name", Name);
            node.SetAttribute("type", "string");
            node.InnerText = Value;
            parentNode.AppendChild(node);
        }//AddNode


        /// <summary>
        /// Sets the MS Leds.
        /// </summary>
        /// <param name="MSRoot">The MS root.</param>
        private void SetMSLeds(XmlNode MSRoot)
        {
            // With no remote object, both LEDs go off; with one, the power LED is green and the
            // operate LED follows LedState. A missing LedState element throws here, and the
            // caller's catch handles it.
            if (iRemoteMS != null)
            {
                // set LED green, flashing, red, etc
                string stateStr = MSRoot["LedState"].InnerText;

                // The match is exact and case-sensitive; any other string leaves the operate LED
                // in its previous mode.
                switch(stateStr)
                {
                    case "Off":
                        operateStandbyLed.Mode = LED.Mode.Off;
                        break;
                    case "Green":
                        operateStandbyLed.Mode = LED.Mode.Green;
                        break;
                    case "Green Flashing":
                        operateStandbyLed.Mode = LED.Mode.FastBlinkGreen;
                        break;
                    case "Red":
                        operateStandbyLed.Mode = LED.Mode.Red;
                        break;
                    case "Red Flashing":
                        operateStandbyLed.Mode = LED.Mode.FastBlinkRed;
                        break;
                    // The identify state is shown as a blue LED.
                    case "Visual Identify":
                        operateStandbyLed.Mode = LED.Mode.Blue;
                        break;
                    case "Yellow":
                        operateStandbyLed.Mode = LED.Mode.Yellow;
                        break;
                }
                
                // Power is green whenever a remote object exists, whatever the LedState text says.
                powerLed.Mode = LED.Mode.Green;
            }
            else
            {
                operateStandbyLed.Mode = LED.Mode.Off;
                powerLed.Mode = LED.Mode.Off;
            }
        }//SetMSLeds


        /// <summary>
        /// display data to MS UI
        /// </summary>
        /// <param name="oStatusXml">The status XML.</param>
        private void DisplayStatusData( object oStatusXml)
        {
            // The whole pass runs in one try. A missing element or an unparsable number stops the
            // rest, leaving earlier labels updated and skipping SetMSHealth for that pass.
            try
            {
				// Offline is true if either the global online flag or the remote's own flag says
				// not online.
				bool offline = (!MSGlobals.isOnLine || !iRemoteMS.IsOnLine);
                // Both message texts are cleared while the remote is online, and are filled with
                // error texts when it is not.
                this.stateText.TruncatedText = iRemoteMS.IsOnLine ? string.Empty : Resources.GetString("stateErrorText");
                this.alarmText.TruncatedText = iRemoteMS.IsOnLine ? string.Empty : Resources.GetString("alarmCommsErrorText");

				// The form's Offline also includes the remote's separate IsOffline flag, while the
				// toolbar below uses only the combined online check.
				base.Offline = (offline || iRemoteMS.IsOffline) ;
				toolbar.SetOffline("MS", offline);

				// Runs before isAcquiring is refreshed further down, so the toolbar lock reflects
				// the value from the previous status pass.
				this.UpdateToolbars();

				// These defaults are what SetMSHealth receives when there is no status object or
				// the system is offline.
				MSGlobals.LedState ledState = MSGlobals.LedState.Offline;
				string readytext = "", readytip = "";

                // oStatusXml is null when GetStatusThread returned nothing.
                if(oStatusXml!=null && !offline)
                {
					// The status object is expected to be the string produced by GetStatusThread.
					string stateXml = (string)oStatusXml;

					XmlDocument docXml = new System.Xml.XmlDocument();
					// Malformed XML throws XmlException here, which the catch below logs.
					docXml.LoadXml(stateXml);
					XmlNode Root = docXml.DocumentElement;

					this.SetMSLeds(Root);

					// The text must be exactly lowercase "true"; "True" or "1" counts as not
					// acquiring.
					MSGlobals.isAcquiring = ("true" == Root["ACQUIRING"].InnerText);
					// The tab becomes exclusive while acquiring, while online and in global
					// exclusive mode, or while the remote is locked.
					base.Exclusive = MSGlobals.isAcquiring || (MSGlobals.isOnLine && MSGlobals.isExclusive) || iRemoteMS.IsLocked;

					// The StopFlow button is enabled only while the system parameter reports the
					// pump flowing.
					bool isPumpFlowing = SystemParameters.ToBool("IsPumpFlowing");
					toolbar.EnableButton(MSToolBar.ToolButton.StopFlow, isPumpFlowing);


                    // set ion mode
                    ionMode = Root["ION_MODE"].InnerText;
                    // The resource key is built from the raw mode text, so "ES+" looks up
                    // "IonMode_ES+".
                    this.ionModeLabel.Text = Resources.GetString("IonMode_" + ionMode);

                    // Read here and checked after the mode branches to choose between the corona
                    // current and corona voltage readbacks.
                    string curVoltMode = Root["CURRENT_VOLTAGE_MODE"].InnerText;

                    // The lamp text is set on every pass; the mode branches below only decide
                    // whether it is visible.
                    appiLampLabel.Text = GetAPPIStatus(Root["APPI_LAMP_STATE"].InnerText);

                    //Ion mode dependent visibilities
                    if(ionMode=="ES+" || ionMode=="ES-")
                    {
                        this.desolvationLabel.Visible = true;
                        this.desolvationReadbackLabel.Visible = true;
                        this.apciProbeLabel.Visible = false;
                        this.apciTempReadback.Visible = false;
                        this.coronaLabel.Visible = false;
                        this.coronaReadbackLabel.Visible = false;
                        this.cone2ReadbackLabel.Visible = false;
                        // "{0:0} " rounds to a whole number with a trailing space before the
                        // units, so 35.4 becomes "35 ". The invariant culture makes "." the
                        // decimal separator whatever the machine's locale.
                        this.coneReadbackLabel.Text = string.Format("{0:0} ", Convert.ToDouble(Root["SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_ConeVoltage_Units");
                        this.capillaryLabel.Text = Resources.GetString("MSDisplay_CapillaryLabel");
                        this.capillaryLabel.Visible = true;
                        this.capillaryReadbackLabel.Visible = true;
                        // Two decimal places, so a readback of 3 becomes "3.00 ".
                        this.capillaryReadbackLabel.Text = string.Format("{0:0.00} ", Convert.ToDouble(Root["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_CapillaryVoltage_Units");
                        this.appiLampLabel.Visible = false;
                    }
                    else if(ionMode=="APcI+" || ionMode=="APcI-")
                    {
                        this.desolvationLabel.Visible = false;
                        this.desolvationReadbackLabel.Visible = false;
                        this.apciProbeLabel.Visible = true;
                        this.apciTempReadback.Visible = true;
                        this.coronaLabel.Visible = true;
                        this.coronaReadbackLabel.Visible = true;
                        this.cone2ReadbackLabel.Visible = false;
                        // In APcI mode the probe temperature is shown in place of the desolvation
                        // temperature, and the capillary row is hidden.
                        this.apciTempReadback.Text = string.Format("{0:0} ", Convert.ToDouble(Root["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_APcIProbeTemp_Units");
                        this.coneReadbackLabel.Text = string.Format("{0:0} ", Convert.ToDouble(Root["SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_ConeVoltage_Units");
                        this.capillaryLabel.Visible = false;
                        this.capillaryReadbackLabel.Visible = false;
                        this.appiLampLabel.Visible = false;
                    }
                    else if(ionMode=="APPI+" || ionMode=="APPI-")
                    {
                        this.desolvationLabel.Visible = false;
                        this.desolvationReadbackLabel.Visible = false;
                        this.apciProbeLabel.Visible = true;
                        this.apciTempReadback.Visible = true;
                        this.coronaLabel.Visible = false;
                        this.coronaReadbackLabel.Visible = false;
                        this.cone2ReadbackLabel.Visible = false;
                        this.apciTempReadback.Text = string.Format("{0:0} ", Convert.ToDouble(Root["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_APcIProbeTemp_Units");
                        this.coneReadbackLabel.Text = string.Format("{0:0} ", Convert.ToDouble(Root["SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_ConeVoltage_Units");
                        // In APPI mode the capillary row is relabelled as repeller but still shows
                        // CAPILLARY_VOLTAGE_RB.
                        this.capillaryLabel.Text = Resources.GetString("MSDisplay_RepellerLabel");
                        this.capillaryLabel.Visible = true;
                        this.capillaryReadbackLabel.Visible = true;
                        this.capillaryReadbackLabel.Text = string.Format("{0:0.00} ", Convert.ToDouble(Root["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_CapillaryVoltage_Units");
                        this.appiLampLabel.Visible = true;
                    }
                    else if(ionMode=="ESCi+" || ionMode=="ESCi-")
                    {
                        this.desolvationLabel.Visible = true;
                        this.desolvationReadbackLabel.Visible = true;
                        this.apciProbeLabel.Visible = false;
                        this.apciTempReadback.Visible = false;
                        this.coronaLabel.Visible = true;
                        this.coronaReadbackLabel.Visible = true;
                        this.cone2ReadbackLabel.Visible = true;
                        // ESCi fills two cone labels from separate ES and APCI cone readbacks, so
                        // both elements must be present.
                        this.coneReadbackLabel.Text = string.Format("{0:0} ", Convert.ToDouble(Root["ES_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_ConeVoltage_Units");
                        this.cone2ReadbackLabel.Text = string.Format("{0:0} ", Convert.ToDouble(Root["APCI_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_ConeVoltage_Units");
                        this.capillaryLabel.Text = Resources.GetString("MSDisplay_CapillaryLabel");
                        this.capillaryLabel.Visible = true;
                        this.capillaryReadbackLabel.Visible = true;
                        this.capillaryReadbackLabel.Text = string.Format("{0:0.00} ", Convert.ToDouble(Root["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_CapillaryVoltage_Units");
                        this.appiLampLabel.Visible = false;
                    }
                    else if(ionMode=="APPI+/APcI+" || ionMode=="APPI-/APcI-")
                    {
                        this.desolvationLabel.Visible = false;
                        this.desolvationReadbackLabel.Visible = false;
                        this.apciProbeLabel.Visible = true;
                        this.apciTempReadback.Visible = true;
                        this.coronaLabel.Visible = true;
                        this.coronaReadbackLabel.Visible = true;
                        this.cone2ReadbackLabel.Visible = true;
                        this.apciTempReadback.Text = string.Format("{0:0} ", Convert.ToDouble(Root["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_APcIProbeTemp_Units");
                        // In the dual APPI/APcI mode, the first cone label reads the APPI cone
                        // readback instead of SAMPLE_CONE_VOLTAGE_RB.
                        this.coneReadbackLabel.Text = string.Format("{0:0} ", Convert.ToDouble(Root["APPI_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_ConeVoltage_Units");
                        this.cone2ReadbackLabel.Text = string.Format("{0:0} ", Convert.ToDouble(Root["APCI_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_ConeVoltage_Units");
                        this.capillaryLabel.Text = Resources.GetString("MSDisplay_RepellerLabel");
                        this.capillaryLabel.Visible = true;
                        this.capillaryReadbackLabel.Visible = true;
                        this.capillaryReadbackLabel.Text = string.Format("{0:0.00} ", Convert.ToDouble(Root["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_CapillaryVoltage_Units");
                        this.appiLampLabel.Visible = true;
                    }

                    // set Status Text

                    this.desolvationReadbackLabel.Text = string.Format("{0:0} ", Convert.ToDouble(Root["DESOLVATION_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_DesolvTemp_Units");
                    // Pressures use scientific format, so 0.0000123 becomes "1.23E-05 ".
                    this.analyserReadbackLabel.Text = string.Format("{0:0.00E+00} ", Convert.ToDouble(Root["ANALYSER_VACUUM_READING"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_AnalyserPressure_Units");
                    this.collisionPressureLabel.Text = string.Format("{0:0.00E+00} ", Convert.ToDouble(Root["COLLISION_VACUUM_READING"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_CollisionPressure_Units");
                    this.sourceTempReadbackLabel.Text = string.Format("{0:0} ", Convert.ToDouble(Root["SOURCE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_SourceTemp_Units");
                    this.desolvationGasFlowReadback.Text = string.Format("{0:0} ", Convert.ToDouble(Root["DESOLVATION_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_DesolvationGasFlow_Units");
                    this.coneGasFlowReadbackLabel.Text = string.Format("{0:0} ", Convert.ToDouble(Root["CONE_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_ConeGasFlow_Units"); 
                    // Despite its name, this label shows the collision gas flow readback.
                    this.collisionGasFlowLabel.Text = string.Format("{0:0} ", Convert.ToDouble(Root["COLLISION_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_CollisionGasFlow_Units");
                    this.extractorReadbackLabel.Text = string.Format("{0:0} ", Convert.ToDouble(Root["EXTRACTION_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_ExtactorVoltage_Units");
                    this.entranceReadbackLabel.Text = string.Format("{0:0} ", Convert.ToDouble(Root["COLLISION_CELL_ENTRANCE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_EntranceVoltage_Units");
                    // The exit voltage keeps two decimals, while the entrance voltage above is
                    // rounded to a whole number.
                    this.exitReadbackLabel.Text = string.Format("{0:0.00} ", Convert.ToDouble(Root["COLLISION_CELL_EXIT_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_ExitVoltage_Units");
                    // Collision energy is taken from the setting element, not from a readback
                    // element.
                    this.collisionEnergyReadbackLabel.Text = string.Format("{0:0} ", Convert.ToDouble(Root["COLLISION_ENERGY_SETTING"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_CollisionEnergy_Units");
                    // Only the exact text "current" selects the current readback; any other value
                    // shows the voltage readback, for example 4.56 shown as "4.6 ".
                    if ("current" == curVoltMode)
                    {
                        this.coronaReadbackLabel.Text = string.Format("{0:0.0} ", Convert.ToDouble(Root["CORONA_CURRENT_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_CoronaCurrent_Units");
                    }
                    else
                    {
                        this.coronaReadbackLabel.Text = string.Format("{0:0.0} ", Convert.ToDouble(Root["CORONA_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + Resources.GetString("MSDisplay_CoronaVoltage_Units");
                    }

					// Only the exact health text "ready" gives Ready; any other value gives
					// NotReady.
					ledState = (Root["MS_HEALTH"].InnerText == "ready") ? MSGlobals.LedState.Ready : MSGlobals.LedState.NotReady;
					// The remote's IsOffline flag overrides the health result.
					ledState = (iRemoteMS.IsOffline) ? MSGlobals.LedState.Offline : ledState;

					// One translation id supplies both the message and the advice enumerations.
					string msHealthTranslationId = Root["MS_HEALTH_TRANSLATION_ID"].InnerText;
					readytext = Resources.GetICSEnumeration(msHealthTranslationId, "message");
					readytip = Resources.GetICSEnumeration(msHealthTranslationId, "advice");
				}

                // Called on every pass that does not throw, including offline passes and passes
                // with no status, so the state text is refreshed either way.
                this.SetMSHealth(ledState, readytext, readytip);

            }
            catch (Exception e)
            {
                // Errors are logged and the pass is dropped; the next realtime tick tries again.
                TraceLog.WriteException(e);
            }
        }//DisplayStatusData


		/// <summary>
		/// Sets the MS health state.
		/// </summary>
		/// <param name="ledState">State of the led.</param>
		/// <param name="readyText">The ready text.</param>
		/// <param name="readyTip">The ready tip.</param>
		private void SetMSHealth(MSGlobals.LedState ledState, string readyText, string readyTip)
		{
			// The offline check reads the global MSGlobals.RemoteMS rather than this form's
			// iRemoteMS.
			if ( MSGlobals.RemoteMS.IsOffline )
			{
                // Shows the text resolved when the form was constructed.
                this.stateText.Text = targetOfflineText;
			}
            else
            {
                // readyText is empty when no status was parsed, which blanks the state label.
                this.stateText.Text = readyText;
            }
		}//SetMSHealth

        #endregion //Private Methods


        #region ToolBar Handlers

        /// <summary>
        /// Add a tool bar
        /// </summary>
        /// <param name="f">The MS display TQ Form.</param>
        /// <returns></returns>
        public MSToolBar AddToolbar(Form f)
        {
			// Two-state buttons take two bitmaps: index 0 from the Off image and index 1 from the
			// On image.
			Bitmap[] operateBMP = new Bitmap[2];
			Bitmap[] gasBMP = new Bitmap[2];
			Bitmap[] collisionGasBMP = new Bitmap[2];
			Bitmap[] tuneBMP = new Bitmap[1];

			string resourceSpace = "ElveZa.MSDetector";

			operateBMP[0] = MSToolBar.LoadBitmap( resourceSpace, "ElveZa.Images.OperateOffTool_large.gif");
			operateBMP[1] = MSToolBar.LoadBitmap( resourceSpace, "ElveZa.Images.OperateOnTool_large.gif");
			gasBMP[0] = MSToolBar.LoadBitmap( resourceSpace, "ElveZa.Images.GasOffTool_large.gif");
            gasBMP[1] = MSToolBar.LoadBitmap( resourceSpace, "ElveZa.Images.GasOnTool_large.gif");
            // Collision gas uses the same Off and On images as the main gas button.
            collisionGasBMP[0] = MSToolBar.LoadBitmap(resourceSpace, "ElveZa.Images.GasOffTool_large.gif");
            collisionGasBMP[1] = MSToolBar.LoadBitmap(resourceSpace, "ElveZa.Images.GasOnTool_large.gif");
			tuneBMP[0] = MSToolBar.LoadBitmap( resourceSpace, "ElveZa.Images.TuneTool_large.gif");

            // The toolbar starts with only StopFlow and takes the form's current size, which
            // InitializeComponent has already set.
            MSToolBar toolBar = new MSToolBar( this.Size, 
				new MSToolBar.ToolButton[]
				{
					MSToolBar.ToolButton.StopFlow, 
				} );

            // ReturnHome, with a separator before it, is added only when the system style is not
            // Public.
            if (Globals.systemStyle.Type != SystemTypes.Public)
            {
                toolBar.AddButton(MSToolBar.ToolButton.Separator);
                toolBar.AddButton(MSToolBar.ToolButton.ReturnHome);
            }

            // The toolbar is placed on the form before the remaining buttons are appended.
            f.Controls.Add(toolBar);
            
            toolBar.SetButtonDelegate( MSToolBar.ToolButton.ReturnHome, new MSToolBar.MSToolButtonDelegate(Globals.ReturnHome_Click));
            toolBar.SetButtonDelegate(MSToolBar.ToolButton.StopFlow, new MSToolBar.MSToolButtonDelegate(Globals.StopFlow_click));

			toolBar.AddButton( MSToolBar.ToolButton.Separator );

			// Named buttons are later looked up by these string keys, so each key must match its
			// SetButtonDelegate call.
			toolBar.AddButton( operateBMP, Resources.GetString("ToolBarButton_Operate"), Resources.GetString("ToolBarButton_OperateTooltip"), "Operate");
			toolBar.SetButtonDelegate("Operate", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnOperateStandby));

			toolBar.AddButton( gasBMP, Resources.GetString("ToolBarButton_GasOn"), Resources.GetString("ToolBarButton_GasOnTooltip"), "Gas" );
			toolBar.SetButtonDelegate("Gas", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnGasOnOff));

			// The collision gas button exists only when the remote reports TQ or TQD2.
			if(iRemoteMS.IsTQ || iRemoteMS.IsTQD2)
			{
				toolBar.AddButton(collisionGasBMP, Resources.GetString("ToolBarButton_CollisionGasOn"), Resources.GetString("ToolBarButton_CollisionGasOnTooltip"), "CollisionGas");
				toolBar.SetButtonDelegate("CollisionGas", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnCollisionGasOnOff));
			}

			toolBar.AddButton( tuneBMP, Resources.GetString("ToolBarButton_TuneShow"), Resources.GetString("ToolBarButton_TuneShowTooltip"), "Tune" );
			toolBar.SetButtonDelegate("Tune", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnShowTunePage));

			return toolBar;

        }//AddToolbar

        #endregion

        #region Menu Handlers

        /// <summary>
        /// Builds Configure &gt; View module information and Maintain &gt; Create log entry, adds
        /// the shared help menu, and places the menu control on the form.
        /// </summary>
        public override MenuControl AddMenu(Form f)
        {
            MenuControl menuCtrl = Globals.CreateMenu();
            menuCtrl.BackColor = f.BackColor;

            MenuCommand menuConfigure = new MenuCommand(Resources.GetString("Menu_Configure"));
            menuCtrl.MenuCommands.Add(menuConfigure);
            
            MenuCommand menuShowInfo = new MenuCommand(Resources.GetString("Menu_ViewModuleInformation"), new System.EventHandler(this.OnMenuShowInfo));
            menuConfigure.MenuCommands.Add(menuShowInfo);
            // Before the item is shown, MenuItemAvailable enables or disables it.
            menuShowInfo.Update += new System.EventHandler(this.MenuItemAvailable);

            #region Maintain Menu Commands
            MenuCommand menuMaintain = new MenuCommand(Resources.GetString("Menu_Maintain"));
            menuCtrl.MenuCommands.Add(menuMaintain);
            
            menuMaintain.MenuCommands.Add(new MenuCommand(Resources.GetString("Menu_CreateLogEntry"), new System.EventHandler(this.OnAddLogEntry)));
            #endregion

            Globals.AddHelpMenu(menuCtrl);

            // The caller receives the same control that has just been added to f.
            f.Controls.Add(menuCtrl);

            return menuCtrl;

        }//AddMenu

        protected void OnMenuShowInfo(object sender, System.EventArgs e)
        {
            // Opens modally with this form's remote object.
            MSSystemInfo dlg = new MSSystemInfo(iRemoteMS);
            dlg.ShowDialog();
        }//OnMenuShowInfo

        /// <summary>
        /// In service mode, availability follows MenuItemAvailable; otherwise the item is disabled.
        /// The sender is cast with as, so it must be a MenuCommand.
        /// </summary>
        protected void OnTroubleShootMenuUpdate(object sender, EventArgs e)
        {
            if (Globals.isServiceMode)
            {
                this.MenuItemAvailable(sender, e);
            }
            else
            {
                MenuCommand m = sender as MenuCommand;
                m.Enabled = false;
            }
        }//OnTroubleShootMenuUpdate

        /// <summary>
        /// The log dialog opens modally, with the global remote's name preselected.
        /// </summary>
        protected void OnAddLogEntry(object sender, System.EventArgs e)
        {
            new AddLogEntry() { SelectedInstrument = MSGlobals.RemoteMS.Name }.ShowDialog();
        }//OnAddLogEntry

        #endregion

        #region ToolBar Delegates

        /// <summary>
        /// The tune page button_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void tunePageButton_Click(object sender, EventArgs e)
        {
			// Nothing happens when no remote object was given.
			if ( iRemoteMS != null )
			{
				iRemoteMS.ShowTunePage();
			}
        }//tunePageButton_Click

        #endregion

        #region Event Handlers

        /// <summary>
        /// Status polling pauses while the tab is not the active form.
        /// </summary>
        private void MSDisplayTQForm_Deactivate(object sender, System.EventArgs e)
        {
            realtimeThread.EnableUpdates = false;
        }//MSDisplayTQForm_Deactivate

        private void MSDisplayTQForm_Activated(object sender, EventArgs e)
        {
            // Resumes the polling that Deactivate paused.
            realtimeThread.EnableUpdates = true;

			// Reads the current help id into the filename and keyword fields, then registers this
			// form's own F1 help topic.
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			F1HelpFilter.SetHelpID(this, MSGlobals.HelpFile(), MSGlobals.HelpLink("MSConsole_MSDetectorSchematic"), MSGlobals.HelpFileChm() );
        }//MSDisplayTQForm_Activated

        #endregion
        private void OnHelpAbout(object sender, System.EventArgs e)
        {
            // Opens the about box modally.
            AboutForm dlg = new AboutForm();
            dlg.ShowDialog();
        }//OnHelpAbout

        #region Implimentation

        /// <summary>
        /// In simulation the item is always enabled; otherwise it follows the remote's IsAvailable.
        /// The sender must be a MenuCommand.
        /// </summary>
        private void MenuItemAvailable(object sender, System.EventArgs e)
        {
            MenuCommand item = sender as MenuCommand;
            if(Globals.Simulation)
                item.Enabled = true;
            else
                item.Enabled = iRemoteMS.IsAvailable;
        }

        private void ionModeLabel_Click(object sender, EventArgs e)
        {
            // The dialog opens with the current mode preselected. A mode is sent to the instrument
            // only on OK with a non-empty result.
            SetMSIonModeForm dlg = new SetMSIonModeForm();
            dlg.IonMode = ionMode;
            if(dlg.ShowDialog() == DialogResult.OK)
            {
                // The field is updated even to an empty string, and the next status pass
                // overwrites it from ION_MODE.
                ionMode = dlg.IonMode;
                if(ionMode.Length>0)
                {
                    // The request goes through the global remote, not through this form's
                    // iRemoteMS.
                    MSGlobals.RemoteMS.SetIonMode(ionMode);
                }
            }
        }

        private static string GetAPPIStatus(string state)
        {
            // Unknown states, and differently cased ones such as "On", return an empty string.
            string appiStatus = "";

            // The match is exact and case-sensitive against "on", "off" and "failure".
            switch(state)
            {
                case "on":
                    appiStatus = Resources.GetString("MSDisplay_APPILampOn");
                    break;
                case "off":
                    appiStatus = Resources.GetString("MSDisplay_APPILampOff");
                    break;
                case "failure":
                    appiStatus = Resources.GetString("MSDisplay_APPILampFailure");
                    break;
            }

            return appiStatus;
        }

		private void UpdateToolbars()
		{
			// Controls are locked whenever the security provider denies access to the tune page.
			bool controlLocked = !IntelliStartConfiguration.Instance.SecurityProvider.AccessTunePageAllowed;

			// Operate, gas and collision gas are locked while acquiring or while access is denied;
			// tune is locked only by the security check.
			MSGlobals.SetOperateControl ( toolbar, MSGlobals.isAcquiring || controlLocked);
			MSGlobals.SetGasControl ( toolbar, MSGlobals.isAcquiring || controlLocked);
			MSGlobals.SetCollisionGasControl(toolbar, MSGlobals.isAcquiring || controlLocked);
			MSGlobals.SetTuneControl ( toolbar, controlLocked);

		}//UpdateToolbars

        #endregion
    }
}
