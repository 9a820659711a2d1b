/*
 * Shows the live status of one remote SFC manager in a borderless window: LEDs, system state and
 * alarm text, pressure, inlet pressure, temperature and CO2 readbacks, and a status plot. The
 * constructor that takes the remote interface builds the controls and hooks two events on a
 * RealtimeThread. GetStatusThread fetches the status XML string, and DisplayStatusData parses it
 * and refreshes every field and LED. Activated and Deactivate switch plot and thread updates on
 * and off, and the first activation also initializes the plot. The menu and toolbar built in that
 * constructor send reset, NVRAM reset, serial number, pressure setpoint and health test requests
 * to the same remote interface, and Dispose stops updates and removes the thread handlers.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Menus;
using System.Xml;
namespace ElveZa
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SFCManagerTopForm : ConsoleForm
    {
        ConsoleLabel label1;

        ConsoleLabel LeakDetectedLabel;

        /// <summary> 
        /// Required designer variable.
        /// </summary>

        private System.ComponentModel.IContainer components = null;

        // Each window created gets at least these variables
        // Pointers to remote object

        private ElveZa.Remote.IRemoteSFC iRemoteSFC;
        private bool initialized = false;

        // Standard menu and toolbar
        public ConsoleToolBar toolbar;

        // Realtime update thread and toolbar
        RealtimeThread realtimeThread;

        ConsolePanel conditionsPanel;
        ConsoleLabel conditonsLabel;

        private Crownwood.DotNetMagic.Menus.MenuControl topMenu;

        private StatusPlot cmPlot;

        private ConsoleStatusLED statusLEDResource;

        internal ConsoleStatusLED powerLed;
        private ConsoleLabel power;
        private ConsoleLabel cmState;
        private ConsolePanel ledPanel;
        // Identification information for the instrument's SFC Manager
        private IdentityInfo identityInfo = Identity.Info();


        private ConsoleLabel alarmText;

        internal ConsoleStatusLED statusLed;
        private ConsoleLabel stateText;

        /// <summary>
        /// Defines the help file to use with this instrument window.
        /// </summary>
        private static string helpFile = "";
        private string helpKeyword = "Troubleshoot_CCMan/CCManager_troubleshooting.htm";
        private System.Windows.Forms.PictureBox alarmHelp;
        private ConsoleLabel tempLabel;
        private ConsoleLabel tempRead;
        private ConsoleLabel degreeLabel;
        private ConsoleLabel pressureLabel;
        private ConsoleLabel pressureUnitsLabel;
        private ConsoleLabel pressureRead;
        private ConsoleLabel co2Read;
        private ConsoleLabel co2Label;
        private ConsoleLabel ambientCO2Read;
        private ConsoleLabel ambientCO2Label;
        private ConsoleLabel inletPressureUnitsLabel;
        private ConsoleLabel pressureSet;
        private ConsoleLabel inletUnitsLabel;
        private ConsoleLabel inletPressureRead;
        private ConsoleLabel co2InletLabel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolTip toolTip1;

        private int alarmID = -1;
        private string lastMaxPressure;

        /// <summary>
        /// Builds only the designer controls and then loads the PlotControl assembly by name,
        /// invoking its static, parameterless DemandLoad through reflection. This path creates no
        /// remote link, realtime thread, menu or toolbar, so the handlers that null-check
        /// realtimeThread or iRemoteSFC are the ones that can run for a form built this way. Any
        /// exception, including a failed Assembly.Load, is written to the trace log and
        /// construction carries on.
        /// </summary>
        public SFCManagerTopForm()
        {
            try
            {
                InitializeComponent();
                // Without this reference to the (otherwise unused) PlotControl
                // assembly, the linker doesn't load the PlotControl dll and su
                // pplied Xml settings causes a crash.
                AssemblyName assmNm = new AssemblyName();
                assmNm.Name = "ElveZa.PlotControl";
                Assembly assm = Assembly.Load(assmNm);
                if (assm != null)
                {
                    // The type is looked up by the bare name "PlotControl", so a match is only
                    // found for a type declared outside any namespace. Each null check skips the
                    // remaining steps quietly when the type or method is absent.
                    Type type = assm.GetType("PlotControl");
                    if (type != null)
                    {
                        MethodInfo mi = type.GetMethod("DemandLoad");
                        if (mi != null)
                        {
                            mi.Invoke(null, null);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        // The IRemote object is required for the form to work
        public SFCManagerTopForm(ElveZa.Remote.IRemoteSFC iRemote)
        {
            // Order matters in this constructor. InitializeComponent must run before AddMenu
            // because the menu binds cmPlot's own handlers. AddToolbar must run before any status
            // tick or zoom event, because both use toolbar.
            try
            {
                long ticks = System.DateTime.Now.Ticks;

                // Needed before the first SetLeds call that receives a document, since only this
                // object's StringToMode turns the LedState text into an LED mode.
                statusLEDResource = new ConsoleStatusLED();
                // helpFile is static, so every instance shares the value set by the most recently
                // constructed form.
                helpFile = identityInfo.HelpSubFile + ".chm::";
                this.InitializeComponent();

                this.iRemoteSFC = iRemote;

                // Configure the threads that refresh display data, status data, and do polling for unsolicited
                // status transitions
                realtimeThread = new RealtimeThread(this);
                // The thread raises RealTimeThreadEvent to get a status object and
                // DisplayStatusDataEvent to show it. GetStatusThread's output is therefore the
                // input of DisplayStatusData.
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);

                // Create all the "standard stuff;" menubar and toolbar
                topMenu = AddMenu(this);
                toolbar = AddToolbar(this);

                // Change the style of the controls on your form to match what your instrument
                // looks like

                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Panel);
                ConsoleStyles.ChangeBackground(cmPlot, BackgroundStyleType.Secondary);
                ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Panel);
                ConsoleStyles.ChangeFont(topMenu, FontStyleType.ApplicationMenu);

                // Stop drawing of bitmaps from stomping all over the background.  Seems to be
                // related to antialiasing.  This isn't ideal because it won't handle all
                // background effects.  It works for what we've got now.
                Bitmap bmp = (Bitmap)pictureBox1.Image;
                // The pixel at (1,1) is taken as the image's background colour and made
                // transparent across the whole bitmap. This assumes pictureBox1.Image is a Bitmap;
                // exceptions in this constructor are discarded.
                Color c = bmp.GetPixel(1, 1);
                bmp.MakeTransparent(c);
                pictureBox1.Image = bmp;
            }
            catch (Exception)
            {
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Updates are switched off before the handlers are removed, so no further ticks
                // are requested while the form is torn down.
                this.cmPlot.EnableUpdates = false;
                this.realtimeThread.EnableUpdates = false;
                // Removing a freshly created delegate works because delegates compare equal when
                // their target and method match. A null realtimeThread throws here, and the catch
                // below then also skips base.Dispose.
                this.realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(this.DisplayStatusData);
                this.realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(GetStatusThread);

                // The container that owns toolTip1 is disposed only on explicit disposal and not
                // from a finalizer.
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch (Exception)
            {
                // Exception should be handled by the caller.
                // Don't throw unhandled exception from here.
            }
        } // Dispose()

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SFCManagerTopForm));
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label1 = new ElveZa.ConsoleLabel();
            this.LeakDetectedLabel = new ElveZa.ConsoleLabel();
            this.conditionsPanel = new ElveZa.ConsolePanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.conditonsLabel = new ElveZa.ConsoleLabel();
            this.cmPlot = new ElveZa.StatusPlot();
            this.powerLed = new ElveZa.ConsoleStatusLED();
            this.statusLed = new ElveZa.ConsoleStatusLED();
            this.power = new ElveZa.ConsoleLabel();
            this.cmState = new ElveZa.ConsoleLabel();
            this.ledPanel = new ElveZa.ConsolePanel();
            this.alarmText = new ElveZa.ConsoleLabel();
            this.stateText = new ElveZa.ConsoleLabel();
            this.alarmHelp = new System.Windows.Forms.PictureBox();
            this.inletUnitsLabel = new ElveZa.ConsoleLabel();
            this.inletPressureRead = new ElveZa.ConsoleLabel();
            this.co2InletLabel = new ElveZa.ConsoleLabel();
            this.inletPressureUnitsLabel = new ElveZa.ConsoleLabel();
            this.ambientCO2Read = new ElveZa.ConsoleLabel();
            this.ambientCO2Label = new ElveZa.ConsoleLabel();
            this.co2Read = new ElveZa.ConsoleLabel();
            this.co2Label = new ElveZa.ConsoleLabel();
            this.degreeLabel = new ElveZa.ConsoleLabel();
            this.pressureUnitsLabel = new ElveZa.ConsoleLabel();
            this.tempRead = new ElveZa.ConsoleLabel();
            this.tempLabel = new ElveZa.ConsoleLabel();
            this.pressureRead = new ElveZa.ConsoleLabel();
            this.pressureSet = new ElveZa.ConsoleLabel();
            this.pressureLabel = new ElveZa.ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeakDetectedLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionsPanel)).BeginInit();
            this.conditionsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditonsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
            this.ledPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alarmText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inletUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inletPressureRead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.co2InletLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inletPressureUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ambientCO2Read)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ambientCO2Label)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.co2Read)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.co2Label)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.degreeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tempRead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tempLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureRead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.GreenYellow;
            this.label1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.label1.ConsoleFontStyle = ElveZa.FontStyleType.ApplicationControl;
            this.label1.DecimalPlaces = -1;
            this.label1.Exclusive = false;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Name = "label1";
            this.label1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.StringFormat;
            this.label1.Offline = false;
            this.label1.WordWrap = false;
            resources.ApplyResources(this.LeakDetectedLabel, "LeakDetectedLabel");
            this.LeakDetectedLabel.BackColor = System.Drawing.Color.GreenYellow;
            this.LeakDetectedLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.LeakDetectedLabel.ConsoleFontStyle = ElveZa.FontStyleType.ApplicationControl;
            this.LeakDetectedLabel.DecimalPlaces = -1;
            this.LeakDetectedLabel.Exclusive = false;
            this.LeakDetectedLabel.ForeColor = System.Drawing.Color.Red;
            this.LeakDetectedLabel.Name = "LeakDetectedLabel";
            this.LeakDetectedLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.StringFormat;
            this.LeakDetectedLabel.Offline = false;
            this.LeakDetectedLabel.WordWrap = false;
            resources.ApplyResources(this.conditionsPanel, "conditionsPanel");
            this.conditionsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.conditionsPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
            this.conditionsPanel.ConsoleFontStyle = ElveZa.FontStyleType.ApplicationControl;
            this.conditionsPanel.Controls.Add(this.pictureBox1);
            this.conditionsPanel.Controls.Add(this.inletUnitsLabel);
            this.conditionsPanel.Controls.Add(this.inletPressureRead);
            this.conditionsPanel.Controls.Add(this.co2InletLabel);
            this.conditionsPanel.Controls.Add(this.inletPressureUnitsLabel);
            this.conditionsPanel.Controls.Add(this.ambientCO2Read);
            this.conditionsPanel.Controls.Add(this.ambientCO2Label);
            this.conditionsPanel.Controls.Add(this.co2Read);
            this.conditionsPanel.Controls.Add(this.co2Label);
            this.conditionsPanel.Controls.Add(this.degreeLabel);
            this.conditionsPanel.Controls.Add(this.pressureUnitsLabel);
            this.conditionsPanel.Controls.Add(this.tempRead);
            this.conditionsPanel.Controls.Add(this.tempLabel);
            this.conditionsPanel.Controls.Add(this.pressureRead);
            this.conditionsPanel.Controls.Add(this.pressureSet);
            this.conditionsPanel.Controls.Add(this.pressureLabel);
            this.conditionsPanel.Controls.Add(this.conditonsLabel);
            this.conditionsPanel.Exclusive = false;
            this.conditionsPanel.ForeColor = System.Drawing.Color.Red;
            this.conditionsPanel.Name = "conditionsPanel";
            this.conditionsPanel.Offline = false;
            this.conditionsPanel.RoundedCorners = true;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            resources.ApplyResources(this.conditonsLabel, "conditonsLabel");
            this.conditonsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.conditonsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
            this.conditonsLabel.ConsoleFontStyle = ElveZa.FontStyleType.PanelGroupLabel;
            this.conditonsLabel.DecimalPlaces = -1;
            this.conditonsLabel.Exclusive = false;
            this.conditonsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.conditonsLabel.Name = "conditonsLabel";
            this.conditonsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.StringFormat;
            this.conditonsLabel.Offline = false;
            this.conditonsLabel.WordWrap = false;
            resources.ApplyResources(this.cmPlot, "cmPlot");
            this.cmPlot.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.cmPlot.ChannelsToShowOnInit = null;
            this.cmPlot.EnableUpdates = true;
            this.cmPlot.FullMenu = true;
            this.cmPlot.GridLinesPerMinorTick = false;
            this.cmPlot.GridLineStyle = "NONE";
            this.cmPlot.HoverTimePause = 5000;
            this.cmPlot.HoverTimeStart = 1500;
            this.cmPlot.InitialXml = null;
            this.cmPlot.InWindowForm = false;
            this.cmPlot.MaxPoints = 2000;
            this.cmPlot.Name = "cmPlot";
            this.cmPlot.PenDataLine1 = System.Drawing.Color.Blue;
            this.cmPlot.PenDataLine10 = System.Drawing.Color.Blue;
            this.cmPlot.PenDataLine2 = System.Drawing.Color.Blue;
            this.cmPlot.PenDataLine3 = System.Drawing.Color.Blue;
            this.cmPlot.PenDataLine4 = System.Drawing.Color.Blue;
            this.cmPlot.PenDataLine5 = System.Drawing.Color.Blue;
            this.cmPlot.PenDataLine6 = System.Drawing.Color.Blue;
            this.cmPlot.PenDataLine7 = System.Drawing.Color.Blue;
            this.cmPlot.PenDataLine8 = System.Drawing.Color.Blue;
            this.cmPlot.PenDataLine9 = System.Drawing.Color.Blue;
            this.cmPlot.PlotId = null;
            this.cmPlot.PlotImagePath = null;
            this.cmPlot.PlotLabel = "";
            this.cmPlot.PropPage = null;
            this.cmPlot.SampleInterval = 0.001666667F;
            this.cmPlot.SampleIntervalMs = 100;
            this.cmPlot.SelectedGrobId = "";
            this.cmPlot.SessionId = null;
            this.cmPlot.StartTime = 0F;
            this.cmPlot.StoreDrawDefInIso = true;
            this.cmPlot.SystemName = null;
            this.cmPlot.UseScrollBars = false;
            this.cmPlot.VisibleChromatogramsXml = "";
            this.cmPlot.WindowMinutes = 10;
            resources.ApplyResources(this.powerLed, "powerLed");
            this.powerLed.Mode = ElveZa.LED.Mode.Off;
            this.powerLed.Name = "powerLed";
            resources.ApplyResources(this.statusLed, "statusLed");
            this.statusLed.Mode = ElveZa.LED.Mode.Off;
            this.statusLed.Name = "statusLed";
            resources.ApplyResources(this.power, "power");
            this.power.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.power.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.power.ConsoleFontStyle = ElveZa.FontStyleType.LedLabel;
            this.power.DecimalPlaces = -1;
            this.power.Exclusive = false;
            this.power.ForeColor = System.Drawing.Color.Navy;
            this.power.Name = "power";
            this.power.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.StringFormat;
            this.power.Offline = false;
            this.power.WordWrap = false;
            resources.ApplyResources(this.cmState, "cmState");
            this.cmState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cmState.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.cmState.ConsoleFontStyle = ElveZa.FontStyleType.LedLabel;
            this.cmState.DecimalPlaces = -1;
            this.cmState.Exclusive = false;
            this.cmState.ForeColor = System.Drawing.Color.Navy;
            this.cmState.Name = "cmState";
            this.cmState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.StringFormat;
            this.cmState.Offline = false;
            this.cmState.WordWrap = false;
            resources.ApplyResources(this.ledPanel, "ledPanel");
            this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.ledPanel.ConsoleFontStyle = ElveZa.FontStyleType.ApplicationControl;
            this.ledPanel.Controls.Add(this.power);
            this.ledPanel.Controls.Add(this.statusLed);
            this.ledPanel.Controls.Add(this.powerLed);
            this.ledPanel.Controls.Add(this.cmState);
            this.ledPanel.Exclusive = false;
            this.ledPanel.ForeColor = System.Drawing.Color.Red;
            this.ledPanel.Name = "ledPanel";
            this.ledPanel.Offline = false;
            this.ledPanel.RoundedCorners = true;
            resources.ApplyResources(this.alarmText, "alarmText");
            this.alarmText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.alarmText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.alarmText.ConsoleFontStyle = ElveZa.FontStyleType.PanelGroupLabel5;
            this.alarmText.DecimalPlaces = -1;
            this.alarmText.Exclusive = false;
            this.alarmText.ForeColor = System.Drawing.Color.Red;
            this.alarmText.Name = "alarmText";
            this.alarmText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.StringFormat;
            this.alarmText.Offline = false;
            this.alarmText.WordWrap = false;
            resources.ApplyResources(this.stateText, "stateText");
            this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.PanelGroupLabel4;
            this.stateText.DecimalPlaces = -1;
            this.stateText.Exclusive = false;
            this.stateText.ForeColor = System.Drawing.Color.Navy;
            this.stateText.Name = "stateText";
            this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.StringFormat;
            this.stateText.Offline = false;
            this.stateText.WordWrap = false;
            this.alarmHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.alarmHelp, "alarmHelp");
            this.alarmHelp.Name = "alarmHelp";
            this.alarmHelp.TabStop = false;
            this.alarmHelp.Click += new System.EventHandler(this.alarmHelp_Click);
            resources.ApplyResources(this.inletUnitsLabel, "inletUnitsLabel");
            this.inletUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.inletUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelLightWell;
            this.inletUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.SelectionLabel;
            this.inletUnitsLabel.DecimalPlaces = -1;
            this.inletUnitsLabel.Exclusive = false;
            this.inletUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.inletUnitsLabel.Name = "inletUnitsLabel";
            this.inletUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.StringFormat;
            this.inletUnitsLabel.Offline = false;
            this.inletUnitsLabel.WordWrap = false;
            resources.ApplyResources(this.inletPressureRead, "inletPressureRead");
            this.inletPressureRead.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.inletPressureRead.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelLightWell;
            this.inletPressureRead.ConsoleFontStyle = ElveZa.FontStyleType.PanelGroupLabel2;
            this.inletPressureRead.Cursor = System.Windows.Forms.Cursors.Default;
            this.inletPressureRead.DecimalPlaces = 1;
            this.inletPressureRead.Exclusive = false;
            this.inletPressureRead.ForeColor = System.Drawing.Color.Navy;
            this.inletPressureRead.Name = "inletPressureRead";
            this.inletPressureRead.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DigitsAfterDecimal;
            this.inletPressureRead.Offline = false;
            this.inletPressureRead.WordWrap = false;
            resources.ApplyResources(this.co2InletLabel, "co2InletLabel");
            this.co2InletLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.co2InletLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelLightWell;
            this.co2InletLabel.ConsoleFontStyle = ElveZa.FontStyleType.SelectionLabelSmall;
            this.co2InletLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.co2InletLabel.DecimalPlaces = -1;
            this.co2InletLabel.Exclusive = false;
            this.co2InletLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.co2InletLabel.Name = "co2InletLabel";
            this.co2InletLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.StringFormat;
            this.co2InletLabel.Offline = false;
            this.co2InletLabel.WordWrap = false;
            resources.ApplyResources(this.inletPressureUnitsLabel, "inletPressureUnitsLabel");
            this.inletPressureUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.inletPressureUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelLightWell;
            this.inletPressureUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.SelectionLabel;
            this.inletPressureUnitsLabel.DecimalPlaces = -1;
            this.inletPressureUnitsLabel.Exclusive = false;
            this.inletPressureUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.inletPressureUnitsLabel.Name = "inletPressureUnitsLabel";
            this.inletPressureUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.StringFormat;
            this.inletPressureUnitsLabel.Offline = false;
            this.inletPressureUnitsLabel.WordWrap = false;
            resources.ApplyResources(this.ambientCO2Read, "ambientCO2Read");
            this.ambientCO2Read.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.ambientCO2Read.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelLightWell;
            this.ambientCO2Read.ConsoleFontStyle = ElveZa.FontStyleType.PanelGroupLabel2;
            this.ambientCO2Read.Cursor = System.Windows.Forms.Cursors.Default;
            this.ambientCO2Read.DecimalPlaces = 1;
            this.ambientCO2Read.Exclusive = false;
            this.ambientCO2Read.ForeColor = System.Drawing.Color.Navy;
            this.ambientCO2Read.Name = "ambientCO2Read";
            this.ambientCO2Read.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DigitsAfterDecimal;
            this.ambientCO2Read.Offline = false;
            this.ambientCO2Read.WordWrap = false;
            resources.ApplyResources(this.ambientCO2Label, "ambientCO2Label");
            this.ambientCO2Label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.ambientCO2Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelLightWell;
            this.ambientCO2Label.ConsoleFontStyle = ElveZa.FontStyleType.SelectionLabelSmall;
            this.ambientCO2Label.Cursor = System.Windows.Forms.Cursors.Default;
            this.ambientCO2Label.DecimalPlaces = -1;
            this.ambientCO2Label.Exclusive = false;
            this.ambientCO2Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.ambientCO2Label.Name = "ambientCO2Label";
            this.ambientCO2Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.StringFormat;
            this.ambientCO2Label.Offline = false;
            this.ambientCO2Label.WordWrap = false;
            resources.ApplyResources(this.co2Read, "co2Read");
            this.co2Read.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.co2Read.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelLightWell;
            this.co2Read.ConsoleFontStyle = ElveZa.FontStyleType.PanelGroupLabel2;
            this.co2Read.Cursor = System.Windows.Forms.Cursors.Default;
            this.co2Read.DecimalPlaces = 1;
            this.co2Read.Exclusive = false;
            this.co2Read.ForeColor = System.Drawing.Color.Navy;
            this.co2Read.Name = "co2Read";
            this.co2Read.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DigitsAfterDecimal;
            this.co2Read.Offline = false;
            this.co2Read.WordWrap = false;
            resources.ApplyResources(this.co2Label, "co2Label");
            this.co2Label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.co2Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelLightWell;
            this.co2Label.ConsoleFontStyle = ElveZa.FontStyleType.SelectionLabelSmall;
            this.co2Label.Cursor = System.Windows.Forms.Cursors.Default;
            this.co2Label.DecimalPlaces = -1;
            this.co2Label.Exclusive = false;
            this.co2Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.co2Label.Name = "co2Label";
            this.co2Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.StringFormat;
            this.co2Label.Offline = false;
            this.co2Label.WordWrap = false;
            resources.ApplyResources(this.degreeLabel, "degreeLabel");
            this.degreeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.degreeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelLightWell;
            this.degreeLabel.ConsoleFontStyle = ElveZa.FontStyleType.SelectionLabel;
            this.degreeLabel.DecimalPlaces = -1;
            this.degreeLabel.Exclusive = false;
            this.degreeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.degreeLabel.Name = "degreeLabel";
            this.degreeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.StringFormat;
            this.degreeLabel.Offline = false;
            this.degreeLabel.WordWrap = false;
            resources.ApplyResources(this.pressureUnitsLabel, "pressureUnitsLabel");
            this.pressureUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.pressureUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelLightWell;
            this.pressureUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.SelectionLabel;
            this.pressureUnitsLabel.DecimalPlaces = -1;
            this.pressureUnitsLabel.Exclusive = false;
            this.pressureUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.pressureUnitsLabel.Name = "pressureUnitsLabel";
            this.pressureUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.StringFormat;
            this.pressureUnitsLabel.Offline = false;
            this.pressureUnitsLabel.WordWrap = false;
            resources.ApplyResources(this.tempRead, "tempRead");
            this.tempRead.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.tempRead.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelLightWell;
            this.tempRead.ConsoleFontStyle = ElveZa.FontStyleType.PanelGroupLabel2;
            this.tempRead.Cursor = System.Windows.Forms.Cursors.Default;
            this.tempRead.DecimalPlaces = 1;
            this.tempRead.Exclusive = false;
            this.tempRead.ForeColor = System.Drawing.Color.Navy;
            this.tempRead.Name = "tempRead";
            this.tempRead.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.StringFormat;
            this.tempRead.Offline = false;
            this.tempRead.WordWrap = false;
            resources.ApplyResources(this.tempLabel, "tempLabel");
            this.tempLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.tempLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelLightWell;
            this.tempLabel.ConsoleFontStyle = ElveZa.FontStyleType.SelectionLabelSmall;
            this.tempLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.tempLabel.DecimalPlaces = -1;
            this.tempLabel.Exclusive = false;
            this.tempLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.tempLabel.Name = "tempLabel";
            this.tempLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.StringFormat;
            this.tempLabel.Offline = false;
            this.tempLabel.WordWrap = false;
            resources.ApplyResources(this.pressureRead, "pressureRead");
            this.pressureRead.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.pressureRead.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelLightWell;
            this.pressureRead.ConsoleFontStyle = ElveZa.FontStyleType.PanelGroupLabel2;
            this.pressureRead.Cursor = System.Windows.Forms.Cursors.Default;
            this.pressureRead.DecimalPlaces = 0;
            this.pressureRead.Exclusive = false;
            this.pressureRead.ForeColor = System.Drawing.Color.Navy;
            this.pressureRead.Name = "pressureRead";
            this.pressureRead.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DigitsAfterDecimal;
            this.pressureRead.Offline = false;
            this.pressureRead.WordWrap = false;
            resources.ApplyResources(this.pressureSet, "pressureSet");
            this.pressureSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.pressureSet.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelLightWell;
            this.pressureSet.ConsoleFontStyle = ElveZa.FontStyleType.PanelGroupLabel3;
            this.pressureSet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pressureSet.DecimalPlaces = 0;
            this.pressureSet.Exclusive = false;
            this.pressureSet.ForeColor = System.Drawing.Color.Blue;
            this.pressureSet.Name = "pressureSet";
            this.pressureSet.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.DigitsAfterDecimal;
            this.pressureSet.Offline = false;
            this.pressureSet.WordWrap = false;
            this.pressureSet.Click += new System.EventHandler(this.pressureSet_Click);
            resources.ApplyResources(this.pressureLabel, "pressureLabel");
            this.pressureLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.pressureLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelLightWell;
            this.pressureLabel.ConsoleFontStyle = ElveZa.FontStyleType.SelectionLabelSmall;
            this.pressureLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.pressureLabel.DecimalPlaces = -1;
            this.pressureLabel.Exclusive = false;
            this.pressureLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.pressureLabel.Name = "pressureLabel";
            this.pressureLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.StringFormat;
            this.pressureLabel.Offline = false;
            this.pressureLabel.WordWrap = false;
            // 
            // SFCManagerTopForm
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.ControlBox = false;
            this.Controls.Add(this.alarmHelp);
            this.Controls.Add(this.alarmText);
            this.Controls.Add(this.stateText);
            this.Controls.Add(this.cmPlot);
            this.Controls.Add(this.ledPanel);
            this.Controls.Add(this.conditionsPanel);
            this.ForeColor = System.Drawing.SystemColors.InfoText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SFCManagerTopForm";
            this.Tag = "Detector";
            this.Deactivate += new System.EventHandler(this.SFCManagerTopForm_Deactivate);
            this.Activated += new System.EventHandler(this.SFCManagerTopForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeakDetectedLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionsPanel)).EndInit();
            this.conditionsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditonsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
            this.ledPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alarmText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inletUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inletPressureRead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.co2InletLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inletPressureUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ambientCO2Read)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ambientCO2Label)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.co2Read)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.co2Label)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.degreeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tempRead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tempLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureRead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void SetLeakDetected(object sender, System.Windows.Forms.MouseEventArgs e)
        {

        }

        // Deactivation is when the window loses focus.  If you are a local window
        // you need to store away the state of the realtimeThread EnableUpdate flag
        // and reset it on re-activation.  Because you don't have a separate process
        // you are competing with your parent to get realtime updates.
        // 
        // If you are a remote window you should unconditionally stop your updates.
        private void SFCManagerTopForm_Deactivate(object sender, System.EventArgs e)
        {
            // realtimeThread is null when the form was built with the parameterless constructor.
            if (this.realtimeThread != null)
                this.realtimeThread.EnableUpdates = false;
            cmPlot.EnableUpdates = false;
            // Puts F1 help back to the default while this window is not active; Activated sets it
            // back to this window's troubleshooting page.
            F1HelpFilter.SetDefaultHelpID();
        }

        // Activation is when the window gains focus.  Again this is for local windows
        // which are competing with their parent for access to the realtime updates.
        // If you are a remote window you should unconditionally start your updates running.
        private void SFCManagerTopForm_Activated(object sender, System.EventArgs e)
        {
            // initialized is set before the remote check, so if either remote is null on the first
            // activation, the plot is not initialized on later activations either.
            if (!this.initialized)
            {
                this.initialized = true;

                // THIS MUST BE THE ID USED FOR PLOTTABLE OBJECT IN SFC MANAGER'S OWN INSTANCE
                // OF SEDONIA.
                string visibleChan = "ACQ-CCM";

                // Defensive code so the form won't crash when run locally outside IACQ

                if (Globals.s_IRemote != null && this.iRemoteSFC != null)
                {
                    // The plot is only initialized inside this branch, so the channel it shows is
                    // always the remote manager's name; the "ACQ-CCM" default is never passed on.
                    visibleChan = iRemoteSFC.SFCManagerName;
                    cmPlot.FullMenu = false;
                    // The plot gets the global remote, a one-channel array, and the current
                    // pressure units and conversion factor. Later activations pass only new units
                    // and factor through SetPressureConversion.
                    cmPlot.Initialize(
                        Globals.s_IRemote,
                        new string[] { visibleChan },
                        Globals.PressureUnits,
                        Globals.PressureConversionFactor);
                    // Calling the handler once straight after subscribing sets the Full View and
                    // Zoom Out buttons for the plot's starting zoom depth, before any zoom event
                    // has fired.
                    cmPlot.ZoomChanged += new StatusPlot.ZoomChangedEventHandler(this.cmPlot_ZoomChanged);
                    cmPlot_ZoomChanged(cmPlot, EventArgs.Empty);
                }
            }
            else
            {
                // If called already, need to change the plot conversion factor to account for Prefs change
                cmPlot.SetPressureConversion(Globals.PressureUnits, Globals.PressureConversionFactor);
            }
            // Runs on every activation, including the first, so updates resume whenever the window
            // gains focus.
            this.cmPlot.EnableUpdates = true;
            if (this.realtimeThread != null)
                this.realtimeThread.EnableUpdates = true;
            // Uses the static helpFile set in the remote constructor, together with the same
            // troubleshooting page that helpKeyword restores after alarm help.
            F1HelpFilter.SetHelpID(this, helpFile, "/Troubleshoot_CCMan/CCManager_troubleshooting.htm");
        }

        /// <summary>
        /// Handler for RealTimeThreadEvent that returns the remote status XML as an object. The
        /// output is null when there is no remote or the property read throws. DisplayStatusData
        /// treats null the same as an empty string and turns both LEDs off.
        /// </summary>
        private void GetStatusThread(out object statusObject)
        {
            // Assigned first so the out parameter has a value even when the remote call throws and
            // the catch is taken.
            statusObject = null;
            try
            {
                // Defensive code so the form won't crash when run locally outside IACQ
                if (iRemoteSFC != null)
                {
                    string statusStr = iRemoteSFC.SFCManagerStatusXml;
                    statusObject = statusStr;
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        //This function runs in the thread space of the GUI so it can refresh status fields.
        private void DisplayStatusData(object statusObject)
        {
            try
            {
                XmlDocument xmlDoc;
                // The flow buttons and the realtime button state are refreshed on every tick, even
                // when no status string arrived.
                Globals.ManageFlowButtons(this, toolbar);

                // local variable to determine if we are off-line
                bool offline = !iRemoteSFC.IsOnLine;

                // for those instruments with an optional work-station
                this.Offline = offline;

                // Set the state of the real-time update button
                toolbar.SetButtonImage(ConsoleToolBar.ToolButton.PlotRealtimeUpdate, this.cmPlot.EnableUpdates ? 1 : 0);
                // The button image shows 1 while the plot is updating and 0 while it is paused.
                // The button is disabled while the form is offline.
                toolbar.EnableButton(ConsoleToolBar.ToolButton.PlotRealtimeUpdate, !this.Offline);

                // A null or empty status string takes the else branch, which turns both LEDs off
                // through SetLeds with a null document.
                if (statusObject != null && ((string)statusObject).Length > 0)
                {
                    // Pieces parts of the status xml received from the instrument object:
                    // <LedState> - value "poweredOn"  - turn LEDs on; state from SysConfig.xml in HardwareEmulator.
                    // <LedState> - value "error"      - turn error LEDs on; state from SysConfig.xml in HardwareEmulator.
                    // <LedState> - value "poweredOff" - turn LEDs off.  IACQ sets this state directly because the window is off-line.

                    xmlDoc = new XmlDocument();
                    // Malformed XML throws here, and the catch at the end logs it and leaves every
                    // field showing its previous value for this tick.
                    xmlDoc.LoadXml((string)statusObject);
                    // The root["Name"] indexer returns the first child element with that name, or
                    // null. A missing element therefore throws when InnerText is read, and every
                    // field after that point keeps its old value.
                    XmlNode root = xmlDoc.DocumentElement;

                    // Process contents of <LedAlarm> element

                    XmlNode alarm = root["LedAlarm"];

                    // Check to see if remote IACQ is unreachable and in that case
                    // disable all control.
                    // If IACQ is still talking to me set OFFLINE text accordingly
                    toolbar.SetOffline("CCM", offline, iRemoteSFC.IsExclusive);

                    // Otherwise don't mess with the text because you may have set exclusive already.
                    // Don't allow us to reset exclusive in the case where the user has checked "allow
                    // exclusive locking" in his preferences and one window (say Home Page) has set it.
                    if (!offline)
                    {
                        // Exclusive is copied only while online, so a lock set elsewhere is not
                        // cleared when the remote drops offline.
                        this.Exclusive = iRemoteSFC.IsExclusive;
                    }

                    // Process the contents of the <LedState> element

                    SetLeds(this, xmlDoc, powerLed, statusLed);

                    //Process contents of State element
                    string sState = root["State"].InnerText;
                    //System States
                    string stateError = Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");
                    string stateRun = Resources.GetICSEnumeration("tSystemState", "SystemStateGettingReady_2");
                    string stateRun2 = Resources.GetICSEnumeration("tSystemState", "SystemStateRunning_4");
                    string stateInit = Resources.GetICSEnumeration("tSystemState", "SystemStateInitializing_0");
                    string stateIdle = Resources.GetICSEnumeration("tSystemState", "SystemStateIdle_1");

                    //Function/activity
                    string function = root["Function"].InnerText;
                    string activity = root["FunctionTextID"].InnerText;

                    // States are matched by comparing text with localized enumeration strings that
                    // are looked up on every tick. In the error state the alarm type becomes the
                    // alarm text and TypeValue becomes alarmID. For example, TypeValue "3012"
                    // gives alarmID 3012 and makes the help icon visible. Convert.ToInt16 throws
                    // on non-numeric text or values above 32767, and that exception is caught
                    // below.
                    if (sState == stateError)
                    {
                        stateText.TruncatedText = sState;

                        if (alarm["Type"].InnerText != "")
                        {
                            alarmText.TruncatedText = alarm["Type"].InnerText;
                            alarmID = Convert.ToInt16(alarm["TypeValue"].InnerText);
                            alarmHelp.Visible = true;
                        }
                        else
                        {
                            // An error state with an empty alarm type shows the generic error text
                            // and hides the help icon. alarmID keeps whatever value it last had.
                            alarmText.TruncatedText = Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");
                            alarmHelp.Visible = false;
                        }
                    }
                    else if (sState == stateInit)
                    {
                        // While initializing, the state line shows the FunctionTextID text rather
                        // than the state name.
                        stateText.TruncatedText = activity;
                        alarmText.TruncatedText = "";
                        alarmHelp.Visible = false;
                    }
                    else if (sState == stateIdle)
                    {
                        // Idle clears both the state and the alarm lines.
                        stateText.TruncatedText = "";
                        alarmText.TruncatedText = "";
                        alarmHelp.Visible = false;
                    }
                    else
                    {
                        // Any other state, including running, shows its own name with no alarm
                        // text.
                        alarmText.TruncatedText = "";
                        alarmHelp.Visible = false;

                        stateText.TruncatedText = sState;
                    }
                    //Process SFC Manager readbacks

                    Globals.ResetPressureUnits();
                    // The measured pressure passes through LocalizePressure after the units are
                    // reset, so it follows the current preference units.
                    pressureRead.Text = Globals.LocalizePressure(root["PressureMeasurement"].InnerText);

                    // When the pump is turned off the pressure setpoint isn't strictly zero,
                    // so it can be confusing to look at.  When the SM is shut down, that is
                    // exactly what happens.  Keep it from being confusing.
                    if (root["PressureControlActive"].InnerText == Resources.GetICSEnumeration("tPressureControlActive", "False_0"))
                    {
                        // When pressure control is inactive, the setpoint shows the inactive
                        // enumeration text instead of a number. ShowSetPressure then passes that
                        // text to the dialog as its starting setting.
                        pressureSet.Text = Resources.GetICSEnumeration("tPressureControlActive", "False_0");
                    }
                    else
                    {
                        pressureSet.Text = Globals.LocalizePressure(root["PressureSetpoint"].InnerText);
                    }

                    // Both units labels take the same global units, and the inlet reading from
                    // InletPressurePSI is localized the same way as the main pressure.
                    inletPressureRead.Text = Globals.LocalizePressure(root["InletPressurePSI"].InnerText);
                    pressureUnitsLabel.Text = Globals.PressureUnits;
                    inletUnitsLabel.Text = Globals.PressureUnits;
                    // Temperature and both CO2 values are shown exactly as sent, with no
                    // conversion.
                    tempRead.Text = root["HeaterTemperature"].InnerText;
                    co2Read.Text = root["SFCManCO2State"].InnerText;
                    ambientCO2Read.Text = root["CO2Concentration"].InnerText;

                    // This catches the not-active function text, which can reach the state line
                    // through the initializing branch, and replaces it with a single space.
                    if (stateText.TruncatedText == Resources.GetICSEnumeration("tFunctionTextID", "FidState_NotActive_0"))
                    {
                        stateText.TruncatedText = " ";
                    }

                    string sTooltip = String.Empty;
                    // The inlet state picks the warning icon and colours: Warning gives a yellow
                    // background, Low gives a red one, and each has its own tooltip text. Any
                    // other value hides the icon and restores 226,234,243, the same colour the
                    // designer gives the panel.
                    if (root["InletPressureState"].InnerText == Resources.GetICSEnumeration("tPressureState", "Warning_2"))
                    {
                        pictureBox1.Visible = true;
                        inletPressureRead.BackColor = Color.FromArgb(225, 225, 128);
                        sTooltip += Resources.GetString("CCMWarning_InletPressure");
                        toolTip1.SetToolTip(pictureBox1, sTooltip);
                    }
                    else if (root["InletPressureState"].InnerText == Resources.GetICSEnumeration("tPressureState", "Low_3"))
                    {
                        pictureBox1.Visible = true;
                        inletPressureRead.BackColor = Color.FromArgb(255, 128, 128);
                        sTooltip += Resources.GetString("CCMLow_InletPressure");
                        toolTip1.SetToolTip(pictureBox1, sTooltip);
                    }
                    else
                    {
                        pictureBox1.Visible = false;
                        inletPressureRead.BackColor = Color.FromArgb(226, 234, 243);
                    }
                }
                else
                {
                    // This code path is executed when you run outside of IACQ
                    SetLeds(this, null, powerLed, statusLed);
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e); //- just write to trace log
            }
        }

        #region Service Menu

        /// <summary>
        /// Open help > about dialog
        /// </summary>
        private void OnHelpAbout(object sender, EventArgs e)
        {
            AboutForm a = new AboutForm();
            a.ShowDialog();
        }


        /// <summary>
        /// Adds the toolbar for this window
        /// </summary>
        /// <returns>The toolbar that was added</returns>
        private ConsoleToolBar AddToolbar(System.Windows.Forms.Form f)
        {
            // Lays out six toolbar entries in order. Stop Flow and Return Home go to shared
            // Globals handlers, and the three plot buttons go to this form's realtime, full view
            // and zoom out handlers.
            ConsoleToolBar tb = new ConsoleToolBar(this.Size, new ConsoleToolBar.ToolButton[]
            {
                ConsoleToolBar.ToolButton.StopFlow,
                ConsoleToolBar.ToolButton.ReturnHome,
                ConsoleToolBar.ToolButton.Separator,
                ConsoleToolBar.ToolButton.PlotRealtimeUpdate,
                ConsoleToolBar.ToolButton.PlotFullView,
                ConsoleToolBar.ToolButton.PlotZoomOut
            });

            // Keeps the toolbar's own width but stretches it to the full form height.
            tb.Size = new System.Drawing.Size(tb.Width, this.Height);

            f.Controls.Add(tb);

            // Add the delegates for the events that this toolbar will generate
            tb.SetButtonDelegate(ConsoleToolBar.ToolButton.StopFlow, new ConsoleToolBar.ToolButtonDelegate(Globals.StopFlow_click));
            tb.SetButtonDelegate(ConsoleToolBar.ToolButton.ReturnHome, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));
            tb.SetButtonDelegate(ConsoleToolBar.ToolButton.PlotRealtimeUpdate, new ConsoleToolBar.ToolButtonDelegate(this.realtimeUpdate_Click));
            tb.SetButtonDelegate(ConsoleToolBar.ToolButton.PlotFullView, new ConsoleToolBar.ToolButtonDelegate(this.fullView_Click));
            tb.SetButtonDelegate(ConsoleToolBar.ToolButton.PlotZoomOut, new ConsoleToolBar.ToolButtonDelegate(this.zoomOut_Click));

            return tb;
        }

        /// <summary>
        /// Add the menu for this window
        /// </summary>
        /// <returns>The menu that was added</returns>
        public override Crownwood.DotNetMagic.Menus.MenuControl AddMenu(System.Windows.Forms.Form f)
        {

            MenuControl m;

            // Builds the Control, Configure, Maintain and Troubleshoot menus, then appends the
            // shared service items and Help. Some items get Update handlers that set Enabled or
            // Visible from the remote's current state each time Update is raised.
            m = ElveZa.Globals.CreateMenu();
            m.BackColor = f.BackColor;

            MenuCommand controlMenu = new MenuCommand(Resources.GetString("Menu_Control"));

            m.MenuCommands.Add(controlMenu);



            controlMenu.MenuCommands.AddRange(new MenuCommand[]	{
                                                                      new MenuCommand(Resources.GetString("Menu_ResetSFC"), new EventHandler(OnMenuResetSFC)),
                });

            // Reset SFC is the only item in the Control menu, and it is disabled while the remote
            // is held exclusively.
            controlMenu.MenuCommands[0].Update += new EventHandler(this.MenuItemNotExclusive);


            MenuCommand Configure = new MenuCommand(Resources.GetString("Menu_Configure"));
            m.MenuCommands.Add(Configure);
            // Plot Properties binds cmPlot's own handler, which is why cmPlot must already exist
            // when this method runs.
            Configure.MenuCommands.AddRange(new MenuCommand[] {
                                                                  new MenuCommand(Resources.GetString("Menu_ViewModuleInformation"), new EventHandler(OnMenuShowInfo)), 
                                                                  new MenuCommand(Resources.GetString("Menu_PlotProperties"), new EventHandler(cmPlot.MenuClickPlotProperties))

                                                              });

            MenuCommand Maintain = new MenuCommand(Resources.GetString("Menu_Maintain"));
            m.MenuCommands.Add(Maintain);
            Maintain.MenuCommands.AddRange(new MenuCommand[] {
                                                                 new MenuCommand(Resources.GetString("Menu_CreateLogEntry"), new EventHandler(OnAddLogEntry))
                                                             });

            MenuCommand Troubleshoot = new MenuCommand(Resources.GetString("Menu_Troubleshoot"));
            MenuCommand resetNVRam = new MenuCommand(Resources.GetString("Menu_ResetNVRam"), new EventHandler(troubleshootResetNVRam_Click));
            m.MenuCommands.Add(Troubleshoot);
            MenuCommand healthTest = new MenuCommand(Resources.GetString("Menu_HealthTest"), new EventHandler(OnMenuHealthTest));
            Troubleshoot.MenuCommands.AddRange(new MenuCommand[] {
                                                                     resetNVRam,
                                                                     new MenuCommand("-"),
                                                                     new MenuCommand(Resources.GetString("Menu_SavePlotFile"),new EventHandler(cmPlot.MenuClickSaveAs)),
                                                                     new MenuCommand(Resources.GetString("Menu_PrintPlot"), new EventHandler( this.print_Click)),
                                                                     healthTest,
                                                                     new MenuCommand("-")
                                                                 });
            // Two handlers run on the same Update, so Reset NVRAM is visible only in service mode
            // and enabled only while the remote is available. Health Test has only the
            // availability check.
            resetNVRam.Update += new EventHandler(this.serviceModeOnly_Visable);
            resetNVRam.Update += new EventHandler(this.MenuItemAvailable);
            healthTest.Update += new EventHandler(this.MenuItemAvailable);

            Globals.AddServiceMenuItems(Troubleshoot);

            Globals.AddHelpMenu(m);

            f.Controls.Add(m);

            return m;
        }


        protected void OnMenuResetSFC(object sender, System.EventArgs e)
        {
            // Sends the reset straight to the remote, with no confirmation and no null check.
            iRemoteSFC.ResetSFCManager();
        }

        //Action command happens when you click on menu
        protected void OnMenuHealthTest(object sender, System.EventArgs e)
        {
            ShowHealthTest();
        }

        /// <summary>
        /// Dispalys the information on the CCM
        /// </summary>
        protected void OnMenuShowInfo(object sender, System.EventArgs e)
        {
            // The four fields stay empty when the remote returns no configuration, so the dialog
            // still opens with blank values.
            String serial = "", firmware = "", checksum = "", icsVersion = "";
            string status = iRemoteSFC.SFCManagerConfig;
            if (status != null && status != "")
            {
                // Get configuration information
                XmlDocument statusDoc = new XmlDocument();
                statusDoc.LoadXml(status);
                XmlNode root = statusDoc.DocumentElement;

                // Pull out contents
                serial = root["SerialNumber"].InnerText;
                firmware = root["FirmwareVersion"].InnerText;
                checksum = root["Checksum"].InnerText;
                icsVersion = root["IcsVersion"].InnerText;
            }

            // Create info dialog
            ModuleInformation moduleInformationDialog = new ModuleInformation(
                serial,
                firmware,
                checksum,
                icsVersion);
            moduleInformationDialog.Text = Resources.GetString("ModuleInfo_Caption");

            // Open info dialog; save new serial if OK was pressed
            if (moduleInformationDialog.ShowDialog() == DialogResult.OK)
            {
                // A serial number is sent only when the dialog closes with OK.
                iRemoteSFC.SetSerialNumber(moduleInformationDialog.NewSerialNumber);
            }
        }

        private void MenuItemNotExclusive(object sender, EventArgs e)
        {
            MenuCommand c = (MenuCommand)sender;
            c.Enabled = !iRemoteSFC.IsExclusive;
        }



        /////
        // Command event handlers
        /////

        private void realtimeUpdate_Click(object sender, EventArgs e)
        {
            // Only the plot flag flips here; the toolbar image catches up on the next
            // DisplayStatusData tick.
            bool enable = this.cmPlot.EnableUpdates;
            this.cmPlot.EnableUpdates = !enable;
        }

        private void fullView_Click(object sender, EventArgs e)
        {
            this.cmPlot.ResetFullView();
        }

        private void zoomOut_Click(object sender, EventArgs e)
        {
            this.cmPlot.PopZoom();
        }

        private void troubleshootCalLeakDetector_Update(object sender, EventArgs e)
        {
        }

        private void print_Click(object sender, EventArgs e)
        {
            cmPlot.Print(Resources.GetString("PrintPlot_Title"));
        }

        private void cmPlot_ZoomChanged(object sender, EventArgs e)
        {
            // Both zoom buttons are enabled only while at least one zoom level is stacked; at
            // depth 0 both are greyed.
            toolbar.EnableButton(ConsoleToolBar.ToolButton.PlotFullView, (this.cmPlot.ZoomDepth > 0));
            toolbar.EnableButton(ConsoleToolBar.ToolButton.PlotZoomOut, (this.cmPlot.ZoomDepth > 0));
        }

        private void serviceModeOnly_Visable(object sender, EventArgs e)
        {
            MenuCommand c = (MenuCommand)sender;
            c.Visible = Globals.isServiceMode;
        }
        #endregion Service Menu

        /// <summary>
        /// SetLeds sets the LED objects on the window using the xml
        /// status document sent by the instrument.
        /// Pieces parts of the sfmDoc status XML used here:
        /// &lt;LedState&gt; - value "poweredOn"  - turn LEDs on; state from SysConfig.xml in HardwareEmulator.
        /// &lt;LedState&gt; - value "error"      - turn error LEDs on; state from SysConfig.xml in HardwareEmulator.
        /// &lt;LedState&gt; - value "poweredOff" - turn LEDs off.  IACQ sets this state directly if instrument cannot be reached via network.
        /// </summary>
        public override void SetLeds(ConsoleForm f, XmlDocument sfmDoc, ConsoleStatusLED power, ConsoleStatusLED flow)
        {
            // The power LED is green only when a document arrived and the form is online.
            // DisplayStatusData sets Offline from IsOnLine just before calling this. The status
            // LED mode is converted from the LedState text.
            if (sfmDoc == null)
            {
                // NULL sfmDoc means that the instrument is running in stand-alone mode.
                power.Mode = LED.Mode.Off;
                flow.Mode = LED.Mode.Off;
                return;
            }
            XmlNode root = sfmDoc.DocumentElement;
            // lit => instrument has been positively identified on the network
            power.Mode = (f.Offline ? LED.Mode.Off : LED.Mode.Green);


            // unlit => STATE=OK + Instrument is not purging || STATE!=OK + ERROR
            flow.Mode = this.statusLEDResource.StringToMode(root["LedState"].InnerText);
        }

        private void alarmHelp_Click(object sender, EventArgs e)
        {
            // -1 is the starting value and means no alarm has been recorded yet, so the click does
            // nothing.
            if (alarmID == -1)
                return;

            string helpSystemMain = identityInfo.HelpFile + ".chm";
            string helpSubSystem = identityInfo.HelpSubFile + ".chm::";

            string sHelpPageID = identityInfo.HelpFileAlarmPage + @"/Alarm_Help_" + Convert.ToString(alarmID) + ".htm";

            // Alarm IDs below 3000 use the sub help file's alarm folder. For example, 1205 opens
            // the HelpSubFileAlarmPage page "/Alarm_Help_1205.htm" with the main file as fallback.
            // IDs of 3000 and up open the main file's alarm folder with an empty sub file. The
            // path built before this test is replaced in both branches.
            if (alarmID < 3000)
            {
                sHelpPageID = identityInfo.HelpSubFileAlarmPage + @"/Alarm_Help_" + Convert.ToString(alarmID) + ".htm";

                F1HelpFilter.SetHelpID(this, helpSubSystem, sHelpPageID, helpSystemMain);
            }
            else
            {
                sHelpPageID = identityInfo.HelpFileAlarmPage + @"/Alarm_Help_" + Convert.ToString(alarmID) + ".htm";

                F1HelpFilter.SetHelpID(this, @"", sHelpPageID, helpSystemMain);
            }

            // Help is shown for the alarm page, and the help ID is then put back to the
            // troubleshooting keyword so that a later F1 press does not reopen the alarm page.
            F1HelpFilter.ShowContextHelp();
            F1HelpFilter.SetHelpID(this, helpSubSystem, helpKeyword, helpSystemMain);

        }


        /// <summary>
        /// Returns false only when the remote is offline or an exception is thrown. Cancelling the
        /// dialog still returns true, and pressureSet_Click ignores the result.
        /// </summary>
        public bool ShowSetPressure()
        {
            bool success = false;

            float newState = 0;
            float newPressure = 0;

            try
            {
                if (iRemoteSFC.IsOnLine)
                {
                    IdentityInfo identityInfo = Identity.Info();
                    string helpSubSystem = identityInfo.HelpSubFile + ".chm::";
                    ParameterForm parameter = new ParameterForm(helpSubSystem, "/Maintain_CCMan/determine_ccmanager_status.htm");
                    parameter.Prompt = Resources.GetString("SFC_Pressure");
                    parameter.OffIsZero = true;
                    parameter.Units = Globals.PressureUnits;
                    // Limits are given in display units. For example, a conversion factor of 2
                    // gives a range of 3000 to 12000.
                    parameter.Minimum = (float)(1500.0 * Globals.PressureConversionFactor);
                    parameter.Maximum = (float)(6000.0 * Globals.PressureConversionFactor);
                    parameter.Setting = pressureSet.Text;

                    // Open pressure dialog; send new setting if OK was pressed
                    if (parameter.ShowDialog() == DialogResult.OK)
                    {
                        newPressure = parameter.SettingValue;
                        // A positive entry turns the pump on and is divided back by the factor;
                        // with factor 2, an entry of 5000 is sent as 2500. Zero or below sends
                        // state 0 with the value unchanged.
                        if (newPressure > 0)
                        {
                            newState = 1;
                            newPressure = newPressure / (float)Globals.PressureConversionFactor;
                        }
                        else 
                        {
                            // Any non-zero pressure setting turns on pump, zero turns it off
                            newState = 0;
                        }
                        iRemoteSFC.SetPressure(newState, newPressure);
                    }

                    success = true;
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// The health test dialog is not shown directly. It is wrapped together with the remote in
        /// a RequestExWrap and run through Execute.
        /// </summary>
        public void ShowHealthTest()
        {
            //Create dialog to display health test
            SFCHealthTest sfcHealthForm = new SFCHealthTest(iRemoteSFC);

            // Execute the dialog via the remote execution mechanism.
            RequestExWrap requestWrap = new RequestExWrap(sfcHealthForm, iRemoteSFC);
            requestWrap.Execute();
        }

        #region "[ SFC Manager Setpoints ]"

        private void pressureSet_Click(object sender, EventArgs e)
        {
            ShowSetPressure();
        }
        #endregion

        private void MenuItemAvailable(object sender, EventArgs e)
        {
            MenuCommand c = (MenuCommand)sender;
            // Called from the Update of the Reset NVRAM and Health Test items.
            c.Enabled = iRemoteSFC.IsAvailable;
        }

        protected void OnAddLogEntry(object sender, System.EventArgs e)
        {
            AddLogEntry dlg = new AddLogEntry();
            // The log dialog opens with the remote instrument's name already selected.
            dlg.SelectedInstrument = iRemoteSFC.Name;
            dlg.ShowDialog();
        }

        protected void troubleshootResetNVRam_Click(object sender, System.EventArgs e)
        {
            // The NVRAM reset runs only after a Yes answer. A second message then reminds the user
            // to cycle power; the form itself does nothing further.
            if (iRemoteSFC != null)
            {
                string msg = Resources.GetString("ResetNVRam_Warning");
                DialogResult result = AcquityMessageBox.Show(2, msg, Resources.GetString("ResetNVRam_Caption"),
                    MessageBoxButtons.YesNo,
                    AcquityMessageBox.MessageType.Question);
                if (result == DialogResult.Yes)
                {
                    iRemoteSFC.ResetNVRam();
                    string cyclePowerReminder = Resources.GetString("ResetNVRam_CyclePower");
                    AcquityMessageBox.Show(cyclePowerReminder, Resources.GetString("ResetNVRam_Caption"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Information);
                }
            }
        }
    }
}
