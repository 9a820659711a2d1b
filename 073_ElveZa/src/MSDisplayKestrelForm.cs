/*
 * Shows a borderless, topmost console panel with detector readbacks, two status LEDs, a status
 * line and an alarm line, plus a toolbar whose Operate button switches between operate and standby
 * and whose StopFlow button stops LC flow. The constructor builds the designer controls first and
 * then the toolbar. Assigning StatusObserver registers StatusUpdate as a callback. Each callback
 * then refreshes the shown readbacks, LEDs, text lines and toolbar button states from one
 * StatusUpdate object, combined with flags held in MSGlobals. Each activation points F1 help at
 * this form's help topic.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// This is the schematic form for the ACQUITY QDa detector.
    /// It shows the detector status and readbacks, and lets the user switch between operate and standby
    /// and stop the LC flow.
    /// </summary>
    [ComVisible(false)]
    public class MSDisplayKestrelForm : ConsoleForm
    {
        /// <summary> Specifies the assembly name for the applications that need to load the ressources.</summary>
        /// <remarks>This isn't good practice to hardcode, the applications should instead use their own projectname.cs to access ressources.</remarks>
		private const string assemblyName = "ElveZa.MSDetector";

        /// <summary>
        /// F1 help
        /// </summary>
        string filename;
        /// <summary>
        /// The Activated handler fills filename and keyword by reference through
        /// F1HelpFilter.GetHelpID, and nothing else in this class reads them.
        /// </summary>
        string keyword;

        /// <summary>
        /// Reference to the toolbar
        /// </summary>
        public MSToolBar toolbar;

        private ConsoleLabel power;
        private ConsolePanel ledPanel;
        private ConsoleStatusLED operateStandbyLed;
        private ConsoleLabel operate;
        private ConsolePanel displayPanel;
        private PictureBox sqPicture;
        private ConsoleLabel probeLabel;
        private ConsoleLabel quadLabel;
        private ConsoleLabel coneLabel;
        private ConsoleLabel coneVoltageReadback;
        private ConsoleLabel phosphorLabel;
        private ConsoleLabel alarmText;
        private ConsoleLabel stateText;
        private ConsoleLabel consoleLabel1;
        private ConsoleLabel consoleLabel3;
        private ConsoleLabel ESILabel;
        private ConsoleLabel ESIVoltageReadback;
        private ConsoleLabel probeTemperatureLabel;
        private ConsoleLabel probeTempReadback;
        private ConsoleLabel sourceTempReadback;
        private ConsoleLabel sourceTemperatureLabel;
        private ConsoleLabel turboTemperatureReadback;
        private ConsoleLabel turboTemperatureLabel;
        private ConsoleLabel turboPowerReadback;
        private ConsoleLabel turboPowerLabel;
        private ConsoleLabel turboSpeedReadback;
        private ConsoleLabel turboSpeedLabel;
        private ConsoleLabel ionModeReadback;
        private ConsoleLabel ionModeTitleLabel;
        private ConsoleStatusLED powerLed;

        /// <summary>
        /// This property is write-only. Assigning an observer registers StatusUpdate with it, and
        /// there is no getter to read the observer back.
        /// </summary>
        public StatusObserver StatusObserver
        {
            set
            {
                value.Register(this, new StatusObserver.StatusUpdateHandler(this.StatusUpdate));
            }
        }

        public MSDisplayKestrelForm()
        {
            InitializeComponent();

            // The form starts as exclusive, and the first status update overwrites this with
            // status.IsAcquiring.
            Exclusive = true;

            // This must run after InitializeComponent, because AddToolbar sizes the toolbar from
            // this.Size, which the designer resources set.
            toolbar = AddToolbar();

            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.FormBackground);
        }

        /// <summary>Adds the Toolbar</summary>
        /// <returns>the toolbar</returns>
        private MSToolBar AddToolbar()
        {
            // Each array is indexed by MSGlobals.STATE_OFF and STATE_ON, and StatusUpdate later
            // passes the same indices to SetButtonImage to pick the picture.
            Bitmap[] operateBitmaps = new Bitmap[2];
            Bitmap[] gasBitmaps = new Bitmap[2];
            Bitmap[] lcBitmaps = new Bitmap[2];
            Bitmap[] acquisitionSetupBitmaps = new Bitmap[1];

            // Bitmap loading
            operateBitmaps[MSGlobals.STATE_OFF] = MSToolBar.LoadBitmap(assemblyName, "ElveZa.Images.OperateOffTool_large.gif");
            operateBitmaps[MSGlobals.STATE_ON] = MSToolBar.LoadBitmap(assemblyName, "ElveZa.Images.OperateOnTool_large.gif");

            gasBitmaps[MSGlobals.STATE_OFF] = MSToolBar.LoadBitmap(assemblyName, "ElveZa.Images.GasOffTool_large.gif");
            gasBitmaps[MSGlobals.STATE_ON] = MSToolBar.LoadBitmap(assemblyName, "ElveZa.Images.GasOnTool_large.gif");

            lcBitmaps[MSGlobals.STATE_OFF] = MSToolBar.LoadBitmap(assemblyName, "ElveZa.Images.GasOffTool_large.gif");
            lcBitmaps[MSGlobals.STATE_ON] = MSToolBar.LoadBitmap(assemblyName, "ElveZa.Images.GasOnTool_large.gif");

            acquisitionSetupBitmaps[MSGlobals.STATE_OFF] = MSToolBar.LoadBitmap(assemblyName, "ElveZa.Images.TuneTool_large.gif");

            MSToolBar newToolbar = new MSToolBar(this.Size, new MSToolBar.ToolButton[1]);

            // Added fixed button
            if (Globals.systemStyle.Type != SystemTypes.DesktopMass)
            {
                // The separator and ReturnHome button are added only when the system type is not
                // DesktopMass.
                newToolbar.AddButton(MSToolBar.ToolButton.Separator);
                newToolbar.AddButton(MSToolBar.ToolButton.ReturnHome);
            }

            Controls.Add(newToolbar); 
 
            // Added fixed button
            newToolbar.SetButtonDelegate(MSToolBar.ToolButton.ReturnHome, new MSToolBar.MSToolButtonDelegate(Globals.ReturnHome_Click));
            // StopFlow starts with this delegate, and StatusUpdate enables or disables it from
            // status.IsLCFlowOn.
            newToolbar.SetButtonDelegate(MSToolBar.ToolButton.StopFlow, new MSToolBar.MSToolButtonDelegate(Globals.StopFlow_click));

            // Add buttons
            newToolbar.AddButton(MSToolBar.ToolButton.Separator);
            // The string key "Operate" is what StatusUpdate uses to enable the button and to set
            // its image and tooltip, so the key must stay identical in every one of those calls.
            newToolbar.AddButton(operateBitmaps, Resources.GetString("ToolBarButton_Operate"), Resources.GetString("ToolBarButton_OperateTooltip"),"Operate");
            newToolbar.SetButtonDelegate("Operate", new MSToolBar.MSToolButtonDelegate(MSGlobals.OnOperateStandby));

            return newToolbar;
        }

        /// <summary>
        /// This is the observer callback. It writes each value from the status snapshot and the
        /// MSGlobals flags into the controls, so one call fully refreshes the display.
        /// </summary>
        private void StatusUpdate(StatusUpdate status)
        {
            Exclusive = status.IsAcquiring;
            // While a health-resolver action or an Empower batch acquisition is running, Operate
            // is locked. It is disabled, shows the off image and has no tooltip, whatever the real
            // operate state is.
            if (status.IsHealthResolverActionInProgress || MSGlobals.isEmpowerBatchAcquiring)
            {
                toolbar.EnableButton("Operate", false);
                toolbar.SetButtonImage("Operate", MSGlobals.STATE_OFF);
                toolbar.SetButtonTooltip("Operate", "");
            }
            else
            {
                // Otherwise the button is enabled only when MSGlobals.isAcquiring is false. The
                // image and tooltip follow RemoteMS.IsOperate. For example, IsOperate true gives
                // the STATE_ON image and the standby tooltip, so the tooltip offers the opposite
                // action.
                toolbar.EnableButton("Operate", !MSGlobals.isAcquiring);
                toolbar.SetButtonImage("Operate", MSGlobals.RemoteMS.IsOperate ? MSGlobals.STATE_ON : MSGlobals.STATE_OFF);
                toolbar.SetButtonTooltip("Operate", MSGlobals.RemoteMS.IsOperate ? Resources.GetString("ToolBarButton_StandbyTooltip") : Resources.GetString("ToolBarButton_OperateTooltip"));
            }

	        // Both LED modes are copied straight from the status object, with no mapping in this
	        // form.
	        this.powerLed.Mode = status.PowerLED;
	        this.operateStandbyLed.Mode = status.StatusLED;

			// Translated text goes through TruncatedText so that long messages fit the fixed label
			// width.
			this.stateText.TruncatedText = status.StatusTextTranslated;

			this.alarmText.TruncatedText = status.AlarmTextTranslated;

            // display the Source properties
			this.coneVoltageReadback.ConsoleFontStyle		= status.IsOnline ? FontStyleType.MSReadback : FontStyleType.MSReadbackOffline;
			// Each readback follows the same pattern. The font switches to the offline style when
			// status.IsOnline is false, and the text is the already formatted string from the
			// status object.
			this.coneVoltageReadback.Text					= status.ConeVoltageFormatted;
			this.ESIVoltageReadback.ConsoleFontStyle		= status.IsOnline ? FontStyleType.MSReadback : FontStyleType.MSReadbackOffline;
			this.ESIVoltageReadback.Text					= status.ESIVoltageFormatted;
			this.probeTempReadback.ConsoleFontStyle			= status.IsOnline ? FontStyleType.MSReadback : FontStyleType.MSReadbackOffline;
			this.probeTempReadback.Text						= status.ProbeTemperatureFormatted;
			this.sourceTempReadback.ConsoleFontStyle		= status.IsOnline ? FontStyleType.MSReadback : FontStyleType.MSReadbackOffline;
			this.sourceTempReadback.Text					= status.SourceTemperatureFormatted;
			this.turboSpeedReadback.ConsoleFontStyle		= status.IsOnline ? FontStyleType.MSReadback : FontStyleType.MSReadbackOffline;
			this.turboSpeedReadback.Text					= status.TurboSpeedFormatted;
			this.turboPowerReadback.ConsoleFontStyle		= status.IsOnline ? FontStyleType.MSReadback : FontStyleType.MSReadbackOffline;
			this.turboPowerReadback.Text					= status.TurboPowerFormatted;
			this.turboTemperatureReadback.ConsoleFontStyle	= status.IsOnline ? FontStyleType.MSReadback : FontStyleType.MSReadbackOffline;
			this.turboTemperatureReadback.Text				= status.TurboTemperatureFormatted;
			this.ionModeReadback.ConsoleFontStyle			= status.IsOnline ? FontStyleType.MSReadback : FontStyleType.MSReadbackOffline;
			this.ionModeReadback.Text						= status.IonModeFormatted;

            // Stop flow can be clicked only while status reports LC flow on.
            this.toolbar.EnableButton(MSToolBar.ToolButton.StopFlow, status.IsLCFlowOn);

            // Update status and alarm lines 
            this.stateText.Offline = !status.IsOnline;
            // The status and alarm lines show the offline state through their Offline flag,
            // whereas the readbacks above switch font style instead.
            this.alarmText.Offline = !status.IsOnline;
        }

        /// <summary>
        ///  HelpLink doesn't work in a ConsoleForm, so we do it manually with F1HelpFilter
        /// </summary>
        private void MSDisplayKestrelForm_Activated(object sender, System.EventArgs e)
        {
            MSGlobals.HelpLink("MSConsole_MSDetectorSchematic");
            // This reads the filter's current help ID into the two fields before this form's own
            // ID replaces it.
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
            // This runs on every activation, so F1 opens this schematic's topic whenever the form
            // regains focus.
            F1HelpFilter.SetHelpID(this, MSGlobals.HelpFile(), MSGlobals.HelpLink("MSConsole_MSDetectorSchematic"), MSGlobals.HelpFileChm());
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MSDisplayKestrelForm));
            this.power = new ElveZa.ConsoleLabel();
            this.ledPanel = new ElveZa.ConsolePanel();
            this.powerLed = new ElveZa.ConsoleStatusLED();
            this.operateStandbyLed = new ElveZa.ConsoleStatusLED();
            this.operate = new ElveZa.ConsoleLabel();
            this.displayPanel = new ElveZa.ConsolePanel();
            this.ionModeReadback = new ElveZa.ConsoleLabel();
            this.ionModeTitleLabel = new ElveZa.ConsoleLabel();
            this.turboTemperatureReadback = new ElveZa.ConsoleLabel();
            this.turboTemperatureLabel = new ElveZa.ConsoleLabel();
            this.turboPowerReadback = new ElveZa.ConsoleLabel();
            this.turboPowerLabel = new ElveZa.ConsoleLabel();
            this.turboSpeedReadback = new ElveZa.ConsoleLabel();
            this.turboSpeedLabel = new ElveZa.ConsoleLabel();
            this.probeTempReadback = new ElveZa.ConsoleLabel();
            this.sourceTempReadback = new ElveZa.ConsoleLabel();
            this.sourceTemperatureLabel = new ElveZa.ConsoleLabel();
            this.probeTemperatureLabel = new ElveZa.ConsoleLabel();
            this.ESILabel = new ElveZa.ConsoleLabel();
            this.ESIVoltageReadback = new ElveZa.ConsoleLabel();
            this.consoleLabel3 = new ElveZa.ConsoleLabel();
            this.consoleLabel1 = new ElveZa.ConsoleLabel();
            this.coneLabel = new ElveZa.ConsoleLabel();
            this.coneVoltageReadback = new ElveZa.ConsoleLabel();
            this.phosphorLabel = new ElveZa.ConsoleLabel();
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
            ((System.ComponentModel.ISupportInitialize)(this.ionModeReadback)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ionModeTitleLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.turboTemperatureReadback)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.turboTemperatureLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.turboPowerReadback)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.turboPowerLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.turboSpeedReadback)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.turboSpeedLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.probeTempReadback)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceTempReadback)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceTemperatureLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.probeTemperatureLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ESILabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ESIVoltageReadback)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coneLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coneVoltageReadback)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.phosphorLabel)).BeginInit();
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
            this.power.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormBackground;
            this.power.ConsoleFontStyle = ElveZa.FontStyleType.ConsolePanelText;
            this.power.DecimalPlaces = -1;
            this.power.Exclusive = false;
            resources.ApplyResources(this.power, "power");
            this.power.ForeColor = System.Drawing.Color.Navy;
            this.power.Name = "power";
            this.power.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TemperatureFormat;
            this.power.Offline = false;
            this.power.WordWrap = false;
            // 
            // ledPanel
            // 
            resources.ApplyResources(this.ledPanel, "ledPanel");
            this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormBackground;
            this.ledPanel.ConsoleFontStyle = ElveZa.FontStyleType.ConsolePanelHeading;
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
            this.operate.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormBackground;
            this.operate.ConsoleFontStyle = ElveZa.FontStyleType.ConsolePanelText;
            this.operate.DecimalPlaces = -1;
            this.operate.Exclusive = false;
            resources.ApplyResources(this.operate, "operate");
            this.operate.ForeColor = System.Drawing.Color.Navy;
            this.operate.Name = "operate";
            this.operate.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TemperatureFormat;
            this.operate.Offline = false;
            this.operate.WordWrap = false;
            // 
            // displayPanel
            // 
            resources.ApplyResources(this.displayPanel, "displayPanel");
            this.displayPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.displayPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormBackground;
            this.displayPanel.ConsoleFontStyle = ElveZa.FontStyleType.ConsolePanelHeading;
            this.displayPanel.Controls.Add(this.ionModeReadback);
            this.displayPanel.Controls.Add(this.ionModeTitleLabel);
            this.displayPanel.Controls.Add(this.turboTemperatureReadback);
            this.displayPanel.Controls.Add(this.turboTemperatureLabel);
            this.displayPanel.Controls.Add(this.turboPowerReadback);
            this.displayPanel.Controls.Add(this.turboPowerLabel);
            this.displayPanel.Controls.Add(this.turboSpeedReadback);
            this.displayPanel.Controls.Add(this.turboSpeedLabel);
            this.displayPanel.Controls.Add(this.probeTempReadback);
            this.displayPanel.Controls.Add(this.sourceTempReadback);
            this.displayPanel.Controls.Add(this.sourceTemperatureLabel);
            this.displayPanel.Controls.Add(this.probeTemperatureLabel);
            this.displayPanel.Controls.Add(this.ESILabel);
            this.displayPanel.Controls.Add(this.ESIVoltageReadback);
            this.displayPanel.Controls.Add(this.consoleLabel3);
            this.displayPanel.Controls.Add(this.consoleLabel1);
            this.displayPanel.Controls.Add(this.coneLabel);
            this.displayPanel.Controls.Add(this.coneVoltageReadback);
            this.displayPanel.Controls.Add(this.phosphorLabel);
            this.displayPanel.Controls.Add(this.quadLabel);
            this.displayPanel.Controls.Add(this.probeLabel);
            this.displayPanel.Controls.Add(this.sqPicture);
            this.displayPanel.Exclusive = false;
            this.displayPanel.ForeColor = System.Drawing.Color.Red;
            this.displayPanel.Name = "displayPanel";
            this.displayPanel.Offline = false;
            this.displayPanel.RoundedCorners = true;
            // 
            // ionModeReadback
            // 
            this.ionModeReadback.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.ionModeReadback.ConsoleBackStyle = ElveZa.BackgroundStyleType.DisplayBackgroundRecessed;
            this.ionModeReadback.ConsoleFontStyle = ElveZa.FontStyleType.DisplayReadbackOffline;
            this.ionModeReadback.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.ionModeReadback.DecimalPlaces = 1;
            this.ionModeReadback.Exclusive = false;
            resources.ApplyResources(this.ionModeReadback, "ionModeReadback");
            this.ionModeReadback.ForeColor = System.Drawing.Color.Silver;
            this.ionModeReadback.Name = "ionModeReadback";
            this.ionModeReadback.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TemperatureFormat;
            this.ionModeReadback.Offline = true;
            this.ionModeReadback.Tag = MSDetector.MSState_Ready;
            this.ionModeReadback.WordWrap = false;
            // 
            // ionModeTitleLabel
            // 
            this.ionModeTitleLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.ionModeTitleLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.DisplayBackgroundRecessed;
            this.ionModeTitleLabel.ConsoleFontStyle = ElveZa.FontStyleType.MSReadbackLabel;
            this.ionModeTitleLabel.DecimalPlaces = -1;
            this.ionModeTitleLabel.Exclusive = false;
            resources.ApplyResources(this.ionModeTitleLabel, "ionModeTitleLabel");
            this.ionModeTitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.ionModeTitleLabel.Name = "ionModeTitleLabel";
            this.ionModeTitleLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TemperatureFormat;
            this.ionModeTitleLabel.Offline = false;
            this.ionModeTitleLabel.WordWrap = false;
            // 
            // turboTemperatureReadback
            // 
            this.turboTemperatureReadback.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.turboTemperatureReadback.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSReadback;
            this.turboTemperatureReadback.ConsoleFontStyle = ElveZa.FontStyleType.MSSchematicReadback;
            this.turboTemperatureReadback.DecimalPlaces = 0;
            this.turboTemperatureReadback.Exclusive = false;
            resources.ApplyResources(this.turboTemperatureReadback, "turboTemperatureReadback");
            this.turboTemperatureReadback.ForeColor = System.Drawing.Color.Navy;
            this.turboTemperatureReadback.Name = "turboTemperatureReadback";
            this.turboTemperatureReadback.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TemperatureFormat;
            this.turboTemperatureReadback.Offline = false;
            this.turboTemperatureReadback.WordWrap = false;
            // 
            // turboTemperatureLabel
            // 
            this.turboTemperatureLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.turboTemperatureLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSLabel;
            this.turboTemperatureLabel.ConsoleFontStyle = ElveZa.FontStyleType.MSSchematicLabel;
            this.turboTemperatureLabel.DecimalPlaces = -1;
            this.turboTemperatureLabel.Exclusive = false;
            resources.ApplyResources(this.turboTemperatureLabel, "turboTemperatureLabel");
            this.turboTemperatureLabel.ForeColor = System.Drawing.Color.Navy;
            this.turboTemperatureLabel.Name = "turboTemperatureLabel";
            this.turboTemperatureLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TemperatureFormat;
            this.turboTemperatureLabel.Offline = false;
            this.turboTemperatureLabel.WordWrap = false;
            // 
            // turboPowerReadback
            // 
            this.turboPowerReadback.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.turboPowerReadback.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSReadback;
            this.turboPowerReadback.ConsoleFontStyle = ElveZa.FontStyleType.MSSchematicReadback;
            this.turboPowerReadback.DecimalPlaces = 0;
            this.turboPowerReadback.Exclusive = false;
            resources.ApplyResources(this.turboPowerReadback, "turboPowerReadback");
            this.turboPowerReadback.ForeColor = System.Drawing.Color.Navy;
            this.turboPowerReadback.Name = "turboPowerReadback";
            this.turboPowerReadback.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TemperatureFormat;
            this.turboPowerReadback.Offline = false;
            this.turboPowerReadback.WordWrap = false;
            // 
            // turboPowerLabel
            // 
            this.turboPowerLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.turboPowerLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSLabel;
            this.turboPowerLabel.ConsoleFontStyle = ElveZa.FontStyleType.MSSchematicLabel;
            this.turboPowerLabel.DecimalPlaces = -1;
            this.turboPowerLabel.Exclusive = false;
            resources.ApplyResources(this.turboPowerLabel, "turboPowerLabel");
            this.turboPowerLabel.ForeColor = System.Drawing.Color.Navy;
            this.turboPowerLabel.Name = "turboPowerLabel";
            this.turboPowerLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TemperatureFormat;
            this.turboPowerLabel.Offline = false;
            this.turboPowerLabel.WordWrap = false;
            // 
            // turboSpeedReadback
            // 
            this.turboSpeedReadback.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.turboSpeedReadback.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSReadback;
            this.turboSpeedReadback.ConsoleFontStyle = ElveZa.FontStyleType.MSSchematicReadback;
            this.turboSpeedReadback.DecimalPlaces = 0;
            this.turboSpeedReadback.Exclusive = false;
            resources.ApplyResources(this.turboSpeedReadback, "turboSpeedReadback");
            this.turboSpeedReadback.ForeColor = System.Drawing.Color.Navy;
            this.turboSpeedReadback.Name = "turboSpeedReadback";
            this.turboSpeedReadback.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TemperatureFormat;
            this.turboSpeedReadback.Offline = false;
            this.turboSpeedReadback.WordWrap = false;
            // 
            // turboSpeedLabel
            // 
            this.turboSpeedLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.turboSpeedLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSLabel;
            this.turboSpeedLabel.ConsoleFontStyle = ElveZa.FontStyleType.MSSchematicLabel;
            this.turboSpeedLabel.DecimalPlaces = -1;
            this.turboSpeedLabel.Exclusive = false;
            resources.ApplyResources(this.turboSpeedLabel, "turboSpeedLabel");
            this.turboSpeedLabel.ForeColor = System.Drawing.Color.Navy;
            this.turboSpeedLabel.Name = "turboSpeedLabel";
            this.turboSpeedLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TemperatureFormat;
            this.turboSpeedLabel.Offline = false;
            this.turboSpeedLabel.WordWrap = false;
            // 
            // probeTempReadback
            // 
            this.probeTempReadback.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.probeTempReadback.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSReadback;
            this.probeTempReadback.ConsoleFontStyle = ElveZa.FontStyleType.MSSchematicReadback;
            this.probeTempReadback.DecimalPlaces = 0;
            this.probeTempReadback.Exclusive = false;
            resources.ApplyResources(this.probeTempReadback, "probeTempReadback");
            this.probeTempReadback.ForeColor = System.Drawing.Color.Navy;
            this.probeTempReadback.Name = "probeTempReadback";
            this.probeTempReadback.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TemperatureFormat;
            this.probeTempReadback.Offline = false;
            this.probeTempReadback.WordWrap = false;
            // 
            // sourceTempReadback
            // 
            this.sourceTempReadback.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.sourceTempReadback.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSReadback;
            this.sourceTempReadback.ConsoleFontStyle = ElveZa.FontStyleType.MSSchematicReadback;
            this.sourceTempReadback.DecimalPlaces = 0;
            this.sourceTempReadback.Exclusive = false;
            resources.ApplyResources(this.sourceTempReadback, "sourceTempReadback");
            this.sourceTempReadback.ForeColor = System.Drawing.Color.Navy;
            this.sourceTempReadback.Name = "sourceTempReadback";
            this.sourceTempReadback.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TemperatureFormat;
            this.sourceTempReadback.Offline = false;
            this.sourceTempReadback.WordWrap = false;
            // 
            // sourceTemperatureLabel
            // 
            this.sourceTemperatureLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.sourceTemperatureLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSLabel;
            this.sourceTemperatureLabel.ConsoleFontStyle = ElveZa.FontStyleType.MSSchematicLabel;
            this.sourceTemperatureLabel.DecimalPlaces = -1;
            this.sourceTemperatureLabel.Exclusive = false;
            resources.ApplyResources(this.sourceTemperatureLabel, "sourceTemperatureLabel");
            this.sourceTemperatureLabel.ForeColor = System.Drawing.Color.Navy;
            this.sourceTemperatureLabel.Name = "sourceTemperatureLabel";
            this.sourceTemperatureLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TemperatureFormat;
            this.sourceTemperatureLabel.Offline = false;
            this.sourceTemperatureLabel.WordWrap = false;
            // 
            // probeTemperatureLabel
            // 
            this.probeTemperatureLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.probeTemperatureLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSLabel;
            this.probeTemperatureLabel.ConsoleFontStyle = ElveZa.FontStyleType.MSSchematicLabel;
            this.probeTemperatureLabel.DecimalPlaces = -1;
            this.probeTemperatureLabel.Exclusive = false;
            resources.ApplyResources(this.probeTemperatureLabel, "probeTemperatureLabel");
            this.probeTemperatureLabel.ForeColor = System.Drawing.Color.Navy;
            this.probeTemperatureLabel.Name = "probeTemperatureLabel";
            this.probeTemperatureLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TemperatureFormat;
            this.probeTemperatureLabel.Offline = false;
            this.probeTemperatureLabel.WordWrap = false;
            // 
            // ESILabel
            // 
            this.ESILabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.ESILabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSLabel;
            this.ESILabel.ConsoleFontStyle = ElveZa.FontStyleType.MSSchematicLabel;
            this.ESILabel.DecimalPlaces = -1;
            this.ESILabel.Exclusive = false;
            resources.ApplyResources(this.ESILabel, "ESILabel");
            this.ESILabel.ForeColor = System.Drawing.Color.Navy;
            this.ESILabel.Name = "ESILabel";
            this.ESILabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TemperatureFormat;
            this.ESILabel.Offline = false;
            this.ESILabel.WordWrap = false;
            // 
            // ESIVoltageReadback
            // 
            this.ESIVoltageReadback.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.ESIVoltageReadback.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSReadback;
            this.ESIVoltageReadback.ConsoleFontStyle = ElveZa.FontStyleType.MSSchematicReadback;
            this.ESIVoltageReadback.DecimalPlaces = 0;
            this.ESIVoltageReadback.Exclusive = false;
            resources.ApplyResources(this.ESIVoltageReadback, "ESIVoltageReadback");
            this.ESIVoltageReadback.ForeColor = System.Drawing.Color.Navy;
            this.ESIVoltageReadback.Name = "ESIVoltageReadback";
            this.ESIVoltageReadback.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TemperatureFormat;
            this.ESIVoltageReadback.Offline = false;
            this.ESIVoltageReadback.WordWrap = false;
            // 
            // consoleLabel3
            // 
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSLabel;
            this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.MSSchematicLabel;
            this.consoleLabel3.DecimalPlaces = -1;
            this.consoleLabel3.Exclusive = false;
            resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
            this.consoleLabel3.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel3.Name = "consoleLabel3";
            this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TemperatureFormat;
            this.consoleLabel3.Offline = false;
            this.consoleLabel3.WordWrap = false;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSLabel;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.MSSchematicLabel;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TemperatureFormat;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            // 
            // coneLabel
            // 
            this.coneLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.coneLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSLabel;
            this.coneLabel.ConsoleFontStyle = ElveZa.FontStyleType.MSSchematicLabel;
            this.coneLabel.DecimalPlaces = -1;
            this.coneLabel.Exclusive = false;
            resources.ApplyResources(this.coneLabel, "coneLabel");
            this.coneLabel.ForeColor = System.Drawing.Color.Navy;
            this.coneLabel.Name = "coneLabel";
            this.coneLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TemperatureFormat;
            this.coneLabel.Offline = false;
            this.coneLabel.WordWrap = false;
            // 
            // coneVoltageReadback
            // 
            this.coneVoltageReadback.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this.coneVoltageReadback.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSReadback;
            this.coneVoltageReadback.ConsoleFontStyle = ElveZa.FontStyleType.MSSchematicReadback;
            this.coneVoltageReadback.DecimalPlaces = 0;
            this.coneVoltageReadback.Exclusive = false;
            resources.ApplyResources(this.coneVoltageReadback, "coneVoltageReadback");
            this.coneVoltageReadback.ForeColor = System.Drawing.Color.Navy;
            this.coneVoltageReadback.Name = "coneVoltageReadback";
            this.coneVoltageReadback.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TemperatureFormat;
            this.coneVoltageReadback.Offline = false;
            this.coneVoltageReadback.WordWrap = false;
            // 
            // phosphorLabel
            // 
            this.phosphorLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.phosphorLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSLabel;
            this.phosphorLabel.ConsoleFontStyle = ElveZa.FontStyleType.MSSchematicLabel;
            this.phosphorLabel.DecimalPlaces = -1;
            this.phosphorLabel.Exclusive = false;
            resources.ApplyResources(this.phosphorLabel, "phosphorLabel");
            this.phosphorLabel.ForeColor = System.Drawing.Color.Navy;
            this.phosphorLabel.Name = "phosphorLabel";
            this.phosphorLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TemperatureFormat;
            this.phosphorLabel.Offline = false;
            this.phosphorLabel.WordWrap = false;
            // 
            // quadLabel
            // 
            this.quadLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(202)))), ((int)(((byte)(222)))));
            this.quadLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.MSLabel;
            this.quadLabel.ConsoleFontStyle = ElveZa.FontStyleType.MSSchematicLabel;
            this.quadLabel.DecimalPlaces = -1;
            this.quadLabel.Exclusive = false;
            resources.ApplyResources(this.quadLabel, "quadLabel");
            this.quadLabel.ForeColor = System.Drawing.Color.Navy;
            this.quadLabel.Name = "quadLabel";
            this.quadLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TemperatureFormat;
            this.quadLabel.Offline = false;
            this.quadLabel.WordWrap = false;
            // 
            // probeLabel
            // 
            this.probeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.probeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormBackground;
            this.probeLabel.ConsoleFontStyle = ElveZa.FontStyleType.MSSchematicLabel;
            this.probeLabel.DecimalPlaces = -1;
            this.probeLabel.Exclusive = false;
            resources.ApplyResources(this.probeLabel, "probeLabel");
            this.probeLabel.ForeColor = System.Drawing.Color.Navy;
            this.probeLabel.Name = "probeLabel";
            this.probeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TemperatureFormat;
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
            this.alarmText.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormBackground;
            this.alarmText.ConsoleFontStyle = ElveZa.FontStyleType.MSAlarmText;
            this.alarmText.DecimalPlaces = -1;
            this.alarmText.Exclusive = false;
            resources.ApplyResources(this.alarmText, "alarmText");
            this.alarmText.ForeColor = System.Drawing.Color.Red;
            this.alarmText.Name = "alarmText";
            this.alarmText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TemperatureFormat;
            this.alarmText.Offline = false;
            this.alarmText.WordWrap = false;
            // 
            // stateText
            // 
            this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormBackground;
            this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.MSStatusText;
            this.stateText.DecimalPlaces = -1;
            this.stateText.Exclusive = false;
            resources.ApplyResources(this.stateText, "stateText");
            this.stateText.ForeColor = System.Drawing.Color.Navy;
            this.stateText.Name = "stateText";
            this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.TemperatureFormat;
            this.stateText.Offline = false;
            this.stateText.WordWrap = false;
            // 
            // MSDisplayKestrelForm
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
            this.Name = "MSDisplayKestrelForm";
            this.Tag = MSDetector.MSState_Ready;
            this.TopMost = true;
            this.Activated += new System.EventHandler(this.MSDisplayKestrelForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
            this.ledPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.operateStandbyLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.operate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.displayPanel)).EndInit();
            this.displayPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ionModeReadback)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ionModeTitleLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.turboTemperatureReadback)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.turboTemperatureLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.turboPowerReadback)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.turboPowerLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.turboSpeedReadback)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.turboSpeedLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.probeTempReadback)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceTempReadback)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceTemperatureLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.probeTemperatureLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ESILabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ESIVoltageReadback)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coneLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coneVoltageReadback)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.phosphorLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quadLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.probeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
