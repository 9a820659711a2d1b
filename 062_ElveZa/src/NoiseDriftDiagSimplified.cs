/*
 * Runs a timed noise and drift measurement on a remote PDA detector from a dialog. The user sets
 * run time, wavelength, resolution, sampling rate, exposure and filter time; Start then fills an
 * XML method template, and a worker thread loads and triggers that method. A RealtimeThread
 * callback polls status XML and, once the run is triggered, pulls raw spectra into a
 * StandardDataObject. Its display callback drives the DataStatus state machine: it waits for the
 * instrument to go idle, hands processing to a second worker thread, then shows, logs and prints
 * the results. ComputeNoise fits least-squares lines per fixed segment for peak noise and over the
 * whole run for drift, for the chosen wavelength and for every wavelength written to CSV. The UI
 * thread and both workers share plain fields (okToGetData, noiseAndDriftDataStatus,
 * standardDataObject), and the constructor turns off the cross-thread control check.
 */
namespace ElveZa
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Threading;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Globalization;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;
    using Microsoft.Win32;

    using ElveZa.Remote;

    /// <summary>
    /// Dialog form that owns the whole test cycle: parameter entry and validation, method building,
    /// run start and abort, status polling, data processing and result display or printing.
    /// </summary>
    public class NoiseDriftDiagSimplified : System.Windows.Forms.Form
    {
        #region Fields

        private System.ComponentModel.IContainer components;

        private Queue mSpectrumQueue = new Queue();
        private Queue mRawDataQueue = new Queue();
        /// <summary>
        /// Set by the first status that reports idle; until then the Start button stays disabled by
        /// the StartStopButton setter.
        /// </summary>
        private bool firstStatusRec = false;
        /// <summary>
        /// Ensures the reset prompt shown for an error state before the first idle status appears
        /// at most once per dialog.
        /// </summary>
        private bool firstAbortAtt = false;
        /// <summary>
        /// Set by the Stop branch of startStopButton_Click so the next idle or error status takes
        /// the abort path instead of processing data.
        /// </summary>
        private bool aborted = false;
        /// <summary>
        /// Becomes true only when a status reports running with this dialog's function name; idle
        /// or error statuses are acted on only while it is set.
        /// </summary>
        private bool currentlyRunningThisTest = false;
        /// <summary>
        /// Tick count left before timer1_Tick re-enables the Start/Stop button; -1 means no
        /// countdown is pending.
        /// </summary>
        private int countDown = -1;
        /// <summary>
        /// Button captions; startStopButton_Click compares the button text against START to decide
        /// whether a click starts or aborts.
        /// </summary>
        private string START = Resources.GetString("START");
        private string STOP = Resources.GetString("STOP");
        /// <summary>
        /// Counter maximum in minutes used when the instrument reports a total run time of zero or
        /// less.
        /// </summary>
        private const double BASERUNTIME = 3.0;

        private Remote.IRemotePDA iRemotePDA;
        /// <summary>
        /// Background poller; its RealTimeThreadEvent callback collects status and data, and
        /// DisplayStatusDataEvent receives that result.
        /// </summary>
        private RealtimeThread realtimeThread;

        /// <summary>
        /// Compared with the status XML "Function" element to tell whether a running instrument is
        /// executing this test.
        /// </summary>
        private string functionName;
        /// <summary>
        /// Name passed to the diagnostic log and used as the print title.
        /// </summary>
        private string functionNameToLog;
        /// <summary>
        /// Instrument identifier for the log entry and the print header; set in the constructor
        /// through InstrIdentifier.
        /// </summary>
        private string instrName;
        /// <summary>
        /// Method XML built by Start and read by the InitiateRun worker thread, so Start must
        /// assign it before the thread starts.
        /// </summary>
        private string methodXml = "";

        /// <summary>
        /// Latest state flags from the status callback; stateIsIdle gates the Start click and comes
        /// from the remote object rather than the XML.
        /// </summary>
        private bool stateIsIdle = false;
        private bool stateIsRunning = false;
        private bool stateIsError = false;

        /// <summary>
        /// Last total run time reported by the instrument while this test runs.
        /// </summary>
        private double runtime;

        /// <summary>
        /// Accumulates raw spectra appended by GetData during the run; the processing thread reads
        /// it, and Start resets it before each run.
        /// </summary>
        private StandardDataObject standardDataObject = new StandardDataObject();

        #region UI Fields

        private ConsoleLabel ExpTimeLabel;
        private ConsoleLabel SampRateLabel;
        private ConsoleLabel ResolutionLabel;
        private ConsoleLabel FilterTimeLabel;

        #endregion

        #region UI Combo Fields

        private ConsoleDropdown resolutionCombo;

        #endregion

        #region UI Textbox Fields

        private ConsoleTextBox runTimeEdit;

        #endregion

        #region UI Checkbox Fields

        private ConsoleTextBox filterTimeEdit;
        private ConsoleDropdown samplingRateCombo;
        private ConsoleDropdown filterTimeCombo;
        private ConsoleDropdown exposureTimeCombo;

        #endregion

        #region UI Label Fields

        private ConsoleLabel functionState;

        #endregion

        #region UI Button Fields

        private ConsoleButton resultsButton;
        private ConsoleButton startStopButton;
        private ConsoleButton closeButton;

        #endregion

        #region Results Fields

        private System.Windows.Forms.Panel resultsPanel;

        private ConsoleLabel consoleLabel2;

        private ConsoleButton printButton;
        #endregion

        private ConsoleTextBox wavelengthEdit;
        private Talrelor.Controls.CounterControl runtimeCounter;

        private string typelabel;

        /// <summary>
        /// Form height with the results panel hidden, captured in the constructor from the designer
        /// size before any toggle.
        /// </summary>
        int heightHideResults;
        /// <summary>
        /// Whether the results panel is currently shown; resultsButton_Click flips it and resizes
        /// the form.
        /// </summary>
        bool bShowResults = false;

        Queue mSelectedWavelenQueue = new Queue();

        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// Processing stage shared by the status callback (UI side) and the processing thread,
        /// which writes ProcessedDataAvailable or Error.
        /// </summary>
        private NoiseDriftDiagSimplified.DataStatus noiseAndDriftDataStatus;

        #region UI Control Fields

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

        #endregion

        private ConsoleButton helpButton;
        /// <summary>
        /// Collects run parameters in Start, then the computed single-wavelength drift and noise;
        /// GetResults serializes it to XML.
        /// </summary>
        private NoiseAndDriftResults targetResults = new NoiseAndDriftResults();

        private Queue residualDataQueue = new Queue();

        private string PDANOISEANDDRIFTTEST = Resources.GetString("PDANoiseAndDrift_Test");
        private string DRIFTTEST = Resources.GetString("PDANoiseAndDrift_Test");

        /// <summary>
        /// Worker that runs ProcessNoiseAndDriftData so parsing and file writing do not block
        /// status handling.
        /// </summary>
        private Thread processNoiseAndDriftData = null;

        /// <summary>
        /// Worker that runs InitiateRun, because setting up and waiting for trigger readiness can
        /// take a while.
        /// </summary>
        private Thread initiateRun = null;

        /// <summary>
        /// Results XML kept by DisplayResults for the Print button.
        /// </summary>
        private string xmlResult = "";
        /// <summary>
        /// Supplies the method template file name and the root element name used when parsing
        /// auxiliary data.
        /// </summary>
        private IdentityInfo identityInfo = Identity.Info();

        /// <summary>
        /// While true, the status handler does not clear the function state label, so messages such
        /// as "initiating" or "processing" stay visible.
        /// </summary>
        private bool disallowStateUpdate = false;
        /// <summary>
        /// START_TIME and RUNTIME_DELTA (minutes) are added to the user run time so the instrument
        /// run covers the requested time plus lead-in.
        /// </summary>
        private const float START_TIME = 0.5f;
        private const float RUNTIME_DELTA = 0.1f;

        private const int maxLength = 520;
        /// <summary>
        /// Spectra expected for the user run time: minutes × sampling rate × 60.
        /// </summary>
        int totalNumberOfPoints = 0;
        /// <summary>
        /// Leading points dropped before analysis: half a minute of data at the chosen rate.
        /// </summary>
        int totalPointsToSkip = 0;
        /// <summary>
        /// Points per noise segment: half a minute at the chosen rate, so segment count is (total −
        /// skipped) / segment.
        /// </summary>
        int segmentPoints = 0;
        /// <summary>
        /// Wavelength picked for the headline result; Start captures it so the processing thread
        /// does not read the edit box.
        /// </summary>
        float userSelectedWavelength = 0;
        const float NUMBER_OF_SKIP_MINUTES = 0.5f;
        /// <summary>
        /// Both are in minutes; WriteHeader's literal segment time of 30 seconds matches this
        /// value, so change both together.
        /// </summary>
        const float NUMBER_OF_SEGMENT_MINUTES = 0.5f;

        /// <summary>
        /// Control when to get data
        /// </summary>
        private bool okToGetData = false;

        /// <summary>
        /// Allowed wavelength limits for the current resolution, recomputed by
        /// UpdateMinMaxWavelengthRange; they validate the wavelength and become the method's start
        /// and end wavelengths.
        /// </summary>
        private int MinWavelength;
        private int MaxWavelength;

        #endregion

        #region Constructors

        /// <summary>
        /// Designer-only constructor: lays out controls but creates no realtime thread, remote link
        /// or Start/Close click wiring.
        /// </summary>
        public NoiseDriftDiagSimplified()
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
            }
            catch(Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Runtime constructor. Poller setup comes first, then the layout. After that it stores the
        /// remote PDA and wires the buttons through the property setters, which attach the click
        /// handlers. Last, it records the collapsed form height. Any exception here is discarded
        /// without logging.
        /// </summary>
        public NoiseDriftDiagSimplified(Remote.IRemotePDA iRemote)
        {   
            try
            {
                // Creates the poller and subscribes its events before the controls exist; the
                // callbacks touch controls only after the form has been built.
                CommonInitialization();

                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                // Set to autoscale font
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

                ConsoleStyles.ChangeBackground(this, ElveZa.BackgroundStyleType.FormScreen);
                ConsoleStyles.ChangeBackground(resultsPanel, ElveZa.BackgroundStyleType.PlotSurface);

                // Must precede the InstrIdentifier assignment below, which reads the remote name.
                iRemotePDA = iRemote;

                typelabel = Resources.GetString("MICRO_AU_LABEL");

                // Allow cross-thread calls.
                Control.CheckForIllegalCrossThreadCalls = false;

                // These assignments run the property setters, which attach click handlers;
                // assigning again would add duplicate handlers.
                StartStopButton = startStopButton;
                CloseButton = closeButton;
                FunctionStateLabel = functionState;
                RuntimeCounter = runtimeCounter;
                InstrIdentifier = PDAGlobals.Compat(iRemotePDA.Name).PDAName;
                // This is the function text that later status XML must report for the dialog to
                // treat a run as its own.
                FunctionName = Resources.GetICSEnumeration("tFunction", "Fid_Function_1001");
                FunctionNameToLog = PDANOISEANDDRIFTTEST;

                // Hide results panel by default
                heightHideResults = SystemInformation.CaptionHeight + ClientSize.Height;
            }
            catch(Exception)
            {  
            }
        }

        /// <summary>
        /// Do the initialization required for both constructors
        /// </summary>
        private void CommonInitialization()
        {
            // Clears identity and state fields, then creates the RealtimeThread and subscribes its
            // two callbacks before turning updates on.
            functionName = "";
            functionNameToLog = "";
            instrName = "";
            stateIsIdle = false;
            stateIsRunning = false;
            stateIsError = false;

            realtimeThread = new RealtimeThread(this);
            realtimeThread.DisplayStatusDataEvent += 
                new RealtimeThread.DisplayStatusDataHandler(
                realtimeThread_DisplayStatusDataEvent);
            realtimeThread.RealTimeThreadEvent +=
                new RealtimeThread.RealTimeThreadHandler(
                realtimeThread_RealTimeThreadEvent);
            realtimeThread.EnableUpdates = true;
        }

        /// <summary>
        /// Derives the usable wavelength window from the instrument's maximum wavelength and the
        /// selected resolution. Half of (resolution − range) is rounded with Math.Round's default
        /// to-even rule and trimmed from both ends. Example: on an 800 nm instrument with a
        /// resolution of 4.8, (4.8 − 1.2) / 2 = 1.8 rounds to 2, so the window is 192 to 798.
        /// resolutionCombo must already have a selection or the list lookup throws.
        /// </summary>
        private void UpdateMinMaxWavelengthRange()
        {
            float minnm_upper = 0.0f;
            float maxnm_upper = 0.0f;
            float range = 0.0f;
            // Instruments reporting exactly 800 use a 190–800 span; every other maximum falls back
            // to 190–500 with a smaller range constant.
            if (PDAGlobals.Compat(iRemotePDA.Name).MaxInstrumentWavelength == 800)
            {
                minnm_upper = 190.0f;
                maxnm_upper = 800.0f;
                range = 1.2f;
            }
            else
            {
                minnm_upper = 190.0f;
                maxnm_upper = 500.0f;
                range = 0.6f;
            }
            float res = PdaDataTypes.PDAConstants.UI_RESOLUTION_LIST[resolutionCombo.SelectedIndex];
            MinWavelength = Convert.ToInt32(minnm_upper + Math.Round(Convert.ToDouble((res - range) / 2.0)));
            MaxWavelength = Convert.ToInt32(maxnm_upper - Math.Round(Convert.ToDouble((res - range) / 2.0)));
        }

        #endregion

        #region Dispose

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

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. Besides placing controls, it hooks the Validating and
        /// SelectedIndexChanged handlers, starts timer1 at a 1000 ms interval and hides the help
        /// button. The Start/Stop and Close clicks are not wired here; the property setters do
        /// that.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoiseDriftDiagSimplified));
            this.runTimeEdit = new ConsoleTextBox();
            this.runtimeLabel = new ConsoleLabel();
            this.ExpTimeLabel = new ConsoleLabel();
            this.exposureTimeCombo = new ConsoleDropdown();
            this.filterTimeCombo = new ConsoleDropdown();
            this.samplingRateCombo = new ConsoleDropdown();
            this.filterTimeEdit = new ConsoleTextBox();
            this.resolutionCombo = new ConsoleDropdown();
            this.wavelengthLabel = new ConsoleLabel();
            this.FilterTimeLabel = new ConsoleLabel();
            this.ResolutionLabel = new ConsoleLabel();
            this.SampRateLabel = new ConsoleLabel();
            this.functionState = new ConsoleLabel();
            this.resultsButton = new ConsoleButton();
            this.startStopButton = new ConsoleButton();
            this.closeButton = new ConsoleButton();
            this.resultsPanel = new System.Windows.Forms.Panel();
            this.consoleLabel5 = new ConsoleLabel();
            this.consoleLabel44 = new ConsoleLabel();
            this.consoleLabel45 = new ConsoleLabel();
            this.totalDrift = new ConsoleLabel();
            this.segmentPeakNoise = new ConsoleLabel();
            this.consoleLabel4 = new ConsoleLabel();
            this.consoleLabel2 = new ConsoleLabel();
            this.printButton = new ConsoleButton();
            this.wavelengthEdit = new ConsoleTextBox();
            this.runtimeCounter = new Talrelor.Controls.CounterControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.runtimeUnits = new ConsoleLabel();
            this.wavelengthUnits = new ConsoleLabel();
            this.resolutionUnits = new ConsoleLabel();
            this.filterTimeUnits = new ConsoleLabel();
            this.sampRateUnits = new ConsoleLabel();
            this.expTimeUnits = new ConsoleLabel();
            this.helpButton = new ConsoleButton();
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
            this.runTimeEdit.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelRaised;
            this.runTimeEdit.ConsoleFontStyle = ElveZa.FontStyleType.Field;
            this.runTimeEdit.Exclusive = false;
            resources.ApplyResources(this.runTimeEdit, "runTimeEdit");
            this.runTimeEdit.ForeColor = System.Drawing.Color.Navy;
            this.runTimeEdit.HasError = false;
            this.runTimeEdit.InitializationType = ConsoleTextBox.InitializationTypeEnum.None;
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
            this.runtimeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormScreen;
            this.runtimeLabel.ConsoleFontStyle = ElveZa.FontStyleType.WindowLabel;
            this.runtimeLabel.DecimalPlaces = -1;
            this.runtimeLabel.Exclusive = false;
            resources.ApplyResources(this.runtimeLabel, "runtimeLabel");
            this.runtimeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.runtimeLabel.Name = "runtimeLabel";
            this.runtimeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
            this.runtimeLabel.Offline = false;
            this.runtimeLabel.WordWrap = false;
            // 
            // ExpTimeLabel
            // 
            this.ExpTimeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ExpTimeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormScreen;
            this.ExpTimeLabel.ConsoleFontStyle = ElveZa.FontStyleType.WindowLabel;
            this.ExpTimeLabel.DecimalPlaces = -1;
            this.ExpTimeLabel.Exclusive = false;
            resources.ApplyResources(this.ExpTimeLabel, "ExpTimeLabel");
            this.ExpTimeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.ExpTimeLabel.Name = "ExpTimeLabel";
            this.ExpTimeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
            this.ExpTimeLabel.Offline = false;
            this.ExpTimeLabel.WordWrap = false;
            // 
            // exposureTimeCombo
            // 
            this.exposureTimeCombo.BackColor = System.Drawing.Color.White;
            this.exposureTimeCombo.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelRaised;
            this.exposureTimeCombo.ConsoleFontStyle = ElveZa.FontStyleType.Field;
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
            this.filterTimeCombo.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelRaised;
            this.filterTimeCombo.ConsoleFontStyle = ElveZa.FontStyleType.Field;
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
            this.samplingRateCombo.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelRaised;
            this.samplingRateCombo.ConsoleFontStyle = ElveZa.FontStyleType.Field;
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
            this.filterTimeEdit.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelRaised;
            this.filterTimeEdit.ConsoleFontStyle = ElveZa.FontStyleType.Field;
            this.filterTimeEdit.DecimalPlaces = 4;
            resources.ApplyResources(this.filterTimeEdit, "filterTimeEdit");
            this.filterTimeEdit.Exclusive = false;
            this.filterTimeEdit.ForeColor = System.Drawing.Color.Navy;
            this.filterTimeEdit.HasError = false;
            this.filterTimeEdit.InitializationType = ConsoleTextBox.InitializationTypeEnum.None;
            this.filterTimeEdit.InvariantText = "1.0000";
            this.filterTimeEdit.Name = "filterTimeEdit";
            this.filterTimeEdit.OffIsZero = false;
            this.filterTimeEdit.Offline = false;
            this.filterTimeEdit.ToolTip = "";
            this.filterTimeEdit.ValidationElement = null;
            this.filterTimeEdit.ValidationSchema = null;
            this.filterTimeEdit.ValidationXPath = null;
            this.filterTimeEdit.Value = 1F;
            this.filterTimeEdit.Validating += new System.ComponentModel.CancelEventHandler(this.filterTimeEdit_Validating);
            // 
            // resolutionCombo
            // 
            this.resolutionCombo.BackColor = System.Drawing.Color.White;
            this.resolutionCombo.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelRaised;
            this.resolutionCombo.ConsoleFontStyle = ElveZa.FontStyleType.Field;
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
            this.wavelengthLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormScreen;
            this.wavelengthLabel.ConsoleFontStyle = ElveZa.FontStyleType.WindowLabel;
            this.wavelengthLabel.DecimalPlaces = -1;
            this.wavelengthLabel.Exclusive = false;
            resources.ApplyResources(this.wavelengthLabel, "wavelengthLabel");
            this.wavelengthLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.wavelengthLabel.Name = "wavelengthLabel";
            this.wavelengthLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
            this.wavelengthLabel.Offline = false;
            this.wavelengthLabel.WordWrap = false;
            // 
            // FilterTimeLabel
            // 
            this.FilterTimeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.FilterTimeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormScreen;
            this.FilterTimeLabel.ConsoleFontStyle = ElveZa.FontStyleType.WindowLabel;
            this.FilterTimeLabel.DecimalPlaces = -1;
            this.FilterTimeLabel.Exclusive = false;
            resources.ApplyResources(this.FilterTimeLabel, "FilterTimeLabel");
            this.FilterTimeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.FilterTimeLabel.Name = "FilterTimeLabel";
            this.FilterTimeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
            this.FilterTimeLabel.Offline = false;
            this.FilterTimeLabel.WordWrap = false;
            // 
            // ResolutionLabel
            // 
            this.ResolutionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ResolutionLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormScreen;
            this.ResolutionLabel.ConsoleFontStyle = ElveZa.FontStyleType.WindowLabel;
            this.ResolutionLabel.DecimalPlaces = -1;
            this.ResolutionLabel.Exclusive = false;
            resources.ApplyResources(this.ResolutionLabel, "ResolutionLabel");
            this.ResolutionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.ResolutionLabel.Name = "ResolutionLabel";
            this.ResolutionLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
            this.ResolutionLabel.Offline = false;
            this.ResolutionLabel.WordWrap = false;
            // 
            // SampRateLabel
            // 
            this.SampRateLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.SampRateLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormScreen;
            this.SampRateLabel.ConsoleFontStyle = ElveZa.FontStyleType.WindowLabel;
            this.SampRateLabel.DecimalPlaces = -1;
            this.SampRateLabel.Exclusive = false;
            resources.ApplyResources(this.SampRateLabel, "SampRateLabel");
            this.SampRateLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.SampRateLabel.Name = "SampRateLabel";
            this.SampRateLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
            this.SampRateLabel.Offline = false;
            this.SampRateLabel.WordWrap = false;
            // 
            // functionState
            // 
            this.functionState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.functionState.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormScreen;
            this.functionState.ConsoleFontStyle = ElveZa.FontStyleType.WindowTitle;
            this.functionState.DecimalPlaces = -1;
            this.functionState.Exclusive = false;
            resources.ApplyResources(this.functionState, "functionState");
            this.functionState.ForeColor = System.Drawing.Color.Navy;
            this.functionState.Name = "functionState";
            this.functionState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
            this.functionState.Offline = false;
            this.functionState.WordWrap = false;
            // 
            // resultsButton
            // 
            this.resultsButton.BackColor = System.Drawing.Color.GreenYellow;
            this.resultsButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.resultsButton.ConsoleFontStyle = ElveZa.FontStyleType.LabelUnderlined;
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
            this.startStopButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.startStopButton.ConsoleFontStyle = ElveZa.FontStyleType.LabelUnderlined;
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
            this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.LabelUnderlined;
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
            this.consoleLabel5.ConsoleBackStyle = ElveZa.BackgroundStyleType.PlotSurface;
            this.consoleLabel5.ConsoleFontStyle = ElveZa.FontStyleType.ParameterLabel;
            this.consoleLabel5.DecimalPlaces = -1;
            this.consoleLabel5.Exclusive = false;
            resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
            this.consoleLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel5.Name = "consoleLabel5";
            this.consoleLabel5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
            this.consoleLabel5.Offline = false;
            this.consoleLabel5.WordWrap = false;
            // 
            // consoleLabel44
            // 
            this.consoleLabel44.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel44.ConsoleBackStyle = ElveZa.BackgroundStyleType.PlotSurface;
            this.consoleLabel44.ConsoleFontStyle = ElveZa.FontStyleType.WindowLabel;
            this.consoleLabel44.DecimalPlaces = -1;
            this.consoleLabel44.Exclusive = false;
            resources.ApplyResources(this.consoleLabel44, "consoleLabel44");
            this.consoleLabel44.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel44.Name = "consoleLabel44";
            this.consoleLabel44.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
            this.consoleLabel44.Offline = false;
            this.consoleLabel44.WordWrap = false;
            // 
            // consoleLabel45
            // 
            this.consoleLabel45.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel45.ConsoleBackStyle = ElveZa.BackgroundStyleType.PlotSurface;
            this.consoleLabel45.ConsoleFontStyle = ElveZa.FontStyleType.ParameterLabel;
            this.consoleLabel45.DecimalPlaces = -1;
            this.consoleLabel45.Exclusive = false;
            resources.ApplyResources(this.consoleLabel45, "consoleLabel45");
            this.consoleLabel45.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel45.Name = "consoleLabel45";
            this.consoleLabel45.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
            this.consoleLabel45.Offline = false;
            this.consoleLabel45.WordWrap = false;
            // 
            // totalDrift
            // 
            this.totalDrift.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.totalDrift.ConsoleBackStyle = ElveZa.BackgroundStyleType.PlotSurface;
            this.totalDrift.ConsoleFontStyle = ElveZa.FontStyleType.LCD;
            this.totalDrift.DecimalPlaces = -1;
            this.totalDrift.Exclusive = false;
            resources.ApplyResources(this.totalDrift, "totalDrift");
            this.totalDrift.ForeColor = System.Drawing.Color.Navy;
            this.totalDrift.Name = "totalDrift";
            this.totalDrift.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
            this.totalDrift.Offline = false;
            this.totalDrift.WordWrap = false;
            // 
            // segmentPeakNoise
            // 
            this.segmentPeakNoise.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.segmentPeakNoise.ConsoleBackStyle = ElveZa.BackgroundStyleType.PlotSurface;
            this.segmentPeakNoise.ConsoleFontStyle = ElveZa.FontStyleType.LCD;
            this.segmentPeakNoise.DecimalPlaces = -1;
            this.segmentPeakNoise.Exclusive = false;
            resources.ApplyResources(this.segmentPeakNoise, "segmentPeakNoise");
            this.segmentPeakNoise.ForeColor = System.Drawing.Color.Navy;
            this.segmentPeakNoise.Name = "segmentPeakNoise";
            this.segmentPeakNoise.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
            this.segmentPeakNoise.Offline = false;
            this.segmentPeakNoise.WordWrap = false;
            // 
            // consoleLabel4
            // 
            this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.PlotSurface;
            this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.WindowLabel;
            this.consoleLabel4.DecimalPlaces = -1;
            this.consoleLabel4.Exclusive = false;
            resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
            this.consoleLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel4.Name = "consoleLabel4";
            this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
            this.consoleLabel4.Offline = false;
            this.consoleLabel4.WordWrap = false;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.PlotSurface;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.ParameterHeader;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.WordWrap = false;
            // 
            // printButton
            // 
            this.printButton.BackColor = System.Drawing.Color.GreenYellow;
            this.printButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.printButton.ConsoleFontStyle = ElveZa.FontStyleType.LabelUnderlined;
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
            this.wavelengthEdit.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelRaised;
            this.wavelengthEdit.ConsoleFontStyle = ElveZa.FontStyleType.Field;
            this.wavelengthEdit.DecimalPlaces = 3;
            this.wavelengthEdit.Exclusive = false;
            resources.ApplyResources(this.wavelengthEdit, "wavelengthEdit");
            this.wavelengthEdit.ForeColor = System.Drawing.Color.Navy;
            this.wavelengthEdit.HasError = false;
            this.wavelengthEdit.InitializationType = ConsoleTextBox.InitializationTypeEnum.None;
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
            this.runtimeCounter.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormScreen;
            this.runtimeCounter.ConsoleFontStyle = ElveZa.FontStyleType.WindowCaution;
            this.runtimeCounter.CounterHeight = 20;
            this.runtimeCounter.CounterY = 1;
            this.runtimeCounter.DecimalPlaces = 1;
            this.runtimeCounter.EnableThumbDragging = true;
            this.runtimeCounter.EnableWarningPoint = false;
            this.runtimeCounter.Exclusive = false;
            resources.ApplyResources(this.runtimeCounter, "runtimeCounter");
            this.runtimeCounter.ForeColor = System.Drawing.Color.Navy;
            this.runtimeCounter.IsWaste = false;
            this.runtimeCounter.Maximum = 2;
            this.runtimeCounter.Minimum = 0;
            this.runtimeCounter.Name = "runtimeCounter";
            this.runtimeCounter.Offline = false;
            this.runtimeCounter.SetPoint = 2;
            this.runtimeCounter.SetWarningPointColor = System.Drawing.Color.Green;
            this.runtimeCounter.ShowExtents = true;
            this.runtimeCounter.ShowMaximum = true;
            this.runtimeCounter.ShowMinimum = true;
            this.runtimeCounter.ShowSetPointLine = true;
            this.runtimeCounter.ShowTickMarks = false;
            this.runtimeCounter.ShowWarningPointLine = false;
            this.runtimeCounter.Unbounded = false;
            this.runtimeCounter.Value = 0;
            this.runtimeCounter.WarningPoint = 2;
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
            this.runtimeUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormScreen;
            this.runtimeUnits.ConsoleFontStyle = ElveZa.FontStyleType.WindowLabel;
            this.runtimeUnits.DecimalPlaces = -1;
            this.runtimeUnits.Exclusive = false;
            resources.ApplyResources(this.runtimeUnits, "runtimeUnits");
            this.runtimeUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.runtimeUnits.Name = "runtimeUnits";
            this.runtimeUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
            this.runtimeUnits.Offline = false;
            this.runtimeUnits.WordWrap = false;
            // 
            // wavelengthUnits
            // 
            this.wavelengthUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.wavelengthUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormScreen;
            this.wavelengthUnits.ConsoleFontStyle = ElveZa.FontStyleType.WindowLabel;
            this.wavelengthUnits.DecimalPlaces = -1;
            this.wavelengthUnits.Exclusive = false;
            resources.ApplyResources(this.wavelengthUnits, "wavelengthUnits");
            this.wavelengthUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.wavelengthUnits.Name = "wavelengthUnits";
            this.wavelengthUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
            this.wavelengthUnits.Offline = false;
            this.wavelengthUnits.WordWrap = false;
            // 
            // resolutionUnits
            // 
            this.resolutionUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.resolutionUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormScreen;
            this.resolutionUnits.ConsoleFontStyle = ElveZa.FontStyleType.WindowLabel;
            this.resolutionUnits.DecimalPlaces = -1;
            this.resolutionUnits.Exclusive = false;
            resources.ApplyResources(this.resolutionUnits, "resolutionUnits");
            this.resolutionUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.resolutionUnits.Name = "resolutionUnits";
            this.resolutionUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
            this.resolutionUnits.Offline = false;
            this.resolutionUnits.WordWrap = false;
            // 
            // filterTimeUnits
            // 
            this.filterTimeUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.filterTimeUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormScreen;
            this.filterTimeUnits.ConsoleFontStyle = ElveZa.FontStyleType.WindowLabel;
            this.filterTimeUnits.DecimalPlaces = -1;
            this.filterTimeUnits.Exclusive = false;
            resources.ApplyResources(this.filterTimeUnits, "filterTimeUnits");
            this.filterTimeUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.filterTimeUnits.Name = "filterTimeUnits";
            this.filterTimeUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
            this.filterTimeUnits.Offline = false;
            this.filterTimeUnits.WordWrap = false;
            // 
            // sampRateUnits
            // 
            this.sampRateUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.sampRateUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormScreen;
            this.sampRateUnits.ConsoleFontStyle = ElveZa.FontStyleType.WindowLabel;
            this.sampRateUnits.DecimalPlaces = -1;
            this.sampRateUnits.Exclusive = false;
            resources.ApplyResources(this.sampRateUnits, "sampRateUnits");
            this.sampRateUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.sampRateUnits.Name = "sampRateUnits";
            this.sampRateUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
            this.sampRateUnits.Offline = false;
            this.sampRateUnits.WordWrap = false;
            // 
            // expTimeUnits
            // 
            this.expTimeUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.expTimeUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormScreen;
            this.expTimeUnits.ConsoleFontStyle = ElveZa.FontStyleType.WindowLabel;
            this.expTimeUnits.DecimalPlaces = -1;
            this.expTimeUnits.Exclusive = false;
            resources.ApplyResources(this.expTimeUnits, "expTimeUnits");
            this.expTimeUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.expTimeUnits.Name = "expTimeUnits";
            this.expTimeUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
            this.expTimeUnits.Offline = false;
            this.expTimeUnits.WordWrap = false;
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.LabelUnderlined;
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
        #region Add code to implement the NoiseAndDrift test specific.

        #region UI Control Events and control related functions

        /// <summary>
        /// Rounds the run time to one decimal away from zero (15.25 becomes 15.3) and writes it
        /// back. Values outside 1 to 180 minutes show a warning and cancel validation so focus
        /// stays in the box.
        /// </summary>
        private void ctrlRunTime_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool isError = false;
            float userValue = Convert.ToSingle(
                Math.Round(runTimeEdit.Value, 1, MidpointRounding.AwayFromZero));
            runTimeEdit.Value = userValue;
            if ((userValue < 1.0f) || (userValue > 180.0f))
            {
                string message = String.Format(Resources.GetString("PDANoiseDrift_FilterTimeOutOfRange"),
                    1.0f.ToString(AcquityResources.NumericFormat),
                    180.0f.ToString(AcquityResources.NumericFormat));
                AcquityMessageBox.Show(this, message, Resources.GetString("WARN_Invalid"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Warning);
                isError = true;
            }

            e.Cancel = isError;

        }

        /// <summary>
        /// Sets defaults in an order that matters. Each SelectedIndex assignment fires its change
        /// handler. The sampling rate must be chosen before the filter combo, because the filter
        /// handler looks up rules by sampling-rate index. While the filter combo is still empty its
        /// index is -1, so the update triggered by the sampling-rate change falls into the default
        /// branch.
        /// </summary>
        private void NoiseDrift_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Detector types not listed keep the designer default of 230.
                switch (PDAGlobals.Compat(iRemotePDA.Name).DetectorType)
                {
                    case Remote.ServerLibEnum.PDADetType.pDA990:
                        wavelengthEdit.Value = 254.000f;
                        break;

                    case Remote.ServerLibEnum.PDADetType.pDA500:
                        wavelengthEdit.Value = 230.000f;
                        break;

                    case Remote.ServerLibEnum.PDADetType.pDASelectiveAccess:
                        wavelengthEdit.Value = 230.000f;
                        break;
                }
                
                PopulateResolutionCombo();
                // Setting the index fires resolutionCombo_SelectedIndexChanged, which already
                // recomputes the range; the explicit call that follows repeats it.
                resolutionCombo.SelectedIndex = 2;
                UpdateMinMaxWavelengthRange();

                PopulateSamplingRate();
                switch (PDAGlobals.Compat(iRemotePDA.Name).DetectorType)
                {
                    case Remote.ServerLibEnum.PDADetType.pDA990  :
                        samplingRateCombo.SelectedIndex = 1;
                        break;

                    case Remote.ServerLibEnum.PDADetType.pDA500 :
                        samplingRateCombo.SelectedIndex = 3;
                        break;

                    case Remote.ServerLibEnum.PDADetType.pDASelectiveAccess:
                        samplingRateCombo.SelectedIndex = 1;
                        break;
                }

                PopulateExposureTime();
                // Index 0 is read by Start as automatic exposure, which sends an exposure time of
                // 0.
                exposureTimeCombo.SelectedIndex = 0;
          
                PopulateFilterTimeConstantCtrls();
                // Fires filterTimeCombo_SelectedIndexChanged, which fills filterTimeEdit from the
                // rules for the sampling rate chosen above.
                filterTimeCombo.SelectedIndex = 1;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "Exception in NoiseDrift_Load()");
            }
        }

        /// <summary>
        /// Clears the items the designer loaded from resources and rebuilds the list from
        /// UI_RESOLUTION_LIST, so list indexes match that array for the lookups in Start and
        /// UpdateMinMaxWavelengthRange.
        /// </summary>
        private void PopulateResolutionCombo()
        {
            resolutionCombo.Items.Clear();
            for (int i = 0; i < PdaDataTypes.PDAConstants.UI_RESOLUTION_LIST.Length; i++)
            {
                string item = PdaDataTypes.PDAConstants.UI_RESOLUTION_LIST[i].ToString(AcquityResources.NumericFormat);
                resolutionCombo.Items.Add(item);
            }
        }

        /// <summary>
        /// Items are added in array order, so SelectedIndex indexes UI_SAMPLINGRATE_LIST and
        /// UI_FILTERTIMECONST_RULES_LIST directly; both lists must stay parallel.
        /// </summary>
        private void PopulateSamplingRate()
        {
            for (int i = 0; i < PdaDataTypes.PDAConstants.UI_SAMPLINGRATE_LIST.Length; i++)
            { 
                samplingRateCombo.Items.Add(PdaDataTypes.PDAConstants.UI_SAMPLINGRATE_LIST[i]);
            }
        }

        private void PopulateExposureTime()
        {
            for (int i = 0; i < PdaDataTypes.PDAConstants.UI_EXPOSURETIME_LIST.Length; i++)
            {
                exposureTimeCombo.Items.Add(PdaDataTypes.PDAConstants.UI_EXPOSURETIME_LIST[i]);
            }
        }

        /// <summary>
        /// Index 1 turns the combo into an editable box so a custom exposure time can be typed.
        /// Typing can leave SelectedIndex at -1, which exposureTimeCombo_Validating also treats as
        /// a custom entry.
        /// </summary>
        private void exposureTimeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (exposureTimeCombo.SelectedIndex == 1)
            {
                exposureTimeCombo.DropDownStyle = ComboBoxStyle.DropDown;
                exposureTimeCombo.SelectAll();
            }
            else
            {
                exposureTimeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            }
        }

        /// <summary>
        /// The cast in filterTimeCombo_SelectedIndexChanged turns the combo index into
        /// UI_FILTERTIMECONST_ENUM, so this list must follow the enum's order.
        /// </summary>
        private void PopulateFilterTimeConstantCtrls()
        {
            for (int i = 0; i < PdaDataTypes.PDAConstants.UI_FILTERTIMECONST_LIST.Length; i++)
            { 
                filterTimeCombo.Items.Add(PdaDataTypes.PDAConstants.UI_FILTERTIMECONST_LIST[i]);
            }
        }

        /// <summary>
        /// Preset filter choices lock the edit box and copy the rule value for the current sampling
        /// rate; None locks it at 0. EnterValue, and any unmatched value such as -1, unlock it with
        /// the normal rate as a starting value.
        /// </summary>
        private void UpdateFilterTimeConstantEdit(PdaDataTypes.PDAConstants.UI_FILTERTIMECONST_ENUM filterSelection)
        {
            filterTimeEdit.DecimalPlaces = 4;
            
            switch (filterSelection)
            {
                
                case(PdaDataTypes.PDAConstants.UI_FILTERTIMECONST_ENUM.Fast):
                {
                    filterTimeEdit.Enabled=false;
                    // samplingRateCombo must have a selection here, because a -1 index would fail
                    // the rules lookup.
                    filterTimeEdit.Value = PdaDataTypes.PDAConstants.UI_FILTERTIMECONST_RULES_LIST[samplingRateCombo.SelectedIndex].fastRate;
                    break;
                }
                
                case(PdaDataTypes.PDAConstants.UI_FILTERTIMECONST_ENUM.Normal):
                {
                    filterTimeEdit.Enabled=false;
                    filterTimeEdit.Value = PdaDataTypes.PDAConstants.UI_FILTERTIMECONST_RULES_LIST[samplingRateCombo.SelectedIndex].normalRate;
                    break;
                }

                case(PdaDataTypes.PDAConstants.UI_FILTERTIMECONST_ENUM.Slow):
                {
                    filterTimeEdit.Enabled=false;
                    filterTimeEdit.Value = PdaDataTypes.PDAConstants.UI_FILTERTIMECONST_RULES_LIST[samplingRateCombo.SelectedIndex].slowRate;
                    break;
                }

                case(PdaDataTypes.PDAConstants.UI_FILTERTIMECONST_ENUM.None):
                {
                    filterTimeEdit.Enabled=false;
                    filterTimeEdit.Value = 0.0f;
                    break;
                }

                case(PdaDataTypes.PDAConstants.UI_FILTERTIMECONST_ENUM.EnterValue):
                default:
                {
                    filterTimeEdit.Enabled=true;
                    filterTimeEdit.Value = PdaDataTypes.PDAConstants.UI_FILTERTIMECONST_RULES_LIST[samplingRateCombo.SelectedIndex].normalRate;
                    filterTimeEdit.SelectAll();
                    break;
                }
            }
        }

        /// <summary>
        /// Only custom entries (index 1, or -1 while typing) are checked. The text is parsed with
        /// the app's numeric format. Text that cannot be parsed cancels validation without a
        /// message. A parsed value outside the detector-specific minimum to 1000 warns and cancels.
        /// Parsed text is always rewritten with one decimal, even when out of range.
        /// </summary>
        private void exposureTimeCombo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool isError = false;
            float minMeasExposureTime;
            switch (PDAGlobals.Compat(iRemotePDA.Name).DetectorType)
            {
                case Remote.ServerLibEnum.PDADetType.pDASelectiveAccess:
                case Remote.ServerLibEnum.PDADetType.pDA990:
                    // 990 and SelectiveAccess detectors share the selective-access minimum; all
                    // others use the conventional read-all minimum.
                    minMeasExposureTime = PdaDataTypes.PDAConstants.MIN_EXPOSURE_TIME_SELECTIVE_ACCESS;
                    break;
                case Remote.ServerLibEnum.PDADetType.pDA500:
                    minMeasExposureTime = PdaDataTypes.PDAConstants.MIN_EXPOSURE_TIME_CONVENTIONAL_READ_ALL;
                    break;
                default:
                    minMeasExposureTime = PdaDataTypes.PDAConstants.MIN_EXPOSURE_TIME_CONVENTIONAL_READ_ALL;
                    break;
            }
            
            if ((exposureTimeCombo.SelectedIndex == -1)||(exposureTimeCombo.SelectedIndex == 1))
            {
                float t = 0.0f;
                try
                {
                    t = System.Convert.ToSingle(exposureTimeCombo.Text, AcquityResources.NumericFormat);
                }
                catch
                {
                    isError = true;
                }

                if (!isError)
                {
                    if (t < (minMeasExposureTime) || t > 1000.0f)
                    {
                        string errorMessage = String.Format(Resources.GetString("PDANoiseDrift_FilterTimeOutOfRange"),
                            minMeasExposureTime.ToString("0.0", AcquityResources.NumericFormat),
                            1000.0f.ToString("0.0", AcquityResources.NumericFormat));
                        AcquityMessageBox.Show(this, errorMessage, Resources.GetString("WARN_Invalid"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Warning);
                        isError = true;
                    }
                    exposureTimeCombo.Text = t.ToString("0.0", AcquityResources.NumericFormat);
                }
            }
            e.Cancel = isError;
        }

        private void filterTimeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.UpdateFilterTimeConstantEdit(
                (PdaDataTypes.PDAConstants.UI_FILTERTIMECONST_ENUM)filterTimeCombo.SelectedIndex);
        }

        /// <summary>
        /// Snaps the filter time to the rule increment for the current sampling rate, then
        /// range-checks the snapped value. Example: 1.23 with an increment of 0.05 gives 24.6,
        /// rounds to 25, and becomes 1.25. The snapped value is written back even when it is out of
        /// range.
        /// </summary>
        private void filterTimeEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool isError = false;
            float t = 0.0f;

            t = filterTimeEdit.Value;

            //Round to desired increment
            t = (System.Convert.ToSingle(
                Math.Round((
                    t / PdaDataTypes.PDAConstants.UI_FILTERTIMECONST_RULES_LIST[samplingRateCombo.SelectedIndex].increment))) *
                PdaDataTypes.PDAConstants.UI_FILTERTIMECONST_RULES_LIST[samplingRateCombo.SelectedIndex].increment);

            if ((t < PdaDataTypes.PDAConstants.UI_FILTERTIMECONST_RULES_LIST[samplingRateCombo.SelectedIndex].rangeMin) ||
                (t > PdaDataTypes.PDAConstants.UI_FILTERTIMECONST_RULES_LIST[samplingRateCombo.SelectedIndex].rangeMax))
            {
                string message = String.Format(Resources.GetString("PDANoiseDrift_FilterTimeOutOfRange"),
                    PdaDataTypes.PDAConstants.UI_FILTERTIMECONST_RULES_LIST[samplingRateCombo.SelectedIndex].rangeMin.ToString("0.0000", AcquityResources.NumericFormat),
                    PdaDataTypes.PDAConstants.UI_FILTERTIMECONST_RULES_LIST[samplingRateCombo.SelectedIndex].rangeMax.ToString("0.0000",AcquityResources.NumericFormat));
                AcquityMessageBox.Show(this, message, Resources.GetString("WARN_Invalid"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Warning);
                isError = true;
            }

            filterTimeEdit.Value = t;

            e.Cancel = isError;

        }

        /// <summary>
        /// A new sampling rate changes the rule row, so the filter edit is refreshed for the
        /// current filter choice.
        /// </summary>
        private void samplingRateCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        { 
            this.UpdateFilterTimeConstantEdit(
                (PdaDataTypes.PDAConstants.UI_FILTERTIMECONST_ENUM)filterTimeCombo.SelectedIndex);

            //When sampling rate changes, we have to revert to a valid filter constant
            if (this.filterTimeCombo.SelectedIndex == 4)
            {
                // Changing the index fires filterTimeCombo_SelectedIndexChanged, which refreshes
                // the edit box again for the reverted choice.
                this.filterTimeCombo.SelectedIndex = 1;
            }
        }
        #endregion

        #region External Both
        /// <summary>
        /// Called from the Start click. It resets the data store, locks the inputs and records
        /// parameters in targetResults. It also derives point counts, builds the method XML and
        /// launches InitiateRun on a worker thread. It returns false when the method XML is empty
        /// or any step throws, and startStopButton_Click then leaves the button as Start.
        /// </summary>
        protected bool Start()
        {
            try
            {
                standardDataObject.Reset();
                EnableRunCtrls(false);
                noiseAndDriftDataStatus = DataStatus.None;
                // Keeps the "initiating" text from being blanked by the status callback until the
                // worker thread has been launched.
                disallowStateUpdate = true;
                functionState.Text = ElveZa.Resources.GetString("PDANoiseDriftSimplified_InitiatingRun");

                #region UI Input and Method Parameters

                // Retrieve UI Entered Values
                float userSelectedRunTime = runTimeEdit.Value;
                // Since the run time is the actual runtime on the instrument, but the
                // wavelengths and the resolution status use the extended out board wavelength
                // values, we need to appropriately compute the two values
                float extendedMinWav = Convert.ToSingle(MinWavelength);
                // The method covers the full resolution-dependent wavelength window, not only the
                // chosen wavelength; the single wavelength is taken out of the 3D data later.
                float extendedMaxWav = Convert.ToSingle(MaxWavelength);

                userSelectedWavelength = wavelengthEdit.Value;

                // Example: a 15 minute request gives 0.5 + 0.1 + 15 = 15.6 minutes sent to the
                // instrument, while analysis uses only the 15 requested minutes.
                float actualRunTime = START_TIME + RUNTIME_DELTA + userSelectedRunTime;
                float userSelectedResolution =
                        PdaDataTypes.PDAConstants.UI_RESOLUTION_LIST[resolutionCombo.SelectedIndex];
                float userSelectedFilterTimeConst = filterTimeEdit.Value;
                float userSelectedSamplingRate =
                        PdaDataTypes.PDAConstants.UI_SAMPLINGRATE_LIST[samplingRateCombo.SelectedIndex];
                bool autoExp = (exposureTimeCombo.SelectedIndex == 0);
                // A custom exposure text that fails to parse throws, and the outer catch makes
                // Start return false.
                float userSelectedExpTime = (autoExp == true) ? 0.0f : Convert.ToSingle(exposureTimeCombo.Text, AcquityResources.NumericFormat);

                // Example at a rate of 20: total = 15 × 20 × 60 = 18000 points, skip = 600 and
                // segment = 600, giving (18000 − 600) / 600 = 29 segments.
                totalNumberOfPoints = Convert.ToInt32(userSelectedRunTime * userSelectedSamplingRate * 60);
                totalPointsToSkip = Convert.ToInt32(NUMBER_OF_SKIP_MINUTES * userSelectedSamplingRate * 60);
                segmentPoints = Convert.ToInt32(NUMBER_OF_SEGMENT_MINUTES * userSelectedSamplingRate * 60);

                // Sets up a place to hold valid measurements for after completion
                targetResults.runTime = userSelectedRunTime;
                // These fields are what GetResults serializes, so the logged and printed results
                // carry the run settings.
                targetResults.wavelength = userSelectedWavelength;
                targetResults.resolution = userSelectedResolution;
                targetResults.filterTimeConst = userSelectedFilterTimeConst;
                targetResults.samplingRate = userSelectedSamplingRate;
                targetResults.autoExp = autoExp;
                targetResults.exposureTime = userSelectedExpTime;


                // Build a method
                methodXml = GetLoadedMethodXMLString(actualRunTime,
                                        extendedMinWav,
                                        extendedMaxWav,
                                        userSelectedResolution,
                                        userSelectedFilterTimeConst,
                                        userSelectedSamplingRate,
                                        autoExp,
                                        userSelectedExpTime);

                // An empty string is GetLoadedMethodXMLString's failure signal.
                if (methodXml.Length == 0)
                {
                    return false;
                }
                // Launch the setup and then the trigger.  Use the thread deal to 
                // avoid delays that will grind the program too far down
                initiateRun = new Thread(new ThreadStart(InitiateRun));
                // The worker reads methodXml, which was assigned above before the thread starts.
                initiateRun.Start();
                disallowStateUpdate = false;
                #endregion

                return true;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "Exception in Start()");
                return false;
            }
        }

        /// <summary>
        /// Initial the noise and drift run
        /// </summary>
        private void InitiateRun()
        {
            try
            {
                if (iRemotePDA != null)
                {
                    // Fixed order: load the method, query channel data, size the 3D channel to the
                    // full instrument run time, enable the run, and wait until the instrument is
                    // ready to trigger. Only then is the method triggered.
                    iRemotePDA.SetMethod(methodXml, true, false);
                    int reacquire = 0;
                    iRemotePDA.GetChannelData(out reacquire);

                    // Restrict the run parameters for the 3D channel
                    float userSelectedRunTime = runTimeEdit.Value;
                    // Recomputed from the same edit box Start used; the inputs are locked during
                    // the run, so both values agree.
                    float actualRunTime = START_TIME + RUNTIME_DELTA + userSelectedRunTime;
                    iRemotePDA.Specify3DChannel(actualRunTime);
                    iRemotePDA.EnableRun(false, actualRunTime);

                    iRemotePDA.WaitForReadyToTrigger(out reacquire);

                    iRemotePDA.TriggerMethod();
                    // Opens data collection: from now on each realtime poll also calls GetData. It
                    // is set only after a successful trigger, so a failure above leaves collection
                    // off.
                    okToGetData = true;

                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "Exception in InitiateRun()");
            }
  
        }

        #region External Helper
        /// <summary>
        /// Loads the instrument's XML method template from the registered HTML directory and
        /// overwrites run time, time constant, data rate, exposure and the spectral channel limits.
        /// Optional channel 1 is switched off. Any failure (registry key, file, or a missing
        /// element) is logged and returns an empty string.
        /// </summary>
        private string GetLoadedMethodXMLString(float totalRunTime,
                            float startWavelength,
                            float endWavelength,
                            float resolution,
                            float filterTimeConst,
                            float samplingRate,
                            bool autoExp,
                            float expTime)
        {
            try
            {
                // Get the registry install path 
                string path = (string)Registry.LocalMachine.OpenSubKey(
                   @"SOFTWARE\Talrelor\Instruments").GetValue("HTMLDirectory");
   
                // Retrieve the xml method from the registered directory
                XmlDocument resources = new XmlDocument();
                // Clearing the resolver stops the template from fetching external DTDs or entities
                // while it loads.
                resources.XmlResolver = null;
                string instrumentType = iRemotePDA.InstrumentType;
                string xmlConfigType = string.Empty;
                if (identityInfo != null && identityInfo.IsValid)
                {
                    xmlConfigType = identityInfo.FilenameRoot
                                  + "-" + identityInfo.Instance("Method") + ".xml";
                }

                // The file sits under a subfolder named for the instrument type, and its name
                // comes from the identity info; if that info is missing or invalid the name part
                // is empty and the load fails.
                resources.Load(path + "\\" + instrumentType + "\\" + xmlConfigType);

                // Get the main element to generate a string to write
                XmlElement root = resources.DocumentElement;

                // Fill in the xml parameters
                root["RunTime"].InnerText = totalRunTime.ToString("0.00", NumberFormatInfo.InvariantInfo);
                // All values use invariant formatting so the instrument sees '.' decimals whatever
                // the UI culture; for example a 15.6 minute run becomes "15.60".
                root["TimeConstant"].InnerText = filterTimeConst.ToString("0.000", NumberFormatInfo.InvariantInfo);
                root["DataRate"].InnerText = samplingRate.ToString("0", NumberFormatInfo.InvariantInfo);
                // Automatic exposure is encoded as the fixed token "AutoExposure_0" instead of a
                // number.
                root["ExposureTime"].InnerText = (autoExp == true) ?
                    "AutoExposure_0" : expTime.ToString("0.0", NumberFormatInfo.InvariantInfo);

                // Capture the spectral channel
                XmlNode spectralChannel = root.SelectSingleNode("SpectralChannel");
                // Wavelength limits are written as whole numbers with format "0"; the resolution
                // keeps one decimal.
                spectralChannel["StartWavelength"].InnerText = startWavelength.ToString("0", NumberFormatInfo.InvariantInfo);
                spectralChannel["EndWavelength"].InnerText = endWavelength.ToString("0", NumberFormatInfo.InvariantInfo);
                spectralChannel["Resolution"].InnerText = resolution.ToString("0.0", NumberFormatInfo.InvariantInfo);

                //Disable all optional signal channels
                XmlNode optionalSignalChannel = root.SelectSingleNode("Channel1");
                optionalSignalChannel["Enable"].InnerText = "false";

                // Return a completely filled method
                string returnValue = root.OuterXml;

                return (string)returnValue.Clone();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "Exception in GetLoadedMethodXMLString()");
                return string.Empty;
            }
        }

        /// <summary>
        /// Locks or unlocks every run parameter control together; filterTimeEdit is enabled here
        /// even when a preset filter choice would normally lock it.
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

        protected void ClearResults()
        {
            totalDrift.Text = "";
            segmentPeakNoise.Text = "";
        }

        /// <summary>
        /// Wraps the current status XML in a new queue as the poll result. A failed read is logged
        /// and enqueued as an empty string, which the display callback cannot parse, so that tick
        /// is logged and skipped.
        /// </summary>
        protected Queue GetStatus()
        {
            string stringResult = "";
            
            try
            {
                stringResult = PDAGlobals.Compat(iRemotePDA.Name).PDAStatusXml;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "Exception in GetStatus() - iRemotePDA.PdaStatusXml property failed");
                stringResult = "";
            }

            Queue queue = new Queue();
            queue.Enqueue(stringResult);
            return queue;
        }

        protected int GetData()
        {
            // Read the available raw data from the instrument
            byte[] aux = new byte[300000];
            // space goes in as the buffer capacity and is read back after the call. Only a value
            // strictly between 0 and 300000 is appended to the data store; a failed call reports
            // 0.
            int space = 300000;
            try
            {
                int channel = 0;    // 3D always uses channel 0
                iRemotePDA.GetPDAData(channel, ref space, ref aux);
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "Exception in GetData() - iRemotePDA.GetPDAData() failed");
                space = 0;
            }

            if ((space > 0) && (space < 300000))
            {
                standardDataObject.AddRawData(space, aux);
            }
            return space;
        }

        /// <summary>
        /// Resets the instrument when a remote link exists and always re-enables the parameter
        /// controls.
        /// </summary>
        protected void InstrumentAbort()
        {
            if (iRemotePDA != null)
            {
                iRemotePDA.ResetPDA();
            }
            EnableRunCtrls(true);
        }

        // Compute the results and store them to file
        private void ProcessNoiseAndDriftData()
        {
            // Runs on its own worker thread. With fewer spectra than totalNumberOfPoints, or on
            // any exception, it only sets Error. Otherwise it finishes the run and extracts the
            // chosen wavelength minus the skipped lead-in. It then computes drift and noise and
            // writes the per-wavelength CSV files before setting ProcessedDataAvailable.
            try
            {
                // Compute noise and drift
                if (standardDataObject.GetNumberOfSpectra() >= totalNumberOfPoints)
                {
                    // Presumably finalizes the collected run before extraction; GetRunData is only
                    // called afterwards.
                    standardDataObject.CompleteRun();
                    float[] dataArray = null;
                    standardDataObject.GetRunData(userSelectedWavelength, totalPointsToSkip, ref dataArray);
                    double drift;
                    double segPeakNoise;
                    // The conversion factor is 1, so drift and noise come back in AU and are
                    // scaled to micro-AU below (0.0000123 AU becomes 12.3).
                    ComputeNoise(
                        dataArray,
                        totalNumberOfPoints - totalPointsToSkip, //Total
                        segmentPoints,                           //Segment
                        1.0f,
                        out drift,
                        out segPeakNoise);

                    targetResults.Wavelength = userSelectedWavelength;
                    targetResults.DriftMicroAU = Convert.ToSingle(drift * 1e6);
                    targetResults.SegPeakNoiseMicroAU = Convert.ToSingle(segPeakNoise * 1e6);

                    // Must finish before the status is set to ProcessedDataAvailable, because the
                    // UI side starts displaying as soon as it sees that value.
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
        /// Serializes targetResults with XmlSerializer into memory, rewinds the stream, and reads
        /// it back as text; resultsInXML is always true.
        /// </summary>
        protected void GetResults(out string resultsXml, out bool resultsInXML)
        {
            resultsInXML = true;
            resultsXml = "";

            // Take the finished noiseAndDrift results and serialize to Xml
            XmlSerializer serializer = new XmlSerializer(typeof(NoiseAndDriftResults));
            // Rewinding is required because Serialize leaves the position at the end, and reading
            // from there would return nothing.
            MemoryStream ms = new MemoryStream();
            serializer.Serialize(ms, this.targetResults);

            if (ms.CanSeek)
            {
                ms.Position = 0;
                StreamReader sr = new StreamReader(ms);
                resultsXml = sr.ReadToEnd();
            }
        }

        private void CalcResultsForAllWavelengthsAndSave()
        {
            // Deletes every .csv in the log directory, not only earlier results of this test, and
            // then writes this run's raw-data file. The auxiliary instrument data is decoded as
            // UTF-16 XML for the header, Z values and energies. Each wavelength in the store gets
            // its own drift and noise before the results file is written.
            string testDataPath = AcquitySettings.LogDirectory + "\\";
            DeleteOldResults(testDataPath);

            //Save raw data in a csv file
            string rawDataFilename = testDataPath + "NoiseAndDriftRawData-" +
                                            DateTime.Now.ToString("dddd-MMMM-dd-yyyy-T_HH-mm-ss") + ".csv";
            // Raw file names embed the weekday name, month name, day, year and time of day, so
            // names differ between runs and between UI cultures.
            standardDataObject.WriteRawData(rawDataFilename);

            Queue resultQueue = new Queue();
            float currentZvalue = 0;

            NoiseAndDriftHeader header = new NoiseAndDriftHeader();

            UnicodeEncoding enc = new UnicodeEncoding();
            // auxiliaryData holds UTF-16 (UnicodeEncoding) bytes of an XML document; decoding with
            // another encoding would break the parse.
            byte[] reconstitutableDataString = standardDataObject.auxiliaryData;
            String rebuiltDataString = enc.GetString(reconstitutableDataString);

            // Sized for 512 points; ParseAuxData writes one entry per Point node, so more than 512
            // nodes would overrun these arrays.
            int[] intArray = new int[512];
            float[] zArray = new float[512];
            ParseAuxData(rebuiltDataString, ref intArray, ref zArray, ref header);
            for(int i=0; i < standardDataObject.wavelengthList.Length;i++)
            {
                float[] energyList = null;
                // The first wavelength whose data cannot be read ends the method without writing
                // the results file; the raw file has already been written.
                if(!standardDataObject.GetRunData(i,totalPointsToSkip,ref energyList,ref currentZvalue))
                {
                    return;
                }
                double drift;
                double segPeakNoise;
                ComputeNoise(energyList,
                    totalNumberOfPoints-totalPointsToSkip,
                    segmentPoints,
                    1.0f,
                    out drift,
                    out segPeakNoise);
                resultQueue.Enqueue(new NoiseAndDriftResults(currentZvalue,
                    drift,
                    segPeakNoise));
            }

            // Results are queued in wavelength order, so SaveToDataFile pairs them row by row with
            // the Z and energy arrays.
            SaveToDataFile(resultQueue,zArray,intArray, header);
        }

        private void DeleteOldResults(string directory)
        {
            //Delete all old results. NOTE: They are in LogDirectory
            DirectoryInfo dir = new DirectoryInfo(directory);

            //Delete all old csv files in directory
            FileInfo[] csvFiles = dir.GetFiles("*.csv");
            // A file that cannot be deleted is logged and skipped, so one locked file does not
            // stop the rest.
            foreach (FileInfo csvFile in csvFiles)
            {
                try
                {
                    csvFile.Delete();
                }
                catch (Exception ex)
                {
                    TraceLog.WriteException("Error deleteing .csv file: " + ex);
                }
            }
        }


        /// <summary>
        /// Fills the header from the Instrument, Calibration and AcquisitionParameters nodes, then
        /// copies each Point's Y (integer energy) and Z (float) into the arrays by position. Any
        /// missing node or bad number throws to the caller.
        /// </summary>
        private void ParseAuxData(string dataIn, ref int[] dataOut, ref float[] index, ref NoiseAndDriftHeader header)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;

            xmlDoc.LoadXml(dataIn);
            string xmlIdentifier = string.Empty;
            // The XPath root element name comes from the identity info; without valid info the
            // paths start directly at /Instrument.
            if (identityInfo != null && identityInfo.IsValid)
            {
                xmlIdentifier = "/" + identityInfo.RootElement("Spectrum");
            }

            XmlNode aNode = xmlDoc.SelectSingleNode(xmlIdentifier + "/Instrument");
            header.model = aNode["Model"].InnerText;
            header.firmware = aNode["Firmware"].InnerText;
            header.serialNumber = aNode["SerialNumber"].InnerText;
            header.lampSerialNumber = aNode["LampSN"].InnerText;
            header.lampHours = aNode["LampHours"].InnerText;
            aNode = xmlDoc.SelectSingleNode(xmlIdentifier + "/Calibration");
            header.lambda1 = aNode["Lambda1"].InnerText;
            header.lambda512 = aNode["Lambda512"].InnerText;
            header.calType = aNode["CalibrationType"].InnerText;
            aNode = xmlDoc.SelectSingleNode(xmlIdentifier + "/AcquisitionParameters");
            header.sampleRate = Convert.ToSingle(aNode["SamplingRate"].InnerText, NumberFormatInfo.InvariantInfo);
            // Point order in the XML sets the array order, and that order becomes the row order in
            // the results CSV.
            XmlNodeList nodeList = xmlDoc.SelectNodes(xmlIdentifier +"/Spectra/Point3D/Data/Point");
            for (int i = 0; i < nodeList.Count; i++)
            {
                dataOut[i] = Convert.ToInt32(nodeList[i]["Y"].InnerText);
                index[i] = Convert.ToSingle(nodeList[i]["Z"].InnerText, NumberFormatInfo.InvariantInfo);
            }


        }

        /// <summary>
        /// Writes the results CSV: the header block, then a column-heading line, then one row per Z
        /// value. While results remain, a row carries wavelength, drift and noise followed by an
        /// empty column, then Z and energy. Once results run out, only Z and energy are filled. Any
        /// exception is swallowed.
        /// </summary>
        private void SaveToDataFile(Queue resultsQueue,
            float[] wavelengthArray,
            int[] energyArray,
            NoiseAndDriftHeader header)
        {
            try
            {
                string logDir = AcquitySettings.LogDirectory + "\\";

                // Save in a filename determined by the date and time the file was created.
                string filename = "NoiseAndDriftResult-" +
                                        DateTime.Now.ToString("dddd-MMMM-dd-yyyy-T_HH-mm-ss") + ".csv";

                // The second argument false makes the writer overwrite any file with the same name
                // instead of appending.
                System.IO.StreamWriter sw = new System.IO.StreamWriter(logDir + filename, false);
                WriteHeader(filename, header,resultsQueue.Count, ref sw);
                // Column headings
                // Write a blank line between the run time params and the actual measured data.
                sw.WriteLine();
                // WriteHeader ends its last line without a newline; the first WriteLine above ends
                // that line and this one adds the blank line.
                sw.WriteLine();
                string headings = Resources.GetString("PDANoiseDriftSimplified_Headings");
                sw.WriteLine(headings);

                // Row count follows the Z array (512 entries), not the number of results.
                for (int i = 0; i < wavelengthArray.Length; i++)
                {
                    string s;
                    if (resultsQueue.Count > 0)
                    {
                        NoiseAndDriftResults r = (NoiseAndDriftResults) resultsQueue.Dequeue();

                        s = string.Format("{0},{1},{2},,{3},{4}",
                            r.Wavelength,
                            r.DriftMicroAU,
                            r.SegPeakNoiseMicroAU,
                            wavelengthArray[i],
                            energyArray[i]);
                    }
                    else
                    {
                        s = string.Format(",,,,{0},{1},", wavelengthArray[i], energyArray[i]);
                    }
                    sw.WriteLine(s);
                }
                sw.Flush();
                sw.Close();

            }
            catch
            {
            }
        }

        /// <summary>
        /// Lays out two label/value column pairs per line: run settings on the left, instrument
        /// header on the right. The segment count uses integer division, for example 17400 / 600 =
        /// 29. Segment time is the literal 30 seconds. The final Z-value line is left open for the
        /// caller to end.
        /// </summary>
        private void WriteHeader(string filename,NoiseAndDriftHeader h, int numberOfZvalues, ref StreamWriter w)
        {
            // Each Write emits the left pair plus a spacer column; the matching WriteLine
            // completes the row with the right pair.
            w.Write(String.Format("File,{0},,",filename));
            w.WriteLine(String.Format("Date,{0},",DateTime.Now.ToString("dddd-MMMM-dd-yyyy-T_HH-mm-ss")));
            
            w.WriteLine();
            w.Write(String.Format("Filter Time Constant (sec),{0},," ,targetResults.filterTimeConst));
            w.WriteLine(String.Format("Model,{0},",h.model));
            //L5
            w.Write(String.Format("Reference Diode,{0},,", h.referenceDiode));
            w.WriteLine(String.Format("Firmware,{0},",h.firmware));
        
            //L6
            w.Write(String.Format("Run Time (min),{0},,",targetResults.runTime));
            w.WriteLine(String.Format("Serial Number,{0},",h.serialNumber));
            
            //L7
            w.Write(String.Format("Sample Rate (Hz),{0},,",h.sampleRate));
            w.WriteLine(String.Format("Lamp SN,{0},",h.lampSerialNumber));
        
            //L8
            
            w.Write(String.Format("Exposure Time (ms),{0},,",targetResults.exposureTime));
            w.WriteLine(String.Format("Lamp Hours,{0},", h.lampHours));
            
            //L9

            w.Write(String.Format("Number of Segments,{0},,",(totalNumberOfPoints-totalPointsToSkip)/segmentPoints));
            w.WriteLine(String.Format("Lambda 1 (nm),{0},", h.lambda1));
            
            //L10

            w.Write(String.Format("Segment Time (sec),{0},,",30.0f));
            w.WriteLine(String.Format("Lambda 512 (nm),{0},", h.lambda512));
            
            //L11
            w.Write(String.Format("Resolution (nm), {0},,",targetResults.resolution));
            w.WriteLine(String.Format("Calibration Type,{0},", h.calType));
            
            //L12
            w.Write(String.Format("Number of Z-values,{0},,",numberOfZvalues));
            

           
        }
        
        /// <summary>
        /// Keeps the result XML for printing, shows noise and drift to three decimals, and
        /// re-enables Print and the parameter controls; resultsRoot must contain segPeakNoise and
        /// drift elements.
        /// </summary>
        protected void DisplayResults(XmlNode resultsRoot)
        {
            xmlResult = resultsRoot.OuterXml;
            segmentPeakNoise.Text = Convert.ToSingle(resultsRoot["segPeakNoise"].InnerText, NumberFormatInfo.InvariantInfo).ToString("0.000", NumberFormatInfo.InvariantInfo);
            totalDrift.Text = Convert.ToSingle(resultsRoot["drift"].InnerText, NumberFormatInfo.InvariantInfo).ToString("0.000", NumberFormatInfo.InvariantInfo);

            printButton.Enabled = true;

            EnableRunCtrls(true);
        }

        protected void AdditionalStatusUpdateRunningOrNot(XmlNode asRoot)
        {
        }

        /// <summary>
        /// Toggles the form between collapsed and expanded heights. The expanded height reaches the
        /// bottom edge of resultsPanel plus the caption height; the collapsed height is the one
        /// captured in the constructor.
        /// </summary>
        private void resultsButton_Click(object sender, System.EventArgs e)
        {
            bShowResults = !bShowResults;
            System.Windows.Forms.Control c = new System.Windows.Forms.Control();
            c = this.resultsPanel;

            if (bShowResults)
            {
                int height;

                height = c.Top + c.Size.Height + SystemInformation.CaptionHeight;
                this.Height = height;
                resultsButton.Text = Resources.GetString("Diagnostic_HideResults");
            }
            else
            {
                this.Height = heightHideResults;
                resultsButton.Text = Resources.GetString("Diagnostic_ShowResults");
            }
        }

        /// <summary>
        /// Rounds the wavelength to three decimals away from zero and checks it against
        /// MinWavelength and MaxWavelength. Out-of-range input shows a warning and cancels
        /// validation. The rounded value is written back either way.
        /// </summary>
        private void wavelengthEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool isError = false;
            float t = 0.0f;

            t = wavelengthEdit.Value;
            if (!isError)
            {
                float wavelength = Convert.ToSingle(
                Math.Round(Convert.ToDouble(t), 3, MidpointRounding.AwayFromZero));
                if((wavelength < Convert.ToSingle(MinWavelength))||(wavelength > Convert.ToSingle(MaxWavelength)))
                {
                    string errMessage = String.Format(Resources.GetString("PDANoiseDrift_FilterTimeOutOfRange"), MinWavelength, MaxWavelength);  
                    AcquityMessageBox.Show(this, errMessage, Resources.GetString("WARN_Invalid"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Warning);
                    isError = true;
                }
                wavelengthEdit.Value = wavelength;
            }
            e.Cancel = isError;
        }

        /// <summary>
        /// A new resolution changes the allowed window, so the range is recomputed and focus moves
        /// to the wavelength box, whose Validating handler then checks the current value against
        /// the new limits.
        /// </summary>
        private void resolutionCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateMinMaxWavelengthRange(); // current resolution
            wavelengthEdit.Focus(); // force validation of wave length
        }

        #endregion

        #region RealtimeThread Event

        // This callback happens with no lock
        private void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            // Runs on each realtime poll. With no global remote connection it returns null, and
            // the display callback then does nothing. Otherwise it returns the status queue and,
            // once the run has been triggered, also pulls pending data.
            statusObject = null;

            if (Globals.s_IRemote != null)
            {
                Queue statusQueue = GetStatus();
                statusObject = statusQueue;

                if (okToGetData)
                {
                    GetData();
                }
            }
        }

        /// <summary>
        /// Parses the polled status XML and drives the dialog. The first idle status enables the
        /// buttons. An error state before that offers a one-time reset. After this test has been
        /// seen running, idle or error statuses lead to abort cleanup or to the DataStatus steps.
        /// While it runs, the run-time counter and label update. Any exception, such as an empty
        /// status string, is logged and the tick ignored.
        /// </summary>
        private void realtimeThread_DisplayStatusDataEvent(object oStatusAndData)
        {
            try
            {
                if (oStatusAndData != null)
                {
                    Queue queue = (Queue)oStatusAndData;
                    string statusString = (string)queue.Dequeue();
                    XmlDocument resultsDoc = new XmlDocument();
                    resultsDoc.XmlResolver = null;
                    resultsDoc.LoadXml(statusString);
                    XmlNode resultsRoot = resultsDoc.DocumentElement;

                    // Idle comes from the remote object, while running and error come from the
                    // State element compared with localized enumeration text.
                    stateIsIdle = this.iRemotePDA.IsIdle;
                    stateIsRunning =
                        resultsRoot["State"].InnerText ==
                        Resources.GetICSEnumeration("tSystemState", "SystemStateRunning_4");
                    stateIsError =
                        resultsRoot["State"].InnerText ==
                        Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");
                    bool correctFunction =
                        (resultsRoot["Function"].InnerText == functionName);
                    if (correctFunction && stateIsRunning)
                    {
                        currentlyRunningThisTest = true;
                    }

                    // Runs once: the first idle status clears results and enables Start and Close.
                    if (!firstStatusRec && stateIsIdle)
                    {
                        firstStatusRec = true;
                        ClearResults();
                        if (startStopButton != null)
                        {
                            startStopButton.Enabled = true;
                        }
                        if (closeButton != null)
                        {
                            closeButton.Enabled = true;
                        }
                        if (runtimeCounter != null)
                        {
                            runtimeCounter.Unbounded = true;
                        }
                        FirstStatus(resultsRoot);
                    }
                    else if (!firstStatusRec && !firstAbortAtt && stateIsError)
                    {
                        // Shown at most once, and only for an error before any idle status; the
                        // reset also re-enables the inputs.
                        firstAbortAtt = true;
                        string msg = Resources.GetString("DiagBase_ResetErrorMessage");
                        AcquityMessageBox.Show(this, msg,
                            Resources.GetString("DiagBase_ResettingCaption"), 
                            MessageBoxButtons.OK, AcquityMessageBox.MessageType.Information);
                        InstrumentAbort();
                    }
                    AdditionalStatusUpdateRunningOrNot(resultsRoot);

                    if (queue.Count > 0)
                    {
                        AdditionalUpdateWithResidualQueue(queue);
                    }

                    // Entered on every idle or error tick, but it acts only after this test has
                    // been seen running.
                    if (stateIsIdle || stateIsError) //aborted
                    {
                        if (currentlyRunningThisTest)
                        {
                            // Abort path: clears the running flag and restores the Start caption
                            // without processing any data.
                            if (aborted)
                            {
                                currentlyRunningThisTest = false;
                                aborted = false;

                                functionState.Text = "";
                                if (startStopButton != null)
                                {
                                    startStopButton.Text = START;
                                    startStopButton.Enabled = true;
                                }
                                if (closeButton != null)
                                {
                                    closeButton.Enabled = true;
                                }
                                OnDiagStopped();
                            }
                            else if (!stateIsError)
                            {
                                // Normal: when the diagnostic test finishes.
                                if (noiseAndDriftDataStatus == DataStatus.None)
                                {
                                    // Processing starts on a later idle tick: this tick only marks
                                    // the data ready, and the next idle tick launches the worker.
                                    functionState.Text = "";
                                    // When data status is updated to none the measurement has
                                    // stopped and we can measure noise and drift.
                                    noiseAndDriftDataStatus = DataStatus.ReadyForProcess;
                                }
                                else if (noiseAndDriftDataStatus == DataStatus.ReadyForProcess)
                                {
                                    // The status label shows the processing text until results
                                    // arrive, so clearing it at the end of this handler is
                                    // suppressed.
                                    disallowStateUpdate = true; // to make sure we don't block on RemotePDA
                                    noiseAndDriftDataStatus = DataStatus.Processing;

                                    // Stop fetching data
                                    okToGetData = false;

                                    // Detach the activity to separate thread
                                    processNoiseAndDriftData = new Thread(new ThreadStart(ProcessNoiseAndDriftData));
                                    // Data collection has already been turned off above, so the
                                    // worker reads a store that no longer grows.
                                    processNoiseAndDriftData.Start();
                                }
                                else if (noiseAndDriftDataStatus == DataStatus.ProcessedDataAvailable)
                                {
                                    // This is when data is displayed and saved to file...
                                    currentlyRunningThisTest = false;
                                    // Reached on an idle tick after the worker succeeded: it
                                    // restores the buttons, then serializes, displays and logs the
                                    // results.
                                    functionState.Text = "";
                                    if (startStopButton != null)
                                    {
                                        startStopButton.Text = START;
                                        startStopButton.Enabled = true;
                                    }
                                    if (closeButton != null)
                                    {
                                        closeButton.Enabled = true;
                                    }
                                    OnDiagStopped();
                                    string resultsXml;
                                    bool resultsInXML;
                                    // The serialized XML carries both the run settings and the
                                    // headline results for display and for the diagnostic log.
                                    GetResults(out resultsXml, out resultsInXML);

                                    if (resultsXml != null || resultsXml != "")
                                    {
                                        // If the results are in xml, we can go ahead and 
                                        // build a diagnostic result xml node to display

                                        if (resultsInXML)
                                        {
                                            // DisplayResults expects the serializer's element
                                            // names, such as segPeakNoise and drift.
                                            XmlDocument resultsDocument = new XmlDocument();
                                            resultsDocument.LoadXml(resultsXml);
                                            XmlNode anotherResultsRoot = resultsDocument.DocumentElement;
                                            DisplayResults(anotherResultsRoot);
                                        }
                                        // Writes the diagnostic log entry through the global
                                        // remote context, tagged with the test name and instrument
                                        // identifier.
                                        LogWriter logWriter = new LogWriter(Globals.s_IRemote.RemoteSystem.GetContext());
                                        logWriter.Diagnostic(functionNameToLog, instrName, resultsXml);
                                    }
                                    // Expands the results panel if it is hidden.
                                    OnDiagResultsAvailable();
                                    // reset the data status.
                                    noiseAndDriftDataStatus = NoiseDriftDiagSimplified.DataStatus.None;
                                    // Back to None so a later run starts from the beginning of the
                                    // sequence.
                                    disallowStateUpdate = false;
                                }
                                else if (noiseAndDriftDataStatus == DataStatus.Processing)
                                {
                                    // To make sure not to block on RemotePDA
                                    disallowStateUpdate = true;
                                    // Repeats while the worker runs, keeping the processing
                                    // message visible on each idle tick.
                                    functionState.Text = Resources.GetString("PDANoiseDriftSimplified_ProcessingData");

                                }
                                else if (noiseAndDriftDataStatus == DataStatus.Error)
                                {
                                    // The error message stays because clearing is suppressed; this
                                    // branch does not restore the buttons.
                                    disallowStateUpdate = true;
                                    functionState.Text = Resources.GetString("PDANoiseDriftSimplified_DataProcessingError");
                                }
                            }
                            else
                            {
                                // Shown for an error state after this test was seen running and
                                // without an abort request.
                                System.Windows.Forms.MessageBox.Show(Resources.GetString("PDANoiseDriftTestSimplified_CurrentlyRunning"));
                            }
                        }
                    }

                    // Both flags are bool, so & gives the same result here as &&.
                    if (currentlyRunningThisTest & correctFunction) // still running.
                    {
                        if (runtimeCounter != null)
                        {
                            // RunTime is the elapsed time and TotalRunTime the planned length,
                            // both read with invariant culture. A total of zero or less makes the
                            // counter unbounded with BASERUNTIME as its maximum, and negative
                            // elapsed times show as 0.
                            double runTimeContinue = Convert.ToDouble(
                                resultsRoot["RunTime"].InnerText,
                                NumberFormatInfo.InvariantInfo);
                            double plotMax = Convert.ToDouble(
                                resultsRoot["TotalRunTime"].InnerText,
                                NumberFormatInfo.InvariantInfo);

                            runtime = plotMax;
                            bool u;
                            if (plotMax <= 0)
                            {
                                u = true;
                            }
                            else
                            {
                                u = false;
                            }
                            runtimeCounter.Unbounded = u;
                            if (u)
                            {
                                plotMax = BASERUNTIME;
                            }

                            runtimeCounter.Value = (runTimeContinue < 0.0) ? 0.0 : runTimeContinue;
                            runtimeCounter.Maximum = plotMax;
                            // Copies the exposure the instrument actually uses, so
                            // automatic-exposure runs record a real value instead of the 0 set in
                            // Start.
                            targetResults.exposureTime = Convert.ToSingle(
                                resultsRoot["ActualExposureTime"].InnerText,
                                NumberFormatInfo.InvariantInfo);
                        }

                        if (functionState != null)
                        {
                            functionState.Text = resultsRoot["FunctionTextID"].InnerText;
                        }
                        AdditionalStatusUpdateRunning(resultsRoot);
                    }
                    else
                    {
                        // Outside a run, the label is cleared unless a start, processing or error
                        // message is being held; the counter always resets.
                        if (!disallowStateUpdate)
                        {
                            functionState.Text = "";
                        }
                        runtimeCounter.Value = 0;
                    }
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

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
        /// Expands the results panel by reusing the toggle handler, but only when it is collapsed
        /// so a shown panel is not hidden.
        /// </summary>
        protected void OnDiagResultsAvailable()
        {
            if (!bShowResults)
            {
                resultsButton_Click(this, new EventArgs());
            }
        }

        #endregion
        #region Close and Start/Stop Button Event Handing
        /// <summary>
        /// Stops data pulls and realtime updates before closing so no callback runs against a
        /// closing form.
        /// </summary>
        private void closeButton_Click(object sender, System.EventArgs e)
        {
            okToGetData = false;
            realtimeThread.EnableUpdates = false;
            Close();
        }

        /// <summary>
        /// The caption decides the action. Start runs only when the instrument reports idle. It
        /// then swaps the caption to Stop and disables both buttons, starting the six-tick
        /// countdown. Stop aborts the run and flags the abort for the status handler, re-enables
        /// Close, and disables Start for the same countdown.
        /// </summary>
        private void startStopButton_Click(object sender, System.EventArgs e)
        {
            if (startStopButton.Text == START)
            {
                // stateIsIdle is only as fresh as the last status poll; a busy instrument gets a
                // warning instead of a run.
                if (stateIsIdle)
                {
                    printButton.Enabled = false;
                    ClearResults();
                    if (!Start())
                    {
                        return;
                    }
                    startStopButton.Text = STOP;
                    startStopButton.Enabled = false;
                    closeButton.Enabled = false;

                    // With the one-second timer, the Start/Stop button comes back about six
                    // seconds later whether or not the instrument has finished.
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
                    AcquityMessageBox.Show(this, Resources.GetString("DiagBase_InstrumentBusyMessage"),
                        Resources.GetString("ErrorCaption"), 
                        MessageBoxButtons.OK, AcquityMessageBox.MessageType.Warning);
                }
            }
            else
            {
                // Must be set before the reset so the next idle or error status takes the abort
                // branch instead of the processing branch.
                aborted = true;
                InstrumentAbort();
                startStopButton.Text = START;
                startStopButton.Enabled = false;
                closeButton.Enabled = true;

                //-- The method will need a countdown in order to know when to readjust
                //-- the start button, which it will do when the count hits zero.
                //-- This is because we only want to lock the start button while the
                //-- system is taking care of the abort, and don't want to wait on it.

                countDown = 6;
                timer1.Enabled = true;
            }
        }
        #endregion
#endregion
#region Properties
        // CounterControl RuntimeCounter property
        public Talrelor.Controls.CounterControl RuntimeCounter
        {
            get { return runtimeCounter; }
            set { runtimeCounter = value; }
        }
        // Button StartStopButton property
        public System.Windows.Forms.Button StartStopButton
        {
            get { return startStopButton; }
            // Assigning a button disables it until the first idle status and attaches
            // startStopButton_Click; each assignment adds another handler, so assign once.
            set
            {
                startStopButton = (ConsoleButton) value;
                startStopButton.Enabled = false;
                startStopButton.Click += new System.EventHandler(this.startStopButton_Click);
            }
        }

        // Button CloseButton property
        public System.Windows.Forms.Button CloseButton
        {
            get { return closeButton; }
            // Assigning a button enables it and attaches closeButton_Click; like StartStopButton,
            // each assignment adds another handler.
            set
            {
                closeButton = (ConsoleButton) value;
                closeButton.Enabled = true;
                closeButton.Click +=new EventHandler(this.closeButton_Click);     
            }
        }

        // Label FunctionStateLabel property
        public ConsoleLabel FunctionStateLabel
        {
            get { return functionState; }
            set { functionState = value; }
        }

        protected string InstrIdentifier
        {
            get{return instrName;}
            set{instrName = value;}
        }
        
        protected string FunctionNameToLog
        {
            get{return functionNameToLog;}
            set{functionNameToLog = value;}
        }

        protected string FunctionName
        {
            get{return functionName;}
            set{functionName = value;}
        }
#endregion
#region implemenation
        /// <summary>
        /// Builds the print header from the user, system and instrument names, each formatted
        /// through its resource string and included only when not empty, followed by a CRLF.
        /// </summary>
        protected string GetPrintHeader()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            string userId = Globals.User;
            string sysId = Globals.systemStyle.Name;
            string instrId = InstrIdentifier;

            if (userId.Length > 0)
            {
                sb.AppendFormat(Resources.GetString("DiagBase_User"), userId);
            }
            if (sysId.Length > 0)
            {
                sb.AppendFormat(Resources.GetString("DiagBase_System"), sysId);
            }
            if (instrId.Length > 0)
            {
                sb.AppendFormat(Resources.GetString("DiagBase_Instrument"), instrId);
            }
            sb.Append("\r\n");

            return sb.ToString();
        }

        /// <summary>
        /// Uses FunctionNameToLog as the print title.
        /// </summary>
        protected virtual void Print(string body)
        {
            Print(FunctionNameToLog, body);
        }

        /// <summary>
        /// Builds a print document with title, header and body, and prints it only if the print
        /// dialog is confirmed with OK.
        /// </summary>
        protected virtual void Print(string title, string body)
        {
            string header = GetPrintHeader();
            AcquityPrintDocument srl = new AcquityPrintDocument(title, header);
            srl.AddText(body);
            PrintDialog d = new PrintDialog();

            d.Document = srl;
            if (d.ShowDialog() == DialogResult.OK)
            {
                srl.PrinterSettings = d.PrinterSettings;
                srl.Print();
            }
        }
        // Used in conjunction with the button stuff, a simple timer processing routine that adjust
        // start / stop / abort button and functionality if we are idle.  This could've been integrated
        // into the processStatus method but was made a separate method in case one wanted to lock into
        // the functionality without the need to wait for the instrument to finish its abort process.
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Re-enables Start/Stop when the count reaches exactly 0. From the initial -1 the
            // count only moves further below zero, so ticks before the first Start or Stop change
            // nothing.
            countDown--;
            if (countDown == 0)
            {
                timer1.Enabled = false;
                startStopButton.Enabled = true;
            }
        }

        // Returned value is not used right now
        public long ComputeNoise
        			(
        				float [] dataPtr,    //           IN: measured energy values
        				long totalPts,       //           IN: number of points to evaluate
        				long segPts,         //           IN: number of points per segment
        				double conversion,   //           IN: conversion to microAU
        				out double drift,    //          OUT: drift value (microAU)
        				out double segPeakNoise     //  OUT: peak noise per segment (microAU)
        			)
        {
            // Two regressions over time indexes 1 to totalPts. Each completed segment of segPts
            // points gets a least-squares line. The largest rise above and largest fall below that
            // line are added to the peak-noise total, and the total is divided by the number of
            // whole segments. Drift is the whole-run slope times totalPts. Points past the last
            // whole segment count only toward drift. totalPts must be at least segPts, or the long
            // division for the segment count is by zero.
            int pt;
            double sumY, sumYZ;             // sums of the current segment
            double runtot, sum;             // sums of the whole run
            double slopeV, offsetV, diff, peakNoiseSum;
            double minn, maxx, X, Xsq;

            sumY = 0.0;
            sumYZ = 0.0;
            runtot = 0.0;
            sum = 0.0;
            peakNoiseSum = 0.0;

            // Time index pt runs from 1, so element pt-1 of dataPtr is the value at time pt.
            for ( pt = 1; pt <= totalPts; pt++ )
            {
                diff = dataPtr[pt-1];          // data value
                runtot += diff;
                sum += diff * pt;              // (time value x data value)

                // Segment sums are cleared after each segment; the whole-run sums above keep
                // accumulating.
                sumY  += diff;
                sumYZ += diff * pt;

                if ( pt % segPts == 0 )    // a new segment has just finished
                {
                    //--------------------------------
                    // Linear regression over the segment
                    //--------------------------------
                    maxx = Convert.ToDouble(pt);
                    // Segment time indexes span minn+1 to maxx, for example 4 to 6 when segPts is
                    // 3 and pt is 6.
                    minn = Convert.ToDouble(pt - segPts);

                    // sum of the time values and of their squares within the segment
                    X   = maxx * maxx / 2.0 + maxx / 2.0 - minn * minn / 2.0 - minn / 2.0;
                    // Closed forms for the segment's time sum and sum of squares, taken as
                    // differences of n(n+1)/2 and n(n+1)(2n+1)/6. For maxx 6 and minn 3 they give
                    // X = 15 (4+5+6) and Xsq = 77 (16+25+36).
                    Xsq = maxx * maxx * maxx / 3.0 + maxx * maxx / 2.0 + maxx / 6.0
                          - minn * minn * minn / 3.0 - minn * minn / 2.0 - minn / 6.0;

                    // Standard least-squares slope (Σyt − Σt·Σy/n) / (Σt² − (Σt)²/n), then the
                    // intercept from the means.
                    slopeV  = ( sumYZ - X*sumY/segPts ) / ( Xsq - X*X/segPts );
                    offsetV = ( sumY - slopeV * X ) / segPts;

                    // Both deviations start at 0, so a segment lying wholly on one side of its
                    // line contributes only the other side's extreme.
                    double maxDev = 0.0;
                    double minDev = 0.0;
                    // Search for peak noise per segment
                    for( long ptt = pt - (segPts-1); ptt <= pt; ptt++)
                    {
                        // The argument reduces to ptt − 1, so each point is measured against the
                        // line evaluated at ptt − 1.
                        diff = slopeV * ( ptt - (pt+1) + pt ) + offsetV;                // calculate dy

                        if ( dataPtr[ ptt - 1 ] - diff > maxDev ) 
                            maxDev = dataPtr[ ptt - 1 ] - diff ;

                        if (diff - dataPtr[ ptt - 1 ] > minDev ) 
                            minDev = diff - dataPtr[ ptt - 1 ];
                    }
                    // Peak-to-peak for this segment: largest excursion above plus largest
                    // excursion below the line.
                    peakNoiseSum += maxDev + minDev;

                    // reset after segment is done
                    sumY = sumYZ = 0.0;
                }
            }

            // Drift over the whole run
            maxx = Convert.ToDouble(totalPts);
            // Same closed forms with minn = 0, covering time indexes 1 to totalPts for the
            // whole-run drift line.
            X   = maxx * maxx / 2.0 + maxx / 2.0;
            Xsq = maxx * maxx * maxx / 3.0 + maxx * maxx / 2.0 + maxx / 6.0;

            slopeV = ( sum - X*runtot/totalPts ) / ( Xsq - X*X/totalPts );

            // Slope per point times the number of points gives the total change over the run,
            // scaled by conversion (1 here).
            drift = slopeV * totalPts * conversion;      // drift conversion to microAU
            // Integer division of totalPts by segPts counts whole segments, for example 17400 /
            // 600 = 29.
            segPeakNoise = peakNoiseSum * conversion / (totalPts / segPts);

            return 0;
        }
#endregion

        /// <summary>
        /// Prints the text form of the last displayed results; before any results the parse in
        /// XmlToText fails and the raw, empty XML text is printed.
        /// </summary>
        private void printButton_Click(object sender, System.EventArgs e)
        {
            string textOut = XmlToText(xmlResult);
            this.Print(textOut);
        }

        // Help
        private void helpButton_Click(object sender, System.EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }

        /// <summary>
        /// Turns serialized results into printable text: method settings first, then drift and
        /// segment peak noise. Values are read with invariant culture and formatted with the app's
        /// numeric format. On any parse or lookup error it logs and returns the input unchanged.
        /// </summary>
        public static string XmlToText(string xmlIn)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlIn);
                XmlNode root = xmlDoc.DocumentElement;
                System.Text.StringBuilder sbOut = new System.Text.StringBuilder();

                sbOut.AppendFormat(Resources.GetString("PDA_Title"), Resources.GetString("PDANoiseAndDrift_Test"));
                sbOut.Append(Resources.GetString("PDANoiseDrift_MethodPrintLabel"));
                sbOut.AppendFormat(Resources.GetString("PDANoiseDrift_MethodRuntimeLabel"), Convert.ToSingle(
                    root["runTime"].InnerText, NumberFormatInfo.InvariantInfo).ToString("0", AcquityResources.NumericFormat));
                sbOut.AppendFormat(Resources.GetString("PDANoiseDrift_MethodWavelenLabel"), Convert.ToSingle(
                    root["wavelength"].InnerText, NumberFormatInfo.InvariantInfo).ToString("0", AcquityResources.NumericFormat));
                sbOut.AppendFormat(Resources.GetString("PDANoiseDrift_MethodResolutionLabel"), Convert.ToSingle(
                    root["resolution"].InnerText, NumberFormatInfo.InvariantInfo).ToString("0.0", AcquityResources.NumericFormat));
                sbOut.AppendFormat(Resources.GetString("PDANoiseDrift_MethodFilterTCLabel"), Convert.ToSingle(
                    root["filterTimeConst"].InnerText, NumberFormatInfo.InvariantInfo).ToString("0.000", AcquityResources.NumericFormat));
                sbOut.AppendFormat(Resources.GetString("PDANoiseDrift_MethodSampleRateLabel"), Convert.ToSingle(
                    root["samplingRate"].InnerText, NumberFormatInfo.InvariantInfo).ToString("0", AcquityResources.NumericFormat));
                // Compares with the serializer's lowercase "true" text; anything else prints as
                // No.
                if (root["autoExp"].InnerText == "true")
                {
                    sbOut.AppendFormat(Resources.GetString("PDANoiseDrift_MethodAutoExpLabel"), YES);
                }
                else
                {
                    sbOut.AppendFormat(Resources.GetString("PDANoiseDrift_MethodAutoExpLabel"), NO);
                }

                sbOut.AppendFormat(Resources.GetString("PDANoiseDrift_MethodExpTimeLabel"), Convert.ToSingle(
                    root["exposureTime"].InnerText, NumberFormatInfo.InvariantInfo).ToString("0.0", AcquityResources.NumericFormat));

                sbOut.Append(Resources.GetString("NEWLINE"));

                sbOut.Append(Resources.GetString("PDANoiseDrift_ResultPrintLabel"));
                sbOut.AppendFormat(Resources.GetString("PDANoiseDrift_ResultDriftLabel"), Convert.ToSingle(
                    root["drift"].InnerText, NumberFormatInfo.InvariantInfo).ToString("0.000", AcquityResources.NumericFormat));
                sbOut.AppendFormat(Resources.GetString("PDANoiseDrift_ResultSegPeakLabel"), Convert.ToSingle(
                    root["segPeakNoise"].InnerText, NumberFormatInfo.InvariantInfo).ToString("0.000", AcquityResources.NumericFormat));

                return sbOut.ToString();
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
            return xmlIn;
        }


        /// <summary>
        /// Localized Yes/No words for the auto-exposure line, loaded once when the class is first
        /// used.
        /// </summary>
        private static String YES = Resources.GetString("Yes");
        private static String NO = Resources.GetString("No");
#endregion

        /// <summary>
        /// Processing stages in order: None → ReadyForProcess → Processing → ProcessedDataAvailable
        /// or Error. Start and a successful display return it to None.
        /// </summary>
        private enum DataStatus
        {
            None = 0,
            ReadyForProcess = 1,
            Processing = 2,
            ProcessedDataAvailable = 3,
            Error = 4,
        }
    }

    
}
