/*
 * Displays and controls one column manager instrument in a borderless, topmost console window. The
 * window holds a status plot, LEDs, temperature and valve readouts, active-column details, an
 * injection counter, and a menu and toolbar. Every command and configuration read goes through the
 * remote interface passed to the constructor. A realtime thread is wired to GetStatusThread, which
 * fetches the instrument's status XML, and to DisplayStatusData, which parses a status string and
 * refreshes every readout. Activation switches these updates and the plot on, and deactivation
 * switches them off. The active column index is kept in shared globals keyed by InstrumentID and
 * selects the matching eCord node in the status XML.
 */
using System;
using System.Collections.Generic;
using System.Text;

using ElveZa.Remote;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Menus;
using System.Drawing;
using System.Xml;
using ElveZa.TalriLia;

namespace ElveZa
{
    /// <summary>
    /// Hidden from COM. InitializeComponent sets the window's Name to the literal that AddMenu
    /// checks, so the menus built for this form get the full Configure and Troubleshoot layouts.
    /// </summary>
    [ComVisible(false)]
    public class ColumnManagerTopFormOriginal : ConsoleForm
    {

        ConsoleLabel label1;
        ConsoleLabel LeakDetectedLabel;
        /// <summary>
        /// Created only by the constructor that takes a remote. It calls GetStatusThread and
        /// DisplayStatusData. Its EnableUpdates flag is switched on in Activated and off in
        /// Deactivate and Dispose.
        /// </summary>
        RealtimeThread realtimeThread;
        ConsolePanel panel3;
        ConsoleLabel label10;
        ConsoleLabel label9;
        ConsoleLabel label27;
        ConsolePanel consolePanel1;
        MenuControl topMenu;
        ConsoleLabel degreeLabel;
        ConsoleLabel consoleLabel2;
        StatusPlot cmPlot;
        ConsoleLabel temperatureLabel;
        ConsoleLabel columnBox;
        /// <summary>
        /// Never added to the form's controls. SetCMLeds uses it only to turn the LedState text
        /// from the status XML into an LED mode.
        /// </summary>
        ConsoleStatusLED statusLEDResource;
        private ConsoleLabel columnName;
        private ConsoleLabel serialNumber;
        private ConsoleLabel label14;
        /// <summary>
        /// Green while the form is online and off otherwise; SetCMLeds sets it on each status
        /// update.
        /// </summary>
        internal ConsoleStatusLED powerLed;
        private ConsoleLabel power;
        private ConsoleLabel cmState;
        private ConsolePanel ledPanel;
        private ColumnInjectionCountCounterControl injectionCount;
        private ConsoleLabel alarmText;
        private ConsoleLabel stateText;
        private ConsoleLabel columnSelectionLabel;
        /// <summary>
        /// Takes its mode from the LedState element of each status document, and is off when no
        /// document arrives.
        /// </summary>
        internal ConsoleStatusLED statusLed;
        /// <summary>
        /// Read from the remote on every activation and reapplied on every status update to show or
        /// hide the valve position label and its caption.
        /// </summary>
        bool hasValves;

        private IContainer components = null;
        /// <summary>
        /// Target of every instrument command, menu enable check and configuration read in this
        /// form.
        /// </summary>
        IRemoteCM iRemoteCM = null;

        /// <summary>
        /// Set on the first activation so the plot is wired to the instrument only once; later
        /// activations only refresh the pressure units.
        /// </summary>
        private bool initialized = false;
        public ConsoleToolBar toolbar = null;
        /// <summary>
        /// Feeds MenuItemAvailable, which gates the NVRam reset item; DisplayStatusData clears it
        /// on each status update that carries XML.
        /// </summary>
        private bool isInitializing = false;
        /// <summary>
        /// Copied from the remote on every status fetch, together with the exclusive flag below.
        /// </summary>
        private bool _IsOnLine = false;
        private bool _IsExclusive = false;
        /// <summary>
        /// Cache behind the InstrumentID property; it stays empty until the remote reports a
        /// non-empty name.
        /// </summary>
        private string instrumentID = "";

