/*
 * Shows a live status page for a remote instrument. A RealtimeThread drives it by calling
 * GetStatusThread, which fetches the status XML string from the remote interface, and then
 * DisplayStatusData, which parses that string and refreshes the LEDs, the readback labels, the
 * mode-dependent layout, the toolbar state and the status text. Polling is switched on when the
 * form is activated and off when it is deactivated or disposed. The ionMode field is shared
 * between the poll and the ion-mode click dialog. MSGlobals.isAcquiring is written by the poll and
 * read when the toolbar is refreshed.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Menus;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Summary description for MSDisplaySpitfireForm.
    /// </summary>
    [ComVisible(false)]
    public class MSDisplaySpitfireForm : ConsoleForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Remote instrument interface passed in by the caller; it is the source of the status XML,
        /// the online/offline flags, the availability checks for menu items and the module-info
        /// dialog.
        /// </summary>
        private ElveZa.Remote.IRemoteMS iRemoteMS;
        /// <summary>
        /// Toolbar built by this form's own AddToolbar. DisplayStatusData updates its offline state
        /// and its StopFlow button, and UpdateToolbars updates its control buttons on each poll.
        /// </summary>
        public MSToolBar toolbar;
        /// <summary>
        /// Menu returned by the parent's AddMenu; the constructor styles it with the paper
        /// background and label font.
        /// </summary>
        private Crownwood.DotNetMagic.Menus.MenuControl topMenu;

        /// <summary>
        /// Poller that raises the fetch and display events; its EnableUpdates flag is the on/off
        /// switch used by Activated, Deactivate and Dispose.
        /// </summary>
        private RealtimeThread realtimeThread;

        /// <summary>
        /// Ion mode string taken from the ION_MODE element on the last successful poll, or the
        /// value the user picked in the ion-mode dialog. It starts empty until a poll fills it.
        /// </summary>
        private string ionMode = "";
        /// <summary>
        /// Text shown in stateText by SetMSHealth whenever the global remote instrument reports
        /// itself offline.
        /// </summary>
        private string targetOfflineText = Resources.GetString("targetOffline"); // (ICD W2K) Target Offline

        /// <summary>
        /// Help file name and keyword filled by F1HelpFilter.GetHelpID through ref each time the
        /// form is activated.
        /// </summary>
        private string filename;
        private string keyword;
        private ConsoleLabel power;
        private ConsolePanel ledPanel;
        /// <summary>
        /// Operate/standby LED, driven from the LedState element by SetMSLeds. Unknown state
        /// strings leave its previous mode in place.
        /// </summary>
        internal ConsoleStatusLED operateStandbyLed;
        private ConsoleLabel operate;
        private ConsolePanel displayPanel;
        private System.Windows.Forms.PictureBox sqPicture;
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
        private ConsoleLabel alarmText;
        private ConsoleLabel stateText;
        private ConsoleLabel appiLampLabel;
        private ConsoleLabel nanoflowGasFlowReadback;
        /// <summary>
        /// Power LED, set to green by SetMSLeds whenever a remote interface is present.
        /// </summary>
        internal ConsoleStatusLED powerLed;

        public MSDisplaySpitfireForm(ElveZa.Remote.IRemoteMS iRemote, MSDetectorTopForm parent)
        {
            // The remote interface is stored before the designer code runs, so every later handler
            // can reach it.
            iRemoteMS = iRemote;
            InitializeComponent();

            // Exclusive must be set here, as Form.AddMenu sets menu items unavailable based on its values
            Exclusive = true;

            // The parent (the detector page) builds its menu for this form and attaches it
            // to this form, as on the other display pages.
            topMenu = parent.AddMenu(this);
            // Uses this class's AddToolbar, which hides the base version with new, so the
            // instrument-specific buttons are the ones added to the form.
            toolbar = this.AddToolbar(this);

            // Applies the paper background to the form and the menu after both exist, and sets the
            // menu font to the label style.
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Paper);
            ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Paper);
            ConsoleStyles.ChangeFont(topMenu, FontStyleType.Label);

            // The poller is created last, after the labels, LEDs and toolbar it updates have been
            // built.
            realtimeThread = new RealtimeThread(this);
            // The fetch step: GetStatusThread returns the raw XML string, or null when none could
            // be read.
            realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
            // The display step: receives whatever object the fetch step produced and renders it.
            realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);

        }

        /// <summary>
        /// Turns off polling before the designer components and the base form are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Uses the same switch that Deactivate uses, so the poller is told to stop before any
            // control is torn down.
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MSDisplaySpitfireForm));
            this.power = new ElveZa.ConsoleLabel();
            this.ledPanel = new ElveZa.ConsolePanel();
            this.powerLed = new ElveZa.ConsoleStatusLED();
            this.operateStandbyLed = new ElveZa.ConsoleStatusLED();
            this.operate = new ElveZa.ConsoleLabel();
            this.displayPanel = new ElveZa.ConsolePanel();
            this.nanoflowGasFlowReadback = new ElveZa.ConsoleLabel();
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
            ((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
            this.ledPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.operateStandbyLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.operate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.displayPanel)).BeginInit();
            this.displayPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nanoflowGasFlowReadback)).BeginInit();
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
            // power
            // 
            this.power.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.power.ConsoleBackStyle = ElveZa.BackgroundStyleType.Paper;
            this.power.ConsoleFontStyle = ElveZa.FontStyleType.LabelBold;
            this.power.DecimalPlaces = -1;
            this.power.Exclusive = false;
            resources.ApplyResources(this.power, "power");
            this.power.ForeColor = System.Drawing.Color.Navy;
            this.power.Name = "power";
            this.power.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.power.Offline = false;
            this.power.WordWrap = false;
            // 
            // ledPanel
            // 
            resources.ApplyResources(this.ledPanel, "ledPanel");
            this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Paper;
            this.ledPanel.ConsoleFontStyle = ElveZa.FontStyleType.BaseText;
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
            this.operate.ConsoleBackStyle = ElveZa.BackgroundStyleType.Paper;
            this.operate.ConsoleFontStyle = ElveZa.FontStyleType.LabelBold;
            this.operate.DecimalPlaces = -1;
            this.operate.Exclusive = false;
            resources.ApplyResources(this.operate, "operate");
            this.operate.ForeColor = System.Drawing.Color.Navy;
            this.operate.Name = "operate";
            this.operate.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.operate.Offline = false;
            this.operate.WordWrap = false;
            // 
            // displayPanel
            // 
            resources.ApplyResources(this.displayPanel, "displayPanel");
            this.displayPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.displayPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Paper;
            this.displayPanel.ConsoleFontStyle = ElveZa.FontStyleType.BaseText;
            this.displayPanel.Controls.Add(this.nanoflowGasFlowReadback);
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
            // nanoflowGasFlowReadback
            // 
            this.nanoflowGasFlowReadback.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.nanoflowGasFlowReadback.ConsoleBackStyle = ElveZa.BackgroundStyleType.Led;
            this.nanoflowGasFlowReadback.ConsoleFontStyle = ElveZa.FontStyleType.ControlBold;
            this.nanoflowGasFlowReadback.DecimalPlaces = 2;
            this.nanoflowGasFlowReadback.Exclusive = false;
            resources.ApplyResources(this.nanoflowGasFlowReadback, "nanoflowGasFlowReadback");
            this.nanoflowGasFlowReadback.ForeColor = System.Drawing.Color.Navy;
            this.nanoflowGasFlowReadback.Name = "nanoflowGasFlowReadback";
            this.nanoflowGasFlowReadback.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.nanoflowGasFlowReadback.Offline = false;
            this.nanoflowGasFlowReadback.WordWrap = false;
            // 
            // appiLampLabel
            // 
            this.appiLampLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.appiLampLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Paper;
            this.appiLampLabel.ConsoleFontStyle = ElveZa.FontStyleType.BaseLabel;
            this.appiLampLabel.DecimalPlaces = -1;
            this.appiLampLabel.Exclusive = false;
            resources.ApplyResources(this.appiLampLabel, "appiLampLabel");
            this.appiLampLabel.ForeColor = System.Drawing.Color.Navy;
            this.appiLampLabel.Name = "appiLampLabel";
            this.appiLampLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.appiLampLabel.Offline = false;
            this.appiLampLabel.WordWrap = false;
            // 
            // collisionEnergyLabel
            // 
            this.collisionEnergyLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.collisionEnergyLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ActionPanel;
            this.collisionEnergyLabel.ConsoleFontStyle = ElveZa.FontStyleType.BaseLabel;
            this.collisionEnergyLabel.DecimalPlaces = -1;
            this.collisionEnergyLabel.Exclusive = false;
            resources.ApplyResources(this.collisionEnergyLabel, "collisionEnergyLabel");
            this.collisionEnergyLabel.ForeColor = System.Drawing.Color.Navy;
            this.collisionEnergyLabel.Name = "collisionEnergyLabel";
            this.collisionEnergyLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.collisionEnergyLabel.Offline = false;
            this.collisionEnergyLabel.WordWrap = false;
            // 
            // collisionEnergyReadbackLabel
            // 
            this.collisionEnergyReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.collisionEnergyReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Led;
            this.collisionEnergyReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.ControlBold;
            this.collisionEnergyReadbackLabel.DecimalPlaces = -1;
            this.collisionEnergyReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.collisionEnergyReadbackLabel, "collisionEnergyReadbackLabel");
            this.collisionEnergyReadbackLabel.ForeColor = System.Drawing.Color.Navy;
            this.collisionEnergyReadbackLabel.Name = "collisionEnergyReadbackLabel";
            this.collisionEnergyReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.collisionEnergyReadbackLabel.Offline = false;
            this.collisionEnergyReadbackLabel.WordWrap = false;
            // 
            // exitLabel
            // 
            this.exitLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.exitLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ActionPanel;
            this.exitLabel.ConsoleFontStyle = ElveZa.FontStyleType.BaseLabel;
            this.exitLabel.DecimalPlaces = -1;
            this.exitLabel.Exclusive = false;
            resources.ApplyResources(this.exitLabel, "exitLabel");
            this.exitLabel.ForeColor = System.Drawing.Color.Navy;
            this.exitLabel.Name = "exitLabel";
            this.exitLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.exitLabel.Offline = false;
            this.exitLabel.WordWrap = false;
            // 
            // exitReadbackLabel
            // 
            this.exitReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.exitReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Led;
            this.exitReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.ControlBold;
            this.exitReadbackLabel.DecimalPlaces = -1;
            this.exitReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.exitReadbackLabel, "exitReadbackLabel");
            this.exitReadbackLabel.ForeColor = System.Drawing.Color.Navy;
            this.exitReadbackLabel.Name = "exitReadbackLabel";
            this.exitReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.exitReadbackLabel.Offline = false;
            this.exitReadbackLabel.WordWrap = false;
            // 
            // entranceLabel
            // 
            this.entranceLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.entranceLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ActionPanel;
            this.entranceLabel.ConsoleFontStyle = ElveZa.FontStyleType.BaseLabel;
            this.entranceLabel.DecimalPlaces = -1;
            this.entranceLabel.Exclusive = false;
            resources.ApplyResources(this.entranceLabel, "entranceLabel");
            this.entranceLabel.ForeColor = System.Drawing.Color.Navy;
            this.entranceLabel.Name = "entranceLabel";
            this.entranceLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.entranceLabel.Offline = false;
            this.entranceLabel.WordWrap = false;
            // 
            // entranceReadbackLabel
            // 
            this.entranceReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.entranceReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Led;
            this.entranceReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.ControlBold;
            this.entranceReadbackLabel.DecimalPlaces = -1;
            this.entranceReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.entranceReadbackLabel, "entranceReadbackLabel");
            this.entranceReadbackLabel.ForeColor = System.Drawing.Color.Navy;
            this.entranceReadbackLabel.Name = "entranceReadbackLabel";
            this.entranceReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.entranceReadbackLabel.Offline = false;
            this.entranceReadbackLabel.WordWrap = false;
            // 
            // coronaReadbackLabel
            // 
            this.coronaReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.coronaReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Led;
            this.coronaReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.ControlBold;
            this.coronaReadbackLabel.DecimalPlaces = -1;
            this.coronaReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.coronaReadbackLabel, "coronaReadbackLabel");
            this.coronaReadbackLabel.ForeColor = System.Drawing.Color.Navy;
            this.coronaReadbackLabel.Name = "coronaReadbackLabel";
            this.coronaReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.coronaReadbackLabel.Offline = false;
            this.coronaReadbackLabel.WordWrap = false;
            // 
            // capillaryReadbackLabel
            // 
            this.capillaryReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.capillaryReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Led;
            this.capillaryReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.ControlBold;
            this.capillaryReadbackLabel.DecimalPlaces = -1;
            this.capillaryReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.capillaryReadbackLabel, "capillaryReadbackLabel");
            this.capillaryReadbackLabel.ForeColor = System.Drawing.Color.Navy;
            this.capillaryReadbackLabel.Name = "capillaryReadbackLabel";
            this.capillaryReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.capillaryReadbackLabel.Offline = false;
            this.capillaryReadbackLabel.WordWrap = false;
            // 
            // collisionGasFlowLabel
            // 
            this.collisionGasFlowLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.collisionGasFlowLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Led;
            this.collisionGasFlowLabel.ConsoleFontStyle = ElveZa.FontStyleType.ControlBold;
            this.collisionGasFlowLabel.DecimalPlaces = 0;
            this.collisionGasFlowLabel.Exclusive = false;
            resources.ApplyResources(this.collisionGasFlowLabel, "collisionGasFlowLabel");
            this.collisionGasFlowLabel.ForeColor = System.Drawing.Color.Navy;
            this.collisionGasFlowLabel.Name = "collisionGasFlowLabel";
            this.collisionGasFlowLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.collisionGasFlowLabel.Offline = false;
            this.collisionGasFlowLabel.WordWrap = false;
            // 
            // gas2Label
            // 
            this.gas2Label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.gas2Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.Paper;
            this.gas2Label.ConsoleFontStyle = ElveZa.FontStyleType.BaseLabel;
            this.gas2Label.DecimalPlaces = -1;
            this.gas2Label.Exclusive = false;
            resources.ApplyResources(this.gas2Label, "gas2Label");
            this.gas2Label.ForeColor = System.Drawing.Color.Navy;
            this.gas2Label.Name = "gas2Label";
            this.gas2Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.gas2Label.Offline = false;
            this.gas2Label.WordWrap = false;
            // 
            // collisionPressureLabel
            // 
            this.collisionPressureLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.collisionPressureLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Led;
            this.collisionPressureLabel.ConsoleFontStyle = ElveZa.FontStyleType.ControlBold;
            this.collisionPressureLabel.DecimalPlaces = -1;
            this.collisionPressureLabel.Exclusive = false;
            resources.ApplyResources(this.collisionPressureLabel, "collisionPressureLabel");
            this.collisionPressureLabel.ForeColor = System.Drawing.Color.Navy;
            this.collisionPressureLabel.Name = "collisionPressureLabel";
            this.collisionPressureLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.collisionPressureLabel.Offline = false;
            this.collisionPressureLabel.WordWrap = false;
            // 
            // ionModeLabel
            // 
            this.ionModeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ionModeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Paper;
            this.ionModeLabel.ConsoleFontStyle = ElveZa.FontStyleType.BaseLabel;
            this.ionModeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ionModeLabel.DecimalPlaces = 0;
            this.ionModeLabel.Exclusive = false;
            resources.ApplyResources(this.ionModeLabel, "ionModeLabel");
            this.ionModeLabel.ForeColor = System.Drawing.Color.Navy;
            this.ionModeLabel.Name = "ionModeLabel";
            this.ionModeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.ionModeLabel.Offline = false;
            this.ionModeLabel.WordWrap = false;
            this.ionModeLabel.Click += new System.EventHandler(this.ionModeLabel_Click);
            // 
            // gasCellLabel
            // 
            this.gasCellLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.gasCellLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ActionPanel;
            this.gasCellLabel.ConsoleFontStyle = ElveZa.FontStyleType.BaseLabel;
            this.gasCellLabel.DecimalPlaces = -1;
            this.gasCellLabel.Exclusive = false;
            resources.ApplyResources(this.gasCellLabel, "gasCellLabel");
            this.gasCellLabel.ForeColor = System.Drawing.Color.Navy;
            this.gasCellLabel.Name = "gasCellLabel";
            this.gasCellLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.gasCellLabel.Offline = false;
            this.gasCellLabel.WordWrap = false;
            // 
            // quad2Label
            // 
            this.quad2Label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.quad2Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.ActionPanel;
            this.quad2Label.ConsoleFontStyle = ElveZa.FontStyleType.BaseLabel;
            this.quad2Label.DecimalPlaces = -1;
            this.quad2Label.Exclusive = false;
            resources.ApplyResources(this.quad2Label, "quad2Label");
            this.quad2Label.ForeColor = System.Drawing.Color.Navy;
            this.quad2Label.Name = "quad2Label";
            this.quad2Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.quad2Label.Offline = false;
            this.quad2Label.WordWrap = false;
            // 
            // dynodeLabel1
            // 
            this.dynodeLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.dynodeLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.ActionPanel;
            this.dynodeLabel1.ConsoleFontStyle = ElveZa.FontStyleType.BaseLabel;
            this.dynodeLabel1.DecimalPlaces = -1;
            this.dynodeLabel1.Exclusive = false;
            resources.ApplyResources(this.dynodeLabel1, "dynodeLabel1");
            this.dynodeLabel1.ForeColor = System.Drawing.Color.Navy;
            this.dynodeLabel1.Name = "dynodeLabel1";
            this.dynodeLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.dynodeLabel1.Offline = false;
            this.dynodeLabel1.WordWrap = false;
            // 
            // coneReadbackLabel
            // 
            this.coneReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.coneReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Led;
            this.coneReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.ControlBold;
            this.coneReadbackLabel.DecimalPlaces = 0;
            this.coneReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.coneReadbackLabel, "coneReadbackLabel");
            this.coneReadbackLabel.ForeColor = System.Drawing.Color.Navy;
            this.coneReadbackLabel.Name = "coneReadbackLabel";
            this.coneReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.coneReadbackLabel.Offline = false;
            this.coneReadbackLabel.WordWrap = false;
            // 
            // cone2ReadbackLabel
            // 
            this.cone2ReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.cone2ReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Led;
            this.cone2ReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.ControlBold;
            this.cone2ReadbackLabel.DecimalPlaces = 0;
            this.cone2ReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.cone2ReadbackLabel, "cone2ReadbackLabel");
            this.cone2ReadbackLabel.ForeColor = System.Drawing.Color.Navy;
            this.cone2ReadbackLabel.Name = "cone2ReadbackLabel";
            this.cone2ReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.cone2ReadbackLabel.Offline = false;
            this.cone2ReadbackLabel.WordWrap = false;
            // 
            // coronaLabel
            // 
            this.coronaLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.coronaLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ActionPanel;
            this.coronaLabel.ConsoleFontStyle = ElveZa.FontStyleType.BaseLabel;
            this.coronaLabel.DecimalPlaces = -1;
            this.coronaLabel.Exclusive = false;
            resources.ApplyResources(this.coronaLabel, "coronaLabel");
            this.coronaLabel.ForeColor = System.Drawing.Color.Navy;
            this.coronaLabel.Name = "coronaLabel";
            this.coronaLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.coronaLabel.Offline = false;
            this.coronaLabel.WordWrap = false;
            // 
            // capillaryLabel
            // 
            this.capillaryLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.capillaryLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ActionPanel;
            this.capillaryLabel.ConsoleFontStyle = ElveZa.FontStyleType.BaseLabel;
            this.capillaryLabel.DecimalPlaces = -1;
            this.capillaryLabel.Exclusive = false;
            resources.ApplyResources(this.capillaryLabel, "capillaryLabel");
            this.capillaryLabel.ForeColor = System.Drawing.Color.Navy;
            this.capillaryLabel.Name = "capillaryLabel";
            this.capillaryLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.capillaryLabel.Offline = false;
            this.capillaryLabel.WordWrap = false;
            // 
            // desolvationLabel
            // 
            this.desolvationLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.desolvationLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ActionPanel;
            this.desolvationLabel.ConsoleFontStyle = ElveZa.FontStyleType.BaseLabel;
            this.desolvationLabel.DecimalPlaces = -1;
            this.desolvationLabel.Exclusive = false;
            resources.ApplyResources(this.desolvationLabel, "desolvationLabel");
            this.desolvationLabel.ForeColor = System.Drawing.Color.Navy;
            this.desolvationLabel.Name = "desolvationLabel";
            this.desolvationLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.desolvationLabel.Offline = false;
            this.desolvationLabel.WordWrap = false;
            // 
            // extractorLabel
            // 
            this.extractorLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.extractorLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ActionPanel;
            this.extractorLabel.ConsoleFontStyle = ElveZa.FontStyleType.BaseLabel;
            this.extractorLabel.DecimalPlaces = -1;
            this.extractorLabel.Exclusive = false;
            resources.ApplyResources(this.extractorLabel, "extractorLabel");
            this.extractorLabel.ForeColor = System.Drawing.Color.Navy;
            this.extractorLabel.Name = "extractorLabel";
            this.extractorLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.extractorLabel.Offline = false;
            this.extractorLabel.WordWrap = false;
            // 
            // desolvationGasFlowReadback
            // 
            this.desolvationGasFlowReadback.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.desolvationGasFlowReadback.ConsoleBackStyle = ElveZa.BackgroundStyleType.Led;
            this.desolvationGasFlowReadback.ConsoleFontStyle = ElveZa.FontStyleType.ControlBold;
            this.desolvationGasFlowReadback.DecimalPlaces = 0;
            this.desolvationGasFlowReadback.Exclusive = false;
            resources.ApplyResources(this.desolvationGasFlowReadback, "desolvationGasFlowReadback");
            this.desolvationGasFlowReadback.ForeColor = System.Drawing.Color.Navy;
            this.desolvationGasFlowReadback.Name = "desolvationGasFlowReadback";
            this.desolvationGasFlowReadback.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.desolvationGasFlowReadback.Offline = false;
            this.desolvationGasFlowReadback.WordWrap = false;
            // 
            // apciProbeLabel
            // 
            this.apciProbeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.apciProbeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Paper;
            this.apciProbeLabel.ConsoleFontStyle = ElveZa.FontStyleType.BaseLabel;
            this.apciProbeLabel.DecimalPlaces = -1;
            this.apciProbeLabel.Exclusive = false;
            resources.ApplyResources(this.apciProbeLabel, "apciProbeLabel");
            this.apciProbeLabel.ForeColor = System.Drawing.Color.Navy;
            this.apciProbeLabel.Name = "apciProbeLabel";
            this.apciProbeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.apciProbeLabel.Offline = false;
            this.apciProbeLabel.WordWrap = false;
            // 
            // apciTempReadback
            // 
            this.apciTempReadback.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.apciTempReadback.ConsoleBackStyle = ElveZa.BackgroundStyleType.Led;
            this.apciTempReadback.ConsoleFontStyle = ElveZa.FontStyleType.ControlBold;
            this.apciTempReadback.DecimalPlaces = 0;
            this.apciTempReadback.Exclusive = false;
            resources.ApplyResources(this.apciTempReadback, "apciTempReadback");
            this.apciTempReadback.ForeColor = System.Drawing.Color.Navy;
            this.apciTempReadback.Name = "apciTempReadback";
            this.apciTempReadback.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.apciTempReadback.Offline = false;
            this.apciTempReadback.WordWrap = false;
            // 
            // coneLabel
            // 
            this.coneLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.coneLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ActionPanel;
            this.coneLabel.ConsoleFontStyle = ElveZa.FontStyleType.BaseLabel;
            this.coneLabel.DecimalPlaces = -1;
            this.coneLabel.Exclusive = false;
            resources.ApplyResources(this.coneLabel, "coneLabel");
            this.coneLabel.ForeColor = System.Drawing.Color.Navy;
            this.coneLabel.Name = "coneLabel";
            this.coneLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.coneLabel.Offline = false;
            this.coneLabel.WordWrap = false;
            // 
            // desolvationReadbackLabel
            // 
            this.desolvationReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.desolvationReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Led;
            this.desolvationReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.ControlBold;
            this.desolvationReadbackLabel.DecimalPlaces = 0;
            this.desolvationReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.desolvationReadbackLabel, "desolvationReadbackLabel");
            this.desolvationReadbackLabel.ForeColor = System.Drawing.Color.Navy;
            this.desolvationReadbackLabel.Name = "desolvationReadbackLabel";
            this.desolvationReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.desolvationReadbackLabel.Offline = false;
            this.desolvationReadbackLabel.WordWrap = false;
            // 
            // phosphorLabel
            // 
            this.phosphorLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.phosphorLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ActionPanel;
            this.phosphorLabel.ConsoleFontStyle = ElveZa.FontStyleType.BaseLabel;
            this.phosphorLabel.DecimalPlaces = -1;
            this.phosphorLabel.Exclusive = false;
            resources.ApplyResources(this.phosphorLabel, "phosphorLabel");
            this.phosphorLabel.ForeColor = System.Drawing.Color.Navy;
            this.phosphorLabel.Name = "phosphorLabel";
            this.phosphorLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.phosphorLabel.Offline = false;
            this.phosphorLabel.WordWrap = false;
            // 
            // coneGasFlowReadbackLabel
            // 
            this.coneGasFlowReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.coneGasFlowReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Led;
            this.coneGasFlowReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.ControlBold;
            this.coneGasFlowReadbackLabel.DecimalPlaces = 0;
            this.coneGasFlowReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.coneGasFlowReadbackLabel, "coneGasFlowReadbackLabel");
            this.coneGasFlowReadbackLabel.ForeColor = System.Drawing.Color.Navy;
            this.coneGasFlowReadbackLabel.Name = "coneGasFlowReadbackLabel";
            this.coneGasFlowReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.coneGasFlowReadbackLabel.Offline = false;
            this.coneGasFlowReadbackLabel.WordWrap = false;
            // 
            // sourceTempReadbackLabel
            // 
            this.sourceTempReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.sourceTempReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Led;
            this.sourceTempReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.ControlBold;
            this.sourceTempReadbackLabel.DecimalPlaces = 0;
            this.sourceTempReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.sourceTempReadbackLabel, "sourceTempReadbackLabel");
            this.sourceTempReadbackLabel.ForeColor = System.Drawing.Color.Navy;
            this.sourceTempReadbackLabel.Name = "sourceTempReadbackLabel";
            this.sourceTempReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.sourceTempReadbackLabel.Offline = false;
            this.sourceTempReadbackLabel.WordWrap = false;
            // 
            // analyserReadbackLabel
            // 
            this.analyserReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.analyserReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Led;
            this.analyserReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.ControlBold;
            this.analyserReadbackLabel.DecimalPlaces = -1;
            this.analyserReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.analyserReadbackLabel, "analyserReadbackLabel");
            this.analyserReadbackLabel.ForeColor = System.Drawing.Color.Navy;
            this.analyserReadbackLabel.Name = "analyserReadbackLabel";
            this.analyserReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.analyserReadbackLabel.Offline = false;
            this.analyserReadbackLabel.WordWrap = false;
            // 
            // extractorReadbackLabel
            // 
            this.extractorReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.extractorReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Led;
            this.extractorReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.ControlBold;
            this.extractorReadbackLabel.DecimalPlaces = -1;
            this.extractorReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.extractorReadbackLabel, "extractorReadbackLabel");
            this.extractorReadbackLabel.ForeColor = System.Drawing.Color.Navy;
            this.extractorReadbackLabel.Name = "extractorReadbackLabel";
            this.extractorReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.extractorReadbackLabel.Offline = false;
            this.extractorReadbackLabel.WordWrap = false;
            // 
            // sourceLabel
            // 
            this.sourceLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.sourceLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ActionPanel;
            this.sourceLabel.ConsoleFontStyle = ElveZa.FontStyleType.BaseLabel;
            this.sourceLabel.DecimalPlaces = -1;
            this.sourceLabel.Exclusive = false;
            resources.ApplyResources(this.sourceLabel, "sourceLabel");
            this.sourceLabel.ForeColor = System.Drawing.Color.Navy;
            this.sourceLabel.Name = "sourceLabel";
            this.sourceLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.sourceLabel.Offline = false;
            this.sourceLabel.WordWrap = false;
            // 
            // analyserLabel
            // 
            this.analyserLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.analyserLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Paper;
            this.analyserLabel.ConsoleFontStyle = ElveZa.FontStyleType.BaseLabel;
            this.analyserLabel.DecimalPlaces = -1;
            this.analyserLabel.Exclusive = false;
            resources.ApplyResources(this.analyserLabel, "analyserLabel");
            this.analyserLabel.ForeColor = System.Drawing.Color.Navy;
            this.analyserLabel.Name = "analyserLabel";
            this.analyserLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.analyserLabel.Offline = false;
            this.analyserLabel.WordWrap = false;
            // 
            // detectorLabel
            // 
            this.detectorLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.detectorLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Paper;
            this.detectorLabel.ConsoleFontStyle = ElveZa.FontStyleType.BaseLabel;
            this.detectorLabel.DecimalPlaces = -1;
            this.detectorLabel.Exclusive = false;
            resources.ApplyResources(this.detectorLabel, "detectorLabel");
            this.detectorLabel.ForeColor = System.Drawing.Color.Navy;
            this.detectorLabel.Name = "detectorLabel";
            this.detectorLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.detectorLabel.Offline = false;
            this.detectorLabel.WordWrap = false;
            // 
            // gasLabel
            // 
            this.gasLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.gasLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Paper;
            this.gasLabel.ConsoleFontStyle = ElveZa.FontStyleType.BaseLabel;
            this.gasLabel.DecimalPlaces = -1;
            this.gasLabel.Exclusive = false;
            resources.ApplyResources(this.gasLabel, "gasLabel");
            this.gasLabel.ForeColor = System.Drawing.Color.Navy;
            this.gasLabel.Name = "gasLabel";
            this.gasLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.gasLabel.Offline = false;
            this.gasLabel.WordWrap = false;
            // 
            // sourceHexapoleLabel
            // 
            this.sourceHexapoleLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.sourceHexapoleLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ActionPanel;
            this.sourceHexapoleLabel.ConsoleFontStyle = ElveZa.FontStyleType.BaseLabel;
            this.sourceHexapoleLabel.DecimalPlaces = -1;
            this.sourceHexapoleLabel.Exclusive = false;
            resources.ApplyResources(this.sourceHexapoleLabel, "sourceHexapoleLabel");
            this.sourceHexapoleLabel.ForeColor = System.Drawing.Color.Navy;
            this.sourceHexapoleLabel.Name = "sourceHexapoleLabel";
            this.sourceHexapoleLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.sourceHexapoleLabel.Offline = false;
            this.sourceHexapoleLabel.WordWrap = false;
            // 
            // quadLabel
            // 
            this.quadLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.quadLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ActionPanel;
            this.quadLabel.ConsoleFontStyle = ElveZa.FontStyleType.BaseLabel;
            this.quadLabel.DecimalPlaces = -1;
            this.quadLabel.Exclusive = false;
            resources.ApplyResources(this.quadLabel, "quadLabel");
            this.quadLabel.ForeColor = System.Drawing.Color.Navy;
            this.quadLabel.Name = "quadLabel";
            this.quadLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.quadLabel.Offline = false;
            this.quadLabel.WordWrap = false;
            // 
            // probeLabel
            // 
            this.probeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.probeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Paper;
            this.probeLabel.ConsoleFontStyle = ElveZa.FontStyleType.BaseLabel;
            this.probeLabel.DecimalPlaces = -1;
            this.probeLabel.Exclusive = false;
            resources.ApplyResources(this.probeLabel, "probeLabel");
            this.probeLabel.ForeColor = System.Drawing.Color.Navy;
            this.probeLabel.Name = "probeLabel";
            this.probeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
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
            this.alarmText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Paper;
            this.alarmText.ConsoleFontStyle = ElveZa.FontStyleType.Alarm;
            this.alarmText.DecimalPlaces = -1;
            this.alarmText.Exclusive = false;
            resources.ApplyResources(this.alarmText, "alarmText");
            this.alarmText.ForeColor = System.Drawing.Color.Red;
            this.alarmText.Name = "alarmText";
            this.alarmText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.alarmText.Offline = false;
            this.alarmText.WordWrap = false;
            // 
            // stateText
            // 
            this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Paper;
            this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.Status;
            this.stateText.DecimalPlaces = -1;
            this.stateText.Exclusive = false;
            resources.ApplyResources(this.stateText, "stateText");
            this.stateText.ForeColor = System.Drawing.Color.Navy;
            this.stateText.Name = "stateText";
            this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FormatGeneral;
            this.stateText.Offline = false;
            this.stateText.WordWrap = false;
            // 
            // MSDisplaySpitfireForm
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
            this.Name = "MSDisplaySpitfireForm";
            this.Tag = "";
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.MSDisplaySpitfireForm_Deactivate);
            this.Activated += new System.EventHandler(this.MSDisplaySpitfireForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
            this.ledPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.operateStandbyLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.operate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.displayPanel)).EndInit();
            this.displayPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nanoflowGasFlowReadback)).EndInit();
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
        #endregion

        /// <summary>
        /// CallBack function that retrieves the MS Status XML and passes it 
        /// back to the realtime thread so that it can then be displayed
        /// </summary>
        /// <param name="statusObject">Returned from the function. This is an Object of
        /// the XML document returned from the MS</param>
        private void GetStatusThread(out object statusObject)
        {
            // Null is the default result. DisplayStatusData treats null as "no data" and skips
            // parsing, leaving ledState at Offline.
            statusObject = null;
            try
            {
                // With no remote interface the result stays null and nothing is logged.
                if (iRemoteMS != null)
                {
                    // Reads the status property once and passes on the string as is. Parsing
                    // happens later in DisplayStatusData.
                    string xml = iRemoteMS.MSStatusXml;
                    statusObject = xml;
                }
            }
            catch(Exception e)
            {
                // Any error while reading the status is logged and swallowed, so this poll simply
                // yields null instead of stopping the poller.
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Appends a string parameter element to parentNode. For example, Name "Mode" and Value
        /// "ES+" produce &lt;param name="Mode" type="string"&gt;ES+&lt;/param&gt;.
        /// </summary>
        private static void AddNode(ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement parentNode, string Name, string Value)
        {
            // The element is created by the owning document so that it can be appended to a node
            // of that same document.
            System.Xml.XmlElement element = xmlDoc.CreateElement("param");
            element.SetAttribute("name", Name);
            element.SetAttribute("type", "string");
            element.InnerText = Value;
            parentNode.AppendChild(element);
        }

        /// <summary>
        /// Sets the LED colour of the operate standby LED
        /// </summary>
        /// <param name="MSRoot">xml node containing the status of the LED</param>
        private void SetMSLeds(System.Xml.XmlNode MSRoot)
        {
            // Update the Operate/Standby LED
            if (iRemoteMS != null)
            {
                // Reads the LedState child element. If that element is missing, the indexer
                // returns null and this line throws; the exception is caught in DisplayStatusData.
                string ledState = MSRoot["LedState"].InnerText;
                
                // Maps the exact, case-sensitive state strings to LED modes. For example, "Green
                // Flashing" selects GreenFlash, and "Visual Identify" shows blue.
                switch (ledState)
                {
                    case "Off":
                        operateStandbyLed.Mode = LED.Mode.Off;
                        break;
                    case "Green":
                        operateStandbyLed.Mode = LED.Mode.Green;
                        break;
                    case "Green Flashing":
                        operateStandbyLed.Mode = LED.Mode.GreenFlash;
                        break;
                    case "Red":
                        operateStandbyLed.Mode = LED.Mode.Red;
                        break;
                    case "Red Flashing":
                        operateStandbyLed.Mode = LED.Mode.RedFlash;
                        break;
                    case "Visual Identify":
                        operateStandbyLed.Mode = LED.Mode.Blue;
                        break;
                    case "Yellow":
                        operateStandbyLed.Mode = LED.Mode.Yellow;
                        break;
                    // Any other string leaves the LED's last mode unchanged rather than switching
                    // it off.
                    default:
                        break;
                }
    
                // Constant Power "On" LED
                powerLed.Mode = LED.Mode.Green;

            }
            else
            {
                // Without a remote interface, both LEDs are switched off.
                operateStandbyLed.Mode = LED.Mode.Off;
                powerLed.Mode = LED.Mode.Off;
            }
        }

        /// <summary>
        /// Callback method that will display the status data from an XML document.
        /// </summary>
        /// <param name="oStatusXml">Object made from the XML document.</param>
        private void DisplayStatusData(object oStatusXml)
        {
            // Runs once per poll with the fetch result. Every failure in here, including a missing
            // XML element or a number that cannot be parsed, is logged by the catch, and the
            // remaining updates for that poll are skipped.
            try
            {
                // The instrument counts as offline when either the global online flag or the
                // remote's own IsOnLine flag is false.
                bool isOffline = !MSGlobals.isOnLine || !iRemoteMS.IsOnLine;

                // This message is written before parsing, but SetMSHealth at the end of a
                // successful pass overwrites stateText.Text. The value shown is therefore decided
                // by SetMSHealth unless an exception skips that call.
                stateText.TruncatedText = iRemoteMS.IsOnLine ? "" : Resources.GetString("stateErrorText");

                alarmText.TruncatedText = iRemoteMS.IsOnLine
                    ? ""
                    : Resources.GetString("alarmCommsErrorText");

                // The form's Offline flag also takes the remote's IsOffline flag into account. The
                // toolbar, on the next line, uses only isOffline.
                Offline = isOffline | iRemoteMS.IsOffline;
                // Marks the toolbar offline using the combined global/remote online check computed
                // above.
                toolbar.SetOffline("MS", isOffline);
                // Called before ACQUIRING is parsed below, so the toolbar uses the isAcquiring
                // value from the previous poll.
                UpdateToolbars();

                // Default state then changes depending on the system state
                MSGlobals.LedState ledState = MSGlobals.LedState.Offline;

                // Both strings stay empty unless the XML is parsed, so an offline or empty poll
                // clears the health message.
                string readyText = "";
                string readyTip = "";

                // Parsing only happens when the fetch returned data and the instrument is online.
                // Otherwise, only the offline/health state is refreshed.
                if (oStatusXml != null && !isOffline)
                {
                    // The fetch step always supplies a string, so this cast matches
                    // GetStatusThread's output.
                    string statusXml = (string) oStatusXml;
                    System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                    // With no resolver, the parser fetches no external DTDs or entities referenced
                    // by the status text.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(statusXml);
                    System.Xml.XmlNode MSRoot = xmlDoc.DocumentElement;

                    // Called for its detection side effect; its return value is not used here.
                    DataSystemCheck.IsEmpower(); // Empower detection
                    // LEDs are updated from the parsed root before any readback, so they still
                    // change even if a later element is missing.
                    SetMSLeds(MSRoot);

                    // Only the exact text "true" counts as acquiring. Any other value, such as
                    // "True", clears the flag.
                    MSGlobals.isAcquiring = ("true" == MSRoot["ACQUIRING"].InnerText);

                    // The form becomes exclusive when the instrument is acquiring, when it is
                    // online and globally exclusive, or when the remote reports itself locked.
                    Exclusive = MSGlobals.isAcquiring | (MSGlobals.isOnLine && MSGlobals.isExclusive)
                        | iRemoteMS.IsLocked;

                    // The StopFlow button is enabled only while the pump parameter reads as
                    // flowing.
                    bool flowing = SystemParameters.ToBool("IsPumpFlowing");
                    toolbar.EnableButton(MSToolBar.ToolButton.StopFlow, flowing);

                    // Mid-screen status text for Ion Mode and Probe type
                    ionMode = MSRoot["ION_MODE"].InnerText;
                    // The label text is looked up by prefixing the raw mode. For example, "ES+"
                    // looks up the resource key "IonMode_ES+".
                    ionModeLabel.Text = Resources.GetString("IonMode_" + ionMode);

                    //Update the values of all readbacks
                    string appiVoltageMode = MSRoot["CURRENT_VOLTAGE_MODE"].InnerText;
                    // Lamp states other than on, off or failure give an empty string and blank the
                    // label.
                    appiLampLabel.Text = GetAPPIStatus(MSRoot["APPI_LAMP_STATE"].InnerText);

                    // Each ion-mode branch sets the full set of mode-dependent visibilities. An
                    // ion mode that matches no branch leaves the rest of the layout from the
                    // previous poll in place.
                    capillaryLabel.Visible = true;
                    capillaryReadbackLabel.Visible = true;
                    if(ionMode == "NanoFlow+" || ionMode == "NanoFlow-")
                    {
                        //Manually Modify the display for the NanoFlow
                        //as it has more variations in the setup
                        desolvationLabel.Visible = false;
                        desolvationReadbackLabel.Visible = false;
                        desolvationGasFlowReadback.Visible = false;
                        nanoflowGasFlowReadback.Visible = true;
                        apciProbeLabel.Visible = false;
                        apciTempReadback.Visible = false;
                        coronaLabel.Visible = false;
                        coronaReadbackLabel.Visible = false;
                        cone2ReadbackLabel.Visible = false;
                        // "{0:0}" rounds to a whole number. For example, an element text of
                        // "24.6", parsed with invariant culture, is shown as "25" followed by the
                        // cone voltage units.
                        coneReadbackLabel.Text = String.Format("{0:0}", Convert.ToDouble(MSRoot["SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");;
                        capillaryLabel.Text = Resources.GetString("MSDisplay_CapillaryLabel");
                        // "{0:0.00}" keeps two decimals. For example, "3" is shown as "3.00"
                        // followed by the capillary units.
                        capillaryReadbackLabel.Text = String.Format("{0:0.00}", Convert.ToDouble(MSRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CapillaryVoltage_Units");
                        appiLampLabel.Visible = false;
                    }
                    else if(ionMode == "ES+" || ionMode == "ES-")
                    {
                        //Manually Modify the display for the ES
                        //as it has more variations in the setup
                        desolvationLabel.Visible = true;
                        desolvationReadbackLabel.Visible = true;
                        desolvationGasFlowReadback.Visible = true;
                        nanoflowGasFlowReadback.Visible = false;
                        apciProbeLabel.Visible = false;
                        apciTempReadback.Visible = false;
                        coronaLabel.Visible = false;
                        coronaReadbackLabel.Visible = false;
                        cone2ReadbackLabel.Visible = false;
                        coneReadbackLabel.Text = String.Format("{0:0}", Convert.ToDouble(MSRoot["SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");
                        capillaryLabel.Text = Resources.GetString("MSDisplay_CapillaryLabel");
                        capillaryReadbackLabel.Text = String.Format("{0:0.00}", Convert.ToDouble(MSRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CapillaryVoltage_Units");
                        appiLampLabel.Visible = false;
                    }
                    else if(ionMode == "APcI+" || ionMode == "APcI-")
                    {
                        //Manually Modify the display for the APcI
                        //as it has more variations in the setup
                        desolvationLabel.Visible = false;
                        desolvationReadbackLabel.Visible = false;
                        desolvationGasFlowReadback.Visible = true;
                        nanoflowGasFlowReadback.Visible = false;
                        apciProbeLabel.Visible = true;
                        apciTempReadback.Visible = true;
                        coronaLabel.Visible = true;
                        coronaReadbackLabel.Visible = true;
                        cone2ReadbackLabel.Visible = false;
                        // The probe temperature row is filled only in the modes that show it:
                        // APcI, APPI and the combined APPI/APcI mode.
                        apciTempReadback.Text = String.Format("{0:0}", Convert.ToDouble(MSRoot["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_APcIProbeTemp_Units");
                        coneReadbackLabel.Text = String.Format("{0:0}", Convert.ToDouble(MSRoot["SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");
                        // Only the APcI branch hides the capillary row. It is shown again before
                        // the branches on each poll, so a later switch out of APcI brings it back.
                        capillaryLabel.Visible = false;
                        capillaryReadbackLabel.Visible = false;
                        appiLampLabel.Visible = false;
                    }
                    else if(ionMode == "APPI+" || ionMode == "APPI-")
                    {
                        //Manually Modify the display for the APPI
                        //as it has more variations in the setup
                        desolvationLabel.Visible = false;
                        desolvationReadbackLabel.Visible = false;
                        desolvationGasFlowReadback.Visible = true;
                        nanoflowGasFlowReadback.Visible = false;
                        apciProbeLabel.Visible = true;
                        apciTempReadback.Visible = true;
                        coronaLabel.Visible = false;
                        coronaReadbackLabel.Visible = false;
                        cone2ReadbackLabel.Visible = false;
                        apciTempReadback.Text = String.Format("{0:0}", Convert.ToDouble(MSRoot["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_APcIProbeTemp_Units");
                        coneReadbackLabel.Text = String.Format("{0:0}", Convert.ToDouble(MSRoot["SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");
                        // In APPI modes, the capillary row is relabelled as repeller but still
                        // shows CAPILLARY_VOLTAGE_RB.
                        capillaryLabel.Text = Resources.GetString("MSDisplay_RepellerLabel");
                        capillaryReadbackLabel.Text = String.Format("{0:0.00}", Convert.ToDouble(MSRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CapillaryVoltage_Units");
                        appiLampLabel.Visible = true;
                    }
                    else if(ionMode == "ESCi+" || ionMode == "ESCi-")
                    {
                        //Manually Modify the display for ESCi
                        //as it has more variations in the setup
                        desolvationLabel.Visible = true;
                        desolvationReadbackLabel.Visible = true;
                        desolvationGasFlowReadback.Visible = true;
                        nanoflowGasFlowReadback.Visible = false;
                        apciProbeLabel.Visible = false;
                        apciTempReadback.Visible = false;
                        coronaLabel.Visible = true;
                        coronaReadbackLabel.Visible = true;
                        cone2ReadbackLabel.Visible = true;
                        // ESCi shows two cone readbacks: the ES cone value in the first label and
                        // the APcI cone value in the second.
                        coneReadbackLabel.Text = String.Format("{0:0}", Convert.ToDouble(MSRoot["ES_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");
                        // This second cone label is visible only in ESCi and the combined
                        // APPI/APcI mode, the only branches that fill it.
                        cone2ReadbackLabel.Text = String.Format("{0:0}", Convert.ToDouble(MSRoot["APCI_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");
                        capillaryLabel.Text = Resources.GetString("MSDisplay_CapillaryLabel");
                        capillaryReadbackLabel.Text = String.Format("{0:0.00}", Convert.ToDouble(MSRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CapillaryVoltage_Units");
                        appiLampLabel.Visible = false;
                    }
                    else if (ionMode == "APPI+/APcI+" || ionMode == "APPI-/APcI-") //Climber
                    {
                        desolvationLabel.Visible = false;
                        desolvationReadbackLabel.Visible = false;
                        desolvationGasFlowReadback.Visible = true;
                        nanoflowGasFlowReadback.Visible = false;
                        apciProbeLabel.Visible = true;
                        apciTempReadback.Visible = true;
                        coronaLabel.Visible = true;
                        coronaReadbackLabel.Visible = true;
                        cone2ReadbackLabel.Visible = true;
                        apciTempReadback.Text = String.Format("{0:0}", Convert.ToDouble(MSRoot["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_APcIProbeTemp_Units");
                        // In the combined APPI/APcI mode, the first cone label shows the APPI cone
                        // reading instead of SAMPLE_CONE_VOLTAGE_RB.
                        coneReadbackLabel.Text = String.Format("{0:0}", Convert.ToDouble(MSRoot["APPI_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");
                        cone2ReadbackLabel.Text = String.Format("{0:0}", Convert.ToDouble(MSRoot["APCI_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeVoltage_Units");
                        capillaryLabel.Text = Resources.GetString("MSDisplay_RepellerLabel");
                        capillaryReadbackLabel.Text = String.Format("{0:0.00}", Convert.ToDouble(MSRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CapillaryVoltage_Units");
                        appiLampLabel.Visible = true;
                    }
                    //The following have no variation in their displayed widgets

                    desolvationReadbackLabel.Text = String.Format("{0:0}", Convert.ToDouble(MSRoot["DESOLVATION_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_DesolvTemp_Units");
                    // Pressures use scientific notation with two decimals. For example, 0.0000123
                    // is shown as "1.23E-05".
                    analyserReadbackLabel.Text = String.Format("{0:0.00E+00}", Convert.ToDouble(MSRoot["ANALYSER_VACUUM_READING"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_AnalyserPressure_Units");
                    // Uses the same scientific format, reading the collision cell vacuum element.
                    collisionPressureLabel.Text = String.Format("{0:0.00E+00}", Convert.ToDouble(MSRoot["COLLISION_VACUUM_READING"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CollisionPressure_Units");

                    //And readbacks
                    sourceTempReadbackLabel.Text = String.Format("{0:0}", Convert.ToDouble(MSRoot["SOURCE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_SourceTemp_Units");
                    // The readbacks from here onwards are parsed on every poll, whatever the ion
                    // mode and whether or not their label is visible. Each of these elements must
                    // therefore be present, or the exception ends the poll early.
                    desolvationGasFlowReadback.Text = String.Format("{0:0}", Convert.ToDouble(MSRoot["DESOLVATION_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_DesolvationGasFlow_Units");
                    // The nanoflow readback is parsed every poll, although only the NanoFlow
                    // branch makes it visible.
                    nanoflowGasFlowReadback.Text = String.Format("{0:0.00}", Convert.ToDouble(MSRoot["NANO_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_NanoflowGasFlow_Units");
                    coneGasFlowReadbackLabel.Text = String.Format("{0:0}", Convert.ToDouble(MSRoot["CONE_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ConeGasFlow_Units");
                    collisionGasFlowLabel.Text = String.Format("{0:0.00}", Convert.ToDouble(MSRoot["COLLISION_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CollisionGasFlow_Units");
    
                    // Input is parsed with invariant culture, while String.Format formats the
                    // output with the current culture.
                    extractorReadbackLabel.Text = String.Format("{0:0}", Convert.ToDouble(MSRoot["EXTRACTION_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ExtactorVoltage_Units");
                    entranceReadbackLabel.Text = String.Format("{0:0}", Convert.ToDouble(MSRoot["STOR_ENTRANCE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_EntranceVoltage_Units");;
                    // This label shows SWAVE_ENTRANCE_RB with two decimals and the exit voltage
                    // units.
                    exitReadbackLabel.Text = String.Format("{0:0.00}", Convert.ToDouble(MSRoot["SWAVE_ENTRANCE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_ExitVoltage_Units");;
                    collisionEnergyReadbackLabel.Text = String.Format("{0:0}", Convert.ToDouble(MSRoot["COLLISION_ENERGY_SETTING"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CollisionEnergy_Units");;
                    //Corona on current designs is controller with the voltage
                    // ( only one is ever diplayed )
                    if("current" == appiVoltageMode)
                    {
                        // Only the exact mode text "current" selects the corona current reading.
                        // Any other value, including an empty one, shows the corona voltage
                        // instead.
                        coronaReadbackLabel.Text = String.Format("{0:0.0}", Convert.ToDouble(MSRoot["CORONA_CURRENT_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CoronaCurrent_Units");;
                    }
                    else
                    {
                        coronaReadbackLabel.Text = String.Format("{0:0.0}", Convert.ToDouble(MSRoot["CORONA_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + Resources.GetString("MSDisplay_CoronaVoltage_Units");;
                    }

                    //Derive the health state and advice
                    //from the healt bit and xml sub node

                    ledState = MSRoot["MS_HEALTH"].InnerText == "ready" ? MSGlobals.LedState.Ready : MSGlobals.LedState.Error;
                    // An offline remote overrides the health-based state, even when MS_HEALTH
                    // reads "ready".
                    if (iRemoteMS.IsOffline)
                        ledState = MSGlobals.LedState.Offline;
                
                    // One translation id is used to look up both the message and the advice text.
                    string strResKey = MSRoot["MS_HEALTH_TRANSLATION_ID"].InnerText;
                    readyText = Resources.GetICSEnumeration(strResKey, "message");
                    readyTip = Resources.GetICSEnumeration(strResKey, "advice");
                }
                // Runs on every pass that reaches this point, including offline and empty polls,
                // where it receives Offline and empty strings.
                SetMSHealth(ledState, readyText, readyTip);
            }
            catch (Exception e)
            {
                // Errors are logged and the poll ends. The labels keep whatever values were
                // already written earlier in this pass.
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Sets the state line from the global remote instrument's offline flag and the health
        /// message. The LED state and tip arguments are not read here.
        /// </summary>
        private void SetMSHealth(MSGlobals.LedState ledState, string readyText, string readyTip)
        {
            // Checks MSGlobals.RemoteMS rather than this form's iRemoteMS field.
            if (MSGlobals.RemoteMS.IsOffline)
                stateText.Text = targetOfflineText;
            else
                stateText.Text = readyText;
        }

        /// <summary>
        /// Builds this form's toolbar and adds it to f's controls. The buttons appear in the order
        /// they are added, and each named button is bound to its handler by the same string key
        /// used in AddButton.
        /// </summary>
        public new MSToolBar AddToolbar(Form f)
        {
            // Index 0 of each two-image array holds the "off" image and index 1 the "on" image.
            // Tune has a single image.
            Bitmap[] operateBitmaps = new Bitmap[2];
            Bitmap[] gasBitmaps = new Bitmap[2];
            Bitmap[] collisionGasBitmaps = new Bitmap[2];
            Bitmap[] tuneBitmaps = new Bitmap[1];

            // The images are loaded from embedded resources in this assembly by their full
            // resource names.
            string assembly = "ElveZa.MSDetector";

            operateBitmaps[0] = MSToolBar.LoadBitmap(assembly, "ElveZa.Images.OperateOffTool_large.gif");
            operateBitmaps[1] = MSToolBar.LoadBitmap(assembly, "ElveZa.Images.OperateOnTool_large.gif");
            gasBitmaps[0] = MSToolBar.LoadBitmap(assembly, "ElveZa.Images.GasOffTool_large.gif");
            gasBitmaps[1] = MSToolBar.LoadBitmap(assembly, "ElveZa.Images.GasOnTool_large.gif");
            collisionGasBitmaps[0] = MSToolBar.LoadBitmap(assembly, "ElveZa.Images.GasOffTool_large.gif");
            collisionGasBitmaps[1] = MSToolBar.LoadBitmap(assembly, "ElveZa.Images.GasOnTool_large.gif");
            tuneBitmaps[0] = MSToolBar.LoadBitmap(assembly, "ElveZa.Images.TuneTool_large.gif");

            // The toolbar is sized from this form's Size.
            MSToolBar tb = new MSToolBar(Size, new MSToolBar.ToolButton[1]);

            // The separator and Return Home button are added only when the system type is not
            // MassLynx.
            if (Globals.systemStyle.Type != SystemTypes.MassLynx)
            {
                tb.AddButton(MSToolBar.ToolButton.Separator);
                tb.AddButton(MSToolBar.ToolButton.ReturnHome);
            }
            // The toolbar joins f's controls before the named buttons are added.
            f.Controls.Add(tb);
            // The ReturnHome and StopFlow delegates are set whether or not those buttons were
            // added above.
            tb.SetButtonDelegate(MSToolBar.ToolButton.ReturnHome, new MSToolBar.MSToolButtonDelegate(Globals.ReturnHome_Click));
            tb.SetButtonDelegate(MSToolBar.ToolButton.StopFlow, new MSToolBar.MSToolButtonDelegate(Globals.StopFlow_click));
            // This separator is always added, so in MassLynx mode it is the first item before
            // Operate.
            tb.AddButton(MSToolBar.ToolButton.Separator);

            // Each AddButton call passes a key, "Operate" here, and the following
            // SetButtonDelegate call must use the same string to attach the handler.
            tb.AddButton(operateBitmaps,
                Resources.GetString("ToolBarButton_Operate"), Resources.GetString("ToolBarButton_OperateTooltip"), "Operate");
            // The Operate, Gas, CollisionGas and Tune handlers all live in MSGlobals rather than
            // on this form.
            tb.SetButtonDelegate("Operate",
                new MSToolBar.MSToolButtonDelegate(MSGlobals.OnOperateStandby));

            tb.AddButton(gasBitmaps,
                Resources.GetString("ToolBarButton_GasOn"), Resources.GetString("ToolBarButton_GasOnTooltip"), "Gas");
            tb.SetButtonDelegate("Gas",
                new MSToolBar.MSToolButtonDelegate(MSGlobals.OnGasOnOff));

            tb.AddButton(collisionGasBitmaps,
                Resources.GetString("ToolBarButton_CollisionGasOn"), Resources.GetString("ToolBarButton_CollisionGasOnTooltip"), "CollisionGas");
            tb.SetButtonDelegate("CollisionGas",
                new MSToolBar.MSToolButtonDelegate(MSGlobals.OnCollisionGasOnOff));

            tb.AddButton(tuneBitmaps,
                Resources.GetString("ToolBarButton_TuneShow"), Resources.GetString("ToolBarButton_TuneShowTooltip"), "Tune");
            tb.SetButtonDelegate("Tune",
                new MSToolBar.MSToolButtonDelegate(MSGlobals.OnShowTunePage));

            return tb;
        }

        /// <summary>
        /// Overrides the base menu builder: a Configure menu with a module-information item, a
        /// Maintain menu with a log-entry item, then the shared help menu. The finished menu is
        /// added to f and returned.
        /// </summary>
        public override MenuControl AddMenu(Form f)
        {
            // The menu takes f's background colour so that it blends with the hosting form.
            MenuControl topMenu = Globals.CreateMenu();
            topMenu.BackColor = f.BackColor;

            MenuCommand configure = new MenuCommand(Resources.GetString("Menu_Configure"));
            topMenu.MenuCommands.Add(configure);

            // Opens the module information dialog for this form's remote interface.
            MenuCommand viewModuleInfo = new MenuCommand(Resources.GetString("Menu_ViewModuleInformation"), new EventHandler(this.OnMenuShowInfo));
            configure.MenuCommands.Add(viewModuleInfo);			
            // Enabled or disabled by MenuItemAvailable each time the menu raises its Update event.
            viewModuleInfo.Update += new EventHandler(this.MenuItemAvailable);

            MenuCommand maintain = new MenuCommand(Resources.GetString("Menu_Maintain"));
            topMenu.MenuCommands.Add(maintain);			
            // The log-entry item has no Update handler, so its enabled state is never changed
            // here.
            maintain.MenuCommands.Add(new MenuCommand(Resources.GetString("Menu_CreateLogEntry"), new EventHandler(OnAddLogEntry)));

            // The help entries are appended last, so they follow Configure and Maintain.
            Globals.AddHelpMenu(topMenu);
            f.Controls.Add(topMenu);
            return topMenu;
        }

        /// <summary>
        /// Shows module information modally for the same remote interface that this form polls.
        /// </summary>
        protected void OnMenuShowInfo(object sender, EventArgs e)
        {
            MSSystemInfo msSysInfo = new MSSystemInfo(iRemoteMS);
            msSysInfo.ShowDialog();
        }
        /// <summary>
        /// In service mode this defers to the normal availability rule. Otherwise it disables the
        /// item, and the cast assumes the sender is a MenuCommand.
        /// </summary>
        protected void OnTroubleShootMenuUpdate(object sender, EventArgs e)
        {
            if (Globals.isServiceMode)
                MenuItemAvailable(sender, e);
            else
            {
                MenuCommand mc = sender as MenuCommand;
                mc.Enabled = false;
            }
        }
        /// <summary>
        /// Opens a modal log-entry dialog with the instrument preselected.
        /// </summary>
        protected void OnAddLogEntry(object sender, EventArgs e)
        {
            AddLogEntry ale = new AddLogEntry();
            // The instrument name comes from the global remote object rather than from iRemoteMS.
            ale.SelectedInstrument = MSGlobals.RemoteMS.Name;
            ale.ShowDialog();
        }

        /// <summary>
        /// Asks the remote interface to show its tune page, and does nothing when there is no
        /// remote.
        /// </summary>
        private void tunePageButton_Click(object sender, System.EventArgs e)
        {
            if (iRemoteMS != null)
            {
                iRemoteMS.ShowTunePage();
            }
        }

        /// <summary>
        /// Polling stops while another window is active.
        /// </summary>
        private void MSDisplaySpitfireForm_Deactivate(object sender, System.EventArgs e)
        {
            realtimeThread.EnableUpdates = false;
        }

        /// <summary>
        /// Restarts polling and registers this page's help topic each time the form is activated.
        /// </summary>
        private void MSDisplaySpitfireForm_Activated(object sender, System.EventArgs e)
        {
            realtimeThread.EnableUpdates = true;
            // Fills the filename and keyword fields through ref before the new help ID is set.
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
            // Points F1 help at the detector schematic topic in the instrument help files.
            F1HelpFilter.SetHelpID(this, MSGlobals.HelpFile(), MSGlobals.HelpLink("MSConsole_MSDetectorSchematic"), MSGlobals.HelpFileChm());
        }

        /// <summary>
        /// Shows the About dialog modally.
        /// </summary>
        private void OnHelpAbout(object sender, System.EventArgs e)
        {
            AboutForm form = new AboutForm();
            form.ShowDialog();
        }

        /// <summary>
        /// Update handler for menu items: it decides whether the sending command is enabled.
        /// </summary>
        private void MenuItemAvailable(object sender, System.EventArgs e)
        {
            MenuCommand mc = sender as MenuCommand;
            // In simulation the item is always enabled; otherwise it follows the remote's
            // IsAvailable flag.
            if(Globals.Simulation)
                mc.Enabled = true;
            else
                mc.Enabled = iRemoteMS.IsAvailable;
        }

        /// <summary>
        /// Lets the user pick a new ion mode and sends it to the instrument. The next poll then
        /// replaces ionMode with whatever the instrument reports.
        /// </summary>
        private void ionModeLabel_Click(object sender, System.EventArgs e)
        {
            SetMSIonModeForm dialog = new SetMSIonModeForm();
            // The dialog opens with the mode from the last poll, or "" before the first poll
            // succeeds.
            dialog.IonMode = ionMode;
            if(dialog.ShowDialog() == DialogResult.OK)
            {
                ionMode = dialog.IonMode;
                // An empty selection is stored in the field but not sent to the instrument.
                if(ionMode.Length > 0)
                {
                    // Sent through the global remote object, not through this form's iRemoteMS
                    // field.
                    MSGlobals.RemoteMS.SetIonMode(ionMode);
                }
            }


        }

        /// <summary>
        /// Maps a lamp state string to its localized text, or returns "" when the state is not
        /// recognised.
        /// </summary>
        private static string GetAPPIStatus(string state)
        {
            string stat = "";

            // The match is exact and case-sensitive. For example, "On" is not matched and gives
            // "".
            switch (state)
            {
                case "on":
                    stat = Resources.GetString("MSDisplay_APPILampOn");
                    break;

                case "off":
                    stat = Resources.GetString("MSDisplay_APPILampOff");
                    break;

                case "failure":
                    stat = Resources.GetString("MSDisplay_APPILampFailure");
                    break;

                // Unknown states fall through with stat still "", which blanks the lamp label.
                default:
                    break;
            }
            return stat;
        }

        /// <summary>
        /// Refreshes the enabled state of the operate, gas, collision gas and tune toolbar controls
        /// from the acquisition flag and the security provider.
        /// </summary>
        private void UpdateToolbars()
        {
            // The security provider is fetched again on each poll, so any change to it applies
            // from the next refresh.
            ISecurityProvider securityProvider = IntelliStartConfiguration.Instance.SecurityProvider;

            // If user is logged in nocheck write rights allow access to tune page controls
            bool tuningControlsEnabled = !securityProvider.AccessTunePageAllowed;

            // Security checks only really apply for Empower, but it won't hurt to call them anywhere
            MSGlobals.SetOperateControl(toolbar, MSGlobals.isAcquiring || tuningControlsEnabled);
            MSGlobals.SetGasControl(toolbar, MSGlobals.isAcquiring || tuningControlsEnabled);
            MSGlobals.SetCollisionGasControl(toolbar, MSGlobals.isAcquiring || tuningControlsEnabled);
            // The tune control depends only on the security flag. The other three also take the
            // flag to true while acquiring.
            MSGlobals.SetTuneControl(toolbar, tuningControlsEnabled);
        }
    }
}
