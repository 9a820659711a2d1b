/*
 * Runs a noise and drift diagnostic on a remote PDA detector from a WinForms dialog. The user sets
 * run time, wavelength, resolution, sampling rate, filter time constant and exposure, and Start
 * turns these into a method XML that a worker thread loads and triggers on the instrument. A
 * RealtimeThread callback then polls the status XML and, once okToGetData is set, pulls raw
 * packets into standardDataObject. A second callback parses each status and steps
 * noiseAndDriftDataStatus through None, ReadyForProcess, Processing and ProcessedDataAvailable;
 * the Processing step starts a thread that fits the data with ComputeNoise, fills targetResults in
 * micro-AU and writes CSV files. The last step shows and logs the serialized results, and the
 * print button turns that same XML into text.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using Talrelor.PdaDataTypes;
using ElveZa;
using ElveZa.Remote;
using Microsoft;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Globalization;

namespace ElveZa
{
	/// <summary>
	/// Defines a class for Noise and Drift frameworkm
	/// </summary>
	public partial class NoiseDriftDiagSimplified : System.Windows.Forms.Form
	{
		#region NoiseDriftForm_Designer
		private System.ComponentModel.IContainer components;
		private ConsoleLabel ExpTimeLabel;
		private ConsoleLabel SampRateLabel;
		private ConsoleLabel ResolutionLabel;
		private ConsoleLabel FilterTimeLabel;
		private ConsoleDropdown resolutionCombo;
		private ConsoleTextBox runTimeEdit;
        private ConsoleTextBox filterTimeEdit;
		private ConsoleDropdown samplingRateCombo;
        private ConsoleDropdown filterTimeCombo;
        private ConsoleDropdown exposureTimeCombo;
		private ConsoleLabel functionState;
		private ConsoleButton resultsButton;
		private ConsoleButton startStopButton;
		private ConsoleButton closeButton;
		private System.Windows.Forms.Panel resultsPanel;
		private ConsoleLabel consoleLabel2;
		private ConsoleButton printButton;
		private ConsoleTextBox wavelengthEdit;
		private Talrelor.Controls.CounterControl runtimeCounter;
        private string typelabel;
		private System.Windows.Forms.Timer timer1;
        private ConsoleLabel consoleLabel5;
        private ConsoleLabel consoleLabel44;
        private ConsoleLabel consoleLabel45;
        private ConsoleLabel totalDrift;
        private ConsoleLabel segmentPeakNoise;
        private ConsoleLabel consoleLabel4;
        private ConsoleLabel runtimeLabel;
        private ConsoleLabel wavelengthLabel;
        private ConsoleLabel runtimeUnits;
        private ConsoleLabel wavelengthUnits;
        private ConsoleLabel resolutionUnits;
        private ConsoleLabel filterTimeUnits;
        private ConsoleLabel sampRateUnits;
        private ConsoleLabel expTimeUnits;
        private ConsoleButton helpButton;
		/// <summary>
		/// Remote instrument interface supplied by the second constructor; every command, status
		/// and data call goes through it, so the parameterless constructor leaves a form whose Load
		/// handler fails and logs the exception.
		/// </summary>
		private IRemotePDA iRemotePDA = null;
		private Queue mSpectrumQueue = new Queue();
		private Queue mRawDataQueue = new Queue();
		/// <summary>
		/// Set on the first idle status so that the buttons are enabled and FirstStatus runs only
		/// once per form.
		/// </summary>
		private bool firstStatusRec = false;
		/// <summary>
		/// Set on the first error status seen before any idle status, so the reset message and
		/// InstrumentAbort happen at most once.
		/// </summary>
		private bool firstAbortAtt = false;
		/// <summary>
		/// Set by the Stop button and cleared by the idle or error branch of the status handler,
		/// which then takes the abort path instead of processing data.
		/// </summary>
		private bool aborted = false;
		/// <summary>
		/// Becomes true when a status shows this form's function running, and stays true until the
		/// run is aborted or its results are shown; it gates both the processing state machine and
		/// the runtime counter updates.
		/// </summary>
		bool currentlyRunningThisTest = false;
		/// <summary>
		/// The start/stop button's mode is read back by comparing its text with these two strings,
		/// so they must be the exact text that is assigned to the button.
		/// </summary>
		string START =	Resources.GetString("START");
		string STOP = Resources.GetString("STOP");
		/// <summary>
		/// Seconds left before timer1 re-enables the start/stop button; -1 means no countdown is
		/// running.
		/// </summary>
		int countDown = -1;

        private string methodXml = "";
        /// <summary>
        /// Collects the raw packets from GetData and later gives back per-wavelength time series;
        /// Start resets it for each run.
        /// </summary>
        StandardDataObject standardDataObject = new StandardDataObject();
        private Queue mSelectedWavelenQueue = new Queue();
        /// <summary>
        /// Point counts derived in Start from run time and sampling rate and used by ComputeNoise,
        /// WriteHeader and the point-count check in ProcessNoiseAndDriftData.
        /// </summary>
        private int totalNumberOfPoints = 0;
        private int totalPointsToSkip = 0;
        private int segmentPoints = 0;
        /// <summary>
        /// Holds the entered settings and the computed results; GetResults serializes it, and
        /// DisplayResults and XmlToText read it back through that XML.
        /// </summary>
        NoiseAndDriftResults targetResults = new NoiseAndDriftResults();
        private System.Collections.Queue residualDataQueue = new System.Collections.Queue();
        /// <summary>
        /// While true, a status update that is not for a running test leaves functionState's text
        /// alone, so messages like processing or error stay visible.
        /// </summary>
        private bool disallowStateUpdate = false;
        /// <summary>
        /// Set by InitiateRun after the trigger and cleared when processing starts or the form
        /// closes; the realtime callback pulls data only while it is true.
        /// </summary>
        private bool okToGetData = false;
        /// <summary>
        /// Form height with the results panel hidden, captured in the constructor so
        /// resultsButton_Click can restore it.
        /// </summary>
        private int heightHideResults = 0;
        /// <summary>
        /// Counter maximum used when the instrument reports a total run time of zero or less.
        /// </summary>
        private const double BASERUNTIME = 3; //in minutes
        private RealtimeThread realtimeThread;
        private bool stateIsIdle;
        private bool stateIsRunning;
        private bool stateIsError;
        private string filename;
        private string keyword;
        private double runtime;

        private string PDANOISEANDDRIFTTEST = Resources.GetString("PDANoiseAndDrift_Test");
        private string DRIFTTEST = Resources.GetString("PDANoiseAndDrift_Test");
        #region Drift & Noise Calculation Parameters
        //Define UI parameters
        const float START_TIME = 0.5f;// start data collection at 0.5 minutes (or 30s)
        const float RUNTIME_DELTA = 0.1f;
        //Define calculation parameters
        const int maxLength = 520;
        //Define spectral parameters
        float userSelectedWavelength; //The wavelength selected in the GUI
        /// <summary>
        /// Minutes of data dropped from the start of every series before fitting, and the length of
        /// each noise segment; both are multiplied by the sampling rate times 60 to get point
        /// counts.
        /// </summary>
        const float NUMBER_OF_SKIP_MINUTES = 0.5f;
        const float NUMBER_OF_SEGMENT_MINUTES = 0.5f;

        #endregion

        private bool bShowResults = false;

        private string xmlResult;
        System.Threading.Thread processNoiseAndDriftData;
		System.Threading.Thread initiateRun;
        IdentityInfo identityInfo = Identity.Info();

        private static string YES = Resources.GetString("Yes");
        private static string NO = Resources.GetString("No");

        /// <summary>
        /// Steps of the post-run processing, advanced one step per idle status update in
        /// realtimeThread_DisplayStatusDataEvent, with Processing and Error set by the worker
        /// thread.
        /// </summary>
        private enum DataStatus
        {
            None,
            ReadyForProcess,
            Processing,
            ProcessedDataAvailable,
            Error
        };

        private DataStatus noiseAndDriftDataStatus = DataStatus.None;

        /// <summary>
        /// Allowed wavelength range for the current resolution, computed by
        /// UpdateMinMaxWavelengthRange and used both by wavelength validation and as the spectral
        /// range in the method XML.
        /// </summary>
        private int MinWavelength;
        private int MaxWavelength;

        /// <summary>
        /// The parameterless constructor only builds the controls; it sets no remote interface, no
        /// realtime thread and no button handlers.
        /// </summary>
        public NoiseDriftDiagSimplified()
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
        public NoiseDriftDiagSimplified(IRemotePDA iRemote)
        {
            try
            {
                // Must run before the button properties are assigned below, because it creates
                // realtimeThread and clears the name fields that the later assignments fill.
                CommonInitialization();
                InitializeComponent();
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.WindowStyle);
                ConsoleStyles.ChangeBackground(resultsPanel, BackgroundStyleType.PaneStyle);

                this.iRemotePDA = iRemote;
                this.typelabel = Resources.GetString("MICRO_AU_LABEL");
                // This static setting turns off the cross-thread check for all controls, which
                // lets InitiateRun and the realtime callbacks read and write controls off the UI
                // thread.
                System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
            

                    //set controls references for common processiing in DiagBase
                this.StartStopButton = startStopButton;
                this.CloseButton = closeButton;
                this.FunctionStateLabel = functionState;
                this.RuntimeCounter = runtimeCounter;

                // This name becomes instrName, which goes into the diagnostic log entry and the
                // print header.
                this.InstrIdentifier = PDAGlobals.Compat(iRemotePDA.Name).PDAName; ;
                //strings to hold previously translated ICS strings which correspond to enumerated types			
                this.FunctionName = Resources.GetICSEnumeration("tFunction", "Fid_Function_1001");
                this.FunctionNameToLog = this.PDANOISEANDDRIFTTEST;

                // Any exception during construction is swallowed here, so a half-built form can
                // still be shown.
                this.heightHideResults = SystemInformation.CaptionHeight + this.ClientSize.Height;
            }
            catch (Exception e)
            {
            }
        }
        //Updates the maximum and minimum wavelength allowed by the instrument according to resolution
        //for e.g. for a Minereva model, maximum wavelength = 800nm

        private void UpdateMinMaxWavelengthRange()
        {
            // Trims half of the resolution excess over the instrument's finest resolution from
            // each end of its range. Example: on an 800 nm instrument with a selected resolution
            // of 4.8, (4.8 - 1.2) / 2 = 1.8 rounds to 2, giving 192 to 798 nm; on the other model
            // the same setting gives (4.8 - 0.6) / 2 = 2.1, so 192 to 498 nm. Math.Round rounds
            // exact halves to even.
            float startWavelength;
            float maxInstrumentWavelength;
            float minResolution;
            if (PDAGlobals.Compat(iRemotePDA.Name).MaxInstrumentWavelength == 800)
            {
                startWavelength = 190;
                maxInstrumentWavelength = 800;
                minResolution = 1.2f;
            }
            else
            {
                startWavelength = 190;
                maxInstrumentWavelength = 500;
                minResolution = 0.6f;
            }
            // Indexes the resolution list with the combo's selection, so the combo must be
            // populated and have a selection before this runs.
            float resolution = PDAConstants.UI_RESOLUTION_LIST[resolutionCombo.SelectedIndex];
            MinWavelength = System.Convert.ToInt32(startWavelength + Math.Round((resolution - minResolution) / 2f));
            MaxWavelength = System.Convert.ToInt32(maxInstrumentWavelength - Math.Round((resolution - minResolution) / 2f));
        }
        /// <summary>
		/// Disposes of resources used by form.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released here; the remote interface and threads are not
			// touched.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoiseDriftDiagSimplified));
            this.runTimeEdit = new ElveZa.ConsoleTextBox();
            this.runtimeLabel = new ElveZa.ConsoleLabel();
            this.ExpTimeLabel = new ElveZa.ConsoleLabel();
            this.exposureTimeCombo = new ElveZa.ConsoleDropdown();
            this.filterTimeCombo = new ElveZa.ConsoleDropdown();
            this.samplingRateCombo = new ElveZa.ConsoleDropdown();
            this.filterTimeEdit = new ElveZa.ConsoleTextBox();
            this.resolutionCombo = new ElveZa.ConsoleDropdown();
            this.wavelengthLabel = new ElveZa.ConsoleLabel();
            this.FilterTimeLabel = new ElveZa.ConsoleLabel();
            this.ResolutionLabel = new ElveZa.ConsoleLabel();
            this.SampRateLabel = new ElveZa.ConsoleLabel();
            this.functionState = new ElveZa.ConsoleLabel();
            this.resultsButton = new ElveZa.ConsoleButton();
            this.startStopButton = new ElveZa.ConsoleButton();
            this.closeButton = new ElveZa.ConsoleButton();
            this.resultsPanel = new System.Windows.Forms.Panel();
            this.consoleLabel5 = new ElveZa.ConsoleLabel();
            this.consoleLabel44 = new ElveZa.ConsoleLabel();
            this.consoleLabel45 = new ElveZa.ConsoleLabel();
            this.totalDrift = new ElveZa.ConsoleLabel();
            this.segmentPeakNoise = new ElveZa.ConsoleLabel();
            this.consoleLabel4 = new ElveZa.ConsoleLabel();
            this.consoleLabel2 = new ElveZa.ConsoleLabel();
            this.printButton = new ElveZa.ConsoleButton();
            this.wavelengthEdit = new ElveZa.ConsoleTextBox();
            this.runtimeCounter = new Talrelor.Controls.CounterControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.runtimeUnits = new ElveZa.ConsoleLabel();
            this.wavelengthUnits = new ElveZa.ConsoleLabel();
            this.resolutionUnits = new ElveZa.ConsoleLabel();
            this.filterTimeUnits = new ElveZa.ConsoleLabel();
            this.sampRateUnits = new ElveZa.ConsoleLabel();
            this.expTimeUnits = new ElveZa.ConsoleLabel();
            this.helpButton = new ElveZa.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExpTimeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exposureTimeCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterTimeCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.samplingRateCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterTimeEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resolutionCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wavelengthLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FilterTimeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResolutionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SampRateLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            this.resultsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel44)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel45)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalDrift)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentPeakNoise)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wavelengthEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wavelengthUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resolutionUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterTimeUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampRateUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expTimeUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            this.SuspendLayout();
            // 
            // runTimeEdit
            // 
            this.runTimeEdit.BackColor = System.Drawing.Color.White;
            this.runTimeEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.runTimeEdit.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextBoxStyle;
            this.runTimeEdit.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.runTimeEdit.Exclusive = false;
            resources.ApplyResources(this.runTimeEdit, "runTimeEdit");
            this.runTimeEdit.ForeColor = System.Drawing.Color.Navy;
            this.runTimeEdit.HasError = false;
            this.runTimeEdit.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Float;
            this.runTimeEdit.InvariantText = "15.0";
            this.runTimeEdit.Name = "runTimeEdit";
            this.runTimeEdit.OffIsZero = false;
            this.runTimeEdit.Offline = false;
            this.runTimeEdit.ToolTip = "";
            this.runTimeEdit.ValidationElement = null;
            this.runTimeEdit.ValidationSchema = null;
            this.runTimeEdit.ValidationXPath = null;
            this.runTimeEdit.Value = 15F;
            this.runTimeEdit.Validating += new System.ComponentModel.CancelEventHandler(this.ctrlRunTime_Validating);
            // 
            // runtimeLabel
            // 
            this.runtimeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.runtimeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.WindowStyle;
            this.runtimeLabel.ConsoleFontStyle = ElveZa.FontStyleType.Recessive;
            this.runtimeLabel.DecimalPlaces = -1;
            this.runtimeLabel.Exclusive = false;
            resources.ApplyResources(this.runtimeLabel, "runtimeLabel");
            this.runtimeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.runtimeLabel.Name = "runtimeLabel";
            this.runtimeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Custom;
            this.runtimeLabel.Offline = false;
            this.runtimeLabel.WordWrap = false;
            // 
            // ExpTimeLabel
            // 
            this.ExpTimeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ExpTimeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.WindowStyle;
            this.ExpTimeLabel.ConsoleFontStyle = ElveZa.FontStyleType.Recessive;
            this.ExpTimeLabel.DecimalPlaces = -1;
            this.ExpTimeLabel.Exclusive = false;
            resources.ApplyResources(this.ExpTimeLabel, "ExpTimeLabel");
            this.ExpTimeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.ExpTimeLabel.Name = "ExpTimeLabel";
            this.ExpTimeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Custom;
            this.ExpTimeLabel.Offline = false;
            this.ExpTimeLabel.WordWrap = false;
            // 
            // exposureTimeCombo
            // 
            this.exposureTimeCombo.BackColor = System.Drawing.Color.White;
            this.exposureTimeCombo.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextBoxStyle;
            this.exposureTimeCombo.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.exposureTimeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.exposureTimeCombo.Exclusive = false;
            resources.ApplyResources(this.exposureTimeCombo, "exposureTimeCombo");
            this.exposureTimeCombo.ForeColor = System.Drawing.Color.Navy;
            this.exposureTimeCombo.HasError = false;
            this.exposureTimeCombo.Images = null;
            this.exposureTimeCombo.Name = "exposureTimeCombo";
            this.exposureTimeCombo.Offline = false;
            this.exposureTimeCombo.ToolTip = "";
            this.exposureTimeCombo.SelectedIndexChanged += new System.EventHandler(this.exposureTimeCombo_SelectedIndexChanged);
            this.exposureTimeCombo.Validating += new System.ComponentModel.CancelEventHandler(this.exposureTimeCombo_Validating);
            // 
            // filterTimeCombo
            // 
            this.filterTimeCombo.BackColor = System.Drawing.Color.White;
            this.filterTimeCombo.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextBoxStyle;
            this.filterTimeCombo.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.filterTimeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.filterTimeCombo.Exclusive = false;
            resources.ApplyResources(this.filterTimeCombo, "filterTimeCombo");
            this.filterTimeCombo.ForeColor = System.Drawing.Color.Navy;
            this.filterTimeCombo.HasError = false;
            this.filterTimeCombo.Images = null;
            this.filterTimeCombo.Name = "filterTimeCombo";
            this.filterTimeCombo.Offline = false;
            this.filterTimeCombo.ToolTip = "";
            this.filterTimeCombo.SelectedIndexChanged += new System.EventHandler(this.filterTimeCombo_SelectedIndexChanged);
            // 
            // samplingRateCombo
            // 
            this.samplingRateCombo.BackColor = System.Drawing.Color.White;
            this.samplingRateCombo.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextBoxStyle;
            this.samplingRateCombo.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.samplingRateCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.samplingRateCombo.Exclusive = false;
            resources.ApplyResources(this.samplingRateCombo, "samplingRateCombo");
            this.samplingRateCombo.ForeColor = System.Drawing.Color.Navy;
            this.samplingRateCombo.HasError = false;
            this.samplingRateCombo.Images = null;
            this.samplingRateCombo.Name = "samplingRateCombo";
            this.samplingRateCombo.Offline = false;
            this.samplingRateCombo.ToolTip = "";
            this.samplingRateCombo.SelectedIndexChanged += new System.EventHandler(this.samplingRateCombo_SelectedIndexChanged);
            // 
            // filterTimeEdit
            // 
            this.filterTimeEdit.BackColor = System.Drawing.Color.White;
            this.filterTimeEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.filterTimeEdit.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextBoxStyle;
            this.filterTimeEdit.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.filterTimeEdit.DecimalPlaces = 4;
            resources.ApplyResources(this.filterTimeEdit, "filterTimeEdit");
            this.filterTimeEdit.Exclusive = false;
            this.filterTimeEdit.ForeColor = System.Drawing.Color.Navy;
            this.filterTimeEdit.HasError = false;
            this.filterTimeEdit.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Float;
            this.filterTimeEdit.InvariantText = "1.0000";
            this.filterTimeEdit.Name = "filterTimeEdit";
            this.filterTimeEdit.OffIsZero = false;
            this.filterTimeEdit.Offline = false;
            this.filterTimeEdit.ToolTip = "";
            this.filterTimeEdit.ValidationElement = null;
            this.filterTimeEdit.ValidationSchema = null;
            this.filterTimeEdit.ValidationXPath = null;
            this.filterTimeEdit.Value = 1.0F;
            this.filterTimeEdit.Validating += new System.ComponentModel.CancelEventHandler(this.filterTimeEdit_Validating);
            // 
            // resolutionCombo
            // 
            this.resolutionCombo.BackColor = System.Drawing.Color.White;
            this.resolutionCombo.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextBoxStyle;
            this.resolutionCombo.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.resolutionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.resolutionCombo.Exclusive = false;
            resources.ApplyResources(this.resolutionCombo, "resolutionCombo");
            this.resolutionCombo.ForeColor = System.Drawing.Color.Navy;
            this.resolutionCombo.HasError = false;
            this.resolutionCombo.Images = null;
            this.resolutionCombo.Items.AddRange(new object[] {
            resources.GetString("resolutionCombo.Items"),
            resources.GetString("resolutionCombo.Items1"),
            resources.GetString("resolutionCombo.Items2"),
            resources.GetString("resolutionCombo.Items3"),
            resources.GetString("resolutionCombo.Items4"),
            resources.GetString("resolutionCombo.Items5"),
            resources.GetString("resolutionCombo.Items6"),
            resources.GetString("resolutionCombo.Items7"),
            resources.GetString("resolutionCombo.Items8"),
            resources.GetString("resolutionCombo.Items9")});
            this.resolutionCombo.Name = "resolutionCombo";
            this.resolutionCombo.Offline = false;
            this.resolutionCombo.ToolTip = "";
            this.resolutionCombo.SelectedIndexChanged += new System.EventHandler(this.resolutionCombo_SelectedIndexChanged);
            // 
            // wavelengthLabel
            // 
            this.wavelengthLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.wavelengthLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.WindowStyle;
            this.wavelengthLabel.ConsoleFontStyle = ElveZa.FontStyleType.Recessive;
            this.wavelengthLabel.DecimalPlaces = -1;
            this.wavelengthLabel.Exclusive = false;
            resources.ApplyResources(this.wavelengthLabel, "wavelengthLabel");
            this.wavelengthLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.wavelengthLabel.Name = "wavelengthLabel";
            this.wavelengthLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Custom;
            this.wavelengthLabel.Offline = false;
            this.wavelengthLabel.WordWrap = false;
            // 
            // FilterTimeLabel
            // 
            this.FilterTimeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.FilterTimeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.WindowStyle;
            this.FilterTimeLabel.ConsoleFontStyle = ElveZa.FontStyleType.Recessive;
            this.FilterTimeLabel.DecimalPlaces = -1;
            this.FilterTimeLabel.Exclusive = false;
            resources.ApplyResources(this.FilterTimeLabel, "FilterTimeLabel");
            this.FilterTimeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.FilterTimeLabel.Name = "FilterTimeLabel";
            this.FilterTimeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Custom;
            this.FilterTimeLabel.Offline = false;
            this.FilterTimeLabel.WordWrap = false;
            // 
            // ResolutionLabel
            // 
            this.ResolutionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ResolutionLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.WindowStyle;
            this.ResolutionLabel.ConsoleFontStyle = ElveZa.FontStyleType.Recessive;
            this.ResolutionLabel.DecimalPlaces = -1;
            this.ResolutionLabel.Exclusive = false;
            resources.ApplyResources(this.ResolutionLabel, "ResolutionLabel");
            this.ResolutionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.ResolutionLabel.Name = "ResolutionLabel";
            this.ResolutionLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Custom;
            this.ResolutionLabel.Offline = false;
            this.ResolutionLabel.WordWrap = false;
            // 
            // SampRateLabel
            // 
            this.SampRateLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.SampRateLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.WindowStyle;
            this.SampRateLabel.ConsoleFontStyle = ElveZa.FontStyleType.Recessive;
            this.SampRateLabel.DecimalPlaces = -1;
            this.SampRateLabel.Exclusive = false;
            resources.ApplyResources(this.SampRateLabel, "SampRateLabel");
            this.SampRateLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.SampRateLabel.Name = "SampRateLabel";
            this.SampRateLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Custom;
            this.SampRateLabel.Offline = false;
            this.SampRateLabel.WordWrap = false;
            // 
            // functionState
            // 
            this.functionState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.functionState.ConsoleBackStyle = ElveZa.BackgroundStyleType.WindowStyle;
            this.functionState.ConsoleFontStyle = ElveZa.FontStyleType.Title;
            this.functionState.DecimalPlaces = -1;
            this.functionState.Exclusive = false;
            resources.ApplyResources(this.functionState, "functionState");
            this.functionState.ForeColor = System.Drawing.Color.Navy;
            this.functionState.Name = "functionState";
            this.functionState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Custom;
            this.functionState.Offline = false;
            this.functionState.WordWrap = false;
            // 
            // resultsButton
            // 
            this.resultsButton.BackColor = System.Drawing.Color.GreenYellow;
            this.resultsButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonStyle;
            this.resultsButton.ConsoleFontStyle = ElveZa.FontStyleType.EmphasizedBold;
            this.resultsButton.Exclusive = false;
            resources.ApplyResources(this.resultsButton, "resultsButton");
            this.resultsButton.ForeColor = System.Drawing.Color.Black;
            this.resultsButton.HasError = false;
            this.resultsButton.Name = "resultsButton";
            this.resultsButton.Offline = false;
            this.resultsButton.ToolTip = "";
            this.resultsButton.UseVisualStyleBackColor = false;
            this.resultsButton.Click += new System.EventHandler(this.resultsButton_Click);
            // 
            // startStopButton
            // 
            this.startStopButton.BackColor = System.Drawing.Color.GreenYellow;
            this.startStopButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonStyle;
            this.startStopButton.ConsoleFontStyle = ElveZa.FontStyleType.EmphasizedBold;
            this.startStopButton.Exclusive = false;
            resources.ApplyResources(this.startStopButton, "startStopButton");
            this.startStopButton.ForeColor = System.Drawing.Color.Black;
            this.startStopButton.HasError = false;
            this.startStopButton.Name = "startStopButton";
            this.startStopButton.Offline = false;
            this.startStopButton.ToolTip = "";
            this.startStopButton.UseVisualStyleBackColor = false;
            // 
            // closeButton
            // 
            this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
            this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonStyle;
            this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.EmphasizedBold;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Exclusive = false;
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.ForeColor = System.Drawing.Color.Black;
            this.closeButton.HasError = false;
            this.closeButton.Name = "closeButton";
            this.closeButton.Offline = false;
            this.closeButton.ToolTip = "";
            this.closeButton.UseVisualStyleBackColor = false;
            // 
            // resultsPanel
            // 
            this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsPanel.Controls.Add(this.consoleLabel5);
            this.resultsPanel.Controls.Add(this.consoleLabel44);
            this.resultsPanel.Controls.Add(this.consoleLabel45);
            this.resultsPanel.Controls.Add(this.totalDrift);
            this.resultsPanel.Controls.Add(this.segmentPeakNoise);
            this.resultsPanel.Controls.Add(this.consoleLabel4);
            this.resultsPanel.Controls.Add(this.consoleLabel2);
            this.resultsPanel.Controls.Add(this.printButton);
            resources.ApplyResources(this.resultsPanel, "resultsPanel");
            this.resultsPanel.ForeColor = System.Drawing.Color.Red;
            this.resultsPanel.Name = "resultsPanel";
            // 
            // consoleLabel5
            // 
            this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel5.ConsoleBackStyle = ElveZa.BackgroundStyleType.PaneStyle;
            this.consoleLabel5.ConsoleFontStyle = ElveZa.FontStyleType.EmphasizedNormal;
            this.consoleLabel5.DecimalPlaces = -1;
            this.consoleLabel5.Exclusive = false;
            resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
            this.consoleLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel5.Name = "consoleLabel5";
            this.consoleLabel5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Custom;
            this.consoleLabel5.Offline = false;
            this.consoleLabel5.WordWrap = false;
            // 
            // consoleLabel44
            // 
            this.consoleLabel44.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel44.ConsoleBackStyle = ElveZa.BackgroundStyleType.PaneStyle;
            this.consoleLabel44.ConsoleFontStyle = ElveZa.FontStyleType.Recessive;
            this.consoleLabel44.DecimalPlaces = -1;
            this.consoleLabel44.Exclusive = false;
            resources.ApplyResources(this.consoleLabel44, "consoleLabel44");
            this.consoleLabel44.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel44.Name = "consoleLabel44";
            this.consoleLabel44.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Custom;
            this.consoleLabel44.Offline = false;
            this.consoleLabel44.WordWrap = false;
            // 
            // consoleLabel45
            // 
            this.consoleLabel45.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel45.ConsoleBackStyle = ElveZa.BackgroundStyleType.PaneStyle;
            this.consoleLabel45.ConsoleFontStyle = ElveZa.FontStyleType.EmphasizedNormal;
            this.consoleLabel45.DecimalPlaces = -1;
            this.consoleLabel45.Exclusive = false;
            resources.ApplyResources(this.consoleLabel45, "consoleLabel45");
            this.consoleLabel45.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel45.Name = "consoleLabel45";
            this.consoleLabel45.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Custom;
            this.consoleLabel45.Offline = false;
            this.consoleLabel45.WordWrap = false;
            // 
            // totalDrift
            // 
            this.totalDrift.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.totalDrift.ConsoleBackStyle = ElveZa.BackgroundStyleType.PaneStyle;
            this.totalDrift.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.totalDrift.DecimalPlaces = -1;
            this.totalDrift.Exclusive = false;
            resources.ApplyResources(this.totalDrift, "totalDrift");
            this.totalDrift.ForeColor = System.Drawing.Color.Navy;
            this.totalDrift.Name = "totalDrift";
            this.totalDrift.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Custom;
            this.totalDrift.Offline = false;
            this.totalDrift.WordWrap = false;
            // 
            // segmentPeakNoise
            // 
            this.segmentPeakNoise.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.segmentPeakNoise.ConsoleBackStyle = ElveZa.BackgroundStyleType.PaneStyle;
            this.segmentPeakNoise.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.segmentPeakNoise.DecimalPlaces = -1;
            this.segmentPeakNoise.Exclusive = false;
            resources.ApplyResources(this.segmentPeakNoise, "segmentPeakNoise");
            this.segmentPeakNoise.ForeColor = System.Drawing.Color.Navy;
            this.segmentPeakNoise.Name = "segmentPeakNoise";
            this.segmentPeakNoise.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Custom;
            this.segmentPeakNoise.Offline = false;
            this.segmentPeakNoise.WordWrap = false;
            // 
            // consoleLabel4
            // 
            this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.PaneStyle;
            this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.Recessive;
            this.consoleLabel4.DecimalPlaces = -1;
            this.consoleLabel4.Exclusive = false;
            resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
            this.consoleLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel4.Name = "consoleLabel4";
            this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Custom;
            this.consoleLabel4.Offline = false;
            this.consoleLabel4.WordWrap = false;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.PaneStyle;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Custom;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.WordWrap = false;
            // 
            // printButton
            // 
            this.printButton.BackColor = System.Drawing.Color.GreenYellow;
            this.printButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonStyle;
            this.printButton.ConsoleFontStyle = ElveZa.FontStyleType.EmphasizedBold;
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Exclusive = false;
            this.printButton.ForeColor = System.Drawing.Color.Black;
            this.printButton.HasError = false;
            this.printButton.Name = "printButton";
            this.printButton.Offline = false;
            this.printButton.ToolTip = "";
            this.printButton.UseVisualStyleBackColor = false;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // wavelengthEdit
            // 
            this.wavelengthEdit.BackColor = System.Drawing.Color.White;
            this.wavelengthEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.wavelengthEdit.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextBoxStyle;
            this.wavelengthEdit.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.wavelengthEdit.DecimalPlaces = 3;
            this.wavelengthEdit.Exclusive = false;
            resources.ApplyResources(this.wavelengthEdit, "wavelengthEdit");
            this.wavelengthEdit.ForeColor = System.Drawing.Color.Navy;
            this.wavelengthEdit.HasError = false;
            this.wavelengthEdit.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Float;
            this.wavelengthEdit.InvariantText = "230.000";
            this.wavelengthEdit.Name = "wavelengthEdit";
            this.wavelengthEdit.OffIsZero = false;
            this.wavelengthEdit.Offline = false;
            this.wavelengthEdit.ToolTip = "";
            this.wavelengthEdit.ValidationElement = null;
            this.wavelengthEdit.ValidationSchema = null;
            this.wavelengthEdit.ValidationXPath = null;
            this.wavelengthEdit.Value = 230F;
            this.wavelengthEdit.Validating += new System.ComponentModel.CancelEventHandler(this.wavelengthEdit_Validating);
            // 
            // runtimeCounter
            // 
            this.runtimeCounter.AboveSetPointFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.AboveWarningPointFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.runtimeCounter.BackFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.runtimeCounter.BelowSetFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.ConsoleBackStyle = ElveZa.BackgroundStyleType.WindowStyle;
            this.runtimeCounter.ConsoleFontStyle = ElveZa.FontStyleType.InformationCounter;
            this.runtimeCounter.CounterHeight = 20;
            this.runtimeCounter.CounterY = 1;
            this.runtimeCounter.DecimalPlaces = 1;
            this.runtimeCounter.EnableThumbDragging = true;
            this.runtimeCounter.EnableWarningPoint = false;
            this.runtimeCounter.Exclusive = false;
            resources.ApplyResources(this.runtimeCounter, "runtimeCounter");
            this.runtimeCounter.ForeColor = System.Drawing.Color.Navy;
            this.runtimeCounter.IsWaste = false;
            this.runtimeCounter.Maximum = 2D;
            this.runtimeCounter.Minimum = 0D;
            this.runtimeCounter.Name = "runtimeCounter";
            this.runtimeCounter.Offline = false;
            this.runtimeCounter.SetPoint = 2D;
            this.runtimeCounter.SetWarningPointColor = System.Drawing.Color.Green;
            this.runtimeCounter.ShowExtents = true;
            this.runtimeCounter.ShowMaximum = true;
            this.runtimeCounter.ShowMinimum = true;
            this.runtimeCounter.ShowSetPointLine = true;
            this.runtimeCounter.ShowTickMarks = false;
            this.runtimeCounter.ShowWarningPointLine = false;
            this.runtimeCounter.Unbounded = false;
            this.runtimeCounter.Value = 0D;
            this.runtimeCounter.WarningPoint = 2D;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // runtimeUnits
            // 
            this.runtimeUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.runtimeUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.WindowStyle;
            this.runtimeUnits.ConsoleFontStyle = ElveZa.FontStyleType.Recessive;
            this.runtimeUnits.DecimalPlaces = -1;
            this.runtimeUnits.Exclusive = false;
            resources.ApplyResources(this.runtimeUnits, "runtimeUnits");
            this.runtimeUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.runtimeUnits.Name = "runtimeUnits";
            this.runtimeUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Custom;
            this.runtimeUnits.Offline = false;
            this.runtimeUnits.WordWrap = false;
            // 
            // wavelengthUnits
            // 
            this.wavelengthUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.wavelengthUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.WindowStyle;
            this.wavelengthUnits.ConsoleFontStyle = ElveZa.FontStyleType.Recessive;
            this.wavelengthUnits.DecimalPlaces = -1;
            this.wavelengthUnits.Exclusive = false;
            resources.ApplyResources(this.wavelengthUnits, "wavelengthUnits");
            this.wavelengthUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.wavelengthUnits.Name = "wavelengthUnits";
            this.wavelengthUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Custom;
            this.wavelengthUnits.Offline = false;
            this.wavelengthUnits.WordWrap = false;
            // 
            // resolutionUnits
            // 
            this.resolutionUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.resolutionUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.WindowStyle;
            this.resolutionUnits.ConsoleFontStyle = ElveZa.FontStyleType.Recessive;
            this.resolutionUnits.DecimalPlaces = -1;
            this.resolutionUnits.Exclusive = false;
            resources.ApplyResources(this.resolutionUnits, "resolutionUnits");
            this.resolutionUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.resolutionUnits.Name = "resolutionUnits";
            this.resolutionUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Custom;
            this.resolutionUnits.Offline = false;
            this.resolutionUnits.WordWrap = false;
            // 
            // filterTimeUnits
            // 
            this.filterTimeUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.filterTimeUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.WindowStyle;
            this.filterTimeUnits.ConsoleFontStyle = ElveZa.FontStyleType.Recessive;
            this.filterTimeUnits.DecimalPlaces = -1;
            this.filterTimeUnits.Exclusive = false;
            resources.ApplyResources(this.filterTimeUnits, "filterTimeUnits");
            this.filterTimeUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.filterTimeUnits.Name = "filterTimeUnits";
            this.filterTimeUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Custom;
            this.filterTimeUnits.Offline = false;
            this.filterTimeUnits.WordWrap = false;
            // 
            // sampRateUnits
            // 
            this.sampRateUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.sampRateUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.WindowStyle;
            this.sampRateUnits.ConsoleFontStyle = ElveZa.FontStyleType.Recessive;
            this.sampRateUnits.DecimalPlaces = -1;
            this.sampRateUnits.Exclusive = false;
            resources.ApplyResources(this.sampRateUnits, "sampRateUnits");
            this.sampRateUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.sampRateUnits.Name = "sampRateUnits";
            this.sampRateUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Custom;
            this.sampRateUnits.Offline = false;
            this.sampRateUnits.WordWrap = false;
            // 
            // expTimeUnits
            // 
            this.expTimeUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.expTimeUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.WindowStyle;
            this.expTimeUnits.ConsoleFontStyle = ElveZa.FontStyleType.Recessive;
            this.expTimeUnits.DecimalPlaces = -1;
            this.expTimeUnits.Exclusive = false;
            resources.ApplyResources(this.expTimeUnits, "expTimeUnits");
            this.expTimeUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.expTimeUnits.Name = "expTimeUnits";
            this.expTimeUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Custom;
            this.expTimeUnits.Offline = false;
            this.expTimeUnits.WordWrap = false;
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonStyle;
            this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.EmphasizedBold;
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
            // NoiseDriftDiagSimplified
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.expTimeUnits);
            this.Controls.Add(this.sampRateUnits);
            this.Controls.Add(this.filterTimeUnits);
            this.Controls.Add(this.resolutionUnits);
            this.Controls.Add(this.wavelengthUnits);
            this.Controls.Add(this.runtimeUnits);
            this.Controls.Add(this.runtimeCounter);
            this.Controls.Add(this.wavelengthEdit);
            this.Controls.Add(this.filterTimeEdit);
            this.Controls.Add(this.runTimeEdit);
            this.Controls.Add(this.resultsPanel);
            this.Controls.Add(this.functionState);
            this.Controls.Add(this.samplingRateCombo);
            this.Controls.Add(this.resolutionCombo);
            this.Controls.Add(this.wavelengthLabel);
            this.Controls.Add(this.FilterTimeLabel);
            this.Controls.Add(this.ResolutionLabel);
            this.Controls.Add(this.SampRateLabel);
            this.Controls.Add(this.runtimeLabel);
            this.Controls.Add(this.resultsButton);
            this.Controls.Add(this.startStopButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.ExpTimeLabel);
            this.Controls.Add(this.exposureTimeCombo);
            this.Controls.Add(this.filterTimeCombo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NoiseDriftDiagSimplified";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.NoiseDrift_Load);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExpTimeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exposureTimeCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterTimeCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.samplingRateCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterTimeEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resolutionCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wavelengthLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FilterTimeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResolutionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SampRateLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            this.resultsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel44)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel45)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalDrift)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentPeakNoise)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wavelengthEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wavelengthUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resolutionUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterTimeUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampRateUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expTimeUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
		#endregion


        #region ctrlRunTimeEdit validating
        /// <summary>
        /// Rounds the run time to one decimal place (halves away from zero) and writes it back
        /// before checking it, so a value outside 1 to 180 minutes stays in the box in rounded form
        /// while focus is held there.
        /// </summary>
        private void ctrlRunTime_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool cancel = false;
            float value = 0;
            
            value = runTimeEdit.Value;
            float roundedVal = System.Convert.ToSingle(Math.Round(value, 1, MidpointRounding.AwayFromZero));
            runTimeEdit.Value = roundedVal;

            if ((roundedVal < 1f) || (roundedVal > 180f))
            {
                string message = string.Format(Resources.GetString("PDANoiseDrift_FilterTimeOutOfRange"), (1f).ToString(AcquityResources.NumericFormat), (180f).ToString(AcquityResources.NumericFormat));
                AcquityMessageBox.Show(this, message, Resources.GetString("WARN_Invalid"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Warning);
                cancel = true;
            }

            e.Cancel = cancel;
        }
        #endregion


        #region form load processing
        //(1) Populate combo boxes
        //(2) Instrument command and response sequence:
        //   (i) CommandStartWatchDog + response
        //   (ii) CommandEnableRunX + response
        //   (iii) CommandPrimeMethod + response
        //   (iv) CommandTriggerMethod + response
        //   (v) CommandGetChannelData (call repeatedly untill system state becomes idle)
        //   (vi) CommandStopWatchDog + response
        private void NoiseDrift_Load(object sender, System.EventArgs e)
        {
            try
            {
          
            // Detector types other than these three keep the designer default of 230 nm.
            switch (PDAGlobals.Compat(iRemotePDA.Name).DetectorType)
            {
                case ElveZa.Remote.ServerLibEnum.PDADetType.optPDADetEuropa:
                    wavelengthEdit.Value = 254;
                    break;
                case ElveZa.Remote.ServerLibEnum.PDADetType.optPDADetMineva:
                    wavelengthEdit.Value = 230;
                    break;
                case ElveZa.Remote.ServerLibEnum.PDADetType.optPDADetKatmai:
                    wavelengthEdit.Value = 230;
                    break;
            }
      
            // The selection must exist before UpdateMinMaxWavelengthRange reads it; setting
            // SelectedIndex also fires resolutionCombo_SelectedIndexChanged, which computes the
            // same range and focuses the wavelength box.
            PopulateResolutionCombo();
            resolutionCombo.SelectedIndex = 2;
            UpdateMinMaxWavelengthRange();

            // The sampling rate is chosen before the filter time combo gets a selection because
            // UpdateFilterTimeConstantEdit indexes the filter rules by
            // samplingRateCombo.SelectedIndex; selecting a rate here calls it with the
            // still-unselected filter index -1, which falls to the default branch.
            PopulateSamplingRate();
            switch (PDAGlobals.Compat(iRemotePDA.Name).DetectorType)
            {
                case ElveZa.Remote.ServerLibEnum.PDADetType.optPDADetEuropa:
                    samplingRateCombo.SelectedIndex = 1;
                    break;
                case ElveZa.Remote.ServerLibEnum.PDADetType.optPDADetMineva:
                    samplingRateCombo.SelectedIndex = 3;
                    break;
                case ElveZa.Remote.ServerLibEnum.PDADetType.optPDADetKatmai:
                    samplingRateCombo.SelectedIndex = 1;
                    break;
            }

            PopulateExposureTime();
            // Selecting read-all fires exposureTimeCombo_SelectedIndexChanged, which keeps the
            // combo as a fixed drop-down list.
            exposureTimeCombo.SelectedIndex = (int)(PDAConstants.UI_READOUT_MODE_ENUM.ReadAll);

            PopulateFilterTimeConstantCtrls();
            // This selection fires filterTimeCombo_SelectedIndexChanged, which replaces whatever
            // the sampling-rate step put in the filter edit with the normal rate and disables it.
            filterTimeCombo.SelectedIndex = (int)(PDAConstants.UI_FILTERTIMECONST_ENUM.Normal);
            }
            catch (Exception E)
            {
                TraceLog.WriteException(E, "Exception in NoiseDrift_Load()");
            }
        }
        private void PopulateResolutionCombo()
        {
            // Rebuilds the items from the resolution list, replacing the designer's resource
            // items, so combo indexes line up with UI_RESOLUTION_LIST indexes used in Start and
            // UpdateMinMaxWavelengthRange.
            resolutionCombo.Items.Clear();

            for (int i = 0; i < PDAConstants.UI_RESOLUTION_LIST.Length; i++)
            {
                string item = PDAConstants.UI_RESOLUTION_LIST[i].ToString(AcquityResources.NumericFormat);
                resolutionCombo.Items.Add(item);
            }
        }

        private void PopulateSamplingRate()
        {
            for (int i = 0; i < PDAConstants.UI_SAMPLINGRATE_LIST.Length; i++)
                samplingRateCombo.Items.Add(PDAConstants.UI_SAMPLINGRATE_LIST[i]);
        }

        private void PopulateExposureTime()
        {
            for (int i = 0; i < PDAConstants.UI_EXPOSURETIME_LIST.Length; i++)
                exposureTimeCombo.Items.Add(PDAConstants.UI_EXPOSURETIME_LIST[i]);
        }
        private void exposureTimeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only the expose-read-collect mode lets the user type an exposure time; switching the
            // style to DropDown makes the text editable and SelectAll readies it for replacement.
            if (exposureTimeCombo.SelectedIndex == (int)(PDAConstants.UI_READOUT_MODE_ENUM.ExposeReadCollect))
            {
                exposureTimeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
                exposureTimeCombo.SelectAll();
            }
            else
                exposureTimeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        }
        //Populates filter time constant combo with the following strings:
        //Fast, Normal, Slow, None, Enter Value
        private void PopulateFilterTimeConstantCtrls()
        {
            for (int i = 0; i < PDAConstants.UI_FILTERTIMECONST_LIST.Length; i++)
                filterTimeCombo.Items.Add(PDAConstants.UI_FILTERTIMECONST_LIST[i]);

        }

        private void UpdateFilterTimeConstantEdit(PDAConstants.UI_FILTERTIMECONST_ENUM filterSelection)
        {
            // Every preset writes the rule value for the current sampling rate and locks the edit;
            // only EnterValue, or any unknown index such as -1, unlocks it and starts from the
            // normal rate.
            filterTimeEdit.DecimalPlaces = 4;
            switch (filterSelection)
            {
                case PDAConstants.UI_FILTERTIMECONST_ENUM.Fast:
                    filterTimeEdit.Enabled = false;
                    filterTimeEdit.Value = PDAConstants.UI_FILTERTIMECONST_RULES_LIST[samplingRateCombo.SelectedIndex].fastRate;
                    break;
                case PDAConstants.UI_FILTERTIMECONST_ENUM.Normal:
                    filterTimeEdit.Enabled = false;
                    filterTimeEdit.Value = PDAConstants.UI_FILTERTIMECONST_RULES_LIST[samplingRateCombo.SelectedIndex].normalRate;
                    break;
                case PDAConstants.UI_FILTERTIMECONST_ENUM.Slow:
                    filterTimeEdit.Enabled = false;
                    filterTimeEdit.Value = PDAConstants.UI_FILTERTIMECONST_RULES_LIST[samplingRateCombo.SelectedIndex].slowRate;
                    break;
                case PDAConstants.UI_FILTERTIMECONST_ENUM.None:
                    filterTimeEdit.Enabled = false;
                    filterTimeEdit.Value = 0;
                    break;
                case PDAConstants.UI_FILTERTIMECONST_ENUM.EnterValue:
                default:
                    filterTimeEdit.Enabled = true;
                    filterTimeEdit.Value = PDAConstants.UI_FILTERTIMECONST_RULES_LIST[samplingRateCombo.SelectedIndex].normalRate;
                    filterTimeEdit.SelectAll();
                    break;
            }
        }

        /// <summary>
        /// Only a typed value (index -1) or the expose-read-collect entry is checked; other presets
        /// pass. Text that fails to parse cancels without a message, while a parsed value outside
        /// the minimum for this detector type to 1000 shows a warning, and either way a parsed
        /// value is rewritten with one decimal.
        /// </summary>
        private void exposureTimeCombo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool cancel = false;

            float minExposureTime;

            switch (PDAGlobals.Compat(iRemotePDA.Name).DetectorType)
            {
                case ElveZa.Remote.ServerLibEnum.PDADetType.optPDADetEuropa:
                case ElveZa.Remote.ServerLibEnum.PDADetType.optPDADetKatmai:
                    minExposureTime = PDAConstants.MIN_EXPOSURE_TIME_SELECTIVE_ACCESS;
                    break;
                case ElveZa.Remote.ServerLibEnum.PDADetType.optPDADetMineva:
                    minExposureTime = PDAConstants.MIN_EXPOSURE_TIME_CONVENTIONAL_READ_ALL;
                    break;
                default:
                    minExposureTime = PDAConstants.MIN_EXPOSURE_TIME_CONVENTIONAL_READ_ALL;
                    break;
            }

            if ((exposureTimeCombo.SelectedIndex == -1) || (exposureTimeCombo.SelectedIndex == (int)(PDAConstants.UI_READOUT_MODE_ENUM.ExposeReadCollect)))
            {
                float value = 0;
                try
                {
                    value = System.Convert.ToSingle(exposureTimeCombo.Text, AcquityResources.NumericFormat);
                }
                catch
                {
                    cancel = true;
                }
                if (!cancel)
                {
                    if ((value < minExposureTime) || (value > 1000f))
                    {
                        string message = string.Format(Resources.GetString("PDANoiseDrift_FilterTimeOutOfRange"), minExposureTime.ToString("0.0", AcquityResources.NumericFormat), (1000f).ToString("0.0", AcquityResources.NumericFormat));
                        AcquityMessageBox.Show(this, message, Resources.GetString("WARN_Invalid"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Warning);
                        cancel = true;
                    }

                    exposureTimeCombo.Text = (value).ToString("0.0", AcquityResources.NumericFormat);
                }
            }

            e.Cancel = cancel;
        }

        private void filterTimeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The combo index is cast straight to the enum, so the item order from
            // UI_FILTERTIMECONST_LIST must match UI_FILTERTIMECONST_ENUM.
            UpdateFilterTimeConstantEdit((PDAConstants.UI_FILTERTIMECONST_ENUM)filterTimeCombo.SelectedIndex);
        }

        private void filterTimeEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool cancel = false;
            float value = 0;
            value = filterTimeEdit.Value;
            // Snaps the entry to the nearest multiple of the current sampling rate's increment.
            // Example: with an increment of 0.05, 0.12 / 0.05 = 2.4 rounds to 2 and becomes 0.10;
            // Math.Round sends exact halves to the even neighbour.
            float roundedVal = (value) / PDAConstants.UI_FILTERTIMECONST_RULES_LIST[samplingRateCombo.SelectedIndex].increment;
            roundedVal = System.Convert.ToSingle(Math.Round(roundedVal));
            value = roundedVal * PDAConstants.UI_FILTERTIMECONST_RULES_LIST[samplingRateCombo.SelectedIndex].increment;
            if ((value < PDAConstants.UI_FILTERTIMECONST_RULES_LIST[samplingRateCombo.SelectedIndex].rangeMin) || (value > PDAConstants.UI_FILTERTIMECONST_RULES_LIST[samplingRateCombo.SelectedIndex].rangeMax))
            {
                string message = string.Format(Resources.GetString("PDANoiseDrift_FilterTimeOutOfRange"), PDAConstants.UI_FILTERTIMECONST_RULES_LIST[samplingRateCombo.SelectedIndex].rangeMin.ToString("0.0000", AcquityResources.NumericFormat), PDAConstants.UI_FILTERTIMECONST_RULES_LIST[samplingRateCombo.SelectedIndex].rangeMax.ToString("0.0000", AcquityResources.NumericFormat));
                AcquityMessageBox.Show(this, message, Resources.GetString("WARN_Invalid"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Warning);
                cancel = true;
            }
            // The snapped value is written back even when it is out of range, and the cancel keeps
            // focus in the box.
            filterTimeEdit.Value = value;
            e.Cancel = cancel;
        }

        private void samplingRateCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Filter values depend on the sampling rate, so a new rate refreshes the edit; a
            // custom entry is then dropped by switching to Normal, which fires
            // filterTimeCombo_SelectedIndexChanged and refreshes the edit once more.
            UpdateFilterTimeConstantEdit((PDAConstants.UI_FILTERTIMECONST_ENUM)filterTimeCombo.SelectedIndex);

            if (filterTimeCombo.SelectedIndex == (int)(PDAConstants.UI_FILTERTIMECONST_ENUM.EnterValue))
                filterTimeCombo.SelectedIndex = (int)PDAConstants.UI_FILTERTIMECONST_ENUM.Normal;
        }
        #endregion


        #region Start, InitiateRun, GetLoadedMethod ...
        /// <summary>
        /// Returns false when the method XML cannot be built or an exception occurs; on success the
        /// instrument work continues on the initiateRun thread and this returns at once.
        /// </summary>
        protected bool Start()
        {
            try
            {
                standardDataObject.Reset();
                //	lambdaMin is the first wavelength recorded by the instrument based on the range
                //	selected by the UI (400...800nm in Mineva for example) in multiples of resolution. 
                //	Same as START_WAVELENGTH, Same as "lowestRecordedWavelength" in the Standard Data
                //	Object structure <-- this is what is received from the instrument in the auxiliary data
                //	MaxWavelength = "highestRecordedWavelength"
                //	lowestRecordedWavelength = lambdaMin = 190 usually (need MinWavelength for HIST file)
                //	highestRecordedWavelength = lambdaMax usually 800 (need maxWavelength for HIST file)
                EnableRunCtrls(false);
                // Resets the processing state machine so the status handler starts a fresh None,
                // ReadyForProcess, Processing sequence for this run.
                noiseAndDriftDataStatus = DataStatus.None;


                disallowStateUpdate = true;
                functionState.Text = Resources.GetString("PDANoiseDriftSimplified_InitiatingRun");
                float runTime = runTimeEdit.Value;
                float lambdaMin = System.Convert.ToSingle(MinWavelength);
                float lambdaMax = System.Convert.ToSingle(MaxWavelength);
                userSelectedWavelength = wavelengthEdit.Value;	//This is used in calculateKeyWavelengths to get xbase and ybase
                // The instrument runs 0.6 minutes longer than the entered time, e.g. 15 becomes
                // 15.6; InitiateRun recomputes the same sum for Specify3DChannel and EnableRun, so
                // both places must change together.
                float totalRunTime = 0.6f + runTime;
                float Res = PDAConstants.UI_RESOLUTION_LIST[resolutionCombo.SelectedIndex];
                float tmrFilter = filterTimeEdit.Value;
                float samplingRate = PDAConstants.UI_SAMPLINGRATE_LIST[samplingRateCombo.SelectedIndex];
                bool autoExp = exposureTimeCombo.SelectedIndex == (int)PDAConstants.UI_READOUT_MODE_ENUM.ReadAll;
                // Read-all mode sends 0 here and "AutoExposure_0" in the method XML; any other
                // mode parses the combo's text with the display number format.
                float expTime = autoExp == true ? 0 : System.Convert.ToSingle(exposureTimeCombo.Text, AcquityResources.NumericFormat);

                //Compute the numbers used to call ComputeNoise:
                //totalNumberOfPoints used for the actual data collection
                totalNumberOfPoints = System.Convert.ToInt32(runTime * samplingRate * 60);
                //Number of points after 0.5 minutes (30 seconds) 
                totalPointsToSkip = System.Convert.ToInt32(NUMBER_OF_SKIP_MINUTES * samplingRate * 60);
                //Number of points in a 1/2 minute duration
                segmentPoints = System.Convert.ToInt32(NUMBER_OF_SEGMENT_MINUTES * samplingRate * 60);

                // The counts just computed use Convert.ToInt32, which rounds to the nearest
                // integer with ties to even; with 15 minutes at a sampling rate of 20 they come to
                // 18000 total points, 600 skipped and 600 per segment.
                targetResults.runTime = runTime;
                targetResults.wavelength = userSelectedWavelength;
                targetResults.resolution = Res;
                targetResults.filterTimeConst = tmrFilter;
                targetResults.samplingRate = samplingRate;
                targetResults.autoExp = autoExp;
                targetResults.exposureTime = expTime;

                methodXml = GetLoadedMethodXMLString(totalRunTime, lambdaMin, lambdaMax,
                    Res, tmrFilter, samplingRate, autoExp, expTime);

                // An empty string means GetLoadedMethodXMLString caught an exception and logged
                // it.
                if (methodXml.Length == 0)
                    return false;

                initiateRun = new Thread(new ThreadStart(this.InitiateRun));
                initiateRun.Start();

                disallowStateUpdate = false;
                return true;
            }
            catch (System.Exception e)
            {
                TraceLog.WriteException(e, "Exception in Start()");
                return false;
            }
        }

        /// <summary>
        /// Runs on the initiateRun thread started by Start, so the instrument calls happen off the
        /// UI thread; any exception is only logged and okToGetData then stays false.
        /// </summary>
        private void InitiateRun()
        {
            try
            {
                if (null != iRemotePDA)
                {
                    iRemotePDA.SetMethod(methodXml, true, false);

                    int status = 0;
                    iRemotePDA.GetChannelData(out status);
                    // Reads the control from this worker thread, which works only because the
                    // constructor turned off the cross-thread check.
                    float runTime = runTimeEdit.Value;
                    float totalRunTime = 0.6f + runTime;
                    iRemotePDA.Specify3DChannel(totalRunTime);
                    //Any changes to these calls/the sequence will need discussion with the instrument
                    //also note that iRemotePDA.GetPDA data should be called after EnableRun (but how data does not 
                    //start getting collected until method is triggered)
                    iRemotePDA.EnableRun(false, totalRunTime);
                    iRemotePDA.WaitForReadyToTrigger(out status);
                    iRemotePDA.TriggerMethod();
                    // Only after the trigger does the realtime callback start pulling packets into
                    // standardDataObject.
                    okToGetData = true;
                }
            }
            catch (System.Exception e)
            {
                TraceLog.WriteException(e, "Exception in InitiateRun()");
            }
        }
        private string GetLoadedMethodXMLString(float totalRunTime, float startWavelength, float endWavelength,
            float resolution, float filterTimeConst, float samplingRate, bool autoExp, float expTime)
        {
            try
            {
                // The folder holding the instrument method templates comes from the local-machine
                // registry; a missing key makes OpenSubKey return null and the next line throw,
                // which ends in the empty-string return.
                RegistryKey rkHKLM = Registry.LocalMachine;
                rkHKLM = rkHKLM.OpenSubKey("SOFTWARE\\Talrelor\\Instruments");
                string htmlDir = (string)rkHKLM.GetValue("HTMLDirectory");

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                //<InstrumentType>[Mineva,W2998,Weleaf]</InstrumentType>
                string instrumentType = iRemotePDA.InstrumentType;
                // Without valid identity information the file name stays empty, so Load targets
                // the instrument folder itself, throws, and this method returns an empty string.
                string pdaMethodFile = string.Empty;
                if (identityInfo != null && identityInfo.IsValid)
                    pdaMethodFile = identityInfo.FilenameRoot + "-" + identityInfo.Instance("Method") + ".xml";

                //Load XML(default_channel_params for Minereva) file subject to modification here for new run
                xmlDoc.Load(htmlDir + @"\" + instrumentType + @"\" + pdaMethodFile);
                XmlNode root = xmlDoc.DocumentElement;
                // Numbers are written with the invariant format so the instrument always sees a
                // dot as the decimal separator, whatever the user's culture.
                root["RunTime"].InnerText = totalRunTime.ToString("0.00", NumberFormatInfo.InvariantInfo);
                root["TimeConstant"].InnerText = filterTimeConst.ToString("0.000", NumberFormatInfo.InvariantInfo);
                root["DataRate"].InnerText = samplingRate.ToString("0", NumberFormatInfo.InvariantInfo);
                root["ExposureTime"].InnerText = autoExp ? "AutoExposure_0" : expTime.ToString("0.0", NumberFormatInfo.InvariantInfo);
                XmlNode specChannelnode = root.SelectSingleNode("SpectralChannel");
                specChannelnode["StartWavelength"].InnerText = startWavelength.ToString("0", NumberFormatInfo.InvariantInfo);
                specChannelnode["EndWavelength"].InnerText = endWavelength.ToString("0", NumberFormatInfo.InvariantInfo);
                specChannelnode["Resolution"].InnerText = resolution.ToString("0.0", NumberFormatInfo.InvariantInfo);
                XmlNode channel1node = root.SelectSingleNode("Channel1");
                // Turns off the template's first single-wavelength channel, leaving only the
                // spectral channel configured here.
                channel1node["Enable"].InnerText = "false";
                // Returns the root element's markup, which leaves out any XML declaration of the
                // loaded file.
                string xml = root.OuterXml;
                string test = xmlDoc.OuterXml;
                return (string)xml.Clone();
            }
            catch (Exception E)
            {
                TraceLog.WriteException(E, "Exception in GetLoadedMethodXMLString()");
                return string.Empty;
            }
        }

        /// <summary>
        /// Locks or unlocks every run setting together; it is called with false in Start and with
        /// true on abort and when results are displayed.
        /// </summary>
        private void EnableRunCtrls(bool enable)
        {
            runTimeEdit.Enabled = enable;
            wavelengthEdit.Enabled = enable;
            resolutionCombo.Enabled = enable;
            filterTimeCombo.Enabled = enable;
            filterTimeEdit.Enabled = enable;
            samplingRateCombo.Enabled = enable;
            exposureTimeCombo.Enabled = enable;
        }
        #endregion


        #region parent functions
        protected void ClearResults()
        {
            totalDrift.Text = "";
            segmentPeakNoise.Text = "";
        }
        #endregion


        #region parent functions
        /// <summary>
        /// Wraps the instrument status XML in a one-item queue for the realtime thread; on failure
        /// the item is an empty string, which the display handler cannot load and so only logs.
        /// </summary>
        protected System.Collections.Queue GetStatus()
        {
            string strQueueOutStat = "";
            Queue queueOut;

            try
            {
              
                strQueueOutStat = PDAGlobals.Compat(this.iRemotePDA.Name).PDAStatusXml;
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e, "Exception in GetStatus() - iRemotePDA.PdaStatusXml property failed");
                strQueueOutStat = "";
            }

            queueOut = new Queue();

            queueOut.Enqueue(strQueueOutStat);

            return queueOut;
        }
        #endregion
        #region GetData
        //Data Contract: uint32
        //Error Codes: None
        protected int GetData()
        {
            // The count goes in as the buffer size and comes back as the number of bytes returned;
            // only a count above zero and below 300000 is stored, and a failed call gives 0.
            byte[] array = new byte[300000];
            int cnt = 300000;
            try
            {
                int status = 0;
                iRemotePDA.GetPDAData(status, ref cnt, ref array);
            }
            catch (System.Exception e)
            {
                TraceLog.WriteException(e, "Exception in GetData() - iRemotePDA.GetPDAData() failed");
                cnt = 0;
            }
            if ((0 < cnt) && (cnt < 300000))
            {
                standardDataObject.AddRawData(cnt, array);
            }
            return cnt;
        }
        #endregion
        #region InstrumentAbort

        /// <summary>
        /// Resets the instrument and unlocks the settings; it does not change the button states,
        /// which the callers set.
        /// </summary>
        protected void InstrumentAbort()
        {
            if (null != iRemotePDA)
                iRemotePDA.ResetPDA();
            EnableRunCtrls(true);
        }

        #endregion
        #region ProcessNoiseAndDriftData NoiseAndDriftResults GetResults
        /// <summary>
        /// Runs on the processNoiseAndDriftData thread. If fewer spectra than totalNumberOfPoints
        /// arrived, or anything throws, the status becomes Error and the status handler keeps
        /// showing the processing error text.
        /// </summary>
        private void ProcessNoiseAndDriftData()
        {
            try
            {
                if (standardDataObject.GetNumberOfSpectra() >= totalNumberOfPoints)
                {
                    standardDataObject.CompleteRun();

                    float[] dataPtr = null;
                    // Takes the series at the selected wavelength with the first totalPointsToSkip
                    // points dropped.
                    standardDataObject.GetRunData(userSelectedWavelength, totalPointsToSkip, ref dataPtr);
                    double drift = 0;
                    double segPeakNoise = 0;

                    // A conversion of 1.0 keeps both results in AU. With 18000 total and 600
                    // skipped points, ComputeNoise sees 17400 points in 29 whole segments of 600;
                    // drift is the fitted slope times 17400 and the noise is the sum of the 29
                    // segment peak-to-peak values divided by 29.
                    ComputeNoise(dataPtr
                        , totalNumberOfPoints - totalPointsToSkip
                        , segmentPoints, 1.0d, out drift, out segPeakNoise);

                    // the ID in targeResults is used to store the wavelength
                    targetResults.Wavelength = userSelectedWavelength;
                    // Scales AU to micro-AU, e.g. a drift of 0.0005 AU is stored as 500.
                    targetResults.DriftMicroAU = System.Convert.ToSingle(drift * 1e6);
                    targetResults.SegPeakNoiseMicroAU = System.Convert.ToSingle(segPeakNoise * 1e6);

                    // Writing the per-wavelength files happens before the status changes, so a
                    // failure there also ends as Error instead of ProcessedDataAvailable.
                    CalcResultsForAllWavelengthsAndSave();

                    noiseAndDriftDataStatus = DataStatus.ProcessedDataAvailable;
                }
                else
                {
                    noiseAndDriftDataStatus = DataStatus.Error;
                }

            }
            catch
            {
                noiseAndDriftDataStatus = DataStatus.Error;
            }
        }
        /// <summary>
        /// resultsInXML is always set to true; the XML comes from serializing targetResults, and
        /// the stream is rewound to read back what was just written.
        /// </summary>
        protected void GetResults(out string resultsXml, out bool resultsInXML)
        {
            resultsInXML = true;
            resultsXml = "";
            XmlSerializer serializer = new XmlSerializer(typeof(NoiseAndDriftResults));
            MemoryStream stream = new MemoryStream();
            serializer.Serialize(stream, targetResults);
            if (stream.CanSeek)
            {
                stream.Position = 0;
                StreamReader reader = new StreamReader(stream);
                resultsXml = reader.ReadToEnd();
            }
        }
        #endregion
        #region CalcResultsForAllWavelengthsAndSave
        private void CalcResultsForAllWavelengthsAndSave()
        {
            // Every .csv file in the log directory is deleted first, so only the raw and result
            // files of the latest run remain there.
            string dir = AcquitySettings.LogDirectory + "\\";
            DeleteOldResults(dir);

            string rawFile = dir + "NoiseAndDriftRawData-" + DateTime.Now.ToString("dddd-MMMM-dd-yyyy-T_HH-mm-ss") + ".csv";
            standardDataObject.WriteRawData(rawFile);

            Queue resultsQueue = new Queue();
            float wavelength = 0;
            // for Comma to merge with the other queue format to RES file
            // Noise And Drift (NAD) result queue fields should be similar to these
            NoiseAndDriftHeader header = new NoiseAndDriftHeader();
            // The auxiliary data bytes are decoded as UTF-16 text before being parsed as XML.
            UnicodeEncoding u = new UnicodeEncoding();
            byte[] auxiliaryDataBytes = standardDataObject.auxiliaryData;
            string dataIn = u.GetString(auxiliaryDataBytes);

            // ParseAuxData fills these 512-slot arrays by index, and SaveToDataFile writes one row
            // for each slot.
            int[] energyArray = new int[512];
            float[] wavelengthArray = new float[512];

            ParseAuxData(dataIn, ref energyArray, ref wavelengthArray, ref header);

            for (int i = 0; i < standardDataObject.wavelengthList.Length; i++)
            {
                float[] dataPtr = null;

                // the ID in queue is a float that can be converted to int, to get the actual float value
                // of the start wavelength value out of the data packet, we need to use the actual value passed.
                if (!standardDataObject.GetRunData(i, totalPointsToSkip, ref dataPtr, ref wavelength))
                    return;
                double drift = 0;
                double segPeakNoise = 0;

                ComputeNoise(dataPtr
                    , totalNumberOfPoints - totalPointsToSkip
                    , segmentPoints, 1.0d, out drift, out segPeakNoise);
                // These per-wavelength results stay in AU, unlike the micro-AU values in
                // targetResults.
                resultsQueue.Enqueue(new NoiseAndDriftResults(wavelength, drift, segPeakNoise));
            }

            SaveToDataFile(resultsQueue, wavelengthArray, energyArray, header);
        }
        #endregion
        #region DeleteOldResults
        /// <summary>
        /// Deletion failures are logged one file at a time so the remaining files are still tried.
        /// </summary>
        private void DeleteOldResults(string directory)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(directory);
            FileInfo[] removeInfo = dirInfo.GetFiles("*.csv");
            foreach (FileInfo info in removeInfo)
            {
                try
                {
                    info.Delete();
                }
                catch (Exception E)
                {
                    TraceLog.WriteException("Error deleteing .csv file: " + E);
                }
            }
        }
        #endregion
        #region ParseAuxData
        /// <summary>
        /// The XPath prefix comes from the identity information; when that is missing the paths
        /// start at the document root. Missing nodes or elements throw, which the processing thread
        /// turns into the Error state.
        /// </summary>
        private void ParseAuxData(string dataIn, ref int[] dataOut, ref float[] index, ref NoiseAndDriftHeader header)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(dataIn);
            XmlNode root = doc.DocumentElement;

            string xpath = string.Empty;
            if (identityInfo != null && identityInfo.IsValid)
                xpath = "/" + identityInfo.RootElement("Spectrum");

            //We need to find the following nodes from the aux data in the first packet:
            //Energy and Wavelength Node (only in the first packet comes in that this node shows up)
            //Data point tag's X child from Spectrum/Spectra/Point3D/data/Point
            //Data point tag's Z child ""        ""                ""
            //Populating the fields of the NoiseAndDriftHeader
            //Instrument node
            XmlNode instNode = doc.SelectSingleNode(xpath + "/Instrument");
            header.model = instNode["Model"].InnerText;
            header.firmware = instNode["Firmware"].InnerText;
            header.serialNumber = instNode["SerialNumber"].InnerText;
            header.lampSerialNumber = instNode["LampSN"].InnerText;
            header.lampHours = instNode["LampHours"].InnerText;
            //Calibration node
            instNode = doc.SelectSingleNode(xpath + "/Calibration");
            header.lambda1 = instNode["Lambda1"].InnerText;
            header.lambda512 = instNode["Lambda512"].InnerText;
            header.calType = instNode["CalibrationType"].InnerText;
            //AcquisitionParameters node
            instNode = doc.SelectSingleNode(xpath + "/AcquisitionParameters");
            header.sampleRate = System.Convert.ToSingle(instNode["SamplingRate"].InnerText, NumberFormatInfo.InvariantInfo);
            //Spectrum node::Spectra node::Point3D node::data node, then for each point and specific energy array
            XmlNodeList nodeList = doc.SelectNodes(xpath + "/Spectra/Point3D/Data/Point");
            // Point Y values fill the energy array and Z values the wavelength array at the same
            // index, so more than 512 points would overrun the caller's arrays.
            for (int i = 0; i < nodeList.Count; i++)
            {
                dataOut[i] = System.Convert.ToInt32(nodeList[i]["Y"].InnerText);
                index[i] = System.Convert.ToSingle(nodeList[i]["Z"].InnerText, NumberFormatInfo.InvariantInfo);
            }
        }
        #endregion
        #region SaveToDataFile and CSV stuff
        //Writes the header (above the column headings) and the data (columns, see order below) to the CSV file
        //Order of columns in CSV (needs to be consistent with header construction)
        private void SaveToDataFile(Queue resultsQueue, float[] wavelengthArray, int[] energyArray, NoiseAndDriftHeader header)
        {
            // Any exception while writing is swallowed, so a failed results file is not reported
            // anywhere.
            try
            {
                string csvdata;

                string dir = AcquitySettings.LogDirectory + "\\";
                string justfile = "NoiseAndDriftResult-" + DateTime.Now.ToString("dddd-MMMM-dd-yyyy-T_HH-mm-ss") + ".csv";
                StreamWriter w = new StreamWriter(dir + justfile, false);

                WriteHeader(justfile, header, resultsQueue.Count, ref w);
                w.WriteLine(); w.WriteLine();

                csvdata = Resources.GetString("PDANoiseDriftSimplified_Headings");

                w.WriteLine(csvdata);

                // Result rows are paired with the aux rows in order; once the queue is empty, only
                // the wavelength and energy columns are filled, and the empty fourth column
                // separates the two groups.
                for (int i = 0; i < wavelengthArray.Length; i++)
                {
                    if (resultsQueue.Count > 0)
                    {
                        NoiseAndDriftResults rx = (NoiseAndDriftResults)resultsQueue.Dequeue();
                        csvdata = String.Format("{0},{1},{2},,{3},{4}", rx.Wavelength, rx.DriftMicroAU,
                            rx.SegPeakNoiseMicroAU,
                            wavelengthArray[i], energyArray[i]);
                    }
                    else
                    {
                        csvdata = String.Format(",,,,{0},{1},", wavelengthArray[i], energyArray[i]);
                    }
                    w.WriteLine(csvdata);
                }
                w.Flush();
                w.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each header line holds two label/value pairs: Write puts the first pair and WriteLine
        /// ends the line with the second. The last pair has no line end, which the caller's two
        /// WriteLine calls supply.
        /// </summary>
        private void WriteHeader(string filename, NoiseAndDriftHeader h, int numberOfZvalues, ref StreamWriter w)
        {
            w.Write(String.Format("File,{0},,", filename));
            w.WriteLine(String.Format("Date,{0},", DateTime.Now.ToString("dddd-MMMM-dd-yyyy-T_HH-mm-ss")));
            w.WriteLine();
            w.Write(String.Format("Filter Time Constant (sec),{0},,", targetResults.filterTimeConst));
            w.WriteLine(String.Format("Model,{0},", h.model));
            w.Write(String.Format("Reference Diode,{0},,", h.referenceDiode));
            w.WriteLine(String.Format("Firmware,{0},", h.firmware));
            w.Write(String.Format("Run Time (min),{0},,", targetResults.runTime));
            w.WriteLine(String.Format("Serial Number,{0},", h.serialNumber));
            w.Write(String.Format("Sample Rate (Hz),{0},,", h.sampleRate));
            w.WriteLine(String.Format("Lamp SN,{0},", h.lampSerialNumber));
            w.Write(String.Format("Exposure Time (ms),{0},,", targetResults.exposureTime));
            w.WriteLine(String.Format("Lamp Hours,{0},", h.lampHours));
            // Integer division gives whole segments only, e.g. (18000 - 600) / 600 = 29.
            w.Write(String.Format("Number of Segments,{0},,", (totalNumberOfPoints - totalPointsToSkip) / segmentPoints));
            w.WriteLine(String.Format("Lambda 1 (nm),{0},", h.lambda1));
            w.Write(String.Format("Segment Time (sec),{0},,", NUMBER_OF_SEGMENT_MINUTES * 60f));
            w.WriteLine(String.Format("Lambda 512 (nm),{0},", h.lambda512));
            w.Write(String.Format("Resolution (nm), {0},,", targetResults.resolution));
            w.WriteLine(String.Format("Calibration Type,{0},", h.calType));
            w.Write(String.Format("Number of Z-values,{0},,", numberOfZvalues));
        }
        #endregion
        #region DIsplayResults
        /// <summary>
        /// The element names drift and segPeakNoise must match NoiseAndDriftResults' serialized
        /// names; values are parsed as invariant and shown with three decimals, and the kept XML is
        /// what printButton_Click prints.
        /// </summary>
        protected void DisplayResults(System.Xml.XmlNode resultsRoot)
        {
            xmlResult = resultsRoot.OuterXml;
            // These are all microAU in the Results queue
            segmentPeakNoise.Text = System.Convert.ToSingle(resultsRoot["segPeakNoise"].InnerText, NumberFormatInfo.InvariantInfo).ToString("0.000", NumberFormatInfo.InvariantInfo);
            totalDrift.Text = System.Convert.ToSingle(resultsRoot["drift"].InnerText, NumberFormatInfo.InvariantInfo).ToString("0.000", NumberFormatInfo.InvariantInfo);
            printButton.Enabled = true;
            EnableRunCtrls(true);
        }
        #endregion
        #region extra status updates after the singles and send results
        protected void AdditionalStatusUpdateRunningOrNot(XmlNode asRoot)
        {
        }
        //-------------------------------------------------------------
        #region resultsButton_Click
        private void resultsButton_Click(object sender, System.EventArgs e)
        {
            // Toggles between a height that ends at the bottom of the results panel and the height
            // saved at construction.
            bShowResults = !bShowResults;
            
            Control panel = new Control();

            panel = this.resultsPanel;
            if (bShowResults)
            {
                int Height = panel.Top + panel.Size.Height + SystemInformation.CaptionHeight;
                this.Height = Height;
                this.resultsButton.Text = Resources.GetString("Diagnostic_HideResults");
            }
            else
            {
                this.Height = heightHideResults;
                this.resultsButton.Text = Resources.GetString("Diagnostic_ShowResults");
            }
        }
        #endregion
        #region ctrlWavelength validating
        /// <summary>
        /// Rounds to three decimals (halves away from zero) and checks against the range from the
        /// current resolution; the rounded value is written back even when the check fails and
        /// cancels.
        /// </summary>
        private void wavelengthEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool cancel = false;
            float value = 0;
            value = wavelengthEdit.Value;
            if (!cancel)
            {
                float roundedVal = System.Convert.ToSingle(Math.Round(value, 3, MidpointRounding.AwayFromZero));
                if ((roundedVal < System.Convert.ToSingle(MinWavelength)) || (roundedVal > System.Convert.ToSingle(MaxWavelength)))
                {
                    string message = string.Format(Resources.GetString("PDANoiseDrift_FilterTimeOutOfRange"), MinWavelength, MaxWavelength);
                    AcquityMessageBox.Show(this, message, Resources.GetString("WARN_Invalid"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Warning);
                    cancel = true;
                }
                wavelengthEdit.Value = roundedVal;
            }
            e.Cancel = cancel;
        }
        #endregion
        #region resolutionCombo_SelectedIndexChanged
        private void resolutionCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A new resolution changes the allowed range, and moving focus to the wavelength box
            // makes its range check run again when focus next leaves it.
            UpdateMinMaxWavelengthRange();
            wavelengthEdit.Focus();
        }

        #endregion
        #endregion


        
        #region RealTime callback methods
        /// <summary>
        /// Polled by the realtime thread: returns the status queue for the display event and, while
        /// okToGetData is set, also stores the next data packet.
        /// </summary>
        private void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            statusObject = null;
            if (null != Globals.s_IRemote)
            {
                Queue queueOut = GetStatus();
                statusObject = queueOut;
                if (okToGetData == true)
                {
                    int count = GetData();
                    //Grab the packets I can now (from the aux packet, if it is there
                    //to get the wavelengths recorded for later).
                }
            }
        }


        #region realtimeThread_DisplayStatusDataEvent
        /// <summary>
        /// It's ok now we open and close the run by the Diagnostics rsrc file, so don't packetize the LAST
        /// results this comes back with, for all these tests.
        /// </summary>
        /// <param name="oStatusAndData"></param>
        private void realtimeThread_DisplayStatusDataEvent(object oStatusAndData)
        {
            try
            {
                if (null != oStatusAndData)
                {
                    //If there is data it = packet containing data 

                    Queue inqueueOut = (Queue)oStatusAndData;
                    // The first queue item is always the status string from GetStatus; anything
                    // left after it is passed to AdditionalUpdateWithResidualQueue.
                    string xmlStatusString = (string)inqueueOut.Dequeue();
                    //Parse Status

                    XmlDocument statusDoc = new XmlDocument();
                    statusDoc.XmlResolver = null;
                    statusDoc.LoadXml(xmlStatusString);
                    XmlNode statusRoot = statusDoc.DocumentElement;

                    // State
                    stateIsIdle = iRemotePDA.IsIdle;
                    stateIsRunning = (statusRoot["State"].InnerText == Resources.GetICSEnumeration("tSystemState", "SystemStateRunning_4"));
                    stateIsError = (statusRoot["State"].InnerText == Resources.GetICSEnumeration("tSystemState", "SystemStateError_5"));

                    // get function of the current state
                    bool currentlyRunningbInstr = (statusRoot["Function"].InnerText == functionName);
                    if (currentlyRunningbInstr && stateIsRunning)
                    {
                        currentlyRunningThisTest = true;
                    }

                   // The first idle status enables the start and close buttons; an error status
                   // before that triggers one reset prompt and InstrumentAbort.
                   if (firstStatusRec == false && stateIsIdle)
                    {
                        firstStatusRec = true;
                        ClearResults();
                        if (startStopButton != null)
                            startStopButton.Enabled = true;
                        if (closeButton != null)
                            closeButton.Enabled = true;
                        if (runtimeCounter != null)
                            runtimeCounter.Unbounded = true;
                        FirstStatus(statusRoot);
                    }
                    else if (firstStatusRec == false && firstAbortAtt == false && stateIsError)
                    {
                        firstAbortAtt = true;
                        string message = Resources.GetString("DiagBase_ResetErrorMessage");
                        AcquityMessageBox.Show(this, message, Resources.GetString("DiagBase_ResettingCaption"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Information);
                        InstrumentAbort();
                    }

                    AdditionalStatusUpdateRunningOrNot(statusRoot);

                    if (inqueueOut.Count > 0)
                    {
                        // these AdditionalUpdate methods set state
                        AdditionalUpdateWithResidualQueue(inqueueOut);
                    }
                    // Post-run work happens only once the instrument is idle or in error and this
                    // test had been seen running.
                    if (stateIsIdle || stateIsError)
                    {
                        if (currentlyRunningThisTest)
                        {
                            if (aborted)
                            {
                                currentlyRunningThisTest = false;
                                aborted = false;
                                if (functionState != null)
                                    functionState.Text = "";
                                if (startStopButton != null)
                                {
                                    startStopButton.Text = START;
                                    startStopButton.Enabled = true;
                                }
                                if (closeButton != null)
                                    closeButton.Enabled = true;
                                OnDiagStopped();
                            }
                            else if (!stateIsError)
                            {
                                // The first idle update only marks data ready, so processing
                                // starts on the following update.
                                if (noiseAndDriftDataStatus == DataStatus.None)
                                {
                                    if (functionState != null)
                                        functionState.Text = "";
                                    noiseAndDriftDataStatus = DataStatus.ReadyForProcess;
                                }
                                else
                                    if (noiseAndDriftDataStatus == DataStatus.ReadyForProcess)
                                    {
                                        disallowStateUpdate = true;
                                        noiseAndDriftDataStatus = DataStatus.Processing;
                                        // Data collection stops here, before the worker thread
                                        // reads standardDataObject.
                                        okToGetData = false; //only stop getting data once we have all the data
                                        processNoiseAndDriftData = new Thread(new ThreadStart(this.ProcessNoiseAndDriftData));
                                        processNoiseAndDriftData.Start();
                                    }
                                    else
                                        if (noiseAndDriftDataStatus == DataStatus.ProcessedDataAvailable)
                                        {
                                            currentlyRunningThisTest = false;
                                            if (functionState != null)
                                                functionState.Text = "";
                                            if (startStopButton != null)
                                            {
                                                startStopButton.Text = START;
                                                startStopButton.Enabled = true;
                                            }
                                            if (closeButton != null)
                                                closeButton.Enabled = true;
                                            // Resets the buttons, shows and logs the results,
                                            // opens the results panel and returns the state
                                            // machine to None for the next run.
                                            OnDiagStopped();

                                            string resultsXml = "";
                                            bool resultsInXML;
                                            
                                            GetResults(out resultsXml, out resultsInXML);
                                            if (resultsXml != null || resultsXml != "")
                                            {
                                                //Needed to change to display the disk result, not the composite, and if the results aren't in the
                                                //XML they are still logged to disk in NoiseAndDriftResults
                                                if (resultsInXML)
                                                {
                                                    XmlDocument doc = new XmlDocument();
                                                    doc.LoadXml(resultsXml);
                                                    XmlNode resultsRoot = doc.DocumentElement;
                                                    DisplayResults(resultsRoot);
                                                }
                                                
                                                LogWriter logWriter = new LogWriter(Globals.s_IRemote.RemoteSystem.GetContext());
                                                logWriter.Diagnostic(this.functionNameToLog, this.instrName, resultsXml);
                                            }
                                            OnDiagResultsAvailable();
                                            noiseAndDriftDataStatus = DataStatus.None;
                                            disallowStateUpdate = false;
                                        }
                                        else
                                            if (noiseAndDriftDataStatus == DataStatus.Processing)
                                            {
                                                // While the worker thread runs, each idle update
                                                // repeats the processing message; the Error state
                                                // keeps its message and does not reset
                                                // currentlyRunningThisTest.
                                                disallowStateUpdate = true;
                                                functionState.Text = Resources.GetString("PDANoiseDriftSimplified_ProcessingData");
                                            }
                                            else
                                                if (noiseAndDriftDataStatus == DataStatus.Error)
                                                {
                                                    disallowStateUpdate = true;
                                                    functionState.Text = Resources.GetString("PDANoiseDriftSimplified_DataProcessingError");
                                                }
                            }
                            else
                                System.Windows.Forms.MessageBox.Show(Resources.GetString("PDANoiseDriftTestSimplified_CurrentlyRunning"));
                        }
                    }
                    // While this test is running, the counter follows the reported run time, and
                    // ActualExposureTime overwrites targetResults.exposureTime so the stored
                    // results carry the instrument's value.
                    if (currentlyRunningThisTest && currentlyRunningbInstr)
                    {

                        if (null != runtimeCounter)
                        {
                            // RunTime: 0-n in min
                            double rt = System.Convert.ToDouble(statusRoot["RunTime"].InnerText, NumberFormatInfo.InvariantInfo);
                            double trt = System.Convert.ToDouble(statusRoot["TotalRunTime"].InnerText, NumberFormatInfo.InvariantInfo);
                            // when total runtime is not available, use pre-defined base run time
                            this.runtime = trt;
                            bool ulimit;
                            if (trt <= 0) ulimit = true;
                            else ulimit = false;

                            runtimeCounter.Unbounded = ulimit;

                            // A total run time of zero or less leaves the counter unbounded with a
                            // 3-minute scale.
                            if (ulimit) trt = BASERUNTIME; //in minutes

                            // just to make sure rt counter does not show a negative number
                            runtimeCounter.Value = rt < 0 ? 0 : rt;
                            runtimeCounter.Maximum = trt;

                            this.targetResults.exposureTime = System.Convert.ToSingle(
                                statusRoot["ActualExposureTime"].InnerText, NumberFormatInfo.InvariantInfo);
                        }
                        if (functionState != null)
                            functionState.Text = statusRoot["FunctionTextID"].InnerText;

                        AdditionalStatusUpdateRunning(statusRoot);
                    }
                    else
                    {
                        // Outside a run the counter goes back to zero, and the state text is
                        // cleared unless a processing message must stay.
                        if (!disallowStateUpdate) functionState.Text = "";
                        runtimeCounter.Value = 0;
                    }
                }
            }
            catch (Exception E)
            {
                TraceLog.WriteException(E);
            }
        }
        #endregion
        #region "OnDiag..."

        protected void OnDiagStopped()
        {
        }
        protected virtual void OnDiagStarted()
        {
        }

        protected void FirstStatus(XmlNode asRoot)
        {
        }

        protected void AdditionalStatusUpdateRunning(XmlNode asRoot)
        {
        }

        protected void AdditionalUpdateWithResidualQueue(Queue queue)
        {
        }

        /// <summary>
        /// Opens the results panel if it is hidden, by running the same toggle as the results
        /// button.
        /// </summary>
        protected void OnDiagResultsAvailable()
        {
            if (!bShowResults)
                resultsButton_Click(this, new System.EventArgs());
        }
        #endregion
        //----------------------------------------

        private void closeButton_Click(object sender, System.EventArgs e)
        {
            // Stops data pulls and realtime updates before closing so the callbacks stop touching
            // the form.
            okToGetData = false;
            realtimeThread.EnableUpdates = false;
            Close();
        }

        private void startStopButton_Click(object sender, System.EventArgs e)
        {
            if (startStopButton.Text == START)
            {
                // A run can start only when the last status reported the instrument idle; after a
                // successful Start the button is disabled and the countdown re-enables it, now as
                // Stop, after six timer ticks.
                if (stateIsIdle)
                {
                    printButton.Enabled = false;
                    ClearResults();
                    if (!Start())
                        return;
                    startStopButton.Text = STOP;
                    startStopButton.Enabled = false;
                    closeButton.Enabled = false;
                    countDown = 6;
                    timer1.Enabled = true;
                    if (runtimeCounter != null)
                    {
                        runtimeCounter.Unbounded = true;
                        runtimeCounter.Value = 0;
                    }
                    OnDiagStarted();
                    aborted = false;

                }
                else
                {
                    AcquityMessageBox.Show(this, Resources.GetString("DiagBase_InstrumentBusyMessage"), Resources.GetString("ErrorCaption"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Warning);
                }
            }
            else
            {
                // Stopping resets the instrument and shows Start again but keeps it disabled; the
                // countdown and the idle status handler's abort branch bring the form back to a
                // usable state.
                aborted = true;
                InstrumentAbort();
                startStopButton.Text = START;
                startStopButton.Enabled = false;
                closeButton.Enabled = true;
                countDown = 6;
                timer1.Enabled = true;
            }
        }
        #region Accessors
        public Talrelor.Controls.CounterControl RuntimeCounter
        {
            get
            {
                return runtimeCounter;
            }
            set
            {
                runtimeCounter = value;
            }
        }
        public System.Windows.Forms.Button StartStopButton
        {
            get
            {
                return startStopButton;
            }
            set
            {
                // Each assignment disables the button and adds another click handler, so this
                // should be set once.
                startStopButton = (ConsoleButton)value;
                startStopButton.Enabled = false;
                startStopButton.Click += new EventHandler(this.startStopButton_Click);
            }
        }
        public System.Windows.Forms.Button CloseButton
        {
            get
            {
                return closeButton;
            }
            set
            {
                // Each assignment enables the button and adds another click handler, so this
                // should be set once.
                closeButton = (ConsoleButton)value;
                closeButton.Enabled = true;
                closeButton.Click += new EventHandler(this.closeButton_Click);

            }
        }
        public ConsoleLabel FunctionStateLabel
        {
            get
            {
                return functionState;
            }
            set
            {
                functionState = value;
            }
        }

        //The instrument identifier (e.g. PDA, TUV, etc.) used with the Diagnostic Interface Identity
        protected string InstrIdentifier
        {
            get
            {
                return instrName;
            }
            set
            {
                instrName = value;
            }
        }
        private string functionName;

        private string functionNameToLog;	// User-understandable version of the function name

        protected string FunctionNameToLog			// User-understandable version of the function name
        {
            get { return functionNameToLog; }
            set { functionNameToLog = value; }
        }
        protected string FunctionName
        {
            get { return functionName; }
            set { functionName = value; }
        }
        private string instrName;
        #region CommonInitialization
        /// <summary>
        /// Creates the realtime thread that drives both status callbacks and turns its updates on.
        /// </summary>
        private void CommonInitialization()
        {
            functionName = "";
            functionNameToLog = "";
            instrName = "";
            stateIsIdle = false;
            stateIsRunning = false;
            stateIsError = false;
            realtimeThread = new RealtimeThread(this);
            realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(this.realtimeThread_DisplayStatusDataEvent);
            realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(this.realtimeThread_RealTimeThreadEvent);
            realtimeThread.EnableUpdates = true;
        }
        #endregion
        /// <summary>
        /// Adds user, system and instrument lines only for non-empty values, then ends with CRLF.
        /// </summary>
        protected string GetPrintHeader()
        {
            StringBuilder xx = new StringBuilder();
            string userName = Globals.User;
            string cdsSystem = Globals.systemStyle.Name;
            string systemName = InstrIdentifier;

            if (userName.Length > 0)
            {
                xx.AppendFormat(Resources.GetString("DiagBase_User"), userName);
            }
            if (cdsSystem.Length > 0)
            {
                xx.AppendFormat(Resources.GetString("DiagBase_System"), cdsSystem);
            }
            if (systemName.Length > 0)
            {
                xx.AppendFormat(Resources.GetString("DiagBase_Instrument"), systemName);
            }

            xx.Append("\r\n");
            return xx.ToString();
        }


        protected virtual void Print(string body)
        {
            Print(FunctionNameToLog, body);
        }

        protected virtual void Print(string title, string body)
        {
            string header = GetPrintHeader();
            AcquityPrintDocument document = new AcquityPrintDocument(title, header);
            document.AddText( body );

            PrintDialog printDialog = new PrintDialog();
            printDialog.Document = document;

            // Printing happens only when the dialog returns OK, using the printer the user picked.
            DialogResult dr = printDialog.ShowDialog();

            if (dr == DialogResult.OK)
            {
                document.PrinterSettings = printDialog.PrinterSettings;
                document.Print();
            }
        }

		//Timer is set to 1 second, countDown is initialized to 6
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Before the first press countDown starts at -1, so these ticks only push it further
            // below zero.
            countDown--;
            if (countDown == 0)
            {
                timer1.Enabled = false;
                startStopButton.Enabled = true;
            }
        }
        #endregion
        #endregion

        private void printButton_Click(object sender, System.EventArgs e)
        {
            // xmlResult is set only by DisplayResults, which is also what enables this button.
            string text = XmlToText(xmlResult);
            Print(text);
        }

        private void helpButton_Click(object sender, System.EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }

        //Builds the printable text of the method settings and results from the results XML
        public static string XmlToText(string xmlIn)
        {
            // Values are read with the invariant format and shown with the display format; if
            // parsing fails, the input XML is returned unchanged.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlIn);
                XmlNode root = doc.DocumentElement;
                IFormatProvider invariant = NumberFormatInfo.InvariantInfo;
                IFormatProvider display = AcquityResources.NumericFormat;

                StringBuilder text = new StringBuilder();
                text.AppendFormat(Resources.GetString("PDA_Title"), Resources.GetString("PDANoiseAndDrift_Test"));

                // method settings
                text.Append(Resources.GetString("PDANoiseDrift_MethodPrintLabel"));
                text.AppendFormat(Resources.GetString("PDANoiseDrift_MethodRuntimeLabel"),
                    System.Convert.ToSingle(root["runTime"].InnerText, invariant).ToString("0", display));
                text.AppendFormat(Resources.GetString("PDANoiseDrift_MethodWavelenLabel"),
                    System.Convert.ToSingle(root["wavelength"].InnerText, invariant).ToString("0", display));
                text.AppendFormat(Resources.GetString("PDANoiseDrift_MethodResolutionLabel"),
                    System.Convert.ToSingle(root["resolution"].InnerText, invariant).ToString("0.0", display));
                text.AppendFormat(Resources.GetString("PDANoiseDrift_MethodFilterTCLabel"),
                    System.Convert.ToSingle(root["filterTimeConst"].InnerText, invariant).ToString("0.000", display));
                text.AppendFormat(Resources.GetString("PDANoiseDrift_MethodSampleRateLabel"),
                    System.Convert.ToSingle(root["samplingRate"].InnerText, invariant).ToString("0", display));
                // Only the exact text "true" counts as yes.
                text.AppendFormat(Resources.GetString("PDANoiseDrift_MethodAutoExpLabel"),
                    root["autoExp"].InnerText == "true" ? YES : NO);
                text.AppendFormat(Resources.GetString("PDANoiseDrift_MethodExpTimeLabel"),
                    System.Convert.ToSingle(root["exposureTime"].InnerText, invariant).ToString("0.0", display));
                text.Append(Resources.GetString("NEWLINE"));

                // results
                text.Append(Resources.GetString("PDANoiseDrift_ResultPrintLabel"));
                text.AppendFormat(Resources.GetString("PDANoiseDrift_ResultDriftLabel"),
                    System.Convert.ToSingle(root["drift"].InnerText, invariant).ToString("0.000", display));
                text.AppendFormat(Resources.GetString("PDANoiseDrift_ResultSegPeakLabel"),
                    System.Convert.ToSingle(root["segPeakNoise"].InnerText, invariant).ToString("0.000", display));

                return text.ToString();
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
                return xmlIn;
            }
        }
	}
}
