/*
 * Shows a live status panel for a mass spectrometer detector and lets the user act on it through a
 * toolbar and menu. The constructor builds the controls, toolbar and menu, then hooks two
 * RealtimeThread events. GetStatusThread reads the instrument's status XML into an object, and
 * DisplayStatusData takes that object, parses it, and updates the LEDs, health text, toolbar state
 * and readback labels. The ion mode in the status decides which label group is visible and which
 * XML elements fill it. Updates are turned on when the form is activated and off when it is
 * deactivated or disposed. The ionMode field is shared between the status display and the ion mode
 * dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElveZa.Remote;
using Crownwood.DotNetMagic.Menus;
using Crownwood.DotNetMagic.Common;
using System.Xml;

namespace ElveZa
{
    /// <summary>
    /// Console Form for the TQD2 MS Detector
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class MSDisplayTQD2Form : ElveZa.ConsoleForm
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set once in the constructor. It is read by polling, by toolbar construction (to decide
        /// on the collision gas button) and by the menu handlers.
        /// </summary>
        private IRemoteMS iRemoteMS;
        /// <summary>
        /// Filled by AddToolbar in the constructor. DisplayStatusData null-checks it before
        /// SetOffline but not before EnableButton.
        /// </summary>
        public MSToolBar toolbar;
        private MenuControl topMenu;
        /// <summary>
        /// Its EnableUpdates flag is set to true on Activated and to false on Deactivate and in
        /// Dispose, so status polling only drives this form while it is the active window.
        /// </summary>
        private RealtimeThread realtimeThread;
        /// <summary>
        /// Filled by reference, together with keyword, from F1HelpFilter.GetHelpID each time the
        /// form is activated.
        /// </summary>
        private string filename;
        private string keyword;
        private ElveZa.ConsoleLabel power;
        private ElveZa.ConsolePanel ledPanel;
        /// <summary>
        /// Its mode follows the LedState text from the status XML. See SetMSLeds.
        /// </summary>
        internal ElveZa.ConsoleStatusLED operateStandbyLed;
        private ElveZa.ConsoleLabel operate;
        private ElveZa.ConsolePanel displayPanel;
        private System.Windows.Forms.PictureBox TQD2sqPicture;
        private ElveZa.ConsoleLabel TQD2probeLabel;
        private ElveZa.ConsoleLabel TQD2quadLabel;
        private ElveZa.ConsoleLabel TQD2analyserLabel;
        private ElveZa.ConsoleLabel TQD2detectorLabel;
        private ElveZa.ConsoleLabel TQD2gasLabel;
        private ElveZa.ConsoleLabel TQD2sourceHexapoleLabel;
        private ElveZa.ConsoleLabel TQD2extractorLabel;
        private ElveZa.ConsoleLabel TQD2sourceLabel;
        private ElveZa.ConsoleLabel TQD2capillaryLabel;
        private ElveZa.ConsoleLabel TQD2coneLabel;
        private ElveZa.ConsoleLabel TQD2extractorReadbackLabel;
        private ElveZa.ConsoleLabel TQD2sourceTempReadbackLabel;
        private ElveZa.ConsoleLabel TQD2capillaryReadbackLabel;
        private ElveZa.ConsoleLabel TQD2analyserReadbackLabel;
        private ElveZa.ConsoleLabel TQD2coneGasFlowReadbackLabel;
        private ElveZa.ConsoleLabel TQD2coneReadbackLabel;
        private ElveZa.ConsoleLabel TQD2phosphorLabel;
        private ElveZa.ConsoleLabel TQD2desolvationReadbackLabel;
        private ElveZa.ConsoleLabel TQD2desolvationLabel;
        private ElveZa.ConsoleLabel TQD2apciProbeLabel;
        /// <summary>
        /// Shared by the APcI, APPI and combined APPI/APcI modes, which all show the probe
        /// temperature in it.
        /// </summary>
        private ElveZa.ConsoleLabel TQD2apciTempReadback;
        private ElveZa.ConsoleLabel TQD2desolvationGasFlowReadback;
        private ElveZa.ConsoleLabel TQD2coronaLabel;
        private ElveZa.ConsoleLabel TQD2coronaReadbackLabel;
        /// <summary>
        /// Visible only in the ESCi and combined APPI/APcI modes, where it holds the second cone
        /// voltage.
        /// </summary>
        private ElveZa.ConsoleLabel TQD2cone2ReadbackLabel;
        private ElveZa.ConsoleLabel TQD2dynodeLabel1;
        private ElveZa.ConsoleLabel TQD2gasCellLabel;
        private ElveZa.ConsoleLabel TQD2quad2Label;
        private ElveZa.ConsoleLabel TQD2gas2Label;
        private ElveZa.ConsoleLabel TQD2ionModeLabel;
        private ElveZa.ConsoleLabel TQD2collisionPressureLabel;
        private ElveZa.ConsoleLabel TQD2collisionEnergyLabel;
        private ElveZa.ConsoleLabel TQD2collisionEnergyReadbackLabel;
        private ElveZa.ConsoleLabel TQD2exitLabel;
        private ElveZa.ConsoleLabel TQD2exitReadbackLabel;
        private ElveZa.ConsoleLabel TQD2entranceLabel;
        private ElveZa.ConsoleLabel TQD2entranceReadbackLabel;
        /// <summary>
        /// Set to the comms error text when the remote interface reports not online, and cleared
        /// otherwise.
        /// </summary>
        private ElveZa.ConsoleLabel alarmText;
        /// <summary>
        /// Receives the error text through TruncatedText in DisplayStatusData and the health
        /// message or offline text through Text in SetMSHealth.
        /// </summary>
        private ElveZa.ConsoleLabel stateText;
        private ElveZa.ConsoleLabel TQD2appiLampLabel;
        private ElveZa.ConsoleLabel TQD2desolvationGasLabel;
        private ElveZa.ConsoleLabel TQD2NanoflowGasLabel;
        private ElveZa.ConsoleLabel TQD2NanoflowGasReadback;
        /// <summary>
        /// Turns green whenever SetMSLeds runs with a remote interface present, whatever the
        /// operate LED shows.
        /// </summary>
        internal ElveZa.ConsoleStatusLED powerLed;

        // Indicates current MS Ion Mode
        string ionMode = "";

        // Target Offline string
        string targetOfflineText = Resources.GetString("targetOffline");

        //-----------------------------------------------------------------
        /// <summary>
        /// Constructor for the class.
        /// </summary>
        /// <param name="iRemote"></param>
        /// <param name="parent"></param>
        public MSDisplayTQD2Form(IRemoteMS iRemote, MSDetectorTopForm parent)
        {
            // Must be assigned before AddToolbar runs below, because AddToolbar reads
            // iRemoteMS.IsTQ and IsTQD2 to decide on the collision gas button.
            iRemoteMS = iRemote;
            // Runs before the toolbar is added, because AddToolbar sizes the new toolbar from
            // this.Size.
            InitializeComponent(); // Initialise Form Components

            // This is not a modal form - prohibit other applications from changing MS settings
            Exclusive = true;

            // Add the menu
            topMenu = parent.AddMenu(this);

            // Add the toolbar
            this.toolbar = this.AddToolbar(this);

            // Add theming
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.LinearGradient);
            // Depends on topMenu, which is assigned just above.
            ConsoleStyles.ChangeBackground(this.topMenu, BackgroundStyleType.LinearGradient);
            ConsoleStyles.ChangeFont(this.topMenu, FontStyleType.LithosProHeading);

            // Create worker thread to get Realtime status
            this.realtimeThread = new RealtimeThread(this);
            // GetStatusThread hands out the status XML string as an object through its out
            // parameter.
            this.realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
            // DisplayStatusData casts its object argument back to a string. The two handlers must
            // keep agreeing on that type.
            this.realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);

        }

        //-----------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Signal background threads to stop updating
            realtimeThread.EnableUpdates = false;

            // The components container is disposed only on an explicit Dispose (disposing true).
            // The child controls live in the Controls collections and are disposed by
            // base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// Initialize the components of the form
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MSDisplayTQD2Form));
            this.power = new ElveZa.ConsoleLabel();
            this.ledPanel = new ElveZa.ConsolePanel();
            this.powerLed = new ElveZa.ConsoleStatusLED();
            this.operateStandbyLed = new ElveZa.ConsoleStatusLED();
            this.operate = new ElveZa.ConsoleLabel();
            this.displayPanel = new ElveZa.ConsolePanel();
            this.TQD2desolvationGasLabel = new ElveZa.ConsoleLabel();
            this.TQD2appiLampLabel = new ElveZa.ConsoleLabel();
            this.TQD2collisionEnergyLabel = new ElveZa.ConsoleLabel();
            this.TQD2collisionEnergyReadbackLabel = new ElveZa.ConsoleLabel();
            this.TQD2exitLabel = new ElveZa.ConsoleLabel();
            this.TQD2exitReadbackLabel = new ElveZa.ConsoleLabel();
            this.TQD2entranceLabel = new ElveZa.ConsoleLabel();
            this.TQD2entranceReadbackLabel = new ElveZa.ConsoleLabel();
            this.TQD2coronaReadbackLabel = new ElveZa.ConsoleLabel();
            this.TQD2capillaryReadbackLabel = new ElveZa.ConsoleLabel();
            this.TQD2gas2Label = new ElveZa.ConsoleLabel();
            this.TQD2collisionPressureLabel = new ElveZa.ConsoleLabel();
            this.TQD2ionModeLabel = new ElveZa.ConsoleLabel();
            this.TQD2gasCellLabel = new ElveZa.ConsoleLabel();
            this.TQD2quad2Label = new ElveZa.ConsoleLabel();
            this.TQD2dynodeLabel1 = new ElveZa.ConsoleLabel();
            this.TQD2coneReadbackLabel = new ElveZa.ConsoleLabel();
            this.TQD2cone2ReadbackLabel = new ElveZa.ConsoleLabel();
            this.TQD2coronaLabel = new ElveZa.ConsoleLabel();
            this.TQD2capillaryLabel = new ElveZa.ConsoleLabel();
            this.TQD2desolvationLabel = new ElveZa.ConsoleLabel();
            this.TQD2extractorLabel = new ElveZa.ConsoleLabel();
            this.TQD2desolvationGasFlowReadback = new ElveZa.ConsoleLabel();
            this.TQD2apciProbeLabel = new ElveZa.ConsoleLabel();
            this.TQD2apciTempReadback = new ElveZa.ConsoleLabel();
            this.TQD2coneLabel = new ElveZa.ConsoleLabel();
            this.TQD2desolvationReadbackLabel = new ElveZa.ConsoleLabel();
            this.TQD2phosphorLabel = new ElveZa.ConsoleLabel();
            this.TQD2coneGasFlowReadbackLabel = new ElveZa.ConsoleLabel();
            this.TQD2sourceTempReadbackLabel = new ElveZa.ConsoleLabel();
            this.TQD2analyserReadbackLabel = new ElveZa.ConsoleLabel();
            this.TQD2extractorReadbackLabel = new ElveZa.ConsoleLabel();
            this.TQD2sourceLabel = new ElveZa.ConsoleLabel();
            this.TQD2analyserLabel = new ElveZa.ConsoleLabel();
            this.TQD2detectorLabel = new ElveZa.ConsoleLabel();
            this.TQD2gasLabel = new ElveZa.ConsoleLabel();
            this.TQD2sourceHexapoleLabel = new ElveZa.ConsoleLabel();
            this.TQD2quadLabel = new ElveZa.ConsoleLabel();
            this.TQD2probeLabel = new ElveZa.ConsoleLabel();
            this.TQD2sqPicture = new System.Windows.Forms.PictureBox();
            this.alarmText = new ElveZa.ConsoleLabel();
            this.stateText = new ElveZa.ConsoleLabel();
            this.TQD2NanoflowGasLabel = new ElveZa.ConsoleLabel();
            this.TQD2NanoflowGasReadback = new ElveZa.ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
            this.ledPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.operateStandbyLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.operate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.displayPanel)).BeginInit();
            this.displayPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2desolvationGasLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2appiLampLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2collisionEnergyLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2collisionEnergyReadbackLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2exitLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2exitReadbackLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2entranceLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2entranceReadbackLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2coronaReadbackLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2capillaryReadbackLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2gas2Label)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2collisionPressureLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2ionModeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2gasCellLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2quad2Label)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2dynodeLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2coneReadbackLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2cone2ReadbackLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2coronaLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2capillaryLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2desolvationLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2extractorLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2desolvationGasFlowReadback)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2apciProbeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2apciTempReadback)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2coneLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2desolvationReadbackLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2phosphorLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2coneGasFlowReadbackLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2sourceTempReadbackLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2analyserReadbackLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2extractorReadbackLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2sourceLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2analyserLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2detectorLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2gasLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2sourceHexapoleLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2quadLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2probeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2sqPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2NanoflowGasLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2NanoflowGasReadback)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // power
            // 
            this.power.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.power.ConsoleBackStyle = ElveZa.BackgroundStyleType.LinearGradient;
            this.power.ConsoleFontStyle = ElveZa.FontStyleType.LithosProSubHeading;
            this.power.DecimalPlaces = -1;
            this.power.Exclusive = false;
            resources.ApplyResources(this.power, "power");
            this.power.ForeColor = System.Drawing.Color.Navy;
            this.power.Name = "power";
            this.power.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.power.Offline = false;
            this.power.WordWrap = false;
            // 
            // ledPanel
            // 
            resources.ApplyResources(this.ledPanel, "ledPanel");
            this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LinearGradient;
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
            // operateStandbyLed
            // 
            resources.ApplyResources(this.operateStandbyLed, "operateStandbyLed");
            this.operateStandbyLed.Mode = ElveZa.LED.Mode.Off;
            this.operateStandbyLed.Name = "operateStandbyLed";
            // 
            // operate
            // 
            this.operate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.operate.ConsoleBackStyle = ElveZa.BackgroundStyleType.LinearGradient;
            this.operate.ConsoleFontStyle = ElveZa.FontStyleType.LithosProSubHeading;
            this.operate.DecimalPlaces = -1;
            this.operate.Exclusive = false;
            resources.ApplyResources(this.operate, "operate");
            this.operate.ForeColor = System.Drawing.Color.Navy;
            this.operate.Name = "operate";
            this.operate.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.operate.Offline = false;
            this.operate.WordWrap = false;
            // 
            // displayPanel
            // 
            resources.ApplyResources(this.displayPanel, "displayPanel");
            this.displayPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.displayPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LinearGradient;
            this.displayPanel.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.displayPanel.Controls.Add(this.TQD2NanoflowGasReadback);
            this.displayPanel.Controls.Add(this.TQD2NanoflowGasLabel);
            this.displayPanel.Controls.Add(this.TQD2desolvationGasLabel);
            this.displayPanel.Controls.Add(this.TQD2appiLampLabel);
            this.displayPanel.Controls.Add(this.TQD2collisionEnergyLabel);
            this.displayPanel.Controls.Add(this.TQD2collisionEnergyReadbackLabel);
            this.displayPanel.Controls.Add(this.TQD2exitLabel);
            this.displayPanel.Controls.Add(this.TQD2exitReadbackLabel);
            this.displayPanel.Controls.Add(this.TQD2entranceLabel);
            this.displayPanel.Controls.Add(this.TQD2entranceReadbackLabel);
            this.displayPanel.Controls.Add(this.TQD2coronaReadbackLabel);
            this.displayPanel.Controls.Add(this.TQD2capillaryReadbackLabel);
            this.displayPanel.Controls.Add(this.TQD2gas2Label);
            this.displayPanel.Controls.Add(this.TQD2collisionPressureLabel);
            this.displayPanel.Controls.Add(this.TQD2ionModeLabel);
            this.displayPanel.Controls.Add(this.TQD2gasCellLabel);
            this.displayPanel.Controls.Add(this.TQD2quad2Label);
            this.displayPanel.Controls.Add(this.TQD2dynodeLabel1);
            this.displayPanel.Controls.Add(this.TQD2coneReadbackLabel);
            this.displayPanel.Controls.Add(this.TQD2cone2ReadbackLabel);
            this.displayPanel.Controls.Add(this.TQD2coronaLabel);
            this.displayPanel.Controls.Add(this.TQD2capillaryLabel);
            this.displayPanel.Controls.Add(this.TQD2desolvationLabel);
            this.displayPanel.Controls.Add(this.TQD2extractorLabel);
            this.displayPanel.Controls.Add(this.TQD2desolvationGasFlowReadback);
            this.displayPanel.Controls.Add(this.TQD2apciProbeLabel);
            this.displayPanel.Controls.Add(this.TQD2apciTempReadback);
            this.displayPanel.Controls.Add(this.TQD2coneLabel);
            this.displayPanel.Controls.Add(this.TQD2desolvationReadbackLabel);
            this.displayPanel.Controls.Add(this.TQD2phosphorLabel);
            this.displayPanel.Controls.Add(this.TQD2coneGasFlowReadbackLabel);
            this.displayPanel.Controls.Add(this.TQD2sourceTempReadbackLabel);
            this.displayPanel.Controls.Add(this.TQD2analyserReadbackLabel);
            this.displayPanel.Controls.Add(this.TQD2extractorReadbackLabel);
            this.displayPanel.Controls.Add(this.TQD2sourceLabel);
            this.displayPanel.Controls.Add(this.TQD2analyserLabel);
            this.displayPanel.Controls.Add(this.TQD2detectorLabel);
            this.displayPanel.Controls.Add(this.TQD2gasLabel);
            this.displayPanel.Controls.Add(this.TQD2sourceHexapoleLabel);
            this.displayPanel.Controls.Add(this.TQD2quadLabel);
            this.displayPanel.Controls.Add(this.TQD2probeLabel);
            this.displayPanel.Controls.Add(this.TQD2sqPicture);
            this.displayPanel.Exclusive = false;
            this.displayPanel.ForeColor = System.Drawing.Color.Red;
            this.displayPanel.Name = "displayPanel";
            this.displayPanel.Offline = false;
            this.displayPanel.RoundedCorners = true;
            // 
            // TQD2desolvationGasLabel
            // 
            this.TQD2desolvationGasLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.TQD2desolvationGasLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.PlainColorDiagonalLighter;
            this.TQD2desolvationGasLabel.ConsoleFontStyle = ElveZa.FontStyleType.LithosProNumericCellStyle;
            this.TQD2desolvationGasLabel.DecimalPlaces = -1;
            this.TQD2desolvationGasLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2desolvationGasLabel, "TQD2desolvationGasLabel");
            this.TQD2desolvationGasLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2desolvationGasLabel.Name = "TQD2desolvationGasLabel";
            this.TQD2desolvationGasLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2desolvationGasLabel.Offline = false;
            this.TQD2desolvationGasLabel.WordWrap = false;
            // 
            // TQD2appiLampLabel
            // 
            this.TQD2appiLampLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.TQD2appiLampLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LinearGradient;
            this.TQD2appiLampLabel.ConsoleFontStyle = ElveZa.FontStyleType.LithosProNumericCellStyle;
            this.TQD2appiLampLabel.DecimalPlaces = -1;
            this.TQD2appiLampLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2appiLampLabel, "TQD2appiLampLabel");
            this.TQD2appiLampLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2appiLampLabel.Name = "TQD2appiLampLabel";
            this.TQD2appiLampLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2appiLampLabel.Offline = false;
            this.TQD2appiLampLabel.WordWrap = false;
            // 
            // TQD2collisionEnergyLabel
            // 
            this.TQD2collisionEnergyLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.TQD2collisionEnergyLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.PlainColorDiagonalLighter;
            this.TQD2collisionEnergyLabel.ConsoleFontStyle = ElveZa.FontStyleType.LithosProNumericCellStyle;
            this.TQD2collisionEnergyLabel.DecimalPlaces = -1;
            this.TQD2collisionEnergyLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2collisionEnergyLabel, "TQD2collisionEnergyLabel");
            this.TQD2collisionEnergyLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2collisionEnergyLabel.Name = "TQD2collisionEnergyLabel";
            this.TQD2collisionEnergyLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2collisionEnergyLabel.Offline = false;
            this.TQD2collisionEnergyLabel.WordWrap = false;
            // 
            // TQD2collisionEnergyReadbackLabel
            // 
            this.TQD2collisionEnergyReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.TQD2collisionEnergyReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.TQD2collisionEnergyReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Lithos_ProReadbackNumericCellReadonly;
            this.TQD2collisionEnergyReadbackLabel.DecimalPlaces = -1;
            this.TQD2collisionEnergyReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2collisionEnergyReadbackLabel, "TQD2collisionEnergyReadbackLabel");
            this.TQD2collisionEnergyReadbackLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2collisionEnergyReadbackLabel.Name = "TQD2collisionEnergyReadbackLabel";
            this.TQD2collisionEnergyReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2collisionEnergyReadbackLabel.Offline = false;
            this.TQD2collisionEnergyReadbackLabel.WordWrap = false;
            // 
            // TQD2exitLabel
            // 
            this.TQD2exitLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.TQD2exitLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.PlainColorDiagonalLighter;
            this.TQD2exitLabel.ConsoleFontStyle = ElveZa.FontStyleType.LithosProNumericCellStyle;
            this.TQD2exitLabel.DecimalPlaces = -1;
            this.TQD2exitLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2exitLabel, "TQD2exitLabel");
            this.TQD2exitLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2exitLabel.Name = "TQD2exitLabel";
            this.TQD2exitLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2exitLabel.Offline = false;
            this.TQD2exitLabel.WordWrap = false;
            // 
            // TQD2exitReadbackLabel
            // 
            this.TQD2exitReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.TQD2exitReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.TQD2exitReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Lithos_ProReadbackNumericCellReadonly;
            this.TQD2exitReadbackLabel.DecimalPlaces = -1;
            this.TQD2exitReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2exitReadbackLabel, "TQD2exitReadbackLabel");
            this.TQD2exitReadbackLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2exitReadbackLabel.Name = "TQD2exitReadbackLabel";
            this.TQD2exitReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2exitReadbackLabel.Offline = false;
            this.TQD2exitReadbackLabel.WordWrap = false;
            // 
            // TQD2entranceLabel
            // 
            this.TQD2entranceLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.TQD2entranceLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.PlainColorDiagonalLighter;
            this.TQD2entranceLabel.ConsoleFontStyle = ElveZa.FontStyleType.LithosProNumericCellStyle;
            this.TQD2entranceLabel.DecimalPlaces = -1;
            this.TQD2entranceLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2entranceLabel, "TQD2entranceLabel");
            this.TQD2entranceLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2entranceLabel.Name = "TQD2entranceLabel";
            this.TQD2entranceLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2entranceLabel.Offline = false;
            this.TQD2entranceLabel.WordWrap = false;
            // 
            // TQD2entranceReadbackLabel
            // 
            this.TQD2entranceReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.TQD2entranceReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.TQD2entranceReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Lithos_ProReadbackNumericCellReadonly;
            this.TQD2entranceReadbackLabel.DecimalPlaces = -1;
            this.TQD2entranceReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2entranceReadbackLabel, "TQD2entranceReadbackLabel");
            this.TQD2entranceReadbackLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2entranceReadbackLabel.Name = "TQD2entranceReadbackLabel";
            this.TQD2entranceReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2entranceReadbackLabel.Offline = false;
            this.TQD2entranceReadbackLabel.WordWrap = false;
            // 
            // TQD2coronaReadbackLabel
            // 
            this.TQD2coronaReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.TQD2coronaReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.TQD2coronaReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Lithos_ProReadbackNumericCellReadonly;
            this.TQD2coronaReadbackLabel.DecimalPlaces = -1;
            this.TQD2coronaReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2coronaReadbackLabel, "TQD2coronaReadbackLabel");
            this.TQD2coronaReadbackLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2coronaReadbackLabel.Name = "TQD2coronaReadbackLabel";
            this.TQD2coronaReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2coronaReadbackLabel.Offline = false;
            this.TQD2coronaReadbackLabel.WordWrap = false;
            // 
            // TQD2capillaryReadbackLabel
            // 
            this.TQD2capillaryReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.TQD2capillaryReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.TQD2capillaryReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Lithos_ProReadbackNumericCellReadonly;
            this.TQD2capillaryReadbackLabel.DecimalPlaces = -1;
            this.TQD2capillaryReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2capillaryReadbackLabel, "TQD2capillaryReadbackLabel");
            this.TQD2capillaryReadbackLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2capillaryReadbackLabel.Name = "TQD2capillaryReadbackLabel";
            this.TQD2capillaryReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2capillaryReadbackLabel.Offline = false;
            this.TQD2capillaryReadbackLabel.WordWrap = false;
            // 
            // TQD2gas2Label
            // 
            this.TQD2gas2Label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.TQD2gas2Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.LinearGradient;
            this.TQD2gas2Label.ConsoleFontStyle = ElveZa.FontStyleType.LithosProNumericCellStyle;
            this.TQD2gas2Label.DecimalPlaces = -1;
            this.TQD2gas2Label.Exclusive = false;
            resources.ApplyResources(this.TQD2gas2Label, "TQD2gas2Label");
            this.TQD2gas2Label.ForeColor = System.Drawing.Color.Navy;
            this.TQD2gas2Label.Name = "TQD2gas2Label";
            this.TQD2gas2Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2gas2Label.Offline = false;
            this.TQD2gas2Label.WordWrap = false;
            // 
            // TQD2collisionPressureLabel
            // 
            this.TQD2collisionPressureLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.TQD2collisionPressureLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.TQD2collisionPressureLabel.ConsoleFontStyle = ElveZa.FontStyleType.Lithos_ProReadbackNumericCellReadonly;
            this.TQD2collisionPressureLabel.DecimalPlaces = -1;
            this.TQD2collisionPressureLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2collisionPressureLabel, "TQD2collisionPressureLabel");
            this.TQD2collisionPressureLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2collisionPressureLabel.Name = "TQD2collisionPressureLabel";
            this.TQD2collisionPressureLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2collisionPressureLabel.Offline = false;
            this.TQD2collisionPressureLabel.WordWrap = false;
            // 
            // TQD2ionModeLabel
            // 
            this.TQD2ionModeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.TQD2ionModeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LinearGradient;
            this.TQD2ionModeLabel.ConsoleFontStyle = ElveZa.FontStyleType.LithosProNumericCellStyle;
            this.TQD2ionModeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.TQD2ionModeLabel.DecimalPlaces = 0;
            this.TQD2ionModeLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2ionModeLabel, "TQD2ionModeLabel");
            this.TQD2ionModeLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2ionModeLabel.Name = "TQD2ionModeLabel";
            this.TQD2ionModeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2ionModeLabel.Offline = false;
            this.TQD2ionModeLabel.WordWrap = false;
            this.TQD2ionModeLabel.Click += new System.EventHandler(this.ionModeLabel_Click);
            //
            // TQD2gasCellLabel
            // 
            this.TQD2gasCellLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.TQD2gasCellLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.PlainColorDiagonalLighter;
            this.TQD2gasCellLabel.ConsoleFontStyle = ElveZa.FontStyleType.LithosProNumericCellStyle;
            this.TQD2gasCellLabel.DecimalPlaces = -1;
            this.TQD2gasCellLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2gasCellLabel, "TQD2gasCellLabel");
            this.TQD2gasCellLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2gasCellLabel.Name = "TQD2gasCellLabel";
            this.TQD2gasCellLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2gasCellLabel.Offline = false;
            this.TQD2gasCellLabel.WordWrap = false;
            // 
            // TQD2quad2Label
            // 
            this.TQD2quad2Label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.TQD2quad2Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.PlainColorDiagonalLighter;
            this.TQD2quad2Label.ConsoleFontStyle = ElveZa.FontStyleType.LithosProNumericCellStyle;
            this.TQD2quad2Label.DecimalPlaces = -1;
            this.TQD2quad2Label.Exclusive = false;
            resources.ApplyResources(this.TQD2quad2Label, "TQD2quad2Label");
            this.TQD2quad2Label.ForeColor = System.Drawing.Color.Navy;
            this.TQD2quad2Label.Name = "TQD2quad2Label";
            this.TQD2quad2Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2quad2Label.Offline = false;
            this.TQD2quad2Label.WordWrap = false;
            // 
            // TQD2dynodeLabel1
            // 
            this.TQD2dynodeLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.TQD2dynodeLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.PlainColorDiagonalLighter;
            this.TQD2dynodeLabel1.ConsoleFontStyle = ElveZa.FontStyleType.LithosProNumericCellStyle;
            this.TQD2dynodeLabel1.DecimalPlaces = -1;
            this.TQD2dynodeLabel1.Exclusive = false;
            resources.ApplyResources(this.TQD2dynodeLabel1, "TQD2dynodeLabel1");
            this.TQD2dynodeLabel1.ForeColor = System.Drawing.Color.Navy;
            this.TQD2dynodeLabel1.Name = "TQD2dynodeLabel1";
            this.TQD2dynodeLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2dynodeLabel1.Offline = false;
            this.TQD2dynodeLabel1.WordWrap = false;
            // 
            // TQD2coneReadbackLabel
            // 
            this.TQD2coneReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.TQD2coneReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.TQD2coneReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Lithos_ProReadbackNumericCellReadonly;
            this.TQD2coneReadbackLabel.DecimalPlaces = 0;
            this.TQD2coneReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2coneReadbackLabel, "TQD2coneReadbackLabel");
            this.TQD2coneReadbackLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2coneReadbackLabel.Name = "TQD2coneReadbackLabel";
            this.TQD2coneReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2coneReadbackLabel.Offline = false;
            this.TQD2coneReadbackLabel.WordWrap = false;
            // 
            // TQD2cone2ReadbackLabel
            // 
            this.TQD2cone2ReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.TQD2cone2ReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.TQD2cone2ReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Lithos_ProReadbackNumericCellReadonly;
            this.TQD2cone2ReadbackLabel.DecimalPlaces = 0;
            this.TQD2cone2ReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2cone2ReadbackLabel, "TQD2cone2ReadbackLabel");
            this.TQD2cone2ReadbackLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2cone2ReadbackLabel.Name = "TQD2cone2ReadbackLabel";
            this.TQD2cone2ReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2cone2ReadbackLabel.Offline = false;
            this.TQD2cone2ReadbackLabel.WordWrap = false;
            // 
            // TQD2coronaLabel
            // 
            this.TQD2coronaLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.TQD2coronaLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.PlainColorDiagonalLighter;
            this.TQD2coronaLabel.ConsoleFontStyle = ElveZa.FontStyleType.LithosProNumericCellStyle;
            this.TQD2coronaLabel.DecimalPlaces = -1;
            this.TQD2coronaLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2coronaLabel, "TQD2coronaLabel");
            this.TQD2coronaLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2coronaLabel.Name = "TQD2coronaLabel";
            this.TQD2coronaLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2coronaLabel.Offline = false;
            this.TQD2coronaLabel.WordWrap = false;
            // 
            // TQD2capillaryLabel
            // 
            this.TQD2capillaryLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.TQD2capillaryLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.PlainColorDiagonalLighter;
            this.TQD2capillaryLabel.ConsoleFontStyle = ElveZa.FontStyleType.LithosProNumericCellStyle;
            this.TQD2capillaryLabel.DecimalPlaces = -1;
            this.TQD2capillaryLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2capillaryLabel, "TQD2capillaryLabel");
            this.TQD2capillaryLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2capillaryLabel.Name = "TQD2capillaryLabel";
            this.TQD2capillaryLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2capillaryLabel.Offline = false;
            this.TQD2capillaryLabel.WordWrap = false;
            // 
            // TQD2desolvationLabel
            // 
            this.TQD2desolvationLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.TQD2desolvationLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.PlainColorDiagonalLighter;
            this.TQD2desolvationLabel.ConsoleFontStyle = ElveZa.FontStyleType.LithosProNumericCellStyle;
            this.TQD2desolvationLabel.DecimalPlaces = -1;
            this.TQD2desolvationLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2desolvationLabel, "TQD2desolvationLabel");
            this.TQD2desolvationLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2desolvationLabel.Name = "TQD2desolvationLabel";
            this.TQD2desolvationLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2desolvationLabel.Offline = false;
            this.TQD2desolvationLabel.WordWrap = false;
            // 
            // TQD2extractorLabel
            // 
            this.TQD2extractorLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.TQD2extractorLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.PlainColorDiagonalLighter;
            this.TQD2extractorLabel.ConsoleFontStyle = ElveZa.FontStyleType.LithosProNumericCellStyle;
            this.TQD2extractorLabel.DecimalPlaces = -1;
            this.TQD2extractorLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2extractorLabel, "TQD2extractorLabel");
            this.TQD2extractorLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2extractorLabel.Name = "TQD2extractorLabel";
            this.TQD2extractorLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2extractorLabel.Offline = false;
            this.TQD2extractorLabel.WordWrap = false;
            // 
            // TQD2desolvationGasFlowReadback
            // 
            this.TQD2desolvationGasFlowReadback.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.TQD2desolvationGasFlowReadback.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.TQD2desolvationGasFlowReadback.ConsoleFontStyle = ElveZa.FontStyleType.Lithos_ProReadbackNumericCellReadonly;
            this.TQD2desolvationGasFlowReadback.DecimalPlaces = 0;
            this.TQD2desolvationGasFlowReadback.Exclusive = false;
            resources.ApplyResources(this.TQD2desolvationGasFlowReadback, "TQD2desolvationGasFlowReadback");
            this.TQD2desolvationGasFlowReadback.ForeColor = System.Drawing.Color.Navy;
            this.TQD2desolvationGasFlowReadback.Name = "TQD2desolvationGasFlowReadback";
            this.TQD2desolvationGasFlowReadback.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2desolvationGasFlowReadback.Offline = false;
            this.TQD2desolvationGasFlowReadback.WordWrap = false;
            // 
            // TQD2apciProbeLabel
            // 
            this.TQD2apciProbeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.TQD2apciProbeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LinearGradient;
            this.TQD2apciProbeLabel.ConsoleFontStyle = ElveZa.FontStyleType.LithosProNumericCellStyle;
            this.TQD2apciProbeLabel.DecimalPlaces = -1;
            this.TQD2apciProbeLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2apciProbeLabel, "TQD2apciProbeLabel");
            this.TQD2apciProbeLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2apciProbeLabel.Name = "TQD2apciProbeLabel";
            this.TQD2apciProbeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2apciProbeLabel.Offline = false;
            this.TQD2apciProbeLabel.WordWrap = false;
            // 
            // TQD2apciTempReadback
            // 
            this.TQD2apciTempReadback.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.TQD2apciTempReadback.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.TQD2apciTempReadback.ConsoleFontStyle = ElveZa.FontStyleType.Lithos_ProReadbackNumericCellReadonly;
            this.TQD2apciTempReadback.DecimalPlaces = 0;
            this.TQD2apciTempReadback.Exclusive = false;
            resources.ApplyResources(this.TQD2apciTempReadback, "TQD2apciTempReadback");
            this.TQD2apciTempReadback.ForeColor = System.Drawing.Color.Navy;
            this.TQD2apciTempReadback.Name = "TQD2apciTempReadback";
            this.TQD2apciTempReadback.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2apciTempReadback.Offline = false;
            this.TQD2apciTempReadback.WordWrap = false;
            // 
            // TQD2coneLabel
            // 
            this.TQD2coneLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.TQD2coneLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.PlainColorDiagonalLighter;
            this.TQD2coneLabel.ConsoleFontStyle = ElveZa.FontStyleType.LithosProNumericCellStyle;
            this.TQD2coneLabel.DecimalPlaces = -1;
            this.TQD2coneLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2coneLabel, "TQD2coneLabel");
            this.TQD2coneLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2coneLabel.Name = "TQD2coneLabel";
            this.TQD2coneLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2coneLabel.Offline = false;
            this.TQD2coneLabel.WordWrap = false;
            // 
            // TQD2desolvationReadbackLabel
            // 
            this.TQD2desolvationReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.TQD2desolvationReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.TQD2desolvationReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Lithos_ProReadbackNumericCellReadonly;
            this.TQD2desolvationReadbackLabel.DecimalPlaces = 0;
            this.TQD2desolvationReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2desolvationReadbackLabel, "TQD2desolvationReadbackLabel");
            this.TQD2desolvationReadbackLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2desolvationReadbackLabel.Name = "TQD2desolvationReadbackLabel";
            this.TQD2desolvationReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2desolvationReadbackLabel.Offline = false;
            this.TQD2desolvationReadbackLabel.WordWrap = false;
            // 
            // TQD2phosphorLabel
            // 
            this.TQD2phosphorLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.TQD2phosphorLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.PlainColorDiagonalLighter;
            this.TQD2phosphorLabel.ConsoleFontStyle = ElveZa.FontStyleType.LithosProNumericCellStyle;
            this.TQD2phosphorLabel.DecimalPlaces = -1;
            this.TQD2phosphorLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2phosphorLabel, "TQD2phosphorLabel");
            this.TQD2phosphorLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2phosphorLabel.Name = "TQD2phosphorLabel";
            this.TQD2phosphorLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2phosphorLabel.Offline = false;
            this.TQD2phosphorLabel.WordWrap = false;
            // 
            // TQD2coneGasFlowReadbackLabel
            // 
            this.TQD2coneGasFlowReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.TQD2coneGasFlowReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.TQD2coneGasFlowReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Lithos_ProReadbackNumericCellReadonly;
            this.TQD2coneGasFlowReadbackLabel.DecimalPlaces = 0;
            this.TQD2coneGasFlowReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2coneGasFlowReadbackLabel, "TQD2coneGasFlowReadbackLabel");
            this.TQD2coneGasFlowReadbackLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2coneGasFlowReadbackLabel.Name = "TQD2coneGasFlowReadbackLabel";
            this.TQD2coneGasFlowReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2coneGasFlowReadbackLabel.Offline = false;
            this.TQD2coneGasFlowReadbackLabel.WordWrap = false;
            // 
            // TQD2sourceTempReadbackLabel
            // 
            this.TQD2sourceTempReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.TQD2sourceTempReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.TQD2sourceTempReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Lithos_ProReadbackNumericCellReadonly;
            this.TQD2sourceTempReadbackLabel.DecimalPlaces = 0;
            this.TQD2sourceTempReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2sourceTempReadbackLabel, "TQD2sourceTempReadbackLabel");
            this.TQD2sourceTempReadbackLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2sourceTempReadbackLabel.Name = "TQD2sourceTempReadbackLabel";
            this.TQD2sourceTempReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2sourceTempReadbackLabel.Offline = false;
            this.TQD2sourceTempReadbackLabel.WordWrap = false;
            // 
            // TQD2analyserReadbackLabel
            // 
            this.TQD2analyserReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.TQD2analyserReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.TQD2analyserReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Lithos_ProReadbackNumericCellReadonly;
            this.TQD2analyserReadbackLabel.DecimalPlaces = -1;
            this.TQD2analyserReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2analyserReadbackLabel, "TQD2analyserReadbackLabel");
            this.TQD2analyserReadbackLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2analyserReadbackLabel.Name = "TQD2analyserReadbackLabel";
            this.TQD2analyserReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2analyserReadbackLabel.Offline = false;
            this.TQD2analyserReadbackLabel.WordWrap = false;
            // 
            // TQD2extractorReadbackLabel
            // 
            this.TQD2extractorReadbackLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.TQD2extractorReadbackLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.TQD2extractorReadbackLabel.ConsoleFontStyle = ElveZa.FontStyleType.Lithos_ProReadbackNumericCellReadonly;
            this.TQD2extractorReadbackLabel.DecimalPlaces = -1;
            this.TQD2extractorReadbackLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2extractorReadbackLabel, "TQD2extractorReadbackLabel");
            this.TQD2extractorReadbackLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2extractorReadbackLabel.Name = "TQD2extractorReadbackLabel";
            this.TQD2extractorReadbackLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2extractorReadbackLabel.Offline = false;
            this.TQD2extractorReadbackLabel.WordWrap = false;
            // 
            // TQD2sourceLabel
            // 
            this.TQD2sourceLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.TQD2sourceLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.PlainColorDiagonalLighter;
            this.TQD2sourceLabel.ConsoleFontStyle = ElveZa.FontStyleType.LithosProNumericCellStyle;
            this.TQD2sourceLabel.DecimalPlaces = -1;
            this.TQD2sourceLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2sourceLabel, "TQD2sourceLabel");
            this.TQD2sourceLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2sourceLabel.Name = "TQD2sourceLabel";
            this.TQD2sourceLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2sourceLabel.Offline = false;
            this.TQD2sourceLabel.WordWrap = false;
            // 
            // TQD2analyserLabel
            // 
            this.TQD2analyserLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.TQD2analyserLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LinearGradient;
            this.TQD2analyserLabel.ConsoleFontStyle = ElveZa.FontStyleType.LithosProNumericCellStyle;
            this.TQD2analyserLabel.DecimalPlaces = -1;
            this.TQD2analyserLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2analyserLabel, "TQD2analyserLabel");
            this.TQD2analyserLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2analyserLabel.Name = "TQD2analyserLabel";
            this.TQD2analyserLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2analyserLabel.Offline = false;
            this.TQD2analyserLabel.WordWrap = false;
            // 
            // TQD2detectorLabel
            // 
            this.TQD2detectorLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.TQD2detectorLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LinearGradient;
            this.TQD2detectorLabel.ConsoleFontStyle = ElveZa.FontStyleType.LithosProNumericCellStyle;
            this.TQD2detectorLabel.DecimalPlaces = -1;
            this.TQD2detectorLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2detectorLabel, "TQD2detectorLabel");
            this.TQD2detectorLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2detectorLabel.Name = "TQD2detectorLabel";
            this.TQD2detectorLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2detectorLabel.Offline = false;
            this.TQD2detectorLabel.WordWrap = false;
            // 
            // TQD2gasLabel
            // 
            this.TQD2gasLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.TQD2gasLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LinearGradient;
            this.TQD2gasLabel.ConsoleFontStyle = ElveZa.FontStyleType.LithosProNumericCellStyle;
            this.TQD2gasLabel.DecimalPlaces = -1;
            this.TQD2gasLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2gasLabel, "TQD2gasLabel");
            this.TQD2gasLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2gasLabel.Name = "TQD2gasLabel";
            this.TQD2gasLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2gasLabel.Offline = false;
            this.TQD2gasLabel.WordWrap = false;
            // 
            // TQD2sourceHexapoleLabel
            // 
            this.TQD2sourceHexapoleLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.TQD2sourceHexapoleLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.PlainColorDiagonalLighter;
            this.TQD2sourceHexapoleLabel.ConsoleFontStyle = ElveZa.FontStyleType.LithosProNumericCellStyle;
            this.TQD2sourceHexapoleLabel.DecimalPlaces = -1;
            this.TQD2sourceHexapoleLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2sourceHexapoleLabel, "TQD2sourceHexapoleLabel");
            this.TQD2sourceHexapoleLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2sourceHexapoleLabel.Name = "TQD2sourceHexapoleLabel";
            this.TQD2sourceHexapoleLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2sourceHexapoleLabel.Offline = false;
            this.TQD2sourceHexapoleLabel.WordWrap = false;
            // 
            // TQD2quadLabel
            // 
            this.TQD2quadLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.TQD2quadLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.PlainColorDiagonalLighter;
            this.TQD2quadLabel.ConsoleFontStyle = ElveZa.FontStyleType.LithosProNumericCellStyle;
            this.TQD2quadLabel.DecimalPlaces = -1;
            this.TQD2quadLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2quadLabel, "TQD2quadLabel");
            this.TQD2quadLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2quadLabel.Name = "TQD2quadLabel";
            this.TQD2quadLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2quadLabel.Offline = false;
            this.TQD2quadLabel.WordWrap = false;
            // 
            // TQD2probeLabel
            // 
            this.TQD2probeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.TQD2probeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LinearGradient;
            this.TQD2probeLabel.ConsoleFontStyle = ElveZa.FontStyleType.LithosProNumericCellStyle;
            this.TQD2probeLabel.DecimalPlaces = -1;
            this.TQD2probeLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2probeLabel, "TQD2probeLabel");
            this.TQD2probeLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2probeLabel.Name = "TQD2probeLabel";
            this.TQD2probeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2probeLabel.Offline = false;
            this.TQD2probeLabel.WordWrap = false;
            // 
            // TQD2sqPicture
            // 
            resources.ApplyResources(this.TQD2sqPicture, "TQD2sqPicture");
            this.TQD2sqPicture.Name = "TQD2sqPicture";
            this.TQD2sqPicture.TabStop = false;
            // 
            // alarmText
            // 
            this.alarmText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.alarmText.ConsoleBackStyle = ElveZa.BackgroundStyleType.LinearGradient;
            this.alarmText.ConsoleFontStyle = ElveZa.FontStyleType.Lithos_ProInformationText;
            this.alarmText.DecimalPlaces = -1;
            this.alarmText.Exclusive = false;
            resources.ApplyResources(this.alarmText, "alarmText");
            this.alarmText.ForeColor = System.Drawing.Color.Red;
            this.alarmText.Name = "alarmText";
            this.alarmText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.alarmText.Offline = false;
            this.alarmText.WordWrap = false;
            // 
            // stateText
            // 
            this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.LinearGradient;
            this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.Lithos_ProReadbackLabelBold;
            this.stateText.DecimalPlaces = -1;
            this.stateText.Exclusive = false;
            resources.ApplyResources(this.stateText, "stateText");
            this.stateText.ForeColor = System.Drawing.Color.Navy;
            this.stateText.Name = "stateText";
            this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.stateText.Offline = false;
            this.stateText.WordWrap = false;
            // 
            // TQD2NanoflowGasLabel
            // 
            this.TQD2NanoflowGasLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.TQD2NanoflowGasLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LinearGradient;
            this.TQD2NanoflowGasLabel.ConsoleFontStyle = ElveZa.FontStyleType.LithosProNumericCellStyle;
            this.TQD2NanoflowGasLabel.DecimalPlaces = -1;
            this.TQD2NanoflowGasLabel.Exclusive = false;
            resources.ApplyResources(this.TQD2NanoflowGasLabel, "TQD2NanoflowGasLabel");
            this.TQD2NanoflowGasLabel.ForeColor = System.Drawing.Color.Navy;
            this.TQD2NanoflowGasLabel.Name = "TQD2NanoflowGasLabel";
            this.TQD2NanoflowGasLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2NanoflowGasLabel.Offline = false;
            this.TQD2NanoflowGasLabel.WordWrap = false;
            // 
            // TQD2NanoflowGasReadback
            // 
            this.TQD2NanoflowGasReadback.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.TQD2NanoflowGasReadback.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.TQD2NanoflowGasReadback.ConsoleFontStyle = ElveZa.FontStyleType.Lithos_ProReadbackNumericCellReadonly;
            this.TQD2NanoflowGasReadback.DecimalPlaces = 0;
            this.TQD2NanoflowGasReadback.Exclusive = false;
            resources.ApplyResources(this.TQD2NanoflowGasReadback, "TQD2NanoflowGasReadback");
            this.TQD2NanoflowGasReadback.ForeColor = System.Drawing.Color.Navy;
            this.TQD2NanoflowGasReadback.Name = "TQD2NanoflowGasReadback";
            this.TQD2NanoflowGasReadback.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.String;
            this.TQD2NanoflowGasReadback.Offline = false;
            this.TQD2NanoflowGasReadback.WordWrap = false;
            // 
            // MSDisplayTQD2Form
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
            this.Name = "MSDisplayTQD2Form";
            this.Tag = "";
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.MSDisplayTQD2Form_Deactivate);
            this.Activated += new System.EventHandler(this.MSDisplayTQD2Form_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
            this.ledPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.operateStandbyLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.operate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.displayPanel)).EndInit();
            this.displayPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TQD2desolvationGasLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2appiLampLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2collisionEnergyLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2collisionEnergyReadbackLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2exitLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2exitReadbackLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2entranceLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2entranceReadbackLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2coronaReadbackLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2capillaryReadbackLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2gas2Label)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2collisionPressureLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2ionModeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2gasCellLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2quad2Label)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2dynodeLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2coneReadbackLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2cone2ReadbackLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2coronaLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2capillaryLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2desolvationLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2extractorLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2desolvationGasFlowReadback)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2apciProbeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2apciTempReadback)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2coneLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2desolvationReadbackLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2phosphorLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2coneGasFlowReadbackLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2sourceTempReadbackLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2analyserReadbackLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2extractorReadbackLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2sourceLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2analyserLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2detectorLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2gasLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2sourceHexapoleLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2quadLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2probeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2sqPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2NanoflowGasLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TQD2NanoflowGasReadback)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Get the Realtime Status from RemoteMS API
        /// This will run in a background thread
        /// </summary>
        /// <returns></returns>
        private void GetStatusThread(out object statusObject)
        {
            // Cleared first so that a missing remote interface or a failed read yields null, which
            // makes DisplayStatusData skip parsing.
            statusObject = null;
            try
            {
                if (null != iRemoteMS) // This can sometimes be null and cause the thread to throw exception
                {
                    // One property read fetches the whole status document as XML text.
                    string statusXml = iRemoteMS.MSStatusXml;
                    statusObject = statusXml;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the polling thread keeps running
                // and this cycle's status stays null.
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Add a node to the XMLDoc
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="parentNode"></param>
        /// <param name="Name"></param>
        /// <param name="Value"></param>
        private static void AddNode(ref XmlDocument xmlDoc, ref XmlElement parentNode, string Name, string Value)
        {
            // Builds one element of the form param with name and type attributes and the value as
            // its text. For example, Name "Mode" and Value "ES+" append a param element with name
            // "Mode", type "string" and text "ES+". The type attribute is fixed to "string"
            // whatever the value is.
            XmlElement paramNode = xmlDoc.CreateElement("param");
            paramNode.SetAttribute("name", Name);
            paramNode.SetAttribute("type", "string");
            paramNode.InnerText = Value;
            parentNode.AppendChild(paramNode);
        }

        /// <summary>
        /// Update the MS Indicator LED
        /// </summary>
        /// <param name="MSRoot"></param>
        private void SetMSLeds(System.Xml.XmlNode MSRoot)
        {
            if (null != iRemoteMS)
            {
                // Indexing a missing LedState child returns null, so InnerText throws. The
                // exception reaches the catch in DisplayStatusData and ends that update.
                string ledState = MSRoot["LedState"].InnerText;

                // The match is exact and case-sensitive, so "green" or "Green " hits the default
                // case and leaves the operate LED in its previous mode.
                switch (ledState) // Extraneous cases still need there full strings for lookup
                {
                    case "Off":
                        operateStandbyLed.Mode = LED.Mode.Off;
                        break;
                    case "Green":
                        operateStandbyLed.Mode = LED.Mode.Green;
                        break;
                    case "Green Flashing":
                        operateStandbyLed.Mode = LED.Mode.GreenFlashing;
                        break;
                    case "Red":
                        operateStandbyLed.Mode = LED.Mode.Red;
                        break;
                    case "Red Flashing":
                        operateStandbyLed.Mode = LED.Mode.RedFlashing;
                        break;
                    case "Visual Identify":
                        operateStandbyLed.Mode = LED.Mode.VisualIdentify;
                        break;
                    case "Yellow":
                        operateStandbyLed.Mode = LED.Mode.Yellow;
                        break;
                    default:
                        break;
                }
                // Set to green on every call that has a remote interface, independent of the
                // operate LED state above.
                powerLed.Mode = LED.Mode.Green;
            }
            else
            {
                // With no remote interface, both LEDs are forced off.
                operateStandbyLed.Mode = LED.Mode.Off;
                powerLed.Mode = LED.Mode.Off;
            }
        }

        /// <summary>
        /// Display the Status data from the Remote API
        /// Called on GUI Thread
        /// </summary>
        /// <param name="oStatusXml"></param>
        private void DisplayStatusData(object oStatusXml)
        {
            try
            {
                // Offline if either the global flag or the remote interface says not online. For
                // example, isOnLine true with IsOnLine false gives Offline true.
                bool Offline = !MSGlobals.isOnLine || !iRemoteMS.IsOnLine;
                // Checks only the remote interface, so a global offline state alone leaves this
                // text empty.
                if (!iRemoteMS.IsOnLine)
                    this.stateText.TruncatedText = Resources.GetString("stateErrorText");
                else
                    this.stateText.TruncatedText = "";
                if (!iRemoteMS.IsOnLine)
                    this.alarmText.TruncatedText = Resources.GetString("alarmCommsErrorText");
                else
                    this.alarmText.TruncatedText = ""; 
                // The non-short-circuit | evaluates IsOffline every time. The panel goes offline
                // when the target reports offline, but the toolbar below gets only the comms-based
                // flag. For example, online with IsOffline true puts the panel offline but leaves
                // the toolbar online.
                this.Offline = Offline | iRemoteMS.IsOffline;  // Offline for panel
                // UpdateToolbars, called just after this, runs before the acquiring flag is
                // refreshed further down. It therefore sees the isAcquiring value from the
                // previous status update.
                if (this.toolbar != null)
                    this.toolbar.SetOffline("MS", Offline); // Offline for Toolbar

                // Disable tool buttons if MS is unavailable
                UpdateToolbars();

                // Setup defaults for display text

                MSGlobals.LedState ledState = MSGlobals.LedState.Offline;
                // These defaults reach SetMSHealth when no status is parsed, that is when the
                // status object is null or the instrument is offline.
                string readyText = "";
                string readyTip = "";

                // Display the Realtime status 
                if ((null != oStatusXml) && (!Offline))
                {
                    // The cast throws if the worker produced anything other than a string. The
                    // catch below then logs it, and SetMSHealth is skipped for this update.
                    string statusXml = (string)oStatusXml; // Cast object into string
                    XmlDocument statusDoc = new XmlDocument();
                    // With no resolver, the status text is parsed without fetching any external
                    // DTD or entity it refers to.
                    statusDoc.XmlResolver = null;
                    // Malformed XML throws here and aborts the rest of the update, so labels keep
                    // their previous values.
                    statusDoc.LoadXml(statusXml); // Load XML into XmlDocument

                    System.Xml.XmlNode MSRoot = statusDoc.DocumentElement;
                    // The LEDs are set before the rest of the parse. A later failure in this
                    // update still leaves the new LED state shown.
                    SetMSLeds(MSRoot);

                    // Set the acquisition flag
                    MSGlobals.isAcquiring = "true" == MSRoot["ACQUIRING"].InnerText;

                    // Set Console to Exclusive mode upon Acquisition
                    this.Exclusive = MSGlobals.isAcquiring || (MSGlobals.isOnLine && MSGlobals.isExclusive) || iRemoteMS.IsLocked; // lock MS during acquisition

                    // Enable the 'Stop Flow' button if LC Flow is ON
                    bool enableButton = bool.Parse(MSRoot["LC_PUMP_STATE"].InnerText);
                    // bool.Parse ignores case, unlike the case-sensitive "true" comparison used
                    // for ACQUIRING above. Text other than true or false throws and ends the
                    // update. The toolbar is not null-checked here.
                    this.toolbar.EnableButton(MSToolBar.ToolButton.StopFlow, enableButton);

                    // Get MS Information
                    ionMode = MSRoot["ION_MODE"].InnerText;
                    // Builds the resource key from the raw mode text. For example, "ES+" looks up
                    // "IonMode_ES+".
                    TQD2ionModeLabel.Text = Resources.GetString("IonMode_" + ionMode);
                    // Read here but only used after the mode branches, to choose between the
                    // corona current and corona voltage readbacks.
                    string voltageMode = MSRoot["CURRENT_VOLTAGE_MODE"].InnerText;

                    // Display APPI lamp status
                    TQD2appiLampLabel.Text = GetAPPIStatus(MSRoot["APPI_LAMP_STATE"].InnerText);

                    // Disable probes, desolvation and collision energy as required
                    TQD2capillaryLabel.Visible = true;
                    // Made visible before the branches. Only the APcI branch hides these labels
                    // again.
                    TQD2capillaryReadbackLabel.Visible = true;
                    // The branches match exact strings. A mode outside them keeps the previous
                    // mode's label visibility, apart from the capillary labels forced visible
                    // above.
                    if (ionMode == "ES+" || ionMode == "ES-")
                    {
                        // Each mode branch sets the visibility of the same group of labels, so
                        // switching modes never leaves labels from the previous mode showing.
                        // Capillary labels are the exception: they are shown before the branches
                        // and only the APcI branch hides them.
                        TQD2desolvationLabel.Visible = true;
                        TQD2desolvationReadbackLabel.Visible = true;
                        TQD2apciProbeLabel.Visible = false;
                        TQD2apciTempReadback.Visible = false;
                        TQD2coronaLabel.Visible = false;
                        TQD2coronaReadbackLabel.Visible = false;
                        TQD2cone2ReadbackLabel.Visible = false;
                        TQD2NanoflowGasLabel.Visible = false;
                        TQD2NanoflowGasReadback.Visible = false;
                        // The invariant culture parses a dot decimal on any locale. Format "0"
                        // rounds to a whole number, so "24.6" shows as "25" followed by the units
                        // text.
                        TQD2coneReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_ConeVoltage_Units");
                        TQD2capillaryLabel.Text = ElveZa.Resources.GetString("MSDisplay_CapillaryLabel");
                        // Format "0.00" keeps two decimals. For example, "3.2" shows as "3.20".
                        TQD2capillaryReadbackLabel.Text = string.Format("{0:0.00}", Convert.ToDouble(MSRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_CapillaryVoltage_Units");
                        TQD2appiLampLabel.Visible = false;
                        TQD2desolvationGasLabel.Text = ElveZa.Resources.GetString("MSDisplay_DesolvationGasLabel");
                    }
                    else if (ionMode == "APcI+" || ionMode == "APcI-")
                    {
                        // APcI hides the desolvation and capillary readbacks and shows the probe
                        // temperature and corona readbacks.
                        TQD2desolvationLabel.Visible = false;
                        TQD2desolvationReadbackLabel.Visible = false;
                        TQD2apciProbeLabel.Visible = true;
                        TQD2apciTempReadback.Visible = true;
                        TQD2coronaLabel.Visible = true;
                        TQD2coronaReadbackLabel.Visible = true;
                        TQD2cone2ReadbackLabel.Visible = false;
                        TQD2NanoflowGasLabel.Visible = false;
                        TQD2NanoflowGasReadback.Visible = false;
                        TQD2apciTempReadback.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_APcIProbeTemp_Units");
                        TQD2coneReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_ConeVoltage_Units");
                        // These overwrite the visibility set to true before the branches.
                        TQD2capillaryLabel.Visible = false;
                        TQD2capillaryReadbackLabel.Visible = false;
                        TQD2appiLampLabel.Visible = false;
                        TQD2desolvationGasLabel.Text = ElveZa.Resources.GetString("MSDisplay_DesolvationGasLabel");
                    }
                    else if (ionMode == "APPI+" || ionMode == "APPI-")
                    {
                        // APPI shows the probe temperature and lamp labels but not the corona
                        // labels.
                        TQD2desolvationLabel.Visible = false;
                        TQD2desolvationReadbackLabel.Visible = false;
                        TQD2apciProbeLabel.Visible = true;
                        TQD2apciTempReadback.Visible = true;
                        TQD2coronaLabel.Visible = false;
                        TQD2coronaReadbackLabel.Visible = false;
                        TQD2cone2ReadbackLabel.Visible = false;
                        TQD2NanoflowGasLabel.Visible = false;
                        TQD2NanoflowGasReadback.Visible = false;
                        TQD2apciTempReadback.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_APcIProbeTemp_Units");
                        TQD2coneReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_ConeVoltage_Units");
                        // In APPI the capillary labels are reused with the repeller caption. The
                        // readback still comes from CAPILLARY_VOLTAGE_RB.
                        TQD2capillaryLabel.Text = ElveZa.Resources.GetString("MSDisplay_RepellerLabel");
                        TQD2capillaryReadbackLabel.Text = string.Format("{0:0.00}", Convert.ToDouble(MSRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_CapillaryVoltage_Units");
                        TQD2appiLampLabel.Visible = true;
                        TQD2desolvationGasLabel.Text = ElveZa.Resources.GetString("MSDisplay_DesolvationGasLabel");
                    }
                    else if (ionMode == "ESCi+" || ionMode == "ESCi-")
                    {
                        // ESCi is the only mode that shows both the desolvation and the corona
                        // labels.
                        TQD2desolvationLabel.Visible = true;
                        TQD2desolvationReadbackLabel.Visible = true;
                        TQD2apciProbeLabel.Visible = false;
                        TQD2apciTempReadback.Visible = false;
                        TQD2coronaLabel.Visible = true;
                        TQD2coronaReadbackLabel.Visible = true;
                        TQD2cone2ReadbackLabel.Visible = true;
                        TQD2NanoflowGasLabel.Visible = false;
                        TQD2NanoflowGasReadback.Visible = false;
                        // In ESCi the first cone label takes the ES-specific element instead of
                        // SAMPLE_CONE_VOLTAGE_RB, and the second cone label takes the APCI
                        // element.
                        TQD2coneReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["ES_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_ConeVoltage_Units");
                        TQD2cone2ReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["APCI_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_ConeVoltage_Units");
                        TQD2capillaryLabel.Text = ElveZa.Resources.GetString("MSDisplay_CapillaryLabel");
                        TQD2capillaryReadbackLabel.Text = string.Format("{0:0.00}", Convert.ToDouble(MSRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_CapillaryVoltage_Units");
                        TQD2appiLampLabel.Visible = false;
                        TQD2desolvationGasLabel.Text = ElveZa.Resources.GetString("MSDisplay_DesolvationGasLabel");
                    }
                    else if (ionMode == "APPI+/APcI+" || ionMode == "APPI-/APcI-")
                    {
                        // The combined mode shows the probe, corona, lamp and second cone labels
                        // together.
                        TQD2desolvationLabel.Visible = false;
                        TQD2desolvationReadbackLabel.Visible = false;
                        TQD2apciProbeLabel.Visible = true;
                        TQD2apciTempReadback.Visible = true;
                        TQD2coronaLabel.Visible = true;
                        TQD2coronaReadbackLabel.Visible = true;
                        TQD2cone2ReadbackLabel.Visible = true;
                        TQD2NanoflowGasLabel.Visible = false;
                        TQD2NanoflowGasReadback.Visible = false;
                        TQD2apciTempReadback.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["PROBE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_APcIProbeTemp_Units");
                        // Here the first cone label takes the APPI-specific value and the second
                        // takes the APCI value.
                        TQD2coneReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["APPI_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_ConeVoltage_Units");
                        TQD2cone2ReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["APCI_SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_ConeVoltage_Units");
                        TQD2capillaryLabel.Text = ElveZa.Resources.GetString("MSDisplay_RepellerLabel");
                        TQD2capillaryReadbackLabel.Text = string.Format("{0:0.00}", Convert.ToDouble(MSRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_CapillaryVoltage_Units");
                        TQD2appiLampLabel.Visible = true;
                        TQD2desolvationGasLabel.Text = ElveZa.Resources.GetString("MSDisplay_DesolvationGasLabel");
                    }
                    else if (ionMode == "NanoFlow+" || ionMode == "NanoFlow-")
                    {
                        // NanoFlow is the only mode that shows the nanoflow gas labels.
                        TQD2desolvationLabel.Visible = false;
                        TQD2desolvationReadbackLabel.Visible = false;
                        TQD2apciProbeLabel.Visible = false;
                        TQD2apciTempReadback.Visible = false;
                        TQD2coronaLabel.Visible = false;
                        TQD2coronaReadbackLabel.Visible = false;
                        TQD2cone2ReadbackLabel.Visible = false;
                        TQD2NanoflowGasLabel.Visible = true;
                        TQD2NanoflowGasReadback.Visible = true;
                        TQD2coneReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["SAMPLE_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_ConeVoltage_Units");
                        TQD2capillaryLabel.Text = ElveZa.Resources.GetString("MSDisplay_CapillaryLabel");
                        TQD2capillaryReadbackLabel.Text = string.Format("{0:0.00}", Convert.ToDouble(MSRoot["CAPILLARY_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_CapillaryVoltage_Units");
                        TQD2appiLampLabel.Visible = false;
                        // The gas caption changes only in NanoFlow. Every other branch resets it
                        // to the desolvation gas text, so leaving NanoFlow restores it.
                        TQD2desolvationGasLabel.Text = ElveZa.Resources.GetString("MSDisplay_NanoflowPurgeGasLabel");
                        // Format "0.0" keeps one decimal. For example, "0.84" shows as "0.8".
                        TQD2NanoflowGasReadback.Text = string.Format("{0:0.0}", Convert.ToDouble(MSRoot["NANOFLOW_GAS_PRESSURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_NanoflowGasUnits");
                    }

                    // Set the style/text of some readback labels
                    TQD2desolvationReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["DESOLVATION_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_DesolvTemp_Units");
                    // These readbacks, like the desolvation temperature above, are rewritten on
                    // every update whatever the ion mode, including labels the branch hid. Format
                    // "0.00E+00" gives scientific notation: 0.0000123 shows as "1.23E-05".
                    TQD2analyserReadbackLabel.Text = string.Format("{0:0.00E+00}", Convert.ToDouble(MSRoot["ANALYSER_VACUUM_READING"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_AnalyserPressure_Units");
                    TQD2collisionPressureLabel.Text = string.Format("{0:0.00E+00}", Convert.ToDouble(MSRoot["COLLISION_VACUUM_READING"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_CollisionPressure_Units");
                    TQD2sourceTempReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["SOURCE_TEMPERATURE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_SourceTemp_Units");
                    TQD2desolvationGasFlowReadback.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["DESOLVATION_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_DesolvationGasFlow_Units");
                    TQD2coneGasFlowReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["CONE_GAS_FLOW_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_ConeGasFlow_Units");
                    TQD2extractorReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["EXTRACTION_CONE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_ExtactorVoltage_Units");
                    TQD2entranceReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["COLLISION_CELL_ENTRANCE_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_EntranceVoltage_Units");
                    // The exit voltage keeps two decimals, while the entrance voltage above is
                    // rounded to a whole number.
                    TQD2exitReadbackLabel.Text = string.Format("{0:0.00}", Convert.ToDouble(MSRoot["COLLISION_CELL_EXIT_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_ExitVoltage_Units");
                    TQD2collisionEnergyReadbackLabel.Text = string.Format("{0:0}", Convert.ToDouble(MSRoot["COLLISION_ENERGY_SETTING"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_CollisionEnergy_Units");
                    // Only the exact text "current" selects the current readback. Any other
                    // voltage mode, including empty, shows the corona voltage.
                    if ("current" == voltageMode)
                    {
                        TQD2coronaReadbackLabel.Text =
                            string.Format("{0:0.0}",
                            Convert.ToDouble(MSRoot["CORONA_CURRENT_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_CoronaCurrent_Units");
                    }
                    else
                    {
                        TQD2coronaReadbackLabel.Text =
                            string.Format("{0:0.0}",
                            Convert.ToDouble(MSRoot["CORONA_VOLTAGE_RB"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo)) + " " + ElveZa.Resources.GetString("MSDisplay_CoronaVoltage_Units");
                    }
                    // Set the text based on the MS health 
                    ledState = (MSRoot["MS_HEALTH"].InnerText == "ready") ? MSGlobals.LedState.Ready : MSGlobals.LedState.Error;
                    // A target reporting offline overrides the health result. For example,
                    // MS_HEALTH "ready" with IsOffline true yields Offline.
                    ledState = iRemoteMS.IsOffline ? MSGlobals.LedState.Offline : ledState;

                    // Display the Health Message
                    string id = MSRoot["MS_HEALTH_TRANSLATION_ID"].InnerText;
                    // The translation id is resolved twice, once for the message shown as state
                    // text and once for the advice text.
                    readyText = Resources.GetICSEnumeration(id, "message");
                    readyTip = Resources.GetICSEnumeration(id, "advice");

                } // Display the Realtime status 

                // Reached on every update that does not throw, including offline ones, where it
                // receives the empty defaults.
                this.SetMSHealth(ledState, readyText, readyTip);
            }
            catch (Exception ex)
            {
                // Any missing element, unparseable number or null remote interface ends up here.
                // The rest of that update, including SetMSHealth, is skipped.
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Set the style of the readyText label 
        /// </summary>
        /// <param name="ledState"></param>
        /// <param name="readyText"></param>
        /// <param name="readyTip"></param>
        private void SetMSHealth(MSGlobals.LedState ledState, string readyText, string readyTip)
        {
            // Checks the global MSGlobals.RemoteMS instead of this form's iRemoteMS field. When
            // not offline, an empty readyText clears the state text.
            if (MSGlobals.RemoteMS.IsOffline)
            {
                stateText.Text = targetOfflineText;
            }
            else
            {
                stateText.Text = readyText;
            }
        }

        /// <summary>
        /// Customize and add the ToolBar via the MSToolBarObject
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public MSToolBar AddToolbar(System.Windows.Forms.Form f)
        {
            // This local shadows the toolbar field. The constructor stores the return value in the
            // field.
            MSToolBar toolbar;

            // load images for operate, gas and tune buttons
            Bitmap[] operateOnOff = new Bitmap[2];
            Bitmap[] gasOnOff = new Bitmap[2];
            Bitmap[] collisionGasOnOff = new Bitmap[2];
            Bitmap[] tuneButtonImg = new Bitmap[1];
            // Names the assembly from which LoadBitmap reads the embedded images.
            string assemblyName = "ElveZa.MSDetector";
            operateOnOff[0] = MSToolBar.LoadBitmap(assemblyName, "ElveZa.Images.OperateOffTool_large.gif");
            operateOnOff[1] = MSToolBar.LoadBitmap(assemblyName, "ElveZa.Images.OperateOnTool_large.gif");
            gasOnOff[0] = MSToolBar.LoadBitmap(assemblyName, "ElveZa.Images.GasOffTool_large.gif");
            gasOnOff[1] = MSToolBar.LoadBitmap(assemblyName, "ElveZa.Images.GasOnTool_large.gif");
            collisionGasOnOff[0] = MSToolBar.LoadBitmap(assemblyName, "ElveZa.Images.GasOffTool_large.gif");
            // Collision gas reuses the gas on and off images.
            collisionGasOnOff[1] = MSToolBar.LoadBitmap(assemblyName, "ElveZa.Images.GasOnTool_large.gif");
            tuneButtonImg[0] = MSToolBar.LoadBitmap(assemblyName, "ElveZa.Images.TuneTool_large.gif");

            // The toolbar is sized from the form's current size. StopFlow is passed at creation,
            // and DisplayStatusData later enables it from the LC pump state.
            toolbar = new MSToolBar(this.Size, new MSToolBar.ToolButton[] { MSToolBar.ToolButton.StopFlow }); // Create the toolbar - specify the button that can suspend flow.

            // The separator and ReturnHome button are added only when the system style type is not
            // None.
            if (Globals.systemStyle.Type != SystemTypes.None)
            { // Console is being run in an ACQUITY environment
                toolbar.AddButton(MSToolBar.ToolButton.Separator); // Separator and start for the UPLC section of the app toolbar.
                toolbar.AddButton(MSToolBar.ToolButton.ReturnHome); // Add the return home button for the app toolbar of the Front panel console.
            }

            // Added to the form's controls before the remaining buttons are appended.
            f.Controls.Add(toolbar);

            // Add button delegates for the ToolBar Buttons
            toolbar.SetButtonDelegate(MSToolBar.ToolButton.ReturnHome, new MSToolBar.MSToolButtonDelegate(Globals.ReturnHome_Click));
            toolbar.SetButtonDelegate(MSToolBar.ToolButton.StopFlow, new MSToolBar.MSToolButtonDelegate(Globals.StopFlow_click));

            toolbar.AddButton(MSToolBar.ToolButton.Separator);
            // The string key "Operate" must match the key given to SetButtonDelegate on the next
            // line. The same pairing holds for Gas, CollisionGas and Tune.
            toolbar.AddButton(operateOnOff, Resources.GetString("ToolBarButton_Operate"), Resources.GetString("ToolBarButton_OperateTooltip"), "Operate");
            toolbar.SetButtonDelegate("Operate", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnOperateStandby));

            toolbar.AddButton(gasOnOff, Resources.GetString("ToolBarButton_GasOn"), Resources.GetString("ToolBarButton_GasOnTooltip"), "Gas");
            toolbar.SetButtonDelegate("Gas", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnGasOnOff));

            // TQ and TQ2 instruments can have Collision Gas on/off
            if (iRemoteMS.IsTQ || iRemoteMS.IsTQD2)
            {
                // Added only when the remote interface reports IsTQ or IsTQD2. iRemoteMS must
                // therefore be set before this method runs.
                toolbar.AddButton(collisionGasOnOff, Resources.GetString("ToolBarButton_CollisionGasOn"), Resources.GetString("ToolBarButton_CollisionGasOnTooltip"), "CollisionGas");
                toolbar.SetButtonDelegate("CollisionGas", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnCollisionGasOnOff));
            }

            // The Tune button comes last, so the order is Operate, Gas, the optional CollisionGas,
            // then Tune.
            toolbar.AddButton(tuneButtonImg, Resources.GetString("ToolBarButton_TuneShow"), Resources.GetString("ToolBarButton_TuneShowTooltip"), "Tune");
            toolbar.SetButtonDelegate("Tune", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnShowTunePage));

            return toolbar;
        }

        /// <summary>
        /// Customize the Menu for the MSDisplay Console
        /// </summary>
        /// <returns></returns>
        public override MenuControl AddMenu(System.Windows.Forms.Form f)
        {
            MenuControl mainMenu = Globals.CreateMenu();

            // The menu takes the form's background colour.
            mainMenu.BackColor = f.BackColor;

            // Setup menu commands
            MenuCommand mcFile = new MenuCommand(Resources.GetString("Menu_Configure"));
            mainMenu.MenuCommands.Add(mcFile);

            MenuCommand mcModuleInfo = new MenuCommand(Resources.GetString("Menu_ViewModuleInformation"), new EventHandler(OnMenuShowInfo));
            mcFile.MenuCommands.Add(mcModuleInfo);
            // The Update event runs MenuItemAvailable, which enables the module information item
            // only in simulation or when the instrument is available.
            mcModuleInfo.Update += new System.EventHandler(this.MenuItemAvailable);

            // Setup Maintain menu
            MenuCommand mcMaintain = new MenuCommand(Resources.GetString("Menu_Maintain"));
            mainMenu.MenuCommands.Add(mcMaintain);

            // Create log entry is the only item under Maintain and has no availability check.
            mcMaintain.MenuCommands.Add(new MenuCommand(Resources.GetString("Menu_CreateLogEntry"), new EventHandler(OnAddLogEntry)));

            Globals.AddHelpMenu(mainMenu);

            // The menu is added to the form's controls after all its commands are in place.
            f.Controls.Add(mainMenu);

            return mainMenu;
        }


        /// <summary>
        /// Display the MSSYstemInfo form
        /// </summary>
        protected void OnMenuShowInfo(object sender, System.EventArgs e)
        {
            // Opened modally with this form's remote interface, and blocks until the dialog is
            // closed.
            ElveZa.MSSystemInfo systemInfo = new MSSystemInfo(iRemoteMS);
            systemInfo.ShowDialog();
        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// Allow access to troubleshoot, only when in Service Mode.
        /// </summary>
        /// <param name="sender"></param>
        protected void OnTroubleShootMenuUpdate(object sender, System.EventArgs e)
        {
            // Outside service mode the item is disabled. In service mode MenuItemAvailable
            // decides.
            if (Globals.isServiceMode)
                MenuItemAvailable(sender, e);
            else
            {
                // The sender must be a MenuCommand, because the as cast gives null otherwise and
                // the next line dereferences it.
                Crownwood.DotNetMagic.Menus.MenuCommand m = sender as Crownwood.DotNetMagic.Menus.MenuCommand;
                m.Enabled = false;
            }
        }

        /// <summary>
        /// Open the AddLog dialog
        /// </summary>
        protected void OnAddLogEntry(object sender, System.EventArgs e)
        {
            AddLogEntry form = new AddLogEntry();
            // Preselects the instrument name from the global remote interface.
            form.SelectedInstrument = MSGlobals.RemoteMS.Name;
            form.ShowDialog();
        }

        private void tunePageButton_Click(object sender, System.EventArgs e)
        {
            // Does nothing when there is no remote interface.
            if (null != iRemoteMS)
            {
                // Display the MS Tune Page
                iRemoteMS.ShowTunePage();
            }
        }

        private void MSDisplayTQD2Form_Deactivate(object sender, System.EventArgs e)
        {
            // When the form becomes inactive, it 'Suspends' the background thread controlling updates
            realtimeThread.EnableUpdates = false;
        }

        private void MSDisplayTQD2Form_Activated(object sender, System.EventArgs e)
        {
            // When the form becomes active, it 'Resumes' the background thread controlling updates
            realtimeThread.EnableUpdates = true;

            // Stores the previous help id in the filename and keyword fields before this form
            // registers its own help link.
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
            F1HelpFilter.SetHelpID(this, MSGlobals.HelpFile(), MSGlobals.HelpLink("MSConsole_MSDetectorSchematic"), MSGlobals.HelpFileChm());
        }

        /// <summary>
        /// Show the About Box from the Help|About menu option
        /// </summary>
        private void OnHelpAbout(object sender, System.EventArgs e)
        {
            // Shown modally.
            AboutForm About = new AboutForm();
            About.ShowDialog();
        }

        /// <summary>
        /// Enable the menu item if running in simulation or the target is available. 
        /// </summary>
        private void MenuItemAvailable(object sender, System.EventArgs e)
        {
            // The sender must be a MenuCommand. The method is shared by the Update handler and the
            // service mode check.
            MenuCommand m = sender as MenuCommand;

            // Simulation enables the item without querying iRemoteMS.
            if (Globals.Simulation == true)
                m.Enabled = true;
            else
                m.Enabled = iRemoteMS.IsAvailable;
        }

        // --------------------------------------------------------------------------
        private void ionModeLabel_Click(object sender, EventArgs e)
        {

            // Dispatch an ionmodeform to allow the user to select an ion mode
            SetMSIonModeForm selectModeForm = new SetMSIonModeForm();
            // The dialog opens with the mode from the last status update.
            selectModeForm.IonMode = ionMode;
            // Any result other than OK leaves ionMode and the instrument untouched.
            if (DialogResult.OK == selectModeForm.ShowDialog())
            {
                // ionMode changes at once, but the next status update overwrites it with whatever
                // mode the instrument reports.
                ionMode = selectModeForm.IonMode;
                // An empty selection sends no request.
                if (ionMode.Length > 0)
                {
                    // Initiate a change to the instrument ionizaton mode. 
                    MSGlobals.RemoteMS.SetIonMode(ionMode);
                }
            }
        }

        // Return the display text for the APPI lamp state
        private static string GetAPPIStatus(string state)
        {
            // Any state other than on, off or failure, including different casing, returns the
            // empty string and blanks the lamp label.
            string s = "";
            switch (state)
            {
                case "on":
                    s = Resources.GetString("MSDisplay_APPILampOn");
                    break;
                case "off":
                    s = Resources.GetString("MSDisplay_APPILampOff");
                    break;
                case "failure":
                    s = Resources.GetString("MSDisplay_APPILampFailure");
                    break;
            }
            return s;
        }

        // Toolbar Updates
        private void UpdateToolbars()
        {
            // Find out if the current user has permission to access the tune page
            bool isLimitedAccess = !IntelliStartConfiguration.Instance.SecurityProvider.AccessTunePageAllowed;

            // Enable or disable the controls depending on whether or not the instrument is online and acquiring, 
            // or whether the user has access rights.  
            MSGlobals.SetOperateControl(toolbar, MSGlobals.isAcquiring ? true : isLimitedAccess);
            // While acquiring, true is passed whatever the user's access; otherwise the
            // limited-access flag is passed. For example, not acquiring with tune page access
            // passes false, and acquiring passes true.
            MSGlobals.SetGasControl(toolbar, MSGlobals.isAcquiring ? true : isLimitedAccess);
            MSGlobals.SetCollisionGasControl(toolbar, MSGlobals.isAcquiring ? true : isLimitedAccess);
            // The tune control depends only on access rights, not on acquisition.
            MSGlobals.SetTuneControl(toolbar, isLimitedAccess);
        }


    }
}
