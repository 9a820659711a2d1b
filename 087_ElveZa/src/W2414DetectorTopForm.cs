namespace ElveZa
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using ElveZa.TalriLia;
    using ElveZa.Remote;
    using Crownwood.DotNetMagic.Common;
    using System.Runtime.InteropServices;
#if CONSOLE_RI
    // Compiled into the RI console too (066's RIDetectorTopForm): the RI detector has no external column heater.
    using IRemoteW2414 = ElveZa.Remote.IRemoteRI;
    using Identity = ElveZa.V140.Identity;
#endif
    

    [ComVisible(false)]
    public class W2414DetectorTopForm : ConsoleForm
    {
        private static string helpFile = null;  // it is static (across forms) since it
        // is set before main form is displayed and never changes.

        private ConsoleLabel label1;
        private ConsoleLabel LeakDetectedLabel;
        private RealtimeThread realtimeThread;
        private ConsolePanel ledPanel;
        private ConsoleLabel power;
        private ConsolePanel panelTemperature;
        private ConsoleLabel label9;
        internal ConsoleStatusLED powerLed;
        internal ConsoleStatusLED runLed;
        private ConsoleLabel labelRIUnits;
        private ConsoleLabel alarmText;
        private ConsoleLabel stateText;
        private ConsoleLabel runLedLabel;
        private ConsoleStatusLED statusLEDResource;
        private StatusPlot riPlot;
        private static string parentHelpFile;
        private ConsoleLabel refractiveIndex = null;
        private ConsolePanel panel3;
        private ConsoleLabel temperatureLabel;
        private ConsoleLabel labelFlowCellTemp;
        private ConsoleLabel labelFlowCellTempUnits;
        private ConsoleLabel flowCellTempSetpointBox;
        private ConsoleLabel flowCellTempBox;
        private PictureBox alarmHelp;
        private ConsoleLabel polarityBox;
        private ConsoleLabel purgeValveLabel;
        private ConsoleLabel recycleValveLabel;
        private ConsoleLabel recycleValveBox;
        private Crownwood.DotNetMagic.Controls.ButtonWithStyle recycleButton;
        private ConsoleLabel labelExtColTemp;
        private ConsoleLabel labelExtColTempUnits;
        private ConsoleLabel extColumnTempSetpointBox;
        private ConsoleLabel extColumnTempBox;
        private ConsoleLabel purgeValveBox;
        private Crownwood.DotNetMagic.Menus.MenuControl topMenu;
        
        private IContainer components = null;
        private IRemoteW2414 iRemoteRI = null;
        private bool initialized = false;
        public ConsoleToolBar toolbar = null;
        private bool isInitializing = false;
#if CONSOLE_RI
        private ElveZa.V140.IdentityInfo identityInfo = Identity.Info();
#else
        private IdentityInfo identityInfo = Identity.Info();
#endif
        private bool validIdentity = false;
        private int alarmID = -1;
        private string helpKeyword = null;
        private bool isPurgeActive = false;
        private bool isRecycleActive = false;
        private bool isOffline = true;
        private bool isExclusive = false;
        private bool hasExternalColumnHeater = false;

        /// <summary>
        /// Constructor for remote instrument control in the online control window.
        /// </summary>
        public W2414DetectorTopForm()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Full console form bound to one detector. Menus must exist before the toolbar is added.
        /// </summary>
        public W2414DetectorTopForm(
            IRemoteW2414 iRemote)
        {
            try
            {
                InitializeComponent();
                long time1 = System.DateTime.Now.Ticks;
                // Used only to convert LedState text into an LED mode.
                this.statusLEDResource = new ConsoleStatusLED();
                this.iRemoteRI = iRemote;

                // Identity must be present and valid before any help paths are built; otherwise
                // the static help paths keep whatever they already held.
                this.validIdentity =
                    ((this.identityInfo != null) && this.identityInfo.IsValid);

                if (this.validIdentity)
                {
                    // The trailing "::" lets a topic keyword be appended later, giving a
                    // compiled-help file plus topic path.
                    helpFile = this.identityInfo.HelpSubFile + ".chm::";
                    parentHelpFile = this.identityInfo.HelpFile + ".chm";
                    this.helpKeyword = this.identityInfo.HelpKeyword("console_summary_page");
                }

                Assembly a = this.GetType().Assembly;

                // GetStatusThread supplies the status object and DisplayStatusData receives it;
                // both are unhooked in Dispose.
                this.realtimeThread = new RealtimeThread(this);
                this.realtimeThread.RealTimeThreadEvent +=
                    new RealtimeThread.RealTimeThreadHandler(this.GetStatusThread);
                this.realtimeThread.DisplayStatusDataEvent +=
                    new RealtimeThread.DisplayStatusDataHandler(this.DisplayStatusData);

                // Add the main menu and ALL menus items here.        
                this.topMenu = this.AddMenu(this);
                // call after menus populate
                this.toolbar = this.AddToolbar(this);
                // Styling comes after AddMenu, because the menu control it styles does not exist
                // before that.
                ConsoleStyles.ChangeBackground(this.topMenu, BackgroundStyleType.Torrerix);
                ConsoleStyles.ChangeBackground(this.riPlot, BackgroundStyleType.Custom7);
                
                ConsoleStyles.ChangeFont(this.topMenu, FontStyleType.MenuText);
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Torrerix);
                ConsoleStyles.ChangeFont(this, FontStyleType.MenuText);
                
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Prevent plot control from entering PaintPlot::Populate while
                // CCC is being closed. Which causes an access violation inside IPaintPlot
                // when the GPlot has already been freed.
                this.riPlot.EnableUpdates = false;

                // Updates are stopped and both handlers removed before the base dispose, so no
                // status callback reaches controls being released. Removal works with a new
                // delegate because delegates compare by target and method.
                this.realtimeThread.EnableUpdates = false;                        
                this.realtimeThread.DisplayStatusDataEvent -=
                    new RealtimeThread.DisplayStatusDataHandler(
                    this.DisplayStatusData);
                    this.realtimeThread.RealTimeThreadEvent -=
                        new RealtimeThread.RealTimeThreadHandler(
                        this.GetStatusThread);

                if (disposing)
                {
                    if (components != null)
                    {
                        this.components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Function to build up the user interface.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(W2414DetectorTopForm));

            this.label1 = new ConsoleLabel();
            this.LeakDetectedLabel = new ConsoleLabel();
            this.ledPanel = new ConsolePanel();
            this.runLedLabel = new ConsoleLabel();
            this.power = new ConsoleLabel();
            this.powerLed = new ConsoleStatusLED();
            this.runLed = new ConsoleStatusLED();
            this.panelTemperature = new ConsolePanel();
            this.labelExtColTemp = new ConsoleLabel();
            this.labelExtColTempUnits = new ConsoleLabel();
            this.extColumnTempSetpointBox = new ConsoleLabel();
            this.extColumnTempBox = new ConsoleLabel();
            this.labelFlowCellTemp = new ConsoleLabel();
            this.labelFlowCellTempUnits = new ConsoleLabel();
            this.flowCellTempSetpointBox = new ConsoleLabel();
            this.flowCellTempBox = new ConsoleLabel();
            this.temperatureLabel = new ConsoleLabel();
            this.label9 = new ConsoleLabel();
            this.labelRIUnits = new ConsoleLabel();
            this.refractiveIndex = new ConsoleLabel();
            this.alarmText = new ConsoleLabel();
            this.stateText = new ConsoleLabel();
            this.riPlot = new StatusPlot();
            this.alarmHelp = new System.Windows.Forms.PictureBox();
            this.panel3 = new ConsolePanel();
            this.recycleButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.recycleValveBox = new ConsoleLabel();
            this.purgeValveBox = new ConsoleLabel();
            this.recycleValveLabel = new ConsoleLabel();
            this.purgeValveLabel = new ConsoleLabel();
            this.polarityBox = new ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeakDetectedLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
            this.ledPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.runLedLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTemperature)).BeginInit();
            this.panelTemperature.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelExtColTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelExtColTempUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extColumnTempSetpointBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extColumnTempBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFlowCellTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFlowCellTempUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowCellTempSetpointBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowCellTempBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.temperatureLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelRIUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.refractiveIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recycleValveBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.purgeValveBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recycleValveLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.purgeValveLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.polarityBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.GreenYellow;
            this.label1.ConsoleBackStyle =
            ElveZa.BackgroundStyleType.None;
            this.label1.ConsoleFontStyle =
            ElveZa.FontStyleType.SystemMessage;
            this.label1.DecimalPlaces = -1;
            this.label1.Exclusive = false;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Name = "label1";
            this.label1.NumericFormat =
            ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.label1.Offline = false;
            this.label1.WordWrap = false;
            // 
            // LeakDetectedLabel
            // 
            this.LeakDetectedLabel.BackColor = System.Drawing.Color.GreenYellow;
            this.LeakDetectedLabel.ConsoleBackStyle =
            ElveZa.BackgroundStyleType.None;
            this.LeakDetectedLabel.ConsoleFontStyle =
            ElveZa.FontStyleType.SystemMessage;
            this.LeakDetectedLabel.DecimalPlaces = -1;
            this.LeakDetectedLabel.Exclusive = false;
            resources.ApplyResources(this.LeakDetectedLabel, "LeakDetectedLabel");
            this.LeakDetectedLabel.ForeColor = System.Drawing.Color.Red;
            this.LeakDetectedLabel.Name = "LeakDetectedLabel";
            this.LeakDetectedLabel.NumericFormat =
            ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.LeakDetectedLabel.Offline = false;
            this.LeakDetectedLabel.WordWrap = false;            
            // 
            // ledPanel
            // 
            resources.ApplyResources(this.ledPanel, "ledPanel");
            this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ledPanel.ConsoleBackStyle = BackgroundStyleType.Torrerix;
            this.ledPanel.ConsoleFontStyle = FontStyleType.SystemMessage;
            this.ledPanel.Controls.Add(this.runLedLabel);
            this.ledPanel.Controls.Add(this.power);
            this.ledPanel.Controls.Add(this.powerLed);
            this.ledPanel.Controls.Add(this.runLed);
            this.ledPanel.Exclusive = false;
            this.ledPanel.ForeColor = System.Drawing.Color.Red;
            this.ledPanel.Name = "ledPanel";
            this.ledPanel.Offline = false;
            this.ledPanel.RoundedCorners = true;
            // 
            // runLedLabel
            // 
            this.runLedLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.runLedLabel.ConsoleBackStyle = BackgroundStyleType.Torrerix;
            this.runLedLabel.ConsoleFontStyle = FontStyleType.Label;
            this.runLedLabel.DecimalPlaces = -1;
            this.runLedLabel.Exclusive = false;
            resources.ApplyResources(this.runLedLabel, "runLedLabel");
            this.runLedLabel.ForeColor = System.Drawing.Color.Navy;
            this.runLedLabel.Name = "runLedLabel";
            this.runLedLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.NoFormat;
            this.runLedLabel.Offline = false;
            this.runLedLabel.WordWrap = false;
            // 
            // power
            // 
            this.power.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.power.ConsoleBackStyle = BackgroundStyleType.Torrerix;
            this.power.ConsoleFontStyle = FontStyleType.Label;
            this.power.DecimalPlaces = -1;
            this.power.Exclusive = false;
            resources.ApplyResources(this.power, "power");
            this.power.ForeColor = System.Drawing.Color.Navy;
            this.power.Name = "power";
            this.power.NumericFormat = ConsoleLabel.NumericFormatEnum.NoFormat;
            this.power.Offline = false;
            this.power.WordWrap = false;
            // 
            // powerLed
            // 
            resources.ApplyResources(this.powerLed, "powerLed");
            this.powerLed.Mode = LED.Mode.Off;
            this.powerLed.Name = "powerLed";
            // 
            // runLed
            // 
            resources.ApplyResources(this.runLed, "runLed");
            this.runLed.Mode = LED.Mode.Off;
            this.runLed.Name = "runLed";
            // 
            // panelTemperature
            // 
            this.panelTemperature.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.panelTemperature.ConsoleBackStyle = BackgroundStyleType.Custom7;
            this.panelTemperature.ConsoleFontStyle =
            ElveZa.FontStyleType.SystemMessage;
            this.panelTemperature.Controls.Add(this.labelExtColTemp);
            this.panelTemperature.Controls.Add(this.labelExtColTempUnits);
            this.panelTemperature.Controls.Add(this.extColumnTempSetpointBox);
            this.panelTemperature.Controls.Add(this.extColumnTempBox);
            this.panelTemperature.Controls.Add(this.labelFlowCellTemp);
            this.panelTemperature.Controls.Add(this.labelFlowCellTempUnits);
            this.panelTemperature.Controls.Add(this.flowCellTempSetpointBox);
            this.panelTemperature.Controls.Add(this.flowCellTempBox);
            this.panelTemperature.Controls.Add(this.temperatureLabel);
            this.panelTemperature.Exclusive = false;
            resources.ApplyResources(this.panelTemperature, "panelTemperature");
            this.panelTemperature.ForeColor = System.Drawing.Color.Red;
            this.panelTemperature.Name = "panelTemperature";
            this.panelTemperature.Offline = false;
            this.panelTemperature.RoundedCorners = true;
            // 
            // labelExtColTemp
            // 
            this.labelExtColTemp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.labelExtColTemp.ConsoleBackStyle = ElveZa.BackgroundStyleType.Custom7;
            this.labelExtColTemp.ConsoleFontStyle = ElveZa.FontStyleType.PlotAxisHorizontal;
            this.labelExtColTemp.DecimalPlaces = -1;
            this.labelExtColTemp.Exclusive = false;
            resources.ApplyResources(this.labelExtColTemp, "labelExtColTemp");
            this.labelExtColTemp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.labelExtColTemp.Name = "labelExtColTemp";
            this.labelExtColTemp.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.labelExtColTemp.Offline = false;
            this.labelExtColTemp.WordWrap = false;
            // 
            // labelExtColTempUnits
            // 
            this.labelExtColTempUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.labelExtColTempUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.Custom7;
            this.labelExtColTempUnits.ConsoleFontStyle = ElveZa.FontStyleType.PlotAxisVertical;
            this.labelExtColTempUnits.DecimalPlaces = -1;
            this.labelExtColTempUnits.Exclusive = false;
            resources.ApplyResources(this.labelExtColTempUnits, "labelExtColTempUnits");
            this.labelExtColTempUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.labelExtColTempUnits.Name = "labelExtColTempUnits";
            this.labelExtColTempUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.labelExtColTempUnits.Offline = false;
            this.labelExtColTempUnits.WordWrap = false;
            // 
            // extColumnTempSetpointBox
            // 
            this.extColumnTempSetpointBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.extColumnTempSetpointBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Custom7;
            this.extColumnTempSetpointBox.ConsoleFontStyle = ElveZa.FontStyleType.Tab;
            this.extColumnTempSetpointBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.extColumnTempSetpointBox.DecimalPlaces = -1;
            this.extColumnTempSetpointBox.Exclusive = false;
            resources.ApplyResources(this.extColumnTempSetpointBox, "extColumnTempSetpointBox");
            this.extColumnTempSetpointBox.ForeColor = System.Drawing.Color.Silver;
            this.extColumnTempSetpointBox.Name = "extColumnTempSetpointBox";
            this.extColumnTempSetpointBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.extColumnTempSetpointBox.Offline = true;
            this.extColumnTempSetpointBox.WordWrap = false;
            this.extColumnTempSetpointBox.Click += new System.EventHandler(this.extColumnTempSetpointBox_Click);
            // 
            // extColumnTempBox
            // 
            this.extColumnTempBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.extColumnTempBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Custom7;
            this.extColumnTempBox.ConsoleFontStyle =
            ElveZa.FontStyleType.RightHeader;
            this.extColumnTempBox.DecimalPlaces = 1;
            this.extColumnTempBox.Exclusive = false;
            resources.ApplyResources(this.extColumnTempBox, "extColumnTempBox");
            this.extColumnTempBox.ForeColor = System.Drawing.Color.Silver;
            this.extColumnTempBox.Name = "extColumnTempBox";
            this.extColumnTempBox.NumericFormat =
            ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.extColumnTempBox.Offline = true;
            this.extColumnTempBox.WordWrap = false;
            // 
            // labelFlowCellTemp
            // 
            this.labelFlowCellTemp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.labelFlowCellTemp.ConsoleBackStyle = ElveZa.BackgroundStyleType.Custom7;
            this.labelFlowCellTemp.ConsoleFontStyle = ElveZa.FontStyleType.PlotAxisHorizontal;
            this.labelFlowCellTemp.DecimalPlaces = -1;
            this.labelFlowCellTemp.Exclusive = false;
            resources.ApplyResources(this.labelFlowCellTemp, "labelFlowCellTemp");
            this.labelFlowCellTemp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.labelFlowCellTemp.Name = "labelFlowCellTemp";
            this.labelFlowCellTemp.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.labelFlowCellTemp.Offline = false;
            this.labelFlowCellTemp.WordWrap = false;
            // 
            // labelFlowCellTempUnits
            // 
            this.labelFlowCellTempUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.labelFlowCellTempUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.Custom7;
            this.labelFlowCellTempUnits.ConsoleFontStyle = ElveZa.FontStyleType.PlotAxisVertical;
            this.labelFlowCellTempUnits.DecimalPlaces = -1;
            this.labelFlowCellTempUnits.Exclusive = false;
            resources.ApplyResources(this.labelFlowCellTempUnits, "labelFlowCellTempUnits");
            this.labelFlowCellTempUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.labelFlowCellTempUnits.Name = "labelFlowCellTempUnits";
            this.labelFlowCellTempUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.labelFlowCellTempUnits.Offline = false;
            this.labelFlowCellTempUnits.WordWrap = false;
            // 
            // flowCellTempSetpointBox
            // 
            this.flowCellTempSetpointBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.flowCellTempSetpointBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Custom7;
            this.flowCellTempSetpointBox.ConsoleFontStyle = ElveZa.FontStyleType.Tab;
            this.flowCellTempSetpointBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.flowCellTempSetpointBox.DecimalPlaces = -1;
            this.flowCellTempSetpointBox.Exclusive = false;
            resources.ApplyResources(this.flowCellTempSetpointBox, "flowCellTempSetpointBox");
            this.flowCellTempSetpointBox.ForeColor = System.Drawing.Color.Silver;
            this.flowCellTempSetpointBox.Name = "flowCellTempSetpointBox";
            this.flowCellTempSetpointBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.flowCellTempSetpointBox.Offline = true;
            this.flowCellTempSetpointBox.WordWrap = false;
            this.flowCellTempSetpointBox.Click += new System.EventHandler(this.flowCellTempSetpointBox_Click);
            // 
            // flowCellTempBox
            // 
            this.flowCellTempBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.flowCellTempBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Custom7;
            this.flowCellTempBox.ConsoleFontStyle =
            ElveZa.FontStyleType.RightHeader;
            this.flowCellTempBox.DecimalPlaces = 1;
            this.flowCellTempBox.Exclusive = false;
            resources.ApplyResources(this.flowCellTempBox, "flowCellTempBox");
            this.flowCellTempBox.ForeColor = System.Drawing.Color.Silver;
            this.flowCellTempBox.Name = "flowCellTempBox";
            this.flowCellTempBox.NumericFormat =
            ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.flowCellTempBox.Offline = true;
            this.flowCellTempBox.WordWrap = false;
            // 
            // temperatureLabel
            // 
            this.temperatureLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.temperatureLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Custom7;
            this.temperatureLabel.ConsoleFontStyle = ElveZa.FontStyleType.PlotAxisMinor;
            this.temperatureLabel.DecimalPlaces = -1;
            this.temperatureLabel.Exclusive = false;
            resources.ApplyResources(this.temperatureLabel, "temperatureLabel");
            this.temperatureLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.temperatureLabel.Name = "temperatureLabel";
            this.temperatureLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.temperatureLabel.Offline = false;
            this.temperatureLabel.WordWrap = false;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label9.ConsoleBackStyle = BackgroundStyleType.Custom7;
            this.label9.ConsoleFontStyle = FontStyleType.PlotAxisMinor;
            this.label9.DecimalPlaces = -1;
            this.label9.Exclusive = false;
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label9.Name = "label9";
            this.label9.NumericFormat = ConsoleLabel.NumericFormatEnum.NoFormat;
            this.label9.Offline = false;
            this.label9.WordWrap = false;
            // 
            // labelRIUnits
            // 
            this.labelRIUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.labelRIUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.Custom7;
            this.labelRIUnits.ConsoleFontStyle = ElveZa.FontStyleType.PlotAxisVertical;
            this.labelRIUnits.DecimalPlaces = -1;
            this.labelRIUnits.Exclusive = false;
            resources.ApplyResources(this.labelRIUnits, "labelRIUnits");
            this.labelRIUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.labelRIUnits.Name = "labelRIUnits";
            this.labelRIUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.labelRIUnits.Offline = false;
            this.labelRIUnits.WordWrap = false;
            // 
            // refractiveIndex
            // 
            this.refractiveIndex.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.refractiveIndex.ConsoleBackStyle = ElveZa.BackgroundStyleType.Custom7;
            this.refractiveIndex.ConsoleFontStyle =
            ElveZa.FontStyleType.RightHeader;
            this.refractiveIndex.DecimalPlaces = 3;
            this.refractiveIndex.Exclusive = false;
            resources.ApplyResources(this.refractiveIndex, "refractiveIndex");
            this.refractiveIndex.ForeColor = System.Drawing.Color.Silver;
            this.refractiveIndex.Name = "refractiveIndex";
            this.refractiveIndex.NumericFormat =
            ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.refractiveIndex.Offline = true;
            this.refractiveIndex.WordWrap = false;
            // 
            // alarmText
            // 
            this.alarmText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.alarmText.ConsoleBackStyle = BackgroundStyleType.Torrerix;
            this.alarmText.ConsoleFontStyle = FontStyleType.ReportText;
            this.alarmText.DecimalPlaces = -1;
            this.alarmText.Exclusive = false;
            resources.ApplyResources(this.alarmText, "alarmText");
            this.alarmText.ForeColor = System.Drawing.Color.Red;
            this.alarmText.Name = "alarmText";
            this.alarmText.NumericFormat = ConsoleLabel.NumericFormatEnum.NoFormat;
            this.alarmText.Offline = false;
            this.alarmText.WordWrap = false;
            // 
            // stateText
            // 
            this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.stateText.ConsoleBackStyle = BackgroundStyleType.Torrerix;
            this.stateText.ConsoleFontStyle = FontStyleType.InstrumentName;
            this.stateText.DecimalPlaces = -1;
            this.stateText.Exclusive = false;
            resources.ApplyResources(this.stateText, "stateText");
            this.stateText.ForeColor = System.Drawing.Color.Navy;
            this.stateText.Name = "stateText";
            this.stateText.NumericFormat = ConsoleLabel.NumericFormatEnum.NoFormat;
            this.stateText.Offline = false;
            this.stateText.WordWrap = false;
            // 
            // riPlot
            // 
            resources.ApplyResources(this.riPlot, "riPlot");
            this.riPlot.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.riPlot.ChannelsToShowOnInit = null;
            this.riPlot.Cursor = System.Windows.Forms.Cursors.Default;
            this.riPlot.EnableUpdates = true;
            this.riPlot.FullMenu = true;
            this.riPlot.GridLinesPerMinorTick = false;
            this.riPlot.GridLineStyle = "NONE";
            this.riPlot.HoverTimePause = 5000;
            this.riPlot.HoverTimeStart = 1500;
            this.riPlot.InitialXml = null;
            this.riPlot.InWindowForm = true;
            this.riPlot.MaxPoints = 2000;
            this.riPlot.Name = "riPlot";
            this.riPlot.PenDataLine1 = System.Drawing.Color.Blue;
            this.riPlot.PenDataLine10 = System.Drawing.Color.Blue;
            this.riPlot.PenDataLine2 = System.Drawing.Color.Blue;
            this.riPlot.PenDataLine3 = System.Drawing.Color.Blue;
            this.riPlot.PenDataLine4 = System.Drawing.Color.Blue;
            this.riPlot.PenDataLine5 = System.Drawing.Color.Blue;
            this.riPlot.PenDataLine6 = System.Drawing.Color.Blue;
            this.riPlot.PenDataLine7 = System.Drawing.Color.Blue;
            this.riPlot.PenDataLine8 = System.Drawing.Color.Blue;
            this.riPlot.PenDataLine9 = System.Drawing.Color.Blue;
            this.riPlot.PlotId = null;
            this.riPlot.PlotImagePath = null;
            this.riPlot.PlotLabel = "";
            this.riPlot.PropPage = null;
            this.riPlot.SampleInterval = 0.001666667f;
            this.riPlot.SampleIntervalMs = 100;
            this.riPlot.SelectedGrobId = "";
            this.riPlot.SessionId = null;
            this.riPlot.StartTime = 0F;
            this.riPlot.StoreDrawDefInIso = true;
            this.riPlot.SystemName = null;
            this.riPlot.UseScrollBars = false;
            this.riPlot.VisibleChromatogramsXml = "";
            this.riPlot.WindowMinutes = 10;
            // 
            // alarmHelp
            // 
            this.alarmHelp.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.alarmHelp.Cursor = Cursors.Hand;
            resources.ApplyResources(this.alarmHelp, "alarmHelp");
            this.alarmHelp.Name = "alarmHelp";
            this.alarmHelp.TabStop = false;
            this.alarmHelp.Click += new System.EventHandler(this.alarmHelp_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.panel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Custom7;
            this.panel3.ConsoleFontStyle = ElveZa.FontStyleType.SystemMessage;
            this.panel3.Controls.Add(this.recycleButton);
            this.panel3.Controls.Add(this.recycleValveBox);
            this.panel3.Controls.Add(this.purgeValveBox);
            this.panel3.Controls.Add(this.recycleValveLabel);
            this.panel3.Controls.Add(this.purgeValveLabel);
            this.panel3.Controls.Add(this.polarityBox);
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.labelRIUnits);
            this.panel3.Controls.Add(this.refractiveIndex);
            this.panel3.Exclusive = false;
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.ForeColor = System.Drawing.Color.Red;
            this.panel3.Name = "panel3";
            this.panel3.Offline = false;
            this.panel3.RoundedCorners = true;
            // 
            // recycleButton
            // 
            this.recycleButton.Image = ((System.Drawing.Image)(resources.GetObject("recycleButton.Image")));
            resources.ApplyResources(this.recycleButton, "recycleButton");
            this.recycleButton.Name = "recycleButton";
            // 
            // recycleValveBox
            // 
            this.recycleValveBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.recycleValveBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Custom7;
            this.recycleValveBox.ConsoleFontStyle =
            ElveZa.FontStyleType.PlotAxisLabel;
            this.recycleValveBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.recycleValveBox.DecimalPlaces = -1;
            this.recycleValveBox.Exclusive = false;
            resources.ApplyResources(this.recycleValveBox, "recycleValveBox");
            this.recycleValveBox.ForeColor = System.Drawing.Color.Silver;
            this.recycleValveBox.Name = "recycleValveBox";
            this.recycleValveBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.recycleValveBox.Offline = true;
            this.recycleValveBox.WordWrap = false;
            // 
            // purgeValveBox
            // 
            this.purgeValveBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.purgeValveBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Custom7;
            this.purgeValveBox.ConsoleFontStyle =
            ElveZa.FontStyleType.PlotAxisLabel;
            this.purgeValveBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.purgeValveBox.DecimalPlaces = -1;
            this.purgeValveBox.Exclusive = false;
            resources.ApplyResources(this.purgeValveBox, "purgeValveBox");
            this.purgeValveBox.ForeColor = System.Drawing.Color.Silver;
            this.purgeValveBox.Name = "purgeValveBox";
            this.purgeValveBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.purgeValveBox.Offline = true;
            this.purgeValveBox.WordWrap = false;
            // 
            // recycleValveLabel
            // 
            this.recycleValveLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.recycleValveLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Custom7;
            this.recycleValveLabel.ConsoleFontStyle = ElveZa.FontStyleType.PlotAxisHorizontal;
            this.recycleValveLabel.DecimalPlaces = -1;
            this.recycleValveLabel.Exclusive = false;
            resources.ApplyResources(this.recycleValveLabel, "recycleValveLabel");
            this.recycleValveLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.recycleValveLabel.Name = "recycleValveLabel";
            this.recycleValveLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.recycleValveLabel.Offline = false;
            this.recycleValveLabel.WordWrap = false;
            // 
            // purgeValveLabel
            // 
            this.purgeValveLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.purgeValveLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Custom7;
            this.purgeValveLabel.ConsoleFontStyle = ElveZa.FontStyleType.PlotAxisHorizontal;
            this.purgeValveLabel.DecimalPlaces = -1;
            this.purgeValveLabel.Exclusive = false;
            resources.ApplyResources(this.purgeValveLabel, "purgeValveLabel");
            this.purgeValveLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.purgeValveLabel.Name = "purgeValveLabel";
            this.purgeValveLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.purgeValveLabel.Offline = false;
            this.purgeValveLabel.WordWrap = false;
            // 
            // polarityBox
            // 
            this.polarityBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.polarityBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Custom7;
            this.polarityBox.ConsoleFontStyle = ElveZa.FontStyleType.Tab;
            this.polarityBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.polarityBox.DecimalPlaces = -1;
            this.polarityBox.Exclusive = false;
            resources.ApplyResources(this.polarityBox, "polarityBox");
            this.polarityBox.ForeColor = System.Drawing.Color.Silver;
            this.polarityBox.Name = "polarityBox";
            this.polarityBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.polarityBox.Offline = true;
            this.polarityBox.WordWrap = false;
            this.polarityBox.Click += new System.EventHandler(this.OnPolarity_Click);
            // 
            // W2414DetectorTopForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.alarmHelp);
            this.Controls.Add(this.riPlot);
            this.Controls.Add(this.alarmText);
            this.Controls.Add(this.stateText);
            this.Controls.Add(this.panelTemperature);
            this.Controls.Add(this.ledPanel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "W2414DetectorTopForm";
            this.Tag = "Detector";
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.RIDetectorTopForm_Deactivate);
            this.Activated += new System.EventHandler(this.RIDetectorTopForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeakDetectedLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
            this.ledPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.runLedLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTemperature)).EndInit();
            this.panelTemperature.ResumeLayout(false);           
            ((System.ComponentModel.ISupportInitialize)(this.labelExtColTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelExtColTempUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extColumnTempSetpointBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extColumnTempBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFlowCellTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFlowCellTempUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowCellTempSetpointBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowCellTempBox)).EndInit();            
            ((System.ComponentModel.ISupportInitialize)(this.temperatureLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelRIUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.refractiveIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.recycleValveBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.purgeValveBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recycleValveLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.purgeValveLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.polarityBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        private void SetLeakDetected(object sender,
            System.Windows.Forms.MouseEventArgs e)
        {

        }

        /// <summary>
        /// Polling and plot updates pause while the form is not active; Activated turns them back
        /// on.
        /// </summary>
        private void RIDetectorTopForm_Deactivate(object sender, System.EventArgs e)
        {
            this.realtimeThread.EnableUpdates = false;
            this.riPlot.EnableUpdates = false;
            F1HelpFilter.SetDefaultHelpID();
        }

        /// <summary>
        /// On first activation the plot is set up once. Later activations only reapply pressure
        /// units, which may have changed while the form was inactive.
        /// </summary>
        private void RIDetectorTopForm_Activated(object sender, System.EventArgs e)
        {
            string instrumentTypeName;

            if (!this.initialized)
            {
                // Set before the setup so the one-time plot setup is not repeated on later
                // activations.
                this.initialized = true;

                instrumentTypeName = (this.iRemoteRI != null) ?
                    this.iRemoteRI.InstrumentType : null;

                if ((Globals.s_IRemote != null) && (this.iRemoteRI != null))
                {
                    // The plot channel is named by RIName, replacing the instrument type read
                    // above.
                    instrumentTypeName = this.iRemoteRI.RIName;

                    // This form's own menus provide plot properties, save and print.
                    this.riPlot.FullMenu = false;
                    this.riPlot.Initialize(Globals.s_IRemote,
                        new string[] { instrumentTypeName },
                        Globals.PressureUnits,
                        Globals.PressureConversionFactor);
                    this.riPlot.ZoomChanged += this.riPlot_ZoomChanged;
                    // Called once by hand so FULL_VIEW and ZOOM_OUT start in the right state
                    // before any zoom event fires.
                    this.riPlot_ZoomChanged(this.riPlot, System.EventArgs.Empty);
                }
            }
            else
            {
                this.riPlot.SetPressureConversion(Globals.PressureUnits,
                    Globals.PressureConversionFactor);
            }

            this.riPlot.EnableUpdates = true;
            this.realtimeThread.EnableUpdates = true;

            // === Custom Help === 
            F1HelpFilter.SetHelpID(this, "", W2414DetectorTopForm.helpFile +
                this.helpKeyword, W2414DetectorTopForm.parentHelpFile);
        }

        /// <summary>
        /// Gathers the status for the realtime thread. It leaves statusObject null when there is no
        /// remote or the status read throws, and DisplayStatusData then only turns the LEDs off.
        /// </summary>
        private void GetStatusThread(out object statusObject)
        {
            statusObject = null;

            try
            {
                if (this.iRemoteRI != null)
                {
                    string statusXml = this.iRemoteRI.RIStatusXml;

                    // The XML is handed on before the flags are read, so if IsOnLine or a later
                    // property throws, the status is still displayed while the flags keep their
                    // previous values.
                    statusObject = statusXml;

                    isOffline = !this.iRemoteRI.IsOnLine;
                    isExclusive = this.iRemoteRI.IsExclusive;
#if !CONSOLE_RI
                    hasExternalColumnHeater = this.iRemoteRI.HasExternalColumnHeater;
#endif
                }
                else
                {
                    // With no remote the panel is treated as offline, not exclusive and without an
                    // external column heater, so the extra temperature row is hidden.
                    this.isOffline = true;
                    this.isExclusive = false;
                    hasExternalColumnHeater = false;
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Shows one status snapshot. State, function and boolean texts in the XML are compared as
        /// exact strings against the localized enumeration texts loaded above. A missing element
        /// yields a null node and throws; the catch logs it and skips the rest of this update.
        /// </summary>
        private void DisplayStatusData(object oStatusXml)
        {
            try
            {
                string sInit = Resources.GetICSEnumeration(
                    "tSystemState", "SystemStateInitializing_0");
                string sIdle = Resources.GetICSEnumeration(
                    "tSystemState", "SystemStateIdle_1");
                string sGettingReady = Resources.GetICSEnumeration(
                    "tSystemState", "SystemStateGettingReady_2");
                string sRunning = Resources.GetICSEnumeration(
                    "tSystemState", "SystemStateRunning_4");
                string sError = Resources.GetICSEnumeration(
                    "tSystemState", "SystemStateError_5");
                string sModuleError = Resources.GetString("Error_RIError");
                string sDividerString = Resources.GetString("State_Delimiter");
                string sTrue = Resources.GetICSEnumeration(
                    "gBoolean", "BooleanTrue_1C");
                string sRunningFunction = Resources.GetICSEnumeration(
                    "tFunction", "Fid_RunningFunction_1005");
                string sBoolOff = Resources.GetICSEnumeration(
                    "gBoolean", "BooleanOff_0B");


                // Refresh request and continous chart flow indicator
                base.Offline = this.isOffline;
                // Image 1 while the plot is updating, 0 while paused; the button is disabled while
                // offline.
                toolbar.SetButtonImage(
                    ConsoleToolBar.ToolButton.PlotRealtimeUpdate,
                    ((this.riPlot.EnableUpdates) ? 1 : 0));
                toolbar.EnableButton(
                    ConsoleToolBar.ToolButton.PlotRealtimeUpdate,
                    (!base.Offline));

                // Add check so that flow does not remain higlighted
                // when the instrument goes offline.
                // Flow buffon updates coem from SystemController in
                // the Globals class.
                try
                {
                    // The flow button follows system flow even when this detector's status cannot
                    // be read; a failure here must not stop the rest of the update.
                    bool haveSystemFlow = Globals.HasSystemFlow;
                    toolbar.EnableButton(
                        ConsoleToolBar.ToolButton.StopFlow,
                        haveSystemFlow);
                }
                catch
                {
                }

                string sStatusXml = null;
                XmlDocument doc = null;
                XmlNode rootNode = null;
                string isExclusiveString = "";

                // A null status changes only the LEDs; labels keep the last texts they showed.
                if (oStatusXml != null)
                {
                    sStatusXml = (string)oStatusXml;

                    doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(sStatusXml);
                    rootNode = doc.DocumentElement;

                    isExclusiveString = rootNode["IsExclusive"].InnerText;


                    string state = rootNode["State"].InnerText;
                    string function = rootNode["Function"].InnerText;
                    string enumFunction = rootNode["FunctionTextID"].InnerText;

                    // IsExclusive arrives as the localized "true" text, not as a parsed boolean.
                    bool bExcl = (isExclusiveString == sTrue);
                    
                    this.toolbar.SetOffline("RI",
                        this.isOffline, bExcl);

                    // Exclusive is updated only while online, so going offline keeps the last
                    // exclusive look.
                    if (!this.isOffline)
                        this.Exclusive = bExcl;

                    bool bTemp;

                    this.isPurgeActive = rootNode["PurgeValveState"].InnerText ==
                        Resources.GetICSEnumeration(
                        "tPurgeValveState", "PurgeValveState_2");
                    this.isRecycleActive = rootNode["RecycleValveState"].InnerText ==
                        Resources.GetICSEnumeration(
                        "tRecycleValveState", "RecycleValveState_1");

                    // The recycle button is visible only while the recycle valve reports the
                    // RecycleValveState_1 text.
                    this.recycleButton.Visible = this.isRecycleActive;

                    this.polarityBox.Text = rootNode["Polarity"].InnerText;
                    this.purgeValveBox.Text = rootNode["PurgeValveState"].InnerText;
                    this.recycleValveBox.Text = rootNode["RecycleValveState"].InnerText;
                    this.SetRILeds(this, doc, this.powerLed, this.runLed);

                    // This reads the flag left by the previous poll, so the signal lags one poll
                    // behind the state. If poll n reports initializing, poll n+1 hides the signal.
                    // If poll m is the first idle one, it still hides the signal, and poll m+1
                    // shows it again.
                    bTemp = (this.isInitializing == false);
                    this.refractiveIndex.Visible = bTemp;
                    this.labelRIUnits.Visible = bTemp;
               
                    this.refractiveIndex.ConsoleFontStyle =
                        ElveZa.FontStyleType.RightHeader;
                    this.refractiveIndex.Text = rootNode["RIUSignal"].InnerText;
                    
                    bool isFlowCellTempEnable = false;
                    // bool.TryParse leaves the flag false for any text other than "True" or
                    // "False" (any case). The setpoint box then shows the localized off text
                    // instead of a value.
                    bool.TryParse(rootNode["FlowCellTempEnable"].InnerText,
                        out isFlowCellTempEnable);

                    if (isFlowCellTempEnable)
                        this.flowCellTempSetpointBox.Text =
                           rootNode["FlowCellTempSetpoint"].InnerText;
                    else
                        this.flowCellTempSetpointBox.Text = sBoolOff;

                    this.flowCellTempBox.Text =
                       rootNode["FlowCellTempCurrent"].InnerText;

                    // The heater flag comes from the last GetStatusThread call, not from this XML.
                    // The ExtColumn elements are read only when it is set, so status without them
                    // is accepted otherwise.
                    SetExtColumnTemperaureVisibility(hasExternalColumnHeater);

                    if(hasExternalColumnHeater)
                    {
                        bool isExtColumnTempEnable = false;
                        bool.TryParse(rootNode["ExtColumnTempEnable"].InnerText,
                            out isExtColumnTempEnable);

                        if (isExtColumnTempEnable)
                            this.extColumnTempSetpointBox.Text =
                                rootNode["ExtColumnTempSetpoint"].InnerText;
                        else
                            this.extColumnTempSetpointBox.Text = sBoolOff;

                        this.extColumnTempBox.Text =
                            rootNode["ExtColumnTempCurrent"].InnerText;
                    }

                    // Cleared here and set again only in the initializing branch below, so the
                    // flag always describes the poll just shown.
                    this.isInitializing = false;

                    // Both texts are cleared on every poll so an alarm does not outlive the error
                    // state.
                    this.stateText.TruncatedText = "";
                    this.alarmText.TruncatedText = "";
                    if (state == sError)
                    {
                        XmlNode rnode = rootNode["LedAlarm"];
                        // An error with empty alarm text falls back to the generic module error
                        // and hides the help icon, because there is no alarm page to open.
                        if (rnode["Text"].InnerText != "")
                        {
                            this.alarmText.TruncatedText = rnode["Text"].InnerText;
                            // Convert.ToInt16 throws on non-numeric IDs or values outside
                            // -32768..32767; the catch then skips the remaining display for this
                            // poll.
                            this.alarmID = Convert.ToInt16(rnode["ID"].InnerText);
                            this.alarmHelp.Visible = true;
                        }
                        else
                        {
                            this.alarmText.TruncatedText = sModuleError;
                            this.alarmHelp.Visible = false;
                        }

                        this.stateText.TruncatedText = state;
                    }
                    else if (state == sGettingReady)
                    {
                        // Shows, for example, "<state><delimiter><function text>" using the
                        // localized State_Delimiter.
                        this.stateText.TruncatedText = state +
                            sDividerString + enumFunction;
                        this.alarmText.TruncatedText = "";
                        this.alarmHelp.Visible = false;
                    }
                    else if (state == sRunning)
                    {
                        // The generic running function shows only the state. Any other function is
                        // shown by itself, with the enumerated text appended only when it differs.
                        if (function == sRunningFunction)
                        {
                            this.stateText.TruncatedText = state;
                        }
                        else
                        {
                            if (function == enumFunction)
                                this.stateText.TruncatedText = function;
                            else
                                this.stateText.TruncatedText =
                                    function + sDividerString + enumFunction;
                        }
                        this.alarmText.TruncatedText = "";
                        this.alarmHelp.Visible = false;
                    }
                    else if (state == sInit)
                    {
                        this.stateText.TruncatedText = enumFunction;
                        this.alarmText.TruncatedText = "";
                        this.alarmHelp.Visible = false;
                        // Picked up by the visibility check on the next poll.
                        this.isInitializing = true;
                    }
                    else if (state == sIdle)
                    {
                        this.stateText.TruncatedText = enumFunction;
                        this.alarmText.TruncatedText = "";
                        this.alarmHelp.Visible = false;
                    }
                    else
                    {
                        this.stateText.TruncatedText = state;
                        this.alarmText.TruncatedText = "";
                        this.alarmHelp.Visible = false;
                    }
                }
                else
                {
                    this.SetRILeds(this, null, this.powerLed, this.runLed);
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }


        private void OnHelpAbout(object sender, System.EventArgs e)
        {
            AboutForm aboutForm = new AboutForm();
            aboutForm.ShowDialog();
        }

        private void statusLed_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Menu Update handlers set Enabled or Visible each time the command is refreshed, from the
        /// remote's current flags.
        /// </summary>
        private void MenuItemConfig(object sender, EventArgs e)
        {
            ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled =
                iRemoteRI.IsOnLine && (!this.iRemoteRI.IsExclusive);
        }

        private void MenuItemNotExclusive(object sender, EventArgs e)
        {
            ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled =
                !this.iRemoteRI.IsExclusive;
        }

        private void MenuItemAvailable(object sender, EventArgs e)
        {
            ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled =
                this.iRemoteRI.IsAvailable &&
                this.iRemoteRI.IsIdle;
        }

        /// <summary>
        /// Purge is also allowed while purging, so an active purge can be reopened from the menu.
        /// </summary>
        private void PurgeMenuItemAvailable(object sender, EventArgs e)
        {
            if (this.iRemoteRI != null)
                ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled =
                    this.iRemoteRI.IsAvailable &&
                    (this.iRemoteRI.IsIdle || this.iRemoteRI.IsPurging);
            else
                ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = false;
        }

        /// <summary>
        /// Module information is available only while the detector is online; with no remote it
        /// stays disabled.
        /// </summary>
        private void MenuItemOnlineOffline(object sender, EventArgs e)
        {
            if (this.iRemoteRI != null)
                ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled =
                    this.iRemoteRI.IsOnLine;
            else
                ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = false;
        }


        /// <summary>
        /// BLANK entries are spacers with no delegate. The toolbar is stretched to the form height,
        /// and only AUTO_ZERO gets a tooltip.
        /// </summary>
        private ConsoleToolBar AddToolbar(Form f)
        {
            Size formsize = new Size(this.Size.Width, this.Size.Height);

            ConsoleToolBar tb = new ConsoleToolBar(formsize, new ConsoleToolBar.ToolButton[] {
                    ConsoleToolBar.ToolButton.StopFlow,
                    ConsoleToolBar.ToolButton.Separator,
                    ConsoleToolBar.ToolButton.AutoZero,
                    ConsoleToolBar.ToolButton.Separator,
                    ConsoleToolBar.ToolButton.ReturnHome,                    
                    ConsoleToolBar.ToolButton.Separator,
                    ConsoleToolBar.ToolButton.PlotRealtimeUpdate,
                    ConsoleToolBar.ToolButton.PlotFullView,    
                    ConsoleToolBar.ToolButton.PlotZoomOut,
            });

            tb.Size = new Size(tb.Width, this.Height);
            f.Controls.Add(tb);

            tb.SetButtonDelegate(
                ConsoleToolBar.ToolButton.StopFlow,
                new ConsoleToolBar.ToolButtonDelegate(Globals.StopFlow_click));

            tb.SetButtonDelegate(
                ConsoleToolBar.ToolButton.ReturnHome,
                new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));


            tb.SetButtonDelegate(
                ConsoleToolBar.ToolButton.PlotRealtimeUpdate,
                new ConsoleToolBar.ToolButtonDelegate(
                    this.realtimeUpdate_Click));
            tb.SetButtonDelegate(
                ConsoleToolBar.ToolButton.PlotFullView,
                new ConsoleToolBar.ToolButtonDelegate(this.fullView_Click));
            tb.SetButtonDelegate(
                ConsoleToolBar.ToolButton.PlotZoomOut,
                new ConsoleToolBar.ToolButtonDelegate(this.zoomOut_Click));

            tb.SetButtonDelegate(
                ConsoleToolBar.ToolButton.AutoZero, new
                ConsoleToolBar.ToolButtonDelegate(this.OnAutoZero));
            tb.SetButtonTooltip(
                ConsoleToolBar.ToolButton.AutoZero,
                Resources.GetString("ToolBar_AutoZeroTooltip"));

            return tb;
        }

        /// <summary>
        /// Function to add menus to the top-level menu.
        /// </summary>
        /// <returns>The created menu control.</returns>
        public override Crownwood.DotNetMagic.Menus.MenuControl AddMenu(Form f)
        {
            Crownwood.DotNetMagic.Menus.MenuControl topMenu =
                Globals.CreateMenu();

            topMenu.BackColor = f.BackColor;

            // Control menu
            Crownwood.DotNetMagic.Menus.MenuCommand ControlMenu =
                new Crownwood.DotNetMagic.Menus.MenuCommand(
                Resources.GetString("Menu_Control"));
            Crownwood.DotNetMagic.Menus.MenuCommand autoZeroControl =
                new Crownwood.DotNetMagic.Menus.MenuCommand(
                Resources.GetString("RIControlPanel_AutoZero"),
                new System.EventHandler(this.OnAutozero_Click));
            Crownwood.DotNetMagic.Menus.MenuCommand purgeControl =
                new Crownwood.DotNetMagic.Menus.MenuCommand(
                Resources.GetString("Menu_Purge"),
                new EventHandler(this.OnPurge_Click));
            Crownwood.DotNetMagic.Menus.MenuCommand recycleControl =
                new Crownwood.DotNetMagic.Menus.MenuCommand(
                Resources.GetString("Menu_Recycle"),
                new EventHandler(this.OnRecycle_Click));
            Crownwood.DotNetMagic.Menus.MenuCommand ResetRi =
                new Crownwood.DotNetMagic.Menus.MenuCommand(
                Resources.GetString("Menu_ResetRI"),
                new EventHandler(this.OnReset_Click));
            topMenu.MenuCommands.Add(ControlMenu);
            ControlMenu.MenuCommands.AddRange(
                new Crownwood.DotNetMagic.Menus.MenuCommand[] {
                    autoZeroControl, purgeControl, recycleControl, 
                    new Crownwood.DotNetMagic.Menus.MenuCommand("-"), 
                    ResetRi});

            // Control Menu items
            autoZeroControl.Update +=
                new EventHandler(this.MenuItemAvailable);
            // Purge uses its own rule so it stays enabled during a purge.
            purgeControl.Update +=
                new EventHandler(this.PurgeMenuItemAvailable);
            recycleControl.Update +=
                new EventHandler(this.MenuItemAvailable);
            // Reset is blocked only while exclusive, not while busy.
            ResetRi.Update +=
                new EventHandler(this.MenuItemNotExclusive);

            // Configure
            Crownwood.DotNetMagic.Menus.MenuCommand Configure =
                new Crownwood.DotNetMagic.Menus.MenuCommand(
                Resources.GetString("Menu_Configure"));
            topMenu.MenuCommands.Add(Configure);

            Crownwood.DotNetMagic.Menus.MenuCommand configureMenu;
            if (f.Name == "W2414DetectorTopForm")
            {
                Configure.MenuCommands.AddRange(
                new Crownwood.DotNetMagic.Menus.MenuCommand[] {
                    configureMenu = new Crownwood.DotNetMagic.Menus.MenuCommand(
                    Resources.GetString("Menu_ViewModuleInformation"),
                    new System.EventHandler(this.OnMenuShowInfo)),
                    new Crownwood.DotNetMagic.Menus.MenuCommand(
                    Resources.GetString("Menu_PlotProperties"),
                    new System.EventHandler(this.PlotPropertiesMenu_Click))
                });
            }
            else
            {
                Configure.MenuCommands.AddRange(
                new Crownwood.DotNetMagic.Menus.MenuCommand[] {
                    configureMenu = new Crownwood.DotNetMagic.Menus.MenuCommand(
                    Resources.GetString("Menu_ViewModuleInformation"),
                    new System.EventHandler(this.OnMenuShowInfo))
                });
            }

            // Configure menu items
            configureMenu.Update += new EventHandler(
                this.MenuItemOnlineOffline);

            // Maintain
            Crownwood.DotNetMagic.Menus.MenuCommand maintainMenu =
                new Crownwood.DotNetMagic.Menus.MenuCommand(
                Resources.GetString("Menu_Maintain"));
            Crownwood.DotNetMagic.Menus.MenuCommand createLogEntryMenu =
                new Crownwood.DotNetMagic.Menus.MenuCommand(
                Resources.GetString("Menu_CreateLogEntry"),
                new EventHandler(this.OnAddLogEntry));
            topMenu.MenuCommands.Add(maintainMenu);
            maintainMenu.MenuCommands.AddRange(
                new Crownwood.DotNetMagic.Menus.MenuCommand[] {
                    createLogEntryMenu
                });


            // Troubleshoot
            Crownwood.DotNetMagic.Menus.MenuCommand Troubleshoot =
                new Crownwood.DotNetMagic.Menus.MenuCommand(
                Resources.GetString("Menu_Troubleshoot"));
            Crownwood.DotNetMagic.Menus.MenuCommand autoZeroOffsetMenu =
                new Crownwood.DotNetMagic.Menus.MenuCommand(
                Resources.GetString("Menu_AutoZeroOffset"));
            Crownwood.DotNetMagic.Menus.MenuCommand optimizeLampMenu =
                new Crownwood.DotNetMagic.Menus.MenuCommand(
                Resources.GetString("Menu_OptimizeLamp"));
            Crownwood.DotNetMagic.Menus.MenuCommand rearPanelMenu =
                new Crownwood.DotNetMagic.Menus.MenuCommand(
                Resources.GetString("Menu_RearPanel"));
            Crownwood.DotNetMagic.Menus.MenuCommand noiseAndDriftMenu =
                new Crownwood.DotNetMagic.Menus.MenuCommand(
                Resources.GetString("Menu_NoiseAndDrift"));
            Crownwood.DotNetMagic.Menus.MenuCommand lampOpticsAdjustMenu =
                new Crownwood.DotNetMagic.Menus.MenuCommand(
                Resources.GetString("Menu_LampOpticsAdjust"));

            Crownwood.DotNetMagic.Menus.MenuCommand savePlotMenu =
                new Crownwood.DotNetMagic.Menus.MenuCommand(
                Resources.GetString("Menu_SavePlotFile"),
                new EventHandler(this.SavePlotFileMenu_Click));
            Crownwood.DotNetMagic.Menus.MenuCommand resetNVRamMenu =
                new Crownwood.DotNetMagic.Menus.MenuCommand(
                Resources.GetString("Menu_ResetNVRam"),
                new EventHandler(this.troubleshootResetNVRam_Click));

            topMenu.MenuCommands.Add(Troubleshoot);

            if (f.Name == "W2414DetectorTopForm")
            {
                Troubleshoot.MenuCommands.AddRange(
                    new Crownwood.DotNetMagic.Menus.MenuCommand[] {
                     rearPanelMenu, 
                     autoZeroOffsetMenu, 
                     optimizeLampMenu,
                     noiseAndDriftMenu, lampOpticsAdjustMenu,
                     resetNVRamMenu,  
                     new Crownwood.DotNetMagic.Menus.MenuCommand("-"),
                     savePlotMenu,
                     new Crownwood.DotNetMagic.Menus.MenuCommand(
                         Resources.GetString("Menu_PrintPlot"),
                         new System.EventHandler(print_Click)),
                     new Crownwood.DotNetMagic.Menus.MenuCommand("-"),
                 });
            }
            else
            {
                Troubleshoot.MenuCommands.AddRange(
                   new Crownwood.DotNetMagic.Menus.MenuCommand[] {
                    rearPanelMenu, 
                    autoZeroOffsetMenu, 
                    optimizeLampMenu,
                    noiseAndDriftMenu,
                    lampOpticsAdjustMenu,
                    new Crownwood.DotNetMagic.Menus.MenuCommand("-"),
                 });
            }

            autoZeroOffsetMenu.Click += new EventHandler(this.OnEnergiesAndOffsets);
            optimizeLampMenu.Click += new EventHandler(this.OnOptimizeLamp_Click);
            rearPanelMenu.Click += new EventHandler(this.OnRearPanel);
            noiseAndDriftMenu.Click += new EventHandler(this.OnNoiseAndDrift);
            noiseAndDriftMenu.Update += new EventHandler(this.MenuItemAvailable);
            lampOpticsAdjustMenu.Click += new EventHandler(this.OnAdjustLampOptics);
            lampOpticsAdjustMenu.Update += new EventHandler(this.MenuItemAvailable);
            // Both Update handlers run, so the item is shown only in service mode and enabled only
            // when available and idle.
            lampOpticsAdjustMenu.Update += new EventHandler(this.serviceModeOnly_Visible);

            autoZeroOffsetMenu.Update +=
                new EventHandler(this.MenuItemAvailable);
            optimizeLampMenu.Update +=
                new EventHandler(this.MenuItemAvailable);
            rearPanelMenu.Update +=
                new EventHandler(this.MenuItemAvailable);
            // Same pair as lamp optics: service mode only, and available and idle.
            resetNVRamMenu.Update +=
               new EventHandler(this.serviceModeOnly_Visible);
            resetNVRamMenu.Update +=
                new EventHandler(this.MenuItemAvailable);
            
            // Service items are appended after the trailing separator.
            Globals.AddServiceMenuItems(Troubleshoot);

            Globals.AddHelpMenu(topMenu);
            f.Controls.Add(topMenu);
            return topMenu;
        }

        private void OnOptimizeLamp_Click(object sender, System.EventArgs e)
        {
            OptimizeLamp opt = new OptimizeLamp(this.iRemoteRI);
            opt.ShowDialog();
        }


        private void configure_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reads polarity straight from the instrument instead of the last poll, so the request is
        /// based on the current state. Any text other than the negative enumeration counts as
        /// positive.
        /// </summary>
        protected void SetPolarity()
        {
            try
            {
                if (this.iRemoteRI != null)
                {
                    string sStatusXml = this.iRemoteRI.RIStatusXml;
                    
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(sStatusXml);
                    XmlNode rootNode = doc.DocumentElement;

                    // An unexpected polarity text is treated as positive.
                    bool isPositive =
                        rootNode["Polarity"].InnerText !=
                        Resources.GetICSEnumeration(
                        "tPolarity", "NegativePolarity_0");

                    RIGlobals.SetPolarity(this.iRemoteRI, isPositive);
                    
                    F1HelpFilter.SetHelpID(this, "", W2414DetectorTopForm.helpFile +
                        this.helpKeyword, W2414DetectorTopForm.parentHelpFile);
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }


        protected void OnReset_Click(object sender, EventArgs e)
        {      
            this.iRemoteRI.ResetRI();          
        }

        /// <summary>
        /// A null or empty config leaves all four fields blank. The serial number is written back
        /// only when the dialog returns OK.
        /// </summary>
        protected void OnMenuShowInfo(object sender, EventArgs e)
        {
            string serialNumber = "";
            string fwVer = "";
            string chksumVer = "";
            string icsVer = "";

            string sConfigXml = this.iRemoteRI.RIConfig;
            if (sConfigXml != null && sConfigXml != "")
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(sConfigXml);
                XmlNode rootNode = doc.DocumentElement;

                serialNumber = rootNode["SerialNumber"].InnerText;
                fwVer = rootNode["FirmwareVersion"].InnerText;
                chksumVer = rootNode["Checksum"].InnerText;
                icsVer = rootNode["IcsVersion"].InnerText;
            }

            ModuleInformation moduleInform = new ModuleInformation(serialNumber, fwVer,
                chksumVer, icsVer);
            moduleInform.Text =
                Resources.GetString("ModuleInfo_Caption");
            if (moduleInform.ShowDialog() == DialogResult.OK)
            {
                this.iRemoteRI.SetSerialNumber(
                    moduleInform.NewSerialNumber);
            }
        }

        protected void OnAddLogEntry(object sender, EventArgs e)
        {
            AddLogEntry logEntry = new AddLogEntry();
            logEntry.SelectedInstrument = this.iRemoteRI.Name;
            logEntry.ShowDialog();
        }

        protected void OnEnergiesAndOffsets(object sender, EventArgs e)
        {
            RIAutoZeroOffset energiesDlg = new RIAutoZeroOffset(this.iRemoteRI);          
            energiesDlg.ShowDialog();
        }

        protected void OnRearPanel(object sender, EventArgs e)
        {
            W2414RearPanel rearPanelDlg = new W2414RearPanel(this.iRemoteRI);
            rearPanelDlg.ShowDialog();
        }

        protected void OnNoiseAndDrift(object sender, EventArgs e)
        {
            RIAnalogNoiseAndDrift analogNoiseAndDriftDlg =
                new RIAnalogNoiseAndDrift(this.iRemoteRI);
            analogNoiseAndDriftDlg.ShowDialog();
        }

        protected void OnAdjustLampOptics(object sender, EventArgs e)
        {
            LampOpticsAdjustForm lampOpticsAdjust =
                new LampOpticsAdjustForm(this.iRemoteRI);
            lampOpticsAdjust.ShowDialog();
        }

        private void realtimeUpdate_Click(object sender, EventArgs e)
        {
            // The toolbar image reflects this change on the next status display.
            bool show = this.riPlot.EnableUpdates;
            this.riPlot.EnableUpdates = !show;
        }

        private void fullView_Click(object sender, EventArgs e)
        {
            this.riPlot.ResetFullView();
        }

        private void zoomOut_Click(object sender, EventArgs e)
        {
            this.riPlot.PopZoom();
        }

        private void troubleshootCalLeakDetector_Update(object sender, EventArgs e)
        {
            if (Globals.isServiceMode)
                MenuItemAvailable(sender, e);
            else
                ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = false;
        }

        private void print_Click(object sender, EventArgs e)
        {
            this.riPlot.Print(Resources.GetString("PrintPlot_Title"));
        }

        /// <summary>
        /// Full view and zoom out are enabled only while at least one zoom level is stacked
        /// (ZoomDepth &gt; 0).
        /// </summary>
        private void riPlot_ZoomChanged(object sender, EventArgs e)
        {
            this.toolbar.EnableButton(ConsoleToolBar.ToolButton.PlotFullView,
                (this.riPlot.ZoomDepth > 0));
            this.toolbar.EnableButton(ConsoleToolBar.ToolButton.PlotZoomOut,
                (this.riPlot.ZoomDepth > 0));
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pumpDoc"></param>
        /// <param name="power"></param>
        /// <param name="lamp"></param>
        internal void SetRILeds(ConsoleForm f, XmlDocument pumpDoc,
            ConsoleStatusLED power, ConsoleStatusLED lamp)
        {
            if (pumpDoc == null)
            {
                power.Mode = LED.Mode.Off;
                lamp.Mode = LED.Mode.Off;
            }
            else
            {

                XmlNode rootNode = pumpDoc.DocumentElement;

                // f.Offline has just been set from the last poll in DisplayStatusData, so this
                // reflects the current link state.
                power.Mode = f.Offline ? LED.Mode.Off : LED.Mode.Green;
                lamp.Mode = this.statusLEDResource.StringToMode(rootNode["LedState"].InnerText);

            }
        }


        /// <summary>
        /// Switches F1 to the NVRAM topic while the warning is open and restores the summary topic
        /// afterwards, whichever answer is given. The reset and the power-cycle notice happen only
        /// on Yes.
        /// </summary>
        protected void troubleshootResetNVRam_Click(object sender, EventArgs e)
        {
            if (this.iRemoteRI != null)
            {
                F1HelpFilter.SetHelpID(this, "",
                    identityInfo.HelpKeyword("reset_nvram"),
                    identityInfo.HelpFile + ".chm");

                string sWarningMessage = Resources.GetString("ResetNVRam_Warning");

                if (AcquityMessageBox.Show(2,
                    sWarningMessage, Resources.GetString("ResetNVRam_Caption"),
                    MessageBoxButtons.YesNo,
                    AcquityMessageBox.MessageType.Warning) == DialogResult.Yes)
                {
                    this.iRemoteRI.ResetNVRam();

                    string sText = Resources.GetString("ResetNVRam_CyclePower");

                    AcquityMessageBox.Show(sText,
                        Resources.GetString("ResetNVRam_Caption"),
                        MessageBoxButtons.OK,
                        AcquityMessageBox.MessageType.Info);
                }

                F1HelpFilter.SetHelpID(this, "", W2414DetectorTopForm.helpFile +
                    this.helpKeyword, W2414DetectorTopForm.parentHelpFile);
            }
        }

        private void serviceModeOnly_Visible(object sender, EventArgs e)
        {
            ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Visible =
                Globals.isServiceMode;
        }

        public void OnAutoZero(object sender, System.EventArgs e)
        {
            RIGlobals.AutoZero(this.iRemoteRI);
        }

        private void OnAutozero_Click(object sender, EventArgs e)
        {
            RIGlobals.AutoZero(this.iRemoteRI);
        }

        private void OnPurge_Click(object sender, EventArgs e)
        {
            SetPurge();
        }

        private void OnRecycle_Click(object sender, EventArgs e)
        {
            SetRecycle();
        }

        /// <summary>
        /// Opens the help page for the last alarm shown. -1 means no alarm ID has been read since
        /// the form was created.
        /// </summary>
        private void alarmHelp_Click(object sender, EventArgs e)
        {
            if (this.alarmID == -1)
                return;

            string helpFile;
            // IDs below 3000 resolve in the module's help sub-file, and 3000 and above in the main
            // help file. For example, ID 42 opens HelpSubFileAlarmPage + "/Alarm_Help_42.htm".
            if (this.alarmID < 3000)
            {
                helpFile = identityInfo.HelpSubFileAlarmPage +
                    "/Alarm_Help_" +
                    Convert.ToString(alarmID) + ".htm";

                F1HelpFilter.SetHelpID(this, W2414DetectorTopForm.helpFile,
                    helpFile, W2414DetectorTopForm.parentHelpFile);                    
            }
            else
            {
                helpFile = identityInfo.HelpFileAlarmPage +
                    "/Alarm_Help_" +
                    Convert.ToString(alarmID) + ".htm";
                
                F1HelpFilter.SetHelpID(this, "", helpFile,
                    W2414DetectorTopForm.parentHelpFile);
            }

            // After the alarm page is shown, the summary-page help ID is restored so F1 returns to
            // the normal topic.
            F1HelpFilter.ShowContextHelp();
            F1HelpFilter.SetHelpID(this, W2414DetectorTopForm.helpFile,
                this.helpKeyword, W2414DetectorTopForm.parentHelpFile);
        }

        /// <summary>
        /// Opens the purge dialog modally, then restores the summary help topic the dialog may have
        /// changed.
        /// </summary>
        public void SetPurge()
        {
            try
            {
                if (this.iRemoteRI != null)
                {
                    RIPurgeForm purgeForm =
                        new RIPurgeForm(this.iRemoteRI);
                    purgeForm.ShowDialog();

                    F1HelpFilter.SetHelpID(this, "", W2414DetectorTopForm.helpFile +
                        this.helpKeyword, W2414DetectorTopForm.parentHelpFile);
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Reads the valve state from the instrument at click time. isRecycle is true only for the
        /// RecycleValveState_1 text.
        /// </summary>
        public void SetRecycle()
        {
            try
            {
                if (this.iRemoteRI != null)
                {
                    string sStatusXml = this.iRemoteRI.RIStatusXml;

                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(sStatusXml);
                    XmlNode rootNode = doc.DocumentElement;

                    string state = rootNode["RecycleValveState"].InnerText;
                    bool isRecycle =
                        state == Resources.GetICSEnumeration(
                        "tRecycleValveState", "RecycleValveState_1");

                    RIGlobals.SetRecycle(this.iRemoteRI, isRecycle);
                   
                    F1HelpFilter.SetHelpID(this, "", W2414DetectorTopForm.helpFile +
                        this.helpKeyword, W2414DetectorTopForm.parentHelpFile);
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// The current box text is passed on and may be the localized off text rather than a
        /// number.
        /// </summary>
        private void flowCellTempSetpointBox_Click(object sender, EventArgs e)
        {
            RIGlobals.ShowSetFlowCellTemp(iRemoteRI,
                this.flowCellTempSetpointBox.Text);
        }

        private void OnPolarity_Click(object sender, EventArgs e)
        {
            SetPolarity();
        }

        /// <summary>
        /// All four external column controls are shown or hidden together.
        /// </summary>
        private void SetExtColumnTemperaureVisibility(bool visibility)
        {
            this.labelExtColTemp.Visible = visibility;
            this.extColumnTempBox.Visible = visibility;
            this.extColumnTempSetpointBox.Visible = visibility;
            this.labelExtColTempUnits.Visible = visibility; 
        }

        private void extColumnTempSetpointBox_Click(object sender, EventArgs e)
        {
#if !CONSOLE_RI
            W2414Globals.ShowSetExtColumnTemp(iRemoteRI,
                    this.extColumnTempSetpointBox.Text);
#endif
        }

        /// <summary>
        /// F1 points to the plot properties topic while the dialog is open, then goes back to the
        /// summary topic.
        /// </summary>
        private void PlotPropertiesMenu_Click(object sender, EventArgs e)
        {
            try
            {
                F1HelpFilter.SetHelpID(this, "", identityInfo.HelpKeyword("plot_properties"));
                this.riPlot.MenuClickPlotProperties(sender, e);

                F1HelpFilter.SetHelpID(this, "", W2414DetectorTopForm.helpFile +
                    this.helpKeyword, W2414DetectorTopForm.parentHelpFile);
            }
            catch(Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// F1 points to the save plot topic while the dialog is open, then goes back to the summary
        /// topic.
        /// </summary>
        private void SavePlotFileMenu_Click(object sender, EventArgs e)
        {
            try
            {
                F1HelpFilter.SetHelpID(this, "", identityInfo.HelpKeyword("save_plot"));
                this.riPlot.MenuClickSaveAs(sender, e);

                F1HelpFilter.SetHelpID(this, "", W2414DetectorTopForm.helpFile +
                    this.helpKeyword, W2414DetectorTopForm.parentHelpFile);
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }
    }
}
