/*
 * A diagnostic dialog that runs a zero scan or a sample scan over a wavelength range on a remote
 * PDA, plots the data as it arrives and lists up to four peaks. Start reads the three parameter
 * boxes, adds a plot series and calls the instrument. GetStatusAndData queues status XML, then the
 * x and y arrays, and AdditionalUpdateWithResidualQueue dequeues those arrays to extend the plot.
 * A sample scan is refused unless a zero scan has completed with exactly the same start, end and
 * rate, tracked by zeroScanCompleted and the last* fields. Printing rebuilds text from the saved
 * results XML and adds the plot image.
 */
using System;
using ElveZa.Remote;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace ElveZa
{
    /// <summary>
    /// Summary description for PDANewScan.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class PDANewScan : DiagDialogBaseClass
    {
        /// <summary>
        /// These localized strings are both display names and plot series ids. The branches on
        /// currentFunctionName tell the two scans apart only if the zero-scan and sample-scan
        /// strings differ.
        /// </summary>
        private string ZEROSCAN = Resources.GetString("PDANewScan_ZeroScan");
        private string SAMPLESCAN = Resources.GetString("PDANewScan_SampleScan");
        private string SCANGROB = Resources.GetString("PDANewScan_ScanGrob");
        /// <summary>
        /// Set only in Start. It picks the branch in GetResults, AdditionalUpdateWithResidualQueue,
        /// OnDiagStarted and OnDiagStopped, and is null before the first start.
        /// </summary>
        private string currentFunctionName;
        /// <summary>
        /// The collapsed form width, taken once in the interface constructor and reused as the
        /// fixed width whenever results are toggled. It stays 0 with the parameterless constructor.
        /// </summary>
        int widthHideResults = 0;
        /// <summary>
        /// The OuterXml of the last displayed results, parsed again by printButton_Click. It is
        /// null until DisplayResults runs.
        /// </summary>
        private string xmlResult;
        /// <summary>
        /// Cleared when a zero scan starts and set when GetResults runs for a function other than
        /// the sample scan. Start needs it true before a sample scan is allowed.
        /// </summary>
        bool zeroScanCompleted = false;
        /// <summary>
        /// The parameters of the last started zero scan, -1 until one starts. Start compares them
        /// with exact float equality against the sample scan's values.
        /// </summary>
        float lastStartNm = -1.0F;
        float lastEndNm = -1.0F;
        float lastScnRate = -1.0F;


        private Panel panel1;
        private Splitter splitter1;
        private ConsoleLabel functionState;
        private ConsolePanel consolePanel1;
        private ConsoleLabel consoleLabel8;
        private ConsoleLabel consoleLabel7;
        private ConsoleTextBox scanRate;
        private ConsoleLabel consoleLabel6;
        private ConsoleTextBox endWavelen;
        private ConsoleTextBox startWavelen;
        private ConsoleLabel consoleLabel4;
        private ConsoleLabel consoleLabel3;
        private ConsoleLabel consoleLabel2;
        private ConsoleRadioButton zeroScanRadio;
        private ConsoleRadioButton sampleScanRadio;
        private ConsoleLabel consoleLabel10;
        private ConsoleButton resultsButton;
        private ConsoleButton PDANewScanScreenCloseButton;
        private ConsoleButton PDANewScanScreenStartScanButton;
        private Talrelor.Controls.CounterControl runtimeCounter;
        private ConsoleLabel label15;
        /// <summary>
        /// Set only by the constructor that takes an interface; the parameterless constructor
        /// leaves it null.
        /// </summary>
        private IRemotePDA iRemotePDA = null;
        private Panel resultsPanel;
        private ScanPlot pdaNewScanPlot;
        private ConsoleLabel consoleLabel5;
        private ConsoleLabel consoleLabel1;
        private ConsoleListView peakList;
        private ConsoleButton printButton;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private ConsoleButton helpButton;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Builds the controls only. Any exception is logged and swallowed, so the dialog may be
        /// left partly built.
        /// </summary>
        public PDANewScan()
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Builds the controls, fixes the size, applies the console colours and hands the key
        /// controls to the base dialog. Any exception is logged and not rethrown.
        /// </summary>
        public PDANewScan(IRemotePDA iRemote)
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                // Taken before the results area is ever expanded, so it is the collapsed width.
                widthHideResults = this.Size.Width;

                //setup resizing limits
                this.MinimumSize = new Size(this.Width, this.Height);
                this.MaximumSize = new Size(this.Width, this.Height);

                iRemotePDA = iRemote;

                // Console colors
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.WhiteMedium);
                ConsoleStyles.ChangeBackground(this.runtimeCounter, BackgroundStyleType.WhiteMedium);
                ConsoleStyles.ChangeBackground(this.resultsPanel, BackgroundStyleType.Small);

                // The base dialog drives these roles, so the buttons, state label, counter and
                // results panel must be assigned here.
                this.StartStopButton = this.PDANewScanScreenStartScanButton;
                this.CloseButton = this.PDANewScanScreenCloseButton;
                this.FunctionStateLabel = this.functionState;
                this.RuntimeCounter = this.runtimeCounter;
                this.BottomControl = this.resultsPanel;

                // The instrument identifier is set only when an interface was supplied.
                if (iRemotePDA != null)
                {
                    this.InstrIdentifier = PDAGlobals.Compat(iRemotePDA.Name).PDAName;
                }


                // Runs after InitializeComponent, so the black pen replaces the designer's blue
                // for the first data line.
                pdaNewScanPlot.InitializePlot();
                pdaNewScanPlot.PenDataLine1 = Color.Black;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDANewScan));
            this.panel1 = new System.Windows.Forms.Panel();
            this.resultsButton = new ElveZa.ConsoleButton();
            this.PDANewScanScreenCloseButton = new ElveZa.ConsoleButton();
            this.PDANewScanScreenStartScanButton = new ElveZa.ConsoleButton();
            this.runtimeCounter = new Talrelor.Controls.CounterControl();
            this.label15 = new ElveZa.ConsoleLabel();
            this.consolePanel1 = new ElveZa.ConsolePanel();
            this.consoleLabel8 = new ElveZa.ConsoleLabel();
            this.consoleLabel7 = new ElveZa.ConsoleLabel();
            this.scanRate = new ElveZa.ConsoleTextBox();
            this.consoleLabel6 = new ElveZa.ConsoleLabel();
            this.endWavelen = new ElveZa.ConsoleTextBox();
            this.startWavelen = new ElveZa.ConsoleTextBox();
            this.consoleLabel4 = new ElveZa.ConsoleLabel();
            this.consoleLabel3 = new ElveZa.ConsoleLabel();
            this.consoleLabel2 = new ElveZa.ConsoleLabel();
            this.zeroScanRadio = new ElveZa.ConsoleRadioButton();
            this.sampleScanRadio = new ElveZa.ConsoleRadioButton();
            this.consoleLabel10 = new ElveZa.ConsoleLabel();
            this.functionState = new ElveZa.ConsoleLabel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.resultsPanel = new System.Windows.Forms.Panel();
            this.consoleLabel5 = new ElveZa.ConsoleLabel();
            this.consoleLabel1 = new ElveZa.ConsoleLabel();
            this.peakList = new ElveZa.ConsoleListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.printButton = new ElveZa.ConsoleButton();
            this.pdaNewScanPlot = new ElveZa.ScanPlot();
            this.helpButton = new ElveZa.ConsoleButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PDANewScanScreenCloseButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PDANewScanScreenStartScanButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).BeginInit();
            this.consolePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scanRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endWavelen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startWavelen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zeroScanRadio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleScanRadio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).BeginInit();
            this.resultsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.peakList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.helpButton);
            this.panel1.Controls.Add(this.resultsButton);
            this.panel1.Controls.Add(this.PDANewScanScreenCloseButton);
            this.panel1.Controls.Add(this.PDANewScanScreenStartScanButton);
            this.panel1.Controls.Add(this.runtimeCounter);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.consolePanel1);
            this.panel1.Controls.Add(this.functionState);
            this.panel1.Controls.Add(this.splitter1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // resultsButton
            // 
            resources.ApplyResources(this.resultsButton, "resultsButton");
            this.resultsButton.BackColor = System.Drawing.Color.GreenYellow;
            this.resultsButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.WhiteLight;
            this.resultsButton.ConsoleFontStyle = ElveZa.FontStyleType.Control;
            this.resultsButton.Exclusive = false;
            this.resultsButton.ForeColor = System.Drawing.Color.Black;
            this.resultsButton.HasError = false;
            this.resultsButton.Name = "resultsButton";
            this.resultsButton.Offline = false;
            this.resultsButton.ToolTip = "";
            this.resultsButton.UseVisualStyleBackColor = false;
            this.resultsButton.Click += new System.EventHandler(this.resultsButton_Click1);
            // 
            // PDANewScanScreenCloseButton
            // 
            resources.ApplyResources(this.PDANewScanScreenCloseButton, "PDANewScanScreenCloseButton");
            this.PDANewScanScreenCloseButton.BackColor = System.Drawing.Color.GreenYellow;
            this.PDANewScanScreenCloseButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.WhiteLight;
            this.PDANewScanScreenCloseButton.ConsoleFontStyle = ElveZa.FontStyleType.Control;
            this.PDANewScanScreenCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.PDANewScanScreenCloseButton.Exclusive = false;
            this.PDANewScanScreenCloseButton.ForeColor = System.Drawing.Color.Black;
            this.PDANewScanScreenCloseButton.HasError = false;
            this.PDANewScanScreenCloseButton.Name = "PDANewScanScreenCloseButton";
            this.PDANewScanScreenCloseButton.Offline = false;
            this.PDANewScanScreenCloseButton.ToolTip = "";
            this.PDANewScanScreenCloseButton.UseVisualStyleBackColor = false;
            // 
            // PDANewScanScreenStartScanButton
            // 
            resources.ApplyResources(this.PDANewScanScreenStartScanButton, "PDANewScanScreenStartScanButton");
            this.PDANewScanScreenStartScanButton.BackColor = System.Drawing.Color.GreenYellow;
            this.PDANewScanScreenStartScanButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.WhiteLight;
            this.PDANewScanScreenStartScanButton.ConsoleFontStyle = ElveZa.FontStyleType.Control;
            this.PDANewScanScreenStartScanButton.Exclusive = false;
            this.PDANewScanScreenStartScanButton.ForeColor = System.Drawing.Color.Black;
            this.PDANewScanScreenStartScanButton.HasError = false;
            this.PDANewScanScreenStartScanButton.Name = "PDANewScanScreenStartScanButton";
            this.PDANewScanScreenStartScanButton.Offline = false;
            this.PDANewScanScreenStartScanButton.ToolTip = "";
            this.PDANewScanScreenStartScanButton.UseVisualStyleBackColor = false;
            // 
            // runtimeCounter
            // 
            this.runtimeCounter.AboveSetPointFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.AboveWarningPointFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.runtimeCounter.BackFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.runtimeCounter.BelowSetFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.ConsoleBackStyle = ElveZa.BackgroundStyleType.Small;
            this.runtimeCounter.ConsoleFontStyle = ElveZa.FontStyleType.Top;
            this.runtimeCounter.CounterHeight = 20;
            this.runtimeCounter.CounterY = 1;
            this.runtimeCounter.DecimalPlaces = 1;
            this.runtimeCounter.EnableThumbDragging = true;
            this.runtimeCounter.EnableWarningPoint = false;
            this.runtimeCounter.Exclusive = false;
            resources.ApplyResources(this.runtimeCounter, "runtimeCounter");
            this.runtimeCounter.ForeColor = System.Drawing.Color.Navy;
            this.runtimeCounter.IsWaste = false;
            this.runtimeCounter.Maximum = 100D;
            this.runtimeCounter.Minimum = 0D;
            this.runtimeCounter.Name = "runtimeCounter";
            this.runtimeCounter.Offline = false;
            this.runtimeCounter.SetPoint = 100D;
            this.runtimeCounter.SetWarningPointColor = System.Drawing.Color.Green;
            this.runtimeCounter.ShowExtents = true;
            this.runtimeCounter.ShowMaximum = true;
            this.runtimeCounter.ShowMinimum = true;
            this.runtimeCounter.ShowSetPointLine = true;
            this.runtimeCounter.ShowTickMarks = false;
            this.runtimeCounter.ShowWarningPointLine = false;
            this.runtimeCounter.Unbounded = true;
            this.runtimeCounter.Value = 0D;
            this.runtimeCounter.WarningPoint = 90D;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label15.ConsoleBackStyle = ElveZa.BackgroundStyleType.WhiteMedium;
            this.label15.ConsoleFontStyle = ElveZa.FontStyleType.MessageBigBold;
            this.label15.DecimalPlaces = -1;
            this.label15.Exclusive = false;
            resources.ApplyResources(this.label15, "label15");
            this.label15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label15.Name = "label15";
            this.label15.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed2;
            this.label15.Offline = false;
            this.label15.WordWrap = false;
            // 
            // consolePanel1
            // 
            this.consolePanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consolePanel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Small;
            this.consolePanel1.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.consolePanel1.Controls.Add(this.consoleLabel8);
            this.consolePanel1.Controls.Add(this.consoleLabel7);
            this.consolePanel1.Controls.Add(this.scanRate);
            this.consolePanel1.Controls.Add(this.consoleLabel6);
            this.consolePanel1.Controls.Add(this.endWavelen);
            this.consolePanel1.Controls.Add(this.startWavelen);
            this.consolePanel1.Controls.Add(this.consoleLabel4);
            this.consolePanel1.Controls.Add(this.consoleLabel3);
            this.consolePanel1.Controls.Add(this.consoleLabel2);
            this.consolePanel1.Controls.Add(this.zeroScanRadio);
            this.consolePanel1.Controls.Add(this.sampleScanRadio);
            this.consolePanel1.Controls.Add(this.consoleLabel10);
            this.consolePanel1.Exclusive = false;
            resources.ApplyResources(this.consolePanel1, "consolePanel1");
            this.consolePanel1.ForeColor = System.Drawing.Color.Red;
            this.consolePanel1.Name = "consolePanel1";
            this.consolePanel1.Offline = false;
            this.consolePanel1.RoundedCorners = true;
            // 
            // consoleLabel8
            // 
            this.consoleLabel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel8.ConsoleBackStyle = ElveZa.BackgroundStyleType.Small;
            this.consoleLabel8.ConsoleFontStyle = ElveZa.FontStyleType.Message;
            this.consoleLabel8.DecimalPlaces = -1;
            this.consoleLabel8.Exclusive = false;
            resources.ApplyResources(this.consoleLabel8, "consoleLabel8");
            this.consoleLabel8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel8.Name = "consoleLabel8";
            this.consoleLabel8.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed2;
            this.consoleLabel8.Offline = false;
            this.consoleLabel8.WordWrap = false;
            // 
            // consoleLabel7
            // 
            this.consoleLabel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel7.ConsoleBackStyle = ElveZa.BackgroundStyleType.Small;
            this.consoleLabel7.ConsoleFontStyle = ElveZa.FontStyleType.MessageBold;
            this.consoleLabel7.DecimalPlaces = -1;
            this.consoleLabel7.Exclusive = false;
            resources.ApplyResources(this.consoleLabel7, "consoleLabel7");
            this.consoleLabel7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel7.Name = "consoleLabel7";
            this.consoleLabel7.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed2;
            this.consoleLabel7.Offline = false;
            this.consoleLabel7.WordWrap = false;
            // 
            // scanRate
            // 
            this.scanRate.BackColor = System.Drawing.Color.White;
            this.scanRate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.scanRate.ConsoleBackStyle = ElveZa.BackgroundStyleType.VeryLarge;
            this.scanRate.ConsoleFontStyle = ElveZa.FontStyleType.ParameterBold;
            this.scanRate.DecimalPlaces = 0;
            this.scanRate.Exclusive = false;
            resources.ApplyResources(this.scanRate, "scanRate");
            this.scanRate.ForeColor = System.Drawing.Color.Navy;
            this.scanRate.HasError = false;
            this.scanRate.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.ManuallySet;
            this.scanRate.InvariantText = "100";
            this.scanRate.Maximum = 1000F;
            this.scanRate.Minimum = 30F;
            this.scanRate.Name = "scanRate";
            this.scanRate.OffIsZero = false;
            this.scanRate.Offline = true;
            this.scanRate.ToolTip = "";
            this.scanRate.ValidationElement = "";
            this.scanRate.ValidationSchema = "";
            this.scanRate.ValidationXPath = null;
            this.scanRate.Value = 100F;
            // 
            // consoleLabel6
            // 
            this.consoleLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel6.ConsoleBackStyle = ElveZa.BackgroundStyleType.Small;
            this.consoleLabel6.ConsoleFontStyle = ElveZa.FontStyleType.Message;
            this.consoleLabel6.DecimalPlaces = -1;
            this.consoleLabel6.Exclusive = false;
            resources.ApplyResources(this.consoleLabel6, "consoleLabel6");
            this.consoleLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel6.Name = "consoleLabel6";
            this.consoleLabel6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed2;
            this.consoleLabel6.Offline = false;
            this.consoleLabel6.WordWrap = false;
            // 
            // endWavelen
            // 
            this.endWavelen.BackColor = System.Drawing.Color.White;
            this.endWavelen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.endWavelen.ConsoleBackStyle = ElveZa.BackgroundStyleType.VeryLarge;
            this.endWavelen.ConsoleFontStyle = ElveZa.FontStyleType.ParameterBold;
            this.endWavelen.DecimalPlaces = 0;
            this.endWavelen.Exclusive = false;
            resources.ApplyResources(this.endWavelen, "endWavelen");
            this.endWavelen.ForeColor = System.Drawing.Color.Navy;
            this.endWavelen.HasError = false;
            this.endWavelen.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.ManuallySet;
            this.endWavelen.InvariantText = "600";
            this.endWavelen.Maximum = 700F;
            this.endWavelen.Minimum = 190F;
            this.endWavelen.Name = "endWavelen";
            this.endWavelen.OffIsZero = false;
            this.endWavelen.Offline = true;
            this.endWavelen.ToolTip = "";
            this.endWavelen.ValidationElement = "";
            this.endWavelen.ValidationSchema = "";
            this.endWavelen.ValidationXPath = null;
            this.endWavelen.Value = 600F;
            // 
            // startWavelen
            // 
            this.startWavelen.BackColor = System.Drawing.Color.White;
            this.startWavelen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.startWavelen.ConsoleBackStyle = ElveZa.BackgroundStyleType.VeryLarge;
            this.startWavelen.ConsoleFontStyle = ElveZa.FontStyleType.ParameterBold;
            this.startWavelen.DecimalPlaces = 0;
            this.startWavelen.Exclusive = false;
            resources.ApplyResources(this.startWavelen, "startWavelen");
            this.startWavelen.ForeColor = System.Drawing.Color.Navy;
            this.startWavelen.HasError = false;
            this.startWavelen.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.ManuallySet;
            this.startWavelen.InvariantText = "190";
            this.startWavelen.Maximum = 700F;
            this.startWavelen.Minimum = 190F;
            this.startWavelen.Name = "startWavelen";
            this.startWavelen.OffIsZero = false;
            this.startWavelen.Offline = true;
            this.startWavelen.ToolTip = "";
            this.startWavelen.ValidationElement = "";
            this.startWavelen.ValidationSchema = "";
            this.startWavelen.ValidationXPath = null;
            this.startWavelen.Value = 190F;
            // 
            // consoleLabel4
            // 
            this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Small;
            this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.Message;
            this.consoleLabel4.DecimalPlaces = -1;
            this.consoleLabel4.Exclusive = false;
            resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
            this.consoleLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel4.Name = "consoleLabel4";
            this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed2;
            this.consoleLabel4.Offline = false;
            this.consoleLabel4.WordWrap = false;
            // 
            // consoleLabel3
            // 
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Small;
            this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.Message;
            this.consoleLabel3.DecimalPlaces = -1;
            this.consoleLabel3.Exclusive = false;
            resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
            this.consoleLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel3.Name = "consoleLabel3";
            this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed2;
            this.consoleLabel3.Offline = false;
            this.consoleLabel3.WordWrap = false;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Small;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.MessageBold;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed2;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.WordWrap = false;
            // 
            // zeroScanRadio
            // 
            this.zeroScanRadio.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.zeroScanRadio.Checked = true;
            this.zeroScanRadio.ConsoleBackStyle = ElveZa.BackgroundStyleType.Small;
            this.zeroScanRadio.ConsoleFontStyle = ElveZa.FontStyleType.ParameterBold;
            this.zeroScanRadio.Exclusive = false;
            resources.ApplyResources(this.zeroScanRadio, "zeroScanRadio");
            this.zeroScanRadio.ForeColor = System.Drawing.Color.Navy;
            this.zeroScanRadio.HasError = false;
            this.zeroScanRadio.Name = "zeroScanRadio";
            this.zeroScanRadio.Offline = false;
            this.zeroScanRadio.TabStop = true;
            this.zeroScanRadio.ToolTip = "";
            this.zeroScanRadio.UseVisualStyleBackColor = false;
            this.zeroScanRadio.CheckedChanged += new System.EventHandler(this.zeroScanRadio_CheckedChanged);
            // 
            // sampleScanRadio
            // 
            this.sampleScanRadio.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.sampleScanRadio.ConsoleBackStyle = ElveZa.BackgroundStyleType.Small;
            this.sampleScanRadio.ConsoleFontStyle = ElveZa.FontStyleType.ParameterBold;
            this.sampleScanRadio.Exclusive = false;
            resources.ApplyResources(this.sampleScanRadio, "sampleScanRadio");
            this.sampleScanRadio.ForeColor = System.Drawing.Color.Navy;
            this.sampleScanRadio.HasError = false;
            this.sampleScanRadio.Name = "sampleScanRadio";
            this.sampleScanRadio.Offline = false;
            this.sampleScanRadio.ToolTip = "";
            this.sampleScanRadio.UseVisualStyleBackColor = false;
            this.sampleScanRadio.CheckedChanged += new System.EventHandler(this.sampleScanRadio_CheckedChanged);
            // 
            // consoleLabel10
            // 
            this.consoleLabel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel10.ConsoleBackStyle = ElveZa.BackgroundStyleType.Small;
            this.consoleLabel10.ConsoleFontStyle = ElveZa.FontStyleType.MessageBigBold;
            this.consoleLabel10.DecimalPlaces = -1;
            this.consoleLabel10.Exclusive = false;
            resources.ApplyResources(this.consoleLabel10, "consoleLabel10");
            this.consoleLabel10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel10.Name = "consoleLabel10";
            this.consoleLabel10.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed2;
            this.consoleLabel10.Offline = false;
            this.consoleLabel10.WordWrap = false;
            // 
            // functionState
            // 
            resources.ApplyResources(this.functionState, "functionState");
            this.functionState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.functionState.ConsoleBackStyle = ElveZa.BackgroundStyleType.WhiteMedium;
            this.functionState.ConsoleFontStyle = ElveZa.FontStyleType.MessageTotal;
            this.functionState.DecimalPlaces = -1;
            this.functionState.Exclusive = false;
            this.functionState.ForeColor = System.Drawing.Color.Navy;
            this.functionState.Name = "functionState";
            this.functionState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed2;
            this.functionState.Offline = false;
            this.functionState.WordWrap = false;
            // 
            // splitter1
            // 
            this.splitter1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // resultsPanel
            // 
            resources.ApplyResources(this.resultsPanel, "resultsPanel");
            this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsPanel.Controls.Add(this.consoleLabel5);
            this.resultsPanel.Controls.Add(this.consoleLabel1);
            this.resultsPanel.Controls.Add(this.peakList);
            this.resultsPanel.Controls.Add(this.printButton);
            this.resultsPanel.Controls.Add(this.pdaNewScanPlot);
            this.resultsPanel.ForeColor = System.Drawing.Color.Navy;
            this.resultsPanel.Name = "resultsPanel";
            this.resultsPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.resultsPanel_MouseDown);
            this.resultsPanel.Resize += new System.EventHandler(this.resultsPanel_Resize);
            // 
            // consoleLabel5
            // 
            resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
            this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel5.ConsoleBackStyle = ElveZa.BackgroundStyleType.Small;
            this.consoleLabel5.ConsoleFontStyle = ElveZa.FontStyleType.MessageBold;
            this.consoleLabel5.DecimalPlaces = -1;
            this.consoleLabel5.Exclusive = false;
            this.consoleLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel5.Name = "consoleLabel5";
            this.consoleLabel5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed2;
            this.consoleLabel5.Offline = false;
            this.consoleLabel5.WordWrap = false;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Small;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.MessageBigBold;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed2;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            // 
            // peakList
            // 
            resources.ApplyResources(this.peakList, "peakList");
            this.peakList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.peakList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.peakList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.peakList.ConsoleBackStyle = ElveZa.BackgroundStyleType.Small;
            this.peakList.ConsoleFontStyle = ElveZa.FontStyleType.ParameterBold;
            this.peakList.DefaultCustomDraw = false;
            this.peakList.Exclusive = false;
            this.peakList.ForeColor = System.Drawing.Color.Navy;
            this.peakList.FullyCustomHeader = false;
            this.peakList.HeaderHeight = 0;
            this.peakList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.peakList.IncreaseHeaderHeight = 0;
            this.peakList.Name = "peakList";
            this.peakList.Offline = false;
            this.peakList.ShowScrollBars = true;
            this.peakList.UseCompatibleStateImageBehavior = false;
            this.peakList.View = System.Windows.Forms.View.Details;
            this.peakList.VScrollbar = null;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.BackColor = System.Drawing.Color.GreenYellow;
            this.printButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.WhiteLight;
            this.printButton.ConsoleFontStyle = ElveZa.FontStyleType.Control;
            this.printButton.Exclusive = false;
            this.printButton.ForeColor = System.Drawing.Color.Black;
            this.printButton.HasError = false;
            this.printButton.Name = "printButton";
            this.printButton.Offline = false;
            this.printButton.ToolTip = "";
            this.printButton.UseVisualStyleBackColor = false;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // pdaNewScanPlot
            // 
            resources.ApplyResources(this.pdaNewScanPlot, "pdaNewScanPlot");
            this.pdaNewScanPlot.EnableUpdates = true;
            this.pdaNewScanPlot.GridLinesPerMinorTick = false;
            this.pdaNewScanPlot.GridLineStyle = "None";
            this.pdaNewScanPlot.HoverTimePause = 5000;
            this.pdaNewScanPlot.HoverTimeStart = 1500;
            this.pdaNewScanPlot.InitialXml = null;
            this.pdaNewScanPlot.InWindowForm = false;
            this.pdaNewScanPlot.Name = "pdaNewScanPlot";
            this.pdaNewScanPlot.PenDataLine1 = System.Drawing.Color.Blue;
            this.pdaNewScanPlot.PenDataLine10 = System.Drawing.Color.Blue;
            this.pdaNewScanPlot.PenDataLine2 = System.Drawing.Color.Blue;
            this.pdaNewScanPlot.PenDataLine3 = System.Drawing.Color.Blue;
            this.pdaNewScanPlot.PenDataLine4 = System.Drawing.Color.Blue;
            this.pdaNewScanPlot.PenDataLine5 = System.Drawing.Color.Blue;
            this.pdaNewScanPlot.PenDataLine6 = System.Drawing.Color.Blue;
            this.pdaNewScanPlot.PenDataLine7 = System.Drawing.Color.Blue;
            this.pdaNewScanPlot.PenDataLine8 = System.Drawing.Color.Blue;
            this.pdaNewScanPlot.PenDataLine9 = System.Drawing.Color.Blue;
            this.pdaNewScanPlot.PlotId = null;
            this.pdaNewScanPlot.PlotImagePath = null;
            this.pdaNewScanPlot.PlotLabel = "";
            this.pdaNewScanPlot.PropPage = null;
            this.pdaNewScanPlot.SelectedGrobId = "";
            this.pdaNewScanPlot.SessionId = null;
            this.pdaNewScanPlot.StoreDrawDefInIso = true;
            this.pdaNewScanPlot.UseScrollBars = false;
            this.pdaNewScanPlot.VisibleChromatogramsXml = "";
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.WhiteLight;
            this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.Control;
            this.helpButton.Exclusive = false;
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click_1);
            // 
            // PDANewScan
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.CancelButton = this.PDANewScanScreenCloseButton;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.resultsPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "PDANewScan";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.PDANewScan_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PDANewScanScreenCloseButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PDANewScanScreenStartScanButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).EndInit();
            this.consolePanel1.ResumeLayout(false);
            this.consolePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scanRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endWavelen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startWavelen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zeroScanRadio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleScanRadio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).EndInit();
            this.resultsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.peakList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region "Protected Methods"
        /// <summary>
        /// Empties the peak list and clears the plot series whose id is SCANGROB.
        /// </summary>
        protected override void ClearResults()
        {
            this.peakList.Items.Clear();
            this.pdaNewScanPlot.ClearData(this.SCANGROB);
        }

        /// <summary>
        /// For a sample scan the results XML comes from the instrument. Otherwise the zero scan is
        /// marked complete, which unlocks sample scans, and an empty string is returned. The XML
        /// flag is true in both cases.
        /// </summary>
        protected override void GetResults(out string resultsXml, out bool xmlResults)
        {
            if (currentFunctionName == SAMPLESCAN)
            {
                iRemotePDA.GetSampleScanResults(out resultsXml);
            }
            else
            {
                zeroScanCompleted = true;
                resultsXml = "";
            }
            xmlResults = true;
        }

        /// <summary>
        /// Returns false without touching the instrument when the range or the zero-scan
        /// precondition fails. Otherwise it returns what the remote call reports.
        /// </summary>
        protected override bool Start()
        {
            printButton.Enabled = false;

            // Invariant culture makes "190.5" parse the same in every locale. Text that is not a
            // number makes Convert.ToSingle throw.
            float startNm = Convert.ToSingle(this.startWavelen.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
            float endNm = Convert.ToSingle(this.endWavelen.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
            float scanRate = Convert.ToSingle(this.scanRate.Text, System.Globalization.NumberFormatInfo.InvariantInfo);

            // An empty or inverted range is rejected. For example, start 600 and end 600 fails,
            // while 190 to 600 passes.
            if (endNm <= startNm)
            {
                MessageBox.Show(Resources.GetString("PDANewScan_StartEndWavelength"), Resources.GetString("State_Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // Runs before AddGrob on every start, and both scan branches use it.
            pdaNewScanPlot.InitializePlot();

            if (zeroScanRadio.Checked)
            {
                // The flag is cleared and the parameters are recorded before the call. A zero scan
                // that never reaches GetResults therefore leaves sample scans blocked.
                zeroScanCompleted = false;
                lastStartNm = startNm;
                lastEndNm = endNm;
                lastScnRate = scanRate;

                // FunctionName and FunctionNameToLog are base-dialog properties, while
                // currentFunctionName is the value this class branches on.
                FunctionNameToLog = ZEROSCAN;
                FunctionName = ZEROSCAN;
                currentFunctionName = ZEROSCAN;
                pdaNewScanPlot.AddGrob(ZEROSCAN, ZEROSCAN, Resources.GetString("PDANewScan_Energy"), startNm, endNm);
                return iRemotePDA.PerformZeroScan(startNm, endNm, scanRate);
            }
            else
            {
                // Example: a zero scan runs at 190 to 600 nm at 100. If the end is then 500, the
                // end values differ and the sample scan is refused. The same happens if that zero
                // scan never completed.
                if ((lastStartNm != startNm) || (lastEndNm != endNm) || (lastScnRate != scanRate) || (zeroScanCompleted == false))
                {
                    string errmsg = Resources.GetString("PDANewScan_ZeroScanMessage");
                    AcquityMessageBox.Show(1, errmsg, Resources.GetString("PDANewScan_ParameterError"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error);
                    return false;
                }
                else
                {
                    // The sample series gets an absorbance axis label, while the zero series uses
                    // energy.
                    FunctionNameToLog = SAMPLESCAN;
                    FunctionName = SAMPLESCAN;
                    currentFunctionName = SAMPLESCAN;
                    pdaNewScanPlot.AddGrob(SAMPLESCAN, SAMPLESCAN, Resources.GetString("PDANewScan_Absorbance"), startNm, endNm);
                    return iRemotePDA.PerformSampleScan(startNm, endNm, scanRate);
                }
            }
        }

        /// <summary>
        /// An abort is handled only by resetting the PDA.
        /// </summary>
        protected override void InstrumentAbort()
        {
            iRemotePDA.ResetPDA();
        }

        /// <summary>
        /// Reads NumberOfPeaks and then PeakNWavelen and PeakNAbsorb for N up to 4, one row per
        /// peak. Peaks past four are ignored. A missing element makes the XmlNode indexer return
        /// null, so InnerText throws.
        /// </summary>
        protected override void DisplayResults(XmlNode resultsRoot)
        {
            string fontName = Resources.GetString("Scan_PrintFontName");
            float fontSize = ConsoleFontDef.GetFontSize(Resources.GetString("Scan_PrintFontSize"));
            FontStyle fontStyle = ConsoleFontDef.GetFontStyle(Resources.GetString("Scan_PrintFontStyle"));
            // The font settings come from resources, and each row below builds its own Font from
            // the same three values.
            Font myFont = new Font(fontName, fontSize, fontStyle);

            // Save result as xml
            xmlResult = resultsRoot.OuterXml;
            int numberOfPeaks = Convert.ToInt32(resultsRoot["NumberOfPeaks"].InnerText);

            // The thresholds are cumulative. For example, NumberOfPeaks 2 passes the first two
            // tests and adds rows for peaks 1 and 2 only.
            if (numberOfPeaks > 0)
            {
                ListViewItem item1 = new ListViewItem(new string[] { resultsRoot["Peak1Wavelen"].InnerText, resultsRoot["Peak1Absorb"].InnerText }, -1,
                    System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new Font(fontName, fontSize, fontStyle, GraphicsUnit.Point, ((byte)(0))));
                this.peakList.Items.Add(item1);
            }

            if (numberOfPeaks > 1)
            {
                ListViewItem item2 = new ListViewItem(new string[] { resultsRoot["Peak2Wavelen"].InnerText, resultsRoot["Peak2Absorb"].InnerText }, -1,
                    System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new Font(fontName, fontSize, fontStyle, GraphicsUnit.Point, ((byte)(0))));
                this.peakList.Items.Add(item2);
            }

            if (numberOfPeaks > 2)
            {
                ListViewItem item3 = new ListViewItem(new string[] { resultsRoot["Peak3Wavelen"].InnerText, resultsRoot["Peak3Absorb"].InnerText }, -1,
                    System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new Font(fontName, fontSize, fontStyle, GraphicsUnit.Point, ((byte)(0))));
                this.peakList.Items.Add(item3);
            }

            if (numberOfPeaks > 3)
            {
                ListViewItem item4 = new ListViewItem(new string[] { resultsRoot["Peak4Wavelen"].InnerText, resultsRoot["Peak4Absorb"].InnerText }, -1,
                    System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font(fontName, fontSize, fontStyle, GraphicsUnit.Point, ((byte)(0))));
                this.peakList.Items.Add(item4);
            }

            // Start disables printing and only this method enables it, so xmlResult is set
            // whenever the print button is usable.
            printButton.Enabled = true;
        }

        /// <summary>
        /// The queue always starts with the status XML. The x and y arrays follow, in that order,
        /// only when GetScanData returns true.
        /// </summary>
        protected override Queue GetStatusAndData()
        {
            Queue queue = new Queue();

            queue.Enqueue(PDAGlobals.Compat(iRemotePDA.Name).PDAStatusXml);

            float[] xPlotdata;
            float[] yPlotdata;

            if (iRemotePDA.GetScanData(out xPlotdata, out yPlotdata))
            {

                queue.Enqueue(xPlotdata);
                queue.Enqueue(yPlotdata);
            }
            return queue;
        }

        /// <summary>
        /// The casts require the next two entries to be float arrays, x first and then y, as
        /// GetStatusAndData enqueued them after the status XML.
        /// </summary>
        protected override void AdditionalUpdateWithResidualQueue(Queue queue)
        {
            float[] xPlotdata = (float[])queue.Dequeue();
            float[] yPlotdata = (float[])queue.Dequeue();
            // Any function name other than the sample scan, including null, sends the data to the
            // zero-scan series.
            if (currentFunctionName == SAMPLESCAN)
                pdaNewScanPlot.AppendPlotdata(SAMPLESCAN, xPlotdata, yPlotdata);
            else
                pdaNewScanPlot.AppendPlotdata(ZEROSCAN, xPlotdata, yPlotdata);
        }

        /// <summary>
        /// The scan-type radios are locked for every run. The parameter boxes are locked here only
        /// for a zero scan, because choosing the sample scan already disabled them.
        /// </summary>
        protected override void OnDiagStarted()
        {
            this.zeroScanRadio.Enabled = false;
            this.sampleScanRadio.Enabled = false;

            if (currentFunctionName == ZEROSCAN)
            {
                this.startWavelen.Enabled = false;
                this.endWavelen.Enabled = false;
                this.scanRate.Enabled = false;
            }
        }


        /// <summary>
        /// The parameter boxes are re-enabled only after a zero scan, so in sample mode they keep
        /// the zero scan's values.
        /// </summary>
        protected override void OnDiagStopped()
        {
            this.zeroScanRadio.Enabled = true;
            this.sampleScanRadio.Enabled = true;

            if (currentFunctionName == ZEROSCAN)
            {
                this.startWavelen.Enabled = true;
                this.endWavelen.Enabled = true;
                this.scanRate.Enabled = true;
            }
        }


        /// <summary>
        /// Expands the results area automatically when results arrive while it is collapsed.
        /// </summary>
        protected override void OnDiagResultsAvailable()
        {
            if (!bShowResults)
                resultsButton_Click1(this, new EventArgs());
        }
        #endregion

        #region Screen Handlers
        /// <summary>
        /// Toggles the results area. Expanding doubles the collapsed height, for example 300 to
        /// 600, keeps the width as the minimum and sets the maximum to an empty size, which removes
        /// the limit. Collapsing pins both limits back to the collapsed size.
        /// </summary>
        private void resultsButton_Click1(object sender, System.EventArgs e)
        {
            bShowResults = !bShowResults;
            if (bShowResults)
            {
                heightShowResults = 2 * heightHideResults;
                Height = heightShowResults;
                resultsButton.Text = Resources.GetString("CollapseResults");
                this.MinimumSize = new Size(widthHideResults, heightShowResults);
                this.MaximumSize = new Size(0, 0);
            }
            else
            {
                Height = heightHideResults;
                resultsButton.Text = Resources.GetString("ExpandResults");
                this.MinimumSize = new Size(widthHideResults, heightHideResults);
                this.MaximumSize = new Size(widthHideResults, heightHideResults);
            }
        }


        private void printButton_Click(object sender, System.EventArgs e)
        {
            string title;

            // The title follows the radio state at print time, not currentFunctionName.
            if (zeroScanRadio.Checked)
            {
                title = ZEROSCAN;
            }
            else
            {
                title = SAMPLESCAN;
            }

            // The range printed is the boxes' current text, parsed with the invariant culture as
            // in Start.
            float startNm = Convert.ToSingle(this.startWavelen.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
            float endNm = Convert.ToSingle(this.endWavelen.Text, System.Globalization.NumberFormatInfo.InvariantInfo);
            float scanRate = Convert.ToSingle(this.scanRate.Text, System.Globalization.NumberFormatInfo.InvariantInfo);

            // create print document
            AcquityPrintDocument pd = new AcquityPrintDocument(title);
            string header = this.GetPrintHeader();
            pd.AddText(header);

            StringBuilder sb1 = new StringBuilder();
            // Both resource strings are composite format strings: the title takes the scan name,
            // and the range takes start, end and rate.
            sb1.AppendFormat(Resources.GetString("PDA_Title"), title);
            sb1.AppendFormat(Resources.GetString("PDANewScan_Range"), startNm, endNm, scanRate);
            pd.AddText(sb1.ToString());

            string results = XmlResults(this.xmlResult);
            pd.AddText(results);

            // Add a line feed here to separate the chromatogram from the
            // text above
            pd.AddText("\r\n");

            // add chromatogram
            Bitmap chromImage = this.pdaNewScanPlot.GetImage();
            if (chromImage != null)
                pd.AddImage(chromImage, true);

            // Landscape is set before the print dialog opens, so the dialog shows it as the
            // default.
            pd.DefaultPageSettings.Landscape = true;

            // select printer
            PrintDialog pdlg = new PrintDialog();
            pdlg.Document = pd;

            DialogResult dr = pdlg.ShowDialog();
            // Nothing is printed unless the user confirms the dialog.
            if (dr == DialogResult.OK)
            {
                // print
                pd.PrinterSettings = pdlg.PrinterSettings;
                pd.Print();
            }
        }

        /// <summary>
        /// Turns the results XML into peak text using the same element names and the same
        /// one-to-four peak rule as DisplayResults. Loading with a null resolver resolves no
        /// external entities. Malformed or empty input makes LoadXml throw.
        /// </summary>
        private static string XmlResults(string xmlIn)
        {
            StringBuilder outStream = new StringBuilder();

            XmlDocument resultsDoc = new XmlDocument();
            resultsDoc.XmlResolver = null;
            resultsDoc.LoadXml(xmlIn);

            XmlNode resultsRoot = resultsDoc.DocumentElement;
            int iNumPeaks = Convert.ToInt32(resultsRoot["NumberOfPeaks"].InnerText);

            if (iNumPeaks > 0)
            {
                outStream.AppendFormat(Resources.GetString("PDANewScan_Peak"), 1);
                outStream.AppendFormat(Resources.GetString("PDANewScan_Wavelength"), resultsRoot["Peak1Wavelen"].InnerText, resultsRoot["Peak1Absorb"].InnerText);
            }
            if (iNumPeaks > 1)
            {
                outStream.AppendFormat(Resources.GetString("PDANewScan_Peak"), 2);
                outStream.AppendFormat(Resources.GetString("PDANewScan_Wavelength"), resultsRoot["Peak2Wavelen"].InnerText, resultsRoot["Peak2Absorb"].InnerText);
            }
            if (iNumPeaks > 2)
            {
                outStream.AppendFormat(Resources.GetString("PDANewScan_Peak"), 3);
                outStream.AppendFormat(Resources.GetString("PDANewScan_Wavelength"), resultsRoot["Peak3Wavelen"].InnerText, resultsRoot["Peak3Absorb"].InnerText);
            }
            if (iNumPeaks > 3)
            {
                outStream.AppendFormat(Resources.GetString("PDANewScan_Peak"), 4);
                outStream.AppendFormat(Resources.GetString("PDANewScan_Wavelength"), resultsRoot["Peak4Wavelen"].InnerText, resultsRoot["Peak4Absorb"].InnerText);
            }
            return outStream.ToString();
        }

        /// <summary>
        /// Prefixes the title to the peak text. Any exception is logged, and the input XML is
        /// returned unchanged instead.
        /// </summary>
        public static string XmlToText(string xmlIn)
        {
            try
            {
                StringBuilder outStream = new StringBuilder();
                outStream.Append(Resources.GetString("PDANewScan_Title"));
                outStream.Append(XmlResults(xmlIn));

                return outStream.ToString();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
            return xmlIn;
        }

        /// <summary>
        /// Wired to Load but empty.
        /// </summary>
        private void PDANewScan_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sample Scan radio button handler
        /// </summary>
        private void sampleScanRadio_CheckedChanged(object sender, EventArgs e)
        {
            // Ignores the new Checked state and always disables the boxes. This keeps the values
            // equal to the zero scan's, which Start requires for a sample scan.
            this.startWavelen.Enabled = false;
            this.endWavelen.Enabled = false;
            this.scanRate.Enabled = false;
        }

        /// <summary>
        /// Zero Scan radio button handler
        /// </summary>
        private void zeroScanRadio_CheckedChanged(object sender, EventArgs e)
        {
            // Ignores the new Checked state and always re-enables the parameter boxes.
            this.startWavelen.Enabled = true;
            this.endWavelen.Enabled = true;
            this.scanRate.Enabled = true;
        }

        /// <summary>
        /// Results panel resize handler
        /// </summary>
        private void resultsPanel_Resize(object sender, System.EventArgs e)
        {
            // The list takes 90% of the panel height below its top. For example, a panel of 300
            // with the list at 40 gives 9 * 260 / 10 = 234, using integer division.
            this.peakList.Height = 9 * (this.resultsPanel.Height - this.peakList.Top) / 10;
        }

        /// <summary>
        /// Results panel mouse-down handler
        /// </summary>
        private void resultsPanel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Forwards the click to the plot first. A right click then opens the plot's context
            // menu at the click point within the results panel.
            this.pdaNewScanPlot.OnMouseDown(sender, e);

            if (e.Button == MouseButtons.Right)
            {
                pdaNewScanPlot.ContextMenu.Show(resultsPanel, e.Location);
            }
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            // Shows the context help through F1HelpFilter.
            F1HelpFilter.ShowContextHelp();
        }

        private void helpButton_Click_1(object sender, EventArgs e)
        {
            // This is the handler attached to helpButton.Click, and it shows the same context
            // help.
            F1HelpFilter.ShowContextHelp();
        }
        #endregion
    }
}
