/*
 * Shows a column's eCord data as a full-screen console form and gets all of it through the remote
 * IRemoteSM object. RefreshColumnInfo starts a worker thread running ReadDataProc, which fetches
 * the manufacturing, summary and sample-set XML and a zipped report archive, then hands off to
 * DisplayData on the UI thread to fill the labels and the history grid. Alongside this, a
 * RealtimeThread polls device status, updates the three counter controls and sets the eCord LED
 * and state text, while UpdateProc watches that text and asks for a reload when writing ends.
 * Activation and deactivation start and stop these updates, and a 60-second timer together with
 * the static needsRefresh flag decides whether the next activation reloads.
 */
namespace ElveZa
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Globalization;
	using System.IO;
    using System.Reflection;
    using System.Text;
	using System.Text.RegularExpressions;
    using System.Threading;
    using System.Timers;
    using System.Windows.Forms;
    using System.Xml;
    using Microsoft.Samples;
    using Crownwood.DotNetMagic.Common;
    using Crownwood.DotNetMagic.Controls;
    using Crownwood.DotNetMagic.Docking;
    using Crownwood.DotNetMagic.Menus;
    using ElveZa.Remote;

    /// <summary>
    /// Displays the column information and history read from the column's eCord.
    /// </summary>
    public class ColumnTopForm : System.Windows.Forms.Form
    {
#region Form Components
        #region Design Variables        
        private ElveZa.ConsoleLabel label2;
        private ElveZa.ConsolePanel panel3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private ElveZa.ConsoleLabel label4;
        private ElveZa.ConsoleLabel label5;
        private ElveZa.ConsoleLabel columnName;
        private ElveZa.ConsoleLabel firstInjectionDate;
        private ElveZa.ConsoleLabel label19;
        private ElveZa.ConsoleLabel label16;
        private ElveZa.ConsoleLabel serialNumber;
        private ElveZa.ConsoleLabel label13;
        private ElveZa.ConsoleLabel label14;
        private ElveZa.ConsolePanel panel1;
        private ElveZa.ConsoleLabel label15;
        private ElveZa.ConsoleLabel maxPressure;
        private ElveZa.ConsoleLabel maxTemperature;
        private ElveZa.ConsolePanel panel2;
        private ElveZa.ConsoleLabel lastInjectionDate;
        private ElveZa.ConsoleLabel maxPressureDate;
        private ElveZa.ConsoleLabel maxTemperatureDate;            
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds one table named "ColumnHistory", built by CreateHistoryTable and dropped by
        /// DestroyHistoryTable; the grid matches tableStyle to it by that name.
        /// </summary>
        private System.Data.DataSet historyData;            
        private DataGrid history;
        private DataGridTableStyle tableStyle;
        /// <summary>
        /// The read-only view the grid is bound to; it refers to one specific table, so it has to
        /// be rebuilt whenever historyData is replaced.
        /// </summary>
        private System.Data.DataView historyView;
        private ElveZa.Remote.IRemoteSM iRemoteSM;
        /// <summary>
        /// Enabled only while the form is inactive; each elapsed interval just sets needsRefresh,
        /// so the reload itself waits for the next activation.
        /// </summary>
        private System.Timers.Timer refreshTimer;
        private ElveZa.ConsoleLabel maxPressureUnits;
        private ElveZa.ConsoleLabel maxTemperatureUnits;
        ArrayList countersList = new ArrayList();
        /// <summary>
        /// Its EnableUpdates flag is also the loop condition of UpdateProc, so setting it false
        /// stops both the status polling and the state watcher.
        /// </summary>
        private RealtimeThread realtimeThread;
		/// <summary>
		/// Static, so it is shared by every instance, which lets the static OnTimedEvent set it; it
		/// starts true so the first activation loads data.
		/// </summary>
		private static bool needsRefresh = true;
        /// <summary>
        /// Static snapshot of the pressure units the history table captions were built with;
        /// ColumnForm_Activated compares it with Globals.PressureUnits, and print_Click prints it
        /// as the unit text.
        /// </summary>
        private static string pressureUnits="";
        /// <summary>
        /// Used by DisplayData to work out the number of the first history row from the total
        /// sample-set count.
        /// </summary>
        private const int maxSampleSetRows = 50;
        private PictureBox eCordLED;
        /// <summary>
        /// When true, DisplayData keeps the existing labels and rows and skips summary and
        /// sample-set data; nothing in this class sets it to true.
        /// </summary>
        private bool demo = false;
        private Bitmap yellowLED;
        private Bitmap greenLED;
        private Bitmap redLED;
        private ConsoleLabel eCordStateText;
        /// <summary>
        /// Set once a manufacturing archive has been unpacked and turned into QC pages; it is never
        /// cleared, and RefreshCalled exposes it.
        /// </summary>
        private bool refreshCalled = false;
        string mxml = null;//Manufacturing Data XML
        string sxml = null;//Summary Data XML
        string ssxml = null;//Sample Set Data XML
        /// <summary>
        /// Worker running ReadDataProc; its IsAlive state prevents overlapping refreshes and also
        /// decides whether Refresh and Print may be enabled.
        /// </summary>
        private Thread refreshThread = null;
        private MenuControl topMenu;
        public ElveZa.ConsoleToolBar toolbar;        
        #endregion

        private TotalSampleSetsCounterControl totalSampleSetsCounterControl;
        private TotalSamplesCounterControl totalSamplesCounterControl;
        private ColumnInjectionCountCounterControl columnInjectionCountCounterControl;
        private LocalizationFilter localizationFilter1;
        private ConsolePanel consolePanel1;
        private ConsoleLabel commentLabel;
        private ConsoleLabel consoleLabel2;
        private ConsoleLabel consoleLabel3;
        /// <summary>
        /// Runs UpdateProc; started on activation when it is not already alive.
        /// </summary>
        private Thread updateThread = null;
        public ColumnTopForm()
        {
            // Parameterless constructor: iRemoteSM stays null, so the counters receive null, and
            // no menu, toolbar, LEDs, timer or realtime thread are created.
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                history.CaptionText = Resources.GetString("ColumnHistory_Caption");

            }
            catch ( Exception ex )
            {
                // A failure here is only logged, and the form stays partly built.
                TraceLog.WriteException(ex);
            }
        }
        public ColumnTopForm(IRemoteSM iRemote) 
        {
            try
            {
			    // Must be assigned before InitializeComponent, because the counter controls
			    // created there receive iRemoteSM in their constructors; reversing the order would
			    // hand them null.
			    this.iRemoteSM = iRemote;
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                history.CaptionText = Resources.GetString("ColumnHistory_Caption");
                // Both helpers add their control to this form; the toolbar takes its size from
                // this.Size here, before the default screen size below is applied.
                topMenu = AddMenu(this);
                toolbar = AddToolbar();
                //
                // load LED bitmaps
                //
                Assembly myAssembly=this.GetType().Assembly;                
                                
                // If a resource name does not match, the Bitmap constructor throws and the outer
                // catch skips all remaining setup below.
                Stream myStream=myAssembly.GetManifestResourceStream("ElveZa.Images.YellowLED.gif");
                yellowLED = new Bitmap(myStream);    

                myStream=myAssembly.GetManifestResourceStream("ElveZa.Images.GreenLED.gif");
                greenLED = new Bitmap(myStream);

                myStream=myAssembly.GetManifestResourceStream("ElveZa.Images.RedLED.gif");
                redLED= new Bitmap(myStream);
                //
                // default console screen size
                //
                this.Size = new Size(ConsoleStyles.Width_DefaultScreen, ConsoleStyles.Height_DefaultScreen);            
                //
                // set colors
                //
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Outside);
                ConsoleStyles.ChangeBackground(columnInjectionCountCounterControl, BackgroundStyleType.Inside);
                ConsoleStyles.ChangeBackground(totalSamplesCounterControl, BackgroundStyleType.Inside);
                ConsoleStyles.ChangeBackground(totalSampleSetsCounterControl, BackgroundStyleType.Inside);
                ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Outside);
                ConsoleStyles.ChangeFont(topMenu, FontStyleType.Main);
                ConsoleStyles.ChangeBackground(history, BackgroundStyleType.Inside);
                history.HeaderBackColor = ConsoleStyles.GetColor(BackgroundStyleType.InsideShadingFirst);
                history.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.Inside);
                history.CaptionBackColor = ConsoleStyles.GetColor(BackgroundStyleType.Inside);
                history.BackgroundColor = ConsoleStyles.GetColor(BackgroundStyleType.Inside);
                history.HeaderFont = ConsoleStyles.GetFont(FontStyleType.DataGrid);
                history.CaptionFont = ConsoleStyles.GetFont(FontStyleType.DataGrid);
                history.Font = ConsoleStyles.GetFont(FontStyleType.DataGrid);
                //
                // create a timer to force data to re-load after 60 seconds
                //
                refreshTimer = new System.Timers.Timer();				
                // A System.Timers.Timer with no synchronizing object raises Elapsed on a
                // thread-pool thread, so the handler only sets a flag and touches no controls.
                refreshTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
                // 60000 ms is 60 seconds; only ColumnTopForm_Deactivate starts the timer.
                refreshTimer.Interval = 60000;
                refreshTimer.Enabled=false;                
                //
                // table style to add colors and disable editing
                //
                CreateHistoryTable();
                // Records the units the captions were built with, so activation can detect that
                // the user has changed them.
                pressureUnits = Globals.PressureUnits;
                //			
                // set colors
                //
                ConsoleStyles.ChangeBackground(this.history, BackgroundStyleType.Inside);
                history.HeaderBackColor = ConsoleStyles.GetColor(BackgroundStyleType.InsideShadingFirst);
                history.AlternatingBackColor = Color.Ivory;
                // Rebinds the grid to a new read-only view of the table CreateHistoryTable just
                // bound, replacing the view that method created.
                this.historyView = new DataView(historyData.Tables[0]);
                this.history.SetDataBinding(historyView,"");
                this.historyView.AllowNew = false;
                this.historyView.AllowEdit = false;
                this.historyView.AllowDelete = false;
                // The table is still empty here, so each column width comes from its header
                // caption plus padding.
                this.AutoSize();
                countersList.Add(columnInjectionCountCounterControl);
                countersList.Add(totalSamplesCounterControl);
                countersList.Add(totalSampleSetsCounterControl);
                // RealTimeThreadEvent fetches the status and DisplayStatusDataEvent presents it on
                // the form.
                realtimeThread = new RealtimeThread(this);
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(this.realtimeThread_DisplayStatusDataEvent);
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(this.realtimeThread_RealTimeThreadEvent);
                // Refresh and Print stay disabled until DisplayData finishes a load or the status
                // handler enables them.
                toolbar.EnableButton(ConsoleToolBar.ToolButton.Refresh,false);
                toolbar.EnableButton(ConsoleToolBar.ToolButton.Print,false);
            }
            catch (Exception )
            {
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            try
            {
                // Stopping updates first ends UpdateProc's loop and the status polling before the
                // handlers are detached and the components are disposed.
                realtimeThread.EnableUpdates = false;
                // Removing with a new delegate instance works because delegates compare equal when
                // their target and method match.
                realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
                realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);                
                if( disposing )
                {
                    if(components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose( disposing );
            }
            catch (Exception )
            {
            }
        }
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ColumnTopForm));
            this.label4 = new ConsoleLabel();
            this.label5 = new ConsoleLabel();
            this.columnName = new ConsoleLabel();
            this.firstInjectionDate = new ConsoleLabel();
            this.label19 = new ConsoleLabel();
            this.label16 = new ConsoleLabel();
            this.lastInjectionDate = new ConsoleLabel();
            this.maxPressureDate = new ConsoleLabel();
            this.maxTemperatureDate = new ConsoleLabel();
            this.serialNumber = new ConsoleLabel();
            this.label13 = new ConsoleLabel();
            this.label14 = new ConsoleLabel();
            this.panel1 = new ConsolePanel();
            this.totalSampleSetsCounterControl = new TotalSampleSetsCounterControl(iRemoteSM);
            this.totalSamplesCounterControl = new TotalSamplesCounterControl(iRemoteSM);
            this.columnInjectionCountCounterControl = new ColumnInjectionCountCounterControl(iRemoteSM);
            this.label15 = new ConsoleLabel();
            this.maxTemperature = new ConsoleLabel();
            this.maxPressure = new ConsoleLabel();
            this.panel2 = new ConsolePanel();
            this.maxPressureUnits = new ConsoleLabel();
            this.maxTemperatureUnits = new ConsoleLabel();
            this.label2 = new ConsoleLabel();
            this.panel3 = new ConsolePanel();
            this.eCordLED = new PictureBox();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.history = new DataGrid();
            this.eCordStateText = new ConsoleLabel();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.consolePanel1 = new ConsolePanel();
            this.commentLabel = new ConsoleLabel();
            this.consoleLabel2 = new ConsoleLabel();
            this.consoleLabel3 = new ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstInjectionDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastInjectionDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxPressureDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxTemperatureDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serialNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.label15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxTemperature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxPressure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxPressureUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxTemperatureUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eCordLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.history)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eCordStateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).BeginInit();
            this.consolePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commentLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
            this.label4.ConsoleFontStyle = ElveZa.FontStyleType.DataListColumnHead;
            this.label4.DecimalPlaces = -1;
            this.label4.Exclusive = false;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.SlateGray;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.label4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.label4.Offline = false;
            this.label4.TabIndex = 0;
            this.label4.WordWrap = false;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label5.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
            this.label5.ConsoleFontStyle = ElveZa.FontStyleType.DataListColumnHead;
            this.label5.DecimalPlaces = -1;
            this.label5.Exclusive = false;
            this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.SlateGray;
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.label5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.label5.Offline = false;
            this.label5.TabIndex = 0;
            this.label5.WordWrap = false;
            // 
            // columnName
            // 
            this.columnName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.columnName.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
            this.columnName.ConsoleFontStyle = ElveZa.FontStyleType.DataListClickable;
            this.columnName.DecimalPlaces = -1;
            this.columnName.Exclusive = false;
            this.columnName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.columnName.ForeColor = System.Drawing.Color.Navy;
            this.columnName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.columnName, "columnName");
            this.columnName.Name = "columnName";
            this.columnName.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.columnName.Offline = false;
            this.columnName.TabIndex = 3;
            this.columnName.WordWrap = false;
            // 
            // firstInjectionDate
            // 
            this.firstInjectionDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.firstInjectionDate.ConsoleBackStyle = ElveZa.BackgroundStyleType.Outside;
            this.firstInjectionDate.ConsoleFontStyle = ElveZa.FontStyleType.DataListClickable;
            this.firstInjectionDate.DecimalPlaces = -1;
            this.firstInjectionDate.Exclusive = false;
            this.firstInjectionDate.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.firstInjectionDate.ForeColor = System.Drawing.Color.Navy;
            this.firstInjectionDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.firstInjectionDate, "firstInjectionDate");
            this.firstInjectionDate.Name = "firstInjectionDate";
            this.firstInjectionDate.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.firstInjectionDate.Offline = false;
            this.firstInjectionDate.TabIndex = 6;
            this.firstInjectionDate.WordWrap = false;
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label19.ConsoleBackStyle = ElveZa.BackgroundStyleType.Outside;
            this.label19.ConsoleFontStyle = ElveZa.FontStyleType.DataListColumnHead;
            this.label19.DecimalPlaces = -1;
            this.label19.Exclusive = false;
            this.label19.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label19.ForeColor = System.Drawing.Color.SlateGray;
            this.label19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            this.label19.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.label19.Offline = false;
            this.label19.TabIndex = 4;
            this.label19.WordWrap = false;
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label16.ConsoleBackStyle = ElveZa.BackgroundStyleType.Outside;
            this.label16.ConsoleFontStyle = ElveZa.FontStyleType.DataListColumnHead;
            this.label16.DecimalPlaces = -1;
            this.label16.Exclusive = false;
            this.label16.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label16.ForeColor = System.Drawing.Color.SlateGray;
            this.label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            this.label16.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.label16.Offline = false;
            this.label16.TabIndex = 1;
            this.label16.WordWrap = false;
            // 
            // lastInjectionDate
            // 
            this.lastInjectionDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.lastInjectionDate.ConsoleBackStyle = ElveZa.BackgroundStyleType.Outside;
            this.lastInjectionDate.ConsoleFontStyle = ElveZa.FontStyleType.DataListClickable;
            this.lastInjectionDate.DecimalPlaces = -1;
            this.lastInjectionDate.Exclusive = false;
            this.lastInjectionDate.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.lastInjectionDate.ForeColor = System.Drawing.Color.Navy;
            this.lastInjectionDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.lastInjectionDate, "lastInjectionDate");
            this.lastInjectionDate.Name = "lastInjectionDate";
            this.lastInjectionDate.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.lastInjectionDate.Offline = false;
            this.lastInjectionDate.TabIndex = 6;
            this.lastInjectionDate.WordWrap = false;
            this.lastInjectionDate.Click += new System.EventHandler(this.label3_Click);
            // 
            // maxPressureDate
            // 
            this.maxPressureDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.maxPressureDate.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
            this.maxPressureDate.ConsoleFontStyle = ElveZa.FontStyleType.DataListClickable;
            this.maxPressureDate.DecimalPlaces = -1;
            this.maxPressureDate.Exclusive = false;
            this.maxPressureDate.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.maxPressureDate.ForeColor = System.Drawing.Color.Navy;
            this.maxPressureDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.maxPressureDate, "maxPressureDate");
            this.maxPressureDate.Name = "maxPressureDate";
            this.maxPressureDate.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.maxPressureDate.Offline = false;
            this.maxPressureDate.TabIndex = 6;
            this.maxPressureDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.maxPressureDate.WordWrap = false;
            // 
            // maxTemperatureDate
            // 
            this.maxTemperatureDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.maxTemperatureDate.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
            this.maxTemperatureDate.ConsoleFontStyle = ElveZa.FontStyleType.DataListClickable;
            this.maxTemperatureDate.DecimalPlaces = -1;
            this.maxTemperatureDate.Exclusive = false;
            this.maxTemperatureDate.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.maxTemperatureDate.ForeColor = System.Drawing.Color.Navy;
            this.maxTemperatureDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.maxTemperatureDate, "maxTemperatureDate");
            this.maxTemperatureDate.Name = "maxTemperatureDate";
            this.maxTemperatureDate.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.maxTemperatureDate.Offline = false;
            this.maxTemperatureDate.TabIndex = 6;
            this.maxTemperatureDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.maxTemperatureDate.WordWrap = false;
            // 
            // serialNumber
            // 
            this.serialNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.serialNumber.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
            this.serialNumber.ConsoleFontStyle = ElveZa.FontStyleType.DataListClickable;
            this.serialNumber.DecimalPlaces = 0;
            this.serialNumber.Exclusive = false;
            this.serialNumber.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.serialNumber.ForeColor = System.Drawing.Color.Navy;
            this.serialNumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.serialNumber, "serialNumber");
            this.serialNumber.Name = "serialNumber";
            this.serialNumber.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.serialNumber.Offline = false;
            this.serialNumber.TabIndex = 4;
            this.serialNumber.WordWrap = false;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label13.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
            this.label13.ConsoleFontStyle = ElveZa.FontStyleType.DataListRow;
            this.label13.DecimalPlaces = -1;
            this.label13.Exclusive = false;
            this.label13.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label13.ForeColor = System.Drawing.Color.SlateGray;
            this.label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            this.label13.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.label13.Offline = false;
            this.label13.TabIndex = 73;
            this.label13.WordWrap = false;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label14.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
            this.label14.ConsoleFontStyle = ElveZa.FontStyleType.DataListColumnHead;
            this.label14.DecimalPlaces = -1;
            this.label14.Exclusive = false;
            this.label14.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label14.ForeColor = System.Drawing.Color.SlateGray;
            this.label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            this.label14.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.label14.Offline = false;
            this.label14.TabIndex = 74;
            this.label14.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.label14.WordWrap = false;
            this.label14.Click += new System.EventHandler(this.label14_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.panel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
            this.panel1.ConsoleFontStyle = ElveZa.FontStyleType.DataNormal;
            this.panel1.Controls.Add(this.totalSampleSetsCounterControl);
            this.panel1.Controls.Add(this.totalSamplesCounterControl);
            this.panel1.Controls.Add(this.columnInjectionCountCounterControl);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Exclusive = false;
            this.panel1.Font = new System.Drawing.Font("Courier New", 12F);
            this.panel1.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.Offline = false;
            this.panel1.RoundedCorners = true;
            this.panel1.TabIndex = 75;
            // 
            // totalSampleSetsCounterControl
            // 
            this.totalSampleSetsCounterControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.totalSampleSetsCounterControl.CounterValue = 0;
            resources.ApplyResources(this.totalSampleSetsCounterControl, "totalSampleSetsCounterControl");
            this.totalSampleSetsCounterControl.Name = "totalSampleSetsCounterControl";
            this.totalSampleSetsCounterControl.TabIndex = 10;
            this.totalSampleSetsCounterControl.Threshold = 0;
            // 
            // totalSamplesCounterControl
            // 
            this.totalSamplesCounterControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.totalSamplesCounterControl.CounterValue = 0;
            resources.ApplyResources(this.totalSamplesCounterControl, "totalSamplesCounterControl");
            this.totalSamplesCounterControl.Name = "totalSamplesCounterControl";
            this.totalSamplesCounterControl.TabIndex = 9;
            this.totalSamplesCounterControl.Threshold = 0;
            // 
            // columnInjectionCountCounterControl
            // 
            this.columnInjectionCountCounterControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.columnInjectionCountCounterControl.CounterValue = 0;
            resources.ApplyResources(this.columnInjectionCountCounterControl, "columnInjectionCountCounterControl");
            this.columnInjectionCountCounterControl.Name = "columnInjectionCountCounterControl";
            this.columnInjectionCountCounterControl.TabIndex = 8;
            this.columnInjectionCountCounterControl.Threshold = 0;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label15.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
            this.label15.ConsoleFontStyle = ElveZa.FontStyleType.DataListRow;
            this.label15.DecimalPlaces = -1;
            this.label15.Exclusive = false;
            this.label15.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label15.ForeColor = System.Drawing.Color.SlateGray;
            this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.label15.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.label15.Offline = false;
            this.label15.TabIndex = 7;
            this.label15.WordWrap = false;
            // 
            // maxTemperature
            // 
            this.maxTemperature.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.maxTemperature.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
            this.maxTemperature.ConsoleFontStyle = ElveZa.FontStyleType.DataListClickable;
            this.maxTemperature.DecimalPlaces = -1;
            this.maxTemperature.Exclusive = false;
            this.maxTemperature.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.maxTemperature.ForeColor = System.Drawing.Color.Navy;
            this.maxTemperature.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.maxTemperature, "maxTemperature");
            this.maxTemperature.Name = "maxTemperature";
            this.maxTemperature.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.maxTemperature.Offline = false;
            this.maxTemperature.TabIndex = 12;
            this.maxTemperature.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.maxTemperature.WordWrap = false;
            this.maxTemperature.Click += new System.EventHandler(this.label22_Click);
            // 
            // maxPressure
            // 
            this.maxPressure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.maxPressure.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
            this.maxPressure.ConsoleFontStyle = ElveZa.FontStyleType.DataListClickable;
            this.maxPressure.DecimalPlaces = -1;
            this.maxPressure.Exclusive = false;
            this.maxPressure.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.maxPressure.ForeColor = System.Drawing.Color.Navy;
            this.maxPressure.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.maxPressure, "maxPressure");
            this.maxPressure.Name = "maxPressure";
            this.maxPressure.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.maxPressure.Offline = false;
            this.maxPressure.TabIndex = 11;
            this.maxPressure.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.maxPressure.WordWrap = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.panel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
            this.panel2.ConsoleFontStyle = ElveZa.FontStyleType.DataNormal;
            this.panel2.Controls.Add(this.maxPressureUnits);
            this.panel2.Controls.Add(this.maxTemperatureUnits);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.maxPressure);
            this.panel2.Controls.Add(this.maxPressureDate);
            this.panel2.Controls.Add(this.maxTemperature);
            this.panel2.Controls.Add(this.maxTemperatureDate);
            this.panel2.Exclusive = false;
            this.panel2.Font = new System.Drawing.Font("Courier New", 12F);
            this.panel2.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.panel2.Offline = false;
            this.panel2.RoundedCorners = true;
            this.panel2.TabIndex = 161;
            // 
            // maxPressureUnits
            // 
            this.maxPressureUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.maxPressureUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
            this.maxPressureUnits.ConsoleFontStyle = ElveZa.FontStyleType.DataListUnits;
            this.maxPressureUnits.DecimalPlaces = -1;
            this.maxPressureUnits.Exclusive = false;
            this.maxPressureUnits.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.maxPressureUnits.ForeColor = System.Drawing.Color.SlateGray;
            this.maxPressureUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.maxPressureUnits, "maxPressureUnits");
            this.maxPressureUnits.Name = "maxPressureUnits";
            this.maxPressureUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.maxPressureUnits.Offline = false;
            this.maxPressureUnits.TabIndex = 18;
            this.maxPressureUnits.WordWrap = false;
            // 
            // maxTemperatureUnits
            // 
            this.maxTemperatureUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.maxTemperatureUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
            this.maxTemperatureUnits.ConsoleFontStyle = ElveZa.FontStyleType.DataListUnits;
            this.maxTemperatureUnits.DecimalPlaces = -1;
            this.maxTemperatureUnits.Exclusive = false;
            this.maxTemperatureUnits.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.maxTemperatureUnits.ForeColor = System.Drawing.Color.SlateGray;
            this.maxTemperatureUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.maxTemperatureUnits, "maxTemperatureUnits");
            this.maxTemperatureUnits.Name = "maxTemperatureUnits";
            this.maxTemperatureUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.maxTemperatureUnits.Offline = false;
            this.maxTemperatureUnits.TabIndex = 17;
            this.maxTemperatureUnits.WordWrap = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
            this.label2.ConsoleFontStyle = ElveZa.FontStyleType.DataListRow;
            this.label2.DecimalPlaces = -1;
            this.label2.Exclusive = false;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.SlateGray;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.label2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.label2.Offline = false;
            this.label2.TabIndex = 13;
            this.label2.WordWrap = false;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.panel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
            this.panel3.ConsoleFontStyle = ElveZa.FontStyleType.DataNormal;
            this.panel3.Controls.Add(this.columnName);
            this.panel3.Controls.Add(this.label13);
            this.panel3.Controls.Add(this.serialNumber);
            this.panel3.Controls.Add(this.label14);
            this.panel3.Exclusive = false;
            this.panel3.Font = new System.Drawing.Font("Courier New", 12F);
            this.panel3.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.panel3.Offline = false;
            this.panel3.RoundedCorners = true;
            this.panel3.TabIndex = 162;
            // 
            // eCordLED
            // 
            this.eCordLED.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.eCordLED, "eCordLED");
            this.eCordLED.Name = "eCordLED";
            this.eCordLED.TabIndex = 164;
            this.eCordLED.TabStop = false;
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader11
            // 
            resources.ApplyResources(this.columnHeader11, "columnHeader11");
            // 
            // history
            // 
            this.history.AllowSorting = false;
            this.history.AlternatingBackColor = System.Drawing.SystemColors.Info;
            this.history.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.history.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.history.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.history.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.history.CaptionForeColor = System.Drawing.Color.SlateGray;
            this.history.CaptionText = "column history";
            this.history.DataMember = "";
            this.history.Font = new System.Drawing.Font("Tahoma", 8F);
            this.history.ForeColor = System.Drawing.Color.Navy;
            this.history.GridLineColor = System.Drawing.Color.SteelBlue;
            this.history.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(203)))), ((int)(((byte)(225)))));
            this.history.HeaderForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.history, "history");
            this.history.Name = "history";
            this.history.TabIndex = 163;
            // 
            // eCordStateText
            // 
            this.eCordStateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.eCordStateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Outside;
            this.eCordStateText.ConsoleFontStyle = ElveZa.FontStyleType.DataListClickableSmall;
            this.eCordStateText.DecimalPlaces = -1;
            this.eCordStateText.Exclusive = false;
            this.eCordStateText.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.eCordStateText.ForeColor = System.Drawing.Color.Navy;
            this.eCordStateText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.eCordStateText, "eCordStateText");
            this.eCordStateText.Name = "eCordStateText";
            this.eCordStateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.eCordStateText.Offline = false;
            this.eCordStateText.TabIndex = 165;
            this.eCordStateText.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.eCordStateText.WordWrap = false;
            // 
            // consolePanel1
            // 
            this.consolePanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consolePanel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
            this.consolePanel1.ConsoleFontStyle = ElveZa.FontStyleType.DataNormal;
            this.consolePanel1.Controls.Add(this.commentLabel);
            this.consolePanel1.Controls.Add(this.consoleLabel2);
            this.consolePanel1.Controls.Add(this.consoleLabel3);
            this.consolePanel1.Exclusive = false;
            this.consolePanel1.Font = new System.Drawing.Font("Courier New", 12F);
            this.consolePanel1.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.consolePanel1, "consolePanel1");
            this.consolePanel1.Name = "consolePanel1";
            this.consolePanel1.Offline = false;
            this.consolePanel1.RoundedCorners = true;
            this.consolePanel1.TabIndex = 163;
            // 
            // commentLabel
            // 
            this.commentLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.commentLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
            this.commentLabel.ConsoleFontStyle = ElveZa.FontStyleType.DataListClickable;
            this.commentLabel.DecimalPlaces = -1;
            this.commentLabel.Exclusive = false;
            this.commentLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.commentLabel.ForeColor = System.Drawing.Color.Navy;
            this.commentLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.commentLabel, "commentLabel");
            this.commentLabel.Name = "commentLabel";
            this.commentLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.commentLabel.Offline = false;
            this.commentLabel.TabIndex = 3;
            this.commentLabel.WordWrap = false;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.DataListRow;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            this.consoleLabel2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.consoleLabel2.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.TabIndex = 73;
            this.consoleLabel2.WordWrap = false;
            // 
            // consoleLabel3
            // 
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
            this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.DataListClickable;
            this.consoleLabel3.DecimalPlaces = 0;
            this.consoleLabel3.Exclusive = false;
            this.consoleLabel3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.consoleLabel3.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
            this.consoleLabel3.Name = "consoleLabel3";
            this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Localized;
            this.consoleLabel3.Offline = false;
            this.consoleLabel3.TabIndex = 4;
            this.consoleLabel3.WordWrap = false;
            // 
            // ColumnTopForm
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ControlBox = false;
            this.Controls.Add(this.history);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.firstInjectionDate);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.lastInjectionDate);
            this.Controls.Add(this.eCordLED);
            this.Controls.Add(this.eCordStateText);
            this.Controls.Add(this.consolePanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "ColumnTopForm";
            this.Deactivate += new System.EventHandler(this.ColumnTopForm_Deactivate);
            this.Activated += new System.EventHandler(this.ColumnForm_Activated);
            this.Load += new System.EventHandler(this.ColumnForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.label4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstInjectionDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastInjectionDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxPressureDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxTemperatureDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serialNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.label15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxTemperature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxPressure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.maxPressureUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxTemperatureUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eCordLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.history)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eCordStateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).EndInit();
            this.consolePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.commentLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void SetLeakDetected(object sender, MouseEventArgs e)
        {
        }
        public Crownwood.DotNetMagic.Menus.MenuControl AddMenu(System.Windows.Forms.Form f)
		{
			// The menu bar gets Control, Configure (eCord preferences, comment), Maintain (log
			// entry), Troubleshoot and Help, is added to f and is returned.
			MenuControl menuMain = Globals.CreateMenu();

			MenuCommand Control = new MenuCommand(Resources.GetString("ColumnMenu_Control"));
			menuMain.MenuCommands.Add(Control);
			// Control is added but stays disabled, with no submenu or handler.
			Control.Enabled = false;
			
			MenuCommand Configure = new MenuCommand(Resources.GetString("Column_Menu_Configure"));
			menuMain.MenuCommands.Add(Configure);
			
			MenuCommand eCord, comment;
			Configure.MenuCommands.AddRange(new MenuCommand[]{
                                                              eCord = new MenuCommand(Resources.GetString("ColumnMenu_eCord")),
                                                              comment = new MenuCommand(Resources.GetString("ColumnMenu_comment"))});
            // The comment entry re-evaluates its enabled state on every Update through
            // MenuItemAvailable, so it turns off while the eCord is reported removed.
            comment.Update+=new EventHandler(this.MenuItemAvailable);
			eCord.Click += new EventHandler(this.preferences_Click);
			comment.Click += new EventHandler(this.comment_Click);
			
			MenuCommand Maintain = new MenuCommand(Resources.GetString("ColumnMenu_Maintain"));
			menuMain.MenuCommands.Add(Maintain);
			Maintain.MenuCommands.AddRange(new
				MenuCommand[]{new MenuCommand(Resources.GetString("ColumnMenu_Log"),
                                                new EventHandler(addLogMenu_Click))});

            MenuCommand troubleShoot = new MenuCommand(Resources.GetString("ColumnMenu_Troubleshoot"));
			menuMain.MenuCommands.Add(troubleShoot);


            // Troubleshoot is filled by Globals.AddServiceMenuItems.
            Globals.AddServiceMenuItems(troubleShoot);

			Globals.AddHelpMenu(menuMain);
		    
			f.Controls.Add(menuMain);
			return menuMain;
		}

        private void about_Click(object sender, System.EventArgs e)
        {
            AboutForm f = new AboutForm();
            f.ShowDialog();
        }
        private void label22_Click(object sender, System.EventArgs e)
        {

        }
        private void label3_Click(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Drops the grid styles, the table and the style so CreateHistoryTable can rebuild them
        /// with new captions; historyView still points at the old table until CreateHistoryTable
        /// rebinds it, so the two are called as a pair.
        /// </summary>
        private void DestroyHistoryTable()
        {
            this.history.TableStyles.Clear();
            historyData.Tables.Clear();
            tableStyle.GridColumnStyles.Clear();

            tableStyle = null;
            historyData = null;
            
        }
        private void CreateHistoryTable()
        {
            // Builds the "ColumnHistory" table and a matching table style with one text column per
            // data column, each header taken from the column caption, then binds the grid to a
            // read-only view of the table.
            historyData = new DataSet();
            tableStyle = new DataGridTableStyle();
            tableStyle.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.Inside);
            tableStyle.AlternatingBackColor = Color.Ivory;
            tableStyle.HeaderBackColor = ConsoleStyles.GetColor(BackgroundStyleType.InsideShadingFirst);
            // MappingName must equal the table name; otherwise the grid ignores this style,
            // including the widths AutoSizeColumn sets on it.
            tableStyle.MappingName = "ColumnHistory";

            historyData.Tables.Add( "ColumnHistory");
            // RowNumber, Injections and Samples are UInt32 columns; the other columns hold text
            // that is already formatted.
            DataColumn col = historyData.Tables[0].Columns.Add("RowNumber", System.Type.GetType("System.UInt32"));
            col.Caption = Resources.GetString("ColumnHistory_RowHeading");
            DataGridTextBoxColumn s = new DataGridTextBoxColumn();
            s.HeaderText= col.Caption;
            s.MappingName = "RowNumber";
            tableStyle.GridColumnStyles.Add(s);
            
            col = historyData.Tables[0].Columns.Add("DateStarted", System.Type.GetType("System.String"));
            col.Caption = Resources.GetString("ColumnHistory_DateHeading");
            s = new DataGridTextBoxColumn();
            s.HeaderText= col.Caption;
            s.MappingName = "DateStarted";
            // The short date pattern and the short time pattern are joined with a single space.
            s.Format = AcquityResources.DateTimeFormat.ShortDatePattern + " " + AcquityResources.DateTimeFormat.ShortTimePattern;
            s.FormatInfo = System.Globalization.DateTimeFormatInfo.CurrentInfo;
            tableStyle.GridColumnStyles.Add(s);
            
            col = historyData.Tables[0].Columns.Add("SampleSetName", System.Type.GetType("System.String"));
            col.Caption = Resources.GetString("ColumnHistory_SampleSetHeading");
            s = new DataGridTextBoxColumn();
            s.HeaderText= col.Caption;
            s.MappingName = "SampleSetName";
            tableStyle.GridColumnStyles.Add(s);
            
            col = historyData.Tables[0].Columns.Add("UserName", System.Type.GetType("System.String"));
            col.Caption = Resources.GetString("ColumnHistory_UserHeading");
            s = new DataGridTextBoxColumn();
            s.HeaderText= col.Caption;
            s.MappingName = "UserName";
            tableStyle.GridColumnStyles.Add(s);
            
            col = historyData.Tables[0].Columns.Add("SystemName", System.Type.GetType("System.String"));
            col.Caption = Resources.GetString("ColumnHistory_SystemHeading");
            s = new DataGridTextBoxColumn();
            s.HeaderText= col.Caption;
            s.MappingName = "SystemName";
            tableStyle.GridColumnStyles.Add(s);
            
            col = historyData.Tables[0].Columns.Add("Injections", System.Type.GetType("System.UInt32"));
            col.Caption = Resources.GetString("ColumnHistory_InjectionsHeading");
            s = new DataGridTextBoxColumn();
            s.HeaderText= col.Caption;
            s.MappingName = "Injections";
            tableStyle.GridColumnStyles.Add(s);
            
            col = historyData.Tables[0].Columns.Add("Samples", System.Type.GetType("System.UInt32"));
            col.Caption = Resources.GetString("ColumnHistory_SamplesHeading");
            s = new DataGridTextBoxColumn();
            s.HeaderText= col.Caption;
            s.MappingName = "Samples";
            tableStyle.GridColumnStyles.Add(s);
            
            col = historyData.Tables[0].Columns.Add("MaxPressure", System.Type.GetType("System.String"));
            // The caption ends with the current pressure unit text, which is why a change of units
            // forces the table to be rebuilt.
            col.Caption = Resources.GetString("ColumnHistory_PressureHeading") + Globals.PressureUnits;
            s = new DataGridTextBoxColumn();
            s.HeaderText= col.Caption;
            s.MappingName = "MaxPressure";
            tableStyle.GridColumnStyles.Add(s);
            
            col = historyData.Tables[0].Columns.Add("MaxTemperature", System.Type.GetType("System.String"));
            col.Caption = Resources.GetString("ColumnHistory_TemperatureHeading");
            s = new DataGridTextBoxColumn();
            s.HeaderText= col.Caption;
            s.MappingName = "MaxTemperature";
            tableStyle.GridColumnStyles.Add(s);
            
            this.history.TableStyles.Add(tableStyle);
            this.historyView = new DataView(historyData.Tables[0]);
            this.history.SetDataBinding(historyView,"");
            this.historyView.AllowNew = false;
            this.historyView.AllowEdit = false;
            this.historyView.AllowDelete = false;
        }
        private void AddHistoryRow(int ssNumber,string dateStarted, string sampleSetName, 
            string userName, string systemName, int injections, int samples, string maxPressure, 
            string maxTemperature)
        {
            // Fills a new row from values that are already formatted; only adding the row is
            // guarded, so a conversion failure in the assignments reaches the caller.
            DataRow dr = historyData.Tables[0].NewRow();
            dr[ "RowNumber"] = ssNumber;
            dr["DateStarted"] = dateStarted;
            dr["SampleSetName"] = sampleSetName;
            dr["UserName"] = userName;
            dr["SystemName"] = systemName;
            dr["Injections"] = injections;
            dr["Samples"] = samples;
            dr ["MaxPressure"]= maxPressure;
            // Reformats the temperature to one decimal using the current culture, e.g. "7" becomes
            // "7.0" and "41.27" becomes "41.3".
            dr["MaxTemperature"] = Convert.ToDecimal(maxTemperature).ToString("#0.0");
            
            try
            {
                // Any error while adding is logged, and that row is left out.
                historyData.Tables[0].Rows.Add(dr);
            }
            catch(Exception e)
            {
                TraceLog.WriteException(e);
            }
        }
        private void AutoSize()
        {
            // Sizes every grid column to fit its caption and current cells by calling
            // AutoSizeColumn once per data column.
            foreach(DataColumn dc in historyData.Tables[0].Columns) 
            {
                this.AutoSizeColumn(dc.ColumnName);
            }
        }
        private void AutoSizeColumn(string columnName)
        {
            // The width is the wider of the header caption and every cell text in the column,
            // measured in the grid font, plus 16 px; e.g. caption 60.2 px and widest cell 83.7 px
            // give (int)83.7 + 16 = 99.
            int rowCount = this.historyData.Tables["ColumnHistory"].Rows.Count;
            // Graphics.FromHwnd needs the grid's window handle; reading Handle creates it if it
            // does not exist yet.
            Graphics graphics = Graphics.FromHwnd(this.history.Handle);
            // The typographic format measures without the default extra spacing, so the fixed 16
            // px added below supplies the margin.
            StringFormat sf = new StringFormat(StringFormat.GenericTypographic);
            SizeF size;
            // Set the minimum width to the width of the column header text
            float maxWidth = graphics.MeasureString(this.historyData.Tables["ColumnHistory"].Columns[columnName].Caption.ToString(), this.history.Font, 500, sf).Width;
            int iCol = this.historyData.Tables["ColumnHistory"].Columns[columnName].Ordinal;
            for (int row = 0; row < rowCount; row++)
            {
                // Cells are read through the grid indexer, i.e. the bound view; with sorting off
                // and no filter, its rows follow table order. The 500 px layout width makes longer
                // text wrap, which caps the measured width.
                size = graphics.MeasureString(this.history[row, iCol].ToString(), this.history.Font, 500, sf);
                if (size.Width > maxWidth)
                {
                    maxWidth = size.Width;
                }
            }
            graphics.Dispose();
            // include a little padding
            this.history.TableStyles["ColumnHistory"].GridColumnStyles[columnName].Width = (int) maxWidth+16;         

        }
        /// <summary>
        /// Returns the named embedded resource as a bitmap, or null when no such resource exists;
        /// GetCallingAssembly resolves to the assembly of whichever method called LoadImage.
        /// </summary>
        private System.Drawing.Image LoadImage(string imageName)
        {
            Stream tempImageStream = Assembly.GetCallingAssembly().GetManifestResourceStream(imageName);
            if(tempImageStream != null)
            {
                return new Bitmap(tempImageStream);
            }
            return null;
        }
        private void SaveImage(System.Drawing.Image image, string filename)
        {
            // Encodes the image as PNG in memory, then copies those bytes into filename, replacing
            // any existing file; an empty encoding returns before the file is opened.
            MemoryStream memStream = new MemoryStream();
            image.Save(memStream, ImageFormat.Png);
            memStream.Position = 0;
            if(memStream.Length <= 0)
            {
                return;
            }
            BinaryReader br = new BinaryReader(memStream);
            BinaryWriter bw = null;
            bw = new BinaryWriter(new FileStream(filename, FileMode.Create)); 
            memStream.Seek(0, SeekOrigin.Begin);
            int index = 0;
            try
            {
                byte[] buf = new byte[memStream.Length];
                // Read all of the bytes of the file into an array.
                int readBytesCount = br.Read(buf, index, (int)memStream.Length);
                bw.Write(buf, index, (int)memStream.Length);
            }
            catch(EndOfStreamException)
            {
            }
            // Closing the writer also flushes and closes the file stream beneath it.
            bw.Close();
            return;
        }
        private void GetAndSaveImage(string resourcePath, string filepath)
        {
            // A null image from LoadImage makes SaveImage throw, and ReadDataProc's inner catch
            // logs it.
            System.Drawing.Image copyArchiveImage = LoadImage(resourcePath);
            SaveImage(copyArchiveImage, filepath);
        }
        private void AddLogo(string inFile, string outFile, string title, int left, int top)
        {
            // Copies an HTML page, replacing its title with the given text and inserting an
            // absolutely positioned logo image right after the body tag at left/top pixels; the
            // image is referenced by bare file name, so it must sit in the same folder as outFile.
            try
            {
                // read file content into buffer from source file
                using(StreamReader sr = new StreamReader(inFile, Encoding.Default))
                {
                    // The whole file is read with the system default encoding and written back
                    // with the same encoding.
                    string line = sr.ReadToEnd();

                    string t = string.Format("<TITLE>{0}</TITLE>", title);
                    // Matching is case-sensitive and '.' does not cross line breaks, so only an
                    // uppercase title on a single line is replaced; being greedy, it spans from
                    // the first opening to the last closing title tag on that line.
                    line = Regex.Replace(line, "<TITLE>.*</TITLE>", t);
                    string b = string.Format(
                        @"<BODY>
                <IMG style=""LEFT:{0}px;WIDTH:144px;POSITION:absolute;TOP:{1}px"" SRC=""Talrelor_HTML_Logo.png"" HEIGHT=""76"" WIDTH=""144"" BORDER=""0"">"
                        , left
                        , top);
                    // Only an exact uppercase body tag with no attributes gets the logo; if none
                    // matches, the page is copied with just the title change.
                    line = Regex.Replace(line, "<BODY>", b);
                    // write to destination file
                    using(StreamWriter sw = new StreamWriter(outFile, false, Encoding.Default))
                    {
                        sw.Write(line);
                    }

                }
            }
            catch(Exception e)
            {
                // A missing input file is logged and no output file is created; other read or
                // write errors are logged too.
                TraceLog.WriteException(e);
            }
        }
        private void UpdateProc()
        {
            // Despite its name, this records whether the previous poll saw the "writing" state
            // text.
            bool lastEmpty = false;

            // Runs on its own thread and polls every 400 ms until updates are disabled by
            // deactivation or disposal.
            while (realtimeThread.EnableUpdates)
            {
                string eCordText = null;
                try
                {
                    // Controls may only be read on the UI thread, hence Invoke; once the form's
                    // handle is gone, Invoke throws InvalidOperationException and the loop ends.
                    this.Invoke(new MethodInvoker(delegate { eCordText = eCordStateText.Text; }));
                }
                catch (InvalidOperationException)
                {
                    break;
                }
                //
                // force update if ecord state changed from 'writing' to blank
                //
                if (lastEmpty && eCordText == "")
                {
                    try
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            // Skips the reload while a refresh thread is still running;
                            // RefreshColumnInfo makes the same check.
                            if (this.refreshThread == null || !this.refreshThread.IsAlive)
                            { 
                                this.RefreshColumnInfo(false);
                            }
                        }));
                    }
                    catch (InvalidOperationException)
                    {
                        break;
                    }
                }
                // Example: a poll reading the writing text followed by one reading "" triggers one
                // reload; two blank polls in a row trigger none.
                lastEmpty = eCordText == Resources.GetString("Column_WritingData");
                System.Threading.Thread.Sleep(400);
            }
            
            
        }
        private void ReadDataProc()
        {
            // Runs on the refresh thread: it reads the three XML documents, unpacks a non-empty
            // manufacturing archive into a temp folder and builds the QC pages, and finally hands
            // off to DisplayData on the UI thread.
            if (this.iRemoteSM != null)
			{
				ElveZa.Remote.IRemoteSmartColumn iRemoteSmartColumn = (ElveZa.Remote.IRemoteSmartColumn)this.iRemoteSM;
                try
                {
                // These fields are written here and read by DisplayData; the Invoke at the end
                // makes DisplayData run only after these writes.
                mxml = iRemoteSmartColumn.SmartColumnManufacturingData;
                sxml = iRemoteSmartColumn.SmartColumnSummaryData;
                ssxml = iRemoteSmartColumn.SmartColumnSampleSetAndCommentData;
                //Retrieve the archive file from the buffer, and display
                byte[] result = iRemoteSmartColumn.ReadSmartColumnManufacturingDataFile();
                if (result.Length != 0)
                {
                    try
                    {

                        //Save the byte array to a file
						string tempPath = Path.GetTempPath();

						
						string dirPath=tempPath;
						// With a system style name, the files go into a subfolder of that name
						// under the temp path; otherwise they go straight into the temp path.
						if (Globals.systemStyle.Name != null)
						{
							dirPath = Path.Combine(tempPath, Globals.systemStyle.Name);
						}

						if (!Directory.Exists(dirPath))
						{
							Directory.CreateDirectory(dirPath);
						}

						// Removes the outputs of an earlier refresh; File.Delete does not throw
						// for a missing file, any other failure skips the remaining deletes, and
						// extraction still proceeds.
						try
						{
							File.Delete(Path.Combine(dirPath , "column.zip"));
							File.Delete(Path.Combine(dirPath , "batch.html"));
							File.Delete(Path.Combine(dirPath , "batchQC.html"));
							File.Delete(Path.Combine(dirPath , "column.html"));
							// Windows file names compare without regard to case, so this also
							// removes the ColumnQC.html that AddLogo writes below.
							File.Delete(Path.Combine(dirPath , "columnQC.html"));
							
						}
						catch (Exception )
						{
							
						}

						// The received bytes are saved as column.zip and then extracted into the
						// same folder, which provides the column.html and batch.html that AddLogo
						// reads.
						string fName = Path.Combine(dirPath , "column.zip");
						using (FileStream fs = new FileStream(fName,FileMode.Create,FileAccess.Write))
						{
							fs.Write(result,0,result.Length);
						}

                        Xceed.Zip.Licenser.LicenseKey = "YOUR-XCEED-ZIP-LICENSE-KEY";
                        Xceed.Zip.ZipArchive archive = new Xceed.Zip.ZipArchive(new Xceed.FileSystem.DiskFile(fName));
						Xceed.FileSystem.DiskFolder d = new Xceed.FileSystem.DiskFolder(dirPath); 
						// Copies the archive contents into dirPath.
						archive.CopyFilesTo(d,true,true);

                        //
                        // extract logo bitmap
                        //
						tempPath = dirPath;
						// The logo is written next to the HTML files because AddLogo refers to it
						// by the bare file name Talrelor_HTML_Logo.png.
						GetAndSaveImage("ElveZa.Images.Talrelor_HTML_Logo.png", Path.Combine(tempPath , "Talrelor_HTML_Logo.png"));
						//
                        // write column and batch files with logo as column QC and batch QC files
                        //
						string columnInPath = Path.Combine(dirPath , "column.html");
						
						string columnOutPath = Path.Combine(dirPath , "ColumnQC.html");
						// The logo is placed at (50, 50) on the column page and at (50, 80) on the
						// batch page.
						AddLogo(columnInPath,columnOutPath ,Resources.GetString("ColumnQCName"),50,50);
						
						string batchInPath = Path.Combine(dirPath , "batch.html");
						string batchOutPath = Path.Combine(dirPath ,"BatchQC.html");
						AddLogo(batchInPath, batchOutPath, Resources.GetString("BatchQCName"), 50, 80);
						refreshCalled = true;

                    }
                    catch (Exception ex)
                    {
                        // An unpacking failure is logged, and the XML already read is still
                        // displayed.
                        TraceLog.WriteException(ex);
                    }
                }
                }
                catch (Exception ex)
                {
                    // If fetching fails, any of the three fields not yet reassigned keep their
                    // values from the previous refresh.
                    TraceLog.WriteException(ex);
                }
			}
            // Called even when there is no remote object, so DisplayData can show the
            // missing-eCord warning; Invoke blocks this thread until DisplayData returns.
            this.Invoke(new MethodInvoker(DisplayData));
        }
        /// <summary>
        /// Refreshes the column information by reading it from the smartcolumns memory (IButton) and then displaying it on the screen.
        /// Data is read in a worker thread.
        /// </summary>
        public bool RefreshColumnInfo(bool clear)
        {
            // Only one refresh thread runs at a time; a call made while one is running does
            // nothing but still returns true.
            if (this.refreshThread == null  || !this.refreshThread.IsAlive) //note: cannot use ThreadState - signals alive if thread was previously aborted
            { 
                // Disabled here and re-enabled by DisplayData once the new data is shown.
                toolbar.EnableButton(ConsoleToolBar.ToolButton.Refresh,false);
                toolbar.EnableButton(ConsoleToolBar.ToolButton.Print,false);
                if(clear)
                {
                    // The Refresh button passes true and blanks the screen at once; automatic
                    // reloads pass false and keep the old values visible until DisplayData
                    // replaces them.
                    this.ClearData();
                }
                this.refreshThread = new Thread(new ThreadStart(ReadDataProc));
                this.refreshThread.Name= "Refresh Thread";
                this.refreshThread.Start();
            }
			return true;
        }	
		private void DisplayData()
		{
            // Runs on the UI thread: it parses whichever XML strings are non-empty, resets the
            // labels and history rows, then fills column identity, the summary peaks and dates,
            // and one grid row per sample set, and finally shows the user comment and enables
            // Refresh and Print.
            XmlNode manufacturingDataNode = null;
            XmlNode summaryDataNode = null;
            XmlNode sampleSetDataNode = null;
            if (mxml != null && mxml.Length > 0)
            {
                XmlDocument doc = new XmlDocument();
                // A null XmlResolver keeps the document from fetching external resources such as a
                // DTD.
                doc.XmlResolver = null;
                doc.LoadXml(mxml);
                manufacturingDataNode = doc.DocumentElement;
            }
            if (sxml != null && sxml.Length > 0)
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(sxml);
                summaryDataNode = doc.DocumentElement;
            }
            if (ssxml != null && ssxml.Length > 0)
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(ssxml);
                sampleSetDataNode = doc.DocumentElement;
            }

            //Settings
            if (manufacturingDataNode != null)
            {
                string name = manufacturingDataNode["ColumnName"].InnerText;
            }
            if (!demo)
            {
                columnName.Text = "";
                serialNumber.Text = "";
                maxPressure.Text = "";
                maxTemperature.Text = "";
                maxPressureDate.Text = "";
                maxTemperatureDate.Text = "";
                firstInjectionDate.Text = "";
                lastInjectionDate.Text = "";
                maxPressureUnits.Visible = false;
                maxTemperatureUnits.Visible = false;
            }
            maxPressureUnits.Text = Globals.PressureUnits;
            if (!demo)
            {
                this.historyData.Tables[0].Clear();
            }
            int rowCount = this.historyData.Tables[0].Rows.Count;
            // A null sxml means the summary was never read; the warning returns before Refresh and
            // Print are re-enabled, and an empty sxml passes this check.
            if (this.iRemoteSM == null || sxml == null)
            {
                AcquityMessageBox.Show(Resources.GetString("Column_eCordNotFoundMessage"), Resources.GetString("Column_eCordNotFoundCaption"),
                    MessageBoxButtons.OK, AcquityMessageBox.MessageType.Warning);
                return;
            }
            //Column Information
            if (manufacturingDataNode != null)
            {
                columnName.Text = manufacturingDataNode["ColumnName"].InnerText;
                // The parts are joined with ", ", and PartNumber and SerialNumber split the label
                // text back at the first comma.
                serialNumber.Text = manufacturingDataNode["PartNumber"].InnerText + ", " + manufacturingDataNode["SerialNumber"].InnerText;
            }
            else
            {
                columnName.Text = "";
                serialNumber.Text = "";
            }

            if (summaryDataNode != null && !demo)
            {
                maxPressure.Text = Globals.LocalizePressure(summaryDataNode["MaxPressure"].InnerText);
                // Each units label is shown only when its value text is non-empty.
                maxPressureUnits.Visible = maxPressure.Text.Length > 0;
                maxTemperature.Text = summaryDataNode["MaxTemperature"].InnerText;
                maxTemperatureUnits.Visible = maxTemperature.Text.Length > 0;
                try
                {
                    // eCord dates are parsed with the invariant culture and shown as short dates;
                    // a value that cannot be parsed leaves the label blank instead of stopping the
                    // display.
                    maxPressureDate.Text = Convert.ToDateTime(summaryDataNode["LastMaxPressure"].InnerText,CultureInfo.InvariantCulture.DateTimeFormat).ToString("d", AcquityResources.DateTimeFormat);
                }
                catch (FormatException)
                {
                    maxPressureDate.Text = "";
                }
                try
                {
                    maxTemperatureDate.Text = Convert.ToDateTime(summaryDataNode["LastMaxTemperature"].InnerText, CultureInfo.InvariantCulture.DateTimeFormat).ToString("d", AcquityResources.DateTimeFormat);
                }
                catch (FormatException)
                {
                    maxTemperatureDate.Text = "";
                }

                try
                {
                    firstInjectionDate.Text = Convert.ToDateTime(summaryDataNode["FirstInjection"].InnerText, CultureInfo.InvariantCulture.DateTimeFormat).ToString("d", AcquityResources.DateTimeFormat);
                }
                catch (FormatException)
                {
                    firstInjectionDate.Text = "";
                }
                try
                {
                    lastInjectionDate.Text = Convert.ToDateTime(summaryDataNode["LastInjection"].InnerText, CultureInfo.InvariantCulture.DateTimeFormat).ToString("d", AcquityResources.DateTimeFormat);
                }
                catch (FormatException)
                {
                    lastInjectionDate.Text = "";
                }
            }
            //Sample Set List
            if (sampleSetDataNode != null && !demo)
            {
                int myCount = 1;
                // Numbering ends at the total sample-set count: a counter of 73 gives 73 - 50 + 1
                // = 24, so rows count up from 24, while 50 or fewer start at 1. The counter value
                // comes from the latest status poll.
                if (totalSampleSetsCounterControl.CounterValue > maxSampleSetRows)
                {
                    myCount = (int)totalSampleSetsCounterControl.CounterValue - maxSampleSetRows + 1;
                }
                XmlNodeList tempList = sampleSetDataNode["SampleSets"].ChildNodes;
                for (int i = 0; i < tempList.Count; i++)
                {
                    XmlNode tempNode = tempList[i];
                    // Pressure is localized, then parsed again with the invariant culture and
                    // formatted with the console's numeric format.
                    string maxPressure = Globals.LocalizePressure(tempNode["MaxPressure"].InnerText);
                    maxPressure = Convert.ToSingle(maxPressure, System.Globalization.NumberFormatInfo.InvariantInfo).ToString(AcquityResources.NumericFormat);
                    DateTime d = Convert.ToDateTime(tempNode["Date"].InnerText, CultureInfo.InvariantCulture.DateTimeFormat);
                    // "g" gives the short date plus the short time in the console's date format.
                    string date = d.ToString("g", AcquityResources.DateTimeFormat);
                    string maxTemperature = Convert.ToSingle(tempNode["MaxTemperature"].InnerText
                        , NumberFormatInfo.InvariantInfo).ToString(AcquityResources.NumericFormat);
                    AddHistoryRow(myCount,
                        date,
                        tempNode["SampleSetName"].InnerText,
                        tempNode["UserName"].InnerText,
                        tempNode["SystemName"].InnerText,
                        (int)Convert.ToSingle(tempNode["TotalInjections"].InnerText, NumberFormatInfo.InvariantInfo),
                        (int)Convert.ToSingle(tempNode["TotalSamples"].InnerText, NumberFormatInfo.InvariantInfo),
                        maxPressure,
                        Convert.ToDecimal(maxTemperature).ToString("#0.0"));
                    myCount++;
                }
            }
            // show the user comment and enable the toolbar buttons
            string retVal = string.Empty;
            ((ElveZa.Remote.IRemoteSmartColumn)this.iRemoteSM).GetSmartColumnUserComment(out retVal);
            commentLabel.Text = retVal;
            toolbar.EnableButton(ConsoleToolBar.ToolButton.Refresh, true); ;
            toolbar.EnableButton(ConsoleToolBar.ToolButton.Print, true); ;
	    }
        private void ColumnForm_Load(object sender, System.EventArgs e)
        {
            
        }
        private void ColumnForm_Activated(object sender, System.EventArgs e)
        {
            // Each activation resumes status updates, rebuilds the table if the units changed,
            // reloads when needsRefresh is set, starts UpdateProc if needed and sets the help
            // topic.
            realtimeThread.EnableUpdates = true;

            if (pressureUnits != Globals.PressureUnits)
            {
                // Rebuilding is the only way to change the pressure caption; the reload forced
                // below refills the new, empty table.
                DestroyHistoryTable();
                CreateHistoryTable();
                pressureUnits = Globals.PressureUnits;
                needsRefresh = true;
            }
            if (needsRefresh)
            {
                RefreshColumnInfo(false);
                needsRefresh = false;
                // The timer is switched off only here, after a reload; if the form is reactivated
                // within 60 seconds the timer keeps running, and a later tick marks the following
                // activation for a reload.
                refreshTimer.Enabled = false;
            }
            //start the update thread if it is not already running
            if (this.updateThread == null || !this.updateThread.IsAlive)
            { 
                this.updateThread = new Thread(new ThreadStart(UpdateProc));
                this.updateThread.Name="Update Thread";
                this.updateThread.Start();
            }
            F1HelpFilter.SetHelpID( this, null, "Planning_System_Maintenance/Maintaining_the_column/monitoring_column_use_and_history.htm");
        }
        private void refresh_Click(object sender, System.EventArgs e)
        {
            this.RefreshColumnInfo(true);
        }
        private void print_Click(object sender, System.EventArgs e)
        {
            // Builds a text report, first a header block from the labels and counters and then one
            // line per history row, and prints it only if the user confirms the print dialog.
            AcquityPrintDocument printDocument = new AcquityPrintDocument(Resources.GetString("Column_ColumnReport"));
            StringBuilder buffer = new StringBuilder();

            buffer.AppendFormat(Resources.GetString("ColumnReport_Name"), ColumnName);
            buffer.AppendFormat(Resources.GetString("ColumnReport_PartNumber"), PartNumber);
            buffer.AppendFormat(Resources.GetString("ColumnReport_SerialNumber"), SerialNumber);
            buffer.AppendFormat(Resources.GetString("ColumnReport_Injections"), columnInjectionCountCounterControl.CounterValue);
            buffer.AppendFormat(Resources.GetString("ColumnReport_Samples"), totalSamplesCounterControl.CounterValue);
            buffer.AppendFormat(Resources.GetString("ColumnReport_SampleSets"), totalSampleSetsCounterControl.CounterValue);
            // pressureUnits is the static unit snapshot, matching the pressure column caption.
            buffer.AppendFormat(Resources.GetString("ColumnReport_Pressure"), maxPressure.Text, pressureUnits, maxPressureDate.Text);
            buffer.AppendFormat(Resources.GetString("ColumnReport_Temperature"), maxTemperature.Text, maxTemperatureDate.Text);
            buffer.AppendFormat(Resources.GetString("ColumnReport_FirstInjection"), firstInjectionDate.Text);
            buffer.AppendFormat(Resources.GetString("ColumnReport_LastInjection"), lastInjectionDate.Text);
            printDocument.AddText(buffer.ToString());
            buffer.Length = 0;

            if (historyData != null && historyData.Tables[0] != null)
            {
                string fName = Resources.GetString("ColumnTopForm_PrintFontName");
                float fSize = ConsoleFontDef.GetFontSize(Resources.GetString("ColumnTopForm_PrintFontSize"));
                FontStyle fStyle = ConsoleFontDef.GetFontStyle(Resources.GetString("ColumnTopForm_PrintFontStyle"));
                Font myFont = new Font(fName, fSize, fStyle);
                DataTable dt = historyData.Tables[0];
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        buffer.Length = 0;
                        // RowNumber holds a boxed UInt32, so the unboxing cast must use exactly
                        // that type.
                        UInt32 lineNumber = (UInt32)dr["RowNumber"];
                        buffer.AppendFormat("{0}:", lineNumber);
                        // Pads the number so the text after it lines up: "7:  ", "42: ", "123:";
                        // four or more digits get no padding.
                        if(lineNumber < 10)
                        {
                            buffer.Append("  ");
                        }
                        else if(lineNumber < 100)
                        {
                            buffer.Append(" ");
                        }
                        buffer.AppendFormat(Resources.GetString("ColumnReport_DateSampleSet"), dr["DateStarted"], dr["SampleSetName"]);
                        buffer.AppendFormat(Resources.GetString("ColumnReport_UserSystem"), dr["UserName"], dr["SystemName"]);
                        buffer.AppendFormat(Resources.GetString("ColumnReport_InjectionsSamples"), dr["Injections"], dr["Samples"]);
                        buffer.AppendFormat(Resources.GetString("ColumnReport_PressTemp"), dr["MaxPressure"].ToString(), pressureUnits, dr["MaxTemperature"]);
                        buffer.Append("\r\n");
                        string reportLine = buffer.ToString();
                        printDocument.AddText(reportLine, myFont);
                    }
                }
            }
            System.Windows.Forms.PrintDialog dlg = new PrintDialog();
            dlg.Document = printDocument;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                printDocument.PrinterSettings = dlg.PrinterSettings;
                printDocument.Print();
            }
        }
        /// <summary>
        /// Displays a dialog box where the user can change system preferences.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void preferences_Click(object sender, System.EventArgs e)
        {
            // The option starts unchecked and reflects the autosampler configuration only when a
            // remote object exists.
            ColumnPreferences preferencesDialog = new ColumnPreferences();
            preferencesDialog.EcordRequired = false;
            if (iRemoteSM != null)
            {
                string acXml = iRemoteSM.AutosamplerConfig;
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(acXml);
                // The element text must be exactly "true" in lowercase to count as required.
                preferencesDialog.EcordRequired=doc.DocumentElement["RequireEcord"].InnerText=="true";            
            }
            if (preferencesDialog.ShowDialog() == DialogResult.OK)
            {
                bool requireEcord = preferencesDialog.EcordRequired;
                iRemoteSM.RequireEcord(requireEcord);
            }
        }
        public void comment_Click(object sender, System.EventArgs e)
        {
            // On OK, the new comment is written to the eCord and then read back, so the label
            // shows what the device now holds.
            bool settingsChanged = false;
            ElveZa.Remote.IRemoteSmartColumn iRemoteSmartColumn = (ElveZa.Remote.IRemoteSmartColumn)this.iRemoteSM;
            ColumnComment myColumnCommentDialog = new ColumnComment(this.iRemoteSM);
            if (myColumnCommentDialog.ShowDialog() == DialogResult.OK)
            {
                iRemoteSmartColumn.SetSmartColumnUserComment(myColumnCommentDialog.comment.Text);
                settingsChanged = true;
            }
            if (settingsChanged)
            {
                string remarks;
                iRemoteSmartColumn.GetSmartColumnUserComment(out remarks);
                this.commentLabel.Text = remarks;
            }
        }
        private void label14_Click(object sender, System.EventArgs e)
        {

        }
		#region Properties
		public string ColumnName
		{
			get
			{
				return this.columnName.Text;
			}
		}
		public string PartNumber
		{
			get
			{
				// Returns the text before the first comma of the serial label, or "" when there is
				// no comma; e.g. "P1, S9" gives "P1".
				string serials = this.serialNumber.Text;
				int iComma = serials.IndexOf(',');
				if (iComma < 0)
					return "";
				return serials.Substring(0,iComma);
			}
		}
		public string SerialNumber
		{
			get
			{
				string serials = this.serialNumber.Text;
				int iComma = serials.IndexOf(',');
				if(iComma < 0)
					return "";
				// Skips the comma and the space after it; "P1, S9" gives "S9".
				return serials.Substring(iComma+2);
			}
		}
		#endregion
        #region Utility
        private Bitmap LoadBitmap(string name)
        {
            return ResourceHelper.LoadBitmap("DALLENORConsole",name,new Point(0,0));
        }

        private void ColumnTopForm_Deactivate(object sender, System.EventArgs e)
        {
            // Pausing updates also ends UpdateProc, and the timer started here marks the form for
            // a reload after 60 seconds.
            realtimeThread.EnableUpdates = false;
            refreshTimer.Enabled = true;
            F1HelpFilter.SetDefaultHelpID();
        }
        private static void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            // Only sets the shared flag; the reload itself happens on the UI thread in
            // ColumnForm_Activated.
            needsRefresh = true;
        }
        public static void addLogMenu_Click(object sender, System.EventArgs e)
        {
            AddLogEntry logEntry = new AddLogEntry();
            logEntry.ShowDialog();
        }

        public ConsoleToolBar AddToolbar()
        {
            // Creates Refresh, Print, Help and ReturnHome buttons and a bar as tall as the form,
            // then wires three delegates; Help gets no delegate here.
            ConsoleToolBar toolBar = new ConsoleToolBar(this.Size, new ConsoleToolBar.ToolButton[]{ConsoleToolBar.ToolButton.Refresh, ConsoleToolBar.ToolButton.Print,ConsoleToolBar.ToolButton.Help,ConsoleToolBar.ToolButton.ReturnHome});
            toolBar.Size = new Size(toolBar.Width,this.Height);
            this.Controls.Add(toolBar);
 
            toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.Refresh, new ConsoleToolBar.ToolButtonDelegate(this.refresh_Click));
            toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.ReturnHome, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));
            toolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.Print, new ConsoleToolBar.ToolButtonDelegate(this.print_Click));           
            return toolBar;
        }
        /// <summary>
        /// RealtimeThreadEvent. This thread is launched when the timer interval occurs. It reads the autosampler object state, 
        /// and saves the status in the result object.
        /// </summary>
        /// <param name="statusObject"></param>
        private void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            // statusObject stays null without a remote object, and the display handler then treats
            // the system as having no status.
            statusObject = null;
            try
            {
                if (this.iRemoteSM != null)
                {
                    IRemoteSMStatus iRemoteSMStatus = (IRemoteSMStatus)this.iRemoteSM;
                    string acIcsXml = iRemoteSMStatus.AutosamplerIcsStatus;
                    // The single "Autosampler" entry carries the status XML to
                    // realtimeThread_DisplayStatusDataEvent.
                    Hashtable myHashTable = new Hashtable(1);
                    myHashTable["Autosampler"] = iRemoteSMStatus.AutosamplerStatusXml;
                    statusObject = myHashTable;
                }
                //
                //Update counters
                //
                string smartColumnSummaryXml = ((IRemoteSmartColumn)this.iRemoteSM).SmartColumnSummaryData;
                columnInjectionCountCounterControl.UpdateControl(smartColumnSummaryXml);
                totalSamplesCounterControl.UpdateControl(smartColumnSummaryXml);
                totalSampleSetsCounterControl.UpdateControl(smartColumnSummaryXml);
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }
        /// <summary>
        /// displays the data after the the realtime thread has returned.
        /// This updates the eCord state display and the toolbar buttons.
        /// </summary>
        /// <param name="statusObject"></param>
        private void realtimeThread_DisplayStatusDataEvent(object statusObject)
        {
            try
            {
                bool isConnected;
                bool enableMenus = false;
                bool enableRefresh = false;
                //
                // if the system is connected, read and display the autosampler status
                //
                isConnected = this.iRemoteSM.IsOnLine;
                // Offline or without status, both flags stay false, so Refresh and Print are
                // disabled while the LED and state text keep their last values.
                if (isConnected && statusObject != null)
                {
                    string acXml = (string)((Hashtable)statusObject)["Autosampler"];
                    if (acXml != null)
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.LoadXml(acXml);
                        // HasSmartColumn holds an integer that is mapped onto the eCord states
                        // below.
                        switch ((ServerLibEnum.ECordStates)Convert.ToInt32(doc.DocumentElement["HasSmartColumn"].InnerText))
                        {
                            case ServerLibEnum.ECordStates.eCord:
                                // update data & refresh window if needed
                                eCordStateText.Text = Resources.GetString("Column_ReadingData");
                                enableMenus = true;
                                enableRefresh = true;
                                eCordLED.Image=this.yellowLED;        
                                break;
                            case ServerLibEnum.ECordStates.eCordWrite:
                                // UpdateProc watches for this writing text; when it later turns
                                // blank, a reload follows.
                                eCordStateText.Text = Resources.GetString("Column_WritingData");
                                enableMenus = true;
                                enableRefresh = false;
                                eCordLED.Image=this.greenLED;        
                                break;
                            case ServerLibEnum.ECordStates.eCordOut: // Ecord removed - may need to reload if external changes
                                // update data & refresh window 
                                if(eCordLED.Image==yellowLED)
                                {
                                    this.RefreshColumnInfo(false);
                                }
                                eCordStateText.Text = "";
                                enableMenus = true;
                                enableRefresh = false;
                                eCordLED.Image=this.greenLED;        
                                break;
                            case ServerLibEnum.ECordStates.NoEcord: // No ecord reported
                            // Any unknown value is handled the same as no eCord.
                            default:
                                eCordStateText.Text = Resources.GetString("Column_eCordRemoved");
                                enableMenus = false;
                                enableRefresh = false;
                                eCordLED.Image=this.redLED;        
                                break;
                        }
                    }
                }
                // Enabled only when menus are allowed outside the reading state and a refresh has
                // run and finished, i.e. in the eCordWrite and eCordOut states.
                toolbar.EnableButton(ConsoleToolBar.ToolButton.Refresh, (enableMenus && !enableRefresh && this.refreshThread != null && !this.refreshThread.IsAlive));
                toolbar.EnableButton(ConsoleToolBar.ToolButton.Print, (enableMenus && !enableRefresh && this.refreshThread != null && !this.refreshThread.IsAlive));
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }
        #endregion

        public bool RefreshCalled
        {
            get 
            {
                return refreshCalled; 
            }
        }

        private void ClearData()
        {
            // Clear empties the rows of every table but keeps the columns and the grid binding.
            historyData.Clear();
            columnName.Text = string.Empty;
            serialNumber.Text = string.Empty;
            firstInjectionDate.Text = string.Empty;
            lastInjectionDate.Text = string.Empty;
            maxPressure.Text = string.Empty;
            maxTemperature.Text = string.Empty;
            maxPressureDate.Text = string.Empty;
            maxTemperatureDate.Text = string.Empty;
            commentLabel.Text = string.Empty;
        }
        private void MenuItemAvailable(object sender, EventArgs e)
        {
            // Compares against the localized removed message set by
            // realtimeThread_DisplayStatusDataEvent, so it depends on that handler having run.
            if (eCordStateText.Text == Resources.GetString("Column_eCordRemoved"))
            {
                ((MenuCommand)sender).Enabled = false;
            }
            else
            {
                ((MenuCommand)sender).Enabled = true;
            }
        }
    }
}
