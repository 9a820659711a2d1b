/*
 * Shows the live status and history of one column's eCord on a column manager reached through
 * IRemoteCM. The constructor builds the menu, toolbar, LED bitmaps and history grid. It then
 * subscribes to the ECordReader column and file data for the given eCord index, and to a
 * RealtimeThread. On each tick the thread's first event gathers status XML and refreshes the
 * counters, and its second event parses that eCord's state to drive the LED, the QC forms and
 * re-reads. Completed column reads go through DisplayData into the labels and grid rows.
 * Activation starts the updates and deactivation stops them.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Menus;
using Crownwood.DotNetMagic.Forms;
using ElveZa.Remote;
using ElveZa;

namespace ElveZa
{
	/// <summary>
	/// Each instance is bound to the one eCord index given at construction, and all instances share
	/// the static pressureUnits field.
	/// </summary>
	public class CMEcordForm : System.Windows.Forms.Form
	{
        ConsoleLabel label4;
        ConsoleLabel label5;
        ConsoleLabel label16;
        ConsoleLabel label19;
        ConsoleLabel maxPressureDate;
        ConsoleLabel maxTemperatureDate;
        MenuControl topMenu;
        ConsoleLabel label14;
        ConsoleLabel maxPressure;
        ConsoleLabel maxTemperature;
        ConsoleLabel label13;
        ConsoleLabel columnName;
        ConsoleLabel serialNumber;
        ConsoleLabel firstInjectionDate;
        ConsoleLabel lastInjectionDate;
        ConsolePanel panel3;
        ConsolePanel panel2;
        ConsolePanel panel1;
        public ConsoleToolBar toolbar = null;
        ConsoleLabel label15;
        ConsoleLabel label2;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Number of most recent sample sets the history shows; DisplayData uses it to number rows
        /// so the last row matches the sample-set counter.
        /// </summary>
        private const int maxSampleSetRows = 50;

        /// <summary>
        /// Holds the single ColumnHistory table built by CreateHistoryTable; it is replaced
        /// wholesale when pressure units change, so references to it or its table must not be
        /// cached.
        /// </summary>
        private DataSet historyData = null;
        private DataGridTableStyle tableStyle = null;
        private DataView historyView = null;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader11;
        private DataGrid history;
        /// <summary>
        /// Never set true in this class, so every demo guard takes its live-data path: DisplayData
        /// clears and refills the history and reads the summary values.
        /// </summary>
        private bool demo = false;

        private Bitmap yellowLED;
		private Bitmap greenLED;
		private Bitmap redLED;
		private PictureBox eCordLED;

        private ConsoleLabel maxPressureUnits;
        private ConsoleLabel maxTemperatureUnits;
        private ConsoleLabel eCordStateText;
        TotalSampleSetsCounterControl totalSampleSetsCounterControl;
        TotalSamplesCounterControl totalSamplesCounterControl;
        ColumnInjectionCountCounterControl columnInjectionCountCounterControl;
        private ArrayList countersList = new ArrayList();

        ConsolePanel consolePanel1;
        ConsoleLabel commentLabel;
        ConsoleLabel consoleLabel2;
        /// <summary>
        /// Null when built with the parameterless constructor; commentClick and InstrumentID check
        /// for that, while the other members assume it is set.
        /// </summary>
        IRemoteCM iRemoteCM;
        RealtimeThread realtimeThread;

        /// <summary>
        /// Raw manufacturing XML copied from eCordColumnData in UpdateCompleted; DisplayData parses
        /// it for the column name, part number and serial number.
        /// </summary>
        private string mxml = null;

        /// <summary>
        /// Summary and sample-set XML copied alongside mxml; a null sxml makes DisplayData blank
        /// the labels and skip filling them.
        /// </summary>
        private string sxml = null;
        private string ssxml = null;
        /// <summary>
        /// User comment copied with the XML and shown in commentLabel only when DisplayData runs
        /// with sxml present.
        /// </summary>
        private string scuc = null;
        /// <summary>
        /// Zero-based index into the reader's data sets and the QC temp subfolder; status XPath
        /// queries add one, so index 0 reads the element eCord1.
        /// </summary>
        private int eCordNumber = 0;
        /// <summary>
        /// Starts true and is set again by the NotPresent branch; Reading or Idle clear it, and
        /// MenuItemAvailable uses it to grey out the edit-comment item.
        /// </summary>
        private bool disconnected = true;
        /// <summary>
        /// Created with the remote manager; its ColumnDataSet and FileDataSet are indexed by
        /// eCordNumber.
        /// </summary>
        private ECordReader eCordReader = null;
        private ECordReader.ECordColumnData eCordColumnData = null;
        /// <summary>
        /// Both QC forms must be assigned by the owner before status ticks arrive, because SetLED,
        /// SetHeader and the display handler use them without null checks.
        /// </summary>
        public CMDocumentForm columnqcDocumentForm;
        public CMDocumentForm batchqcDocumentForm;
        private ECordReader.ECordFileData eCordFileData = null;
        /// <summary>
        /// Set to "ColumnQC" or "BatchQC" by the QC menu handlers; FileData_UpdateCompleted uses it
        /// to choose which form gets the new file path.
        /// </summary>
        private string lastQCPageVisited = string.Empty;
        /// <summary>
        /// Previous state seen by the display handler; it starts Idle, so the re-read on leaving
        /// NotPresent happens only after a NotPresent has actually been observed.
        /// </summary>
        private ECordStates lastECordState = ECordStates.Idle;
        private bool isWriting = false;
        /// <summary>
        /// Temp path plus the system style name when one is set; each eCord's QC HTML is looked for
        /// under a subfolder named by eCordNumber.
        /// </summary>
        private string tempFolderSystem;
        private string instrumentID = "";

        /// <summary>
        /// Backing field for the Serial number of the column that is currently been used
        /// </summary>
        private string _SerialNumber2 = null;

		/// <summary>
		/// Builds only the designer controls; the remote link, reader, thread, menu and toolbar
		/// stay null, and any exception is logged instead of thrown.
		/// </summary>
		public CMEcordForm()
		{
            try
            {
                // This call is required by the Windows Form Designer.
                InitializeComponent();
                // Changed from default of Dpi to maintain consistency in the GUI
                AutoScaleMode = AutoScaleMode.Font;
            }
            catch (Exception exc)
            {
                TraceLog.WriteException(exc);
            }
        }

        /// <summary>
        /// Wires the form to one eCord, and the order matters. The toolbar must exist before its
        /// buttons are disabled at the end. CreateHistoryTable must run before the DataView and
        /// AutoSize use historyData. eCordNumber must already be stored when the reader data is
        /// fetched by index. An exception is caught and discarded, so the steps after it do not
        /// run.
        /// </summary>
        public CMEcordForm(IRemoteCM iRemote, Int32 eCord)
        {
            try
            {
                iRemoteCM = iRemote;
                eCordNumber = eCord;
                // This call is required by the Windows Form Designer.
                InitializeComponent();
                // Changed from default of Dpi to maintain consistency in the GUI
                AutoScaleMode = AutoScaleMode.Font;

                // Add in the tool bar and menu
                topMenu = AddMenu(this);
                toolbar = AddToolbar();

                // The counters query the remote manager themselves when UpdateControl is called;
                // only the injection counter also needs the eCord index.
                totalSamplesCounterControl.RemoteCM = iRemoteCM;
                totalSampleSetsCounterControl.RemoteCM = iRemoteCM;
                columnInjectionCountCounterControl.RemoteCM = iRemoteCM;
                columnInjectionCountCounterControl.ECordNumber = eCordNumber;

                // The LED GIFs are embedded resources of this assembly; a missing resource gives a
                // null stream, the Bitmap constructor then throws, and the remaining setup is
                // skipped.
                Assembly assembly = GetType().Assembly;

                // Create the images for the E-cord state LED
                Stream ecordLEDStream = assembly.GetManifestResourceStream("ElveZa.Images.YellowLED.gif");
                yellowLED = new Bitmap(ecordLEDStream);
                ecordLEDStream = assembly.GetManifestResourceStream("ElveZa.Images.GreenLED.gif");
                greenLED = new Bitmap(ecordLEDStream);
                ecordLEDStream = assembly.GetManifestResourceStream("ElveZa.Images.RedLED.gif");
                redLED = new Bitmap(ecordLEDStream);

                // Set the size of the form
                Size = new Size(ConsoleStyles.Width_DefaultScreen, ConsoleStyles.Height_DefaultScreen);

                // Set the colour scheme
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.DialogBackground);
                ConsoleStyles.ChangeBackground(columnInjectionCountCounterControl, BackgroundStyleType.PageBackground);
                ConsoleStyles.ChangeBackground(totalSamplesCounterControl, BackgroundStyleType.PageBackground);
                ConsoleStyles.ChangeBackground(totalSampleSetsCounterControl, BackgroundStyleType.PageBackground);
                ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.DialogBackground);
                ConsoleStyles.ChangeFont(topMenu, FontStyleType.Menu);

                // set the colour scheme for the datagrid displaying the column history
                ConsoleStyles.ChangeBackground(history, BackgroundStyleType.PageBackground);
                history.HeaderBackColor = ConsoleStyles.GetColor(BackgroundStyleType.DataGridHeaderBackground);
                history.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.PageBackground);
                history.CaptionBackColor = ConsoleStyles.GetColor(BackgroundStyleType.PageBackground);;
                history.BackgroundColor = ConsoleStyles.GetColor(BackgroundStyleType.PageBackground);
                history.HeaderFont = ConsoleStyles.GetFont(FontStyleType.Grid);
                history.CaptionFont = ConsoleStyles.GetFont(FontStyleType.Grid);
                history.Font = ConsoleStyles.GetFont(FontStyleType.Grid);
                // Builds historyData and its grid style; the pressure column caption captures the
                // current Globals.PressureUnits at this moment.
                CreateHistoryTable();

                // get a handle to the pressure units
                pressureUnits = Globals.PressureUnits;

                // set the colour scheme for the datagrid displaying the column history
                ConsoleStyles.ChangeBackground(history, BackgroundStyleType.PageBackground);
                history.HeaderBackColor = ConsoleStyles.GetColor(BackgroundStyleType.DataGridHeaderBackground);
                history.AlternatingBackColor = Color.Ivory;

                // Binding with an empty data member makes the view itself the grid's list.
                historyView = new DataView(historyData.Tables[0]);
                history.SetDataBinding(historyView, "");

                // Disable editing of the grid: e.DontEdit() didn't work.
                historyView.AllowNew = false;
                historyView.AllowEdit = false;
                historyView.AllowDelete = false;

                // Widens each grid column to fit its caption; the table is still empty here, so
                // only header text is measured.
                AutoSize();

                // The order of this list is the order in which counters refresh on each realtime
                // tick.
                countersList.Add(columnInjectionCountCounterControl);
                countersList.Add(totalSamplesCounterControl);
                countersList.Add(totalSampleSetsCounterControl);

                // Create eCord readers
                eCordReader = new ECordReader(iRemoteCM);
                // Handlers are attached before any TriggerUpdate call, so the first completed read
                // reaches UpdateCompleted and eCordFileData_UpdateCompleted.
                eCordColumnData = eCordReader.ColumnDataSet[eCordNumber];
                eCordColumnData.UpdateCompleted += new ECordReader.ECordBaseData.UpdateCompletedHandler(UpdateCompleted);
                eCordFileData = eCordReader.FileDataSet[eCordNumber];
                eCordFileData.UpdateCompleted += new ECordReader.ECordBaseData.UpdateCompletedHandler(eCordFileData_UpdateCompleted);

                string tempFolder = Path.GetTempPath();
                tempFolderSystem = tempFolder;
                // When the system style has no name, the QC files are looked for directly under
                // the temp path.
                if (Globals.systemStyle.Name != null)
                    tempFolderSystem = Path.Combine(tempFolder, Globals.systemStyle.Name);
                

                // Setup the thread tat updates the display
                realtimeThread = new RealtimeThread(this);
                // RealTimeThreadEvent produces a status object and DisplayStatusDataEvent consumes
                // it; both are attached before EnableThread turns updates on.
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);

                //Disable the button to refresh and to print if not connected
                toolbar.EnableButton(ConsoleToolBar.ToolButton.Refresh, false);
                toolbar.EnableButton(ConsoleToolBar.ToolButton.Print, false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Requests eCord file data only if it has not been fetched yet; a new column still forces
        /// a fetch through SerialNumber2 and LastECordState, which call TriggerUpdate directly.
        /// </summary>
        public void RefreshFileInfo()
        {
            if (!eCordFileData.HasUpdated)
                eCordFileData.TriggerUpdate();
        }

        /// <summary>
        /// Runs whenever the form gains focus. It marks the column data as displayed and requests a
        /// fresh read. It also greys out Refresh and Print until DisplayData enables them again
        /// after the read completes.
        /// </summary>
        private void ColumnForm_Activated(object sender, EventArgs e)
        {
            eCordColumnData.IsDisplayed = true;
            eCordColumnData.TriggerUpdate();

            //Disable the button to refresh and to print if not connected
            toolbar.EnableButton(ConsoleToolBar.ToolButton.Refresh, false);
            toolbar.EnableButton(ConsoleToolBar.ToolButton.Print, false);

            // Enable updates
            EnableThread(true);

            // Tell the CM that we're the active column viewer so it can select events and ZIP files to be sent to PE
            iRemoteCM.SelectedColumn = eCordNumber;
            // Records the viewed column for this instrument, alongside the SelectedColumn value
            // sent to the CM just above.
            CMGlobals.SetViewedColumn(InstrumentID, eCordNumber);

            // update the column history if the pressure units change
            if (pressureUnits != Globals.PressureUnits)
            {
                // The pressure column caption embeds the units, so the whole table and style are
                // rebuilt rather than re-captioned; rows reappear on the next DisplayData.
                DestroyHistoryTable();
                CreateHistoryTable();
                pressureUnits = Globals.PressureUnits;
            }

            // Points F1 help at the column status topic while this form is active; Deactivate
            // restores the default.
            F1HelpFilter.SetHelpID(this, string.Empty,
                "/planning_system_maintenance/maintaining_the_column/determining_the_status_of_the_column.htm");
        }

        /// <summary>
        /// Reverses Activated: the data no longer counts as displayed, the CM selection is cleared
        /// with -1, and realtime updates stop.
        /// </summary>
        private void CMEcordForm_Deactivate(object sender, System.EventArgs e)
        {
            eCordColumnData.IsDisplayed = false;

            // Tell the CM that we're no longer the active column viewer so it doesn't select events and ZIP files to be sent to PE
            iRemoteCM.SelectedColumn = -1;

            // Stop updates
            EnableThread(false);
            F1HelpFilter.SetDefaultHelpID();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMEcordForm));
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
            this.totalSampleSetsCounterControl = new TotalSampleSetsCounterControl();
            this.totalSamplesCounterControl = new TotalSamplesCounterControl();
            this.columnInjectionCountCounterControl = new ColumnInjectionCountCounterControl();
            this.label15 = new ConsoleLabel();
            this.maxTemperature = new ConsoleLabel();
            this.maxPressure = new ConsoleLabel();
            this.panel2 = new ConsolePanel();
            this.maxPressureUnits = new ConsoleLabel();
            this.maxTemperatureUnits = new ConsoleLabel();
            this.label2 = new ConsoleLabel();
            this.panel3 = new ConsolePanel();
            this.eCordLED = new System.Windows.Forms.PictureBox();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.history = new System.Windows.Forms.DataGrid();
            this.eCordStateText = new ConsoleLabel();
            this.consolePanel1 = new ConsolePanel();
            this.commentLabel = new ConsoleLabel();
            this.consoleLabel2 = new ConsoleLabel();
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
            this.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).BeginInit();
            this.consolePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commentLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            // 
            // consolePanel1
            // 
            this.consolePanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consolePanel1.ConsoleBackStyle = BackgroundStyleType.PageBackground;
            this.consolePanel1.ConsoleFontStyle = FontStyleType.TableCell;
            this.consolePanel1.Controls.Add(this.commentLabel);
            this.consolePanel1.Controls.Add(this.consoleLabel2);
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
            this.commentLabel.ConsoleBackStyle = BackgroundStyleType.PageBackground;
            this.commentLabel.ConsoleFontStyle = FontStyleType.MetricValue;
            this.commentLabel.DecimalPlaces = -1;
            this.commentLabel.Exclusive = false;
            this.commentLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.commentLabel.ForeColor = System.Drawing.Color.Navy;
            this.commentLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.commentLabel, "commentLabel");
            this.commentLabel.Name = "commentLabel";
            this.commentLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.NumericAcquityResources;
            this.commentLabel.Offline = false;
            this.commentLabel.TabIndex = 3;
            this.commentLabel.WordWrap = false;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = BackgroundStyleType.PageBackground;
            this.consoleLabel2.ConsoleFontStyle = FontStyleType.LabelText;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            this.consoleLabel2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.consoleLabel2.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ConsoleLabel.NumericFormatEnum.NumericAcquityResources;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.TabIndex = 73;
            this.consoleLabel2.WordWrap = false;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label4.ConsoleBackStyle = BackgroundStyleType.PageBackground;
            this.label4.ConsoleFontStyle = FontStyleType.LabelSubText;
            this.label4.DecimalPlaces = -1;
            this.label4.Exclusive = false;
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.SlateGray;
            this.label4.Name = "label4";
            this.label4.NumericFormat = ConsoleLabel.NumericFormatEnum.NumericAcquityResources;
            this.label4.Offline = false;
            this.label4.WordWrap = false;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label5.ConsoleBackStyle = BackgroundStyleType.PageBackground;
            this.label5.ConsoleFontStyle = FontStyleType.LabelSubText;
            this.label5.DecimalPlaces = -1;
            this.label5.Exclusive = false;
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.SlateGray;
            this.label5.Name = "label5";
            this.label5.NumericFormat = ConsoleLabel.NumericFormatEnum.NumericAcquityResources;
            this.label5.Offline = false;
            this.label5.WordWrap = false;
            // 
            // columnName
            // 
            this.columnName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.columnName.ConsoleBackStyle = BackgroundStyleType.PageBackground;
            this.columnName.ConsoleFontStyle = FontStyleType.MetricValue;
            this.columnName.DecimalPlaces = -1;
            this.columnName.Exclusive = false;
            resources.ApplyResources(this.columnName, "columnName");
            this.columnName.ForeColor = System.Drawing.Color.Navy;
            this.columnName.Name = "columnName";
            this.columnName.NumericFormat = ConsoleLabel.NumericFormatEnum.NumericAcquityResources;
            this.columnName.Offline = false;
            this.columnName.WordWrap = false;
            // 
            // firstInjectionDate
            // 
            this.firstInjectionDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.firstInjectionDate.ConsoleBackStyle = BackgroundStyleType.DialogBackground;
            this.firstInjectionDate.ConsoleFontStyle = FontStyleType.MetricValue;
            this.firstInjectionDate.DecimalPlaces = -1;
            this.firstInjectionDate.Exclusive = false;
            resources.ApplyResources(this.firstInjectionDate, "firstInjectionDate");
            this.firstInjectionDate.ForeColor = System.Drawing.Color.Navy;
            this.firstInjectionDate.Name = "firstInjectionDate";
            this.firstInjectionDate.NumericFormat = ConsoleLabel.NumericFormatEnum.NumericAcquityResources;
            this.firstInjectionDate.Offline = false;
            this.firstInjectionDate.WordWrap = false;
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label19.ConsoleBackStyle = BackgroundStyleType.DialogBackground;
            this.label19.ConsoleFontStyle = FontStyleType.LabelSubText;
            this.label19.DecimalPlaces = -1;
            this.label19.Exclusive = false;
            resources.ApplyResources(this.label19, "label19");
            this.label19.ForeColor = System.Drawing.Color.SlateGray;
            this.label19.Name = "label19";
            this.label19.NumericFormat = ConsoleLabel.NumericFormatEnum.NumericAcquityResources;
            this.label19.Offline = false;
            this.label19.WordWrap = false;
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label16.ConsoleBackStyle = BackgroundStyleType.DialogBackground;
            this.label16.ConsoleFontStyle = FontStyleType.LabelSubText;
            this.label16.DecimalPlaces = -1;
            this.label16.Exclusive = false;
            resources.ApplyResources(this.label16, "label16");
            this.label16.ForeColor = System.Drawing.Color.SlateGray;
            this.label16.Name = "label16";
            this.label16.NumericFormat = ConsoleLabel.NumericFormatEnum.NumericAcquityResources;
            this.label16.Offline = false;
            this.label16.WordWrap = false;
            // 
            // lastInjectionDate
            // 
            this.lastInjectionDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.lastInjectionDate.ConsoleBackStyle = BackgroundStyleType.DialogBackground;
            this.lastInjectionDate.ConsoleFontStyle = FontStyleType.MetricValue;
            this.lastInjectionDate.DecimalPlaces = -1;
            this.lastInjectionDate.Exclusive = false;
            resources.ApplyResources(this.lastInjectionDate, "lastInjectionDate");
            this.lastInjectionDate.ForeColor = System.Drawing.Color.Navy;
            this.lastInjectionDate.Name = "lastInjectionDate";
            this.lastInjectionDate.NumericFormat = ConsoleLabel.NumericFormatEnum.NumericAcquityResources;
            this.lastInjectionDate.Offline = false;
            this.lastInjectionDate.WordWrap = false;
            // 
            // maxPressureDate
            // 
            this.maxPressureDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.maxPressureDate.ConsoleBackStyle = BackgroundStyleType.PageBackground;
            this.maxPressureDate.ConsoleFontStyle = FontStyleType.MetricValue;
            this.maxPressureDate.DecimalPlaces = -1;
            this.maxPressureDate.Exclusive = false;
            resources.ApplyResources(this.maxPressureDate, "maxPressureDate");
            this.maxPressureDate.ForeColor = System.Drawing.Color.Navy;
            this.maxPressureDate.Name = "maxPressureDate";
            this.maxPressureDate.NumericFormat = ConsoleLabel.NumericFormatEnum.NumericAcquityResources;
            this.maxPressureDate.Offline = false;
            this.maxPressureDate.WordWrap = false;
            // 
            // maxTemperatureDate
            // 
            this.maxTemperatureDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.maxTemperatureDate.ConsoleBackStyle = BackgroundStyleType.PageBackground;
            this.maxTemperatureDate.ConsoleFontStyle = FontStyleType.MetricValue;
            this.maxTemperatureDate.DecimalPlaces = -1;
            this.maxTemperatureDate.Exclusive = false;
            resources.ApplyResources(this.maxTemperatureDate, "maxTemperatureDate");
            this.maxTemperatureDate.ForeColor = System.Drawing.Color.Navy;
            this.maxTemperatureDate.Name = "maxTemperatureDate";
            this.maxTemperatureDate.NumericFormat = ConsoleLabel.NumericFormatEnum.NumericAcquityResources;
            this.maxTemperatureDate.Offline = false;
            this.maxTemperatureDate.WordWrap = false;
            // 
            // serialNumber
            // 
            this.serialNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.serialNumber.ConsoleBackStyle = BackgroundStyleType.PageBackground;
            this.serialNumber.ConsoleFontStyle = FontStyleType.MetricValue;
            this.serialNumber.DecimalPlaces = 0;
            this.serialNumber.Exclusive = false;
            resources.ApplyResources(this.serialNumber, "serialNumber");
            this.serialNumber.ForeColor = System.Drawing.Color.Navy;
            this.serialNumber.Name = "serialNumber";
            this.serialNumber.NumericFormat = ConsoleLabel.NumericFormatEnum.NumericAcquityResources;
            this.serialNumber.Offline = false;
            this.serialNumber.WordWrap = false;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label13.ConsoleBackStyle = BackgroundStyleType.PageBackground;
            this.label13.ConsoleFontStyle = FontStyleType.LabelText;
            this.label13.DecimalPlaces = -1;
            this.label13.Exclusive = false;
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.Color.SlateGray;
            this.label13.Name = "label13";
            this.label13.NumericFormat = ConsoleLabel.NumericFormatEnum.NumericAcquityResources;
            this.label13.Offline = false;
            this.label13.WordWrap = false;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label14.ConsoleBackStyle = BackgroundStyleType.PageBackground;
            this.label14.ConsoleFontStyle = FontStyleType.LabelSubText;
            this.label14.DecimalPlaces = -1;
            this.label14.Exclusive = false;
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.Color.SlateGray;
            this.label14.Name = "label14";
            this.label14.NumericFormat = ConsoleLabel.NumericFormatEnum.NumericAcquityResources;
            this.label14.Offline = false;
            this.label14.WordWrap = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.panel1.ConsoleBackStyle = BackgroundStyleType.PageBackground;
            this.panel1.ConsoleFontStyle = FontStyleType.TableCell;
            this.panel1.Controls.Add(this.totalSampleSetsCounterControl);
            this.panel1.Controls.Add(this.totalSamplesCounterControl);
            this.panel1.Controls.Add(this.columnInjectionCountCounterControl);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Exclusive = false;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.ForeColor = System.Drawing.Color.Red;
            this.panel1.Name = "panel1";
            this.panel1.Offline = false;
            // 
            // totalSampleSetsCounterControl
            // 
            this.totalSampleSetsCounterControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.totalSampleSetsCounterControl.CounterValue = 0D;
            resources.ApplyResources(this.totalSampleSetsCounterControl, "totalSampleSetsCounterControl");
            this.totalSampleSetsCounterControl.Name = "totalSampleSetsCounterControl";
            this.totalSampleSetsCounterControl.Threshold = 0D;
            // 
            // totalSamplesCounterControl
            // 
            this.totalSamplesCounterControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.totalSamplesCounterControl.CounterValue = 0D;
            resources.ApplyResources(this.totalSamplesCounterControl, "totalSamplesCounterControl");
            this.totalSamplesCounterControl.Name = "totalSamplesCounterControl";
            this.totalSamplesCounterControl.Threshold = 0D;
            // 
            // columnInjectionCountCounterControl
            // 
            this.columnInjectionCountCounterControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.columnInjectionCountCounterControl.CounterValue = 0D;
            resources.ApplyResources(this.columnInjectionCountCounterControl, "columnInjectionCountCounterControl");
            this.columnInjectionCountCounterControl.Name = "columnInjectionCountCounterControl";
            this.columnInjectionCountCounterControl.Threshold = 0D;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label15.ConsoleBackStyle = BackgroundStyleType.PageBackground;
            this.label15.ConsoleFontStyle = FontStyleType.LabelText;
            this.label15.DecimalPlaces = -1;
            this.label15.Exclusive = false;
            resources.ApplyResources(this.label15, "label15");
            this.label15.ForeColor = System.Drawing.Color.SlateGray;
            this.label15.Name = "label15";
            this.label15.NumericFormat = ConsoleLabel.NumericFormatEnum.NumericAcquityResources;
            this.label15.Offline = false;
            this.label15.WordWrap = false;
            // 
            // maxTemperature
            // 
            this.maxTemperature.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.maxTemperature.ConsoleBackStyle = BackgroundStyleType.PageBackground;
            this.maxTemperature.ConsoleFontStyle = FontStyleType.MetricValue;
            this.maxTemperature.DecimalPlaces = -1;
            this.maxTemperature.Exclusive = false;
            resources.ApplyResources(this.maxTemperature, "maxTemperature");
            this.maxTemperature.ForeColor = System.Drawing.Color.Navy;
            this.maxTemperature.Name = "maxTemperature";
            this.maxTemperature.NumericFormat = ConsoleLabel.NumericFormatEnum.NumericAcquityResources;
            this.maxTemperature.Offline = false;
            this.maxTemperature.WordWrap = false;
            // 
            // maxPressure
            // 
            this.maxPressure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.maxPressure.ConsoleBackStyle = BackgroundStyleType.PageBackground;
            this.maxPressure.ConsoleFontStyle = FontStyleType.MetricValue;
            this.maxPressure.DecimalPlaces = -1;
            this.maxPressure.Exclusive = false;
            resources.ApplyResources(this.maxPressure, "maxPressure");
            this.maxPressure.ForeColor = System.Drawing.Color.Navy;
            this.maxPressure.Name = "maxPressure";
            this.maxPressure.NumericFormat = ConsoleLabel.NumericFormatEnum.NumericAcquityResources;
            this.maxPressure.Offline = false;
            this.maxPressure.WordWrap = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.panel2.ConsoleBackStyle = BackgroundStyleType.PageBackground;
            this.panel2.ConsoleFontStyle = FontStyleType.TableCell;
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
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.ForeColor = System.Drawing.Color.Red;
            this.panel2.Name = "panel2";
            this.panel2.Offline = false;
            // 
            // maxPressureUnits
            // 
            this.maxPressureUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.maxPressureUnits.ConsoleBackStyle = BackgroundStyleType.PageBackground;
            this.maxPressureUnits.ConsoleFontStyle = FontStyleType.MetricUnits;
            this.maxPressureUnits.DecimalPlaces = -1;
            this.maxPressureUnits.Exclusive = false;
            resources.ApplyResources(this.maxPressureUnits, "maxPressureUnits");
            this.maxPressureUnits.ForeColor = System.Drawing.Color.SlateGray;
            this.maxPressureUnits.Name = "maxPressureUnits";
            this.maxPressureUnits.NumericFormat = ConsoleLabel.NumericFormatEnum.NumericAcquityResources;
            this.maxPressureUnits.Offline = false;
            this.maxPressureUnits.WordWrap = false;
            // 
            // maxTemperatureUnits
            // 
            this.maxTemperatureUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.maxTemperatureUnits.ConsoleBackStyle = BackgroundStyleType.PageBackground;
            this.maxTemperatureUnits.ConsoleFontStyle = FontStyleType.MetricUnits;
            this.maxTemperatureUnits.DecimalPlaces = -1;
            this.maxTemperatureUnits.Exclusive = false;
            resources.ApplyResources(this.maxTemperatureUnits, "maxTemperatureUnits");
            this.maxTemperatureUnits.ForeColor = System.Drawing.Color.SlateGray;
            this.maxTemperatureUnits.Name = "maxTemperatureUnits";
            this.maxTemperatureUnits.NumericFormat = ConsoleLabel.NumericFormatEnum.NumericAcquityResources;
            this.maxTemperatureUnits.Offline = false;
            this.maxTemperatureUnits.WordWrap = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label2.ConsoleBackStyle = BackgroundStyleType.PageBackground;
            this.label2.ConsoleFontStyle = FontStyleType.LabelText;
            this.label2.DecimalPlaces = -1;
            this.label2.Exclusive = false;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.SlateGray;
            this.label2.Name = "label2";
            this.label2.NumericFormat = ConsoleLabel.NumericFormatEnum.NumericAcquityResources;
            this.label2.Offline = false;
            this.label2.WordWrap = false;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.panel3.ConsoleBackStyle = BackgroundStyleType.PageBackground;
            this.panel3.ConsoleFontStyle = FontStyleType.TableCell;
            this.panel3.Controls.Add(this.columnName);
            this.panel3.Controls.Add(this.label13);
            this.panel3.Controls.Add(this.serialNumber);
            this.panel3.Controls.Add(this.label14);
            this.panel3.Exclusive = false;
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.ForeColor = System.Drawing.Color.Red;
            this.panel3.Name = "panel3";
            this.panel3.Offline = false;
            // 
            // eCordLED
            // 
            resources.ApplyResources(this.eCordLED, "eCordLED");
            this.eCordLED.Name = "eCordLED";
            this.eCordLED.TabStop = false;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Name = "columnHeader4";
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader11
            // 
            this.columnHeader11.Name = "columnHeader11";
            resources.ApplyResources(this.columnHeader11, "columnHeader11");
            // 
            // history
            // 
            this.history.AllowSorting = false;
            this.history.AlternatingBackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(this.history, "history");
            this.history.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.history.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.history.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.history.CaptionForeColor = System.Drawing.Color.SlateGray;
            this.history.DataMember = "";
            this.history.ForeColor = System.Drawing.Color.Navy;
            this.history.GridLineColor = System.Drawing.Color.SteelBlue;
            this.history.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(203)))), ((int)(((byte)(225)))));
            this.history.HeaderForeColor = System.Drawing.Color.Navy;
            this.history.Name = "history";
            // 
            // eCordStateText
            // 
            this.eCordStateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.eCordStateText.ConsoleBackStyle = BackgroundStyleType.DialogBackground;
            this.eCordStateText.ConsoleFontStyle = FontStyleType.SubHeading;
            this.eCordStateText.DecimalPlaces = -1;
            this.eCordStateText.Exclusive = false;
            resources.ApplyResources(this.eCordStateText, "eCordStateText");
            this.eCordStateText.ForeColor = System.Drawing.Color.Navy;
            this.eCordStateText.Name = "eCordStateText";
            this.eCordStateText.NumericFormat = ConsoleLabel.NumericFormatEnum.NumericAcquityResources;
            this.eCordStateText.Offline = false;
            this.eCordStateText.WordWrap = false;
            // 
            // CMEcordForm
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
            this.Name = "CMEcordForm";
            this.Deactivate += new System.EventHandler(this.CMEcordForm_Deactivate);
            this.Activated += new System.EventHandler(this.ColumnForm_Activated);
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
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Requests a new read of the column data and shows the reading state at once; Refresh and
        /// Print stay off until DisplayData runs on completion. LastECordState also calls this when
        /// an eCord reappears.
        /// </summary>
        private void refresh()
        {
            eCordColumnData.TriggerUpdate();

            //Disable the button to refresh and to print if not connected
            toolbar.EnableButton(ConsoleToolBar.ToolButton.Refresh, false);
            toolbar.EnableButton(ConsoleToolBar.ToolButton.Print, false);
            SetLED(Resources.GetString("Column_ReadingData"), yellowLED, false);
        }

        private void about_Click(object sender, System.EventArgs e)
        {
            AboutForm about = new AboutForm();
            about.ShowDialog();
        }

        private void refresh_Click(object sender, System.EventArgs e)
        {
            refresh();
        }

        /// <summary>
        /// Builds a text report. It starts with a summary block from the labels and counters, then
        /// adds one line per history row in the resource-defined print font. It prints only if the
        /// dialog returns OK. Values come from what is on screen, so the report reflects the last
        /// DisplayData.
        /// </summary>
        private void print_Click(object sender, System.EventArgs e)
        {
            AcquityPrintDocument acquityPrintDocument = new AcquityPrintDocument(Resources.GetString("Column_ColumnReport"));
            StringBuilder str = new StringBuilder();
            str.AppendFormat(Resources.GetString("ColumnReport_Name"), ColumnName);
            str.AppendFormat(Resources.GetString("ColumnReport_PartNumber"), PartNumber);
            str.AppendFormat(Resources.GetString("ColumnReport_SerialNumber"), SerialNumber);
            str.AppendFormat(Resources.GetString("ColumnReport_Injections"), columnInjectionCountCounterControl.CounterValue);
            str.AppendFormat(Resources.GetString("ColumnReport_Samples"), totalSamplesCounterControl.CounterValue);
            str.AppendFormat(Resources.GetString("ColumnReport_SampleSets"), totalSampleSetsCounterControl.CounterValue);
            str.AppendFormat(Resources.GetString("ColumnReport_Pressure"), maxPressure.Text, pressureUnits, maxPressureDate.Text);
            str.AppendFormat(Resources.GetString("ColumnReport_Temperature"), maxTemperature.Text, maxTemperatureDate.Text);
            str.AppendFormat(Resources.GetString("ColumnReport_FirstInjection"), firstInjectionDate.Text);
            str.AppendFormat(Resources.GetString("ColumnReport_LastInjection"), lastInjectionDate.Text);
            acquityPrintDocument.AddText(str.ToString());
            // Resets the builder so the history loop starts empty; the summary text has already
            // been handed to the document.
            str.Length = 0;

            // Print font settings are read from resources on each print and are used only for the
            // history lines.
            if (historyData != null && historyData.Tables[0] != null)
            {
                String printFontName = Resources.GetString("CMEcordForm_PrintFontName");
                float printFontSize = ConsoleFontDef.GetFontSize(Resources.GetString("CMEcordForm_PrintFontSize"));
                FontStyle printFontStyle = ConsoleFontDef.GetFontStyle(Resources.GetString("CMEcordForm_PrintFontStyle"));
                Font printFont = new Font(printFontName, printFontSize, printFontStyle);
                DataTable historyTbl = historyData.Tables[0];
                if (historyTbl != null)
                {
                    foreach (DataRow historyRow in historyTbl.Rows)
                    {
                        str.Length = 0;
                        // RowNumber is a uint column, so the unboxing cast matches its stored
                        // type.
                        uint lineNumber = (uint)historyRow["RowNumber"];
                        str.AppendFormat("{0}:", lineNumber);
                        // Pads the number so entries up to 999 line up: 7 becomes "7:" plus two
                        // spaces, 42 gets one space, and 123 gets none.
                        if (lineNumber < 10)
                            str.Append("  ");
                        else if (lineNumber < 100)
                            str.Append(" ");
                        str.AppendFormat(Resources.GetString("ColumnReport_DateSampleSet"),
                            historyRow["DateStarted"],
                            historyRow["SampleSetName"]);
                        str.AppendFormat(Resources.GetString("ColumnReport_UserSystem"),
                            historyRow["UserName"],
                            historyRow["SystemName"]);
                        str.AppendFormat(Resources.GetString("ColumnReport_InjectionsSamples"),
                            historyRow["Injections"],
                            historyRow["Samples"]);
                        // The pressure is the string already formatted into the row, and the units
                        // come from the shared pressureUnits value.
                        str.AppendFormat(Resources.GetString("ColumnReport_PressTemp"),
                            historyRow["MaxPressure"].ToString(), pressureUnits,
                            historyRow["MaxTemperature"]);
                        str.Append("\r\n");
                        string line = str.ToString();
                        acquityPrintDocument.AddText(line, printFont);
                    }
                }
            }

            PrintDialog printDialog = new PrintDialog();
            printDialog.Document = acquityPrintDocument;
            DialogResult printerDialogResult = printDialog.ShowDialog();
            if (printerDialogResult == DialogResult.OK)
            {
                // The printer chosen in the dialog is copied onto the document before Print;
                // cancelling discards the built document.
                acquityPrintDocument.PrinterSettings = printDialog.PrinterSettings;
                acquityPrintDocument.Print();
            }
        }

        /// <summary>
        /// Opens the comment dialog. On OK the text is sent to the column manager first and only
        /// then shown in commentLabel, so a throwing remote call leaves the label unchanged.
        /// Nothing happens when no remote manager is set.
        /// </summary>
        protected void commentClick(object sender, System.EventArgs e)
        {
            if (iRemoteCM != null)
            {
                Boolean accepted = false;
                ColumnComment dialog = new ColumnComment(iRemoteCM);
                string text = string.Empty;
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    text = dialog.comment.Text;
                    iRemoteCM.SetSmartColumnUserComment(dialog.comment.Text);
                    accepted = true;
                }

                if (accepted)
                {
                    commentLabel.Text = text;
                }
            }
        }

        /// <summary>
        /// Sets the text of a direct child control found by name; a missing control or a null value
        /// is ignored, and a control that is not a TextBox makes the cast throw.
        /// </summary>
        private static void ChangeText(Form CurrentForm, string ControlName, string Value)
        {
            Control Ctl = CurrentForm.Controls[ControlName];
            if ((Ctl != null) && (Value != null))
            {
                ((TextBox)Ctl).Text = Value;
            }
        }

        /// <summary>
        /// This method handles the reset of the column manager ethernet interface.
        /// </summary>
        protected void OnMenuResetCM(object sender, EventArgs e)
        {
            iRemoteCM.ResetColumnManager();
        }

        /// <summary>
        /// Event handler to enabled/disable menu controls depending on the online/offline status of this instrument.
        /// </summary>
        private void MenuItemOnlineOffline(object sender, EventArgs e)
        {
            // The sender is cast to MenuCommand and enabled only while this instrument reports
            // online.
            MenuCommand menuCommand = (MenuCommand)sender;
            menuCommand.Enabled = InstrumentGlobals<IRemoteCM>.IsOnline(InstrumentID);
        }

        /// <summary>
        /// Copies the four strings while still on the raising thread, then runs DisplayData on the
        /// UI thread; Invoke blocks until DisplayData returns, so its exceptions reach the raiser.
        /// </summary>
        private void UpdateCompleted(object sender, System.EventArgs e)
        {
            mxml = eCordColumnData.SmartColumnManufacturingData;
            sxml = eCordColumnData.SmartColumnSummaryData;
            ssxml = eCordColumnData.SmartColumnSampleSetAndCommentData;
            scuc = eCordColumnData.SmartColumnUserComment;

            if (this.InvokeRequired)
                this.Invoke(new MethodInvoker(this.DisplayData));
            else
                DisplayData();
        }
        /// <summary>
        /// Uses the same marshalling as UpdateCompleted, because FileData_UpdateCompleted sets
        /// properties on the QC forms.
        /// </summary>
        private void eCordFileData_UpdateCompleted(object sender, System.EventArgs e)
        {
            if (this.InvokeRequired)
                this.Invoke(new MethodInvoker(this.FileData_UpdateCompleted));
            else
                FileData_UpdateCompleted();
        }
        /// <summary>
        /// Loads only the QC page opened last: BatchQC gets BatchOutPath and ColumnQC gets
        /// ColumnOutPath, and nothing is loaded before either page has been visited.
        /// </summary>
        private void FileData_UpdateCompleted()
        {
            if (LastQCPageVisited == "BatchQC")
                batchqcDocumentForm.Document = eCordFileData.BatchOutPath;
            else if (LastQCPageVisited == "ColumnQC")
                columnqcDocumentForm.Document = eCordFileData.ColumnOutPath;
        }

        public string LastQCPageVisited
        {
            get
            {
                return lastQCPageVisited;
            }
            set
            {
                lastQCPageVisited = value;
            }
        }

        /// <summary>
        /// Recreates and subscribes the thread if it is null, then toggles its updates; a call with
        /// false still creates the thread when it is missing.
        /// </summary>
        public void EnableThread(bool enable)
        {
            if (realtimeThread == null)
            {
                // Setup the thread that updates the display
                realtimeThread = new RealtimeThread(this);
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
            }
            realtimeThread.EnableUpdates = enable;
        }

        /// <summary>
        /// Called every second by the real-time thread so the eCord controls can get updated.
        /// </summary>
        /// <param name="statusObject">The status XML from the column manager.</param>
        private void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            // Stays null when no remote manager is set, and the display handler then skips parsing
            // for that tick.
            statusObject = null;

            try
            {
                // Read the CM status - we need this for the state of the ecord
                if (iRemoteCM != null)
                {
                    string statusxml = iRemoteCM.ColumnManagerIcsStatus;          

                    // The key "ColumnManager" is what realtimeThread_DisplayStatusDataEvent reads
                    // back; the value stored comes from InstrumentGlobals.StatusXml for this
                    // instrument.
                    Hashtable statusData = new Hashtable(1);
                    statusData["ColumnManager"] = InstrumentGlobals<IRemoteCM>.StatusXml(InstrumentID);
                    statusObject = statusData;
                }

                // Ensure that InvalidCastException is NOT thrown when the p.e number is extracted using
                //  Convert.ToSingle on systems where the current culture is fr-FR
                System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(AcquityResources.NeutralCulture, true);

                // Refresh all counters
                foreach (ICounterControl counter in countersList)
                    counter.UpdateControl();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Acts only on a change. Leaving NotPresent means an eCord was plugged in, so column and
        /// file data are both re-read before the new state is stored. For example, NotPresent then
        /// Idle triggers the re-read, while Idle then Idle does nothing.
        /// </summary>
        public ECordStates LastECordState
        {
            get { return lastECordState; }
            set
            {
                if (lastECordState != value)
                {
                    // If the eCord has been removed then it may be re-inserted containing a different column so
                    // trigger an update
                    if (lastECordState == ECordStates.NotPresent)
                    {
                        refresh();
                        eCordFileData.TriggerUpdate();
                    }

                    lastECordState = value;
                }
            }
        }

        /// <summary>
        /// Called every second when the real-time thread has updated so the controls can be refreshed.
        /// </summary>
        /// <param name="statusObject">The status XML from the column manager.</param>
        private void realtimeThread_DisplayStatusDataEvent(object statusObject)
        {
            // Stops updates once this form and both QC forms are hidden, but the current tick is
            // still processed.
            if (!Visible && !columnqcDocumentForm.Visible && !batchqcDocumentForm.Visible)
                EnableThread(false);

            try
            {
                // isOnline holds the negation of IsOnline, so the block guarded by !isOnline runs
                // only when the instrument reports online and a status object arrived.
                bool isOnline = !InstrumentGlobals<IRemoteCM>.IsOnline(InstrumentID);
                bool updateDisplay = false;

                if (!isOnline && statusObject != null)
                {
                    Hashtable statusData = (Hashtable)statusObject;
                    string statusxml = (string)statusData["ColumnManager"];
                    if (statusxml != null)
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(AcquityResources.NeutralCulture, true);
                        XmlDocument doc = new XmlDocument();
                        // With no resolver, external references in the status XML are not fetched.
                        doc.XmlResolver = null;
                        doc.LoadXml(statusxml);
                        XmlNode root = doc.DocumentElement;

                        // Update the eCord state
                        XmlNode stateNode = doc.DocumentElement.SelectSingleNode(String.Format("eCord{0}/eCordState", eCordNumber + 1));                    
                        XmlNode updatedManfDataNode = doc.DocumentElement.SelectSingleNode(String.Format("eCord{0}/eCordManufDataReady", eCordNumber + 1));

                        // Now update the eCord controls
                        // The circulating injections is written by the CM not a E-Cord.
                        columnInjectionCountCounterControl.ECordNumber = eCordNumber;
                        // The injection counter parses the same status XML before the state is
                        // examined, so it updates even when the eCord is absent.
                        columnInjectionCountCounterControl.UpdateControl(statusxml);

                        // A missing eCordN/eCordState element gives a null node, and the resulting
                        // exception is logged by the catch; any integer outside 0 to 3 casts to an
                        // unnamed enum value and falls to the default branch.
                        ECordStates eCordState = (ECordStates)Convert.ToInt32(stateNode.InnerText);
                        if (eCordState != ECordStates.Reading && eCordState != ECordStates.Writing && eCordState != ECordStates.Idle)
                            TraceLog.Write(TraceLevel.Warning, String.Format("ECord {0} state is {1}", eCordNumber + 1, eCordState.ToString()), "Warning");
                        // Assigned before the switch, so the re-read on leaving NotPresent is
                        // requested before the LED is set.
                        LastECordState = eCordState;
                        switch (eCordState)
                        {
                            // Reading shows the yellow LED with the reading text and refreshes the
                            // QC headers from the current labels.
                            case ECordStates.Reading:
                                updateDisplay = true;
                                disconnected = false;
                                SetLED(Resources.GetString("Column_ReadingData"), yellowLED, false);
                                SetHeader();                          
                                break;
                            // Writing sets IsWriting, so the later return to Idle, which clears
                            // it, triggers a fresh column read.
                            case ECordStates.Writing:
                                updateDisplay = true;
                                IsWriting = true;
                                SetLED(Resources.GetString("Column_WritingData"), greenLED, true);
                                SetHeader();                            
                                break;
                            // Idle chooses the LED by what is still loading. It shows yellow if
                            // column data is being read while this form is visible, or if file
                            // data is being read while a QC form is visible; otherwise it shows
                            // green with empty text.
                            case ECordStates.Idle:
                                IsWriting = false;

                                if (disconnected)
                                {
                                    disconnected = false;
                                }
                                if (eCordColumnData.Updating && this.Visible)
                                {
                                    updateDisplay = true;
                                    SetLED(Resources.GetString("Column_ReadingData"), yellowLED, false);
                                    SetHeader();
                                }
                                else if (eCordFileData.Updating && (columnqcDocumentForm.Visible || batchqcDocumentForm.Visible))
                                {
                                    updateDisplay = true;
                                    SetLED(Resources.GetString("Column_ReadingData"), yellowLED, false);
                                    SetHeader();
                                }
                                else
                                {
                                    updateDisplay = true;
                                    SetLED("", greenLED, true);
                                    SetHeader();
                                }
                                break;
                            // NotPresent and any unknown state show the red LED and set
                            // disconnected; they also clear the labels and history and empty both
                            // QC documents.
                            case ECordStates.NotPresent:
                            default:
                                updateDisplay = false;
                                SetLED(Resources.GetString("Column_eCordRemoved"), redLED, false);
                                disconnected = true;
                                ClearData();
                                columnqcDocumentForm.Document = string.Empty;
                                batchqcDocumentForm.Document = string.Empty;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread after a column read. It parses each of the three XML strings that
        /// is non-empty, then fills the name and part/serial label from the manufacturing data and
        /// the maxima and dates from the summary. It also rebuilds the history from the sample
        /// sets. Nothing is filled, and Refresh and Print stay off, when iRemoteCM or sxml is null.
        /// </summary>
        private void DisplayData()
        {
            // Extract the instrument from the mxml file
            XmlDocument mdoc = null;
            XmlDocument sdoc = null;
            XmlDocument ssdoc = null;
            XmlNode mroot = null;
            XmlNode sroot = null;
            XmlNode ssroot = null;

            // An empty string is treated like null, so that document stays unparsed and its
            // section is skipped; malformed XML throws out of DisplayData.
            if (mxml != null && mxml.Length > 0)
            {
                mdoc = new XmlDocument();
                mdoc.XmlResolver = null;
                mdoc.LoadXml(mxml);
                mroot = mdoc.DocumentElement;
            }
            if (sxml != null && sxml.Length > 0)
            {
                sdoc = new XmlDocument();
                sdoc.XmlResolver = null;
                sdoc.LoadXml(sxml);
                sroot = sdoc.DocumentElement;
            }
            if (ssxml != null && ssxml.Length > 0)
            {
                ssdoc = new XmlDocument();
                ssdoc.XmlResolver = null;
                ssdoc.LoadXml(ssxml);
                ssroot = ssdoc.DocumentElement;
            }

            string str = null;
            if (mroot != null)
                str = mroot["ColumnName"].InnerText;

            // With no summary data, the labels are blanked and the unit labels hidden before the
            // units text is refreshed.
            if (!demo && sxml == null)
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

            // Existing rows are cleared each time, so the grid mirrors the latest read instead of
            // accumulating rows.
            if (!demo)
                historyData.Tables[0].Clear();
            int ssRow = historyData.Tables[0].Rows.Count;
            if (iRemoteCM == null || sxml == null)
            {
            }
            else
            {
                // values from the M file
                if (mroot != null)
                {
                    columnName.Text = mroot["ColumnName"].InnerText;
                    // Combined as "part, serial"; PartNumber and SerialNumber later split on the
                    // first comma. SerialNumber2 receives the combined string, so a change to
                    // either part triggers a file re-read.
                    String strSerialNumber = mroot["PartNumber"].InnerText + ", " + mroot["SerialNumber"].InnerText;
                    serialNumber.Text = strSerialNumber;
                    SerialNumber2 = strSerialNumber;
                }
                else
                {
                    columnName.Text = "";
                    serialNumber.Text = "";
                    SerialNumber2 = "";
                }

                // Columm and System History values from the S file
                if (sroot != null && !demo)
                {
                    // The pressure text is localized through Globals, and each unit label is shown
                    // only when its value text is non-empty.
                    maxPressure.Text = Globals.LocalizePressure(sroot["MaxPressure"].InnerText);
                    maxPressureUnits.Visible = maxPressure.Text.Length > 0;
                    maxTemperature.Text = sroot["MaxTemperature"].InnerText;
                    maxTemperatureUnits.Visible = maxTemperature.Text.Length > 0;
                    try
                    {
                        // Dates are stored in invariant form and shown in the short-date pattern;
                        // a value that cannot be parsed blanks just that label.
                        maxPressureDate.Text = Convert.ToDateTime(sroot["LastMaxPressure"].InnerText, CultureInfo.InvariantCulture.DateTimeFormat).ToString("d", AcquityResources.DateTimeFormat);
                    }
                    catch (System.FormatException)
                    {
                        maxPressureDate.Text = "";
                    }
                    try
                    {
                        maxTemperatureDate.Text = Convert.ToDateTime(sroot["LastMaxTemperature"].InnerText, CultureInfo.InvariantCulture.DateTimeFormat).ToString("d", AcquityResources.DateTimeFormat);
                    }
                    catch (System.FormatException)
                    {
                        maxTemperatureDate.Text = "";
                    }
                    try
                    {
                        firstInjectionDate.Text = Convert.ToDateTime(sroot["FirstInjection"].InnerText, CultureInfo.InvariantCulture.DateTimeFormat).ToString("d", AcquityResources.DateTimeFormat);
                    }
                    catch (System.FormatException)
                    {
                        firstInjectionDate.Text = "";
                    }
                    try
                    {
                        lastInjectionDate.Text = Convert.ToDateTime(sroot["LastInjection"].InnerText, CultureInfo.InvariantCulture.DateTimeFormat).ToString("d", AcquityResources.DateTimeFormat);
                    }
                    catch (System.FormatException)
                    {
                        lastInjectionDate.Text = "";
                    }
                }

                // Column and System History values from the SS file
                if (ssroot != null && !demo)
                {
                    // When downloading metrics from the eCord to the PC, PE only sends the last 50 entries.
                    // eg if there are 170 sample sets only sample sets 121 ... 170 will be downloaded.
                    int sampleSetNumber = 1;
                    // The counter value is whatever the last realtime tick set. At 50 or less,
                    // numbering starts at 1; at 51 the first listed set is numbered 2, so the 50
                    // rows run 2 to 51.
                    if (totalSampleSetsCounterControl.CounterValue > maxSampleSetRows)
                        sampleSetNumber = (int)totalSampleSetsCounterControl.CounterValue - maxSampleSetRows + 1;

                    XmlNodeList sampleSetList = ssroot["SampleSets"].ChildNodes;
                    for (int i = 0; i < sampleSetList.Count; i++)
                    {
                        XmlNode sampleSet = sampleSetList[i];
                        string maxPressureString = Globals.LocalizePressure(sampleSet["MaxPressure"].InnerText);
                        // Round-trips through float in the invariant culture so the value is
                        // reformatted with the application's numeric format.
                        maxPressureString = Convert.ToSingle(maxPressureString, System.Globalization.NumberFormatInfo.InvariantInfo).ToString(AcquityResources.NumericFormat);

                        DateTime theDateTime = Convert.ToDateTime(sampleSet["Date"].InnerText, CultureInfo.InvariantCulture.DateTimeFormat);
                        // "g" gives the short date plus short time in the application's date
                        // format, and the result is stored as text.
                        String dateInLocalSettingsFormat = theDateTime.ToString("g", AcquityResources.DateTimeFormat);

                        string maxTemperatureString = Convert.ToSingle(sampleSet["MaxTemperature"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo).ToString(AcquityResources.NumericFormat);
                        // Counts arrive as text that may contain a decimal point, so they are
                        // parsed as float and truncated: "12.0" becomes 12.
                        AddHistoryRow(sampleSetNumber + i,
                                        dateInLocalSettingsFormat,
                                        sampleSet["SampleSetName"].InnerText,
                                        sampleSet["UserName"].InnerText,
                                        sampleSet["SystemName"].InnerText,
                                        (int)Convert.ToSingle(sampleSet["TotalInjections"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo),
                                        (int)Convert.ToSingle(sampleSet["TotalSamples"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo),
                                        maxPressureString,
                                        maxTemperatureString);
                    } // end for
                }//end if

                // The comment and toolbar are updated only on this path, that is, when both the
                // remote manager and the summary XML exist.
                commentLabel.Text = scuc;

                //Enable the button to refresh and to print because the CM has finished reading all the data from the e-cord
                toolbar.EnableButton(ConsoleToolBar.ToolButton.Refresh, true);
                toolbar.EnableButton(ConsoleToolBar.ToolButton.Print, true);
            }
        }

        /// <summary>
        /// True if the E-cord is being written to.
        /// </summary>
        public bool IsWriting
        {
            get
            {
                return isWriting;
            }
            set
            {
                // Only the true-to-false edge, a finished write, requests a re-read; setting true
                // or repeating the same value does nothing.
                if (isWriting && !value)
                {
                    // The write has completed so trigger an update
                    eCordColumnData.TriggerUpdate();
                }
                isWriting = value;
            }
        }

        /// <summary>
        /// The name of this instrument.
        /// </summary>
        public string InstrumentID
        {
            get
            {
                // Lets try and get the instrument name, if not available.. we have to wait for PE verification
                try
                {
                    // Resolved lazily and cached once non-empty. While the remote name is
                    // unavailable, empty is returned and the lookup is retried on the next get;
                    // exceptions from the remote call are swallowed.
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
        /// The eCord number for this form.
        /// </summary>
        public int ECordNumber
        {
            get
            {
                return eCordNumber;
            }
        }

        public string ColumnName
        {
            // Read from the label, so it is empty until DisplayData fills it and again after
            // ClearData.
            get { return columnName.Text; }
        }

        public string PartNumber
        {
            get
            {
                // Returns the text before the first comma: "P1, S9" gives "P1", and text without a
                // comma gives empty.
                String str = serialNumber.Text;
                Int32 i = str.IndexOf(',');
                return i >= 0 ? str.Substring(0, i) : "";
            }
        }
        public string SerialNumber
        {
            get
            {
                String str = serialNumber.Text;
                Int32 i = str.IndexOf(',');
                // Skips the comma and the space after it: "P1, S9" gives "S9". The two-character
                // skip matches the ", " separator that DisplayData writes.
                return i >= 0 ? str.Substring(i + 2) : "";
            }
        }

        /// <summary>
        /// Gets or sets the Serial number of the column that is currently been used
        /// </summary>
        public string SerialNumber2
        {
            get { return _SerialNumber2; }
            // A file re-read is requested only when a non-empty serial is replaced by a different
            // value. The first assignment from null or empty does not trigger one, but replacing
            // "X" with "" does.
            set
            {
                // See if the column has been changed
                if ((!String.IsNullOrEmpty(_SerialNumber2)) && (_SerialNumber2 != value))
                {
                    eCordFileData.TriggerUpdate();
                }

                // Update the value
                _SerialNumber2 = value;
            }
        }

        private void ClearData()
        {
            // Clear removes the rows of every table but keeps the columns and grid styles, so the
            // grid stays bound.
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

        /// <summary>
        /// Updates this form's state text and LED, and mirrors the same text, image and enable flag
        /// onto both QC forms.
        /// </summary>
        private void SetLED(String text, Bitmap img, Boolean enable)
        {
            eCordStateText.Text = text;
            eCordLED.Image = img;
            columnqcDocumentForm.SetLED(text, img, enable);
            batchqcDocumentForm.SetLED(text, img, enable);
        }

        private Bitmap LoadBitmap(String name)
        {
            return ResourceHelper.LoadBitmap("ACQUITYConsole", name, new Point(0, 0));
        }

        /// <summary>
        /// Empties the grid styles, tables and column styles and nulls historyData and tableStyle;
        /// CreateHistoryTable must follow before anything touches historyData again.
        /// </summary>
        private void DestroyHistoryTable()
        {
            // remove the data from the datagrid
            history.TableStyles.Clear();

            // remove the data from the tables in the data set
            historyData.Tables.Clear();

            // remove the data from all the columns in the grid
            tableStyle.GridColumnStyles.Clear();

            // kill the objects and their references
            tableStyle = null;
            historyData = null;
        }

        /// <summary>
        /// Builds the nine-column ColumnHistory table and a matching grid style. Each column name
        /// is also the style MappingName and the key used by AddHistoryRow and print_Click, so a
        /// rename must be made in all of them. The style applies because its MappingName equals the
        /// table name.
        /// </summary>
        private void CreateHistoryTable()
        {
            // create the dataset and the table
            historyData = new DataSet();

            // create the table style
            tableStyle = new DataGridTableStyle();
            tableStyle.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.PageBackground);
            tableStyle.AlternatingBackColor = Color.Ivory;
            tableStyle.HeaderBackColor = ConsoleStyles.GetColor(BackgroundStyleType.DataGridHeaderBackground);
            tableStyle.MappingName = "ColumnHistory";
            historyData.Tables.Add("ColumnHistory");
            DataColumn rowNumberHeading = historyData.Tables[0].Columns.Add("RowNumber", typeof(uint));
            rowNumberHeading.Caption = Resources.GetString("ColumnHistory_RowHeading");
            DataGridTextBoxColumn rowNumberstyle = new DataGridTextBoxColumn();
            rowNumberstyle.HeaderText = rowNumberHeading.Caption;
            rowNumberstyle.MappingName = "RowNumber";
            tableStyle.GridColumnStyles.Add(rowNumberstyle);

            DataColumn dateHeading = historyData.Tables[0].Columns.Add("DateStarted", typeof(string));
            dateHeading.Caption = Resources.GetString("ColumnHistory_DateHeading");
            DataGridTextBoxColumn datestyle = new DataGridTextBoxColumn();
            datestyle.HeaderText = dateHeading.Caption;
            datestyle.MappingName = "DateStarted";
            // The date column holds preformatted strings, and this Format applies only to
            // formattable values, so it does not change the text shown.
            datestyle.Format = AcquityResources.DateTimeFormat.ShortDatePattern + " " + AcquityResources.DateTimeFormat.ShortTimePattern;
            datestyle.FormatInfo = DateTimeFormatInfo.CurrentInfo;
            tableStyle.GridColumnStyles.Add(datestyle);

            DataColumn sampleSetHeading = historyData.Tables[0].Columns.Add("SampleSetName", typeof(string));
            sampleSetHeading.Caption = Resources.GetString("ColumnHistory_SampleSetHeading");
            DataGridTextBoxColumn ssstyle = new DataGridTextBoxColumn();
            ssstyle.HeaderText = sampleSetHeading.Caption;
            ssstyle.MappingName = "SampleSetName";
            tableStyle.GridColumnStyles.Add(ssstyle);

            DataColumn userHeading = historyData.Tables[0].Columns.Add("UserName", typeof(string));
            userHeading.Caption = Resources.GetString("ColumnHistory_UserHeading");
            DataGridTextBoxColumn userstyle = new DataGridTextBoxColumn();
            userstyle.HeaderText = userHeading.Caption;
            userstyle.MappingName = "UserName";
            tableStyle.GridColumnStyles.Add(userstyle);

            DataColumn systemHeading = historyData.Tables[0].Columns.Add("SystemName", typeof(string));
            systemHeading.Caption = Resources.GetString("ColumnHistory_SystemHeading");
            DataGridTextBoxColumn systemstyle = new DataGridTextBoxColumn();
            systemstyle.HeaderText = systemHeading.Caption;
            systemstyle.MappingName = "SystemName";
            tableStyle.GridColumnStyles.Add(systemstyle);

            DataColumn injectionHeading = historyData.Tables[0].Columns.Add("Injections", typeof(uint));
            injectionHeading.Caption = Resources.GetString("ColumnHistory_InjectionsHeading");
            DataGridTextBoxColumn injectionstyle = new DataGridTextBoxColumn();
            injectionstyle.HeaderText = injectionHeading.Caption;
            injectionstyle.MappingName = "Injections";
            tableStyle.GridColumnStyles.Add(injectionstyle);

            DataColumn samplesHeading = historyData.Tables[0].Columns.Add("Samples", typeof(uint));
            samplesHeading.Caption = Resources.GetString("ColumnHistory_SamplesHeading");
            DataGridTextBoxColumn samplesstyle = new DataGridTextBoxColumn();
            samplesstyle.HeaderText = samplesHeading.Caption;
            samplesstyle.MappingName = "Samples";
            tableStyle.GridColumnStyles.Add(samplesstyle);

            DataColumn pressureHeading = historyData.Tables[0].Columns.Add("MaxPressure", typeof(string));
            // The units are part of the caption, which is why Activated rebuilds the table when
            // the units change.
            pressureHeading.Caption = Resources.GetString("ColumnHistory_PressureHeading") + Globals.PressureUnits;
            DataGridTextBoxColumn pressurestyle = new DataGridTextBoxColumn();
            pressurestyle.HeaderText = pressureHeading.Caption;
            pressurestyle.MappingName = "MaxPressure";
            tableStyle.GridColumnStyles.Add(pressurestyle);

            DataColumn temperatureHeading = historyData.Tables[0].Columns.Add("MaxTemperature", typeof(string));
            temperatureHeading.Caption = Resources.GetString("ColumnHistory_TemperatureHeading");
            DataGridTextBoxColumn temperaturestyle = new DataGridTextBoxColumn();
            temperaturestyle.HeaderText = temperatureHeading.Caption;
            temperaturestyle.MappingName = "MaxTemperature";
            tableStyle.GridColumnStyles.Add(temperaturestyle);

            history.TableStyles.Add(tableStyle);

            // Replaces the constructor's view whenever the table is recreated and keeps the grid
            // read-only.
            historyView = new DataView(historyData.Tables[0]);
            history.SetDataBinding(historyView, "");
            historyView.AllowNew = false;
            historyView.AllowEdit = false;
            historyView.AllowDelete = false;
        }

        /// <summary>
        /// The int counts are converted on assignment into the uint columns. Only Rows.Add is
        /// guarded, and a failure there is logged and the row dropped.
        /// </summary>
        private void AddHistoryRow(int ssNumber, string dateStarted, string sampleSetName, string userName, string systemName, int injections, int samples, string maxPressure, string maxTemperature)
        {
            DataRow historyRow = historyData.Tables[0].NewRow();
            historyRow["RowNumber"] = ssNumber;
            historyRow["DateStarted"] = dateStarted;
            historyRow["SampleSetName"] = sampleSetName;
            historyRow["UserName"] = userName;
            historyRow["SystemName"] = systemName;
            historyRow["Injections"] = injections;
            historyRow["Samples"] = samples;
            historyRow["MaxPressure"] = maxPressure;
            historyRow["MaxTemperature"] = maxTemperature;

            try
            {
                historyData.Tables[0].Rows.Add(historyRow);
            }
            catch (System.Exception exc)
            {
                TraceLog.WriteException(exc);
            }
        }

        private void AutoSize()
        {
            foreach (DataColumn col in historyData.Tables[0].Columns)
                AutoSizeColumn(col.ColumnName);
        }

        /// <summary>
        /// Measures the caption and every cell of the column in the grid font, with a layout width
        /// of 500, and sets the style width to the largest plus 16; a widest text of 73.4 gives 89.
        /// The style named ColumnHistory must exist.
        /// </summary>
        private void AutoSizeColumn(string columnName)
        {
            int rows = historyData.Tables["ColumnHistory"].Rows.Count;
            // FromHwnd uses the grid's handle, creating it if needed, and the graphics object is
            // disposed after measuring.
            System.Drawing.Graphics gr = System.Drawing.Graphics.FromHwnd(history.Handle);
            System.Drawing.StringFormat f = new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericTypographic);
            System.Drawing.SizeF strSize;
            float maxSize = gr.MeasureString(historyData.Tables["ColumnHistory"].Columns[columnName].Caption.ToString(), history.Font, 500, f).Width;
            int ordinal = historyData.Tables["ColumnHistory"].Columns[columnName].Ordinal;

            for (int i = 0; i < rows; i++)
            {
                // Reads the cell through the grid indexer, so it measures what the bound view
                // currently returns for row i.
                strSize = gr.MeasureString(history[i, ordinal].ToString(), history.Font, 500, f);
                if (strSize.Width > maxSize)
                    maxSize = strSize.Width;
            }

            gr.Dispose();
            DataGridTableStyle tableStyle = history.TableStyles["ColumnHistory"];
            tableStyle.GridColumnStyles[columnName].Width = (int)maxSize + 16;
        }

        /// <summary>
        /// This method sets the header of the QC forms.
        /// </summary>
        private void SetHeader()
        {
            columnqcDocumentForm.SetHeader(ColumnName, PartNumber, SerialNumber);
            batchqcDocumentForm.SetHeader(ColumnName, PartNumber, SerialNumber);
        }
        /// <summary>
        /// Event handler to enabled/disable menu controls depending on the online/offline status of this instrument.
        /// </summary>
        private void MenuItemAvailable(object sender, EventArgs e)
        {
            // Serves as the Update handler of the edit-comment item, which is disabled while
            // disconnected.
            MenuCommand menuCommand = (MenuCommand)sender;
            if (disconnected)
                menuCommand.Enabled = false;
            else
                menuCommand.Enabled = true;
        }


        /// <summary>
        /// This method handles the AddLogEntry menu selection
        /// </summary>
        public static void addLogMenu_Click(object sender, System.EventArgs e)
        {
            AddLogEntry addLogEntry = new AddLogEntry();
            addLogEntry.ShowDialog();
        }
        /// <summary>
        /// Creates the Refresh, Print and ReturnHome buttons, sizes the bar to the form's height,
        /// adds it to the form, and routes Refresh and Print to this form's handlers.
        /// </summary>
        public ConsoleToolBar AddToolbar()
        {
            // Create the process tool bar
            ConsoleToolBar bar = new ConsoleToolBar(
                Size,
                new ConsoleToolBar.ToolButton[] { 
                    ConsoleToolBar.ToolButton.Refresh,                     
                    ConsoleToolBar.ToolButton.Print,
                    ConsoleToolBar.ToolButton.Separator,
                    ConsoleToolBar.ToolButton.ReturnHome
                });
            bar.Size = new Size(bar.Width, Height);
            Controls.Add(bar);

            // Set up all of the ToolBar delegates
            bar.SetButtonDelegate(ConsoleToolBar.ToolButton.Refresh, new ConsoleToolBar.ToolButtonDelegate(this.refresh_Click));
            bar.SetButtonDelegate(ConsoleToolBar.ToolButton.ReturnHome, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));
            bar.SetButtonDelegate(ConsoleToolBar.ToolButton.Print, new ConsoleToolBar.ToolButtonDelegate(this.print_Click));

            return bar;
        }
        /// <summary>
        /// Builds the Control, Configure, Maintain, Troubleshoot and Help menus and adds them to f.
        /// Only the edit-comment item gets an Update handler, which ties its availability to the
        /// disconnected flag.
        /// </summary>
        public MenuControl AddMenu(Form f)
        {
            // Create the menu control
            MenuControl menuControl = Globals.CreateMenu();

            //////////////////////////////////////////////////////////////////////
            // Create the Control menu

            MenuCommand menuCommand = new MenuCommand(Resources.GetString("ColumnMenu_Control"));
            menuControl.MenuCommands.Add(menuCommand);
            menuCommand.MenuCommands.AddRange(new MenuCommand[] {
                                                                   new MenuCommand(Resources.GetString("Menu_ResetCM"), new EventHandler(this.OnMenuResetCM))                                                                 
                                                               });
            //////////////////////////////////////////////////////////////////////			

            MenuCommand configureMenu = new MenuCommand(Resources.GetString("Column_Menu_Configure"));
            menuControl.MenuCommands.Add(configureMenu);
            configureMenu.MenuCommands.AddRange(new MenuCommand[] {               
                                                                   new MenuCommand(Resources.GetString("ColumnMenu_EditComment"), new EventHandler(this.commentClick))
                                                               });
            // MenuCommands[0] is the edit-comment item added just above.
            configureMenu.MenuCommands[0].Update += new EventHandler(this.MenuItemAvailable);
 
            //////////////////////////////////////////////////////////////////////
            // Create the Maintain menu
            MenuCommand maintainMenu = new MenuCommand(Resources.GetString("ColumnMenu_Maintain"));
            menuControl.MenuCommands.Add(maintainMenu);
            maintainMenu.MenuCommands.AddRange(new MenuCommand[] {
				new MenuCommand(Resources.GetString("ColumnMenu_Log"), new EventHandler(this.OnAddLogEntry))                     
            });
            //////////////////////////////////////////////////////////////////////

            //////////////////////////////////////////////////////////////////////
            // Create the Troubleshoot menu
            MenuCommand troubleshootMenu = new MenuCommand(Resources.GetString("ColumnMenu_Troubleshoot"));
            menuControl.MenuCommands.Add(troubleshootMenu);
            troubleshootMenu.MenuCommands.Add(new MenuCommand(Resources.GetString("ColumnQCName"), new EventHandler(this.MenuClickShowColumnQCForm)));
            troubleshootMenu.MenuCommands.Add(new MenuCommand(Resources.GetString("BatchQCName"), new EventHandler(this.MenuClickShowBatchQCForm)));
            // The service items and the help menu come from Globals and are appended after this
            // form's own entries.
            Globals.AddServiceMenuItems(troubleshootMenu);

            Globals.AddHelpMenu(menuControl);

            f.Controls.Add(menuControl);

            return menuControl;
        }
        
        /// <summary>
        /// Reads the cached status XML for this instrument. If the eCord state is non-zero, it
        /// takes the name, part number and serial number from that eCord's element and points the
        /// Column QC form at its cached HTML when the file exists; otherwise the removed text is
        /// shown instead. It then enables updates, requests file data and shows the form modally.
        /// </summary>
        public void MenuClickShowColumnQCForm(object sender, System.EventArgs e)
        {
            XmlDocument mdoc = new XmlDocument();
            mdoc.XmlResolver = null;
            mdoc.LoadXml(InstrumentGlobals<IRemoteCM>.StatusXml(InstrumentID));

            Cursor.Current = Cursors.WaitCursor;
            Cursor.Current = Cursors.Default;
            
            if (columnqcDocumentForm != null)
            {
                String partNumber; String serialNumber; String columnName;
                XmlNode stateNode = mdoc.DocumentElement.SelectSingleNode(String.Format("eCord{0}/eCordState", eCordNumber + 1));
                // 0 is NotPresent in ECordStates, and any other value is treated as present.
                if (Convert.ToInt32(stateNode.InnerText) != 0)
                {
                    columnName = mdoc.DocumentElement.SelectSingleNode(String.Format("eCord{0}/ColumnName", eCordNumber + 1)).InnerText;
                    partNumber = mdoc.DocumentElement.SelectSingleNode(String.Format("eCord{0}/PartNumber", eCordNumber + 1)).InnerText;
                    serialNumber = mdoc.DocumentElement.SelectSingleNode(String.Format("eCord{0}/SerialNumber", eCordNumber + 1)).InnerText;

                    // The folder uses the zero-based eCordNumber while the XPath adds one: index 0
                    // reads eCord1 and looks for 0/columnQC.html under tempFolderSystem.
                    String documentPath = Path.Combine(tempFolderSystem, Convert.ToString(eCordNumber));
                    documentPath = Path.Combine(documentPath, "columnQC.html");
                    if (System.IO.File.Exists(documentPath))
                        columnqcDocumentForm.Document = "file:///" + documentPath;
                    // Stores only the serial number here, while DisplayData stores "part, serial";
                    // the setter compares the strings as given.
                    SerialNumber2 = serialNumber;
                }
                else
                {
                    columnName = Resources.GetString("Column_eCordRemoved");
                    partNumber = Resources.GetString("Column_eCordRemoved");
                    serialNumber = Resources.GetString("Column_eCordRemoved");
                    columnqcDocumentForm.Document = null;
                    SerialNumber2 = "";
                }

                columnqcDocumentForm.SetHeader(columnName, partNumber, serialNumber);
                // Detached and made top-level so it can be opened as its own modal window.
                columnqcDocumentForm.Parent = null;
                columnqcDocumentForm.TopLevel = true;
                columnqcDocumentForm.BringToFront();

                // Enable updates
                EnableThread(true);

                // Refresh the display
                RefreshFileInfo();

                // Set before the modal call, so a file-data completion that arrives while the
                // dialog is open loads this page.
                LastQCPageVisited = "ColumnQC";
                columnqcDocumentForm.Text = Resources.GetString("ColumnQCName");
                // Hidden first because ShowDialog throws for a form that is already visible.
                columnqcDocumentForm.Visible = false;
                columnqcDocumentForm.ShowDialog();                
            }
        }

        /// <summary>
        /// Follows the same flow as MenuClickShowColumnQCForm, but for the Batch QC form and
        /// batchQC.html, and records "BatchQC" as the last page.
        /// </summary>
        public void MenuClickShowBatchQCForm(object sender, System.EventArgs e)
        {
            XmlDocument mdoc = new XmlDocument();
            mdoc.XmlResolver = null;
            mdoc.LoadXml(InstrumentGlobals<IRemoteCM>.StatusXml(InstrumentID));

            Cursor.Current = Cursors.WaitCursor;
            Cursor.Current = Cursors.Default;

            if (batchqcDocumentForm != null)
            {
                String partNumber; String serialNumber; String columnName;
                XmlNode stateNode = mdoc.DocumentElement.SelectSingleNode(String.Format("eCord{0}/eCordState", eCordNumber + 1));
                if (Convert.ToInt32(stateNode.InnerText) != 0)
                {
                    columnName = mdoc.DocumentElement.SelectSingleNode(String.Format("eCord{0}/ColumnName", eCordNumber + 1)).InnerText;
                    partNumber = mdoc.DocumentElement.SelectSingleNode(String.Format("eCord{0}/PartNumber", eCordNumber + 1)).InnerText;
                    serialNumber = mdoc.DocumentElement.SelectSingleNode(String.Format("eCord{0}/SerialNumber", eCordNumber + 1)).InnerText;

                    String documentPath = Path.Combine(tempFolderSystem, Convert.ToString(eCordNumber));
                    documentPath = Path.Combine(documentPath, "batchQC.html");
                    if (System.IO.File.Exists(documentPath))
                        batchqcDocumentForm.Document = "file:///" + documentPath;
                    SerialNumber2 = serialNumber;
                }
                else 
                {
                    columnName = Resources.GetString("Column_eCordRemoved");
                    partNumber = Resources.GetString("Column_eCordRemoved");
                    serialNumber = Resources.GetString("Column_eCordRemoved");
                    batchqcDocumentForm.Document = null;
                    SerialNumber2 = "";
                }

                batchqcDocumentForm.SetHeader(columnName, partNumber, serialNumber);
                batchqcDocumentForm.Parent = null;
                batchqcDocumentForm.TopLevel = true;
                batchqcDocumentForm.BringToFront();
                
                // Enable updates
                EnableThread(true);

                // Refresh the display
                RefreshFileInfo();

                LastQCPageVisited = "BatchQC";
                batchqcDocumentForm.Text = Resources.GetString("BatchQCName");
                batchqcDocumentForm.Visible = false;
                batchqcDocumentForm.ShowDialog();                
            }
        }
        protected void OnAddLogEntry(object sender, EventArgs e)
        {
            AddLogEntry addLogEntry = new AddLogEntry();
            // Preselects this instrument by its remote name, which requires iRemoteCM to be set.
            addLogEntry.SelectedInstrument = iRemoteCM.Name;
            addLogEntry.ShowDialog();
        }

        /// <summary>
        /// Stops and detaches the realtime thread before disposing components; -= with a new
        /// delegate works because delegates compare equal by target and method. Any exception,
        /// including a null thread from the parameterless constructor, is caught and ignored, and
        /// the steps after it do not run.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Want the real-time thread to stop running so disable updates and
                // unregister with the event.
                realtimeThread.EnableUpdates = false;
                realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
                realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);

                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Static, so shared by every instance of this form. Activated compares it with
        /// Globals.PressureUnits to decide whether to rebuild the history table, and print_Click
        /// appends it to pressures.
        /// </summary>
        private static string pressureUnits = "";

        #region ECordStates enum

        /// <summary>
        /// The integer values match the eCordState text in the status XML; the QC menu handlers
        /// test for 0 directly, so NotPresent must stay 0.
        /// </summary>
        public enum ECordStates
        {
            NotPresent = 0,
            Reading = 1,
            Idle = 2,
            Writing = 3
        }

        #endregion

    }
}