        /// <summary>
        /// Builds only the designer controls. No remote, realtime thread, status LED helper, menu
        /// or toolbar is created, and an exception from InitializeComponent is logged instead of
        /// thrown.
        /// </summary>
        public ColumnManagerTopFormOriginal()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception eItem)
            {
                TraceLog.WriteException(eItem);
            }
        }

        /// <summary>
        /// The order of steps matters: the LED helper first, then the controls, then the remote,
        /// the realtime handlers, the menu and toolbar, and the styling. Any exception is logged,
        /// and the form is left built only up to the step that failed.
        /// </summary>
        public ColumnManagerTopFormOriginal(IRemoteCM iRemote)
        {
            try
            {
                long time = DateTime.Now.Ticks;
                // Must exist before the first status update, because SetCMLeds converts LED text
                // through it.
                statusLEDResource = new ConsoleStatusLED();
                InitializeComponent();
                iRemoteCM = iRemote;
                // The counter control is created inside InitializeComponent, so this assignment
                // has to come after it.
                injectionCount.RemoteCM = iRemote;
                System.Reflection.Assembly acquityAssembly = this.GetType().Assembly;

                // The thread receives this form and both handlers below; Activated is what
                // switches its updates on.
                realtimeThread = new RealtimeThread(this);
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);

                // AddMenu binds items to cmPlot's own click handlers, so it must run after
                // InitializeComponent has created the plot. It also adds the menu to this form.
                topMenu = AddMenu(this);
                // AddToolbar sizes the bar to the form's current height. DisplayStatusData and
                // cmPlot_ZoomChanged later use the toolbar field.
                toolbar = AddToolbar(this);
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.View);
                ConsoleStyles.ChangeBackground(cmPlot, BackgroundStyleType.Plot);
                ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.View);
                ConsoleStyles.ChangeFont(topMenu, FontStyleType.PlotName);
            }
            catch (Exception ex) { TraceLog.WriteException(ex); }
        }

        /// <summary>
        /// Turns off plot and status updates and detaches both realtime handlers before releasing
        /// components, so the thread stops calling into controls that are being disposed. Any
        /// exception during teardown is swallowed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Stop updating the plot
                cmPlot.EnableUpdates = false;

                // Stop refreshing status
                realtimeThread.EnableUpdates = false;

                realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);
                realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(GetStatusThread);

                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception) { }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        /// 

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnManagerTopFormOriginal));
            this.label1 = new ElveZa.ConsoleLabel();
            this.LeakDetectedLabel = new ElveZa.ConsoleLabel();
            this.panel3 = new ElveZa.ConsolePanel();
            this.columnSelectionLabel = new ElveZa.ConsoleLabel();
            this.columnBox = new ElveZa.ConsoleLabel();
            this.label10 = new ElveZa.ConsoleLabel();
            this.label9 = new ElveZa.ConsoleLabel();
            this.degreeLabel = new ElveZa.ConsoleLabel();
            this.temperatureLabel = new ElveZa.ConsoleLabel();
            this.label27 = new ElveZa.ConsoleLabel();
            this.consolePanel1 = new ElveZa.ConsolePanel();
            this.columnName = new ElveZa.ConsoleLabel();
            this.consoleLabel2 = new ElveZa.ConsoleLabel();
            this.injectionCount = new ElveZa.ColumnInjectionCountCounterControl();
            this.serialNumber = new ElveZa.ConsoleLabel();
            this.label14 = new ElveZa.ConsoleLabel();
            this.cmPlot = new ElveZa.StatusPlot();
            this.powerLed = new ElveZa.ConsoleStatusLED();
            this.statusLed = new ElveZa.ConsoleStatusLED();
            this.power = new ElveZa.ConsoleLabel();
            this.cmState = new ElveZa.ConsoleLabel();
            this.ledPanel = new ElveZa.ConsolePanel();
            this.alarmText = new ElveZa.ConsoleLabel();
            this.stateText = new ElveZa.ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeakDetectedLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.columnSelectionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.degreeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.temperatureLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).BeginInit();
            this.consolePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.columnName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.injectionCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serialNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.power)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
            this.ledPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alarmText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.GreenYellow;
            this.label1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.label1.ConsoleFontStyle = ElveZa.FontStyleType.RegularText;
            this.label1.DecimalPlaces = -1;
            this.label1.Exclusive = false;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Name = "label1";
            this.label1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.label1.Offline = false;
            this.label1.WordWrap = false;
            // 
            // LeakDetectedLabel
            // 
            this.LeakDetectedLabel.BackColor = System.Drawing.Color.GreenYellow;
            this.LeakDetectedLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.LeakDetectedLabel.ConsoleFontStyle = ElveZa.FontStyleType.RegularText;
            this.LeakDetectedLabel.DecimalPlaces = -1;
            this.LeakDetectedLabel.Exclusive = false;
            resources.ApplyResources(this.LeakDetectedLabel, "LeakDetectedLabel");
            this.LeakDetectedLabel.ForeColor = System.Drawing.Color.Red;
            this.LeakDetectedLabel.Name = "LeakDetectedLabel";
            this.LeakDetectedLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.LeakDetectedLabel.Offline = false;
            this.LeakDetectedLabel.WordWrap = false;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.panel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
            this.panel3.ConsoleFontStyle = ElveZa.FontStyleType.RegularText;
            this.panel3.Controls.Add(this.columnSelectionLabel);
            this.panel3.Controls.Add(this.columnBox);
            this.panel3.Controls.Add(this.label10);
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.degreeLabel);
            this.panel3.Controls.Add(this.temperatureLabel);
            this.panel3.Controls.Add(this.label27);
            this.panel3.Exclusive = false;
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.ForeColor = System.Drawing.Color.Red;
            this.panel3.Name = "panel3";
            this.panel3.Offline = false;
            this.panel3.RoundedCorners = true;
            // 
            // columnSelectionLabel
            // 
            this.columnSelectionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.columnSelectionLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
            this.columnSelectionLabel.ConsoleFontStyle = ElveZa.FontStyleType.ErrorMessage;
            this.columnSelectionLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.columnSelectionLabel.DecimalPlaces = -1;
            this.columnSelectionLabel.Exclusive = false;
            resources.ApplyResources(this.columnSelectionLabel, "columnSelectionLabel");
            this.columnSelectionLabel.ForeColor = System.Drawing.Color.Silver;
            this.columnSelectionLabel.Name = "columnSelectionLabel";
            this.columnSelectionLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.columnSelectionLabel.Offline = true;
            this.columnSelectionLabel.WordWrap = false;
            this.columnSelectionLabel.Click += new System.EventHandler(this.SetValvePosition);
            // 
            // columnBox
            // 
            this.columnBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.columnBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
            this.columnBox.ConsoleFontStyle = ElveZa.FontStyleType.ErrorMessage;
            this.columnBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.columnBox.DecimalPlaces = -1;
            this.columnBox.Exclusive = false;
            resources.ApplyResources(this.columnBox, "columnBox");
            this.columnBox.ForeColor = System.Drawing.Color.Silver;
            this.columnBox.Name = "columnBox";
            this.columnBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.columnBox.Offline = true;
            this.columnBox.WordWrap = false;
            this.columnBox.Click += new System.EventHandler(this.SetColumnTemperature);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label10.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
            this.label10.ConsoleFontStyle = ElveZa.FontStyleType.UnderlineHoverText;
            this.label10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label10.DecimalPlaces = -1;
            this.label10.Exclusive = false;
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.SlateGray;
            this.label10.Name = "label10";
            this.label10.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.label10.Offline = false;
            this.label10.WordWrap = false;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label9.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
            this.label9.ConsoleFontStyle = ElveZa.FontStyleType.LabelText;
            this.label9.DecimalPlaces = -1;
            this.label9.Exclusive = false;
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.SlateGray;
            this.label9.Name = "label9";
            this.label9.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.label9.Offline = false;
            this.label9.WordWrap = false;
            // 
            // degreeLabel
            // 
            this.degreeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.degreeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
            this.degreeLabel.ConsoleFontStyle = ElveZa.FontStyleType.Superscript;
            this.degreeLabel.DecimalPlaces = -1;
            this.degreeLabel.Exclusive = false;
            resources.ApplyResources(this.degreeLabel, "degreeLabel");
            this.degreeLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.degreeLabel.Name = "degreeLabel";
            this.degreeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.degreeLabel.Offline = false;
            this.degreeLabel.WordWrap = false;
            // 
            // temperatureLabel
            // 
            this.temperatureLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.temperatureLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
            this.temperatureLabel.ConsoleFontStyle = ElveZa.FontStyleType.DataText;
            this.temperatureLabel.DecimalPlaces = 1;
            this.temperatureLabel.Exclusive = false;
            resources.ApplyResources(this.temperatureLabel, "temperatureLabel");
            this.temperatureLabel.ForeColor = System.Drawing.Color.Silver;
            this.temperatureLabel.Name = "temperatureLabel";
            this.temperatureLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.temperatureLabel.Offline = true;
            this.temperatureLabel.WordWrap = false;
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label27.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
            this.label27.ConsoleFontStyle = ElveZa.FontStyleType.UnderlineHoverText;
            this.label27.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label27.DecimalPlaces = -1;
            this.label27.Exclusive = false;
            resources.ApplyResources(this.label27, "label27");
            this.label27.ForeColor = System.Drawing.Color.SlateGray;
            this.label27.Name = "label27";
            this.label27.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.label27.Offline = false;
            this.label27.WordWrap = false;
            // 
            // consolePanel1
            // 
            this.consolePanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consolePanel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
            this.consolePanel1.ConsoleFontStyle = ElveZa.FontStyleType.RegularText;
            this.consolePanel1.Controls.Add(this.columnName);
            this.consolePanel1.Controls.Add(this.consoleLabel2);
            this.consolePanel1.Controls.Add(this.injectionCount);
            this.consolePanel1.Controls.Add(this.serialNumber);
            this.consolePanel1.Controls.Add(this.label14);
            this.consolePanel1.Exclusive = false;
            resources.ApplyResources(this.consolePanel1, "consolePanel1");
            this.consolePanel1.ForeColor = System.Drawing.Color.Red;
            this.consolePanel1.Name = "consolePanel1";
            this.consolePanel1.Offline = false;
            this.consolePanel1.RoundedCorners = true;
            // 
            // columnName
            // 
            this.columnName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.columnName.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
            this.columnName.ConsoleFontStyle = ElveZa.FontStyleType.DataHighlight;
            this.columnName.DecimalPlaces = -1;
            this.columnName.Exclusive = false;
            resources.ApplyResources(this.columnName, "columnName");
            this.columnName.ForeColor = System.Drawing.Color.Navy;
            this.columnName.Name = "columnName";
            this.columnName.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.columnName.Offline = false;
            this.columnName.WordWrap = false;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.LabelText;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.WordWrap = false;
            // 
            // injectionCount
            // 
            this.injectionCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.injectionCount.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
            this.injectionCount.ConsoleFontStyle = ElveZa.FontStyleType.BiggerDataText;
            this.injectionCount.CounterValue = 0;
            this.injectionCount.Exclusive = false;
            resources.ApplyResources(this.injectionCount, "injectionCount");
            this.injectionCount.ForeColor = System.Drawing.Color.Navy;
            this.injectionCount.Name = "injectionCount";
            this.injectionCount.Offline = false;
            this.injectionCount.Threshold = ((long)(0));
            // 
            // serialNumber
            // 
            this.serialNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.serialNumber.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
            this.serialNumber.ConsoleFontStyle = ElveZa.FontStyleType.DataHighlight;
            this.serialNumber.DecimalPlaces = 0;
            this.serialNumber.Exclusive = false;
            resources.ApplyResources(this.serialNumber, "serialNumber");
            this.serialNumber.ForeColor = System.Drawing.Color.Navy;
            this.serialNumber.Name = "serialNumber";
            this.serialNumber.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.serialNumber.Offline = false;
            this.serialNumber.WordWrap = false;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label14.ConsoleBackStyle = ElveZa.BackgroundStyleType.Plot;
            this.label14.ConsoleFontStyle = ElveZa.FontStyleType.UnderlineHoverText;
            this.label14.DecimalPlaces = -1;
            this.label14.Exclusive = false;
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.Color.SlateGray;
            this.label14.Name = "label14";
            this.label14.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.label14.Offline = false;
            this.label14.WordWrap = false;
            // 
            // cmPlot
            // 
            resources.ApplyResources(this.cmPlot, "cmPlot");
            this.cmPlot.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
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
            this.cmPlot.SampleInterval = ((float)(0.001666667));
            this.cmPlot.SampleIntervalMs = 100;
            this.cmPlot.SelectedGrobId = "";
            this.cmPlot.SessionId = null;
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
            this.power.ConsoleBackStyle = ElveZa.BackgroundStyleType.View;
            this.power.ConsoleFontStyle = ElveZa.FontStyleType.BiggerDataText;
            this.power.DecimalPlaces = -1;
            this.power.Exclusive = false;
            resources.ApplyResources(this.power, "power");
            this.power.ForeColor = System.Drawing.Color.Navy;
            this.power.Name = "power";
            this.power.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.power.Offline = false;
            this.power.WordWrap = false;
            // 
            // cmState
            // 
            this.cmState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cmState.ConsoleBackStyle = ElveZa.BackgroundStyleType.View;
            this.cmState.ConsoleFontStyle = ElveZa.FontStyleType.BiggerDataText;
            this.cmState.DecimalPlaces = -1;
            this.cmState.Exclusive = false;
            resources.ApplyResources(this.cmState, "cmState");
            this.cmState.ForeColor = System.Drawing.Color.Navy;
            this.cmState.Name = "cmState";
            this.cmState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.cmState.Offline = false;
            this.cmState.WordWrap = false;
            // 
            // ledPanel
            // 
            resources.ApplyResources(this.ledPanel, "ledPanel");
            this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.View;
            this.ledPanel.ConsoleFontStyle = ElveZa.FontStyleType.RegularText;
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
            this.alarmText.ConsoleBackStyle = ElveZa.BackgroundStyleType.View;
            this.alarmText.ConsoleFontStyle = ElveZa.FontStyleType.ItalicText;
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
            this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.View;
            this.stateText.ConsoleFontStyle = ElveZa.FontStyleType.StatusText;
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
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.alarmText);
            this.Controls.Add(this.stateText);
            this.Controls.Add(this.cmPlot);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.ledPanel);
            this.Controls.Add(this.consolePanel1);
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
            ((System.ComponentModel.ISupportInitialize)(this.columnSelectionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.degreeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.temperatureLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).EndInit();
            this.consolePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.columnName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.injectionCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serialNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.power)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
            this.ledPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alarmText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        void SetLeakDetected(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Pauses both the realtime status loop and plot updates while the window is inactive, and
        /// restores the default F1 help topic.
        /// </summary>
        void ColumnManagerTopForm_Deactivate(object sender, System.EventArgs e)
        {
            realtimeThread.EnableUpdates = false;
            cmPlot.EnableUpdates = false;

            F1HelpFilter.SetDefaultHelpID();
        }

        /// <summary>
        /// Wires the plot to the instrument once, re-enables updates on every activation, shows or
        /// hides the valve controls, and points F1 help at the active-column topic.
        /// </summary>
        void ColumnManagerTopForm_Activated(object sender, System.EventArgs e)
        {
            // Get all the graphed samples from the instrument, but only once
            if (initialized == false)
            {
                // Set before the null checks. If either remote reference is null at the first
                // activation, no later activation initializes the plot.
                initialized = true;

                string sense = "ACQ-CM";
                if (Globals.s_IRemote != null)
                    if (iRemoteCM != null)
                    {
                        // The plot gets a single trace named after the column manager, replacing
                        // the default name, plus the global pressure units and conversion factor.
                        sense = iRemoteCM.ColumnManagerName;
                        cmPlot.FullMenu = false;
                        cmPlot.Initialize(Globals.s_IRemote, new string[] { sense }, Globals.PressureUnits, Globals.PressureConversionFactor);
                        cmPlot.ZoomChanged += new StatusPlot.ZoomChangedEventHandler(cmPlot_ZoomChanged);
                        // Calling the handler once here sets the zoom buttons for the initial zoom
                        // depth, since ZoomChanged has not fired yet.
                        cmPlot_ZoomChanged(cmPlot, EventArgs.Empty);
                    }
            }
            else
                cmPlot.SetPressureConversion(Globals.PressureUnits, Globals.PressureConversionFactor);

            // Both update flags are turned on at every activation, which undoes Deactivate.
            cmPlot.EnableUpdates = true;

            realtimeThread.EnableUpdates = true;

            #region Hide vavle position when instrument is single valve type


            // HasValves is queried on every activation, so a change in the instrument's valve type
            // is picked up the next time the window is activated.
            hasValves = iRemoteCM.HasValves;
            columnSelectionLabel.Visible = hasValves;
            label27.Visible = hasValves; 
            #endregion


            //Set F1 help ID
            F1HelpFilter.SetHelpID(this, "acqcm.chm::", "/Operating_the_column_manager/Identifying_the_active_column.htm");
        }

        /// <summary>
        /// The realtime thread's fetch step. It returns this instrument's status XML string through
        /// statusObject, or null when there is no remote or the fetch throws; the exception is
        /// logged. It also records the online and exclusive flags.
        /// </summary>
        void GetStatusThread(out object statusObject)
        {
            statusObject = null;
            try
            {
                if (iRemoteCM != null)
                {
                    string xml = I150_InstrumentGlobals<IRemoteCM>.StatusXml(this.InstrumentID);
                    statusObject = xml;
                    _IsOnLine = iRemoteCM.IsOnLine;
                    _IsExclusive = iRemoteCM.IsExclusive;
                }
            }
            catch (Exception eItem)
            {
                TraceLog.WriteException(eItem);
            }
        }

        /// <summary>
        /// Takes the remote's Name lazily and caches it. While the cache is empty, each read asks
        /// the remote again. An exception from the remote is swallowed, and whatever is cached is
        /// returned (an empty string at first).
        /// </summary>
        public string InstrumentID
        {
            get
            {
                try
                {
                    if (string.IsNullOrEmpty(instrumentID))
                    {
                        if (iRemoteCM != null)
                            instrumentID = iRemoteCM.Name;
                    }
                }
                catch
                {
                }
                return instrumentID;
            }
        }

        /// <summary>
        /// Turns one status document into UI state: the offline and exclusive flags, toolbar state,
        /// LEDs, temperature, valve position, active column details, state and alarm text, and the
        /// injection counter. Any exception, such as a missing element or non-numeric text, is
        /// logged, and the rest of that update is skipped.
        /// </summary>
        void DisplayStatusData(object statusObject)
        {
            try
            {
                XmlDocument statDoc = new XmlDocument();

                // Online state comes from the shared instrument globals by ID, not from
                // statusObject, so the Offline flag changes even when no XML arrives.
                bool isnotonlie = !I150_InstrumentGlobals<IRemoteCM>.IsOnline(InstrumentID);
                this.Offline = isnotonlie;

                // The image index follows the plot's update flag, 1 when updating and 0 when
                // paused. The button is enabled only while online.
                toolbar.SetButtonImage(ConsoleToolBar.ToolButton.PlotRealtimeUpdate, this.cmPlot.EnableUpdates ? 1 : 0);
                toolbar.EnableButton(ConsoleToolBar.ToolButton.PlotRealtimeUpdate, !Offline);

                // Anything other than a non-empty string, including null from a failed fetch, goes
                // to the else branch at the end, which turns both LEDs off.
                string xmlDoc = statusObject as string;
                if (!string.IsNullOrEmpty(xmlDoc))
                {
                    XmlDocument SyringeMangerDoc = new XmlDocument();
                    SyringeMangerDoc.LoadXml(xmlDoc);
                    XmlNode root = SyringeMangerDoc.DocumentElement;
                    // Kept for the error branch below, which reads the alarm message from its Text
                    // child.
                    XmlNode AlarmSyringeMangerDoc = root["LedAlarm"];

                    toolbar.SetOffline("CM", isnotonlie, I150_InstrumentGlobals<IRemoteCM>.IsExclusive(InstrumentID));

                    // Exclusive is refreshed only while online, so an offline form keeps its last
                    // exclusive state.
                    if (!isnotonlie)
                        this.Exclusive = I150_InstrumentGlobals<IRemoteCM>.IsExclusive(InstrumentID);

                    columnSelectionLabel.Visible = hasValves;
                    label27.Visible = hasValves;

                    // The power LED follows the Offline flag set above, so this call must come
                    // after that assignment.
                    SetCMLeds(this, SyringeMangerDoc, powerLed, statusLed);


                    isInitializing = false;

                    temperatureLabel.Text = root["ColumnTemperature"].InnerText;

                    // If the heater state text equals the localized off value, the box shows that
                    // off text; otherwise it shows the set point. For example, any other state
                    // with set point "45.0" shows "45.0".
                    string heaterOff = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");
                    string temperatureSettingValue = root["ColumnTemperatureState"].InnerText;
                    if (temperatureSettingValue != heaterOff)
                        temperatureSettingValue = root["ColumnTemperatureSetPoint"].InnerText;
                    columnBox.TruncatedText = temperatureSettingValue;

                    //Get all the known values first, then major on the variable values next...
                    string position = CMGlobals.GetLocalValvePosition(InstrumentID, root["ValveCurrentPosition"].InnerText);

                    //REQ093  i7 Information about column in use
                    //Determine the active column via the DAV position to be shown in the Column Display
                    columnSelectionLabel.Text = position;


                    // For positions 1 to 4, each branch only reassigns the counter's eCord number
                    // from the stored active column; the index itself is not changed here.
                    if (position == Resources.GetICSEnumeration("tValvePosition", "ValvePosition_1"))           // 1
                        injectionCount.ECordNumber = CMGlobals.GetActiveColumn(InstrumentID);
                    else if (position == Resources.GetICSEnumeration("tValvePosition", "ValvePosition_2"))      // 2
                        injectionCount.ECordNumber = CMGlobals.GetActiveColumn(InstrumentID);
                    else if (position == Resources.GetICSEnumeration("tValvePosition", "ValvePosition_3"))      // 3
                        injectionCount.ECordNumber = CMGlobals.GetActiveColumn(InstrumentID);
                    else if (position == Resources.GetICSEnumeration("tValvePosition", "ValvePosition_4"))      // 4
                        injectionCount.ECordNumber = CMGlobals.GetActiveColumn(InstrumentID);
                    else if (position == Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-1") ||
                                position == Resources.GetICSEnumeration("tValvePosition", "ValvePosition_-2") ||
                                    position == Resources.GetICSEnumeration("tValvePosition", "ValvePosition_0"))      //-2
                    {
                        //If Home, Unknown, or Moving, then no column is active
                        CMGlobals.SetActiveColumn(InstrumentID, -1); //Unknown
                        // With no active column, the name label shows the position text, the
                        // serial label is blanked, and the counter is disabled and zeroed.
                        columnName.Enabled = false;
                        columnName.Text = position;
                        serialNumber.Text = "";
                        injectionCount.Enabled = false;
                        injectionCount.CounterValue = (long)0;
                        injectionCount.Threshold = (long)0;
                    }

                    // The stored active column counts from zero, while the XML nodes count from
                    // one. Active column 0 reads eCord1/eCordState, and column 3 reads
                    // eCord4/eCordState.
                    if (CMGlobals.GetActiveColumn(InstrumentID) != -1) //A column has been selected
                    {
                        XmlNode node = SyringeMangerDoc.DocumentElement.SelectSingleNode(string.Format("eCord{0}/eCordState", (CMGlobals.GetActiveColumn(InstrumentID) + 1)));

                        // A non-zero state shows the column's name, part number and serial number;
                        // zero takes the else branch. Non-numeric text throws here, and the outer
                        // catch ends this update.
                        if (Convert.ToInt32(node.InnerText) != 0)
                        {
                            //The Column state is something, show the column name and serial number in the Column Display and
                            //comparare linecount to count down the Column Count.

                            columnName.Enabled = true;
                            columnName.Text = SyringeMangerDoc.DocumentElement.SelectSingleNode(string.Format("eCord{0}/ColumnName", (CMGlobals.GetActiveColumn(InstrumentID) + 1))).InnerText;

                            string partNumber = SyringeMangerDoc.DocumentElement.SelectSingleNode(string.Format("eCord{0}/PartNumber", (CMGlobals.GetActiveColumn(InstrumentID) + 1))).InnerText;
                            string serialNo = SyringeMangerDoc.DocumentElement.SelectSingleNode(string.Format("eCord{0}/SerialNumber", (CMGlobals.GetActiveColumn(InstrumentID) + 1))).InnerText;

                            // Part and serial numbers are joined by a comma and a space; for
                            // example, "P1" and "S2" give "P1, S2".
                            serialNumber.Text = partNumber + ", " + serialNo;
                            injectionCount.Enabled = true;
                        }
                        else //IF (Node == *eCordState* AND DAV == ID)
                        {
                            // catch the exception when the ecord is removed. no longer show the inj count by default

                            //The active column has been removed (and the position is between home and CV)
                            columnName.Enabled = true;
                            columnName.Text = position;

                            // The serial line shows the removal message while the name line keeps
                            // the valve position text.
                            serialNumber.Text = Resources.GetString("Column_eCordRemoved");

                            injectionCount.Enabled = false;
                            injectionCount.CounterValue = (long)0;
                            injectionCount.Threshold = (long)0;
                        }

                    }

                    /*
                     REQ057    i7G System Monitoring using Column Manager Display
                                The Column Manager Display shows the arm position, injector position and status of the instrument
                     */
                    string systemState = root["State"].InnerText;
                    // State is compared against localized enumeration texts, so the raw State
                    // value must come from the same resource tables to match.
                    string error = Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");
                    string gettingReady = Resources.GetICSEnumeration("tSystemState", "SystemStateGettingReady_2");
                    string running = Resources.GetICSEnumeration("tSystemState", "SystemStateRunning_4");
                    string initializing = Resources.GetICSEnumeration("tSystemState", "SystemStateInitializing_0");
                    string Idle = Resources.GetICSEnumeration("tSystemState", "SystemStateIdle_1");
                    string functionState = root["Function"].InnerText;
                    string functionTextID = root["FunctionTextID"].InnerText;

                    //REQ098 / 099 i8c The Column Display shall report the message about Column State and status on the active 2D LCD display

                    if (systemState == error || ((IInstrumentBase3)iRemoteCM).IcsStatus == "InstrStatus_FAILED")
                    {
                        //When the system is in an error state or the API calls it an error, it means the ATC has
                        //caused an error through an exception, therefore, the value Column State = Error and the
                        //API's  IcsStatus = InstrStatus_FAILED and the external error message is: CM Error.
                        //For example:  GetPropertyInt happened with a error message of: XBASIC_ArrayIndexOutOfBounds

                        if (AlarmSyringeMangerDoc["Text"].InnerText != "" && AlarmSyringeMangerDoc["Text"].InnerText != "String")
                            alarmText.TruncatedText = AlarmSyringeMangerDoc["Text"].InnerText;
                        else
                            alarmText.TruncatedText = Resources.GetString("Error_CMError");
                        // In the error case, the raw state text is shown alongside the alarm
                        // message. The message comes from LedAlarm/Text unless that text is empty
                        // or exactly "String", in which case a generic error resource is used.
                        stateText.TruncatedText = systemState;
                    }
                    else if (systemState == gettingReady || systemState == running)
                    {
                        // While getting ready or running, a function other than the run function
                        // shows its own text. That is the function text if the equilibration
                        // countdown is positive, a fixed moving message for left or right valve
                        // moves, and the function text otherwise.
                        if (functionState != Resources.GetICSEnumeration("tFunction", "Fid_Run_5"))
                        {
                            string EquilTimeCountdownTimerStringValue = root["EquilTimeCountdownTimer"].InnerText;
                            double EquilTimeCountdownTimerValue;
                            // Parsed with invariant culture. Text such as "12.5" counts as
                            // positive, while unparsable text, zero or negative values fall
                            // through to the valve-move checks.
                            if (double.TryParse(EquilTimeCountdownTimerStringValue, System.Globalization.NumberStyles.Float, System.Globalization.NumberFormatInfo.InvariantInfo, out EquilTimeCountdownTimerValue)
                                && EquilTimeCountdownTimerValue > 0)
                            {
                                stateText.TruncatedText = functionTextID;
                            }
                            else if (functionTextID == Resources.GetICSEnumeration("tFunctionTextID", "FidState_MoveLeftValve_9") ||
                                    functionTextID == Resources.GetICSEnumeration("tFunctionTextID", "FidState_MoveRightValve_10"))
                            {
                                stateText.Text = Resources.GetString("CMValveMoving");
                            }
                            else
                            {
                                stateText.TruncatedText = functionTextID;
                            }
                        }
                        else
                        {
                            // While the run function is active, the state line shows the system
                            // state itself.
                            stateText.TruncatedText = systemState;
                        }
                        // The alarm text is cleared in every non-error branch, so a previous error
                        // message does not persist.
                        alarmText.TruncatedText = "";
                    }
                    else if (systemState == initializing)
                    {
                        // While initializing, homing either valve shows the homing message, moving
                        // either valve shows the moving message, and anything else shows the
                        // function text.
                        if (functionTextID == Resources.GetICSEnumeration("tFunctionTextID", "FidState_HomeLeftValve_1")
                            || functionTextID == Resources.GetICSEnumeration("tFunctionTextID", "FidState_HomeRightValve_2"))
                        {
                            stateText.Text = Resources.GetString("CMValveHoming");
                        }
                        else if (functionTextID == Resources.GetICSEnumeration("tFunctionTextID", "FidState_MoveLeftValve_9") ||
                                 functionTextID == Resources.GetICSEnumeration("tFunctionTextID", "FidState_MoveRightValve_10"))
                        {
                            stateText.Text = Resources.GetString("CMValveMoving");
                        }
                        else
                        {
                            stateText.TruncatedText = functionTextID;
                        }
                        alarmText.TruncatedText = "";
                    }
                    else if (systemState == Idle)
                    {
                        // REQ101 i8m The Column Display shall not show text cleared error text on the active 2D LCD when a cleared error occurs
                        stateText.TruncatedText = "";
                        alarmText.TruncatedText = "";
                    }
                    else
                    {
                        // Any state not matched above is shown verbatim, with no alarm.
                        alarmText.TruncatedText = "";
                        stateText.TruncatedText = systemState;
                    }

                    // Update eCord information
                    injectionCount.ECordNumber = CMGlobals.GetActiveColumn(InstrumentID);     

                    // The counter gets the whole status XML and reads its own values from it,
                    // after its eCord number has been set on the line above.
                    injectionCount.UpdateControl(xmlDoc);
                }
                else
                    SetCMLeds(this, null, powerLed, statusLed);
            }
            catch (Exception eItem)
            {
                TraceLog.WriteException(eItem);
            }
        }

        void OnCalLeakDetector(object sender, System.EventArgs e)
        {
        }

        void OnHelpAbout(object sender, System.EventArgs e)
        {
            AboutForm aboutForm = new AboutForm();
            aboutForm.ShowDialog();  // This call must use ShowDialog, not Show
        }

        

        private void statusLed_Click(object sender, EventArgs e)
        {
        }

        void configLeakDetector_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Menu Update handlers recompute an item's Enabled state from live remote flags each time
        /// the menu raises Update. This one requires the instrument to be online and not exclusive.
        /// </summary>
        void MenuItemConfig(object sender, System.EventArgs e)
        {
            ((MenuCommand)sender).Enabled = (iRemoteCM.IsOnLine && !iRemoteCM.IsExclusive);
        }

        /// <summary>
        /// Enabled whenever the instrument is not held exclusively, online or not.
        /// </summary>
        void MenuItemNotExclusive(object sender, System.EventArgs e)
        {
            ((MenuCommand)sender).Enabled = !iRemoteCM.IsExclusive;
        }

        /// <summary>
        /// Requires the instrument to be available and this form not to be marked as initializing.
        /// </summary>
        void MenuItemAvailable(object sender, System.EventArgs e)
        {
            ((MenuCommand)sender).Enabled = (iRemoteCM.IsAvailable && !isInitializing);
        }

        /// <summary>
        /// Enabled only while the instrument is online.
        /// </summary>
        void MenuItemOnlineOffline(object sender, System.EventArgs e)
        {
            ((MenuCommand)sender).Enabled = iRemoteCM.IsOnLine;
        }

        /// <summary>
        /// Builds a toolbar with stop flow, return home, a separator and three plot buttons, binds
        /// each button to a handler, and adds the bar to the given form.
        /// </summary>
        ConsoleToolBar AddToolbar(Form f)
        {
            ConsoleToolBar consoleToolBar = new ConsoleToolBar(this.Size,
                new ConsoleToolBar.ToolButton[]{ConsoleToolBar.ToolButton.StopFlow, 
                                                 ConsoleToolBar.ToolButton.ReturnHome,
                                                 ConsoleToolBar.ToolButton.Separator,
                                                 ConsoleToolBar.ToolButton.PlotRealtimeUpdate,
                                                 ConsoleToolBar.ToolButton.PlotFullView,
                                                 ConsoleToolBar.ToolButton.PlotZoomOut
                                                 }
                                                );

            // The width from construction is kept and the height is set to the form's, so the bar
            // spans the form's height at the time it is built.
            consoleToolBar.Size = new Size(consoleToolBar.Width, this.Height);
            f.Controls.Add(consoleToolBar);
            // Stop flow and return home go to shared global handlers; the three plot buttons act
            // on cmPlot.
            consoleToolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.StopFlow, new ConsoleToolBar.ToolButtonDelegate(Globals.StopFlow_click));
            consoleToolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.ReturnHome, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));
            consoleToolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.PlotRealtimeUpdate, new ConsoleToolBar.ToolButtonDelegate(this.realtimeUpdate_Click));
            consoleToolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.PlotFullView, new ConsoleToolBar.ToolButtonDelegate(this.fullView_Click));
            consoleToolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.PlotZoomOut, new ConsoleToolBar.ToolButtonDelegate(this.zoomOut_Click));

            return consoleToolBar;
        }

        /// <summary>
        /// Builds the Control, Configure, Maintain and Troubleshoot menus, plus the shared service
        /// and help entries. The item layout depends on the form's Name, and per-item Update
        /// handlers tie enabled and visible state to the remote.
        /// </summary>
        public override MenuControl AddMenu(Form f)
        {
            MenuControl m = Globals.CreateMenu();

            m.BackColor = f.BackColor;

            // Control Menu
            MenuCommand c = new MenuCommand(Resources.GetString("Menu_Control"));
            m.MenuCommands.Add(c);

            c.MenuCommands.AddRange(new MenuCommand[] 
			{	   
            new MenuCommand(Resources.GetString("Menu_ResetCM"), new EventHandler(this.OnMenuResetCM))
            }
            );
            // Reset is enabled only when the instrument is not held exclusively.
            c.MenuCommands[0].Update += new System.EventHandler(MenuItemNotExclusive);

            // Configure Menu
            MenuCommand cfg = new MenuCommand(Resources.GetString("Menu_Configure"));
            m.MenuCommands.Add(cfg);

            // Only a form with this Name gets the eCord item, the separator and the plot property
            // entry. Other names get a shorter list that starts with module information.
            if (f.Name == "ColumnManagerTopForm")
            {
                cfg.MenuCommands.AddRange(new MenuCommand[]
			    {	   
                    new MenuCommand(Resources.GetString("ColumnMenu_eCord"), new EventHandler(this.preferences_Click)),
				    new MenuCommand("-"),
				    new MenuCommand(Resources.GetString("Menu_ViewModuleInformation"), new EventHandler(OnMenuShowInfo)),
				    new MenuCommand(Resources.GetString("Menu_PlotProperties"), new EventHandler(this.cmPlot.MenuClickPlotProperties))
                }
                );
                // Index 2 is module information, after the eCord item and the separator; it is
                // enabled only while online.
                cfg.MenuCommands[2].Update += new System.EventHandler(MenuItemOnlineOffline);
            }
            else
            {
                cfg.MenuCommands.AddRange(new MenuCommand[]
			    {	   
                    new MenuCommand(Resources.GetString("Menu_ViewModuleInformation"), new EventHandler(OnMenuShowInfo)),
                    new MenuCommand(Resources.GetString("ColumnMenu_eCord"))
                }
                );
                // In the shorter layout, module information is at index 0.
                cfg.MenuCommands[0].Update += new System.EventHandler(MenuItemOnlineOffline);
            }

            // Maintain Menu 
            MenuCommand m1 = new MenuCommand(Resources.GetString("Menu_Maintain"));
            m.MenuCommands.Add(m1);
            m1.MenuCommands.AddRange(new MenuCommand[]
            { 
                new MenuCommand(Resources.GetString("CMTopForm_MenuResetValveCyclesCount"), new EventHandler(ResetValveCycles)),                   
                new MenuCommand(Resources.GetString("Menu_CreateLogEntry"), new EventHandler(this.OnAddLogEntry))
            }
            );
            // Resetting the valve cycle count is offered only while online.
            m1.MenuCommands[0].Update += new System.EventHandler(MenuItemOnlineOffline);



            // Service Menu
            MenuCommand s = new MenuCommand(Resources.GetString("Menu_Troubleshoot"));
            m.MenuCommands.Add(s);

            if (f.Name == "ColumnManagerTopForm")
            {
                s.MenuCommands.AddRange(new MenuCommand[] 
			    {
                    new MenuCommand(Resources.GetString("Menu_ResetNVRam"), new EventHandler(this.troubleshootResetNVRam_Click)),
                        new MenuCommand("-"),
                        new MenuCommand(Resources.GetString("Menu_SavePlotFile"), new EventHandler(this.cmPlot.MenuClickSaveAs)),
                             new MenuCommand(Resources.GetString("Menu_PrintPlot"), new EventHandler(this.print_Click)),
                        new MenuCommand("-"),
			    }
            );
            }
            else
            {
                s.MenuCommands.AddRange(new MenuCommand[] 
			    {
                    new MenuCommand(Resources.GetString("Menu_ResetNVRam"), new EventHandler(this.troubleshootResetNVRam_Click)),
			    }
            );
            }
            // The NVRam reset is the first Troubleshoot item in both layouts. Both handlers run on
            // each Update: it is visible only in service mode and enabled only when the instrument
            // is available and not initializing.
            s.MenuCommands[0].Update += new System.EventHandler(serviceModeOnly_Visable);
            s.MenuCommands[0].Update += new System.EventHandler(MenuItemAvailable);

            // Shared service items are appended after this form's own entries, so the indexes used
            // above stay valid.
            Globals.AddServiceMenuItems(s);

            Globals.AddHelpMenu(m);

            // The menu is added to the form here as well as returned.
            f.Controls.Add(m);
            return m;
        }

        protected void OnMenuResetCM(object sender, EventArgs e)
        {
            // Sends the reset straight to the remote, with no confirmation; the menu item is
            // disabled while exclusive.
            iRemoteCM.ResetColumnManager();
        }

        protected void OnMenuSetValvePosition(object sender, EventArgs e)
        {
        }

        protected void OnMenuSetTemperature(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reads serial number, firmware version, checksum and ICS version from the configuration
        /// XML, shows them in a dialog, and writes back a new serial number if the dialog is
        /// accepted.
        /// </summary>
        protected void OnMenuShowInfo(object sender, EventArgs e)
        {
            string moduleSerialNumber = "";
            string moduleFirmwareVersion = "";
            string moduleChecksum = "";
            string moduleIcsVersion = "";

            string s = iRemoteCM.ColumnManagerConfig;

            // With no configuration text, all four fields stay empty strings, but the dialog still
            // opens.
            if (s != null && s != "")
            {
                XmlDocument xml = new XmlDocument();
                xml.LoadXml(s);
                XmlNode root = xml.DocumentElement;
                moduleSerialNumber = root["SerialNumber"].InnerText;
                moduleFirmwareVersion = root["FirmwareVersion"].InnerText;
                moduleChecksum = root["Checksum"].InnerText;
                moduleIcsVersion = root["IcsVersion"].InnerText;
            }

            ModuleInformation form = new ModuleInformation(moduleSerialNumber, moduleFirmwareVersion, moduleChecksum, moduleIcsVersion);
            form.Text = Resources.GetString("ModuleInfo_Caption");
            if (form.ShowDialog() == DialogResult.OK)
            {
                // Only the serial number entered in the dialog is sent back to the remote.
                iRemoteCM.SetSerialNumber(form.NewSerialNumber);
            }
        }

        protected void OnAddLogEntry(object sender, System.EventArgs e)
        {
            AddLogEntry addLogEntry = new AddLogEntry();
            // Preselects this instrument by its cached ID.
            addLogEntry.SelectedInstrument = InstrumentID;
            addLogEntry.ShowDialog();
        }

        /// <summary>
        /// Asks a yes/no question first and resets the valve cycle count to zero only on Yes;
        /// nothing is sent when the remote is null.
        /// </summary>
        protected void ResetValveCycles(object sender, EventArgs e)
        {
            if (iRemoteCM != null)
            {
                string dialogText;
                dialogText = Resources.GetString("CMTopForm_ResetValveCyclesPrompt");
                if (AcquityMessageBox.Show(dialogText, Resources.GetString("CMTopForm_Caption_ResetValveCycles"), MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Question) == DialogResult.Yes)
                {
                    iRemoteCM.SetValveCyclesCnt(0);
                }
            }
        }

        #region ToolBar
        /// <summary>
        /// Toggles plot updates. DisplayStatusData then swaps the button image to match on its next
        /// pass.
        /// </summary>
        private void realtimeUpdate_Click(object sender, System.EventArgs e)
        {
            bool updates = cmPlot.EnableUpdates;
            cmPlot.EnableUpdates = !updates;
        }

        private void fullView_Click(object sender, System.EventArgs e)
        {
            // Returns the plot to its unzoomed view.
            cmPlot.ResetFullView();
        }

        private void zoomOut_Click(object sender, System.EventArgs e)
        {
            // Undoes the last zoom step.
            cmPlot.PopZoom();
        }
        #endregion

        #region Service menu
        private void troubleshootCalLeakDetector_Update(object sender, System.EventArgs e)
        {
        }

        #endregion

        private void print_Click(object sender, System.EventArgs e)
        {
            // Prints the plot under a localized title.
            cmPlot.Print(Resources.GetString("PrintPlot_Title"));
        }

        /// <summary>
        /// Full view and zoom out only make sense when zoomed in, so both are enabled only while
        /// ZoomDepth is above zero.
        /// </summary>
        private void cmPlot_ZoomChanged(object sender, EventArgs e)
        {
            toolbar.EnableButton(ConsoleToolBar.ToolButton.PlotFullView, cmPlot.ZoomDepth > 0);
            toolbar.EnableButton(ConsoleToolBar.ToolButton.PlotZoomOut, cmPlot.ZoomDepth > 0);
        }

        //REQ112 i8z   Service codes to reset NVRam on firmware without doing Scramble
        protected void troubleshootResetNVRam_Click(object sender, System.EventArgs e)
        {
            // Confirms with a warning, sends the NVRam reset, and then tells the user to cycle
            // power. Cancelling sends nothing, and nothing happens without a remote.
            if (iRemoteCM != null)
            {
                string warningDialogText = Resources.GetString("ResetNVRam_Warning");
                if (AcquityMessageBox.Show(2, warningDialogText, Resources.GetString("ResetNVRam_Caption"), MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Warning) == DialogResult.Yes)
                {
                    //Do NVRam Reset
                    iRemoteCM.ResetNVRam();

                    string informationResetDialogText = Resources.GetString("ResetNVRam_CyclePower");
                    AcquityMessageBox.Show(informationResetDialogText, Resources.GetString("ResetNVRam_Caption"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Information);
                }
            }
        }

        /// <summary>
        /// Controls visibility rather than enabled state, so the item is hidden entirely outside
        /// service mode.
        /// </summary>
        private void serviceModeOnly_Visable(object sender, EventArgs e)
        {
            ((MenuCommand)sender).Visible = Globals.isServiceMode;
        }

        /// <summary>
        /// Click handler for the temperature box, and active only while online. It prefills the
        /// dialog from the box's current text and sends the accepted setting to the remote.
        /// </summary>
        private void SetColumnTemperature(object sender, EventArgs e)
        {
            if (iRemoteCM.IsOnLine)
            {
                ParameterForm form = GetColumnTemperatureForm();
                string heaterOff = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");

                // A box showing the CM_0point0 resource text is presented as the off setting, so
                // the dialog opens on off rather than on that zero text.
                if (columnBox.Text == Resources.GetString("CM_0point0"))
                    form.Setting = heaterOff;
                else
                    form.Setting = columnBox.Text;

                if (form.ShowDialog() == DialogResult.OK)
                {
                    // A zero value is sent as the text box's off text instead of a number.
                    if (form.SettingValue == 0) form.Setting = ConsoleTextBox.OffText;
                    iRemoteCM.SetTemperature(form.Setting);
                }
            }
        }

        /// <summary>
        /// Shared prompt for column temperature: an accepted range of 10 to 90 in the degree units
        /// resource, and OffIsZero so that zero stands for off.
        /// </summary>
        internal static ParameterForm GetColumnTemperatureForm()
        {
            ParameterForm form = new ParameterForm("",
                                             "Preparing_the_System/Column_Considerations/setting_the_column_temperature.htm");
            form.Prompt = Resources.GetString("CM_ColumnTemperature");
            form.OffIsZero = true;
            form.Units = Resources.GetString("CM_DegreeC");
            form.Minimum = 10;
            form.Maximum = 90;
            return form;
        }

        /// <summary>
        /// Click handler for the valve position label; it opens the position dialog modally for
        /// this remote.
        /// </summary>
        private void SetValvePosition(object sender, System.EventArgs e)
        {
            CMValvePositionForm form = new CMValvePositionForm(iRemoteCM, null);
            form.ShowDialog();
        }

        /// <summary>
        /// With no document, both LEDs are off. Otherwise power is green unless the form is
        /// offline, and the run LED takes the mode named by the LedState element.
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
                XmlNode root = pumpDoc.DocumentElement;
                power.Mode = f.Offline ? LED.Mode.Off : LED.Mode.Green;
                run.Mode = statusLEDResource.StringToMode(root["LedState"].InnerText);

            }
        }

        #region ShowSetColumnTemp
        /// <summary>
        /// Builds the same temperature prompt as GetColumnTemperatureForm but, on OK, maps an
        /// entered off text to the CM_0point0 resource string before sending. The match ignores
        /// case, so "OFF" and "off" both map. Exceptions are logged.
        /// </summary>
        public bool ShowSetColumnTemp()
        {
            bool successful = false;
            try
            {
                if (iRemoteCM.IsOnLine)
                {
                    ParameterForm form = new ParameterForm("",
                                                     "Preparing_the_System/Column_Considerations/setting_the_column_temperature.htm");

                    form.Prompt = Resources.GetString("CM_ColumnTemperature");
                    form.OffIsZero = true;
                    form.Units = Resources.GetString("CM_DegreeC");
                    form.Minimum = 10;
                    form.Maximum = 90;
                    string heaterOff = Resources.GetICSEnumeration("gBoolean", "BooleanOff_0B");

                    if (columnBox.Text == Resources.GetString("CM_0point0"))
                        form.Setting = heaterOff;
                    else
                        form.Setting = columnBox.Text;

                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        if (form.Setting.ToLower() == heaterOff.ToLower()) form.Setting = Resources.GetString("CM_0point0");
                        iRemoteCM.SetTemperature(form.Setting);
                    }
                }
            }
            catch (Exception eItem)
            {
                TraceLog.WriteException(eItem);
                successful = false;
            }
            return successful;
        }
        #endregion
        /// <summary>
        /// Applies pump online and exclusive state to a form and enables the toolbar's stop flow
        /// button from the IsPumpFlowing system parameter. The exclusive flag is applied only when
        /// the pump is online.
        /// </summary>
        public static void ManageFlowButtons(ConsoleForm f, ConsoleToolBar tb, bool IsPumpOnline, bool IsPumpExclusive)
        {
            bool offline = !IsPumpOnline;
            bool exclusive = IsPumpExclusive;
            f.SetOffline("Pump", offline);

            if (!offline)
                f.SetExclusive("Pump", exclusive);

            bool flowStopButtonEnable = false;

            try
            {
                // If the parameter cannot be read, the exception is logged and stop flow stays
                // disabled.
                flowStopButtonEnable = SystemParameters.ToBool("IsPumpFlowing");
            }
            catch (Exception eItem)
            {
                TraceLog.WriteException(eItem);
            }
            tb.EnableButton(ConsoleToolBar.ToolButton.StopFlow, flowStopButtonEnable);
        }

        public static void ManageFlowButtons(ConsoleForm f, ConsoleToolBar tb)
        {
            // Convenience overload that reads the pump flags from the globals.
            ManageFlowButtons(f, tb, Globals.IsPumpOnline(), Globals.IsPumpExclusive());
        }

        /// <summary>
        /// Opens the column preferences dialog with the eCord-required flag read from the
        /// configuration and sends the chosen flag back on OK; nothing happens without a remote.
        /// </summary>
        public void preferences_Click(object sender, EventArgs e)
        {
            if (this.iRemoteCM != null)
            {
                ColumnPreferences form = new ColumnPreferences(iRemoteCM);
                form.EcordRequired = false;
                string doc = this.iRemoteCM.ColumnManagerConfig;
                if (!string.IsNullOrEmpty(doc))
                {
                    XmlDocument xml = new XmlDocument();
                    xml.LoadXml(doc);
                    // Only the exact lowercase text "true" sets the flag. Other text leaves it
                    // false, and missing configuration keeps the default false from above.
                    form.EcordRequired = (xml.DocumentElement["eCordRequired"].InnerText == "true") ? true : false;
                }

                if (form.ShowDialog() == DialogResult.OK)
                {
                    bool EcordRequired = form.EcordRequired;

                    iRemoteCM.SetECordPreferences(EcordRequired);
                }
            }

        }

    }
}
