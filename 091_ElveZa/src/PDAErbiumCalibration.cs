/*
 * Runs a repeated wavelength calibration of a PDA detector and shows the results. While a run is
 * active, a RealtimeThread polls realtimeThread_RealTimeThreadEvent, which asks util.ErbiumCal for
 * a CalDataTransport result. It keeps a clone in commonTransportData under DataGuard and passes
 * the result to realtimeThread_DisplayStatusDataEvent, which fills the peak and error labels and
 * redraws the plot. A separate one-shot RealtimeThread computes optimizedExposureTime, which Start
 * copies into util, so optimizing before Start is what gives a run a non-default exposure. The
 * capture and save buttons copy shared results into dataQueue and write them as CSV, and
 * saveCalibration hands lambda1 and lambda512 to ApplyWavelengthCal.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Xml;
using System.IO;
using System.Runtime.InteropServices;
using ElveZa.Remote;
using static ElveZa.Remote.ServerLibEnum;
using ElveZa.TalriLia;

namespace ElveZa
{
	[ComVisible(false)]
	public class PDAErbiumCalibration : Form
	{
        /// <summary>
        /// Remote detector interface used for the wavelength table, the compatibility lookup by
        /// Name, and the calibration dialog; the constructor locks on this object while reading the
        /// wavelength list.
        /// </summary>
        private IRemotePDA iRemotePDA = null;
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// Per-pixel wavelength table from the detector, indexed by pixel number. The plot code
		/// reads indices 0 and 511, and the CSV writer indexes it by displayData position. It is
		/// reloaded after a calibration is applied.
		/// </summary>
		private float [] wavelengths;
		/// <summary>
		/// Set by the optimize-exposure producer and copied into util.ExposureTime at Start; it
		/// stays 0 until an optimization succeeds, and a negative value makes the display handler
		/// show an error box.
		/// </summary>
		private float optimizedExposureTime;
		/// <summary>
		/// Set when a run starts; saveCaptures_Click subtracts it from each capture's time to give
		/// seconds since Start.
		/// </summary>
		private DateTime runStartTime;
        WavelengthErbiumCalUtility util;
        private RealtimeThread realtimeThread = null;
        private RealtimeThread realtimeThreadOptimizeExp = null;
        /// <summary>
        /// Counts messages shown in exceptionMessage; it is incremented only on the path that runs
        /// on the label's own thread.
        /// </summary>
        private int exceptionCount = 0;
        /// <summary>
        /// The start button's text doubles as the run-state flag: matching startText means idle, so
        /// both strings must stay distinct.
        /// </summary>
        private string startText;
        /// <summary>
        /// Clone of the most recently queued capture; captureSpectrum_Click compares its time ticks
        /// to skip queuing the same result twice.
        /// </summary>
        CalDataTransport lastCaptured = null;
        /// <summary>
        /// Captures waiting to be written; emptied by Start (ClearCaptures) and by a confirmed
        /// save.
        /// </summary>
        Queue dataQueue = new Queue();
        /// <summary>
        /// Latest successful calibration result, written by the polling producer and read by
        /// capture and save; access is meant to go through DataGuard.
        /// </summary>
        CalDataTransport commonTransportData = null;
        object DataGuard = new object();
        private string helpKeyword = null;

        private const int heightShowResults = 648;
        private const int heightHideResults = 300;
        private const int width = 1000;

        /// <summary>
        /// When this is null or not valid, the help file fields are never assigned.
        /// </summary>
        IdentityInfo identityInfo = Identity.Info();
        bool validIdentity = false;
        private string stopText;
        private string filename;
        private string parentHelpID;
        private static string helpFile;
        private string ZEROSCAN = Resources.GetString("PDANewScan_ZeroScan");
        private string SAMPLESCAN = Resources.GetString("PDANewScan_SampleScan");
        /// <summary>
        /// SCANGROB is the graph-object key shared by AddGrob, AppendPlotdata and ClearData on the
        /// plot; all of them must use the same string.
        /// </summary>
        private string SCANGROB = Resources.GetString("PDANewScan_Calibration");

        private System.Windows.Forms.Panel resultsPanel;
        private ConsoleLabel consoleLabel1;
        private System.Windows.Forms.Panel panel1;
        private ConsoleButton saveCalibration;
        private ConsoleLabel lambda512;
        private ConsoleLabel label4;
        private ConsoleLabel lambda1;
        private ConsoleLabel label7;
        private System.Windows.Forms.RadioButton radioPlotAxisWavelength;
        private System.Windows.Forms.RadioButton radioPlotAxisPixel;
        private ConsoleCheckBox subDarkCurrent;
        private ConsoleLabel expTimeRes;
        private System.Windows.Forms.RadioButton radioButtonD2;
        private System.Windows.Forms.RadioButton radioButtonErbAbs;
        private ScanPlot pdaErebiumCalScanPlot;
        private ConsoleLabel captureNumber;
        private ConsoleLabel label5;
        private ConsoleButton saveCaptures;
        private ConsoleButton captureSpectrum;
        private ConsoleLabel statusLabel;
        private ConsoleLabel exceptionMessage;
        private ConsoleGroupBox resultsGroupBox;
        private ConsoleLabel peakFoundLabel5;
        private ConsoleLabel peakFoundLabel4;
        private ConsoleLabel peakFoundLabel3;
        private ConsoleLabel peakFoundLabel2;
        private ConsoleLabel peakFoundLabel1;
        private ConsoleLabel label8;
        private ConsoleLabel label3;
        private ConsoleLabel wavelenErr5;
        private ConsoleLabel wavelenErr4;
        private ConsoleLabel wavelenErr3;
        private ConsoleLabel wavelenErr2;
        private ConsoleLabel wavelenErr1;
        private ConsoleLabel labelDeut656;
        private ConsoleLabel labelErb521;
        private ConsoleLabel labelDeut486;
        private ConsoleLabel labelErb378;
        private ConsoleLabel labelErb256;
        private ConsoleButton closeButton;
        private ConsoleButton startButton;
        private ConsoleButton optimizeExpButton;
        private ConsoleLabel label1;
        private ConsoleLabel expTimeResUnits;
        private ConsoleLabel expTimeResLabel;
        private ConsoleGroupBox spectrumGroupBox;
        private ConsoleGroupBox graphTypeGroupBox;
        private ConsoleGroupBox xAxisGroupBox;
        private ConsoleGroupBox wavelengthCalGroupBox;
        private ConsoleLabel label14;
        private ConsoleButton helpButton;

        /// <summary>
        /// Builds only the controls; iRemotePDA, util and realtimeThread keep their null defaults.
        /// </summary>
        public PDAErbiumCalibration()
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
				// Failures are logged and swallowed, so the form can still open with partly
				// created controls.
				TraceLog.WriteException(ex);
			}
		}

        /// <summary>
        /// Sets up the form in a fixed order: controls, help identity, styling, remote handle,
        /// plot, wavelength table, util and finally the polling thread. Any exception skips every
        /// later step but is only logged.
        /// </summary>
        public PDAErbiumCalibration(IRemotePDA iRemote, bool serviceMode)
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				AutoScaleMode = AutoScaleMode.Font;

				validIdentity = (identityInfo != null) && identityInfo.IsValid;

				if (validIdentity)
				{
					// helpSubFile and helpFile are static, so the last constructed form's identity
					// sets them for all instances.
					helpSubFile = identityInfo.HelpSubFile + @".chm::";
					helpFile = identityInfo.HelpFile + @".chm";
                    helpKeyword = @"Maintaining_the_PDA_Detector/Calibrating_the_PDA_detector.htm";
				}
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.First);
				ConsoleStyles.ChangeBackground(panel1, BackgroundStyleType.Second);
				ConsoleStyles.ChangeBackground(resultsPanel, BackgroundStyleType.First);
                iRemotePDA = iRemote;
                // The graph object is added with an initial x range of 0 to 10; the first
                // displayed result re-initializes the plot and adds it again with the real range.
                pdaErebiumCalScanPlot.InitializePlot();
                pdaErebiumCalScanPlot.PenDataLine1 = Color.Black;

                // Matches the axis label to the radio button's current state; the designer checks
                // the wavelength option by default.
                if (radioPlotAxisWavelength.Checked == false)
                {
                    pdaErebiumCalScanPlot.XAxisLabel = Resources.GetString("PlotPixelLabel");
                }
                else
                {
                    pdaErebiumCalScanPlot.XAxisLabel = Resources.GetString("PlotWavelengthLabel");
                }

                string typeString;
                string resultsString;

                // The D2 option selects energy-count labels and otherwise absorbance labels; the
                // same choice is repeated on every display update.
                if(radioButtonD2.Checked)
                {
                    resultsString = Resources.GetString("PlotEnergyCountsLabel");
                    typeString = Resources.GetString("PlotD2Label");
                }
                else
                {
                    resultsString = Resources.GetString("PlotAbsMicroAULabel");
                    typeString = Resources.GetString("PlotErbiumAbsLabel");
                }

                pdaErebiumCalScanPlot.AddGrob(SCANGROB, typeString, resultsString, 0, 10);

                // Locking the remote object serializes this call with any other code that locks
                // the same instance.
                lock (iRemotePDA)
                {
                    iRemotePDA.GetFullWavelenList(out wavelengths);
                }

                // Shows or hides the fourth and fifth peak rows before any result arrives.
                UpdateDialogForPDAType();

                startText = Resources.GetString("WavelengthCal_Start");
                stopText = Resources.GetString("WavelengthCal_Stop");
                startButton.Text = startText;

                // util is built on the same remote handle and carries per-run settings (dark
                // flags, exposure time) set by the Start handler.
                util = new WavelengthErbiumCalUtility(iRemotePDA);

				// Start and Stop switch polling by toggling EnableUpdates; the 10 ms interval sets
				// how often the producer is called while enabled.
				realtimeThread = new RealtimeThread(this);
				realtimeThread.PollingIntervalMs = 10;
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
				realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);

                // The capture and save-captures controls are visible only in service mode.
                spectrumGroupBox.Visible = serviceMode;
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Designer layout. Besides sizes and styles, it wires the Click, CheckedChanged,
		/// Activated, Deactivate and Load handlers below, and it makes closeButton both the accept
		/// and cancel button with a Cancel dialog result.
		/// </summary>
		private void InitializeComponent() 
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDAErbiumCalibration));
            this.resultsPanel = new System.Windows.Forms.Panel();
            this.spectrumGroupBox = new ElveZa.ConsoleGroupBox();
            this.captureNumber = new ElveZa.ConsoleLabel();
            this.label5 = new ElveZa.ConsoleLabel();
            this.saveCaptures = new ElveZa.ConsoleButton();
            this.captureSpectrum = new ElveZa.ConsoleButton();
            this.graphTypeGroupBox = new ElveZa.ConsoleGroupBox();
            this.radioButtonErbAbs = new System.Windows.Forms.RadioButton();
            this.radioButtonD2 = new System.Windows.Forms.RadioButton();
            this.xAxisGroupBox = new ElveZa.ConsoleGroupBox();
            this.radioPlotAxisWavelength = new System.Windows.Forms.RadioButton();
            this.radioPlotAxisPixel = new System.Windows.Forms.RadioButton();
            this.wavelengthCalGroupBox = new ElveZa.ConsoleGroupBox();
            this.saveCalibration = new ElveZa.ConsoleButton();
            this.lambda512 = new ElveZa.ConsoleLabel();
            this.label4 = new ElveZa.ConsoleLabel();
            this.lambda1 = new ElveZa.ConsoleLabel();
            this.label7 = new ElveZa.ConsoleLabel();
            this.consoleLabel1 = new ElveZa.ConsoleLabel();
            this.pdaErebiumCalScanPlot = new ElveZa.ScanPlot();
            this.closeButton = new ElveZa.ConsoleButton();
            this.startButton = new ElveZa.ConsoleButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.expTimeResUnits = new ElveZa.ConsoleLabel();
            this.resultsGroupBox = new ElveZa.ConsoleGroupBox();
            this.peakFoundLabel5 = new ElveZa.ConsoleLabel();
            this.peakFoundLabel4 = new ElveZa.ConsoleLabel();
            this.peakFoundLabel3 = new ElveZa.ConsoleLabel();
            this.peakFoundLabel2 = new ElveZa.ConsoleLabel();
            this.peakFoundLabel1 = new ElveZa.ConsoleLabel();
            this.label8 = new ElveZa.ConsoleLabel();
            this.label3 = new ElveZa.ConsoleLabel();
            this.wavelenErr5 = new ElveZa.ConsoleLabel();
            this.wavelenErr4 = new ElveZa.ConsoleLabel();
            this.wavelenErr3 = new ElveZa.ConsoleLabel();
            this.wavelenErr2 = new ElveZa.ConsoleLabel();
            this.wavelenErr1 = new ElveZa.ConsoleLabel();
            this.labelDeut656 = new ElveZa.ConsoleLabel();
            this.labelErb521 = new ElveZa.ConsoleLabel();
            this.labelDeut486 = new ElveZa.ConsoleLabel();
            this.labelErb378 = new ElveZa.ConsoleLabel();
            this.labelErb256 = new ElveZa.ConsoleLabel();
            this.label14 = new ElveZa.ConsoleLabel();
            this.label1 = new ElveZa.ConsoleLabel();
            this.exceptionMessage = new ElveZa.ConsoleLabel();
            this.optimizeExpButton = new ElveZa.ConsoleButton();
            this.expTimeRes = new ElveZa.ConsoleLabel();
            this.expTimeResLabel = new ElveZa.ConsoleLabel();
            this.subDarkCurrent = new ElveZa.ConsoleCheckBox();
            this.statusLabel = new ElveZa.ConsoleLabel();
            this.helpButton = new ElveZa.ConsoleButton();
            this.resultsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spectrumGroupBox)).BeginInit();
            this.spectrumGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captureNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveCaptures)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.captureSpectrum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.graphTypeGroupBox)).BeginInit();
            this.graphTypeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xAxisGroupBox)).BeginInit();
            this.xAxisGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wavelengthCalGroupBox)).BeginInit();
            this.wavelengthCalGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.saveCalibration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lambda512)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lambda1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startButton)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expTimeResUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGroupBox)).BeginInit();
            this.resultsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.peakFoundLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.peakFoundLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.peakFoundLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.peakFoundLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.peakFoundLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wavelenErr5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wavelenErr4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wavelenErr3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wavelenErr2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wavelenErr1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelDeut656)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelErb521)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelDeut486)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelErb378)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelErb256)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exceptionMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optimizeExpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expTimeRes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expTimeResLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subDarkCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            this.SuspendLayout();
            // 
            // resultsPanel
            // 
            resources.ApplyResources(this.resultsPanel, "resultsPanel");
            this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsPanel.Controls.Add(this.spectrumGroupBox);
            this.resultsPanel.Controls.Add(this.graphTypeGroupBox);
            this.resultsPanel.Controls.Add(this.xAxisGroupBox);
            this.resultsPanel.Controls.Add(this.wavelengthCalGroupBox);
            this.resultsPanel.Controls.Add(this.consoleLabel1);
            this.resultsPanel.Controls.Add(this.pdaErebiumCalScanPlot);
            this.resultsPanel.ForeColor = System.Drawing.Color.Navy;
            this.resultsPanel.Name = "resultsPanel";
            // 
            // spectrumGroupBox
            // 
            resources.ApplyResources(this.spectrumGroupBox, "spectrumGroupBox");
            this.spectrumGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.spectrumGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.First;
            this.spectrumGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.LABEL;
            this.spectrumGroupBox.Controls.Add(this.captureNumber);
            this.spectrumGroupBox.Controls.Add(this.label5);
            this.spectrumGroupBox.Controls.Add(this.saveCaptures);
            this.spectrumGroupBox.Controls.Add(this.captureSpectrum);
            this.spectrumGroupBox.Exclusive = false;
            this.spectrumGroupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.spectrumGroupBox.Name = "spectrumGroupBox";
            this.spectrumGroupBox.Offline = false;
            this.spectrumGroupBox.TabStop = false;
            this.spectrumGroupBox.ToolTip = "";
            // 
            // captureNumber
            // 
            this.captureNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.captureNumber.ConsoleBackStyle = ElveZa.BackgroundStyleType.First;
            this.captureNumber.ConsoleFontStyle = ElveZa.FontStyleType.RESULTS;
            this.captureNumber.DecimalPlaces = 0;
            this.captureNumber.Exclusive = false;
            resources.ApplyResources(this.captureNumber, "captureNumber");
            this.captureNumber.ForeColor = System.Drawing.Color.Navy;
            this.captureNumber.Name = "captureNumber";
            this.captureNumber.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.captureNumber.Offline = false;
            this.captureNumber.WordWrap = false;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label5.ConsoleBackStyle = ElveZa.BackgroundStyleType.First;
            this.label5.ConsoleFontStyle = ElveZa.FontStyleType.LABEL;
            this.label5.DecimalPlaces = -1;
            this.label5.Exclusive = false;
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label5.Name = "label5";
            this.label5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.label5.Offline = false;
            this.label5.WordWrap = false;
            // 
            // saveCaptures
            // 
            this.saveCaptures.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.saveCaptures.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.saveCaptures.ConsoleFontStyle = ElveZa.FontStyleType.CONSOLE_BUTTON;
            this.saveCaptures.Exclusive = false;
            resources.ApplyResources(this.saveCaptures, "saveCaptures");
            this.saveCaptures.ForeColor = System.Drawing.Color.Black;
            this.saveCaptures.HasError = false;
            this.saveCaptures.Name = "saveCaptures";
            this.saveCaptures.Offline = false;
            this.saveCaptures.ToolTip = "";
            this.saveCaptures.UseVisualStyleBackColor = false;
            this.saveCaptures.Click += new System.EventHandler(this.saveCaptures_Click);
            // 
            // captureSpectrum
            // 
            this.captureSpectrum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.captureSpectrum.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.captureSpectrum.ConsoleFontStyle = ElveZa.FontStyleType.CONSOLE_BUTTON;
            this.captureSpectrum.Exclusive = false;
            resources.ApplyResources(this.captureSpectrum, "captureSpectrum");
            this.captureSpectrum.ForeColor = System.Drawing.Color.Black;
            this.captureSpectrum.HasError = false;
            this.captureSpectrum.Name = "captureSpectrum";
            this.captureSpectrum.Offline = false;
            this.captureSpectrum.ToolTip = "";
            this.captureSpectrum.UseVisualStyleBackColor = false;
            this.captureSpectrum.Click += new System.EventHandler(this.captureSpectrum_Click);
            // 
            // graphTypeGroupBox
            // 
            resources.ApplyResources(this.graphTypeGroupBox, "graphTypeGroupBox");
            this.graphTypeGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.graphTypeGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.First;
            this.graphTypeGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.LABEL;
            this.graphTypeGroupBox.Controls.Add(this.radioButtonErbAbs);
            this.graphTypeGroupBox.Controls.Add(this.radioButtonD2);
            this.graphTypeGroupBox.Exclusive = false;
            this.graphTypeGroupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.graphTypeGroupBox.Name = "graphTypeGroupBox";
            this.graphTypeGroupBox.Offline = false;
            this.graphTypeGroupBox.TabStop = false;
            this.graphTypeGroupBox.ToolTip = "";
            // 
            // radioButtonErbAbs
            // 
            resources.ApplyResources(this.radioButtonErbAbs, "radioButtonErbAbs");
            this.radioButtonErbAbs.Name = "radioButtonErbAbs";
            // 
            // radioButtonD2
            // 
            this.radioButtonD2.Checked = true;
            resources.ApplyResources(this.radioButtonD2, "radioButtonD2");
            this.radioButtonD2.Name = "radioButtonD2";
            this.radioButtonD2.TabStop = true;
            // 
            // xAxisGroupBox
            // 
            resources.ApplyResources(this.xAxisGroupBox, "xAxisGroupBox");
            this.xAxisGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.xAxisGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.First;
            this.xAxisGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.LABEL;
            this.xAxisGroupBox.Controls.Add(this.radioPlotAxisWavelength);
            this.xAxisGroupBox.Controls.Add(this.radioPlotAxisPixel);
            this.xAxisGroupBox.Exclusive = false;
            this.xAxisGroupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.xAxisGroupBox.Name = "xAxisGroupBox";
            this.xAxisGroupBox.Offline = false;
            this.xAxisGroupBox.TabStop = false;
            this.xAxisGroupBox.ToolTip = "";
            // 
            // radioPlotAxisWavelength
            // 
            this.radioPlotAxisWavelength.Checked = true;
            resources.ApplyResources(this.radioPlotAxisWavelength, "radioPlotAxisWavelength");
            this.radioPlotAxisWavelength.Name = "radioPlotAxisWavelength";
            this.radioPlotAxisWavelength.TabStop = true;
            // 
            // radioPlotAxisPixel
            // 
            resources.ApplyResources(this.radioPlotAxisPixel, "radioPlotAxisPixel");
            this.radioPlotAxisPixel.Name = "radioPlotAxisPixel";
            // 
            // wavelengthCalGroupBox
            // 
            resources.ApplyResources(this.wavelengthCalGroupBox, "wavelengthCalGroupBox");
            this.wavelengthCalGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.wavelengthCalGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.First;
            this.wavelengthCalGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.LABEL;
            this.wavelengthCalGroupBox.Controls.Add(this.saveCalibration);
            this.wavelengthCalGroupBox.Controls.Add(this.lambda512);
            this.wavelengthCalGroupBox.Controls.Add(this.label4);
            this.wavelengthCalGroupBox.Controls.Add(this.lambda1);
            this.wavelengthCalGroupBox.Controls.Add(this.label7);
            this.wavelengthCalGroupBox.Exclusive = false;
            this.wavelengthCalGroupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.wavelengthCalGroupBox.Name = "wavelengthCalGroupBox";
            this.wavelengthCalGroupBox.Offline = false;
            this.wavelengthCalGroupBox.TabStop = false;
            this.wavelengthCalGroupBox.ToolTip = "";
            // 
            // saveCalibration
            // 
            this.saveCalibration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.saveCalibration.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.saveCalibration.ConsoleFontStyle = ElveZa.FontStyleType.CONSOLE_BUTTON;
            resources.ApplyResources(this.saveCalibration, "saveCalibration");
            this.saveCalibration.Exclusive = false;
            this.saveCalibration.ForeColor = System.Drawing.Color.Black;
            this.saveCalibration.HasError = false;
            this.saveCalibration.Name = "saveCalibration";
            this.saveCalibration.Offline = false;
            this.saveCalibration.ToolTip = "";
            this.saveCalibration.UseVisualStyleBackColor = false;
            this.saveCalibration.Click += new System.EventHandler(this.saveCalibration_Click);
            // 
            // lambda512
            // 
            this.lambda512.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.lambda512.ConsoleBackStyle = ElveZa.BackgroundStyleType.First;
            this.lambda512.ConsoleFontStyle = ElveZa.FontStyleType.RESULTS;
            this.lambda512.DecimalPlaces = 3;
            this.lambda512.Exclusive = false;
            resources.ApplyResources(this.lambda512, "lambda512");
            this.lambda512.ForeColor = System.Drawing.Color.Navy;
            this.lambda512.Name = "lambda512";
            this.lambda512.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.lambda512.Offline = false;
            this.lambda512.WordWrap = false;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label4.ConsoleBackStyle = ElveZa.BackgroundStyleType.First;
            this.label4.ConsoleFontStyle = ElveZa.FontStyleType.LABEL;
            this.label4.DecimalPlaces = -1;
            this.label4.Exclusive = false;
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label4.Name = "label4";
            this.label4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.label4.Offline = false;
            this.label4.WordWrap = false;
            // 
            // lambda1
            // 
            this.lambda1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.lambda1.ConsoleBackStyle = ElveZa.BackgroundStyleType.First;
            this.lambda1.ConsoleFontStyle = ElveZa.FontStyleType.RESULTS;
            this.lambda1.DecimalPlaces = 3;
            this.lambda1.Exclusive = false;
            resources.ApplyResources(this.lambda1, "lambda1");
            this.lambda1.ForeColor = System.Drawing.Color.Navy;
            this.lambda1.Name = "lambda1";
            this.lambda1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.lambda1.Offline = false;
            this.lambda1.WordWrap = false;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label7.ConsoleBackStyle = ElveZa.BackgroundStyleType.First;
            this.label7.ConsoleFontStyle = ElveZa.FontStyleType.LABEL;
            this.label7.DecimalPlaces = -1;
            this.label7.Exclusive = false;
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label7.Name = "label7";
            this.label7.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.label7.Offline = false;
            this.label7.WordWrap = false;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.First;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.LABEL_LARGE;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            // 
            // pdaErebiumCalScanPlot
            // 
            resources.ApplyResources(this.pdaErebiumCalScanPlot, "pdaErebiumCalScanPlot");
            this.pdaErebiumCalScanPlot.EnableUpdates = true;
            this.pdaErebiumCalScanPlot.GridLinesPerMinorTick = false;
            this.pdaErebiumCalScanPlot.GridLineStyle = "None";
            this.pdaErebiumCalScanPlot.HoverTimePause = 5000;
            this.pdaErebiumCalScanPlot.HoverTimeStart = 1500;
            this.pdaErebiumCalScanPlot.InitialXml = null;
            this.pdaErebiumCalScanPlot.InWindowForm = true;
            this.pdaErebiumCalScanPlot.Name = "pdaErebiumCalScanPlot";
            this.pdaErebiumCalScanPlot.PenDataLine1 = System.Drawing.Color.Blue;
            this.pdaErebiumCalScanPlot.PenDataLine10 = System.Drawing.Color.Blue;
            this.pdaErebiumCalScanPlot.PenDataLine2 = System.Drawing.Color.Blue;
            this.pdaErebiumCalScanPlot.PenDataLine3 = System.Drawing.Color.Blue;
            this.pdaErebiumCalScanPlot.PenDataLine4 = System.Drawing.Color.Blue;
            this.pdaErebiumCalScanPlot.PenDataLine5 = System.Drawing.Color.Blue;
            this.pdaErebiumCalScanPlot.PenDataLine6 = System.Drawing.Color.Blue;
            this.pdaErebiumCalScanPlot.PenDataLine7 = System.Drawing.Color.Blue;
            this.pdaErebiumCalScanPlot.PenDataLine8 = System.Drawing.Color.Blue;
            this.pdaErebiumCalScanPlot.PenDataLine9 = System.Drawing.Color.Blue;
            this.pdaErebiumCalScanPlot.PlotId = null;
            this.pdaErebiumCalScanPlot.PlotImagePath = null;
            this.pdaErebiumCalScanPlot.PlotLabel = "";
            this.pdaErebiumCalScanPlot.PropPage = null;
            this.pdaErebiumCalScanPlot.SelectedGrobId = "";
            this.pdaErebiumCalScanPlot.SessionId = null;
            this.pdaErebiumCalScanPlot.StoreDrawDefInIso = true;
            this.pdaErebiumCalScanPlot.UseScrollBars = false;
            this.pdaErebiumCalScanPlot.VisibleChromatogramsXml = "";
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.CONSOLE_BUTTON;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Exclusive = false;
            this.closeButton.ForeColor = System.Drawing.Color.Black;
            this.closeButton.HasError = false;
            this.closeButton.Name = "closeButton";
            this.closeButton.Offline = false;
            this.closeButton.ToolTip = "";
            this.closeButton.UseVisualStyleBackColor = false;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // startButton
            // 
            resources.ApplyResources(this.startButton, "startButton");
            this.startButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.startButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.startButton.ConsoleFontStyle = ElveZa.FontStyleType.CONSOLE_BUTTON;
            this.startButton.Exclusive = false;
            this.startButton.ForeColor = System.Drawing.Color.Black;
            this.startButton.HasError = false;
            this.startButton.Name = "startButton";
            this.startButton.Offline = false;
            this.startButton.ToolTip = "";
            this.startButton.UseVisualStyleBackColor = false;
            this.startButton.Click += new System.EventHandler(this.PDANewScanScreenStartScanButton_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.panel1.Controls.Add(this.helpButton);
            this.panel1.Controls.Add(this.expTimeResUnits);
            this.panel1.Controls.Add(this.resultsGroupBox);
            this.panel1.Controls.Add(this.exceptionMessage);
            this.panel1.Controls.Add(this.optimizeExpButton);
            this.panel1.Controls.Add(this.expTimeRes);
            this.panel1.Controls.Add(this.expTimeResLabel);
            this.panel1.Controls.Add(this.subDarkCurrent);
            this.panel1.Controls.Add(this.closeButton);
            this.panel1.Controls.Add(this.startButton);
            this.panel1.Controls.Add(this.statusLabel);
            this.panel1.Name = "panel1";
            // 
            // expTimeResUnits
            // 
            this.expTimeResUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.expTimeResUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.expTimeResUnits.ConsoleFontStyle = ElveZa.FontStyleType.LABEL_SMALL;
            this.expTimeResUnits.DecimalPlaces = -1;
            this.expTimeResUnits.Exclusive = false;
            resources.ApplyResources(this.expTimeResUnits, "expTimeResUnits");
            this.expTimeResUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.expTimeResUnits.Name = "expTimeResUnits";
            this.expTimeResUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.expTimeResUnits.Offline = false;
            this.expTimeResUnits.WordWrap = false;
            // 
            // resultsGroupBox
            // 
            this.resultsGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.resultsGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.resultsGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.LABEL_LARGE;
            this.resultsGroupBox.Controls.Add(this.peakFoundLabel5);
            this.resultsGroupBox.Controls.Add(this.peakFoundLabel4);
            this.resultsGroupBox.Controls.Add(this.peakFoundLabel3);
            this.resultsGroupBox.Controls.Add(this.peakFoundLabel2);
            this.resultsGroupBox.Controls.Add(this.peakFoundLabel1);
            this.resultsGroupBox.Controls.Add(this.label8);
            this.resultsGroupBox.Controls.Add(this.label3);
            this.resultsGroupBox.Controls.Add(this.wavelenErr5);
            this.resultsGroupBox.Controls.Add(this.wavelenErr4);
            this.resultsGroupBox.Controls.Add(this.wavelenErr3);
            this.resultsGroupBox.Controls.Add(this.wavelenErr2);
            this.resultsGroupBox.Controls.Add(this.wavelenErr1);
            this.resultsGroupBox.Controls.Add(this.labelDeut656);
            this.resultsGroupBox.Controls.Add(this.labelErb521);
            this.resultsGroupBox.Controls.Add(this.labelDeut486);
            this.resultsGroupBox.Controls.Add(this.labelErb378);
            this.resultsGroupBox.Controls.Add(this.labelErb256);
            this.resultsGroupBox.Controls.Add(this.label14);
            this.resultsGroupBox.Controls.Add(this.label1);
            this.resultsGroupBox.Exclusive = false;
            resources.ApplyResources(this.resultsGroupBox, "resultsGroupBox");
            this.resultsGroupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.resultsGroupBox.Name = "resultsGroupBox";
            this.resultsGroupBox.Offline = false;
            this.resultsGroupBox.TabStop = false;
            this.resultsGroupBox.ToolTip = "";
            // 
            // peakFoundLabel5
            // 
            this.peakFoundLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.peakFoundLabel5.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.peakFoundLabel5.ConsoleFontStyle = ElveZa.FontStyleType.RESULTS_LARGE;
            this.peakFoundLabel5.DecimalPlaces = 3;
            this.peakFoundLabel5.Exclusive = false;
            resources.ApplyResources(this.peakFoundLabel5, "peakFoundLabel5");
            this.peakFoundLabel5.ForeColor = System.Drawing.Color.Navy;
            this.peakFoundLabel5.Name = "peakFoundLabel5";
            this.peakFoundLabel5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.peakFoundLabel5.Offline = false;
            this.peakFoundLabel5.WordWrap = false;
            // 
            // peakFoundLabel4
            // 
            this.peakFoundLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.peakFoundLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.peakFoundLabel4.ConsoleFontStyle = ElveZa.FontStyleType.RESULTS_LARGE;
            this.peakFoundLabel4.DecimalPlaces = 3;
            this.peakFoundLabel4.Exclusive = false;
            resources.ApplyResources(this.peakFoundLabel4, "peakFoundLabel4");
            this.peakFoundLabel4.ForeColor = System.Drawing.Color.Navy;
            this.peakFoundLabel4.Name = "peakFoundLabel4";
            this.peakFoundLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.peakFoundLabel4.Offline = false;
            this.peakFoundLabel4.WordWrap = false;
            // 
            // peakFoundLabel3
            // 
            this.peakFoundLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.peakFoundLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.peakFoundLabel3.ConsoleFontStyle = ElveZa.FontStyleType.RESULTS_LARGE;
            this.peakFoundLabel3.DecimalPlaces = 3;
            this.peakFoundLabel3.Exclusive = false;
            resources.ApplyResources(this.peakFoundLabel3, "peakFoundLabel3");
            this.peakFoundLabel3.ForeColor = System.Drawing.Color.Navy;
            this.peakFoundLabel3.Name = "peakFoundLabel3";
            this.peakFoundLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.peakFoundLabel3.Offline = false;
            this.peakFoundLabel3.WordWrap = false;
            // 
            // peakFoundLabel2
            // 
            this.peakFoundLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.peakFoundLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.peakFoundLabel2.ConsoleFontStyle = ElveZa.FontStyleType.RESULTS_LARGE;
            this.peakFoundLabel2.DecimalPlaces = 3;
            this.peakFoundLabel2.Exclusive = false;
            resources.ApplyResources(this.peakFoundLabel2, "peakFoundLabel2");
            this.peakFoundLabel2.ForeColor = System.Drawing.Color.Navy;
            this.peakFoundLabel2.Name = "peakFoundLabel2";
            this.peakFoundLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.peakFoundLabel2.Offline = false;
            this.peakFoundLabel2.WordWrap = false;
            // 
            // peakFoundLabel1
            // 
            this.peakFoundLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.peakFoundLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.peakFoundLabel1.ConsoleFontStyle = ElveZa.FontStyleType.RESULTS_LARGE;
            this.peakFoundLabel1.DecimalPlaces = 3;
            this.peakFoundLabel1.Exclusive = false;
            resources.ApplyResources(this.peakFoundLabel1, "peakFoundLabel1");
            this.peakFoundLabel1.ForeColor = System.Drawing.Color.Navy;
            this.peakFoundLabel1.Name = "peakFoundLabel1";
            this.peakFoundLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.peakFoundLabel1.Offline = false;
            this.peakFoundLabel1.WordWrap = false;
            this.peakFoundLabel1.Click += new System.EventHandler(this.peakFoundLabel1_Click);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label8.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.label8.ConsoleFontStyle = ElveZa.FontStyleType.LABEL;
            this.label8.DecimalPlaces = -1;
            this.label8.Exclusive = false;
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label8.Name = "label8";
            this.label8.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.label8.Offline = false;
            this.label8.WordWrap = false;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.label3.ConsoleFontStyle = ElveZa.FontStyleType.LABEL;
            this.label3.DecimalPlaces = -1;
            this.label3.Exclusive = false;
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label3.Name = "label3";
            this.label3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.label3.Offline = false;
            this.label3.WordWrap = false;
            // 
            // wavelenErr5
            // 
            this.wavelenErr5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.wavelenErr5.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.wavelenErr5.ConsoleFontStyle = ElveZa.FontStyleType.RESULTS_LARGE;
            this.wavelenErr5.DecimalPlaces = 3;
            this.wavelenErr5.Exclusive = false;
            resources.ApplyResources(this.wavelenErr5, "wavelenErr5");
            this.wavelenErr5.ForeColor = System.Drawing.Color.Navy;
            this.wavelenErr5.Name = "wavelenErr5";
            this.wavelenErr5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.wavelenErr5.Offline = false;
            this.wavelenErr5.WordWrap = false;
            // 
            // wavelenErr4
            // 
            this.wavelenErr4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.wavelenErr4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.wavelenErr4.ConsoleFontStyle = ElveZa.FontStyleType.RESULTS_LARGE;
            this.wavelenErr4.DecimalPlaces = 3;
            this.wavelenErr4.Exclusive = false;
            resources.ApplyResources(this.wavelenErr4, "wavelenErr4");
            this.wavelenErr4.ForeColor = System.Drawing.Color.Navy;
            this.wavelenErr4.Name = "wavelenErr4";
            this.wavelenErr4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.wavelenErr4.Offline = false;
            this.wavelenErr4.WordWrap = false;
            // 
            // wavelenErr3
            // 
            this.wavelenErr3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.wavelenErr3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.wavelenErr3.ConsoleFontStyle = ElveZa.FontStyleType.RESULTS_LARGE;
            this.wavelenErr3.DecimalPlaces = 3;
            this.wavelenErr3.Exclusive = false;
            resources.ApplyResources(this.wavelenErr3, "wavelenErr3");
            this.wavelenErr3.ForeColor = System.Drawing.Color.Navy;
            this.wavelenErr3.Name = "wavelenErr3";
            this.wavelenErr3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.wavelenErr3.Offline = false;
            this.wavelenErr3.WordWrap = false;
            // 
            // wavelenErr2
            // 
            this.wavelenErr2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.wavelenErr2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.wavelenErr2.ConsoleFontStyle = ElveZa.FontStyleType.RESULTS_LARGE;
            this.wavelenErr2.DecimalPlaces = 3;
            this.wavelenErr2.Exclusive = false;
            resources.ApplyResources(this.wavelenErr2, "wavelenErr2");
            this.wavelenErr2.ForeColor = System.Drawing.Color.Navy;
            this.wavelenErr2.Name = "wavelenErr2";
            this.wavelenErr2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.wavelenErr2.Offline = false;
            this.wavelenErr2.WordWrap = false;
            // 
            // wavelenErr1
            // 
            this.wavelenErr1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.wavelenErr1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.wavelenErr1.ConsoleFontStyle = ElveZa.FontStyleType.RESULTS_LARGE;
            this.wavelenErr1.DecimalPlaces = 3;
            this.wavelenErr1.Exclusive = false;
            resources.ApplyResources(this.wavelenErr1, "wavelenErr1");
            this.wavelenErr1.ForeColor = System.Drawing.Color.Navy;
            this.wavelenErr1.Name = "wavelenErr1";
            this.wavelenErr1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.wavelenErr1.Offline = false;
            this.wavelenErr1.WordWrap = false;
            // 
            // labelDeut656
            // 
            this.labelDeut656.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.labelDeut656.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.labelDeut656.ConsoleFontStyle = ElveZa.FontStyleType.RESULTS;
            this.labelDeut656.DecimalPlaces = -1;
            this.labelDeut656.Exclusive = false;
            resources.ApplyResources(this.labelDeut656, "labelDeut656");
            this.labelDeut656.ForeColor = System.Drawing.Color.Navy;
            this.labelDeut656.Name = "labelDeut656";
            this.labelDeut656.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.labelDeut656.Offline = false;
            this.labelDeut656.WordWrap = false;
            this.labelDeut656.Click += new System.EventHandler(this.labelDeut656_Click);
            // 
            // labelErb521
            // 
            this.labelErb521.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.labelErb521.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.labelErb521.ConsoleFontStyle = ElveZa.FontStyleType.RESULTS;
            this.labelErb521.DecimalPlaces = -1;
            this.labelErb521.Exclusive = false;
            resources.ApplyResources(this.labelErb521, "labelErb521");
            this.labelErb521.ForeColor = System.Drawing.Color.Navy;
            this.labelErb521.Name = "labelErb521";
            this.labelErb521.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.labelErb521.Offline = false;
            this.labelErb521.WordWrap = false;
            this.labelErb521.Click += new System.EventHandler(this.labelErb521_Click);
            // 
            // labelDeut486
            // 
            this.labelDeut486.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.labelDeut486.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.labelDeut486.ConsoleFontStyle = ElveZa.FontStyleType.RESULTS;
            this.labelDeut486.DecimalPlaces = -1;
            this.labelDeut486.Exclusive = false;
            resources.ApplyResources(this.labelDeut486, "labelDeut486");
            this.labelDeut486.ForeColor = System.Drawing.Color.Navy;
            this.labelDeut486.Name = "labelDeut486";
            this.labelDeut486.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.labelDeut486.Offline = false;
            this.labelDeut486.WordWrap = false;
            // 
            // labelErb378
            // 
            this.labelErb378.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.labelErb378.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.labelErb378.ConsoleFontStyle = ElveZa.FontStyleType.RESULTS;
            this.labelErb378.DecimalPlaces = -1;
            this.labelErb378.Exclusive = false;
            resources.ApplyResources(this.labelErb378, "labelErb378");
            this.labelErb378.ForeColor = System.Drawing.Color.Navy;
            this.labelErb378.Name = "labelErb378";
            this.labelErb378.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.labelErb378.Offline = false;
            this.labelErb378.WordWrap = false;
            this.labelErb378.Click += new System.EventHandler(this.label10_Click);
            // 
            // labelErb256
            // 
            this.labelErb256.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.labelErb256.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.labelErb256.ConsoleFontStyle = ElveZa.FontStyleType.RESULTS;
            this.labelErb256.DecimalPlaces = -1;
            this.labelErb256.Exclusive = false;
            resources.ApplyResources(this.labelErb256, "labelErb256");
            this.labelErb256.ForeColor = System.Drawing.Color.Navy;
            this.labelErb256.Name = "labelErb256";
            this.labelErb256.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.labelErb256.Offline = false;
            this.labelErb256.WordWrap = false;
            this.labelErb256.Click += new System.EventHandler(this.label13_Click);
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label14.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.label14.ConsoleFontStyle = ElveZa.FontStyleType.LABEL;
            this.label14.DecimalPlaces = -1;
            this.label14.Exclusive = false;
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label14.Name = "label14";
            this.label14.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.label14.Offline = false;
            this.label14.WordWrap = false;
            this.label14.Click += new System.EventHandler(this.label14_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.label1.ConsoleFontStyle = ElveZa.FontStyleType.LABEL;
            this.label1.DecimalPlaces = -1;
            this.label1.Exclusive = false;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label1.Name = "label1";
            this.label1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.label1.Offline = false;
            this.label1.WordWrap = false;
            // 
            // exceptionMessage
            // 
            resources.ApplyResources(this.exceptionMessage, "exceptionMessage");
            this.exceptionMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.exceptionMessage.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.exceptionMessage.ConsoleFontStyle = ElveZa.FontStyleType.COMMSMESSAGE;
            this.exceptionMessage.DecimalPlaces = -1;
            this.exceptionMessage.Exclusive = false;
            this.exceptionMessage.ForeColor = System.Drawing.Color.Red;
            this.exceptionMessage.Name = "exceptionMessage";
            this.exceptionMessage.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.exceptionMessage.Offline = false;
            this.exceptionMessage.WordWrap = false;
            // 
            // optimizeExpButton
            // 
            this.optimizeExpButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.optimizeExpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.optimizeExpButton.ConsoleFontStyle = ElveZa.FontStyleType.CONSOLE_BUTTON;
            this.optimizeExpButton.Exclusive = false;
            resources.ApplyResources(this.optimizeExpButton, "optimizeExpButton");
            this.optimizeExpButton.ForeColor = System.Drawing.Color.Black;
            this.optimizeExpButton.HasError = false;
            this.optimizeExpButton.Name = "optimizeExpButton";
            this.optimizeExpButton.Offline = false;
            this.optimizeExpButton.ToolTip = "";
            this.optimizeExpButton.UseVisualStyleBackColor = false;
            this.optimizeExpButton.Click += new System.EventHandler(this.optimizeExp_Click);
            // 
            // expTimeRes
            // 
            this.expTimeRes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.expTimeRes.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.expTimeRes.ConsoleFontStyle = ElveZa.FontStyleType.CONSOLE_TEXTBOX;
            this.expTimeRes.DecimalPlaces = 1;
            this.expTimeRes.Exclusive = false;
            resources.ApplyResources(this.expTimeRes, "expTimeRes");
            this.expTimeRes.ForeColor = System.Drawing.Color.Navy;
            this.expTimeRes.Name = "expTimeRes";
            this.expTimeRes.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.expTimeRes.Offline = false;
            this.expTimeRes.WordWrap = false;
            // 
            // expTimeResLabel
            // 
            this.expTimeResLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.expTimeResLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.expTimeResLabel.ConsoleFontStyle = ElveZa.FontStyleType.LABEL;
            this.expTimeResLabel.DecimalPlaces = -1;
            this.expTimeResLabel.Exclusive = false;
            resources.ApplyResources(this.expTimeResLabel, "expTimeResLabel");
            this.expTimeResLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.expTimeResLabel.Name = "expTimeResLabel";
            this.expTimeResLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.expTimeResLabel.Offline = false;
            this.expTimeResLabel.WordWrap = false;
            // 
            // subDarkCurrent
            // 
            this.subDarkCurrent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.subDarkCurrent.Checked = true;
            this.subDarkCurrent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.subDarkCurrent.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.subDarkCurrent.ConsoleFontStyle = ElveZa.FontStyleType.LABEL;
            this.subDarkCurrent.Exclusive = false;
            resources.ApplyResources(this.subDarkCurrent, "subDarkCurrent");
            this.subDarkCurrent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.subDarkCurrent.HasError = false;
            this.subDarkCurrent.Name = "subDarkCurrent";
            this.subDarkCurrent.Offline = false;
            this.subDarkCurrent.ToolTip = "";
            this.subDarkCurrent.UseVisualStyleBackColor = false;
            this.subDarkCurrent.CheckedChanged += new System.EventHandler(this.subDarkCurrent_CheckedChanged);
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.statusLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Second;
            this.statusLabel.ConsoleFontStyle = ElveZa.FontStyleType.HEADING;
            this.statusLabel.DecimalPlaces = -1;
            this.statusLabel.Exclusive = false;
            this.statusLabel.ForeColor = System.Drawing.Color.Navy;
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.W2414;
            this.statusLabel.Offline = false;
            this.statusLabel.WordWrap = false;
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.CONSOLE_BUTTON;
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
            // PDAErbiumCalibration
            // 
            this.AcceptButton = this.closeButton;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.CancelButton = this.closeButton;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.resultsPanel);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.Name = "PDAErbiumCalibration";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Activated += new System.EventHandler(this.PDAErbiumCalibration_Activated);
            this.Deactivate += new System.EventHandler(this.PDAErbiumCalibration_Deactivate);
            this.Load += new System.EventHandler(this.PDANewScan_Load);
            this.resultsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spectrumGroupBox)).EndInit();
            this.spectrumGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.captureNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveCaptures)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.captureSpectrum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.graphTypeGroupBox)).EndInit();
            this.graphTypeGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xAxisGroupBox)).EndInit();
            this.xAxisGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wavelengthCalGroupBox)).EndInit();
            this.wavelengthCalGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.saveCalibration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lambda512)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lambda1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startButton)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expTimeResUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGroupBox)).EndInit();
            this.resultsGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.peakFoundLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.peakFoundLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.peakFoundLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.peakFoundLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.peakFoundLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wavelenErr5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wavelenErr4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wavelenErr3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wavelenErr2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wavelenErr1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelDeut656)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelErb521)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelDeut486)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelErb378)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelErb256)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exceptionMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optimizeExpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expTimeRes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expTimeResLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subDarkCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            this.ResumeLayout(false);

		}

		/// <summary>
		/// Clean up any resources being used.
		///</summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the realtime threads are not touched
			// by this method.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		protected void ClearResults()
		{
			// Removes plotted data from the calibration graph object only.
			pdaErebiumCalScanPlot.ClearData(SCANGROB);
		}

		private void PDAErbiumCalibration_Activated(object sender, System.EventArgs e)
		{
			// Saves the help ID that was active before this form, so Deactivate can restore it;
			// Activated and Deactivate must stay paired in this order.
			F1HelpFilter.GetHelpID(ref filename, ref parentHelpID);
			F1HelpFilter.SetHelpID(identityInfo, this, @"HelpID_CalibratingThePDA");
		}

		private void PDAErbiumCalibration_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(filename, parentHelpID);
		}

		/// <summary>
		/// Formats up to four peaks from an XML results document. NumberOfPeaks decides how many
		/// PeakNWavelen/PeakNAbsorb pairs are read: for example, 2 yields entries for peaks 1 and
		/// 2, and anything above 4 is capped at four. A missing element makes the indexer return
		/// null and throws.
		/// </summary>
		private static string XmlResults(string xmlIn)
		{
			StringBuilder result = new StringBuilder();

			XmlDocument doc = new XmlDocument();
			doc.LoadXml( xmlIn );
			XmlNode root = doc.DocumentElement;

			int numPeaks = Convert.ToInt32(root["NumberOfPeaks"].InnerText);

			if( numPeaks > 0 )
			{
				result.AppendFormat(Resources.GetString("PDANewScan_Peak"),1);
				result.AppendFormat(Resources.GetString("PDANewScan_Wavelength"), root["Peak1Wavelen"].InnerText, root["Peak1Absorb"].InnerText);
			}

			if( numPeaks > 1 )
			{
				result.AppendFormat(Resources.GetString("PDANewScan_Peak"),2);
				result.AppendFormat(Resources.GetString("PDANewScan_Wavelength"), root["Peak2Wavelen"].InnerText, root["Peak2Absorb"].InnerText);
			}

			if( numPeaks > 2 )
			{
				result.AppendFormat(Resources.GetString("PDANewScan_Peak"),3);
				result.AppendFormat(Resources.GetString("PDANewScan_Wavelength"), root["Peak3Wavelen"].InnerText, root["Peak3Absorb"].InnerText);
			}

			if( numPeaks > 3 )
			{
				result.AppendFormat(Resources.GetString("PDANewScan_Peak"),4);
				result.AppendFormat(Resources.GetString("PDANewScan_Wavelength"), root["Peak4Wavelen"].InnerText, root["Peak4Absorb"].InnerText);
			}

			return result.ToString();
		}

		/// <summary>
		/// Prepends the resource title to the formatted peaks; on any failure (bad XML, missing
		/// node, bad number) it logs and returns the input XML unchanged.
		/// </summary>
		public static string XmlToText(string xmlIn)
		{
			try
			{
				StringBuilder result = new StringBuilder();

				result.Append(Resources.GetString("PDANewScan_Title"));
				result.Append(XmlResults(xmlIn));

				return result.ToString();
			}
			catch(Exception e)
			{
				TraceLog.WriteException(e);
			}
			return xmlIn;
		}

		private void PDANewScan_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Toggles the run using the button text. Start clears the previous state, copies settings
		/// into util and enables polling. Stop disables polling, unlocks the controls and only then
		/// allows saving a calibration.
		/// </summary>
		private void PDANewScanScreenStartScanButton_Click(object sender, System.EventArgs e)
		{


            if (startButton.Text == startText)
            {
                UpdateStatusLabel(Resources.GetString("WavelengthCal_UpdatingCalibration"));

                startButton.Text = stopText;
                closeButton.Enabled = false;
                optimizeExpButton.Enabled = false;
                runStartTime = DateTime.Now;

                // Reset so the first capture of the new run is not compared with a capture from
                // the previous run.
                lastCaptured = null;
                // The producer writes this field, so clearing it goes through the same lock.
                lock (DataGuard)
                {
                    commonTransportData = null;
                }

                ClearCaptures();
                NonActiveElements(false);
                saveCalibration.Enabled = false;
                // Dark-current and exposure settings are copied into util only here, so they apply
                // per run; the checkbox is disabled for the run by NonActiveElements(false).
                util.DarkTaken = false;
                util.SubractDarkCurrent = subDarkCurrent.Checked;
                util.ExposureTime = optimizedExposureTime;

                realtimeThread.EnableUpdates = true;
            }
            else
            {
                UpdateStatusLabel(Resources.GetString("SPACE"));

                startButton.Text = startText;
                optimizeExpButton.Enabled = true;
                closeButton.Enabled = true;
                NonActiveElements(true);

                // saveCalibration is enabled only after polling is switched off, so a calibration
                // is saved from a stopped run.
                realtimeThread.EnableUpdates = false;
                saveCalibration.Enabled = true;
            }
		}

		/// <summary>
		/// Shows one calibration result. A null status (a failed ErbiumCal) skips the update.
		/// Fractional peak locations become wavelengths, CalculateDiffFromPeak gives their
		/// differences, and the labels and plot are refreshed.
		/// </summary>
		private void realtimeThread_DisplayStatusDataEvent(object statusObject)
		{
			if (statusObject != null)
			{
				try
				{
					CalDataTransport transportData = (CalDataTransport)statusObject;
                   
                    // Despite its name, CalculateWavelengthError returns the interpolated
                    // wavelength at each peak location; the differences come from the next call.
                    float [] peakPositions = CalculateWavelengthError(transportData.locationArray);
                    
                    float [] diff = WavelengthErbiumCalUtility.CalculateDiffFromPeak(peakPositions);

                    // The first three peaks are always shown, so the location array must hold at
                    // least three entries, and at least five in the 800 branch.
                    wavelenErr1.Text = diff[0].ToString("0.000");
                    wavelenErr2.Text = diff[1].ToString("0.000");
                    wavelenErr3.Text = diff[2].ToString("0.000");

                    peakFoundLabel1.Text = peakPositions[0].ToString("0.000");
                    peakFoundLabel2.Text = peakPositions[1].ToString("0.000");
                    peakFoundLabel3.Text = peakPositions[2].ToString("0.000");

                    // When the compatibility entry's MaxInstrumentWavelength is 800, the fourth
                    // and fifth rows are filled; otherwise they are blanked, matching the
                    // visibility set in UpdateDialogForPDAType.
                    if (PDAGlobals.Compat(iRemotePDA.Name).MaxInstrumentWavelength == 800)
                    {
                        wavelenErr4.Text = diff[3].ToString("0.000");
                        wavelenErr5.Text = diff[4].ToString("0.000");

                        peakFoundLabel4.Text = peakPositions[3].ToString("0.000");
                        peakFoundLabel5.Text = peakPositions[4].ToString("0.000");
                    }
                    else
                    {
                        wavelenErr4.Text = "";
                        wavelenErr5.Text = "";

                        peakFoundLabel4.Text = "";
                        peakFoundLabel5.Text = "";
                    }

                    // Green marks a value within spec and red one outside it; the same flags later
                    // gate the warnings in saveCalibration_Click.
                    if (transportData.lambda1WithinSpec)
                        lambda1.ForeColor = Color.Green;
                    else
                        lambda1.ForeColor = Color.Red;

					lambda1.Text = transportData.lambda1.ToString("0.000");

					if (transportData.lambda512WithinSpec)
						lambda512.ForeColor = Color.Green;
					else
						lambda512.ForeColor = Color.Red;

					lambda512.Text = transportData.lambda512.ToString("0.000");

                    // The plot is rebuilt on every update, so axis and graph-type changes made
                    // mid-run take effect on the next result.
                    pdaErebiumCalScanPlot.InitializePlot();

                    float start;
                    float end;
                    float [] xAxisData;

                    String typeString;
                    String resultsString;

                    if(radioPlotAxisWavelength.Checked)
                    {
                        // The axis is padded by 10 units on each side; in pixel mode this gives
                        // -10 to 521.
                        start = wavelengths[0] - 10;
                        end = wavelengths[511] + 10;
                        xAxisData = wavelengths;
                        pdaErebiumCalScanPlot.XAxisLabel = Resources.GetString("PlotWavelengthLabel");
                    }
                    else
                    {
                        // Pixel mode plots against indices 0 to 511.
                        float[] pixelPos = new float[512];

                        for(int i = 0; i < 512; ++i)
                            pixelPos[i] = Convert.ToSingle(i);

                        start = pixelPos[0] - 10;
                        end = pixelPos[511] + 10;
                        xAxisData = pixelPos;
                        pdaErebiumCalScanPlot.XAxisLabel = Resources.GetString("PlotPixelLabel");
                    }

                    if(radioButtonD2.Checked)
                    {
                        resultsString = Resources.GetString("PlotEnergyCountsLabel");
                        typeString = Resources.GetString("PlotD2Label");
                    }
                    else
                    {
                        resultsString = Resources.GetString("PlotAbsMicroAULabel");
                        typeString = Resources.GetString("PlotErbiumAbsLabel");
                    }

                    pdaErebiumCalScanPlot.AddGrob(SCANGROB, typeString, resultsString,
                        start, end);
                    pdaErebiumCalScanPlot.AppendPlotdata(SCANGROB, xAxisData,
                        transportData.displayData);
                }
                catch(Exception e)
                {
                    // Logged only; labels already updated before the failure keep their new
                    // values.
                    TraceLog.WriteException(e);
                }
			}
		}

		/// <summary>
		/// Producer called by the realtime thread. A failed ErbiumCal shows its message and yields
		/// a null status, which the display handler ignores. A success is cloned into
		/// commonTransportData, so the shared copy is separate from the object passed on for
		/// display.
		/// </summary>
		private void realtimeThread_RealTimeThreadEvent(out object statusObject)
		{
            CalDataTransport transportData = null;

            try
                {
                    // The D2 radio state is passed on each call, so changing it mid-run changes
                    // the next result.
                    util.ErbiumCal(out transportData,
                        radioButtonD2.Checked,
                        false);
                }
                catch (Exception e)
                {
                    this.UpdateExceptionText(e.Message);
                    transportData = null;
				}

            statusObject = transportData;

            if(transportData != null)
            {
                lock (DataGuard)
                {
                    commonTransportData = (CalDataTransport) transportData.Clone();
                }
            }
		}

        /// <summary>
        /// Safe to call from the producer: when called off the label's thread it re-posts itself
        /// with BeginInvoke, so the count and text change only on the UI thread. The shown text
        /// reads, for example, "Message Count 3 - " followed by the message.
        /// </summary>
        delegate void UpdateExceptionTextDelegate(string message);
        public void UpdateExceptionText(string message)
        {
            if (exceptionMessage.InvokeRequired)
                exceptionMessage.BeginInvoke(new UpdateExceptionTextDelegate(UpdateExceptionText),
                    new object[] { message });
            else
            {
                exceptionCount++;
                exceptionMessage.Text = String.Format("Message Count {0} - " + message, exceptionCount.ToString());
            }
        }

        private void UpdateDialogForPDAType()
        {
            // The same 800 test as the display handler decides whether the fourth and fifth peak
            // rows exist at all.
            if (PDAGlobals.Compat(iRemotePDA.Name).MaxInstrumentWavelength == 800)
            {
                labelErb521.Visible = true;
                peakFoundLabel4.Visible = true;
                wavelenErr4.Visible = true;
                labelDeut656.Visible = true;
                peakFoundLabel5.Visible = true;
                wavelenErr5.Visible = true;
            }
            else
            {
                labelErb521.Visible = false;
                peakFoundLabel4.Visible = false;
                wavelenErr4.Visible = false;
                labelDeut656.Visible = false;
                peakFoundLabel5.Visible = false;
                wavelenErr5.Visible = false;
            }
        }

        /// <summary>
        /// Use when disable when updating
        /// </summary>
        /// <param name="enable"></param>
        private void NonActiveElements(bool enable)
        {
            subDarkCurrent.Enabled = enable;
        }

        /// <summary>
        /// Hands the latest lambda1 and lambda512 to the ApplyWavelengthCal dialog. Empty labels or
        /// no shared result give an error box. Each out-of-spec value asks for confirmation, and
        /// Cancel aborts. After the dialog returns OK, the wavelength table is reloaded so later
        /// interpolation and plots use the new calibration.
        /// </summary>
        private void saveCalibration_Click(object sender, EventArgs e)
        {
            ApplyWavelengthCal userConfirm;

            // Empty labels mean no result has been displayed since the form opened.
            if ((lambda1.Text == "") || (lambda512.Text == "") || (commonTransportData == null))
            {
                AcquityMessageBox.Show(Resources.GetString("ErbiumCal_ValuesNotPresent"), Resources.GetString("ERROR"),
                    MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error);
            }
            else
            {
                lock (DataGuard)
                {
                    if (!commonTransportData.lambda1WithinSpec)
                    {
                        if (AcquityMessageBox.Show(Resources.GetString("ErbiumCal_Lambda1NotInSpec"), Resources.GetString("WARNING"),
                            MessageBoxButtons.OKCancel, AcquityMessageBox.MessageType.Warning) != DialogResult.OK)
                            return;
                    }
                    if (!commonTransportData.lambda512WithinSpec)
                    {
                        if (AcquityMessageBox.Show(Resources.GetString("ErbiumCal_Lambda512NotInSpec"), Resources.GetString("WARNING"),
                            MessageBoxButtons.OKCancel, AcquityMessageBox.MessageType.Warning) != DialogResult.OK)
                            return;
                    }
                }

                userConfirm = new ApplyWavelengthCal(iRemotePDA, commonTransportData.lambda1,
                    commonTransportData.lambda512,
                    PDACalType.ErbiumCal);

                if (userConfirm.ShowDialog() == DialogResult.OK)
                {
                    AcquityMessageBox.Show(Resources.GetString("ErbiumCal_UpdatingWavelengthList"), 
                        Resources.GetString("ErbiumCal_ApplyingCal"),
                        MessageBoxButtons.OK, AcquityMessageBox.MessageType.Information);
                    // Reloads without the lock the constructor uses.
                    iRemotePDA.GetFullWavelenList(out wavelengths);
                }
            }
        }

        /// <summary>
        /// Converts fractional pixel positions to wavelengths. For each position it builds a
        /// LinearInterpolation through (floor, wavelengths[floor]) and (floor+1,
        /// wavelengths[floor+1]) and evaluates it at the position. For a straight line, 100.25 with
        /// entries 300.0 and 301.2 gives 300.3. NaN inputs stay NaN.
        /// </summary>
        float[] CalculateWavelengthError(float [] posArray)
        {
            float [] result = new float [posArray.Length];

            for (int i = 0; i < posArray.Length; ++i)
            {
                float locationContinuousIndex = posArray[i];
                // A peak whose fit failed (NaN) has no wavelength.
                if (float.IsNaN(locationContinuousIndex))
                {
                    result[i] = float.NaN;
                    continue;
                }
                int wavelength_bottomInterpPt = (int)Math.Floor(locationContinuousIndex);
                int wavelength_topInterpPt = wavelength_bottomInterpPt + 1;
                LinearInterpolation wavelengthErrorFunction =
                    new LinearInterpolation(
                    wavelength_bottomInterpPt, wavelengths[wavelength_bottomInterpPt],
                    wavelength_topInterpPt, wavelengths[wavelength_topInterpPt]);
                result[i] = wavelengthErrorFunction.YValue(locationContinuousIndex);
            }
            return result;
        }

        /// <summary>
        /// Each click creates a new one-shot RealtimeThread. Its producer computes the exposure
        /// time into optimizedExposureTime, and its display handler reads that field rather than
        /// the status object.
        /// </summary>
        private void optimizeExp_Click(object sender, System.EventArgs e)
        {
            try
            {
                UpdateStatusLabel(Resources.GetString("WavelengthCal_OptimizeExpTimes"));

                realtimeThreadOptimizeExp = new RealtimeThread(this);
                realtimeThreadOptimizeExp.PollingIntervalMs = 10;
                realtimeThreadOptimizeExp.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(
                    realtimeThread_DisplayOptimizeExpTimeEvent);
                realtimeThreadOptimizeExp.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(
                    realtimeThread_RealTimeThreadOptimizeExpTimeEvent);
                // OneShotUpdate runs the producer and display pair once instead of polling.
                realtimeThreadOptimizeExp.OneShotUpdate();

            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }

        }

        private void realtimeThread_DisplayOptimizeExpTimeEvent(object statusObject)
        {
            try
            {
                // A negative time from OptimizeExposureTime is treated as a failure and reported,
                // but it is still shown and still copied at the next Start.
                if (optimizedExposureTime < 0)
                {
                    AcquityMessageBox.Show(Resources.GetString("WavelengthCal_ExpTimesCalcError"), Resources.GetString("ERROR"),
                        MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error);
                }
                else
                {
                    startButton.Enabled = true;
                }
                expTimeRes.Text = optimizedExposureTime.ToString("0.000");                

                UpdateStatusLabel(Resources.GetString("SPACE"));
                startButton.Enabled = true;
            }
            catch (Exception ex)
            {   
                TraceLog.WriteException(ex);
            }
        }
        /// <summary>
        /// Stores the result in the shared field before wrapping it in a queue; on failure the
        /// status is null and the field keeps its previous value.
        /// </summary>
        private void realtimeThread_RealTimeThreadOptimizeExpTimeEvent(out object statusObject)
        {
            try
            {
                Queue queue = new Queue();
                optimizedExposureTime = util.OptimizeExposureTime();
                queue.Enqueue(optimizedExposureTime);
                statusObject = queue;
            }
            catch (Exception e)
            {
                statusObject = null;
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Queues a snapshot of the latest shared result for export. With no result yet it does
        /// nothing. A result with the same time ticks as the last capture is skipped, so repeated
        /// clicks between polls add only one entry.
        /// </summary>
        private void captureSpectrum_Click(object sender, EventArgs e)
        {
            CalDataTransport data = null;

            bool recorded = true;

            lock (DataGuard)
            {
                if (commonTransportData != null)
                {
                    data = (CalDataTransport)commonTransportData.Clone();
                }
                else
                    recorded = false;
            }
            if (recorded == false)
                return;

            if (lastCaptured != null)
            {
                if (data.time.Ticks == lastCaptured.time.Ticks)
                {
                    // no new spectrum
                    recorded = false;
                }
            }
            if (recorded == true)
            {
                // save the data
                 dataQueue.Enqueue(data);                
                // A separate clone is kept for the tick comparison, so it is independent of the
                // object placed in the queue.
                lastCaptured = (CalDataTransport)data.Clone();
                captureNumber.Text = dataQueue.Count.ToString();
            }
        }

        /// <summary>
        /// Writes queued captures to a user-chosen CSV file. Cancelling the file dialog keeps the
        /// queue. On OK the queue is drained in capture order and the file gets a header, a time
        /// row, one row per pixel with a value from each capture, and finally the last capture's
        /// ToString text.
        /// </summary>
        private void saveCaptures_Click(object sender, EventArgs e)
        {
            if (dataQueue.Count < 1)
            {
                AcquityMessageBox.Show(Resources.GetString("ErbiumCal_NoSpectrum"), Resources.GetString("ERROR"),
                    MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error);
            }
            else
            {
                CalDataTransport[] data;

                SaveFileDialog dlg;

                dlg = new SaveFileDialog();
                dlg.Filter = Resources.GetString("TEXTFILE_FILTER");
                dlg.FilterIndex = 1;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    data = new CalDataTransport[dataQueue.Count];
                    int nCaptures = dataQueue.Count;

                    int index = 0;
                    while (dataQueue.Count > 0)
                    {
                        CalDataTransport capturedData = (CalDataTransport)dataQueue.Dequeue();
                        data[index++] = capturedData;
                    }
                    dataQueue.Clear();
                    captureNumber.Text = dataQueue.Count.ToString();

                    StreamWriter streamWriter = new StreamWriter(dlg.FileName, false);
                    string textLine;

                    textLine = ",Pixel,Wavelength(nm),";
                    streamWriter.WriteLine(textLine);

                    textLine = "Time(sec),,,";
                    for (int i = 0; i < nCaptures; ++i)
                    {
                        // Ticks are 100 ns units, so dividing by 1e7 gives seconds: a difference
                        // of 25,000,000 ticks is written as 2.500.
                        double seconds = (data[i].time.Ticks - runStartTime.Ticks) / 1e7;
                        textLine += seconds.ToString("0.000") + ",";
                    }
                    streamWriter.WriteLine(textLine);

                    // The number of pixel rows comes from the first capture's displayData length,
                    // and each row also reads wavelengths and every capture at that index.
                    for (int i = 0; i < data[0].displayData.Length; ++i)
                    {
                        textLine = "," + i.ToString() + "," + wavelengths[i].ToString("0.00000000") + ",";
                        for (int j = 0; j < nCaptures; ++j)
                        {
                            textLine += data[j].displayData[i].ToString() + ",";
                        }
                        streamWriter.WriteLine(textLine);
                    }
                    streamWriter.WriteLine();
                    streamWriter.WriteLine(data[nCaptures - 1].ToString());                    
                    streamWriter.Flush();
                    streamWriter.Close();
                }
            }


        }

        /// <summary>
        /// Empties the capture queue and resets the shown count to 0.
        /// </summary>
        private void ClearCaptures()
        {
            dataQueue.Clear();
            captureNumber.Text = dataQueue.Count.ToString();
        }

        private void UpdateStatusLabel(string text)
        {
            statusLabel.Text = text;
        }

        private void labelDeut656_Click(object sender, EventArgs e)
        {

        }

        private void labelErb521_Click(object sender, EventArgs e)
        {

        }

        private void label10_Click(object sender, EventArgs e)
        {

        }

        private void label13_Click(object sender, EventArgs e)
        {

        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        private void closeButton_Click(object sender, EventArgs e)
        {

        }

        private void subDarkCurrent_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// helpButton is hidden in the designer; when shown, it opens context help through
        /// F1HelpFilter.
        /// </summary>
        private void helpButton_Click(object sender, EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }

        /// <summary>
        /// Static like helpFile; assigned in the constructor only when the identity is valid.
        /// </summary>
        private static string helpSubFile = null; 
        private void peakFoundLabel1_Click(object sender, EventArgs e)
        {

        }
	}
}
