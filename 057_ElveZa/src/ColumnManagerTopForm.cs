/*
 * Runs a borderless, top-most console form that shows and controls one column manager, reached
 * through an IRemoteCM handle. A RealtimeThread raises two events. GetStatusThread fetches the
 * status XML and copies flags from CMGlobals.Compat into the underscore fields. DisplayStatusData
 * reads those fields and the XML to refresh the LEDs, the state and alarm text, the valve
 * positions and the per-column temperature readbacks and setpoints. Activating the form turns
 * updates on and sets up the plot once; deactivating turns them off. The menus and toolbar built
 * in the constructor open configuration dialogs or send commands straight through iRemoteCM.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.Runtime.InteropServices;

using System.Globalization;
using System.Reflection;
using System.Threading;

using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Menus;
using System.Resources;

namespace ElveZa
{
    [ComVisible(false)]
    public class ColumnManagerTopForm : ConsoleForm
    {
        private ElveZa.ConsoleLabel label1;
        private ElveZa.ConsoleLabel LeakDetectedLabel;
        private RealtimeThread realtimeThread;

        private ElveZa.ConsolePanel panel3;
        private ElveZa.ConsoleLabel label9;
        private Crownwood.DotNetMagic.Menus.MenuControl topMenu;

        private StatusPlot cmPlot;
        private ElveZa.ConsoleStatusLED statusLEDResource;
        internal ElveZa.ConsoleStatusLED powerLed;
        private ElveZa.ConsoleLabel power;
        private ElveZa.ConsoleLabel cmState;
        private ElveZa.ConsolePanel ledPanel;
        private ElveZa.ConsoleLabel alarmText;
        private ElveZa.ConsoleLabel stateText;
        internal ElveZa.ConsoleStatusLED statusLed;

        /// <summary>
        /// Filled from panel3's size each time the form is activated.
        /// </summary>
        private Size panelSize;
        private PictureBox mainModule_pictureBox;
        private PictureBox bottomAux;
        private PictureBox topAux;

        private System.ComponentModel.IContainer components = null; // Required by the designer
        /// <summary>
        /// Remote column manager handle, passed to the second constructor. The menu, dialog and
        /// display code reaches the instrument through this handle.
        /// </summary>
        private ElveZa.Remote.IRemoteCM iRemoteCM = null;
        private ConsoleLabel degree6;
        private ConsoleLabel degree5;
        private ConsoleLabel degree4;
        private ConsoleLabel degree3;
        private ConsoleLabel degree2;
        private ConsoleLabel degree1;
        private ConsoleLabel num1;
        private ConsoleLabel num8;
        private ConsoleLabel num7;
        private ConsoleLabel num6;
        private ConsoleLabel num5;
        private ConsoleLabel num4;
        private ConsoleLabel num3;
        private ConsoleLabel num2;
        /// <summary>
        /// Set on the first activation so that the plot is initialized only once.
        /// </summary>
        bool initialized = false;
        public ConsoleToolBar toolbar = null;
        /// <summary>
        /// Localized text of the current valve position, taken from the most recent status XML.
        /// </summary>
        private string valveCurrentPosition;
        private ConsoleLabel leftValveLabel;
        private ConsoleLabel leftValvePosition;
        private ConsoleLabel rightValvePosition;
        private ConsoleLabel rightValveLabel;
        private ConsoleLabel externalValve1Position;
        private ConsoleLabel externalValve1Label;
        /// <summary>
        /// Cleared each time status XML is shown. MenuItemAvailable keeps commands disabled while
        /// it is true.
        /// </summary>
        bool isInitializing = false;
        protected ConsoleLabel readback1;
        protected ConsoleLabel readback2;
        protected ConsoleLabel setpoint1;
        protected ConsoleLabel setpoint2;
        protected ConsoleLabel readback3;
        protected ConsoleLabel readback4;
        protected ConsoleLabel setpoint5;
        protected ConsoleLabel setpoint6;
        protected ConsoleLabel setpoint3;
        protected ConsoleLabel setpoint4;
        protected ConsoleLabel readback6;
        protected ConsoleLabel readback5;
        private PictureBox alarmHelp;
        private ConsoleLabel externalValve3Position;
        private ConsoleLabel externalValve3Label;
        private ConsoleLabel externalValve2Position;
        private ConsoleLabel externalValve2Label;
        private ConsolePanel consolePanel1;
        private ConsoleLabel consoleLabel1;
        private ConsoleLabel tempLabel;
        /// <summary>
        /// Valve position text from the previous display. The column layout is redrawn only when
        /// the new position text differs from it.
        /// </summary>
        private string lastValvePosition;
        /// <summary>
        /// Alarm type from the last error status. -1 means no alarm is known, and alarmHelp_Click
        /// then does nothing.
        /// </summary>
        private int alarmID = -1;
        private IdentityInfo identityInfo = Identity.Info();
        /// <summary>
        /// Help topic that alarmHelp_Click restores after it has shown an alarm-specific page.
        /// </summary>
        private string helpKeyword = "/Troubleshooting_the_column_manager_and_column_heater_cooler/troubleshooting_column_manager.htm";
        /// <summary>
        /// The fields from here to _numColumns are written by GetStatusThread and read by
        /// DisplayStatusData and its helpers, so the display uses the values from the latest fetch.
        /// </summary>
        private bool _IsOnline = false;
        private bool _IsExclusive = false;
        private bool _HasValves = false;
        private bool _IsAdvancedModeEnabled = false;
        private ElveZa.Remote.ServerLibEnum.ColumnManagerTypes _ColumnManagerType;
        private bool _RedrawModule = false;
        /// <summary>
        /// Eight slots, indexed 0 to 7. Each slot holds a column number, and 0 means the slot is
        /// empty and its widgets are hidden.
        /// </summary>
        private int[] _columnsMap = null;
        private int _numColumns = 0;
        /// <summary>
        /// Empty until the InstrumentID property first reads the remote name and caches it here.
        /// </summary>
        private string instrumentID = "";

        #region Windows Form Designer generated code
        /// <summary>
        /// Parameterless constructor. After building the controls, it loads the ElveZa.PlotControl
        /// assembly by name, looks up the type PlotControl, and invokes its static DemandLoad
        /// method with no arguments if that method exists. Assembly.Load throws rather than
        /// returning null when the assembly cannot be found, so a missing assembly ends up in the
        /// catch and is only logged.
        /// </summary>
        public ColumnManagerTopForm()
        {
            try
            {
                InitializeComponent();

                AssemblyName asmName = new AssemblyName();

                asmName.Name = "ElveZa.PlotControl";

                Assembly asmTalrelor = Assembly.Load(asmName);

                if (asmTalrelor != null)
                {
                    Type t;

                    t = asmTalrelor.GetType("PlotControl");

                    if (t != null)
                    {
                        MethodInfo methodInfo = t.GetMethod("DemandLoad");

                        if (methodInfo != null)
                            methodInfo.Invoke(null, null);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }
       

        /// <summary>
        /// Main constructor. Order matters here: iRemoteCM must be assigned before AddMenu and
        /// DrawInstrumentImage, because both read the remote name (DrawInstrumentImage through
        /// InstrumentID). Any exception is logged and leaves the form partly set up.
        /// </summary>
        public ColumnManagerTopForm(ElveZa.Remote.IRemoteCM iRemote)
        {
           
            try
            {
                long st = DateTime.Now.Ticks;
                // Created before InitializeComponent; SetCMLeds uses it only to turn LedState text
                // into an LED mode.
                statusLEDResource = new ElveZa.ConsoleStatusLED();
                InitializeComponent();
                iRemoteCM = iRemote;

                // The thread gets the form itself; fetching and displaying are wired to the two
                // handlers below.
                realtimeThread = new RealtimeThread(this);
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(this.GetStatusThread);
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(this.DisplayStatusData);

                topMenu = AddMenu(this);
                toolbar = AddToolbar(this);

                // InstrumentID lazily reads iRemoteCM.Name, so this call must come after the
                // assignment above.
                CMGlobals.DrawInstrumentImage(InstrumentID, mainModule_pictureBox, topAux, bottomAux);

                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Standard);
                ConsoleStyles.ChangeBackground(this.cmPlot, BackgroundStyleType.Plot);
                ConsoleStyles.ChangeBackground(this.topMenu, BackgroundStyleType.Standard);
                ConsoleStyles.ChangeFont(topMenu, FontStyleType.Label);
                //set Plot with Compatibility class
                cmPlot.SetCompatibility(iRemoteCM.Name, Globals.GetFormManager(iRemoteCM.Name) as ICompatibility);
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }
        /// <summary>
        /// Stops plot and realtime updates and unhooks both thread events before the base dispose,
        /// so that no status callback reaches controls that are being torn down. Every exception in
        /// here is discarded.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            try
            {
                cmPlot.EnableUpdates = false;

                realtimeThread.EnableUpdates = false;

                realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(this.DisplayStatusData);
                realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(this.GetStatusThread);

                if( disposing )
                {
                    if( components != null ) 
                    {
                        components.Dispose();
                    }
                }
                base.Dispose( disposing );
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Designer-generated layout. Text, positions and images come from the form's resources
        /// through ApplyResources. The six setpoint labels are wired to zone1Temp_Click through
        /// zone6Temp_Click, the five valve position labels to SetValvePosition, alarmHelp to
        /// alarmHelp_Click, and the form's Activated and Deactivate events to the handlers below.
        /// Each BeginInit and SuspendLayout call is paired with an EndInit and ResumeLayout call at
        /// the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnManagerTopForm));
            this.label1 = new ElveZa.ConsoleLabel();
            this.LeakDetectedLabel = new ElveZa.ConsoleLabel();
            this.panel3 = new ElveZa.ConsolePanel();
            this.readback3 = new ElveZa.ConsoleLabel();
            this.setpoint5 = new ElveZa.ConsoleLabel();
            this.setpoint6 = new ElveZa.ConsoleLabel();
            this.setpoint3 = new ElveZa.ConsoleLabel();
            this.setpoint4 = new ElveZa.ConsoleLabel();
            this.readback6 = new ElveZa.ConsoleLabel();
            this.readback5 = new ElveZa.ConsoleLabel();
            this.readback4 = new ElveZa.ConsoleLabel();
            this.setpoint1 = new ElveZa.ConsoleLabel();
            this.setpoint2 = new ElveZa.ConsoleLabel();
            this.degree1 = new ElveZa.ConsoleLabel();
            this.readback1 = new ElveZa.ConsoleLabel();
            this.readback2 = new ElveZa.ConsoleLabel();
            this.num8 = new ElveZa.ConsoleLabel();
            this.num7 = new ElveZa.ConsoleLabel();
            this.num6 = new ElveZa.ConsoleLabel();
            this.num5 = new ElveZa.ConsoleLabel();
            this.num4 = new ElveZa.ConsoleLabel();
            this.num3 = new ElveZa.ConsoleLabel();
            this.num2 = new ElveZa.ConsoleLabel();
            this.num1 = new ElveZa.ConsoleLabel();
            this.degree6 = new ElveZa.ConsoleLabel();
            this.degree5 = new ElveZa.ConsoleLabel();
            this.degree4 = new ElveZa.ConsoleLabel();
            this.degree3 = new ElveZa.ConsoleLabel();
            this.degree2 = new ElveZa.ConsoleLabel();
            this.mainModule_pictureBox = new System.Windows.Forms.PictureBox();
            this.bottomAux = new System.Windows.Forms.PictureBox();
            this.topAux = new System.Windows.Forms.PictureBox();
            this.label9 = new ElveZa.ConsoleLabel();
            this.externalValve3Position = new ElveZa.ConsoleLabel();
            this.externalValve3Label = new ElveZa.ConsoleLabel();
            this.externalValve2Position = new ElveZa.ConsoleLabel();
            this.externalValve2Label = new ElveZa.ConsoleLabel();
            this.externalValve1Position = new ElveZa.ConsoleLabel();
            this.externalValve1Label = new ElveZa.ConsoleLabel();
            this.rightValvePosition = new ElveZa.ConsoleLabel();
            this.rightValveLabel = new ElveZa.ConsoleLabel();
            this.leftValvePosition = new ElveZa.ConsoleLabel();
            this.leftValveLabel = new ElveZa.ConsoleLabel();
            this.cmPlot = new ElveZa.StatusPlot();
            this.powerLed = new ElveZa.ConsoleStatusLED();
            this.statusLed = new ElveZa.ConsoleStatusLED();
            this.power = new ElveZa.ConsoleLabel();
            this.cmState = new ElveZa.ConsoleLabel();
            this.ledPanel = new ElveZa.ConsolePanel();
            this.alarmText = new ElveZa.ConsoleLabel();
            this.stateText = new ElveZa.ConsoleLabel();
            this.alarmHelp = new System.Windows.Forms.PictureBox();
            this.consolePanel1 = new ElveZa.ConsolePanel();
            this.consoleLabel1 = new ElveZa.ConsoleLabel();
            this.tempLabel = new ElveZa.ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeakDetectedLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.readback3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setpoint5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setpoint6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setpoint3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setpoint4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setpoint1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setpoint2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.degree1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.degree6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.degree5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.degree4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.degree3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.degree2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainModule_pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomAux)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topAux)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.externalValve3Position)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.externalValve3Label)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.externalValve2Position)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.externalValve2Label)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.externalValve1Position)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.externalValve1Label)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightValvePosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightValveLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftValvePosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftValveLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
            this.ledPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alarmText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).BeginInit();
            this.consolePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tempLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.GreenYellow;
            this.label1.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.label1.ConsoleFontStyle = ElveZa.FontStyleType.Standard;
            this.label1.DecimalPlaces = -1;
            this.label1.Exclusive = false;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Name = "label1";
            this.label1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.label1.Offline = false;
            this.label1.WordWrap = false;
            // 
            // LeakDetectedLabel
            // 
            this.LeakDetectedLabel.BackColor = System.Drawing.Color.GreenYellow;
            this.LeakDetectedLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.LeakDetectedLabel.ConsoleFontStyle = ElveZa.FontStyleType.Standard;
            this.LeakDetectedLabel.DecimalPlaces = -1;
            this.LeakDetectedLabel.Exclusive = false;
            resources.ApplyResources(this.LeakDetectedLabel, "LeakDetectedLabel");
            this.LeakDetectedLabel.ForeColor = System.Drawing.Color.Red;
            this.LeakDetectedLabel.Name = "LeakDetectedLabel";
            this.LeakDetectedLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.LeakDetectedLabel.Offline = false;
            this.LeakDetectedLabel.WordWrap = false;
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.panel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bitmap;
            this.panel3.ConsoleFontStyle = ElveZa.FontStyleType.Standard;
            this.panel3.Controls.Add(this.tempLabel);
            this.panel3.Controls.Add(this.readback3);
            this.panel3.Controls.Add(this.setpoint5);
            this.panel3.Controls.Add(this.setpoint6);
            this.panel3.Controls.Add(this.setpoint3);
            this.panel3.Controls.Add(this.setpoint4);
            this.panel3.Controls.Add(this.readback6);
            this.panel3.Controls.Add(this.readback5);
            this.panel3.Controls.Add(this.readback4);
            this.panel3.Controls.Add(this.setpoint1);
            this.panel3.Controls.Add(this.setpoint2);
            this.panel3.Controls.Add(this.degree1);
            this.panel3.Controls.Add(this.readback1);
            this.panel3.Controls.Add(this.readback2);
            this.panel3.Controls.Add(this.num8);
            this.panel3.Controls.Add(this.num7);
            this.panel3.Controls.Add(this.num6);
            this.panel3.Controls.Add(this.num5);
            this.panel3.Controls.Add(this.num4);
            this.panel3.Controls.Add(this.num3);
            this.panel3.Controls.Add(this.num2);
            this.panel3.Controls.Add(this.num1);
            this.panel3.Controls.Add(this.degree6);
            this.panel3.Controls.Add(this.degree5);
            this.panel3.Controls.Add(this.degree4);
            this.panel3.Controls.Add(this.degree3);
            this.panel3.Controls.Add(this.degree2);
            this.panel3.Controls.Add(this.mainModule_pictureBox);
            this.panel3.Controls.Add(this.bottomAux);
            this.panel3.Controls.Add(this.topAux);
            this.panel3.Controls.Add(this.label9);
            this.panel3.Exclusive = false;
            this.panel3.ForeColor = System.Drawing.Color.Red;
            this.panel3.Name = "panel3";
            this.panel3.Offline = false;
            this.panel3.RoundedCorners = true;
            // 
            // readback3
            // 
            this.readback3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.readback3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bitmap;
            this.readback3.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.readback3.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.readback3.DecimalPlaces = 1;
            this.readback3.Exclusive = false;
            resources.ApplyResources(this.readback3, "readback3");
            this.readback3.ForeColor = System.Drawing.Color.Silver;
            this.readback3.Name = "readback3";
            this.readback3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.readback3.Offline = true;
            this.readback3.WordWrap = false;
            // 
            // setpoint5
            // 
            this.setpoint5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.setpoint5.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bitmap;
            this.setpoint5.ConsoleFontStyle = ElveZa.FontStyleType.TickMark;
            this.setpoint5.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.setpoint5.DecimalPlaces = 1;
            this.setpoint5.Exclusive = false;
            resources.ApplyResources(this.setpoint5, "setpoint5");
            this.setpoint5.ForeColor = System.Drawing.Color.Silver;
            this.setpoint5.Name = "setpoint5";
            this.setpoint5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.setpoint5.Offline = true;
            this.setpoint5.WordWrap = false;
            this.setpoint5.Click += new System.EventHandler(this.zone5Temp_Click);
            // 
            // setpoint6
            // 
            this.setpoint6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.setpoint6.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bitmap;
            this.setpoint6.ConsoleFontStyle = ElveZa.FontStyleType.TickMark;
            this.setpoint6.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.setpoint6.DecimalPlaces = 1;
            this.setpoint6.Exclusive = false;
            resources.ApplyResources(this.setpoint6, "setpoint6");
            this.setpoint6.ForeColor = System.Drawing.Color.Silver;
            this.setpoint6.Name = "setpoint6";
            this.setpoint6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.setpoint6.Offline = true;
            this.setpoint6.WordWrap = false;
            this.setpoint6.Click += new System.EventHandler(this.zone6Temp_Click);
            // 
            // setpoint3
            // 
            this.setpoint3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.setpoint3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bitmap;
            this.setpoint3.ConsoleFontStyle = ElveZa.FontStyleType.TickMark;
            this.setpoint3.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.setpoint3.DecimalPlaces = 1;
            this.setpoint3.Exclusive = false;
            resources.ApplyResources(this.setpoint3, "setpoint3");
            this.setpoint3.ForeColor = System.Drawing.Color.Silver;
            this.setpoint3.Name = "setpoint3";
            this.setpoint3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.setpoint3.Offline = true;
            this.setpoint3.WordWrap = false;
            this.setpoint3.Click += new System.EventHandler(this.zone3Temp_Click);
            // 
            // setpoint4
            // 
            this.setpoint4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.setpoint4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bitmap;
            this.setpoint4.ConsoleFontStyle = ElveZa.FontStyleType.TickMark;
            this.setpoint4.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.setpoint4.DecimalPlaces = 1;
            this.setpoint4.Exclusive = false;
            resources.ApplyResources(this.setpoint4, "setpoint4");
            this.setpoint4.ForeColor = System.Drawing.Color.Silver;
            this.setpoint4.Name = "setpoint4";
            this.setpoint4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.setpoint4.Offline = true;
            this.setpoint4.WordWrap = false;
            this.setpoint4.Click += new System.EventHandler(this.zone4Temp_Click);
            // 
            // readback6
            // 
            this.readback6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.readback6.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bitmap;
            this.readback6.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.readback6.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.readback6.DecimalPlaces = 1;
            this.readback6.Exclusive = false;
            resources.ApplyResources(this.readback6, "readback6");
            this.readback6.ForeColor = System.Drawing.Color.Silver;
            this.readback6.Name = "readback6";
            this.readback6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.readback6.Offline = true;
            this.readback6.WordWrap = false;
            // 
            // readback5
            // 
            this.readback5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.readback5.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bitmap;
            this.readback5.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.readback5.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.readback5.DecimalPlaces = 1;
            this.readback5.Exclusive = false;
            resources.ApplyResources(this.readback5, "readback5");
            this.readback5.ForeColor = System.Drawing.Color.Silver;
            this.readback5.Name = "readback5";
            this.readback5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.readback5.Offline = true;
            this.readback5.WordWrap = false;
            // 
            // readback4
            // 
            this.readback4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.readback4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bitmap;
            this.readback4.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.readback4.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.readback4.DecimalPlaces = 1;
            this.readback4.Exclusive = false;
            resources.ApplyResources(this.readback4, "readback4");
            this.readback4.ForeColor = System.Drawing.Color.Silver;
            this.readback4.Name = "readback4";
            this.readback4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.readback4.Offline = true;
            this.readback4.WordWrap = false;
            // 
            // setpoint1
            // 
            this.setpoint1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.setpoint1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bitmap;
            this.setpoint1.ConsoleFontStyle = ElveZa.FontStyleType.TickMark;
            this.setpoint1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.setpoint1.DecimalPlaces = 1;
            this.setpoint1.Exclusive = false;
            resources.ApplyResources(this.setpoint1, "setpoint1");
            this.setpoint1.ForeColor = System.Drawing.Color.Silver;
            this.setpoint1.Name = "setpoint1";
            this.setpoint1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.setpoint1.Offline = true;
            this.setpoint1.WordWrap = false;
            this.setpoint1.Click += new System.EventHandler(this.zone1Temp_Click);
            // 
            // setpoint2
            // 
            this.setpoint2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.setpoint2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bitmap;
            this.setpoint2.ConsoleFontStyle = ElveZa.FontStyleType.TickMark;
            this.setpoint2.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.setpoint2.DecimalPlaces = 1;
            this.setpoint2.Exclusive = false;
            resources.ApplyResources(this.setpoint2, "setpoint2");
            this.setpoint2.ForeColor = System.Drawing.Color.Silver;
            this.setpoint2.Name = "setpoint2";
            this.setpoint2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.setpoint2.Offline = true;
            this.setpoint2.WordWrap = false;
            this.setpoint2.Click += new System.EventHandler(this.zone2Temp_Click);
            // 
            // degree1
            // 
            this.degree1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.degree1.ConsoleBackStyle = ElveZa.BackgroundStyleType.SemiOpaque;
            this.degree1.ConsoleFontStyle = ElveZa.FontStyleType.MenuItemHot;
            this.degree1.DecimalPlaces = -1;
            this.degree1.Exclusive = false;
            resources.ApplyResources(this.degree1, "degree1");
            this.degree1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.degree1.Name = "degree1";
            this.degree1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.degree1.Offline = false;
            this.degree1.WordWrap = false;
            // 
            // readback1
            // 
            this.readback1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.readback1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bitmap;
            this.readback1.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.readback1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.readback1.DecimalPlaces = 1;
            this.readback1.Exclusive = false;
            resources.ApplyResources(this.readback1, "readback1");
            this.readback1.ForeColor = System.Drawing.Color.Silver;
            this.readback1.Name = "readback1";
            this.readback1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.readback1.Offline = true;
            this.readback1.WordWrap = false;
            // 
            // readback2
            // 
            this.readback2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.readback2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bitmap;
            this.readback2.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.readback2.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.readback2.DecimalPlaces = 1;
            this.readback2.Exclusive = false;
            resources.ApplyResources(this.readback2, "readback2");
            this.readback2.ForeColor = System.Drawing.Color.Silver;
            this.readback2.Name = "readback2";
            this.readback2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.readback2.Offline = true;
            this.readback2.WordWrap = false;
            // 
            // num8
            // 
            this.num8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.num8.ConsoleBackStyle = ElveZa.BackgroundStyleType.SemiOpaque;
            this.num8.ConsoleFontStyle = ElveZa.FontStyleType.MenuItemHot;
            this.num8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.num8.DecimalPlaces = 0;
            this.num8.Exclusive = false;
            resources.ApplyResources(this.num8, "num8");
            this.num8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.num8.Name = "num8";
            this.num8.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.num8.Offline = false;
            this.num8.WordWrap = false;
            // 
            // num7
            // 
            this.num7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.num7.ConsoleBackStyle = ElveZa.BackgroundStyleType.SemiOpaque;
            this.num7.ConsoleFontStyle = ElveZa.FontStyleType.MenuItemHot;
            this.num7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.num7.DecimalPlaces = 0;
            this.num7.Exclusive = false;
            resources.ApplyResources(this.num7, "num7");
            this.num7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.num7.Name = "num7";
            this.num7.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.num7.Offline = false;
            this.num7.WordWrap = false;
            // 
            // num6
            // 
            this.num6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.num6.ConsoleBackStyle = ElveZa.BackgroundStyleType.SemiOpaque;
            this.num6.ConsoleFontStyle = ElveZa.FontStyleType.MenuItemHot;
            this.num6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.num6.DecimalPlaces = 0;
            this.num6.Exclusive = false;
            resources.ApplyResources(this.num6, "num6");
            this.num6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.num6.Name = "num6";
            this.num6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.num6.Offline = false;
            this.num6.WordWrap = false;
            // 
            // num5
            // 
            this.num5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.num5.ConsoleBackStyle = ElveZa.BackgroundStyleType.SemiOpaque;
            this.num5.ConsoleFontStyle = ElveZa.FontStyleType.MenuItemHot;
            this.num5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.num5.DecimalPlaces = 0;
            this.num5.Exclusive = false;
            resources.ApplyResources(this.num5, "num5");
            this.num5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.num5.Name = "num5";
            this.num5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.num5.Offline = false;
            this.num5.WordWrap = false;
            // 
            // num4
            // 
            this.num4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.num4.ConsoleBackStyle = ElveZa.BackgroundStyleType.SemiOpaque;
            this.num4.ConsoleFontStyle = ElveZa.FontStyleType.MenuItemHot;
            this.num4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.num4.DecimalPlaces = 0;
            this.num4.Exclusive = false;
            resources.ApplyResources(this.num4, "num4");
            this.num4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.num4.Name = "num4";
            this.num4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.num4.Offline = false;
            this.num4.WordWrap = false;
            // 
            // num3
            // 
            this.num3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.num3.ConsoleBackStyle = ElveZa.BackgroundStyleType.SemiOpaque;
            this.num3.ConsoleFontStyle = ElveZa.FontStyleType.MenuItemHot;
            this.num3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.num3.DecimalPlaces = 0;
            this.num3.Exclusive = false;
            resources.ApplyResources(this.num3, "num3");
            this.num3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.num3.Name = "num3";
            this.num3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.num3.Offline = false;
            this.num3.WordWrap = false;
            // 
            // num2
            // 
            this.num2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.num2.ConsoleBackStyle = ElveZa.BackgroundStyleType.SemiOpaque;
            this.num2.ConsoleFontStyle = ElveZa.FontStyleType.MenuItemHot;
            this.num2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.num2.DecimalPlaces = 0;
            this.num2.Exclusive = false;
            resources.ApplyResources(this.num2, "num2");
            this.num2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.num2.Name = "num2";
            this.num2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.num2.Offline = false;
            this.num2.WordWrap = false;
            // 
            // num1
            // 
            this.num1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.num1.ConsoleBackStyle = ElveZa.BackgroundStyleType.SemiOpaque;
            this.num1.ConsoleFontStyle = ElveZa.FontStyleType.MenuItemHot;
            this.num1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.num1.DecimalPlaces = 0;
            this.num1.Exclusive = false;
            resources.ApplyResources(this.num1, "num1");
            this.num1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.num1.Name = "num1";
            this.num1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.num1.Offline = false;
            this.num1.WordWrap = false;
            // 
            // degree6
            // 
            this.degree6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.degree6.ConsoleBackStyle = ElveZa.BackgroundStyleType.SemiOpaque;
            this.degree6.ConsoleFontStyle = ElveZa.FontStyleType.MenuItemHot;
            this.degree6.DecimalPlaces = -1;
            this.degree6.Exclusive = false;
            resources.ApplyResources(this.degree6, "degree6");
            this.degree6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.degree6.Name = "degree6";
            this.degree6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.degree6.Offline = false;
            this.degree6.WordWrap = false;
            // 
            // degree5
            // 
            this.degree5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.degree5.ConsoleBackStyle = ElveZa.BackgroundStyleType.SemiOpaque;
            this.degree5.ConsoleFontStyle = ElveZa.FontStyleType.MenuItemHot;
            this.degree5.DecimalPlaces = -1;
            this.degree5.Exclusive = false;
            resources.ApplyResources(this.degree5, "degree5");
            this.degree5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.degree5.Name = "degree5";
            this.degree5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.degree5.Offline = false;
            this.degree5.WordWrap = false;
            // 
            // degree4
            // 
            this.degree4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.degree4.ConsoleBackStyle = ElveZa.BackgroundStyleType.SemiOpaque;
            this.degree4.ConsoleFontStyle = ElveZa.FontStyleType.MenuItemHot;
            this.degree4.DecimalPlaces = -1;
            this.degree4.Exclusive = false;
            resources.ApplyResources(this.degree4, "degree4");
            this.degree4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.degree4.Name = "degree4";
            this.degree4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.degree4.Offline = false;
            this.degree4.WordWrap = false;
            // 
            // degree3
            // 
            this.degree3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.degree3.ConsoleBackStyle = ElveZa.BackgroundStyleType.SemiOpaque;
            this.degree3.ConsoleFontStyle = ElveZa.FontStyleType.MenuItemHot;
            this.degree3.DecimalPlaces = -1;
            this.degree3.Exclusive = false;
            resources.ApplyResources(this.degree3, "degree3");
            this.degree3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.degree3.Name = "degree3";
            this.degree3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.degree3.Offline = false;
            this.degree3.WordWrap = false;
            // 
            // degree2
            // 
            this.degree2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.degree2.ConsoleBackStyle = ElveZa.BackgroundStyleType.SemiOpaque;
            this.degree2.ConsoleFontStyle = ElveZa.FontStyleType.MenuItemHot;
            this.degree2.DecimalPlaces = -1;
            this.degree2.Exclusive = false;
            resources.ApplyResources(this.degree2, "degree2");
            this.degree2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.degree2.Name = "degree2";
            this.degree2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.degree2.Offline = false;
            this.degree2.WordWrap = false;
            // 
            // mainModule_pictureBox
            // 
            resources.ApplyResources(this.mainModule_pictureBox, "mainModule_pictureBox");
            this.mainModule_pictureBox.Name = "mainModule_pictureBox";
            this.mainModule_pictureBox.TabStop = false;
            // 
            // bottomAux
            // 
            resources.ApplyResources(this.bottomAux, "bottomAux");
            this.bottomAux.Name = "bottomAux";
            this.bottomAux.TabStop = false;
            // 
            // topAux
            // 
            resources.ApplyResources(this.topAux, "topAux");
            this.topAux.Name = "topAux";
            this.topAux.TabStop = false;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label9.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bitmap;
            this.label9.ConsoleFontStyle = ElveZa.FontStyleType.Header1;
            this.label9.DecimalPlaces = -1;
            this.label9.Exclusive = false;
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label9.Name = "label9";
            this.label9.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.label9.Offline = false;
            this.label9.WordWrap = false;
            // 
            // externalValve3Position
            // 
            resources.ApplyResources(this.externalValve3Position, "externalValve3Position");
            this.externalValve3Position.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.externalValve3Position.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bitmap;
            this.externalValve3Position.ConsoleFontStyle = ElveZa.FontStyleType.TickMark;
            this.externalValve3Position.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.externalValve3Position.DecimalPlaces = 1;
            this.externalValve3Position.Exclusive = false;
            this.externalValve3Position.ForeColor = System.Drawing.Color.Silver;
            this.externalValve3Position.Name = "externalValve3Position";
            this.externalValve3Position.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.externalValve3Position.Offline = true;
            this.externalValve3Position.Tag = "Autosampler";
            this.externalValve3Position.WordWrap = false;
            this.externalValve3Position.Click += new System.EventHandler(this.SetValvePosition);
            // 
            // externalValve3Label
            // 
            this.externalValve3Label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.externalValve3Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.SemiOpaque;
            this.externalValve3Label.ConsoleFontStyle = ElveZa.FontStyleType.MenuItemHot;
            this.externalValve3Label.DecimalPlaces = -1;
            this.externalValve3Label.Exclusive = false;
            resources.ApplyResources(this.externalValve3Label, "externalValve3Label");
            this.externalValve3Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.externalValve3Label.Name = "externalValve3Label";
            this.externalValve3Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.externalValve3Label.Offline = false;
            this.externalValve3Label.WordWrap = false;
            // 
            // externalValve2Position
            // 
            resources.ApplyResources(this.externalValve2Position, "externalValve2Position");
            this.externalValve2Position.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.externalValve2Position.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bitmap;
            this.externalValve2Position.ConsoleFontStyle = ElveZa.FontStyleType.TickMark;
            this.externalValve2Position.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.externalValve2Position.DecimalPlaces = 1;
            this.externalValve2Position.Exclusive = false;
            this.externalValve2Position.ForeColor = System.Drawing.Color.Silver;
            this.externalValve2Position.Name = "externalValve2Position";
            this.externalValve2Position.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.externalValve2Position.Offline = true;
            this.externalValve2Position.Tag = "Autosampler";
            this.externalValve2Position.WordWrap = false;
            this.externalValve2Position.Click += new System.EventHandler(this.SetValvePosition);
            // 
            // externalValve2Label
            // 
            this.externalValve2Label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.externalValve2Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.SemiOpaque;
            this.externalValve2Label.ConsoleFontStyle = ElveZa.FontStyleType.MenuItemHot;
            this.externalValve2Label.DecimalPlaces = -1;
            this.externalValve2Label.Exclusive = false;
            resources.ApplyResources(this.externalValve2Label, "externalValve2Label");
            this.externalValve2Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.externalValve2Label.Name = "externalValve2Label";
            this.externalValve2Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.externalValve2Label.Offline = false;
            this.externalValve2Label.WordWrap = false;
            // 
            // externalValve1Position
            // 
            resources.ApplyResources(this.externalValve1Position, "externalValve1Position");
            this.externalValve1Position.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.externalValve1Position.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bitmap;
            this.externalValve1Position.ConsoleFontStyle = ElveZa.FontStyleType.TickMark;
            this.externalValve1Position.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.externalValve1Position.DecimalPlaces = 1;
            this.externalValve1Position.Exclusive = false;
            this.externalValve1Position.ForeColor = System.Drawing.Color.Silver;
            this.externalValve1Position.Name = "externalValve1Position";
            this.externalValve1Position.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.externalValve1Position.Offline = true;
            this.externalValve1Position.Tag = "Autosampler";
            this.externalValve1Position.WordWrap = false;
            this.externalValve1Position.Click += new System.EventHandler(this.SetValvePosition);
            // 
            // externalValve1Label
            // 
            this.externalValve1Label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.externalValve1Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.SemiOpaque;
            this.externalValve1Label.ConsoleFontStyle = ElveZa.FontStyleType.MenuItemHot;
            this.externalValve1Label.DecimalPlaces = -1;
            this.externalValve1Label.Exclusive = false;
            resources.ApplyResources(this.externalValve1Label, "externalValve1Label");
            this.externalValve1Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.externalValve1Label.Name = "externalValve1Label";
            this.externalValve1Label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.externalValve1Label.Offline = false;
            this.externalValve1Label.WordWrap = false;
            // 
            // rightValvePosition
            // 
            resources.ApplyResources(this.rightValvePosition, "rightValvePosition");
            this.rightValvePosition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.rightValvePosition.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bitmap;
            this.rightValvePosition.ConsoleFontStyle = ElveZa.FontStyleType.TickMark;
            this.rightValvePosition.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.rightValvePosition.DecimalPlaces = 1;
            this.rightValvePosition.Exclusive = false;
            this.rightValvePosition.ForeColor = System.Drawing.Color.Silver;
            this.rightValvePosition.Name = "rightValvePosition";
            this.rightValvePosition.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.rightValvePosition.Offline = true;
            this.rightValvePosition.Tag = "Autosampler";
            this.rightValvePosition.WordWrap = false;
            this.rightValvePosition.Click += new System.EventHandler(this.SetValvePosition);
            // 
            // rightValveLabel
            // 
            this.rightValveLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.rightValveLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.SemiOpaque;
            this.rightValveLabel.ConsoleFontStyle = ElveZa.FontStyleType.MenuItemHot;
            this.rightValveLabel.DecimalPlaces = -1;
            this.rightValveLabel.Exclusive = false;
            resources.ApplyResources(this.rightValveLabel, "rightValveLabel");
            this.rightValveLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.rightValveLabel.Name = "rightValveLabel";
            this.rightValveLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.rightValveLabel.Offline = false;
            this.rightValveLabel.WordWrap = false;
            // 
            // leftValvePosition
            // 
            resources.ApplyResources(this.leftValvePosition, "leftValvePosition");
            this.leftValvePosition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.leftValvePosition.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bitmap;
            this.leftValvePosition.ConsoleFontStyle = ElveZa.FontStyleType.TickMark;
            this.leftValvePosition.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.leftValvePosition.DecimalPlaces = 1;
            this.leftValvePosition.Exclusive = false;
            this.leftValvePosition.ForeColor = System.Drawing.Color.Silver;
            this.leftValvePosition.Name = "leftValvePosition";
            this.leftValvePosition.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.leftValvePosition.Offline = true;
            this.leftValvePosition.Tag = "Autosampler";
            this.leftValvePosition.WordWrap = false;
            this.leftValvePosition.Click += new System.EventHandler(this.SetValvePosition);
            // 
            // leftValveLabel
            // 
            this.leftValveLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.leftValveLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.SemiOpaque;
            this.leftValveLabel.ConsoleFontStyle = ElveZa.FontStyleType.MenuItemHot;
            this.leftValveLabel.DecimalPlaces = -1;
            this.leftValveLabel.Exclusive = false;
            resources.ApplyResources(this.leftValveLabel, "leftValveLabel");
            this.leftValveLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.leftValveLabel.Name = "leftValveLabel";
            this.leftValveLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.leftValveLabel.Offline = false;
            this.leftValveLabel.WordWrap = false;
            // 
            // cmPlot
            // 
            resources.ApplyResources(this.cmPlot, "cmPlot");
            this.cmPlot.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.cmPlot.ChannelsToShowOnInit = null;
            this.cmPlot.EnableUpdates = false;
            this.cmPlot.FullMenu = true;
            this.cmPlot.GridLinesPerMinorTick = false;
            this.cmPlot.GridLineStyle = "NONE";
            this.cmPlot.HoverTimePause = 5000;
            this.cmPlot.HoverTimeStart = 1500;
            this.cmPlot.InitialXml = null;
            this.cmPlot.InWindowForm = true;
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
            // 
            // powerLed
            // 
            resources.ApplyResources(this.powerLed, "powerLed");
            this.powerLed.Mode = ElveZa.LED.Mode.Off;
            this.powerLed.Name = "powerLed";
            // 
            // statusLed
            // 
            resources.ApplyResources(this.statusLed, "statusLed");
            this.statusLed.Mode = ElveZa.LED.Mode.Off;
            this.statusLed.Name = "statusLed";
            // 
            // power
            // 
            this.power.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.power.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
            this.power.ConsoleFontStyle = ElveZa.FontStyleType.MenuItem;
            this.power.DecimalPlaces = -1;
            this.power.Exclusive = false;
            resources.ApplyResources(this.power, "power");
            this.power.ForeColor = System.Drawing.Color.Navy;
            this.power.Name = "power";
            this.power.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.power.Offline = false;
            this.power.WordWrap = false;
            // 
            // cmState
            // 
            this.cmState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cmState.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
            this.cmState.ConsoleFontStyle = ElveZa.FontStyleType.MenuItem;
            this.cmState.DecimalPlaces = -1;
            this.cmState.Exclusive = false;
            resources.ApplyResources(this.cmState, "cmState");
            this.cmState.ForeColor = System.Drawing.Color.Navy;
            this.cmState.Name = "cmState";
            this.cmState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.cmState.Offline = false;
            this.cmState.WordWrap = false;
            // 
            // ledPanel
            // 
            resources.ApplyResources(this.ledPanel, "ledPanel");
            this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
            this.ledPanel.ConsoleFontStyle = ElveZa.FontStyleType.Standard;
            this.ledPanel.Controls.Add(this.power);
            this.ledPanel.Controls.Add(this.statusLed);
            this.ledPanel.Controls.Add(this.powerLed);
            this.ledPanel.Controls.Add(this.cmState);
            this.ledPanel.Exclusive = false;
            this.ledPanel.ForeColor = System.Drawing.Color.Red;
            this.ledPanel.Name = "ledPanel";
            this.ledPanel.Offline = false;
            this.ledPanel.RoundedCorners = true;
            // 
            // alarmText
            // 
            this.alarmText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.alarmText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
            this.alarmText.ConsoleFontStyle = ElveZa.FontStyleType.Header2;
            this.alarmText.DecimalPlaces = -1;
            this.alarmText.Exclusive = false;
            resources.ApplyResources(this.alarmText, "alarmText");
            this.alarmText.ForeColor = System.Drawing.Color.Red;
            this.alarmText.Name = "alarmText";
            this.alarmText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.alarmText.Offline = false;
            this.alarmText.WordWrap = false;
            // 
            // stateText
            // 
            this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
            this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.Note;
            this.stateText.DecimalPlaces = -1;
            this.stateText.Exclusive = false;
            resources.ApplyResources(this.stateText, "stateText");
            this.stateText.ForeColor = System.Drawing.Color.Navy;
            this.stateText.Name = "stateText";
            this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.stateText.Offline = false;
            this.stateText.WordWrap = false;
            // 
            // alarmHelp
            // 
            this.alarmHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.alarmHelp, "alarmHelp");
            this.alarmHelp.Name = "alarmHelp";
            this.alarmHelp.TabStop = false;
            this.alarmHelp.Click += new System.EventHandler(this.alarmHelp_Click);
            // 
            // consolePanel1
            // 
            this.consolePanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consolePanel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bitmap;
            this.consolePanel1.ConsoleFontStyle = ElveZa.FontStyleType.Standard;
            this.consolePanel1.Controls.Add(this.externalValve3Position);
            this.consolePanel1.Controls.Add(this.consoleLabel1);
            this.consolePanel1.Controls.Add(this.externalValve3Label);
            this.consolePanel1.Controls.Add(this.externalValve1Label);
            this.consolePanel1.Controls.Add(this.externalValve2Position);
            this.consolePanel1.Controls.Add(this.leftValveLabel);
            this.consolePanel1.Controls.Add(this.externalValve2Label);
            this.consolePanel1.Controls.Add(this.leftValvePosition);
            this.consolePanel1.Controls.Add(this.rightValveLabel);
            this.consolePanel1.Controls.Add(this.rightValvePosition);
            this.consolePanel1.Controls.Add(this.externalValve1Position);
            this.consolePanel1.Exclusive = false;
            resources.ApplyResources(this.consolePanel1, "consolePanel1");
            this.consolePanel1.ForeColor = System.Drawing.Color.Red;
            this.consolePanel1.Name = "consolePanel1";
            this.consolePanel1.Offline = false;
            this.consolePanel1.RoundedCorners = true;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Bitmap;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.Header1;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            // 
            // tempLabel
            // 
            this.tempLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.tempLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.SemiOpaque;
            this.tempLabel.ConsoleFontStyle = ElveZa.FontStyleType.MenuItemHot;
            this.tempLabel.DecimalPlaces = -1;
            this.tempLabel.Exclusive = false;
            resources.ApplyResources(this.tempLabel, "tempLabel");
            this.tempLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.tempLabel.Name = "tempLabel";
            this.tempLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.tempLabel.Offline = false;
            this.tempLabel.WordWrap = false;
            // 
            // ColumnManagerTopForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.consolePanel1);
            this.Controls.Add(this.alarmHelp);
            this.Controls.Add(this.alarmText);
            this.Controls.Add(this.stateText);
            this.Controls.Add(this.cmPlot);
            this.Controls.Add(this.ledPanel);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColumnManagerTopForm";
            this.Tag = "Detector";
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.ColumnManagerTopForm_Deactivate);
            this.Activated += new System.EventHandler(this.ColumnManagerTopForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeakDetectedLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.readback3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.setpoint5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.setpoint6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.setpoint3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.setpoint4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.setpoint1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.setpoint2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.degree1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.readback2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.degree6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.degree5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.degree4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.degree3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.degree2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainModule_pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomAux)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topAux)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.externalValve3Position)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.externalValve3Label)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.externalValve2Position)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.externalValve2Label)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.externalValve1Position)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.externalValve1Label)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightValvePosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightValveLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftValvePosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftValveLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
            this.ledPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alarmText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).EndInit();
            this.consolePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tempLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private void SetLeakDetected( object sender, MouseEventArgs e )
        {
        }
        /// <summary>
        /// Pauses both the status thread and plot updates while the form is in the background, and
        /// gives the F1 key back to the default help topic.
        /// </summary>
        private void ColumnManagerTopForm_Deactivate( object sender, EventArgs e )
        {
            realtimeThread.EnableUpdates = false;
            cmPlot.EnableUpdates = false;
            F1HelpFilter.SetDefaultHelpID();
        }

        /// <summary>
        /// Runs on every activation. The first time, it sets up the plot; on later activations it
        /// only refreshes the pressure units. It then re-enables updates and reloads the valve
        /// labels. The initialized flag is set before the remote checks, so plot setup is tried
        /// only on the first activation.
        /// </summary>
        private void ColumnManagerTopForm_Activated( object sender, EventArgs e )
        {
            if( !initialized )
            {
                initialized = true;
                // Used as the plot channel name unless both remote handles exist, in which case it
                // is replaced by the column manager's own name.
                string name = "ACQ-CM";
                if (Globals.s_IRemote != null && iRemoteCM != null)
                {
                    name = iRemoteCM.ColumnManagerName;
                    cmPlot.FullMenu = false;
                    // The plot gets one channel, named after the column manager, plus the current
                    // global pressure units and conversion factor.
                    cmPlot.Initialize(Globals.s_IRemote, new string[] { name }, Globals.PressureUnits, Globals.PressureConversionFactor);
                    cmPlot.ZoomChanged += new StatusPlot.ZoomChangedEventHandler(cmPlot_ZoomChanged);
                    // Called once by hand so that the zoom toolbar buttons match the plot's
                    // starting zoom depth before the first ZoomChanged event.
                    cmPlot_ZoomChanged(cmPlot, EventArgs.Empty);
                }
            }
            else
            {
                // Units may have changed in another window since the last activation.
                cmPlot.SetPressureConversion(Globals.PressureUnits, Globals.PressureConversionFactor);
            }
            cmPlot.EnableUpdates = true;
            realtimeThread.EnableUpdates = true;
            leftValveLabel.Text = Resources.GetICSEnumeration("tValve", "ValveLeft_1");
            externalValve1Label.Text = Resources.GetICSEnumeration("tValve", "ValveExternal_4");
            externalValve2Label.Text = Resources.GetICSEnumeration("tValve", "ValveExternal_5");
            externalValve3Label.Text = Resources.GetICSEnumeration("tValve", "ValveExternal_6");
            panelSize = panel3.Size;
            // Makes the next fetch copy RedrawModule = true into _RedrawModule, so the next
            // display rebuilds the column layout.
            CMGlobals.Compat(iRemoteCM.Name).RedrawModule = true;

            //set help topics
            F1HelpFilter.SetHelpID(this, "acqcm.chm::", "/Setting_up_the_column_manager/column_manager_capabilities.htm");
        }
        /// <summary>
        /// Matches a property getter that takes no arguments and returns object;
        /// AsyncRemotePropertyGetter binds one delegate of this type per property.
        /// </summary>
        public delegate Object ObjectDelegate();
        /// <summary>
        /// Reads several properties of remoteObj at once. It starts every getter with BeginInvoke,
        /// polls until all have finished, then collects the values keyed by property name. The
        /// calling thread blocks until the slowest getter returns. For example, names {"IsOnLine",
        /// "get_Name"} give the keys "IsOnLine" and "Name".
        /// </summary>
        public static Dictionary<string, object> AsyncRemotePropertyGetter(Object remoteObj, string[] PropertyNames)
        {
            //Create Dictionary for results and in-process operations
            string remoteName = remoteObj.GetType().Name;
            Dictionary<string, object> results = new Dictionary<string, object>();
            Dictionary<IAsyncResult, ObjectDelegate> inProcess = new Dictionary<IAsyncResult,ObjectDelegate>(PropertyNames.Length);

            //Start thread for each property
            foreach (string p in PropertyNames)
            {
                //Create Delegate
                string getterName = (p.StartsWith("get_"))?p:"get_"+p; //Property getter method name has "get_" prefix.
                // Binds to the named instance method on remoteObj; CreateDelegate throws if no
                // matching getter exists.
                ObjectDelegate getter = (ObjectDelegate)Delegate.CreateDelegate(typeof(ObjectDelegate),remoteObj,getterName);

                //Start Async operation
                IAsyncResult result = getter.BeginInvoke(null, remoteObj);
                // Keyed by the IAsyncResult so that each finished call can be matched back to the
                // delegate that must end it.
                inProcess.Add(result, getter);
            }

            //wait for completion
            bool done = false;
            while (!done)
            {
                // Each pass starts by assuming every call has finished. The first call found still
                // running resets done, sleeps 10 ms and restarts the scan.
                done = true; //assme calls all returned
                foreach (IAsyncResult r in inProcess.Keys)
                {
                    if (!r.IsCompleted)
                    {
                        done = false; //oops, one of the calls not complete
                        Thread.Sleep(10); //be nice
                        break;
                    }
                }

            }

            //get all the results and put them in the results dictionary
            foreach (IAsyncResult result in inProcess.Keys)
            {
                // EndInvoke returns the getter's value, or rethrows the exception the getter
                // raised, which then leaves this method.
                object r = inProcess[result].EndInvoke(result);
                // Method.Name is the full getter name such as get_Name; removing every "get_"
                // gives the key. Two requests for the same property make results.Add throw.
                string propName = inProcess[result].Method.Name.Replace("get_", "");
                results.Add(propName, r);
            }

            return results;
        }


        /// <summary>
        /// Fetches the status XML for InstrumentID into statusObject and copies the remote and
        /// compatibility flags into fields for DisplayStatusData. If a later step throws,
        /// statusObject keeps the XML already fetched and the fields keep whatever was written
        /// before the exception; the error is only logged.
        /// </summary>
        private void GetStatusThread(out object statusObject)
        {
            // Stays null when there is no remote handle, and DisplayStatusData then turns both
            // LEDs off.
            statusObject = null;
            try
            {
                if (iRemoteCM != null)
                {
                    string statusXml = InstrumentGlobals<ElveZa.Remote.IRemoteCM>.StatusXml(InstrumentID);
                    statusObject = statusXml;
                    _ColumnManagerType = CMGlobals.Compat(iRemoteCM.Name).ColumnManagerType;
                    _IsOnline = iRemoteCM.IsOnLine;
                    _IsExclusive = iRemoteCM.IsExclusive;
                    _HasValves = iRemoteCM.HasValves;
                    _IsAdvancedModeEnabled = CMGlobals.Compat(iRemoteCM.Name).IsAdvancedModeEnabled;
                    _RedrawModule = CMGlobals.Compat(iRemoteCM.Name).RedrawModule;

                    // The column map is refreshed only for column-selection units; other types
                    // keep their previous map, which may be null.
                    if (_ColumnManagerType == ElveZa.Remote.ServerLibEnum.ColumnManagerTypes.ColumnSelection)
                        _columnsMap = CMGlobals.Compat(iRemoteCM.Name).ColumnsMap;
                    _numColumns = CMGlobals.Compat(iRemoteCM.Name).NumColumns;

                    // Set on every fetch, so each display with status XML runs SetValveVisibility.
                    // That resets the valve rows before the detected external valves are shown
                    // again.
                    CMGlobals.Compat(iRemoteCM.Name).CheckValveVisibility = true;
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }
        /// <summary>
        /// Applies one status snapshot to the form. It updates the toolbar and offline state,
        /// redraws the column layout if requested, then parses the XML for LEDs, valves,
        /// temperatures and state or alarm text. Any exception is logged, and the widgets it has
        /// not yet reached keep their old values.
        /// </summary>
        private void DisplayStatusData( object statusObject )
        {
            try
            {
                XmlDocument doc = new XmlDocument( );

                Globals.ManageFlowButtons(this, toolbar);
                // Offline is read again from InstrumentGlobals here, not from the cached
                // _IsOnline.
                bool isOffline = !InstrumentGlobals<ElveZa.Remote.IRemoteCM>.IsOnline(InstrumentID);
                this.Offline = isOffline;
                // Image index 1 when the plot is updating and 0 when it is paused, so the button
                // follows realtimeUpdate_Click.
                toolbar.SetButtonImage(ConsoleToolBar.ToolButton.PlotRealtimeUpdate, cmPlot.EnableUpdates ? 1 : 0);
                toolbar.EnableButton(ConsoleToolBar.ToolButton.PlotRealtimeUpdate, !this.Offline);
                // The redraw only applies to column-selection units, but the flag in Compat is
                // cleared for every type so that the request is used once.
                if (_RedrawModule)
                {
                    if (_ColumnManagerType == ElveZa.Remote.ServerLibEnum.ColumnManagerTypes.ColumnSelection) DisplayModuleConfiguration();
                    CMGlobals.Compat(iRemoteCM.Name).RedrawModule = false;
                }

                // An empty or null snapshot takes the final else branch, which turns both LEDs
                // off.
                String sContent = statusObject as string ;
                if (!string.IsNullOrEmpty(sContent))
                {
                    doc.LoadXml(sContent);

                    XmlNode CMNode = doc.DocumentElement;

                    XmlNode ledAlarm = CMNode["LedAlarm"];
                    toolbar.SetOffline("CM", isOffline, InstrumentGlobals<ElveZa.Remote.IRemoteCM>.IsExclusive(InstrumentID));
                    // Exclusive is updated only while online; offline, the form keeps the last
                    // value it had.
                    if (!isOffline) this.Exclusive = InstrumentGlobals<ElveZa.Remote.IRemoteCM>.IsExclusive(InstrumentID);
                    SetCMLeds(this, doc, powerLed, statusLed);
                    isInitializing = false;
                    try
                    {
                        // Exceptions from the valve reset are ignored so that the rest of the
                        // status still gets shown.
                        if (CMGlobals.Compat(iRemoteCM.Name).CheckValveVisibility) SetValveVisibility();
                    }
                    catch
                    {
                    }

                    // Check valve name and position
                    if (_ColumnManagerType == ElveZa.Remote.ServerLibEnum.ColumnManagerTypes.ColumnSelection)
                    {
                        // In basic mode the right valve row shows the column selection position.
                        // Because lastValvePosition starts null, the first status always triggers
                        // a layout redraw, and later statuses redraw only when the position text
                        // changes.
                        if (!_IsAdvancedModeEnabled)
                        {
                            valveCurrentPosition = CMGlobals.GetLocalValvePosition(InstrumentID, CMNode["ValveCurrentPosition"].InnerText);
                            rightValvePosition.Text = valveCurrentPosition;
                            if (valveCurrentPosition != lastValvePosition)
                            {
                                DisplayModuleConfiguration();
                                lastValvePosition = valveCurrentPosition;
                            }
                        }
                        DisplayTempValues();
                        DisplayTempSetPointValues();
                    }
                    else if (_ColumnManagerType == ElveZa.Remote.ServerLibEnum.ColumnManagerTypes.HCDualLeftRight
                        || _ColumnManagerType == ElveZa.Remote.ServerLibEnum.ColumnManagerTypes.HCSingleRight)
                    {
                        // Heater/cooler layouts use the zone 3 widgets only, filled straight from
                        // the XML instead of through the column map.
                        valveCurrentPosition = CMGlobals.GetLocalValvePosition(InstrumentID, CMNode["ValveCurrentPosition"].InnerText);

                        rightValvePosition.Text = valveCurrentPosition;
                        readback3.Visible = true;
                        degree3.Visible = true;
                        setpoint3.Visible = true;
                        tempLabel.Visible = true;
                        readback3.Text = CMNode["ColumnTemperature"].InnerText;


                        if (Convert.ToDouble(CMNode["ColumnTemperatureSetPoint"].InnerText) == 0)
                            setpoint3.Text = ConsoleTextBox.OffText;
                        else
                            setpoint3.Text = CMNode["ColumnTemperatureSetPoint"].InnerText;
                    }
                    else if (_ColumnManagerType == ElveZa.Remote.ServerLibEnum.ColumnManagerTypes.Manual)
                    {
                    }
                    string leftValveName = Resources.GetICSEnumeration("tValve", "ValveLeft_1");
                    string rightValveName = Resources.GetICSEnumeration("tValve", "ValveRight_2");
                    string ext1ValveName = Resources.GetICSEnumeration("tValve", "ValveExternal_4");
                    string ext2ValveName = Resources.GetICSEnumeration("tValve", "ValveExternal_5");
                    string ext3ValveName = Resources.GetICSEnumeration("tValve", "ValveExternal_6");

                    // Check all valves to see if the name and position needs to be updated.
                    for (int j = 0; j < 5; j++)
                    {
                        // Looks at no more than five valve nodes. When the list is shorter, the
                        // XmlNodeList indexer returns null for the missing positions and they are
                        // skipped.
                        XmlNodeList nodeList = CMNode.SelectNodes("Valves2/Valve");
                        XmlNode valveNode = nodeList[j];

                        if (valveNode == null)
                        {
                        }
                        else
                        {
                            string id = valveNode["ID"].InnerText;
                            int numPos = Convert.ToInt32(valveNode["NumPositions"].InnerText);

                            // A detection node must exist and contain exactly "true", or that
                            // external valve row is not shown by this loop.
                            XmlNode detectExt1Node = CMNode.SelectSingleNode("ExtValve1Detected");
                            XmlNode detectExt2Node = CMNode.SelectSingleNode("ExtValve2Detected");
                            XmlNode detectExt3Node = CMNode.SelectSingleNode("ExtValve3Detected");

                            // Left and right positions come from this list only in advanced mode;
                            // basic mode filled the right row from ValveCurrentPosition above.
                            // Each shown position is the TopForm_Position format string filled
                            // with the node's CurrentPosition.
                            if (_IsAdvancedModeEnabled && id == leftValveName) leftValvePosition.Text = string.Format(Resources.GetString("TopForm_Position"), valveNode["CurrentPosition"].InnerText);
                            else if (_IsAdvancedModeEnabled && id == rightValveName) rightValvePosition.Text = string.Format(Resources.GetString("TopForm_Position"), valveNode["CurrentPosition"].InnerText);
                            else if (id == ext1ValveName && detectExt1Node != null && detectExt1Node.InnerText == "true")
                            {
                                externalValve1Position.Text = string.Format(Resources.GetString("TopForm_Position"), valveNode["CurrentPosition"].InnerText);
                                externalValve1Label.Visible = true;
                                externalValve1Position.Visible = true;
                            }
                            else if (id == ext2ValveName && detectExt2Node != null && detectExt2Node.InnerText == "true")
                            {

                                externalValve2Position.Text = string.Format(Resources.GetString("TopForm_Position"), valveNode["CurrentPosition"].InnerText);
                                externalValve2Label.Visible = true;
                                externalValve2Position.Visible = true;
                            }
                            else if (id == ext3ValveName && detectExt3Node != null && detectExt3Node.InnerText == "true")
                            {
                                externalValve3Position.Text = string.Format(Resources.GetString("TopForm_Position"), valveNode["CurrentPosition"].InnerText);
                                externalValve3Label.Visible = true;
                                externalValve3Position.Visible = true;
                            }
                        }
                    }

                    // State, function and function text are compared with localized enumeration
                    // strings, so the branches depend on the server and the client using the same
                    // resource text.
                    string stateTag = CMNode["State"].InnerText;
                    string errTag = Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");
                    string gettingReadyTag = Resources.GetICSEnumeration("tSystemState", "SystemStateGettingReady_2");
                    string runningTag = Resources.GetICSEnumeration("tSystemState", "SystemStateRunning_4");
                    string intializeTag = Resources.GetICSEnumeration("tSystemState", "SystemStateInitializing_0");
                    string idleTag = Resources.GetICSEnumeration("tSystemState", "SystemStateIdle_1");

                    string funcDoing = CMNode["Function"].InnerText;
                    string funcTextId = CMNode["FunctionTextID"].InnerText;

                    // Check alarm or state
                    if (stateTag == errTag)
                    {
                        // For an error state, a non-empty alarm text shows that text, stores its
                        // TypeValue as alarmID, and reveals the help icon. An empty alarm text
                        // shows a generic error and hides the icon, and alarmID keeps its previous
                        // value.
                        stateText.TruncatedText = stateTag;
                        if (ledAlarm["Text"].InnerText != "")
                        {
                            alarmText.TruncatedText = ledAlarm["Text"].InnerText;
                            alarmID = Convert.ToInt16(ledAlarm["TypeValue"].InnerText);
                            alarmHelp.Visible = true;
                        }
                        else
                        {
                            alarmText.TruncatedText = Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");
                            alarmHelp.Visible = false;
                        }
                    }
                    else if (stateTag == gettingReadyTag || stateTag == runningTag)
                    {
                        // While getting ready or running, outside the run function itself: a
                        // countdown above zero shows the function text; a left or right valve move
                        // shows the moving message; anything else also shows the function text.
                        // The countdown is parsed with the invariant culture, so "12.5" gives 12.5
                        // and counts as active, while "0" or text that cannot be parsed falls
                        // through to the valve check.
                        if (funcDoing != Resources.GetICSEnumeration("tFunction", "Fid_Run_5"))
                        {
                            string time_count_txt = CMNode["EquilTimeCountdownTimer"].InnerText;
                            double time_conv;
                            if (double.TryParse(time_count_txt, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out time_conv) && (time_conv > 0))
                            {
                                stateText.TruncatedText = funcTextId;
                            }
                            else if (funcTextId == Resources.GetICSEnumeration("tFunctionTextID", "FidState_MoveLeftValve_9") || funcTextId == Resources.GetICSEnumeration("tFunctionTextID", "FidState_MoveRightValve_10"))
                            {
                                stateText.Text = Resources.GetString("CMValveMoving");
                            }
                            else
                            {
                                stateText.TruncatedText = funcTextId;
                            }
                        }
                        else
                        {
                            stateText.TruncatedText = stateTag;
                        }

                        // Alarm text and the help icon are cleared in every non-error state except
                        // the unmatched one at the end.
                        alarmText.TruncatedText = "";
                        alarmHelp.Visible = false;
                    }
                    else if (stateTag == intializeTag)
                    {
                        // While initializing, homing or moving either valve shows a fixed message;
                        // any other function shows its function text.
                        if (funcTextId == Resources.GetICSEnumeration("tFunctionTextID", "FidState_HomeLeftValve_1") || funcTextId == Resources.GetICSEnumeration("tFunctionTextID", "FidState_HomeRightValve_2"))
                        {
                            stateText.Text = Resources.GetString("CMValveHoming");
                        }
                        else if (funcTextId == Resources.GetICSEnumeration("tFunctionTextID", "FidState_MoveLeftValve_9") || funcTextId == Resources.GetICSEnumeration("tFunctionTextID", "FidState_MoveRightValve_10"))
                        {
                            stateText.Text = Resources.GetString("CMValveMoving");
                        }
                        else
                        {
                            stateText.TruncatedText = funcTextId;
                        }

                        alarmText.TruncatedText = "";
                        alarmHelp.Visible = false;
                    }
                    else if (stateTag == idleTag)
                    {
                        // Idle clears both text lines.
                        stateText.TruncatedText = "";
                        alarmText.TruncatedText = "";
                        alarmHelp.Visible = false;
                    }
                    else
                    {
                        // A state matching none of the tags is shown as it came, and the alarm
                        // text is left unchanged.
                        stateText.TruncatedText = stateTag;
                    }
                    // The not-active function text is replaced with a single space.
                    if (stateText.TruncatedText == Resources.GetICSEnumeration("tFunctionTextID", "FidState_NotActive_0"))
                        stateText.TruncatedText = " ";
                }
                else
                    SetCMLeds(this, null, powerLed, statusLed);

            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }
        private void OnCalLeakDetector( object sender, EventArgs e )
        {
        }
        private void OnHelpAbout( object sender, EventArgs e )
        {
            AboutForm about = new AboutForm();
            about.ShowDialog();
        }
        private void statusLed_Click( object sender, EventArgs e )
        {
        }
        private void configLeakDetector_Click( object sender, EventArgs e )
        {
        }
        /// <summary>
        /// Enables the command only when the instrument is online and not held exclusively.
        /// </summary>
        private void MenuItemConfig(object sender, EventArgs e)
        {
            ((MenuCommand)sender).Enabled = (iRemoteCM.IsOnLine && !iRemoteCM.IsExclusive);
        }
        /// <summary>
        /// MenuCommand Update handlers like this one set Enabled each time the menu refreshes. When
        /// several of them are attached to one command, they run in subscription order and the last
        /// one's value is what remains.
        /// </summary>
        private void MenuItemNotExclusive(object sender, EventArgs e)
        {
            ((MenuCommand)sender).Enabled = (!iRemoteCM.IsExclusive);
        }
        /// <summary>
        /// Disabled while the instrument is unavailable or while isInitializing is true.
        /// </summary>
        private void MenuItemAvailable(object sender, EventArgs e)
        {
          ((MenuCommand)sender).Enabled = (iRemoteCM.IsAvailable && !isInitializing);
        }
        private void MenuItemOnlineOffline(object sender, EventArgs e)
        {
          ((MenuCommand)sender).Enabled = (iRemoteCM.IsOnLine);
        }
        /// <summary>
        /// Lays out eight column slots (num1 to num8) from _columnsMap. A 0 slot is hidden, and a
        /// filled slot shows its column number. In basic mode the active column gets a leading
        /// asterisk. Temperature zones follow the slots: slot 0 goes to zone widgets 1, slot 1 to
        /// 2, slots 2 and 3 share 3, slots 4 and 5 share 4, slot 6 goes to 5 and slot 7 to 6.
        /// Example: map {1,2,3,0,5,6,0,8} with active index 2 gives activeCol 3, num3 "*3", num4
        /// hidden, zone 3 shown, and num7 and zone 5 hidden.
        /// </summary>
        private void DisplayModuleConfiguration()
        {
            string asterisk = string.Empty;
            if (!_IsAdvancedModeEnabled) asterisk = "*";
            // GetActiveColumn appears zero-based and the map holds one-based column numbers, hence
            // the +1.
            int activeCol = CMGlobals.GetActiveColumn(InstrumentID)+1;

            // The map is fetched on demand only from servers that pass the IsServer145 check.
            if (_columnsMap == null && CMGlobals.Compat(iRemoteCM.Name).IsServer145(true))
                _columnsMap = CMGlobals.Compat(iRemoteCM.Name).ColumnsMap;
            // With no map the method returns early, and every slot keeps its previous visibility
            // and text.
            if(_columnsMap == null) return; //none of it will really work till we know the map

            int[] arrColNum = _columnsMap;

            if (arrColNum[0] == 0)
            {
                num1.Visible = false;
                if (degree1 != null) degree1.Visible = false;
                if (readback1 != null) readback1.Visible = false;
                if (setpoint1 != null) setpoint1.Visible = false;
            }
            else
            {
                num1.Visible = true;
                if (degree1 != null) degree1.Visible = true;
                if (readback1 != null) readback1.Visible = true;
                if (setpoint1 != null) setpoint1.Visible = true;
                if (activeCol == arrColNum[0])
                    num1.Text = (asterisk + Convert.ToString(arrColNum[0]));
                else
                    num1.Text = Convert.ToString(arrColNum[0]);
            }

            if (arrColNum[1] == 0)
            {
                num2.Visible = false;
                if (degree2 != null) degree2.Visible = false;
                if (readback2 != null) readback2.Visible = false;
                if (setpoint2 != null) setpoint2.Visible = false;
            }
            else
            {
                num2.Visible = true;
                if (degree2 != null) degree2.Visible = true;
                if (readback2 != null) readback2.Visible = true;
                if (setpoint2 != null) setpoint2.Visible = true;
                if (activeCol == arrColNum[1])
                    num2.Text = (asterisk + Convert.ToString(arrColNum[1]));
                else
                    num2.Text = Convert.ToString(arrColNum[1]);
            }

            if (arrColNum[2] == 0)
            {
                num3.Visible = false;
            }
            else
            {
                num3.Visible = true;
                if (activeCol == arrColNum[2])
                    num3.Text = (asterisk + Convert.ToString(arrColNum[2]));
                else
                    num3.Text = Convert.ToString(arrColNum[2]);
            }

            if (arrColNum[3] == 0)
            {
                num4.Visible = false;
            }
            else
            {
                num4.Visible = true;
                if (activeCol == arrColNum[3])
                    num4.Text = (asterisk + Convert.ToString(arrColNum[3]));
                else
                    num4.Text = Convert.ToString(arrColNum[3]);
            }

            // Zone 3 stays visible while either of its two slots holds a column.
            if (num3.Visible || num4.Visible)
            {
                if (degree3 != null) degree3.Visible = true;
                if (readback3 != null) readback3.Visible = true;
                if (setpoint3 != null) setpoint3.Visible = true;
            }
            else
            {
                if (degree3 != null) degree3.Visible = false;
                if (readback3 != null) readback3.Visible = false;
                if (setpoint3 != null) setpoint3.Visible = false;
            }

            if (arrColNum[4] == 0)
            {
                num5.Visible = false;
            }
            else
            {
                num5.Visible = true;
                if (activeCol == arrColNum[4])
                    num5.Text = (asterisk + Convert.ToString(arrColNum[4]));
                else
                    num5.Text = Convert.ToString(arrColNum[4]);
            }

            if (arrColNum[5] == 0)
            {
                num6.Visible = false;
            }
            else
            {
                num6.Visible = true;
                if (activeCol == arrColNum[5])
                    num6.Text = (asterisk + Convert.ToString(arrColNum[5]));
                else
                    num6.Text = Convert.ToString(arrColNum[5]);
            }

            // Zone 4 is shared by slots 4 and 5 in the same way.
            if (num5.Visible || num6.Visible)
            {
                if (degree4 != null) degree4.Visible = true;
                if (readback4 != null) readback4.Visible = true;
                if (setpoint4 != null) setpoint4.Visible = true;
            }
            else
            {
                if (degree4 != null) degree4.Visible = false;
                if (readback4 != null) readback4.Visible = false;
                if (setpoint4 != null) setpoint4.Visible = false;
            }

            // Slots 6 and 7 each own one zone, like slots 0 and 1.
            if (arrColNum[6] == 0)
            {
                num7.Visible = false;
                if (degree5 != null) degree5.Visible = false;
                if (readback5 != null) readback5.Visible = false;
                if (setpoint5 != null) setpoint5.Visible = false;
            }
            else
            {
                num7.Visible = true;
                if (degree5 != null) degree5.Visible = true;
                if (readback5 != null) readback5.Visible = true;
                if (setpoint5 != null) setpoint5.Visible = true;
                if (activeCol == arrColNum[6])
                    num7.Text = asterisk + Convert.ToString(arrColNum[6]);
                else
                    num7.Text = Convert.ToString(arrColNum[6]);
            }

            if (arrColNum[7] == 0)
            {
                num8.Visible = false;
                if (degree6 != null) degree6.Visible = false;
                if (readback6 != null) readback6.Visible = false;
                if (setpoint6 != null) setpoint6.Visible = false;
            }
            else
            {
                num8.Visible = true;
                if (degree6 != null) degree6.Visible = true;
                if (readback6 != null) readback6.Visible = true;
                if (setpoint6 != null) setpoint6.Visible = true;
                if (activeCol == arrColNum[7])
                    num8.Text = asterisk + Convert.ToString(arrColNum[7]);
                else
                    num8.Text = Convert.ToString(arrColNum[7]);
            }
        }

        /// <summary>
        /// Builds a toolbar of six buttons sized to the form's height and adds it to the form. Only
        /// StopFlow, ReturnHome and the three plot buttons get click delegates here.
        /// </summary>
        private ConsoleToolBar AddToolbar(Form f)
        {
           ConsoleToolBar tb = new ConsoleToolBar(base.Size,
                 new ConsoleToolBar.ToolButton[]
                    {ConsoleToolBar.ToolButton.StopFlow,
                     ConsoleToolBar.ToolButton.ReturnHome,
                     ConsoleToolBar.ToolButton.ChangeFlow,
                     ConsoleToolBar.ToolButton.PlotRealtimeUpdate, 
                     ConsoleToolBar.ToolButton.PlotFullView, 
                     ConsoleToolBar.ToolButton.PlotZoomOut});
            tb.Size = new Size(tb.Width, base.Height);
            f.Controls.Add(tb);
            tb.SetButtonDelegate(ConsoleToolBar.ToolButton.StopFlow, new ConsoleToolBar.ToolButtonDelegate(Globals.StopFlow_click));
            tb.SetButtonDelegate(ConsoleToolBar.ToolButton.ReturnHome, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));
            tb.SetButtonDelegate(ConsoleToolBar.ToolButton.PlotRealtimeUpdate, new ConsoleToolBar.ToolButtonDelegate(this.realtimeUpdate_Click));
            tb.SetButtonDelegate(ConsoleToolBar.ToolButton.PlotFullView, new ConsoleToolBar.ToolButtonDelegate(this.fullView_Click));
            tb.SetButtonDelegate(ConsoleToolBar.ToolButton.PlotZoomOut, new ConsoleToolBar.ToolButtonDelegate(this.zoomOut_Click));
            return tb;
        }

        /// <summary>
        /// Builds the Control, Configure, Maintain and Troubleshoot menus plus the global help
        /// menu, then adds the menu bar to the form. Which items appear depends on the form's Name,
        /// the column manager type and the server version reported by CMGlobals.Compat. Update
        /// handlers decide enablement each time a menu is refreshed.
        /// </summary>
        public override MenuControl AddMenu(Form f)
        {
            MenuControl topMenu = Globals.CreateMenu();
            topMenu.BackColor = f.BackColor;

            MenuCommand menuCtrl = new MenuCommand(Resources.GetString("Menu_Control"));
            topMenu.MenuCommands.Add(menuCtrl);

            MenuCommand menuResetCM;
            menuCtrl.MenuCommands.AddRange(new MenuCommand[]{
               menuResetCM = new MenuCommand(Resources.GetString("Menu_ResetCM"),
               new System.EventHandler(OnMenuResetCM))});
            // Reset is blocked while another client holds the instrument exclusively.
            menuResetCM.Update+=new EventHandler(MenuItemNotExclusive);
            MenuCommand menuConfig = new MenuCommand(Resources.GetString("Menu_Configure"));
            topMenu.MenuCommands.Add(menuConfig);

            MenuCommand menuModuleConfig = null;
            MenuCommand menuValveConfig = null;
            MenuCommand menuPreheater = null;
            MenuCommand menuTemp = null;
            MenuCommand menuPrefs = null;
            MenuCommand menuShowInfo = null;
            MenuCommand menuPlotProps = null;
            // The full Configure menu is built only for a form named ColumnManagerTopForm; any
            // other form gets just the module information and eCord items.
            if (f.Name == "ColumnManagerTopForm")
            {
                if (CMGlobals.Compat(iRemoteCM.Name).ColumnManagerType == ElveZa.Remote.ServerLibEnum.ColumnManagerTypes.ColumnSelection)
                    menuConfig.MenuCommands.Add(menuModuleConfig = new MenuCommand(Resources.GetString("Menu_ModuleConfiguration"), new System.EventHandler(moduleConfig_Click)));

                // Valve configuration appears only for servers that pass the IsServer150 check.
                if (CMGlobals.Compat(iRemoteCM.Name).IsServer150(true))
                    menuConfig.MenuCommands.Add(menuValveConfig = new MenuCommand(Resources.GetString("Menu_ValvesConfiguration"), new System.EventHandler(valveConfig_Click)));

                // The preheater item is left out for Manual, Passive and both heater/cooler types.
                if (
                    CMGlobals.Compat(iRemoteCM.Name).ColumnManagerType != ElveZa.Remote.ServerLibEnum.ColumnManagerTypes.Manual &&
                    CMGlobals.Compat(iRemoteCM.Name).ColumnManagerType != ElveZa.Remote.ServerLibEnum.ColumnManagerTypes.Passive &&
                    CMGlobals.Compat(iRemoteCM.Name).ColumnManagerType != ElveZa.Remote.ServerLibEnum.ColumnManagerTypes.HCDualLeftRight &&
                    CMGlobals.Compat(iRemoteCM.Name).ColumnManagerType != ElveZa.Remote.ServerLibEnum.ColumnManagerTypes.HCSingleRight
                    )
                    menuConfig.MenuCommands.Add(menuPreheater = new MenuCommand(Resources.GetString("Preheater"), new System.EventHandler(preheater_Click)));

                menuConfig.MenuCommands.Add(new MenuCommand("-"));
                // The temperature control dialog exists only for column-selection units in basic
                // mode.
                if (CMGlobals.Compat(iRemoteCM.Name).ColumnManagerType == ElveZa.Remote.ServerLibEnum.ColumnManagerTypes.ColumnSelection
                    && !CMGlobals.Compat(iRemoteCM.Name).IsAdvancedModeEnabled)
                    menuConfig.MenuCommands.Add(menuTemp = new MenuCommand(Resources.GetString("Menu_TempControl"), new System.EventHandler(tempControl_Click)));
                menuConfig.MenuCommands.Add(menuPrefs = new MenuCommand(Resources.GetString("ColumnMenu_eCord"), new System.EventHandler(preferences_Click)));
                menuConfig.MenuCommands.Add(new MenuCommand("-"));
                menuConfig.MenuCommands.Add(menuShowInfo = new MenuCommand(Resources.GetString("Menu_ViewModuleInformation"), new System.EventHandler(OnMenuShowInfo)));
                menuConfig.MenuCommands.Add(menuPlotProps = new MenuCommand(Resources.GetString("Menu_PlotProperties"), new System.EventHandler(cmPlot.MenuClickPlotProperties)));

                menuShowInfo.Update += new EventHandler(MenuItemOnlineOffline);

                if (menuTemp != null)
                {
                    // NotExclusive runs last, so it alone decides whether this item is enabled.
                    menuTemp.Update += new EventHandler(MenuItemOnlineOffline);
                    menuTemp.Update += new EventHandler(MenuItemNotExclusive);
                }

                if (menuModuleConfig != null)
                {
                    menuModuleConfig.Update += new EventHandler(MenuItemOnlineOffline);
                    menuModuleConfig.Update += new EventHandler(MenuItemAvailable);
                }

                if (menuPreheater != null)
                {
                    menuPreheater.Update += new EventHandler(MenuItemOnlineOffline);
                    menuPreheater.Update += new EventHandler(MenuItemAvailable);
                }

                if (menuValveConfig != null)
                {
                    // With three handlers, MenuItemNotExclusive runs last and sets the final
                    // enabled state.
                    menuValveConfig.Update += new EventHandler(MenuItemOnlineOffline);
                    menuValveConfig.Update += new EventHandler(MenuItemAvailable);
                    menuValveConfig.Update += new EventHandler(MenuItemNotExclusive);
                }
            }
            else
            {
                menuConfig.MenuCommands.AddRange(new MenuCommand[]{
                  menuShowInfo = new MenuCommand(Resources.GetString("Menu_ViewModuleInformation"), new System.EventHandler(OnMenuShowInfo)) ,
                  menuPrefs = new MenuCommand(Resources.GetString("ColumnMenu_eCord"), new System.EventHandler(preferences_Click))});
            }

            MenuCommand menuMaintain = new MenuCommand(Resources.GetString("Menu_Maintain"));
            topMenu.MenuCommands.Add(menuMaintain);

            MenuCommand menuValveCount;
            MenuCommand menuAddLogEntry;
            menuMaintain.MenuCommands.AddRange(new MenuCommand[]{
                menuValveCount = new MenuCommand(Resources.GetString("CMTopForm_MenuResetValveCyclesCount"), new EventHandler(ResetValveCycles)),
                menuAddLogEntry = new MenuCommand(Resources.GetString("Menu_CreateLogEntry"), new System.EventHandler(OnAddLogEntry))});
            // The maintenance summary is offered to units flagged IsOriginalCM, or when
            // VersionStringToInt of the software version is at least 1050.
            if (CMGlobals.Compat(iRemoteCM.Name).IsOriginalCM || (Globals.VersionStringToInt(iRemoteCM.SoftwareVersion, 2) >= 1050))
            {
                MenuCommand menuSummaryReport = new MenuCommand(Resources.GetString("TopForm_MaintenanceSummary"));
                menuMaintain.MenuCommands.Add(menuSummaryReport);
                menuSummaryReport.Click += new EventHandler(maintenanceSummary_Click);
            }
            menuValveCount.Update += new EventHandler(MenuItemOnlineOffline);

            MenuCommand menuTroubleShoot = new MenuCommand(Resources.GetString("Menu_Troubleshoot"));
            MenuCommand menuPrint;
            MenuCommand menuResetNVRam = new MenuCommand(Resources.GetString("Menu_ResetNVRam"), new System.EventHandler(troubleshootResetNVRam_Click));
            topMenu.MenuCommands.Add(menuTroubleShoot);

            // Reset NVRam, save plot and print items go into Troubleshoot only on this form. Other
            // forms still create the reset command and attach its handlers, but never add it to a
            // menu.
            if (f.Name == "ColumnManagerTopForm")
            {
                menuTroubleShoot.MenuCommands.AddRange(new MenuCommand[]{
                    menuResetNVRam,
                    new MenuCommand("-"),
                    menuPrint = new MenuCommand(Resources.GetString("Menu_SavePlotFile"), new EventHandler(cmPlot.MenuClickSaveAs)),
                    new MenuCommand(Resources.GetString("Menu_PrintPlot"), new System.EventHandler(print_Click)),
                    new MenuCommand("-") } );
            }

            // One handler sets Visible and the other sets Enabled, so both take effect: the item
            // shows only in service mode and is usable only when the instrument is available.
            menuResetNVRam.Update += new EventHandler(serviceModeOnly_Visable);
            menuResetNVRam.Update += new EventHandler(MenuItemAvailable);
            Globals.AddServiceMenuItems(menuTroubleShoot);
            Globals.AddHelpMenu(topMenu);
            f.Controls.Add(topMenu);
            return topMenu;
        }

        /// <summary>
        /// Shows the maintenance summary when the form manager for this instrument implements
        /// IMaintenanceReport; otherwise the click does nothing.
        /// </summary>
        private void maintenanceSummary_Click(object sender, EventArgs e)
        {
            string maintenanceReport = string.Empty;
            IMaintenanceReport formmgr = Globals.GetFormManager(iRemoteCM.Name) as IMaintenanceReport;
            if (formmgr != null)
            {
                SummaryForm sForm = new SummaryForm();
                sForm.SetInstrumentCaption(iRemoteCM.Name);
                sForm.SetData(formmgr.DetailXml);
                sForm.ShowDialog();
            }

        }

        protected void OnMenuResetCM(object sender, EventArgs e)
        {
            // Sent at once, with no confirmation dialog.
            iRemoteCM.ResetColumnManager();
        }
        protected void OnMenuSetValvePosition(object sender, EventArgs e)
        {
        }
        protected void OnMenuSetTemperature(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Reads serial number, firmware, checksum and ICS version from the configuration XML (left
        /// blank when it is empty), adds the client and server versions, and shows them. On OK the
        /// serial number entered in the dialog is sent to the instrument.
        /// </summary>
        protected void OnMenuShowInfo(object sender, EventArgs e)
        {
            String sID = "";
            String sFW = "";
            String sCK = "";
            String sIcsVer = "";
            String sSer = iRemoteCM.ColumnManagerConfig;

            if (sSer != null && sSer != "")
            {
                XmlDocument xml = new XmlDocument() ;
                xml.LoadXml( sSer ) ;
                XmlNode CMNode = xml.DocumentElement;
                sID=CMNode["SerialNumber"].InnerText;
                sFW=CMNode["FirmwareVersion"].InnerText;
                sCK=CMNode["Checksum"].InnerText;
                sIcsVer = CMNode["IcsVersion"].InnerText;
            }
            string sClientSW = CMGlobals.Compat(iRemoteCM.Name).ClientVersion;
            string sServerSW = CMGlobals.Compat(iRemoteCM.Name).ServerVersion;

            ModuleInformation commDlg = new ModuleInformation(sID, sFW, sCK, sClientSW,sServerSW);
            commDlg.Text = Resources.GetString("ModuleInfo_Caption");
            if (commDlg.ShowDialog() == DialogResult.OK)
            {
                iRemoteCM.SetSerialNumber(commDlg.NewSerialNumber);
            }
        }
        protected void OnAddLogEntry(object sender, EventArgs e)
        {
            AddLogEntry aleForm = new AddLogEntry();
            aleForm.SelectedInstrument = iRemoteCM.Name;
            aleForm.ShowDialog();
        }
        /// <summary>
        /// After a Yes in the confirmation box, tells the instrument to set its valve cycle counter
        /// to 0.
        /// </summary>
        protected void ResetValveCycles(object sender, EventArgs e)
        {
            if (iRemoteCM != null)
            {
                string title = Resources.GetString("CMTopForm_ResetValveCyclesPrompt");
                string hFile = Identity.Info().HelpFile + ".chm::";
                string topic = "/planning_system_maintenance/monitoring_counters_to_plan_system_maintenance.htm";

                if (AcquityMessageBox.Show(title, Resources.GetString("CMTopForm_Caption_ResetValveCycles"), MessageBoxButtons.YesNo,
                                            AcquityMessageBox.MessageType.Error) == DialogResult.Yes)
                {
                    iRemoteCM.SetValveCyclesCnt(0);
                }
            }
        }
        /// <summary>
        /// Toggles plot updates only; DisplayStatusData changes the button image on the next
        /// refresh.
        /// </summary>
        private void realtimeUpdate_Click( object sender, EventArgs e )
        {
            bool bIsLogging = cmPlot.EnableUpdates;
            cmPlot.EnableUpdates = !bIsLogging;
        }
        private void fullView_Click( object sender, EventArgs e )
        {
            cmPlot.ResetFullView();
        }
        private void zoomOut_Click( object sender, EventArgs e )
        {
            cmPlot.PopZoom();
        }
        private void troubleshootCalLeakDetector_Update( object sender, EventArgs e )
        {
        }
        private void print_Click( object sender, EventArgs e )
        {
            cmPlot.Print(Resources.GetString("PrintPlot_Title"));
        }
        /// <summary>
        /// Full view and zoom out make sense only when a zoom has been pushed, so both follow
        /// ZoomDepth &gt; 0.
        /// </summary>
        private void cmPlot_ZoomChanged(object sender, EventArgs e)
        {
            toolbar.EnableButton(ConsoleToolBar.ToolButton.PlotFullView, cmPlot.ZoomDepth > 0);
            toolbar.EnableButton(ConsoleToolBar.ToolButton.PlotZoomOut, cmPlot.ZoomDepth > 0);
        }
        /// <summary>
        /// After a Yes, resets NVRam, tells the user a restart is needed, asks Compat to reread the
        /// configuration parameters, then restarts the application. Nothing after
        /// Application.Restart in this handler runs.
        /// </summary>
        protected void troubleshootResetNVRam_Click(object sender, EventArgs e)
        {
            if (iRemoteCM == null) return;
            string msg = Resources.GetString("ResetNVRam_Warning");
            DialogResult result = AcquityMessageBox.Show(2, msg, Resources.GetString("ResetNVRam_Caption"), MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Warning);

            if (DialogResult.Yes == result)
            {
                iRemoteCM.ResetNVRam();

                string infomsg = Resources.GetString("TopForm_RestartInstrumentAndConsoleMsg");
                AcquityMessageBox.Show(infomsg, Resources.GetString("ResetNVRam_Caption"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Information);

                CMGlobals.Compat(iRemoteCM.Name).RereadConfigParameters(true);
                Application.Restart();
            }
        }
        private void serviceModeOnly_Visable(object sender, EventArgs e)
        {
            ((MenuCommand)sender).Visible = Globals.isServiceMode;
        }
        private void SetColumnTemperature( object sender, EventArgs e )
        {
        }

        #region colSelect methods

        /// <summary>
        /// Builds a temperature dialog limited by the column manager's minimum and maximum, with
        /// Off meaning zero, but does not show it; the caller must do that.
        /// </summary>
        internal ParameterForm GetColumnTemperatureForm()
        {
            IdentityInfo idInfo = Identity.Info();
            ParameterForm tempForm = new ParameterForm("", "Preparing_the_System/Column_Considerations/setting_the_column_temperature.htm");
            tempForm.Prompt = Resources.GetString("CM_ColumnTemperature");
            tempForm.OffIsZero = true;
            tempForm.Units = Resources.GetString("CM_DegreeC");
            tempForm.Minimum = CMGlobals.Compat(iRemoteCM.Name).MinColumnManagerTemp;
            tempForm.Maximum = CMGlobals.Compat(iRemoteCM.Name).MaxColumnManagerTemp;
            return tempForm;
        }
        /// <summary>
        /// Opens the valve position dialog for the clicked label. In advanced mode each of the five
        /// position labels passes its own valve name. In basic mode the external valves pass their
        /// names, and any other sender opens the dialog with a null valve name.
        /// </summary>
        private void SetValvePosition(object sender, EventArgs e)
        {
            CMValvePositionForm f = null;
            if (CMGlobals.Compat(iRemoteCM.Name).IsAdvancedModeEnabled)
            {
                if (sender.Equals(leftValvePosition)) f = new CMValvePositionForm(iRemoteCM, leftValveLabel.Text);
                else if (sender.Equals(rightValvePosition)) f = new CMValvePositionForm(iRemoteCM, rightValveLabel.Text);
                else if (sender.Equals(externalValve1Position)) f = new CMValvePositionForm(iRemoteCM, externalValve1Label.Text);
                else if (sender.Equals(externalValve2Position)) f = new CMValvePositionForm(iRemoteCM, externalValve2Label.Text);
                else if (sender.Equals(externalValve3Position)) f = new CMValvePositionForm(iRemoteCM, externalValve3Label.Text);
                f.ShowDialog();
            }
            else
            {
                if (sender.Equals(externalValve1Position)) f = new CMValvePositionForm(iRemoteCM, externalValve1Label.Text);
                else if (sender.Equals(externalValve2Position)) f = new CMValvePositionForm(iRemoteCM, externalValve2Label.Text);
                else if (sender.Equals(externalValve3Position)) f = new CMValvePositionForm(iRemoteCM, externalValve3Label.Text);
                else f = new CMValvePositionForm(iRemoteCM, null);
                f.ShowDialog();
            }
        }

        #endregion

        #region methods for all CM
        /// <summary>
        /// Turns both LEDs off when there is no status document. Otherwise the power LED is green
        /// unless the form is offline, and the run LED mode comes from the LedState text.
        /// DisplayStatusData sets Offline just before calling this, so the power LED follows the
        /// current snapshot.
        /// </summary>
        internal void SetCMLeds(ConsoleForm f, XmlDocument pumpDoc, ConsoleStatusLED power, ConsoleStatusLED run)
        {
            if (pumpDoc == null)
            {
                power.Mode = LED.Mode.Off;
                run.Mode = LED.Mode.Off;
            }
            else
            {
                XmlNode pumpNode = pumpDoc.DocumentElement;
                power.Mode = (f.Offline ? LED.Mode.Off : LED.Mode.Green);
                run.Mode = statusLEDResource.StringToMode(pumpNode["LedState"].InnerText);
            }
        }
        /// <summary>
        /// Shows the column temperature dialog only while the instrument is online. A value of 0 is
        /// sent as the Off text, and anything else is sent as the text the user entered. Exceptions
        /// are logged.
        /// </summary>
        public bool ShowSetColumnTemp()
        {
            bool setSucceed = false;
            try
            {
                if (iRemoteCM.IsOnLine)
                {
                    IdentityInfo info = Identity.Info();

                    ParameterForm tempForm = new ParameterForm("", "Preparing_the_System/Column_Considerations/setting_the_column_temperature.htm");
                    tempForm.Prompt = Resources.GetString("CM_ColumnTemperature");
                    tempForm.OffIsZero = true;
                    tempForm.Units = Resources.GetString("CM_DegreeC");
                    tempForm.Minimum = CMGlobals.Compat(iRemoteCM.Name).MinColumnManagerTemp;
                    tempForm.Maximum = CMGlobals.Compat(iRemoteCM.Name).MaxColumnManagerTemp;

                    if (tempForm.ShowDialog() == DialogResult.OK)
                    {
                        if (tempForm.SettingValue == 0) tempForm.Setting = ConsoleTextBox.OffText;

                        iRemoteCM.SetTemperature(tempForm.Setting);
                    }
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
                setSucceed = false;
            }
            return setSucceed;
        }

        /// <summary>
        /// Opens the eCord preferences dialog, preset from the configuration XML, where only the
        /// exact text "true" counts as required. On OK the chosen setting is sent to the
        /// instrument.
        /// </summary>
        public void preferences_Click(object sender, System.EventArgs e)
        {
            ColumnPreferences colPrefForm = new ColumnPreferences(iRemoteCM);
            colPrefForm.EcordRequired = false;
            if (iRemoteCM != null)
            {
                string xmlCMConfig = iRemoteCM.ColumnManagerConfig;
                if (!string.IsNullOrEmpty(xmlCMConfig))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(xmlCMConfig);
                    colPrefForm.EcordRequired = (doc.DocumentElement["eCordRequired"].InnerText == "true");
                }
            }
            if (colPrefForm.ShowDialog() == DialogResult.OK)
            {
                bool collect_eCord = colPrefForm.EcordRequired;

                iRemoteCM.SetECordPreferences(collect_eCord);
            }
        }
        public void moduleConfig_Click(object sender, System.EventArgs e)
        {

            CMModuleConfiguration cmModuleConfigForm = new CMModuleConfiguration(iRemoteCM);
            if (cmModuleConfigForm.ShowDialog() == DialogResult.OK)
            {
            }
        }
        private void tempControl_Click(object sender, System.EventArgs e)
        {

            TemperatureControlForm tempControlForm = new TemperatureControlForm(iRemoteCM);
            if (tempControlForm.ShowDialog() == DialogResult.OK)
            {
            }
        }
        private void valveConfig_Click(object sender, System.EventArgs e)
        {

            CMConfigurationForm cmConfigForm = new CMConfigurationForm(iRemoteCM);
            if (cmConfigForm.ShowDialog() == DialogResult.OK)
            {
            }
        }
        /// <summary>
        /// Shows the preheater dialog modally; whatever it returns is ignored here.
        /// </summary>
        private void preheater_Click(object sender, System.EventArgs e)
        {
            CMConfigPreheater cmConfigPreheater = new CMConfigPreheater(iRemoteCM);
            cmConfigPreheater.ShowDialog();
        }
        #endregion
        public override ConsoleToolBar ToolBar { get { return toolbar; } }

        /// <summary>
        /// Caches the remote name the first time it can be read. Exceptions from the remote are
        /// swallowed and the property returns the empty string until a later read succeeds; once
        /// set, it is never refreshed.
        /// </summary>
        public String InstrumentID
        {
            get
            {
                try
                {
                    if (String.IsNullOrEmpty(instrumentID))
                    {
                        if (iRemoteCM != null) instrumentID = iRemoteCM.Name;
                    }
                }
                catch { }
                return instrumentID;
            }
        }
        #region Column Selection Code
      

        /// <summary>
        /// Fills the six readbacks from map slots 0, 1, 2, 4, 6 and 7, the first slot of each zone
        /// in DisplayModuleConfiguration's grouping. Shared zones 3 and 4 therefore show the
        /// temperature of slots 2 and 4. With no map, the readbacks keep their previous text.
        /// </summary>
        private void DisplayTempValues()
        {
            if (_columnsMap == null && CMGlobals.Compat(iRemoteCM.Name).IsServer145(true))
                _columnsMap = CMGlobals.Compat(iRemoteCM.Name).ColumnsMap;
            if (_columnsMap != null)
            {
                readback1.Text = CMGlobals.GetTemperature(InstrumentID, _columnsMap[0]);
                readback2.Text = CMGlobals.GetTemperature(InstrumentID, _columnsMap[1]);
                readback3.Text = CMGlobals.GetTemperature(InstrumentID, _columnsMap[2]);
                readback4.Text = CMGlobals.GetTemperature(InstrumentID, _columnsMap[4]);
                readback5.Text = CMGlobals.GetTemperature(InstrumentID, _columnsMap[6]);
                readback6.Text = CMGlobals.GetTemperature(InstrumentID, _columnsMap[7]);
            }

        }
        /// <summary>
        /// Fills the setpoints from the same six slots as DisplayTempValues, so each zone's
        /// readback and setpoint refer to the same column.
        /// </summary>
        private void DisplayTempSetPointValues()
        {
            if (_columnsMap == null && CMGlobals.Compat(iRemoteCM.Name).IsServer145(true))
                _columnsMap = CMGlobals.Compat(iRemoteCM.Name).ColumnsMap;
            if (_columnsMap != null)
            {
                setpoint1.Text = CMGlobals.GetTemperatureSetPoint(InstrumentID, _columnsMap[0]);
                setpoint2.Text = CMGlobals.GetTemperatureSetPoint(InstrumentID, _columnsMap[1]);
                setpoint3.Text = CMGlobals.GetTemperatureSetPoint(InstrumentID, _columnsMap[2]);
                setpoint4.Text = CMGlobals.GetTemperatureSetPoint(InstrumentID, _columnsMap[4]);
                setpoint5.Text = CMGlobals.GetTemperatureSetPoint(InstrumentID, _columnsMap[6]);
                setpoint6.Text = CMGlobals.GetTemperatureSetPoint(InstrumentID, _columnsMap[7]);
            }
        }

        /// <summary>
        /// With a single temperature zone every setpoint goes to zone 1; otherwise the zone is
        /// GetMapValue of this label's slot (0 here, then 1, 2, 4, 6 and 7 for the next five
        /// handlers).
        /// </summary>
        private void zone1Temp_Click(object sender, System.EventArgs e)
        {
            if (CMGlobals.Compat(iRemoteCM.Name).NumTempZones == 1)
                SetTemperature(setpoint1, 1); //single zone, always use zone 1
            else SetTemperature(setpoint1, CMGlobals.Compat(iRemoteCM.Name).GetMapValue(0));
        }

        private void zone2Temp_Click(object sender, System.EventArgs e)
        {
            if (CMGlobals.Compat(iRemoteCM.Name).NumTempZones == 1)
                SetTemperature(setpoint2, 1); //single zone, always use zone 1
            else SetTemperature(setpoint2, CMGlobals.Compat(iRemoteCM.Name).GetMapValue(1));
        }

        /// <summary>
        /// Zone 3 is shared by slots 2 and 3 and is addressed through slot 2.
        /// </summary>
        private void zone3Temp_Click(object sender, System.EventArgs e)
        {
            if (CMGlobals.Compat(iRemoteCM.Name).NumTempZones == 1)
                SetTemperature(setpoint3, 1); //single zone, always use zone 1
            else SetTemperature(setpoint3, CMGlobals.Compat(iRemoteCM.Name).GetMapValue(2));
        }

        /// <summary>
        /// Zone 4 is shared by slots 4 and 5 and is addressed through slot 4.
        /// </summary>
        private void zone4Temp_Click(object sender, System.EventArgs e)
        {
            if (CMGlobals.Compat(iRemoteCM.Name).NumTempZones == 1)
                SetTemperature(setpoint4, 1); //single zone, always use zone 1
            else SetTemperature(setpoint4, CMGlobals.Compat(iRemoteCM.Name).GetMapValue(4));
        }

        private void zone5Temp_Click(object sender, System.EventArgs e)
        {
            if (CMGlobals.Compat(iRemoteCM.Name).NumTempZones == 1)
                SetTemperature(setpoint5, 1); //single zone, always use zone 1
            else SetTemperature(setpoint5, CMGlobals.Compat(iRemoteCM.Name).GetMapValue(6));
        }

        private void zone6Temp_Click(object sender, System.EventArgs e)
        {
            if (CMGlobals.Compat(iRemoteCM.Name).NumTempZones == 1)
                SetTemperature(setpoint6, 1); //single zone, always use zone 1
            else SetTemperature(setpoint6, CMGlobals.Compat(iRemoteCM.Name).GetMapValue(7));
        }

        /// <summary>
        /// Opens a temperature dialog pre-filled with the label's current text, only while the
        /// instrument is online. The Off text is matched without regard to case and sent as 0; any
        /// other text is parsed with AcquityResources.NumericFormat and sent for zone col. For
        /// example, "off" sends 0 and "40.5" sends 40.5. Text that cannot be parsed throws, is
        /// logged, and nothing is sent.
        /// </summary>
        private void SetTemperature(ConsoleLabel sp, int col)
        {
            try
            {
                if (iRemoteCM.IsOnLine)
                {
                    IdentityInfo info = Identity.Info();

                    ParameterForm tempForm = new ParameterForm("", "Preparing_the_System/Column_Considerations/setting_the_column_temperature.htm");
                    tempForm.Prompt = Resources.GetString("CM_ColumnTemperature");
                    tempForm.OffIsZero = true;
                    tempForm.Units = Resources.GetString("CM_DegreeC");
                    float Temperature = -1;
                    string offSetting = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");

                    tempForm.Minimum = CMGlobals.Compat(iRemoteCM.Name).MinColumnManagerTemp;
                    tempForm.Maximum = CMGlobals.Compat(iRemoteCM.Name).MaxColumnManagerTemp;

                    tempForm.Setting = sp.Text;
                    if (tempForm.ShowDialog() == DialogResult.OK)
                    {
                        if (tempForm.Setting.ToLower() == offSetting.ToLower())
                        {
                            tempForm.Setting = offSetting;
                            Temperature = 0;
                        }
                        else
                        {
                            Temperature = Convert.ToSingle(tempForm.Setting, AcquityResources.NumericFormat);
                        }

                        CMGlobals.Compat(iRemoteCM.Name).SetTempZone(col, Temperature);
                    }
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        #endregion

        /// <summary>
        /// Shows the help page for the stored alarm, then points F1 back at the troubleshooting
        /// topic. IDs below 3000 use the sub help file, and the ranges 48–83 and 84–125 are folded
        /// onto repeating pages: 61 becomes 48 + 13 % 6 = 49, and 100 becomes 84 + 16 % 7 = 86. IDs
        /// from 3000 up use the main help file. The folded value is written back into alarmID;
        /// folding it again gives the same number.
        /// </summary>
        private void alarmHelp_Click(object sender, System.EventArgs e)
        {
            if (alarmID == -1) return;
            string helpFile = identityInfo.HelpFile + ".chm";
            string helpSubFile = identityInfo.HelpSubFile + ".chm::";
            string helpLocation;

            if (alarmID < 3000)
            {
                if (47 < alarmID && alarmID < 84)
                    alarmID = 48 + (alarmID - 48) % 6;
                else if (83 < alarmID && alarmID < 126)
                    alarmID = 84 + (alarmID - 84) % 7;

                helpLocation = identityInfo.HelpSubFileAlarmPage + "/Alarm_Help_" + Convert.ToString(alarmID) + ".htm";
                F1HelpFilter.SetHelpID(this, helpSubFile, helpLocation, helpFile);
            }
            else
            {
                helpLocation = identityInfo.HelpFileAlarmPage + "/Alarm_Help_" + Convert.ToString(alarmID) + ".htm";
                F1HelpFilter.SetHelpID(this, "", helpLocation, helpFile);
            }
            F1HelpFilter.ShowContextHelp();

            F1HelpFilter.SetHelpID(this, helpSubFile, helpKeyword, helpFile);
        }
        /// <summary>
        /// Resets the valve rows. The right valve row is always shown, titled as the right valve in
        /// advanced mode or as column selection in basic mode. The left row shows only in advanced
        /// mode, and all external rows are hidden until DisplayStatusData finds them detected. The
        /// Compat flag is then cleared, and the next status fetch sets it again.
        /// </summary>
        private void SetValveVisibility()
        {

            if (_IsAdvancedModeEnabled) rightValveLabel.Text = Resources.GetICSEnumeration("tValve", "ValveRight_2");
            else
                rightValveLabel.Text = Resources.GetString("TopForm_ColumnSelection");

            rightValveLabel.Visible = true;
            rightValvePosition.Visible = true;
            leftValveLabel.Visible = _IsAdvancedModeEnabled;
            leftValvePosition.Visible = _IsAdvancedModeEnabled;

            externalValve1Label.Visible = false;
            externalValve2Label.Visible = false;
            externalValve3Label.Visible = false;

            externalValve1Position.Visible = false;
            externalValve2Position.Visible = false;
            externalValve3Position.Visible = false;
            try
            {
                CMGlobals.Compat(iRemoteCM.Name).CheckValveVisibility = false;
            }
            catch
            { }
        }
    }
}
