/*
 * Runs wavelength scans on a TUV instrument through IRemoteTUV from a diagnostic dialog, and shows
 * the energy or absorbance trace and up to four peaks. A zero scan must finish before a sample
 * scan may run, and the sample scan must use the same start, end and rate. The dialog overrides
 * its base class's hooks: Start picks and launches the scan, GetStatusAndData and
 * AdditionalUpdateWithResidualQueue pass status and plot points through a queue, and GetResults
 * and DisplayResults fill the peak list. Shared state (currentFunctionName, the last zero-scan
 * parameters, zeroScanCompleted, xmlResult) links these hooks with printing and the results
 * panel's expand/collapse sizing.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using System.Runtime.InteropServices;
using System.Globalization;
using ElveZa.TalriLia;
using ElveZa.Remote;
using static ElveZa.Utilities;

namespace ElveZa
{
	/// <summary>
	/// Summary description for TUVNewScan.
	/// </summary>
	[ComVisible(false)]
	public class TUVNewScan : ElveZa.DiagDialogBaseClass
	{
		/// <summary>
		/// These localized strings serve both as the base class function names and as the plot
		/// series ids, and currentFunctionName is compared against them.
		/// </summary>
		private string ZEROSCAN = Resources.GetString("TUVNewScan_ZeroScan");
		private string SAMPLESCAN = Resources.GetString("TUVNewScan_SampleScan");
		private string SCANGROB = Resources.GetString("TUVNewScan_ScanGrob");
		/// <summary>
		/// The iRemote constructor overwrites this with the form height minus the results panel
		/// height. ResultsHeight is the fixed expanded height.
		/// </summary>
		public int NoResultsHeight = 261;
		public const int ResultsHeight = 600;
		/// <summary>
		/// The form width taken at construction, reused as the fixed width whenever the results are
		/// collapsed or expanded.
		/// </summary>
		private int widthHideResults = 0;
		/// <summary>
		/// Set only in GetResults when a non-sample scan ends and cleared when a zero scan starts.
		/// A sample scan is refused while it is false.
		/// </summary>
		private bool zeroScanCompleted = false;
		private string currentFunctionName;
		/// <summary>
		/// Parameters of the last zero scan started, with -1 meaning none yet. Start compares the
		/// current inputs to these exactly.
		/// </summary>
		private float lastStartNm = -1;
		private float lastEndNm = -1;
		private float lastScnRate = -1;
		private ElveZa.Remote.IRemoteTUV iRemoteTUV = null;
		/// <summary>
		/// OuterXml of the last displayed results, parsed again by XmlResults when printing.
		/// </summary>
		private string xmlResult;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Splitter splitter1;
		private ElveZa.ConsoleLabel functionState;
		private ElveZa.ConsolePanel consolePanel1;
		private ElveZa.ConsoleLabel consoleLabel8;
		private ElveZa.ConsoleLabel consoleLabel7;
		private ElveZa.ConsoleTextBox scanRate;
		private ElveZa.ConsoleLabel consoleLabel6;
		private ElveZa.ConsoleTextBox endWavelen;
		private ElveZa.ConsoleTextBox startWavelen;
		private ElveZa.ConsoleLabel consoleLabel4;
		private ElveZa.ConsoleLabel consoleLabel3;
		private ElveZa.ConsoleLabel consoleLabel2;
		private ElveZa.ConsoleRadioButton zeroScanRadio;
		private ElveZa.ConsoleRadioButton sampleScanRadio;
		private ElveZa.ConsoleLabel consoleLabel10;
		private ElveZa.ConsoleButton resultsButton;
		private ElveZa.ConsoleButton TUVNewScanScreenCloseButton;
		private ElveZa.ConsoleButton TUVNewScanScreenStartScanButton;
		private Talrelor.Controls.CounterControl runtimeCounter;
		private ElveZa.ConsoleLabel label15;
		private System.Windows.Forms.Panel resultsPanel;
		private ElveZa.ScanPlot tuvNewScanPlot;
		private ElveZa.ConsoleLabel consoleLabel5;
		private ElveZa.ConsoleLabel consoleLabel1;
		private ElveZa.ConsoleListView peakList;
		private ElveZa.ConsoleButton printButton;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private string filename;
		private string keyword;
		private string chmfilename;
		private ElveZa.ConsoleButton helpButton;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the controls only, so iRemoteTUV stays null and no sizing or plot setup is done.
		/// </summary>
		public TUVNewScan()
		{
			// Exceptions are logged and swallowed, so the form is still created even if control
			// setup fails partway.
			try
			{
				InitializeComponent();
			}
			catch (Exception exc)
			{
				TraceLog.WriteException( exc );
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="iRemote">Instance of IRemote for TUV</param>
		public TUVNewScan(IRemoteTUV iRemote)
		{
			try
			{
				InitializeComponent();
			
				// Sets the collapsed size. For example, a 600-high form with a 339-high results
				// panel gives NoResultsHeight 261. Equal minimum and maximum sizes lock the form
				// until resultsButton expands it.
				widthHideResults = this.Size.Width;
				NoResultsHeight = this.Size.Height - resultsPanel.Size.Height;
				this.MinimumSize = new Size(this.Width, NoResultsHeight);
				this.MaximumSize = new Size(this.Width, NoResultsHeight);
			
				iRemoteTUV = iRemote;
			
				ConsoleStyles.ChangeBackground( this, BackgroundStyleType.DialogBackStyle );
				ConsoleStyles.ChangeBackground( runtimeCounter, BackgroundStyleType.DialogBackStyle );
				ConsoleStyles.ChangeBackground( resultsPanel, BackgroundStyleType.ConsoleBackStyle );
			
				base.StartStopButton = TUVNewScanScreenStartScanButton;
				base.CloseButton = TUVNewScanScreenCloseButton;
				base.FunctionStateLabel = functionState;
				base.RuntimeCounter = runtimeCounter;
				base.BottomControl = resultsPanel;
			
				// Only the instrument name read is guarded. Later members call iRemoteTUV without
				// a null check.
				if (iRemoteTUV != null)
				{
					InstrIdentifier = iRemoteTUV.TuvName;
				}
                
				tuvNewScanPlot.InitializePlot();
				// Applied after InitializePlot, overriding the blue pen set in
				// InitializeComponent.
				tuvNewScanPlot.PenDataLine1 = Color.Black;
			}
			catch (Exception exc)
			{
				TraceLog.WriteException( exc );
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates every control from the form's resources while layout is suspended, and wires the
		/// click, radio, mouse and activation handlers. Both wavelength boxes accept 190–700
		/// (defaults 190 and 600), and the scan rate accepts 30–1000 (default 100).
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TUVNewScan));
			this.panel1 = new System.Windows.Forms.Panel();
			this.helpButton = new ElveZa.ConsoleButton();
			this.resultsButton = new ElveZa.ConsoleButton();
			this.TUVNewScanScreenCloseButton = new ElveZa.ConsoleButton();
			this.TUVNewScanScreenStartScanButton = new ElveZa.ConsoleButton();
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
			this.tuvNewScanPlot = new ElveZa.ScanPlot();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.resultsButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TUVNewScanScreenCloseButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TUVNewScanScreenStartScanButton)).BeginInit();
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
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.helpButton);
			this.panel1.Controls.Add(this.resultsButton);
			this.panel1.Controls.Add(this.TUVNewScanScreenCloseButton);
			this.panel1.Controls.Add(this.TUVNewScanScreenStartScanButton);
			this.panel1.Controls.Add(this.runtimeCounter);
			this.panel1.Controls.Add(this.label15);
			this.panel1.Controls.Add(this.consolePanel1);
			this.panel1.Controls.Add(this.functionState);
			this.panel1.Controls.Add(this.splitter1);
			this.panel1.Name = "panel1";
			// 
			// helpButton
			// 
			resources.ApplyResources(this.helpButton, "helpButton");
			this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
			this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
			this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
			this.helpButton.Exclusive = false;
			this.helpButton.ForeColor = System.Drawing.Color.Black;
			this.helpButton.HasError = false;
			this.helpButton.Name = "helpButton";
			this.helpButton.Offline = false;
			this.helpButton.ToolTip = "";
			this.helpButton.UseVisualStyleBackColor = false;
			this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
			this.helpButton.Visible = false;
			// 
			// resultsButton
			// 
			resources.ApplyResources(this.resultsButton, "resultsButton");
			this.resultsButton.BackColor = System.Drawing.Color.GreenYellow;
			this.resultsButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
			this.resultsButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
			this.resultsButton.Exclusive = false;
			this.resultsButton.ForeColor = System.Drawing.Color.Black;
			this.resultsButton.HasError = false;
			this.resultsButton.Name = "resultsButton";
			this.resultsButton.Offline = false;
			this.resultsButton.ToolTip = "";
			this.resultsButton.UseVisualStyleBackColor = false;
			this.resultsButton.Click += new System.EventHandler(this.resultsButton_Click1);
			// 
			// TUVNewScanScreenCloseButton
			// 
			resources.ApplyResources(this.TUVNewScanScreenCloseButton, "TUVNewScanScreenCloseButton");
			this.TUVNewScanScreenCloseButton.BackColor = System.Drawing.Color.GreenYellow;
			this.TUVNewScanScreenCloseButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
			this.TUVNewScanScreenCloseButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
			this.TUVNewScanScreenCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.TUVNewScanScreenCloseButton.Exclusive = false;
			this.TUVNewScanScreenCloseButton.ForeColor = System.Drawing.Color.Black;
			this.TUVNewScanScreenCloseButton.HasError = false;
			this.TUVNewScanScreenCloseButton.Name = "TUVNewScanScreenCloseButton";
			this.TUVNewScanScreenCloseButton.Offline = false;
			this.TUVNewScanScreenCloseButton.ToolTip = "";
			this.TUVNewScanScreenCloseButton.UseVisualStyleBackColor = false;
			// 
			// TUVNewScanScreenStartScanButton
			// 
			resources.ApplyResources(this.TUVNewScanScreenStartScanButton, "TUVNewScanScreenStartScanButton");
			this.TUVNewScanScreenStartScanButton.BackColor = System.Drawing.Color.GreenYellow;
			this.TUVNewScanScreenStartScanButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
			this.TUVNewScanScreenStartScanButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
			this.TUVNewScanScreenStartScanButton.Exclusive = false;
			this.TUVNewScanScreenStartScanButton.ForeColor = System.Drawing.Color.Black;
			this.TUVNewScanScreenStartScanButton.HasError = false;
			this.TUVNewScanScreenStartScanButton.Name = "TUVNewScanScreenStartScanButton";
			this.TUVNewScanScreenStartScanButton.Offline = false;
			this.TUVNewScanScreenStartScanButton.ToolTip = "";
			this.TUVNewScanScreenStartScanButton.UseVisualStyleBackColor = false;
			// 
			// runtimeCounter
			// 
			resources.ApplyResources(this.runtimeCounter, "runtimeCounter");
			this.runtimeCounter.AboveSetPointFillColor = System.Drawing.Color.Green;
			this.runtimeCounter.AboveWarningPointFillColor = System.Drawing.Color.Green;
			this.runtimeCounter.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.runtimeCounter.BackFillColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.runtimeCounter.BelowSetFillColor = System.Drawing.Color.Green;
			this.runtimeCounter.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleBackStyle;
			this.runtimeCounter.ConsoleFontStyle = ElveZa.FontStyleType.Counter;
			this.runtimeCounter.CounterHeight = 18;
			this.runtimeCounter.CounterY = 1;
			this.runtimeCounter.DecimalPlaces = 1;
			this.runtimeCounter.EnableThumbDragging = true;
			this.runtimeCounter.EnableWarningPoint = false;
			this.runtimeCounter.Exclusive = false;
			this.runtimeCounter.ForeColor = System.Drawing.Color.Navy;
			this.runtimeCounter.IsWaste = false;
			this.runtimeCounter.Maximum = 100;
			this.runtimeCounter.Minimum = 0;
			this.runtimeCounter.Name = "runtimeCounter";
			this.runtimeCounter.Offline = false;
			this.runtimeCounter.SetPoint = 100;
			this.runtimeCounter.SetWarningPointColor = System.Drawing.Color.Green;
			this.runtimeCounter.ShowExtents = true;
			this.runtimeCounter.ShowMaximum = true;
			this.runtimeCounter.ShowMinimum = true;
			this.runtimeCounter.ShowSetPointLine = true;
			this.runtimeCounter.ShowTickMarks = false;
			this.runtimeCounter.ShowWarningPointLine = false;
			this.runtimeCounter.Unbounded = true;
			this.runtimeCounter.Value = 0;
			this.runtimeCounter.WarningPoint = 90;
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.label15.ConsoleBackStyle = ElveZa.BackgroundStyleType.DialogBackStyle;
			this.label15.ConsoleFontStyle = ElveZa.FontStyleType.RemainingtimeUnit;
			this.label15.DecimalPlaces = -1;
			this.label15.Exclusive = false;
			this.label15.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.label15.Name = "label15";
			this.label15.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.EUS;
			this.label15.Offline = false;
			this.label15.WordWrap = false;
			// 
			// consolePanel1
			// 
			resources.ApplyResources(this.consolePanel1, "consolePanel1");
			this.consolePanel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consolePanel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleBackStyle;
			this.consolePanel1.ConsoleFontStyle = ElveZa.FontStyleType.Other;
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
			this.consolePanel1.ForeColor = System.Drawing.Color.Red;
			this.consolePanel1.Name = "consolePanel1";
			this.consolePanel1.Offline = false;
			this.consolePanel1.RoundedCorners = true;
			// 
			// consoleLabel8
			// 
			resources.ApplyResources(this.consoleLabel8, "consoleLabel8");
			this.consoleLabel8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel8.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleBackStyle;
			this.consoleLabel8.ConsoleFontStyle = ElveZa.FontStyleType.RemainingtimeUnitLarge;
			this.consoleLabel8.DecimalPlaces = -1;
			this.consoleLabel8.Exclusive = false;
			this.consoleLabel8.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.consoleLabel8.Name = "consoleLabel8";
			this.consoleLabel8.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.EUS;
			this.consoleLabel8.Offline = false;
			this.consoleLabel8.WordWrap = false;
			// 
			// consoleLabel7
			// 
			resources.ApplyResources(this.consoleLabel7, "consoleLabel7");
			this.consoleLabel7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel7.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleBackStyle;
			this.consoleLabel7.ConsoleFontStyle = ElveZa.FontStyleType.RemainingtimeLarge;
			this.consoleLabel7.DecimalPlaces = -1;
			this.consoleLabel7.Exclusive = false;
			this.consoleLabel7.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.consoleLabel7.Name = "consoleLabel7";
			this.consoleLabel7.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.EUS;
			this.consoleLabel7.Offline = false;
			this.consoleLabel7.WordWrap = false;
			// 
			// scanRate
			// 
			resources.ApplyResources(this.scanRate, "scanRate");
			this.scanRate.BackColor = System.Drawing.Color.White;
			this.scanRate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.scanRate.ConsoleBackStyle = ElveZa.BackgroundStyleType.Editable;
			this.scanRate.ConsoleFontStyle = ElveZa.FontStyleType.RuntimeEntry;
			this.scanRate.DecimalPlaces = 0;
			this.scanRate.Exclusive = false;
			this.scanRate.ForeColor = System.Drawing.Color.Navy;
			this.scanRate.HasError = false;
			this.scanRate.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Default;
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
			resources.ApplyResources(this.consoleLabel6, "consoleLabel6");
			this.consoleLabel6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel6.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleBackStyle;
			this.consoleLabel6.ConsoleFontStyle = ElveZa.FontStyleType.RemainingtimeUnitLarge;
			this.consoleLabel6.DecimalPlaces = -1;
			this.consoleLabel6.Exclusive = false;
			this.consoleLabel6.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.consoleLabel6.Name = "consoleLabel6";
			this.consoleLabel6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.EUS;
			this.consoleLabel6.Offline = false;
			this.consoleLabel6.WordWrap = false;
			// 
			// endWavelen
			// 
			resources.ApplyResources(this.endWavelen, "endWavelen");
			this.endWavelen.BackColor = System.Drawing.Color.White;
			this.endWavelen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.endWavelen.ConsoleBackStyle = ElveZa.BackgroundStyleType.Editable;
			this.endWavelen.ConsoleFontStyle = ElveZa.FontStyleType.RuntimeEntry;
			this.endWavelen.DecimalPlaces = 0;
			this.endWavelen.Exclusive = false;
			this.endWavelen.ForeColor = System.Drawing.Color.Navy;
			this.endWavelen.HasError = false;
			this.endWavelen.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Default;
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
			resources.ApplyResources(this.startWavelen, "startWavelen");
			this.startWavelen.BackColor = System.Drawing.Color.White;
			this.startWavelen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.startWavelen.ConsoleBackStyle = ElveZa.BackgroundStyleType.Editable;
			this.startWavelen.ConsoleFontStyle = ElveZa.FontStyleType.RuntimeEntry;
			this.startWavelen.DecimalPlaces = 0;
			this.startWavelen.Exclusive = false;
			this.startWavelen.ForeColor = System.Drawing.Color.Navy;
			this.startWavelen.HasError = false;
			this.startWavelen.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Default;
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
			resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
			this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleBackStyle;
			this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.RemainingtimeUnitLarge;
			this.consoleLabel4.DecimalPlaces = -1;
			this.consoleLabel4.Exclusive = false;
			this.consoleLabel4.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.consoleLabel4.Name = "consoleLabel4";
			this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.EUS;
			this.consoleLabel4.Offline = false;
			this.consoleLabel4.WordWrap = false;
			// 
			// consoleLabel3
			// 
			resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
			this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleBackStyle;
			this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.RemainingtimeUnitLarge;
			this.consoleLabel3.DecimalPlaces = -1;
			this.consoleLabel3.Exclusive = false;
			this.consoleLabel3.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.consoleLabel3.Name = "consoleLabel3";
			this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.EUS;
			this.consoleLabel3.Offline = false;
			this.consoleLabel3.WordWrap = false;
			// 
			// consoleLabel2
			// 
			resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
			this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleBackStyle;
			this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.RemainingtimeLarge;
			this.consoleLabel2.DecimalPlaces = -1;
			this.consoleLabel2.Exclusive = false;
			this.consoleLabel2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.consoleLabel2.Name = "consoleLabel2";
			this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.EUS;
			this.consoleLabel2.Offline = false;
			this.consoleLabel2.WordWrap = false;
			// 
			// zeroScanRadio
			// 
			resources.ApplyResources(this.zeroScanRadio, "zeroScanRadio");
			this.zeroScanRadio.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.zeroScanRadio.Checked = true;
			this.zeroScanRadio.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleBackStyle;
			this.zeroScanRadio.ConsoleFontStyle = ElveZa.FontStyleType.RuntimeEntry;
			this.zeroScanRadio.Exclusive = false;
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
			resources.ApplyResources(this.sampleScanRadio, "sampleScanRadio");
			this.sampleScanRadio.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.sampleScanRadio.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleBackStyle;
			this.sampleScanRadio.ConsoleFontStyle = ElveZa.FontStyleType.RuntimeEntry;
			this.sampleScanRadio.Exclusive = false;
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
			resources.ApplyResources(this.consoleLabel10, "consoleLabel10");
			this.consoleLabel10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel10.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleBackStyle;
			this.consoleLabel10.ConsoleFontStyle = ElveZa.FontStyleType.RemainingtimeUnit;
			this.consoleLabel10.DecimalPlaces = -1;
			this.consoleLabel10.Exclusive = false;
			this.consoleLabel10.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.consoleLabel10.Name = "consoleLabel10";
			this.consoleLabel10.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.EUS;
			this.consoleLabel10.Offline = false;
			this.consoleLabel10.WordWrap = false;
			// 
			// functionState
			// 
			resources.ApplyResources(this.functionState, "functionState");
			this.functionState.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.functionState.ConsoleBackStyle = ElveZa.BackgroundStyleType.DialogBackStyle;
			this.functionState.ConsoleFontStyle = ElveZa.FontStyleType.FunctionState;
			this.functionState.DecimalPlaces = -1;
			this.functionState.Exclusive = false;
			this.functionState.ForeColor = System.Drawing.Color.Navy;
			this.functionState.Name = "functionState";
			this.functionState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.EUS;
			this.functionState.Offline = false;
			this.functionState.WordWrap = false;
			// 
			// splitter1
			// 
			resources.ApplyResources(this.splitter1, "splitter1");
			this.splitter1.Cursor = System.Windows.Forms.Cursors.Default;
			this.splitter1.Name = "splitter1";
			this.splitter1.TabStop = false;
			// 
			// resultsPanel
			// 
			resources.ApplyResources(this.resultsPanel, "resultsPanel");
			this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.resultsPanel.Controls.Add(this.consoleLabel5);
			this.resultsPanel.Controls.Add(this.consoleLabel1);
			this.resultsPanel.Controls.Add(this.peakList);
			this.resultsPanel.Controls.Add(this.printButton);
			this.resultsPanel.Controls.Add(this.tuvNewScanPlot);
			this.resultsPanel.ForeColor = System.Drawing.Color.Navy;
			this.resultsPanel.Name = "resultsPanel";
			this.resultsPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.resultsPanel_MouseDown);
			this.resultsPanel.Resize += new System.EventHandler(this.resultsPanel_Resize);
			// 
			// consoleLabel5
			// 
			resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
			this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel5.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleBackStyle;
			this.consoleLabel5.ConsoleFontStyle = ElveZa.FontStyleType.RemainingtimeLarge;
			this.consoleLabel5.DecimalPlaces = -1;
			this.consoleLabel5.Exclusive = false;
			this.consoleLabel5.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.consoleLabel5.Name = "consoleLabel5";
			this.consoleLabel5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.EUS;
			this.consoleLabel5.Offline = false;
			this.consoleLabel5.WordWrap = false;
			// 
			// consoleLabel1
			// 
			resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleBackStyle;
			this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.RemainingtimeUnit;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.EUS;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.WordWrap = false;
			// 
			// peakList
			// 
			resources.ApplyResources(this.peakList, "peakList");
			this.peakList.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.peakList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.peakList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.columnHeader1,
																					   this.columnHeader2});
			this.peakList.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleBackStyle;
			this.peakList.ConsoleFontStyle = ElveZa.FontStyleType.RuntimeEntry;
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
			this.printButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
			this.printButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
			this.printButton.Exclusive = false;
			this.printButton.ForeColor = System.Drawing.Color.Black;
			this.printButton.HasError = false;
			this.printButton.Name = "printButton";
			this.printButton.Offline = false;
			this.printButton.ToolTip = "";
			this.printButton.UseVisualStyleBackColor = false;
			this.printButton.Click += new System.EventHandler(this.printButton_Click);
			// 
			// tuvNewScanPlot
			// 
			resources.ApplyResources(this.tuvNewScanPlot, "tuvNewScanPlot");
			this.tuvNewScanPlot.EnableUpdates = true;
			this.tuvNewScanPlot.GridLinesPerMinorTick = false;
			this.tuvNewScanPlot.GridLineStyle = "None";
			this.tuvNewScanPlot.HoverTimePause = 5000;
			this.tuvNewScanPlot.HoverTimeStart = 1500;
			this.tuvNewScanPlot.InitialXml = null;
			this.tuvNewScanPlot.InWindowForm = false;
			this.tuvNewScanPlot.Name = "tuvNewScanPlot";
			this.tuvNewScanPlot.PenDataLine1 = System.Drawing.Color.Blue;
			this.tuvNewScanPlot.PenDataLine10 = System.Drawing.Color.Blue;
			this.tuvNewScanPlot.PenDataLine2 = System.Drawing.Color.Blue;
			this.tuvNewScanPlot.PenDataLine3 = System.Drawing.Color.Blue;
			this.tuvNewScanPlot.PenDataLine4 = System.Drawing.Color.Blue;
			this.tuvNewScanPlot.PenDataLine5 = System.Drawing.Color.Blue;
			this.tuvNewScanPlot.PenDataLine6 = System.Drawing.Color.Blue;
			this.tuvNewScanPlot.PenDataLine7 = System.Drawing.Color.Blue;
			this.tuvNewScanPlot.PenDataLine8 = System.Drawing.Color.Blue;
			this.tuvNewScanPlot.PenDataLine9 = System.Drawing.Color.Blue;
			this.tuvNewScanPlot.PlotId = null;
			this.tuvNewScanPlot.PlotImagePath = null;
			this.tuvNewScanPlot.PlotLabel = "";
			this.tuvNewScanPlot.PropPage = null;
			this.tuvNewScanPlot.SelectedGrobId = "";
			this.tuvNewScanPlot.SessionId = null;
			this.tuvNewScanPlot.StoreDrawDefInIso = true;
			this.tuvNewScanPlot.UseScrollBars = false;
			this.tuvNewScanPlot.VisibleChromatogramsXml = "";
			// 
			// TUVNewScan
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.CancelButton = this.TUVNewScanScreenCloseButton;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.resultsPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.Name = "TUVNewScan";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Activated += new System.EventHandler(this.TUVNewScan_Activated);
			this.Deactivate += new System.EventHandler(this.TUVNewScan_Deactivate);
			this.Load += new System.EventHandler(this.TUVNewScan_Load);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.resultsButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TUVNewScanScreenCloseButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TUVNewScanScreenStartScanButton)).EndInit();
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

		/// <summary>
		/// Clears the results of a scan
		/// </summary>

		protected override void ClearResults()
		{
			peakList.Items.Clear();
			tuvNewScanPlot.ClearData(SCANGROB);
		}

		/// <summary>
		/// Gets the results of Sample scan peak picking
		/// </summary>
		/// <param name="resultsXml">Returns the Xml string of results</param>
		/// <param name="xmlResults">Sets to true</param>

		protected override void GetResults(out string resultsXml, out bool xmlResults)
		{
			// Only a sample scan fetches peak results from the remote. A zero scan yields empty
			// XML and marks the zero scan done, which unlocks sample scans.
			if (currentFunctionName == SAMPLESCAN)
			{
				iRemoteTUV.GetSampleScanResults(out resultsXml);
			}
			else
			{
				zeroScanCompleted = true;
				resultsXml = "";
			}
			xmlResults = true;
		}

		/// <summary>
		/// Creates the scan scan and forwards the paramters to the Remote
		/// </summary>
		/// <returns>status of the perform scan</returns>
		protected override bool Start()
		{
			// Printing stays disabled until DisplayResults runs for the new scan.
			printButton.Enabled = false;
			// Convert.ToSingle with invariant format throws on non-numeric text, and nothing here
			// catches it.
			float startNm = Convert.ToSingle(startWavelen.Text, NumberFormatInfo.InvariantInfo);
			float endNm = Convert.ToSingle(endWavelen.Text, NumberFormatInfo.InvariantInfo);
			float scanRateNm = Convert.ToSingle(scanRate.Text, NumberFormatInfo.InvariantInfo);

			// An equal range is refused as well; for example, start 400 and end 400 shows the
			// error and returns false.
			if ( endNm <= startNm )
			{
				MessageBox.Show( Resources.GetString( "TUVNewScan_StartEndWavelength" ), Resources.GetString( "State_Error" ), MessageBoxButtons.OK, MessageBoxIcon.Hand );
				return false;
			}
			// The plot is reset before the new series is added, so only one scan's trace is shown.
			tuvNewScanPlot.InitializePlot();
			
			if (zeroScanRadio.Checked)
			{
				// The parameters are recorded when the scan starts, but sample scans stay locked
				// until GetResults marks this zero scan complete.
				zeroScanCompleted = false;
				lastStartNm = startNm;
				lastEndNm = endNm;
				lastScnRate = scanRateNm;
				base.FunctionNameToLog = ZEROSCAN;
				base.FunctionName = ZEROSCAN;
				currentFunctionName = ZEROSCAN;
				tuvNewScanPlot.AddGrob(ZEROSCAN, ZEROSCAN, Resources.GetString("TUVNewScan_Energy"), startNm, endNm);
				return iRemoteTUV.PerformZeroScan(startNm, endNm, scanRateNm);
			}
			else
			{
				// Example: after a zero scan over 190–600 at rate 100, a sample scan with end 590
				// shows the parameter error and does not start.
				if(lastStartNm != startNm || lastEndNm != endNm || lastScnRate != scanRateNm || !zeroScanCompleted)
				{
					string message = Resources.GetString( "TUVNewScan_ZeroScanMessage" );
					AcquityMessageBox.Show( 1, message, Resources.GetString( "TUVNewScan_ParameterError" ), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error );
					return false;
				}
				else
				{
					base.FunctionNameToLog = SAMPLESCAN;
					base.FunctionName = SAMPLESCAN;
					currentFunctionName = SAMPLESCAN;
					tuvNewScanPlot.AddGrob(SAMPLESCAN, SAMPLESCAN, Resources.GetString("TUVNewScan_Absorbance"), 
						startNm, endNm);
					return iRemoteTUV.PerformSampleScan(startNm, endNm, scanRateNm);
				}
			}
		}

		/// <summary>
		/// Aborts the scan.  No diagnostic hardware status
		/// is needed to be updated other than the one set
		/// by the VisibleObjectActive event for the base class.
		/// Function is responsible for telling instrument to abort.
		/// </summary>
		protected override void InstrumentAbort()
		{
			// On abort the TUV is reset through the remote interface.
			iRemoteTUV.ResetTuv();
		}

		
		/// <summary>
		/// Translates xml diagnostic results into a diagnostic landmark peak picking
		/// </summary>
		/// <param name="resultsRoot">Optional xml node of results</param>

		protected override void DisplayResults(XmlNode resultsRoot)
		{
		
			string fontName = Resources.GetString( "Scan_PrintFontName" );
			float fontSize = ConsoleFontDef.GetFontSize(  Resources.GetString( "Scan_PrintFontSize" ));
			FontStyle fontStyle = ConsoleFontDef.GetFontStyle(  Resources.GetString( "Scan_PrintFontStyle" ));
			Font f = new Font(fontName, fontSize, fontStyle);

			// Saved for printButton_Click, which reparses it through XmlResults.
			xmlResult = resultsRoot.OuterXml;
			// NumberOfPeaks decides how many of the fixed Peak1–Peak4 element pairs are read. For
			// example, 2 adds the Peak1 and Peak2 rows. Counts above 4 still show four, and 0 adds
			// none but still enables printing.
			int numberPeaks = Convert.ToInt32(resultsRoot["NumberOfPeaks"].InnerText);
			if (numberPeaks > 0)
			{
				// Each row gets its own Font built from the print font settings read above.
				ListViewItem item = new ListViewItem(new string[]{ resultsRoot["Peak1Wavelen"].InnerText
																	 , resultsRoot["Peak1Absorb"].InnerText },
					-1, SystemColors.WindowText, SystemColors.Window,
					new Font(fontName, fontSize, fontStyle, GraphicsUnit.Point, 0));
				peakList.Items.Add(item);
			}
			if (numberPeaks > 1 )
			{
				ListViewItem item = new ListViewItem(new string[]{ resultsRoot["Peak2Wavelen"].InnerText
																	 , resultsRoot["Peak2Absorb"].InnerText },
					-1, SystemColors.WindowText, SystemColors.Window,
					new Font(fontName, fontSize, fontStyle, GraphicsUnit.Point, 0));
				peakList.Items.Add(item);
			}
			if (numberPeaks>2)
			{
				ListViewItem item = new ListViewItem(new string[]{ resultsRoot["Peak3Wavelen"].InnerText
																	 , resultsRoot["Peak3Absorb"].InnerText },
					-1, SystemColors.WindowText, SystemColors.Window,
					new Font(fontName, fontSize, fontStyle, GraphicsUnit.Point, 0));
				peakList.Items.Add(item);
			}
			if (numberPeaks>3)
			{
				ListViewItem item = new ListViewItem(new string[]{ resultsRoot["Peak4Wavelen"].InnerText
																	 , resultsRoot["Peak4Absorb"].InnerText },
					-1, SystemColors.WindowText, SystemColors.Window,
					new Font(fontName, fontSize, fontStyle, GraphicsUnit.Point, 0));
				peakList.Items.Add(item);
			}
			printButton.Enabled = true;
		}

		
		/// <summary>
		/// Abstract Method implementation to query the status Xml and 
		/// scan data xml and the include the outputs in the queue.  Status
		/// update is called by DiagDialogBaseClass. 
		/// </summary>
		/// <returns>Updated queued containing TUV Status Xml, Scan X num data, and y num data</returns>
		protected override Queue GetStatusAndData()
		{
			Queue statusDataQueue;

			// Queue order: the status XML first, then the x array and y array, but only when
			// GetScanData returns true.
			statusDataQueue = new Queue();
			statusDataQueue.Enqueue(iRemoteTUV.TuvStatusXml);
			float[] xData, yData;
			if (iRemoteTUV.GetScanData(out xData, out yData))
			{
				statusDataQueue.Enqueue(xData);
				statusDataQueue.Enqueue(yData);
			}
			
			return statusDataQueue;
		}

		/// <summary>
		/// This implementation updates the scan plot if scan data is
		/// the status queue
		/// </summary>
		/// <param name="queue">Remaining status queue</param>
		protected override void AdditionalUpdateWithResidualQueue(Queue queue)
		{
			float[] xData;
			float[] yData;
			
			// Takes the two arrays in the order GetStatusAndData queued them, x before y.
			xData = (float[])queue.Dequeue();
			yData = (float[])queue.Dequeue();
						
			// currentFunctionName decides which of the two series, added by Start, receives the
			// points.
			if (currentFunctionName == SAMPLESCAN)
				tuvNewScanPlot.AppendPlotdata(SAMPLESCAN, xData, yData);
			else
				tuvNewScanPlot.AppendPlotdata(ZEROSCAN, xData, yData);
		
		}

		protected override void OnDiagStarted()
		{
			// The parameter boxes are disabled only for a zero scan, because selecting sample scan
			// already disabled them.
			zeroScanRadio.Enabled = false;
			sampleScanRadio.Enabled = false;
			if (currentFunctionName == ZEROSCAN)
			{
				startWavelen.Enabled = false;
				endWavelen.Enabled = false;
				scanRate.Enabled = false;
			}
		}

		protected override void OnDiagStopped()
		{
			// After a sample scan the parameter boxes stay disabled, because sampleScanRadio is
			// still checked.
			zeroScanRadio.Enabled = true;
			sampleScanRadio.Enabled = true;
			if (currentFunctionName == ZEROSCAN)
			{
				startWavelen.Enabled = true;
				endWavelen.Enabled = true;
				scanRate.Enabled = true;
			}
		}

		protected override void OnDiagResultsAvailable()
		{
			// Expands the results panel automatically when results arrive, unless it is already
			// shown.
			if (!bShowResults)
				resultsButton_Click1(this, new EventArgs());
		}

		
		private void resultsButton_Click1(object sender, EventArgs e)
		{
			// Expanded, the form is 600 high with a fixed minimum width, and MaximumSize (0,0)
			// lifts the upper limit. Collapsed, both limits lock the form at the width and height
			// taken at construction.
			bShowResults = !bShowResults;
		
			if (bShowResults)
			{
				Height = ResultsHeight;
				resultsButton.Text = Resources.GetString("CollapseResults");
				this.MinimumSize = new System.Drawing.Size( widthHideResults, ResultsHeight );
				this.MaximumSize = new System.Drawing.Size( 0, 0 );
			}
			else
			{
				Height = NoResultsHeight;
				resultsButton.Text = Resources.GetString("ExpandResults");
				this.MinimumSize = new System.Drawing.Size( widthHideResults, NoResultsHeight );
				this.MaximumSize = new System.Drawing.Size( widthHideResults, NoResultsHeight );
			}
		
		}

		private void printButton_Click(object sender, System.EventArgs e)
		{

			string functionName;
			// The title uses the radio state and the text boxes as they are at print time, not as
			// they were for the scan that produced the results.
			if (zeroScanRadio.Checked)
			{
				functionName = ZEROSCAN;
			}
			else
			{
				functionName = SAMPLESCAN;
			}
			float startNm = Convert.ToSingle(startWavelen.Text, NumberFormatInfo.InvariantInfo);
			float endNm = Convert.ToSingle(endWavelen.Text, NumberFormatInfo.InvariantInfo);
			float scanRateNm = Convert.ToSingle(scanRate.Text, NumberFormatInfo.InvariantInfo);
			
			AcquityPrintDocument printer = new AcquityPrintDocument(functionName);
			string printableHeader = GetPrintHeader();
			printer.AddText(printableHeader);

			StringBuilder sb = new StringBuilder();
			sb.AppendFormat(Resources.GetString("TUV_Title"), functionName);
			sb.AppendFormat(Resources.GetString("TUVNewScan_Range"), startNm, endNm, scanRateNm);
			printer.AddText(sb.ToString());

			// xmlResult is set before the print button is enabled, since DisplayResults stores it
			// first.
			string resultsText = XmlResults(xmlResult);
			printer.AddText(resultsText);
			printer.AddText ("\r\n");
			Bitmap bitmap = tuvNewScanPlot.GetImage();
			if ( bitmap != null )
				printer.AddImage  (bitmap,true);

			// The page is landscape so the plot image fits its width.
			printer.DefaultPageSettings.Landscape = true;

			PrintDialog printDlg = new PrintDialog();
			printDlg.Document = printer;
			DialogResult result = printDlg.ShowDialog();
			//show the dialog
			
			if(result == DialogResult.OK)
			{
				// The printer chosen in the dialog replaces the document's default settings before
				// printing.
				printer.PrinterSettings = printDlg.PrinterSettings;	// update the settings to what the user had selected.
				printer.Print();		// actually print the document
			}
    
		
		}

		/// <summary>
		/// Builds one localized peak line per peak, with the same up-to-four count rule as
		/// DisplayResults. It throws on malformed XML or a missing element.
		/// </summary>
		private static string XmlResults(string xmlIn)
		{
			StringBuilder sb = new StringBuilder();
			XmlDocument document = new XmlDocument();
			document.LoadXml(xmlIn);
			XmlNode resultsRoot = document.DocumentElement;
			int numberPeaks = Convert.ToInt32(resultsRoot["NumberOfPeaks"].InnerText);

			if (numberPeaks > 0)
			{
				sb.AppendFormat(Resources.GetString("TUVNewScan_Peak"), 1);
				sb.AppendFormat(Resources.GetString("TUVNewScan_Wavelength"), 
					resultsRoot["Peak1Wavelen"].InnerText, 
					resultsRoot["Peak1Absorb"].InnerText);
			}
			if (numberPeaks > 1)
			{
				sb.AppendFormat(Resources.GetString("TUVNewScan_Peak"), 2);
				sb.AppendFormat(Resources.GetString("TUVNewScan_Wavelength"), 
					resultsRoot["Peak2Wavelen"].InnerText, 
					resultsRoot["Peak2Absorb"].InnerText);
			}
			if (numberPeaks > 2)
			{
				sb.AppendFormat(Resources.GetString("TUVNewScan_Peak"), 3);
				sb.AppendFormat(Resources.GetString("TUVNewScan_Wavelength"), 
					resultsRoot["Peak3Wavelen"].InnerText, 
					resultsRoot["Peak3Absorb"].InnerText);
			}
			if (numberPeaks > 3)
			{
				sb.AppendFormat(Resources.GetString("TUVNewScan_Peak"), 4);
				sb.AppendFormat(Resources.GetString("TUVNewScan_Wavelength"), 
					resultsRoot["Peak4Wavelen"].InnerText, 
					resultsRoot["Peak4Absorb"].InnerText);
			}

			return sb.ToString();
		}

		/// <summary>
		/// Transforms the specified results xml into a output plain text to be
		/// used by the Save Results functionality
		/// </summary>
		/// <param name="xmlIn">Xml data returned from the diagnostic</param>
		/// <returns>Diagnostic parameters in plain text format.</returns>
		public static string XmlToText(string xmlIn)
		{
			// On any failure the exception is logged and the raw XML is returned unchanged.
			try
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(Resources.GetString("TUVNewScan_Title"));
			
				sb.Append(XmlResults(xmlIn));
				return sb.ToString();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException( ex );
			}
			return xmlIn;

		}
		private void TUVNewScan_Load(object sender, System.EventArgs e)
		{
		}

		private void sampleScanRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			// A sample scan must reuse the zero-scan parameters, so they are locked. Neither radio
			// handler checks Checked, so each one runs when its button is checked or unchecked.
			startWavelen.Enabled = false;
			endWavelen.Enabled = false;
			scanRate.Enabled = false;
		}

		private void zeroScanRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			startWavelen.Enabled = true;
			endWavelen.Enabled = true;
			scanRate.Enabled = true;
		}

		private void resultsPanel_Resize(object sender, System.EventArgs e)
		{

		}

		private void resultsPanel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Forwards the press to the plot, and on a right click shows the plot's context menu
			// at the press point.
			tuvNewScanPlot.OnMouseDown(sender, e);
			if(e.Button == MouseButtons.Right)
			{
				tuvNewScanPlot.ContextMenu.Show(this.resultsPanel, e.Location);
			}
		}

		private void helpButton_Click(object sender, System.EventArgs e)
		{
			F1HelpFilter.ShowContextHelp();						
		}

		private void TUVNewScan_Activated(object sender, System.EventArgs e)
		{
			// Saves the help target that was active before this dialog and points F1 help here.
			// Deactivate restores the saved target.
			F1HelpFilter.GetHelpID( ref filename, ref keyword, ref chmfilename );
			F1HelpFilter.SetDriverHelp( Identity.Info(), this, "HelpID_ScanWavelengths" );
		}

		private void TUVNewScan_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID( filename, keyword, chmfilename );
		}

	}
}
