/*
 * Runs a mercury-lamp wavelength calibration of a PDA detector through the remote instrument
 * interface and shows the results live. Start enables a RealtimeThread. Its acquisition callback
 * calls the calibration utility and clones each non-null result into commonTransportData under
 * DataGuard, the one piece of state shared with the UI handlers. Its display callback fills the
 * peak position, width and error labels and replots the spectrum. Stop unlocks Finalize, a single
 * extra pass with the short or long exposure, and only after that can Save Calibration check the
 * in-spec flags and pass lambda1 and lambda512 to ApplyWavelengthCal. Capture queues snapshots of
 * the shared result for export to a text file, and Optimize computes new exposure times for the
 * three boxes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Text;
using ElveZa.Remote;

namespace ElveZa
{
    [ComVisible(false)]
	public class PDAMercuryCalibration : System.Windows.Forms.Form
	{
		private const int heightShowResults = 500;
		private const int heightHideResults = 300;
		/// <summary>
		/// Despite its name, the code uses this value only as a maximum instrument wavelength. When
		/// PDAGlobals.Compat(...).MaxInstrumentWavelength equals 800, the fifth result row is shown
		/// and filled; otherwise only four rows are used.
		/// </summary>
		private const int width = 800;
		/// <summary>
		/// Remote detector interface used for every instrument call. The main constructor also
		/// locks on this object while it reads the wavelength list.
		/// </summary>
		private IRemotePDA iRemotePDA = null;
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Panel resultsPanel;
        private ConsoleLabel consoleLabel1;
        private ConsoleButton PDANewScanScreenCloseButton;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Running total of messages shown in exceptionMessage; it only ever increases while the
        /// form is open.
        /// </summary>
        private int exceptionCount = 0;
        private ScanPlot pdaMercuryCalScanPlot;
        private ConsoleCheckBox subDarkCurrent;
        private ConsoleLabel error5;
        private ConsoleLabel error4;
        private ConsoleLabel error3;
        private ConsoleLabel error2;
        private ConsoleLabel error1;
        private ConsoleLabel width5;
        private ConsoleLabel width4;
        private ConsoleLabel width3;
        private ConsoleLabel width2;
        private ConsoleLabel width1;
        private ConsoleLabel position5;
        private ConsoleLabel position4;
        private ConsoleLabel position3;
        private ConsoleLabel position2;
        private ConsoleLabel position1;
        private ConsoleButton finalizeCal;
        private ConsoleButton saveCalibration;
        private ConsoleLabel lambda512;
        private ConsoleLabel label4;
        private ConsoleLabel lambda1;
        private ConsoleLabel label7;
        /// <summary>
        /// Wavelength for each detector pixel, read from the instrument. The plot reads entries 0
        /// and 511 and the export reads one entry per displayData point. It is reloaded after a
        /// calibration is applied, so later plots and exports use the new values.
        /// </summary>
        private float [] wavelengths;
	
        /// <summary>
        /// Written by the optimize worker (all three) and by the Finalize click (short and long).
        /// The optimize display treats any negative value as a failed calculation.
        /// </summary>
        private float rapidExposureTime = 0;
        private float shortExposureTime = 0;
        private float longExposureTime = 0;
        /// <summary>
        /// Set when a run starts; exported capture times are seconds measured from this instant.
        /// </summary>
        private DateTime runStartTime;
        private WavelengthHGCalUtility util;
        private ConsoleLabel nomWavelen5;
        private ConsoleLabel nomWavelen4;
        private ConsoleLabel nomWavelen3;
        private ConsoleLabel nomWavelen2;
        private ConsoleLabel nomWavelen1;
        private RealtimeThread realtimeThread = null;
        /// <summary>
        /// Reused for both the optimize pass and the finalize pass; each click replaces it with a
        /// fresh one-shot thread.
        /// </summary>
        private RealtimeThread realtimeThreadOptimizeExp = null;
        /// <summary>
        /// Copy of the most recently queued capture. Its time is compared to reject queuing the
        /// same acquisition twice.
        /// </summary>
        private CalDataTransport lastCaptured = null;
        /// <summary>
        /// Captured CalDataTransport objects in capture order. The queue is emptied when a run
        /// starts and when the captures are saved.
        /// </summary>
        private Queue dataQueue = new Queue();
	
        /// <summary>
        /// Latest calibration result, written by the live and finalize worker callbacks and read by
        /// capture and save. Every access shown here is inside lock (DataGuard), and it is null
        /// until the first successful pass of a run.
        /// </summary>
        private CalDataTransport commonTransportData = null;
        private object DataGuard = new object();

        /// <summary>
        /// The start button's text doubles as the run state: equal to startText means idle,
        /// stopText means the live loop is running.
        /// </summary>
        private string startText = "";
        private ConsoleButton PDAWavelengthStartCalButton;
        private System.Windows.Forms.RadioButton radioPlotAxisWavelength;
        private System.Windows.Forms.RadioButton radioPlotAxisPixel;
        private ConsoleButton optimizeExp;
        private System.Windows.Forms.RadioButton radioButtonShort;
        private System.Windows.Forms.RadioButton radioButtonRapid;
        private System.Windows.Forms.RadioButton radioButtonLong;
        private ConsoleLabel statusLabel;
        private string stopText = "";
        private ConsoleLabel captureNumber;
        private ConsoleLabel label5;
        private ConsoleButton saveCaptures;
        private ConsoleButton captureSpectrum;
        private ConsoleLabel exceptionMessage;
        private ConsoleTextBox rapidExpText;
        private ConsoleTextBox shortExpText;
        private ConsoleTextBox longExpText;

        private string ZEROSCAN = Resources.GetString("PDANewScan_ZeroScan");
        private string SAMPLESCAN = Resources.GetString("PDANewScan_SampleScan");
        private string SCANGROB = Resources.GetString("PDANewScan_ScanGrob");
        private ConsoleGroupBox resultsGroupBox;
        private ConsoleLabel label1;
        private ConsoleLabel label8;
        private ConsoleLabel label9;
        private ConsoleLabel label10;
        private ConsoleLabel label11;
        private ConsoleLabel label12;
        private ConsoleLabel label13;
        private ConsoleLabel rapidExpLabel;
        private ConsoleLabel longExpLabel;
        private ConsoleLabel shortExpLabel;
        private ConsoleLabel consoleLabel2;
        private ConsoleLabel consoleLabel3;
        private ConsoleLabel consoleLabel4;
        private ConsoleGroupBox graphTypeGroupBox;
        private ConsoleGroupBox xAxisGroupBox;
        private ConsoleGroupBox wavelengthCalGroupBox;
        private ConsoleGroupBox spectrumGroupBox;
        private ConsoleButton helpButton;

		/// <summary>
		/// Builds only the controls. With this constructor iRemotePDA, util and realtimeThread
		/// remain null.
		/// </summary>
		public PDAMercuryCalibration()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

        public PDAMercuryCalibration(IRemotePDA iRemote)
        {
            try
            {
                // The controls must exist before the styling and plot calls below touch panel1,
                // resultsPanel and the plot.
                InitializeComponent();
                this.AutoScaleMode = AutoScaleMode.Font;
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Secondary);
                ConsoleStyles.ChangeBackground(panel1, BackgroundStyleType.Primary);
                ConsoleStyles.ChangeBackground(resultsPanel, BackgroundStyleType.Secondary);
                
                iRemotePDA = iRemote;
                // Registers the "Calibration" grob that ClearResults and the display callback
                // refer to by that name.
                pdaMercuryCalScanPlot.InitializePlot();
                pdaMercuryCalScanPlot.PenDataLine1 = Color.Black;
                pdaMercuryCalScanPlot.AddGrob("Calibration", Resources.GetString("PDAMercuryCalibration_Energy"), Resources.GetString("Energy(counts)"),0,100);
                lock (iRemotePDA)
                {
                    iRemotePDA.GetFullWavelenList(out wavelengths);
                }
                // Needs iRemotePDA assigned above, because it asks the compatibility table for
                // this instrument's maximum wavelength.
                UpdateDialogForPDAType();

                startText = Resources.GetString("WavelengthCal_Start");
                stopText = Resources.GetString("WavelengthCal_Stop");
                PDAWavelengthStartCalButton.Text = startText;

                // The utility keeps the exposure times and dark-current setting that the handlers
                // assign before each pass.
                util = new WavelengthHGCalUtility(iRemotePDA);
                realtimeThread = new RealtimeThread(this);
                // The thread polls every 10 ms, but no acquisition happens until EnableUpdates is
                // set by the Start click.
                realtimeThread.PollingIntervalMs = 10;
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }

        }

        /// <summary>
        /// Creates and lays out every control and wires the click, validating and load handlers.
        /// The three exposure boxes start at 5.0, and Rapid and the wavelength axis are
        /// preselected.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDAMercuryCalibration));
            this.resultsPanel = new System.Windows.Forms.Panel();
            this.xAxisGroupBox = new ConsoleGroupBox();
            this.radioPlotAxisWavelength = new System.Windows.Forms.RadioButton();
            this.radioPlotAxisPixel = new System.Windows.Forms.RadioButton();
            this.spectrumGroupBox = new ConsoleGroupBox();
            this.captureNumber = new ConsoleLabel();
            this.label5 = new ConsoleLabel();
            this.saveCaptures = new ConsoleButton();
            this.captureSpectrum = new ConsoleButton();
            this.graphTypeGroupBox = new ConsoleGroupBox();
            this.radioButtonLong = new System.Windows.Forms.RadioButton();
            this.radioButtonShort = new System.Windows.Forms.RadioButton();
            this.radioButtonRapid = new System.Windows.Forms.RadioButton();
            this.wavelengthCalGroupBox = new ConsoleGroupBox();
            this.finalizeCal = new ConsoleButton();
            this.saveCalibration = new ConsoleButton();
            this.lambda512 = new ConsoleLabel();
            this.label4 = new ConsoleLabel();
            this.lambda1 = new ConsoleLabel();
            this.label7 = new ConsoleLabel();
            this.consoleLabel1 = new ConsoleLabel();
            this.pdaMercuryCalScanPlot = new ElveZa.ScanPlot();
            this.PDANewScanScreenCloseButton = new ConsoleButton();
            this.PDAWavelengthStartCalButton = new ConsoleButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.consoleLabel4 = new ConsoleLabel();
            this.consoleLabel3 = new ConsoleLabel();
            this.consoleLabel2 = new ConsoleLabel();
            this.longExpText = new ConsoleTextBox();
            this.shortExpText = new ConsoleTextBox();
            this.rapidExpText = new ConsoleTextBox();
            this.optimizeExp = new ConsoleButton();
            this.rapidExpLabel = new ConsoleLabel();
            this.longExpLabel = new ConsoleLabel();
            this.shortExpLabel = new ConsoleLabel();
            this.subDarkCurrent = new ConsoleCheckBox();
            this.statusLabel = new ConsoleLabel();
            this.exceptionMessage = new ConsoleLabel();
            this.resultsGroupBox = new ConsoleGroupBox();
            this.label13 = new ConsoleLabel();
            this.label12 = new ConsoleLabel();
            this.label11 = new ConsoleLabel();
            this.label10 = new ConsoleLabel();
            this.label9 = new ConsoleLabel();
            this.label8 = new ConsoleLabel();
            this.label1 = new ConsoleLabel();
            this.nomWavelen1 = new ConsoleLabel();
            this.nomWavelen3 = new ConsoleLabel();
            this.nomWavelen5 = new ConsoleLabel();
            this.nomWavelen2 = new ConsoleLabel();
            this.nomWavelen4 = new ConsoleLabel();
            this.error5 = new ConsoleLabel();
            this.error4 = new ConsoleLabel();
            this.error3 = new ConsoleLabel();
            this.error2 = new ConsoleLabel();
            this.error1 = new ConsoleLabel();
            this.position4 = new ConsoleLabel();
            this.position3 = new ConsoleLabel();
            this.position2 = new ConsoleLabel();
            this.position1 = new ConsoleLabel();
            this.position5 = new ConsoleLabel();
            this.width5 = new ConsoleLabel();
            this.width4 = new ConsoleLabel();
            this.width3 = new ConsoleLabel();
            this.width2 = new ConsoleLabel();
            this.width1 = new ConsoleLabel();
            this.helpButton = new ConsoleButton();
            this.resultsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xAxisGroupBox)).BeginInit();
            this.xAxisGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spectrumGroupBox)).BeginInit();
            this.spectrumGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captureNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveCaptures)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.captureSpectrum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.graphTypeGroupBox)).BeginInit();
            this.graphTypeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wavelengthCalGroupBox)).BeginInit();
            this.wavelengthCalGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.finalizeCal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveCalibration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lambda512)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lambda1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PDANewScanScreenCloseButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PDAWavelengthStartCalButton)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.longExpText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shortExpText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rapidExpText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optimizeExp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rapidExpLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.longExpLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shortExpLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subDarkCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exceptionMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGroupBox)).BeginInit();
            this.resultsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.label13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nomWavelen1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nomWavelen3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nomWavelen5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nomWavelen2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nomWavelen4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.error5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.error4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.error3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.error2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.error1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.position4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.position3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.position2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.position1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.position5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.width5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.width4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.width3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.width2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.width1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            this.SuspendLayout();
            // 
            // resultsPanel
            // 
            resources.ApplyResources(this.resultsPanel, "resultsPanel");
            this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsPanel.Controls.Add(this.xAxisGroupBox);
            this.resultsPanel.Controls.Add(this.spectrumGroupBox);
            this.resultsPanel.Controls.Add(this.graphTypeGroupBox);
            this.resultsPanel.Controls.Add(this.wavelengthCalGroupBox);
            this.resultsPanel.Controls.Add(this.consoleLabel1);
            this.resultsPanel.Controls.Add(this.pdaMercuryCalScanPlot);
            this.resultsPanel.ForeColor = System.Drawing.Color.Navy;
            this.resultsPanel.Name = "resultsPanel";
            this.resultsPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.resultsPanel_Paint);
            // 
            // xAxisGroupBox
            // 
            resources.ApplyResources(this.xAxisGroupBox, "xAxisGroupBox");
            this.xAxisGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.xAxisGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
            this.xAxisGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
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
            // spectrumGroupBox
            // 
            resources.ApplyResources(this.spectrumGroupBox, "spectrumGroupBox");
            this.spectrumGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.spectrumGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
            this.spectrumGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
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
            this.captureNumber.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
            this.captureNumber.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.captureNumber.DecimalPlaces = 0;
            this.captureNumber.Exclusive = false;
            resources.ApplyResources(this.captureNumber, "captureNumber");
            this.captureNumber.ForeColor = System.Drawing.Color.Navy;
            this.captureNumber.Name = "captureNumber";
            this.captureNumber.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.captureNumber.Offline = false;
            this.captureNumber.WordWrap = false;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label5.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
            this.label5.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.label5.DecimalPlaces = -1;
            this.label5.Exclusive = false;
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label5.Name = "label5";
            this.label5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.label5.Offline = false;
            this.label5.WordWrap = false;
            // 
            // saveCaptures
            // 
            this.saveCaptures.BackColor = System.Drawing.Color.White;
            this.saveCaptures.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.saveCaptures.ConsoleFontStyle = ElveZa.FontStyleType.BoldUnderline;
            this.saveCaptures.Exclusive = false;
            resources.ApplyResources(this.saveCaptures, "saveCaptures");
            this.saveCaptures.ForeColor = System.Drawing.Color.Black;
            this.saveCaptures.HasError = false;
            this.saveCaptures.Name = "saveCaptures";
            this.saveCaptures.Offline = false;
            this.saveCaptures.ToolTip = "";
            this.saveCaptures.UseVisualStyleBackColor = false;
            this.saveCaptures.Click += new System.EventHandler(this.saveCaptures_Click_1);
            // 
            // captureSpectrum
            // 
            this.captureSpectrum.BackColor = System.Drawing.Color.White;
            this.captureSpectrum.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.captureSpectrum.ConsoleFontStyle = ElveZa.FontStyleType.BoldUnderline;
            this.captureSpectrum.Exclusive = false;
            resources.ApplyResources(this.captureSpectrum, "captureSpectrum");
            this.captureSpectrum.ForeColor = System.Drawing.Color.Black;
            this.captureSpectrum.HasError = false;
            this.captureSpectrum.Name = "captureSpectrum";
            this.captureSpectrum.Offline = false;
            this.captureSpectrum.ToolTip = "";
            this.captureSpectrum.UseVisualStyleBackColor = false;
            this.captureSpectrum.Click += new System.EventHandler(this.captureSpectrum_Click_1);
            // 
            // graphTypeGroupBox
            // 
            resources.ApplyResources(this.graphTypeGroupBox, "graphTypeGroupBox");
            this.graphTypeGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.graphTypeGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
            this.graphTypeGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.graphTypeGroupBox.Controls.Add(this.radioButtonLong);
            this.graphTypeGroupBox.Controls.Add(this.radioButtonShort);
            this.graphTypeGroupBox.Controls.Add(this.radioButtonRapid);
            this.graphTypeGroupBox.Exclusive = false;
            this.graphTypeGroupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.graphTypeGroupBox.Name = "graphTypeGroupBox";
            this.graphTypeGroupBox.Offline = false;
            this.graphTypeGroupBox.TabStop = false;
            this.graphTypeGroupBox.ToolTip = "";
            // 
            // radioButtonLong
            // 
            resources.ApplyResources(this.radioButtonLong, "radioButtonLong");
            this.radioButtonLong.Name = "radioButtonLong";
            // 
            // radioButtonShort
            // 
            resources.ApplyResources(this.radioButtonShort, "radioButtonShort");
            this.radioButtonShort.Name = "radioButtonShort";
            // 
            // radioButtonRapid
            // 
            this.radioButtonRapid.Checked = true;
            resources.ApplyResources(this.radioButtonRapid, "radioButtonRapid");
            this.radioButtonRapid.Name = "radioButtonRapid";
            this.radioButtonRapid.TabStop = true;
            // 
            // wavelengthCalGroupBox
            // 
            resources.ApplyResources(this.wavelengthCalGroupBox, "wavelengthCalGroupBox");
            this.wavelengthCalGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.wavelengthCalGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
            this.wavelengthCalGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.wavelengthCalGroupBox.Controls.Add(this.finalizeCal);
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
            // finalizeCal
            // 
            this.finalizeCal.BackColor = System.Drawing.Color.White;
            this.finalizeCal.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.finalizeCal.ConsoleFontStyle = ElveZa.FontStyleType.BoldUnderline;
            resources.ApplyResources(this.finalizeCal, "finalizeCal");
            this.finalizeCal.Exclusive = false;
            this.finalizeCal.ForeColor = System.Drawing.Color.Black;
            this.finalizeCal.HasError = false;
            this.finalizeCal.Name = "finalizeCal";
            this.finalizeCal.Offline = false;
            this.finalizeCal.ToolTip = "";
            this.finalizeCal.UseVisualStyleBackColor = false;
            this.finalizeCal.Click += new System.EventHandler(this.finalizeCal_Click);
            // 
            // saveCalibration
            // 
            this.saveCalibration.BackColor = System.Drawing.Color.White;
            this.saveCalibration.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.saveCalibration.ConsoleFontStyle = ElveZa.FontStyleType.BoldUnderline;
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
            this.lambda512.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
            this.lambda512.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.lambda512.DecimalPlaces = 3;
            this.lambda512.Exclusive = false;
            resources.ApplyResources(this.lambda512, "lambda512");
            this.lambda512.ForeColor = System.Drawing.Color.Navy;
            this.lambda512.Name = "lambda512";
            this.lambda512.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.lambda512.Offline = false;
            this.lambda512.WordWrap = false;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
            this.label4.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.label4.DecimalPlaces = -1;
            this.label4.Exclusive = false;
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label4.Name = "label4";
            this.label4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.label4.Offline = false;
            this.label4.WordWrap = false;
            // 
            // lambda1
            // 
            this.lambda1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.lambda1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
            this.lambda1.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.lambda1.DecimalPlaces = 3;
            this.lambda1.Exclusive = false;
            resources.ApplyResources(this.lambda1, "lambda1");
            this.lambda1.ForeColor = System.Drawing.Color.Navy;
            this.lambda1.Name = "lambda1";
            this.lambda1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.lambda1.Offline = false;
            this.lambda1.WordWrap = false;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label7.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
            this.label7.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.label7.DecimalPlaces = -1;
            this.label7.Exclusive = false;
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label7.Name = "label7";
            this.label7.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.label7.Offline = false;
            this.label7.WordWrap = false;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.UnderlineBold;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            // 
            // pdaMercuryCalScanPlot
            // 
            resources.ApplyResources(this.pdaMercuryCalScanPlot, "pdaMercuryCalScanPlot");
            this.pdaMercuryCalScanPlot.EnableUpdates = true;
            this.pdaMercuryCalScanPlot.GridLinesPerMinorTick = false;
            this.pdaMercuryCalScanPlot.GridLineStyle = "None";
            this.pdaMercuryCalScanPlot.HoverTimePause = 5000;
            this.pdaMercuryCalScanPlot.HoverTimeStart = 1500;
            this.pdaMercuryCalScanPlot.InitialXml = null;
            this.pdaMercuryCalScanPlot.InWindowForm = false;
            this.pdaMercuryCalScanPlot.Name = "pdaMercuryCalScanPlot";
            this.pdaMercuryCalScanPlot.PenDataLine1 = System.Drawing.Color.Blue;
            this.pdaMercuryCalScanPlot.PenDataLine10 = System.Drawing.Color.Blue;
            this.pdaMercuryCalScanPlot.PenDataLine2 = System.Drawing.Color.Blue;
            this.pdaMercuryCalScanPlot.PenDataLine3 = System.Drawing.Color.Blue;
            this.pdaMercuryCalScanPlot.PenDataLine4 = System.Drawing.Color.Blue;
            this.pdaMercuryCalScanPlot.PenDataLine5 = System.Drawing.Color.Blue;
            this.pdaMercuryCalScanPlot.PenDataLine6 = System.Drawing.Color.Blue;
            this.pdaMercuryCalScanPlot.PenDataLine7 = System.Drawing.Color.Blue;
            this.pdaMercuryCalScanPlot.PenDataLine8 = System.Drawing.Color.Blue;
            this.pdaMercuryCalScanPlot.PenDataLine9 = System.Drawing.Color.Blue;
            this.pdaMercuryCalScanPlot.PlotId = null;
            this.pdaMercuryCalScanPlot.PlotImagePath = null;
            this.pdaMercuryCalScanPlot.PlotLabel = "";
            this.pdaMercuryCalScanPlot.PropPage = null;
            this.pdaMercuryCalScanPlot.SelectedGrobId = "";
            this.pdaMercuryCalScanPlot.SessionId = null;
            this.pdaMercuryCalScanPlot.StoreDrawDefInIso = true;
            this.pdaMercuryCalScanPlot.UseScrollBars = false;
            this.pdaMercuryCalScanPlot.VisibleChromatogramsXml = "";
            // 
            // PDANewScanScreenCloseButton
            // 
            resources.ApplyResources(this.PDANewScanScreenCloseButton, "PDANewScanScreenCloseButton");
            this.PDANewScanScreenCloseButton.BackColor = System.Drawing.Color.GreenYellow;
            this.PDANewScanScreenCloseButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Highlight;
            this.PDANewScanScreenCloseButton.ConsoleFontStyle = ElveZa.FontStyleType.BoldUnderline;
            this.PDANewScanScreenCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.PDANewScanScreenCloseButton.Exclusive = false;
            this.PDANewScanScreenCloseButton.ForeColor = System.Drawing.Color.Black;
            this.PDANewScanScreenCloseButton.HasError = false;
            this.PDANewScanScreenCloseButton.Name = "PDANewScanScreenCloseButton";
            this.PDANewScanScreenCloseButton.Offline = false;
            this.PDANewScanScreenCloseButton.ToolTip = "";
            this.PDANewScanScreenCloseButton.UseVisualStyleBackColor = false;
            // 
            // PDAWavelengthStartCalButton
            // 
            resources.ApplyResources(this.PDAWavelengthStartCalButton, "PDAWavelengthStartCalButton");
            this.PDAWavelengthStartCalButton.BackColor = System.Drawing.Color.GreenYellow;
            this.PDAWavelengthStartCalButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Highlight;
            this.PDAWavelengthStartCalButton.ConsoleFontStyle = ElveZa.FontStyleType.BoldUnderline;
            this.PDAWavelengthStartCalButton.Exclusive = false;
            this.PDAWavelengthStartCalButton.ForeColor = System.Drawing.Color.Black;
            this.PDAWavelengthStartCalButton.HasError = false;
            this.PDAWavelengthStartCalButton.Name = "PDAWavelengthStartCalButton";
            this.PDAWavelengthStartCalButton.Offline = false;
            this.PDAWavelengthStartCalButton.ToolTip = "";
            this.PDAWavelengthStartCalButton.UseVisualStyleBackColor = false;
            this.PDAWavelengthStartCalButton.Click += new System.EventHandler(this.PDANewScanScreenStartScanButton_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.panel1.Controls.Add(this.helpButton);
            this.panel1.Controls.Add(this.consoleLabel4);
            this.panel1.Controls.Add(this.consoleLabel3);
            this.panel1.Controls.Add(this.consoleLabel2);
            this.panel1.Controls.Add(this.longExpText);
            this.panel1.Controls.Add(this.shortExpText);
            this.panel1.Controls.Add(this.rapidExpText);
            this.panel1.Controls.Add(this.optimizeExp);
            this.panel1.Controls.Add(this.rapidExpLabel);
            this.panel1.Controls.Add(this.longExpLabel);
            this.panel1.Controls.Add(this.shortExpLabel);
            this.panel1.Controls.Add(this.subDarkCurrent);
            this.panel1.Controls.Add(this.PDANewScanScreenCloseButton);
            this.panel1.Controls.Add(this.PDAWavelengthStartCalButton);
            this.panel1.Controls.Add(this.statusLabel);
            this.panel1.Controls.Add(this.exceptionMessage);
            this.panel1.Controls.Add(this.resultsGroupBox);
            this.panel1.Name = "panel1";
            // 
            // consoleLabel4
            // 
            this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.consoleLabel4.DecimalPlaces = -1;
            this.consoleLabel4.Exclusive = false;
            resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
            this.consoleLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel4.Name = "consoleLabel4";
            this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.consoleLabel4.Offline = false;
            this.consoleLabel4.WordWrap = false;
            // 
            // consoleLabel3
            // 
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.consoleLabel3.DecimalPlaces = -1;
            this.consoleLabel3.Exclusive = false;
            resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
            this.consoleLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel3.Name = "consoleLabel3";
            this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.consoleLabel3.Offline = false;
            this.consoleLabel3.WordWrap = false;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.WordWrap = false;
            // 
            // longExpText
            // 
            this.longExpText.BackColor = System.Drawing.Color.White;
            this.longExpText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.longExpText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.longExpText.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalic;
            this.longExpText.Exclusive = false;
            resources.ApplyResources(this.longExpText, "longExpText");
            this.longExpText.ForeColor = System.Drawing.Color.Navy;
            this.longExpText.HasError = false;
            this.longExpText.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Default;
            this.longExpText.InvariantText = "5.0";
            this.longExpText.Name = "longExpText";
            this.longExpText.OffIsZero = false;
            this.longExpText.Offline = false;
            this.longExpText.ToolTip = "";
            this.longExpText.ValidationElement = null;
            this.longExpText.ValidationSchema = null;
            this.longExpText.ValidationXPath = null;
            this.longExpText.Value = 5F;
            this.longExpText.Validating += new System.ComponentModel.CancelEventHandler(this.longExpText_Validating);
            // 
            // shortExpText
            // 
            this.shortExpText.BackColor = System.Drawing.Color.White;
            this.shortExpText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.shortExpText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.shortExpText.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalic;
            this.shortExpText.Exclusive = false;
            resources.ApplyResources(this.shortExpText, "shortExpText");
            this.shortExpText.ForeColor = System.Drawing.Color.Navy;
            this.shortExpText.HasError = false;
            this.shortExpText.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Default;
            this.shortExpText.InvariantText = "5.0";
            this.shortExpText.Name = "shortExpText";
            this.shortExpText.OffIsZero = false;
            this.shortExpText.Offline = false;
            this.shortExpText.ToolTip = "";
            this.shortExpText.ValidationElement = null;
            this.shortExpText.ValidationSchema = null;
            this.shortExpText.ValidationXPath = null;
            this.shortExpText.Value = 5F;
            this.shortExpText.Validating += new System.ComponentModel.CancelEventHandler(this.shortExpText_Validating);
            // 
            // rapidExpText
            // 
            this.rapidExpText.BackColor = System.Drawing.Color.White;
            this.rapidExpText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rapidExpText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.rapidExpText.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalic;
            this.rapidExpText.Exclusive = false;
            resources.ApplyResources(this.rapidExpText, "rapidExpText");
            this.rapidExpText.ForeColor = System.Drawing.Color.Navy;
            this.rapidExpText.HasError = false;
            this.rapidExpText.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Default;
            this.rapidExpText.InvariantText = "5.0";
            this.rapidExpText.Name = "rapidExpText";
            this.rapidExpText.OffIsZero = false;
            this.rapidExpText.Offline = false;
            this.rapidExpText.ToolTip = "";
            this.rapidExpText.ValidationElement = null;
            this.rapidExpText.ValidationSchema = null;
            this.rapidExpText.ValidationXPath = null;
            this.rapidExpText.Value = 5F;
            this.rapidExpText.Validating += new System.ComponentModel.CancelEventHandler(this.rapidExpText_Validating);
            // 
            // optimizeExp
            // 
            this.optimizeExp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.optimizeExp.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.optimizeExp.ConsoleFontStyle = ElveZa.FontStyleType.BoldUnderline;
            this.optimizeExp.Exclusive = false;
            resources.ApplyResources(this.optimizeExp, "optimizeExp");
            this.optimizeExp.ForeColor = System.Drawing.Color.Black;
            this.optimizeExp.HasError = false;
            this.optimizeExp.Name = "optimizeExp";
            this.optimizeExp.Offline = false;
            this.optimizeExp.ToolTip = "";
            this.optimizeExp.UseVisualStyleBackColor = false;
            this.optimizeExp.Click += new System.EventHandler(this.optimizeExp_Click);
            // 
            // rapidExpLabel
            // 
            this.rapidExpLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.rapidExpLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.rapidExpLabel.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.rapidExpLabel.DecimalPlaces = -1;
            this.rapidExpLabel.Exclusive = false;
            resources.ApplyResources(this.rapidExpLabel, "rapidExpLabel");
            this.rapidExpLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.rapidExpLabel.Name = "rapidExpLabel";
            this.rapidExpLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.rapidExpLabel.Offline = false;
            this.rapidExpLabel.WordWrap = false;
            // 
            // longExpLabel
            // 
            this.longExpLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.longExpLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.longExpLabel.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.longExpLabel.DecimalPlaces = -1;
            this.longExpLabel.Exclusive = false;
            resources.ApplyResources(this.longExpLabel, "longExpLabel");
            this.longExpLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.longExpLabel.Name = "longExpLabel";
            this.longExpLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.longExpLabel.Offline = false;
            this.longExpLabel.WordWrap = false;
            // 
            // shortExpLabel
            // 
            this.shortExpLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.shortExpLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.shortExpLabel.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.shortExpLabel.DecimalPlaces = -1;
            this.shortExpLabel.Exclusive = false;
            resources.ApplyResources(this.shortExpLabel, "shortExpLabel");
            this.shortExpLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.shortExpLabel.Name = "shortExpLabel";
            this.shortExpLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.shortExpLabel.Offline = false;
            this.shortExpLabel.WordWrap = false;
            // 
            // subDarkCurrent
            // 
            this.subDarkCurrent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.subDarkCurrent.Checked = true;
            this.subDarkCurrent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.subDarkCurrent.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.subDarkCurrent.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.subDarkCurrent.Exclusive = false;
            resources.ApplyResources(this.subDarkCurrent, "subDarkCurrent");
            this.subDarkCurrent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.subDarkCurrent.HasError = false;
            this.subDarkCurrent.Name = "subDarkCurrent";
            this.subDarkCurrent.Offline = false;
            this.subDarkCurrent.ToolTip = "";
            this.subDarkCurrent.UseVisualStyleBackColor = false;
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.statusLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.statusLabel.ConsoleFontStyle = ElveZa.FontStyleType.Italic;
            this.statusLabel.DecimalPlaces = -1;
            this.statusLabel.Exclusive = false;
            this.statusLabel.ForeColor = System.Drawing.Color.Navy;
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.statusLabel.Offline = false;
            this.statusLabel.WordWrap = false;
            // 
            // exceptionMessage
            // 
            resources.ApplyResources(this.exceptionMessage, "exceptionMessage");
            this.exceptionMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.exceptionMessage.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.exceptionMessage.ConsoleFontStyle = ElveZa.FontStyleType.ItalicBold;
            this.exceptionMessage.DecimalPlaces = -1;
            this.exceptionMessage.Exclusive = false;
            this.exceptionMessage.ForeColor = System.Drawing.Color.Red;
            this.exceptionMessage.Name = "exceptionMessage";
            this.exceptionMessage.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.exceptionMessage.Offline = false;
            this.exceptionMessage.WordWrap = false;
            // 
            // resultsGroupBox
            // 
            this.resultsGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.resultsGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.resultsGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.UnderlineBold;
            this.resultsGroupBox.Controls.Add(this.label13);
            this.resultsGroupBox.Controls.Add(this.label12);
            this.resultsGroupBox.Controls.Add(this.label11);
            this.resultsGroupBox.Controls.Add(this.label10);
            this.resultsGroupBox.Controls.Add(this.label9);
            this.resultsGroupBox.Controls.Add(this.label8);
            this.resultsGroupBox.Controls.Add(this.label1);
            this.resultsGroupBox.Controls.Add(this.nomWavelen1);
            this.resultsGroupBox.Controls.Add(this.nomWavelen3);
            this.resultsGroupBox.Controls.Add(this.nomWavelen5);
            this.resultsGroupBox.Controls.Add(this.nomWavelen2);
            this.resultsGroupBox.Controls.Add(this.nomWavelen4);
            this.resultsGroupBox.Controls.Add(this.error5);
            this.resultsGroupBox.Controls.Add(this.error4);
            this.resultsGroupBox.Controls.Add(this.error3);
            this.resultsGroupBox.Controls.Add(this.error2);
            this.resultsGroupBox.Controls.Add(this.error1);
            this.resultsGroupBox.Controls.Add(this.position4);
            this.resultsGroupBox.Controls.Add(this.position3);
            this.resultsGroupBox.Controls.Add(this.position2);
            this.resultsGroupBox.Controls.Add(this.position1);
            this.resultsGroupBox.Controls.Add(this.position5);
            this.resultsGroupBox.Controls.Add(this.width5);
            this.resultsGroupBox.Controls.Add(this.width4);
            this.resultsGroupBox.Controls.Add(this.width3);
            this.resultsGroupBox.Controls.Add(this.width2);
            this.resultsGroupBox.Controls.Add(this.width1);
            this.resultsGroupBox.Exclusive = false;
            resources.ApplyResources(this.resultsGroupBox, "resultsGroupBox");
            this.resultsGroupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.resultsGroupBox.Name = "resultsGroupBox";
            this.resultsGroupBox.Offline = false;
            this.resultsGroupBox.TabStop = false;
            this.resultsGroupBox.ToolTip = "";
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label13.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.label13.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.label13.DecimalPlaces = -1;
            this.label13.Exclusive = false;
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label13.Name = "label13";
            this.label13.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.label13.Offline = false;
            this.label13.WordWrap = false;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label12.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.label12.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.label12.DecimalPlaces = -1;
            this.label12.Exclusive = false;
            resources.ApplyResources(this.label12, "label12");
            this.label12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label12.Name = "label12";
            this.label12.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.label12.Offline = false;
            this.label12.WordWrap = false;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label11.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.label11.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.label11.DecimalPlaces = -1;
            this.label11.Exclusive = false;
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label11.Name = "label11";
            this.label11.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.label11.Offline = false;
            this.label11.WordWrap = false;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label10.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.label10.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.label10.DecimalPlaces = -1;
            this.label10.Exclusive = false;
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label10.Name = "label10";
            this.label10.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.label10.Offline = false;
            this.label10.WordWrap = false;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label9.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.label9.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.label9.DecimalPlaces = -1;
            this.label9.Exclusive = false;
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label9.Name = "label9";
            this.label9.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.label9.Offline = false;
            this.label9.WordWrap = false;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label8.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.label8.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.label8.DecimalPlaces = -1;
            this.label8.Exclusive = false;
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label8.Name = "label8";
            this.label8.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.label8.Offline = false;
            this.label8.WordWrap = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.label1.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.label1.DecimalPlaces = -1;
            this.label1.Exclusive = false;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label1.Name = "label1";
            this.label1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.label1.Offline = false;
            this.label1.WordWrap = false;
            // 
            // nomWavelen1
            // 
            this.nomWavelen1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.nomWavelen1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.nomWavelen1.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.nomWavelen1.DecimalPlaces = 4;
            this.nomWavelen1.Exclusive = false;
            resources.ApplyResources(this.nomWavelen1, "nomWavelen1");
            this.nomWavelen1.ForeColor = System.Drawing.Color.Navy;
            this.nomWavelen1.Name = "nomWavelen1";
            this.nomWavelen1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.nomWavelen1.Offline = false;
            this.nomWavelen1.WordWrap = false;
            // 
            // nomWavelen3
            // 
            this.nomWavelen3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.nomWavelen3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.nomWavelen3.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.nomWavelen3.DecimalPlaces = 4;
            this.nomWavelen3.Exclusive = false;
            resources.ApplyResources(this.nomWavelen3, "nomWavelen3");
            this.nomWavelen3.ForeColor = System.Drawing.Color.Navy;
            this.nomWavelen3.Name = "nomWavelen3";
            this.nomWavelen3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.nomWavelen3.Offline = false;
            this.nomWavelen3.WordWrap = false;
            // 
            // nomWavelen5
            // 
            this.nomWavelen5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.nomWavelen5.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.nomWavelen5.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.nomWavelen5.DecimalPlaces = 4;
            this.nomWavelen5.Exclusive = false;
            resources.ApplyResources(this.nomWavelen5, "nomWavelen5");
            this.nomWavelen5.ForeColor = System.Drawing.Color.Navy;
            this.nomWavelen5.Name = "nomWavelen5";
            this.nomWavelen5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.nomWavelen5.Offline = false;
            this.nomWavelen5.WordWrap = false;
            // 
            // nomWavelen2
            // 
            this.nomWavelen2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.nomWavelen2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.nomWavelen2.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.nomWavelen2.DecimalPlaces = 3;
            this.nomWavelen2.Exclusive = false;
            resources.ApplyResources(this.nomWavelen2, "nomWavelen2");
            this.nomWavelen2.ForeColor = System.Drawing.Color.Navy;
            this.nomWavelen2.Name = "nomWavelen2";
            this.nomWavelen2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.nomWavelen2.Offline = false;
            this.nomWavelen2.WordWrap = false;
            // 
            // nomWavelen4
            // 
            this.nomWavelen4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.nomWavelen4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.nomWavelen4.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.nomWavelen4.DecimalPlaces = 4;
            this.nomWavelen4.Exclusive = false;
            resources.ApplyResources(this.nomWavelen4, "nomWavelen4");
            this.nomWavelen4.ForeColor = System.Drawing.Color.Navy;
            this.nomWavelen4.Name = "nomWavelen4";
            this.nomWavelen4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.nomWavelen4.Offline = false;
            this.nomWavelen4.WordWrap = false;
            // 
            // error5
            // 
            this.error5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.error5.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.error5.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicUnderline;
            this.error5.DecimalPlaces = 3;
            this.error5.Exclusive = false;
            resources.ApplyResources(this.error5, "error5");
            this.error5.ForeColor = System.Drawing.Color.Navy;
            this.error5.Name = "error5";
            this.error5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.error5.Offline = false;
            this.error5.WordWrap = false;
            // 
            // error4
            // 
            this.error4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.error4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.error4.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicUnderline;
            this.error4.DecimalPlaces = 3;
            this.error4.Exclusive = false;
            resources.ApplyResources(this.error4, "error4");
            this.error4.ForeColor = System.Drawing.Color.Navy;
            this.error4.Name = "error4";
            this.error4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.error4.Offline = false;
            this.error4.WordWrap = false;
            // 
            // error3
            // 
            this.error3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.error3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.error3.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicUnderline;
            this.error3.DecimalPlaces = 3;
            this.error3.Exclusive = false;
            resources.ApplyResources(this.error3, "error3");
            this.error3.ForeColor = System.Drawing.Color.Navy;
            this.error3.Name = "error3";
            this.error3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.error3.Offline = false;
            this.error3.WordWrap = false;
            // 
            // error2
            // 
            this.error2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.error2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.error2.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicUnderline;
            this.error2.DecimalPlaces = 3;
            this.error2.Exclusive = false;
            resources.ApplyResources(this.error2, "error2");
            this.error2.ForeColor = System.Drawing.Color.Navy;
            this.error2.Name = "error2";
            this.error2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.error2.Offline = false;
            this.error2.WordWrap = false;
            // 
            // error1
            // 
            this.error1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.error1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.error1.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicUnderline;
            this.error1.DecimalPlaces = 3;
            this.error1.Exclusive = false;
            resources.ApplyResources(this.error1, "error1");
            this.error1.ForeColor = System.Drawing.Color.Navy;
            this.error1.Name = "error1";
            this.error1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.error1.Offline = false;
            this.error1.WordWrap = false;
            // 
            // position4
            // 
            this.position4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.position4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.position4.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicUnderline;
            this.position4.DecimalPlaces = 3;
            this.position4.Exclusive = false;
            resources.ApplyResources(this.position4, "position4");
            this.position4.ForeColor = System.Drawing.Color.Navy;
            this.position4.Name = "position4";
            this.position4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.position4.Offline = false;
            this.position4.WordWrap = false;
            // 
            // position3
            // 
            this.position3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.position3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.position3.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicUnderline;
            this.position3.DecimalPlaces = 3;
            this.position3.Exclusive = false;
            resources.ApplyResources(this.position3, "position3");
            this.position3.ForeColor = System.Drawing.Color.Navy;
            this.position3.Name = "position3";
            this.position3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.position3.Offline = false;
            this.position3.WordWrap = false;
            // 
            // position2
            // 
            this.position2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.position2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.position2.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicUnderline;
            this.position2.DecimalPlaces = 3;
            this.position2.Exclusive = false;
            resources.ApplyResources(this.position2, "position2");
            this.position2.ForeColor = System.Drawing.Color.Navy;
            this.position2.Name = "position2";
            this.position2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.position2.Offline = false;
            this.position2.WordWrap = false;
            // 
            // position1
            // 
            this.position1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.position1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.position1.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicUnderline;
            this.position1.DecimalPlaces = 3;
            this.position1.Exclusive = false;
            resources.ApplyResources(this.position1, "position1");
            this.position1.ForeColor = System.Drawing.Color.Navy;
            this.position1.Name = "position1";
            this.position1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.position1.Offline = false;
            this.position1.WordWrap = false;
            // 
            // position5
            // 
            this.position5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.position5.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.position5.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicUnderline;
            this.position5.DecimalPlaces = 3;
            this.position5.Exclusive = false;
            resources.ApplyResources(this.position5, "position5");
            this.position5.ForeColor = System.Drawing.Color.Navy;
            this.position5.Name = "position5";
            this.position5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.position5.Offline = false;
            this.position5.WordWrap = false;
            // 
            // width5
            // 
            this.width5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.width5.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.width5.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicUnderline;
            this.width5.DecimalPlaces = 3;
            this.width5.Exclusive = false;
            resources.ApplyResources(this.width5, "width5");
            this.width5.ForeColor = System.Drawing.Color.Navy;
            this.width5.Name = "width5";
            this.width5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.width5.Offline = false;
            this.width5.WordWrap = false;
            // 
            // width4
            // 
            this.width4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.width4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.width4.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicUnderline;
            this.width4.DecimalPlaces = 3;
            this.width4.Exclusive = false;
            resources.ApplyResources(this.width4, "width4");
            this.width4.ForeColor = System.Drawing.Color.Navy;
            this.width4.Name = "width4";
            this.width4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.width4.Offline = false;
            this.width4.WordWrap = false;
            // 
            // width3
            // 
            this.width3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.width3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.width3.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicUnderline;
            this.width3.DecimalPlaces = 3;
            this.width3.Exclusive = false;
            resources.ApplyResources(this.width3, "width3");
            this.width3.ForeColor = System.Drawing.Color.Navy;
            this.width3.Name = "width3";
            this.width3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.width3.Offline = false;
            this.width3.WordWrap = false;
            // 
            // width2
            // 
            this.width2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.width2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.width2.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicUnderline;
            this.width2.DecimalPlaces = 3;
            this.width2.Exclusive = false;
            resources.ApplyResources(this.width2, "width2");
            this.width2.ForeColor = System.Drawing.Color.Navy;
            this.width2.Name = "width2";
            this.width2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.width2.Offline = false;
            this.width2.WordWrap = false;
            this.width2.Click += new System.EventHandler(this.width2_Click);
            // 
            // width1
            // 
            this.width1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.width1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
            this.width1.ConsoleFontStyle = ElveZa.FontStyleType.BoldItalicUnderline;
            this.width1.DecimalPlaces = 3;
            this.width1.Exclusive = false;
            resources.ApplyResources(this.width1, "width1");
            this.width1.ForeColor = System.Drawing.Color.Navy;
            this.width1.Name = "width1";
            this.width1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Group;
            this.width1.Offline = false;
            this.width1.WordWrap = false;
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Highlight;
            this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.BoldUnderline;
            this.helpButton.Exclusive = false;
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Visible = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // PDAMercuryCalibration
            // 
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.PDANewScanScreenCloseButton;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.CancelButton = this.PDANewScanScreenCloseButton;
            this.ControlBox = false;
            this.Controls.Add(this.resultsPanel);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.Name = "PDAMercuryCalibration";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.PDANewScan_Load);
            this.resultsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xAxisGroupBox)).EndInit();
            this.xAxisGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spectrumGroupBox)).EndInit();
            this.spectrumGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.captureNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveCaptures)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.captureSpectrum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.graphTypeGroupBox)).EndInit();
            this.graphTypeGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wavelengthCalGroupBox)).EndInit();
            this.wavelengthCalGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.finalizeCal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveCalibration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lambda512)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lambda1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PDANewScanScreenCloseButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PDAWavelengthStartCalButton)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.longExpText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shortExpText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rapidExpText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optimizeExp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rapidExpLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.longExpLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shortExpLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subDarkCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exceptionMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGroupBox)).EndInit();
            this.resultsGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.label13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nomWavelen1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nomWavelen3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nomWavelen5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nomWavelen2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nomWavelen4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.error5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.error4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.error3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.error2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.error1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.position4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.position3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.position2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.position1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.position5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.width5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.width4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.width3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.width2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.width1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are disposed when called from Dispose(); the base class then
            // releases the form itself.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

            }
            base.Dispose(disposing);

        }

        /// <summary>
        /// Removes the data points of the "Calibration" grob but keeps the grob registered.
        /// </summary>
        protected void ClearResults()
        {
            pdaMercuryCalScanPlot.ClearData("Calibration");
        }

        /// <summary>
        /// Formats up to four peaks from an XML result whose root carries NumberOfPeaks and
        /// PeakNWavelen/PeakNAbsorb elements. For example, NumberOfPeaks = 2 emits peak 1 then peak
        /// 2, and any count above 4 still emits four. A missing element gives a null node and
        /// throws, which XmlToText catches.
        /// </summary>
        private static string XmlResults(string xmlIn)
        {
            StringBuilder s = new StringBuilder();
            XmlDocument doc = new XmlDocument();

            doc.LoadXml(xmlIn);
            XmlNode root = doc.DocumentElement;

            int numPeaks = Convert.ToInt32(root["NumberOfPeaks"].InnerText);

            if(numPeaks > 0 )
            {
                s.AppendFormat(Resources.GetString("PDANewScan_Peak"), 1);
                s.AppendFormat(Resources.GetString("PDANewScan_Wavelength"),root["Peak1Wavelen"].InnerText,root["Peak1Absorb"].InnerText);
            }
            if(numPeaks > 1)
            {
                s.AppendFormat(Resources.GetString("PDANewScan_Peak"), 2);
                s.AppendFormat(Resources.GetString("PDANewScan_Wavelength"),root["Peak2Wavelen"].InnerText,root["Peak2Absorb"].InnerText);
            }
            if(numPeaks > 2)
            {
                s.AppendFormat(Resources.GetString("PDANewScan_Peak"), 3);
                s.AppendFormat(Resources.GetString("PDANewScan_Wavelength"),root["Peak3Wavelen"].InnerText,root["Peak3Absorb"].InnerText);
            }
            if (numPeaks > 3)
            {
                s.AppendFormat(Resources.GetString("PDANewScan_Peak"), 4);
                s.AppendFormat(Resources.GetString("PDANewScan_Wavelength"), root["Peak4Wavelen"].InnerText, root["Peak4Absorb"].InnerText);
            }

            return s.ToString();
        }

        /// <summary>
        /// Prefixes the title resource to the peak text. If parsing or formatting throws, the
        /// exception is logged and the original XML string is returned unchanged.
        /// </summary>
        public static string XmlToText(string xmlIn)
        {
            try
            {
                StringBuilder final = new StringBuilder();

                final.Append(Resources.GetString("PDANewScan_Title"));
                final.Append(XmlResults(xmlIn));
            
                return final.ToString();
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
        /// Toggles the live calibration loop, using the button text as its state.
        /// </summary>
        private void PDANewScanScreenStartScanButton_Click(object sender, System.EventArgs e)
        {
       
            // Start spectrum loop
            if (PDAWavelengthStartCalButton.Text == startText)
            {
                // The start branch locks out Finalize, Save, Optimize and Close so that nothing
                // else drives the instrument during the live loop.
                UpdateStatusLabel(Resources.GetString("WavelengthCal_UpdatingRapid"));
                finalizeCal.Enabled = false;
                saveCalibration.Enabled = false;
                optimizeExp.Enabled = false;
                PDANewScanScreenCloseButton.Enabled = false;

                PDAWavelengthStartCalButton.Text = stopText;

                // Resets the per-run state: the time origin for export, the duplicate-capture
                // guard, the shared result and the capture queue. This keeps capture and save from
                // using data left over from an earlier run.
                runStartTime = DateTime.Now;
                lastCaptured = null;
                lock (DataGuard)
                {
                    commonTransportData = null;
                }
                ClearCaptures();
                
                // Dark-current subtraction is read into util once per run just below, so the
                // checkbox is frozen while the loop runs.
                NonActiveElements(false);
                saveCalibration.Enabled = false;
                finalizeCal.Enabled = false;
                

                util.HgDarkTaken = false;
                util.SubractDarkCurrent = subDarkCurrent.Checked;
                
                // The boxes are parsed with the invariant culture because the Validating handlers
                // write them back in invariant form. Text that does not parse throws here; the
                // handlers normally keep it parseable.
                util.RapidExposureTime = Convert.ToSingle(rapidExpText.Text, NumberFormatInfo.InvariantInfo);
                util.ShortExposureTime = Convert.ToSingle(shortExpText.Text, NumberFormatInfo.InvariantInfo);
                util.LongExposureTime = Convert.ToSingle(longExpText.Text, NumberFormatInfo.InvariantInfo);

                // Setting EnableUpdates starts the periodic calls to
                // realtimeThread_RealTimeThreadEvent and realtimeThread_DisplayStatusDataEvent.
                realtimeThread.EnableUpdates = true;  //starts RT thread

                // During the live loop only the rapid exposure is offered. After Stop, Short is
                // preselected and Long enabled, because the finalize pass passes
                // radioButtonShort.Checked to HgCal.
                radioButtonRapid.Enabled = true;
                radioButtonRapid.Checked = true;
                radioButtonShort.Enabled = false;
                radioButtonLong.Enabled = false;
            }

            // Stop spectrum Loop
            else
            {
                // The stop branch turns polling off and re-enables Finalize, Optimize and Close.
                // Save stays disabled until a finalize pass completes.
                UpdateStatusLabel(Resources.GetString("SPACE"));
                PDAWavelengthStartCalButton.Text = startText;

                NonActiveElements(true);

                realtimeThread.EnableUpdates = false;
                finalizeCal.Enabled = true;
                optimizeExp.Enabled = true;
                PDANewScanScreenCloseButton.Enabled = true;

                radioButtonRapid.Enabled = false;
                radioButtonShort.Enabled = true;
                radioButtonShort.Checked = true;
                radioButtonLong.Enabled = true;
            }
        }

        /// <summary>
        /// Applies one CalDataTransport to the result labels and the plot. A null status object,
        /// which the workers pass after a failed pass, leaves the display untouched. Any exception
        /// during the update is logged.
        /// </summary>
        private void realtimeThread_DisplayStatusDataEvent(object statusObject)
        {
            if (statusObject != null)
            {
                try
                {
                    CalDataTransport dataTransport = (CalDataTransport)statusObject;

                    // Rows 1 to 4 are always filled. Row 5 is filled only in five-peak mode, when
                    // the maximum wavelength equals the width constant.
                    position1.Text = dataTransport.locationArray[0].ToString("0.000");
                    position2.Text = dataTransport.locationArray[1].ToString("0.000");
                    position3.Text = dataTransport.locationArray[2].ToString("0.000");
                    position4.Text = dataTransport.locationArray[3].ToString("0.000");
                    if (PDAGlobals.Compat(iRemotePDA.Name).MaxInstrumentWavelength == width) position5.Text = dataTransport.locationArray[4].ToString("0.000");

                    width1.Text = dataTransport.widthArray[0].ToString("0.000");
                    width2.Text = dataTransport.widthArray[1].ToString("0.000");
                    width3.Text = dataTransport.widthArray[2].ToString("0.000");
                    width4.Text = dataTransport.widthArray[3].ToString("0.000");
                    if (PDAGlobals.Compat(iRemotePDA.Name).MaxInstrumentWavelength == width) width5.Text = dataTransport.widthArray[4].ToString("0.000");

                    // Each width turns green when its widthWithinSpec flag is true and red
                    // otherwise.
                    if (!dataTransport.widthWithinSpec[0]) width1.ForeColor = System.Drawing.Color.Red; else width1.ForeColor = System.Drawing.Color.Green;
                    if (!dataTransport.widthWithinSpec[1]) width2.ForeColor = System.Drawing.Color.Red; else width2.ForeColor = System.Drawing.Color.Green;
                    if (PDAGlobals.Compat(iRemotePDA.Name).MaxInstrumentWavelength == width) width3.ForeColor = System.Drawing.Color.DarkGray;
                    if (!dataTransport.widthWithinSpec[2]) width3.ForeColor = System.Drawing.Color.Red; else width3.ForeColor = System.Drawing.Color.Green;
                    if (!dataTransport.widthWithinSpec[3]) width4.ForeColor = System.Drawing.Color.Red; else width4.ForeColor = System.Drawing.Color.Green;

                    if (PDAGlobals.Compat(iRemotePDA.Name).MaxInstrumentWavelength == width)
                    {
                        if (!dataTransport.widthWithinSpec[4]) width5.ForeColor = System.Drawing.Color.Red; else width5.ForeColor = System.Drawing.Color.Green;
                    }

                    error1.Text = dataTransport.locationErrArray[0].ToString("0.000");
                    error2.Text = dataTransport.locationErrArray[1].ToString("0.000");
                    error3.Text = dataTransport.locationErrArray[2].ToString("0.000");
                    error4.Text = dataTransport.locationErrArray[3].ToString("0.000");
                    if (PDAGlobals.Compat(iRemotePDA.Name).MaxInstrumentWavelength == width) error5.Text = dataTransport.locationErrArray[4].ToString("0.000");

                    // Colour is set before text, so the new value appears already coloured green
                    // or red by its in-spec flag.
                    if (dataTransport.lambda1WithinSpec) lambda1.ForeColor = System.Drawing.Color.Green; else lambda1.ForeColor = System.Drawing.Color.Red;
                    lambda1.Text = dataTransport.lambda1.ToString("0.000");
                    if (dataTransport.lambda512WithinSpec) lambda512.ForeColor = System.Drawing.Color.Green; else lambda512.ForeColor = System.Drawing.Color.Red;
                    lambda512.Text = dataTransport.lambda512.ToString("0.000");

                    // The plot is reinitialised and the grob re-added on every update, so the x
                    // range follows the chosen axis and the current wavelength table.
                    pdaMercuryCalScanPlot.InitializePlot();

                    if (radioPlotAxisWavelength.Checked)
                    {
                        // The axis extends 10 units past the first and last pixel's wavelength.
                        // For example, wavelengths of 190 and 800 give a range of 180 to 810.
                        float leftV = wavelengths[0] - 10f;
                        float rightV = wavelengths[511] + 10f;

                        pdaMercuryCalScanPlot.XAxisLabel = Resources.GetString("PlotWavelengthLabel");
                        pdaMercuryCalScanPlot.AddGrob("Calibration", Resources.GetString("PDAMercuryCalibration_Energy"), Resources.GetString("Energy(counts)"), leftV, rightV);
                        pdaMercuryCalScanPlot.AppendPlotdata("Calibration", wavelengths, dataTransport.displayData);
                    }
                    else
                    {
                        // In pixel mode the x values are simply 0 to 511, so the range is -10 to
                        // 521.
                        float[] pixels = new float[512];
                        for (int i = 0; i < 512; i++)
                            pixels[i] = i;

                        float leftV = pixels[0] - 10f;
                        float rightV = pixels[511] + 10f;

                        pdaMercuryCalScanPlot.XAxisLabel = Resources.GetString("PlotPixelLabel");
                        pdaMercuryCalScanPlot.AddGrob("Calibration", Resources.GetString("PDAMercuryCalibration_Energy"), Resources.GetString("Energy(counts)"), leftV, rightV);
                        pdaMercuryCalScanPlot.AppendPlotdata("Calibration", pixels, dataTransport.displayData);
                    }
                }
                catch (Exception ex)
                {
                    TraceLog.WriteException(ex);
                }
            }
        }

        /// <summary>
        /// Acquisition callback of the live loop. It runs one calibration pass with true as the
        /// first argument; the finalize pass uses false. The result becomes the status object
        /// handed to the display callback.
        /// </summary>
        private void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            CalDataTransport dataTransport = null;
            DateTime now = DateTime.Now;
            double elapsed;

            try
            {
                util.HgCal(true, out dataTransport, true);
            }
            catch (Exception ex)
            {
                // The message is shown through UpdateExceptionText, which marshals to the UI
                // thread when needed. The status becomes null, so the display callback skips this
                // pass.
                UpdateExceptionText(ex.Message);
                dataTransport = null;
            }

            elapsed = (double)(DateTime.Now.Ticks - now.Ticks) / TimeSpan.TicksPerSecond;

            statusObject = dataTransport;

            if (dataTransport != null)
            {
                lock (DataGuard)
                {
                    // A clone is stored, so the object handed to the display callback and the
                    // shared copy read by capture and save are separate instances.
                    commonTransportData = (CalDataTransport)dataTransport.Clone();
                }
            }
        }
        /// <summary>
        /// Can be called from any thread; when called off the UI thread it re-posts itself with
        /// BeginInvoke. The text shows the running count, for example "Message Count 3 - " followed
        /// by the message on the third call.
        /// </summary>
        public void UpdateExceptionText(string message)
        {
            if (this.exceptionMessage.InvokeRequired)
                this.exceptionMessage.BeginInvoke(new UpdateExceptionTextDelegate(UpdateExceptionText), new object[] { message });
            else
            {
                exceptionCount++;
                this.exceptionMessage.Text = string.Format("Message Count {0} - " + message, exceptionCount.ToString());
            }
        }

        /// <summary>
        /// Shows or hides the whole fifth result row (nominal wavelength, error, position, width)
        /// using the same five-peak test as the display callback.
        /// </summary>
        private void UpdateDialogForPDAType()
        {
            if (PDAGlobals.Compat(iRemotePDA.Name).MaxInstrumentWavelength == width)
            {
                nomWavelen5.Visible = true;
                error5.Visible = true;
                position5.Visible = true;
                width5.Visible = true;
            }
            else
            {
                nomWavelen5.Visible = false;
                error5.Visible = false;
                position5.Visible = false;
                width5.Visible = false;
            }
        }

        /// <summary>
        /// Only the dark-current checkbox is affected; true unlocks it and false freezes it.
        /// </summary>
        private void NonActiveElements(bool enable)
        {
            subDarkCurrent.Enabled = enable;
        }

        /// <summary>
        /// Applies the current result as the instrument's wavelength calibration. The label texts
        /// are set only by the display callbacks, so empty labels mean no pass has been displayed
        /// yet.
        /// </summary>
        private void saveCalibration_Click(object sender, System.EventArgs e)
        {
            if (lambda1.Text == "" || lambda512.Text == "")
            {
                ErrorMessageBox.Post(Resources.GetString("PDAMercuryCalibration_NoCalibrationValues"));
            }
            else
            {
                ApplyWavelengthCal dlg;

                lock (DataGuard)
                {
                    // Each failed in-spec check asks for confirmation. Any answer other than Yes
                    // returns without applying anything.
                    if (!commonTransportData.lambda1WithinSpec)
                    {
                        if (AcquityMessageBox.Show(Resources.GetString("PDAMercuryCalibration_Lambda1notWithinSpecification"),
                            Resources.GetString("WARNING"), MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Warning) != DialogResult.Yes)
                            return;
                    }

                    if (!commonTransportData.lambda512WithinSpec)
                    {
                        if (AcquityMessageBox.Show(Resources.GetString("PDAMercuryCalibration_Lambda512notWithinSpecification"), 
                            Resources.GetString("WARNING"), MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Warning) != DialogResult.Yes)
                            return;
                    }


                    // Width flags are reported 1-based. For example, widthWithinSpec[2] false
                    // produces the message for width 3.
                    for (int i = 0; i < commonTransportData.widthWithinSpec.Length; i ++ )
                    {
                        if (!commonTransportData.widthWithinSpec[i])
                        {
                            string nogo = String.Format(Resources.GetString("WIDTH_NOTWITHINSPEC"), (i + 1));

                            if (AcquityMessageBox.Show(nogo,
                                Resources.GetString("WARNING"), MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Warning) != DialogResult.Yes)
                                return;
                        }
                    }
                }

                dlg = new ApplyWavelengthCal(iRemotePDA, commonTransportData.lambda1, commonTransportData.lambda512, Remote.ServerLibEnum.PDACalType.MercurylampCal);

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    AcquityMessageBox.Show(Resources.GetString("ErbiumCal_UpdatingWavelengthList"),
                        Resources.GetString("ErbiumCal_ApplyingCal"),
                        MessageBoxButtons.OK, AcquityMessageBox.MessageType.Informational);
                    // After the calibration is applied, the wavelength table is reloaded so the
                    // plot and export use the new values.
                    iRemotePDA.GetFullWavelenList(out wavelengths);
                }
            }
        }

        /// <summary>
        /// Runs one finalize pass on a new one-shot thread. The buttons are disabled here and
        /// re-enabled only by realtimeThread_DisplayFinalizeEvent.
        /// </summary>
        private void finalizeCal_Click(object sender, System.EventArgs e)
        {
            UpdateStatusLabel(Resources.GetString("WavelengthCal_UpdatingLongShort"));
         
            PDAWavelengthStartCalButton.Enabled = false;
            optimizeExp.Enabled = false;
            finalizeCal.Enabled = false;

            // The times are copied now, and the worker uses these copies instead of reading the
            // boxes.
            shortExposureTime = Convert.ToSingle(shortExpText.Text, NumberFormatInfo.InvariantInfo);
            longExposureTime = Convert.ToSingle(longExpText.Text, NumberFormatInfo.InvariantInfo);

            realtimeThreadOptimizeExp = new RealtimeThread(this);
            realtimeThreadOptimizeExp.PollingIntervalMs = 10;
            realtimeThreadOptimizeExp.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayFinalizeEvent);
            realtimeThreadOptimizeExp.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadFinalizeEvent);

            // OneShotUpdate runs the worker and display callbacks a single time instead of
            // polling.
            realtimeThreadOptimizeExp.OneShotUpdate();
        }

        /// <summary>
        /// Reuses the live display routine. This is the only place that enables Save Calibration,
        /// so a finalize pass must have finished before saving.
        /// </summary>
        private void realtimeThread_DisplayFinalizeEvent(object statusObject)
        {
            realtimeThread_DisplayStatusDataEvent(statusObject);
            UpdateStatusLabel(Resources.GetString("SPACE"));

            saveCalibration.Enabled = true;
            PDAWavelengthStartCalButton.Enabled = true;
            optimizeExp.Enabled = true;
            finalizeCal.Enabled = true;
        }

        /// <summary>
        /// Worker side of the finalize pass. It also re-reads the dark-current checkbox, which is
        /// enabled again after Stop, so it may differ from the live run's setting.
        /// </summary>
        private void realtimeThread_RealTimeThreadFinalizeEvent(out object statusObject)
        {
            // These are the times read from the boxes when Finalize was pressed.
            // Unlike the live loop, this pass does not read the text boxes.
            util.ShortExposureTime = shortExposureTime;
            util.LongExposureTime = longExposureTime;
            util.SubractDarkCurrent = subDarkCurrent.Checked;
            CalDataTransport dataTransport = null;
            try
            {
                // The third argument is true when Short is selected and false when Long is
                // selected.
                util.HgCal(false, out dataTransport, radioButtonShort.Checked);
            }
            catch (Exception ex)
            {
                UpdateExceptionText(ex.Message);
                dataTransport = null;
            }

            statusObject = dataTransport;

            if (dataTransport != null)
            {
                lock (DataGuard)
                {
                    // As in the live loop, a clone of a successful result replaces the shared one,
                    // so saving uses the finalize result.
                    commonTransportData = (CalDataTransport)dataTransport.Clone();
                }
            }
        }

        private void resultsPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        
        }
       
        /// <summary>
        /// Starts a single exposure-optimisation pass on a new one-shot thread. Setup errors are
        /// logged and leave the status label showing the optimise message.
        /// </summary>
        private void optimizeExp_Click(object sender, System.EventArgs e)
        {
            try
            {
                UpdateStatusLabel(Resources.GetString("WavelengthCal_OptimizeExpTimes"));
                realtimeThreadOptimizeExp = new RealtimeThread(this);
                realtimeThreadOptimizeExp.PollingIntervalMs = 10;
                realtimeThreadOptimizeExp.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayOptimizeExpTimeEvent);
                realtimeThreadOptimizeExp.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadOptimizeExpTimeEvent);

                realtimeThreadOptimizeExp.OneShotUpdate();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }


        /// <summary>
        /// Reads the three exposure fields written by the worker, not the status object. A negative
        /// value in any of them leaves all boxes unchanged and shows an error box.
        /// </summary>
        private void realtimeThread_DisplayOptimizeExpTimeEvent(object statusObject)
        {
            try
            {
                if (rapidExposureTime < 0 || shortExposureTime < 0 || longExposureTime < 0)
                {
                    AcquityMessageBox.Show(Resources.GetString("WavelengthCal_ExpTimesCalcError"), Resources.GetString("ERROR"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Warning);
                }
                else
                {
                    // Values are written with three decimals in invariant form to match the
                    // Validating handlers; for example 0.12345 becomes "0.123".
                    rapidExpText.Text = rapidExposureTime.ToString("0.000", NumberFormatInfo.InvariantInfo);
                    shortExpText.Text = shortExposureTime.ToString("0.000", NumberFormatInfo.InvariantInfo);
                    longExpText.Text = longExposureTime.ToString("0.000", NumberFormatInfo.InvariantInfo);
                }
                UpdateStatusLabel(Resources.GetString("SPACE"));

            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// The optimiser writes its out parameters straight into the form's exposure fields. The
        /// queue of the three values is only the status object; on failure it is null and the error
        /// is logged.
        /// </summary>
        private void realtimeThread_RealTimeThreadOptimizeExpTimeEvent(out object statusObject)
        {
            try
            {
                Queue retQ = new Queue();

                util.OptimizeExposureTime(out rapidExposureTime, out shortExposureTime, out longExposureTime);

                retQ.Enqueue(rapidExposureTime);
                retQ.Enqueue(shortExposureTime);
                retQ.Enqueue(longExposureTime);
                statusObject = retQ;
            }
            catch (Exception ex)
            {
                statusObject = null;
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Empties the capture queue and resets the displayed count to 0.
        /// </summary>
        private void ClearCaptures()
        {
            dataQueue.Clear();
            captureNumber.Text = dataQueue.Count.ToString();
        }

        /// <summary>
        /// Sets the label directly, so callers are expected to be on the UI thread.
        /// </summary>
        private void UpdateStatusLabel(string text)
        {
            statusLabel.Text = text;
        }

        /// <summary>
        /// Queues a snapshot of the latest shared result. Nothing is queued if no pass has
        /// succeeded yet in this run. A result whose time ticks equal the last capture's is
        /// skipped, so two clicks between acquisitions queue one entry.
        /// </summary>
        private void captureSpectrum_Click_1(object sender, System.EventArgs e)
        {
            CalDataTransport cpData = null;
            bool skip = false;
           
            lock (DataGuard)
            {
                if (commonTransportData != null)
                {
                    // The clone is taken inside the lock so a worker callback cannot replace the
                    // shared result halfway through the copy.
                    cpData = (CalDataTransport)commonTransportData.Clone();
                }
                else skip = true;
            }

            if (skip) return;
            if (lastCaptured != null)
            {
                if (cpData.time.Ticks == lastCaptured.time.Ticks)
                {
                    skip = true;
                }
            }

            if (!skip)
            {
                dataQueue.Enqueue(cpData);
                lastCaptured = (CalDataTransport)cpData.Clone();
                captureNumber.Text = dataQueue.Count.ToString();
            }
        }

        /// <summary>
        /// Writes every queued capture to a text file and empties the queue, but only when the
        /// dialog is confirmed. Cancelling the dialog keeps the captures.
        /// </summary>
        private void saveCaptures_Click_1(object sender, System.EventArgs e)
        {
            if (dataQueue.Count < 1)
            {
                ErrorMessageBox.Post(Resources.GetString("PDAMercuryCalibration_NoSpectrumAvailable"));
            }
            else
            {
                CalDataTransport[] cpArray;

                SaveFileDialog saveTextDialog = new SaveFileDialog();
                saveTextDialog.Filter = Resources.GetString("TEXTFILE_FILTER");
                saveTextDialog.FilterIndex = 1;

                if (saveTextDialog.ShowDialog() == DialogResult.OK)
                {
                    cpArray = new CalDataTransport[dataQueue.Count];
                    int count = dataQueue.Count;
                    int cnt = 0;

                    // Drains the queue into an array in capture order, so column order in the file
                    // matches capture order.
                    while (dataQueue.Count > 0)
                    {
                        CalDataTransport dataTransport = (CalDataTransport)dataQueue.Dequeue();
                        cpArray[cnt++] = dataTransport;
                        double time = (double)(dataTransport.time.Ticks - runStartTime.Ticks) / TimeSpan.TicksPerSecond;
                    }

                    dataQueue.Clear();
                    captureNumber.Text = dataQueue.Count.ToString();

                    for (int i = 0; i < count; i++)
                    {
                        double time = (double)(cpArray[i].time.Ticks - runStartTime.Ticks) / TimeSpan.TicksPerSecond;
                    }


                    // The second argument false overwrites any existing file instead of appending.
                    StreamWriter file = new StreamWriter(saveTextDialog.FileName, false); 
                    //false = do not append, create a new file

                    string istring = Resources.GetString("PixelWavelength");
                    file.WriteLine(istring);

                    // The time row gives seconds since the run started, one per capture. For
                    // example, a capture taken 2.5 s after Start is written as "2.500" followed by
                    // the comma resource.
                    istring = Resources.GetString("Time");
                    for (int i = 0; i < count; i++)
                    {
                        double time = (double)(cpArray[i].time.Ticks - runStartTime.Ticks) / TimeSpan.TicksPerSecond;
                        istring = istring + time.ToString("0.000") + Resources.GetString("COMMA");
                    }
                    file.WriteLine(istring);

                    // The row count comes from the first capture's displayData. Each row is a
                    // leading separator, the pixel index, its wavelength with eight decimals, then
                    // one value per capture.
                    for (int indexA = 0; indexA < cpArray[0].displayData.Length; indexA++)
                    {
                        istring = Resources.GetString("COMMA") + indexA.ToString() + Resources.GetString("COMMA") + wavelengths[indexA].ToString("0.00000000") + Resources.GetString("COMMA");
                        for (int indexB = 0; indexB < count; indexB++)
                        {
                            istring = istring + cpArray[indexB].displayData[indexA].ToString() + Resources.GetString("COMMA");
                        }
                        file.WriteLine(istring);
                    }

                    file.WriteLine();
                    // After a blank line, the last capture's own ToString() text is appended.
                    file.WriteLine(cpArray[count - 1].ToString());

                    file.Flush();
                    file.Close();
                }
            }

        }

        /// <summary>
        /// Signature used by UpdateExceptionText to re-post itself to the UI thread.
        /// </summary>
        private delegate void UpdateExceptionTextDelegate(string message);

        /// <summary>
        /// Validates the rapid exposure box. Text that does not parse cancels without any message.
        /// A parsed value is rounded to three decimals, for example 2.34567 becomes 2.346, and must
        /// lie between the detector-dependent minimum and 1000. The box is rewritten with the
        /// rounded invariant text even when out of range, and e.Cancel keeps focus in the box on
        /// error.
        /// </summary>
        private void rapidExpText_Validating(object sender, CancelEventArgs e)
        {
            bool keyInError = false;
            float keyIn = 0.0f;
            //To find out if we are PDAII or PDAIII prod
            float minTimeSetting;
            // The two selective-read detector types use the selective-access minimum. The other
            // listed type and every unknown type fall back to the conventional read-all minimum.
            switch (PDAGlobals.Compat(this.iRemotePDA.Name).DetectorType)
            {
                case Remote.ServerLibEnum.PDADetType.PDA2DReadSelectedRows:
                case Remote.ServerLibEnum.PDADetType.PDA1DClassicArch:
                    minTimeSetting = PdaDataTypes.PDAConstants.MIN_EXPOSURE_TIME_SELECTIVE_ACCESS;
                    break;
                case Remote.ServerLibEnum.PDADetType.PDA1DMikroMasterArch:
                    minTimeSetting = PdaDataTypes.PDAConstants.MIN_EXPOSURE_TIME_CONVENTIONAL_READ_ALL;
                    break;
                default:
                    minTimeSetting = PdaDataTypes.PDAConstants.MIN_EXPOSURE_TIME_CONVENTIONAL_READ_ALL;
                    break;
            }

            try
            {
                keyIn = Convert.ToSingle(rapidExpText.Text, NumberFormatInfo.InvariantInfo);
            }
            catch
            {
                keyInError = true;
            }

            if (!keyInError)
            {
                float cookedKeyIn = Convert.ToSingle(Math.Round(Convert.ToDouble(keyIn, NumberFormatInfo.InvariantInfo), 3));

                // The range check applies to the rounded value, so a value that rounds up to the
                // minimum is accepted.
                if (cookedKeyIn < minTimeSetting || cookedKeyIn > 1000)
                {
                    string msg = string.Format(Resources.GetString("PDANoiseDrift_FilterTimeOutOfRange"), minTimeSetting, 1000f);
                    AcquityMessageBox.Show(1, msg, Resources.GetString("WARN_Invalid"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Warning);

                    keyInError = true;
                }
                rapidExpText.Text = cookedKeyIn.ToString(NumberFormatInfo.InvariantInfo);
            }

            e.Cancel = keyInError;
        }

        /// <summary>
        /// Same rules as the rapid exposure handler, applied to the short exposure box.
        /// </summary>
        private void shortExpText_Validating(object sender, CancelEventArgs e)
        {
            bool keyInError = false;
            float keyIn = 0.0f;

            //To find out if we are PDAII or PDAIII prod
            float minTimeSetting;
            switch (PDAGlobals.Compat(this.iRemotePDA.Name).DetectorType)
            {
                case Remote.ServerLibEnum.PDADetType.PDA2DReadSelectedRows:
                case Remote.ServerLibEnum.PDADetType.PDA1DClassicArch:
                    minTimeSetting = PdaDataTypes.PDAConstants.MIN_EXPOSURE_TIME_SELECTIVE_ACCESS;
                    break;
                case Remote.ServerLibEnum.PDADetType.PDA1DMikroMasterArch:
                    minTimeSetting = PdaDataTypes.PDAConstants.MIN_EXPOSURE_TIME_CONVENTIONAL_READ_ALL;
                    break;
                default:
                    minTimeSetting = PdaDataTypes.PDAConstants.MIN_EXPOSURE_TIME_CONVENTIONAL_READ_ALL;
                    break;
            }

            try
            {
                keyIn = Convert.ToSingle(shortExpText.Text, NumberFormatInfo.InvariantInfo);
            }
            catch
            {
                keyInError = true;
            }

            if (!keyInError)
            {
                float cookedKeyIn = Convert.ToSingle(Math.Round(Convert.ToDouble(keyIn, NumberFormatInfo.InvariantInfo), 3));

                if (cookedKeyIn < minTimeSetting || cookedKeyIn > 1000)
                {
                    string msg = string.Format(Resources.GetString("PDANoiseDrift_FilterTimeOutOfRange"), minTimeSetting, 1000f);
                    AcquityMessageBox.Show(1, msg, Resources.GetString("WARN_Invalid"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Warning);

                    keyInError = true;
                }
                shortExpText.Text = cookedKeyIn.ToString(NumberFormatInfo.InvariantInfo);
            }

            e.Cancel = keyInError;
        }

        /// <summary>
        /// Same rules as the rapid exposure handler, applied to the long exposure box.
        /// </summary>
        private void longExpText_Validating(object sender, CancelEventArgs e)
        {
            bool keyInError = false;
            float keyIn = 0.0f;

            //To find out if we are PDAII or PDAIII prod
            float minTimeSetting;
            switch (PDAGlobals.Compat(this.iRemotePDA.Name).DetectorType)
            {
                case Remote.ServerLibEnum.PDADetType.PDA2DReadSelectedRows:
                case Remote.ServerLibEnum.PDADetType.PDA1DClassicArch:
                    minTimeSetting = PdaDataTypes.PDAConstants.MIN_EXPOSURE_TIME_SELECTIVE_ACCESS;
                    break;
                case Remote.ServerLibEnum.PDADetType.PDA1DMikroMasterArch:
                    minTimeSetting = PdaDataTypes.PDAConstants.MIN_EXPOSURE_TIME_CONVENTIONAL_READ_ALL;
                    break;
                default:
                    minTimeSetting = PdaDataTypes.PDAConstants.MIN_EXPOSURE_TIME_CONVENTIONAL_READ_ALL;
                    break;
            }

            try
            {
                keyIn = Convert.ToSingle(longExpText.Text, NumberFormatInfo.InvariantInfo);
            }
            catch
            {
                keyInError = true;
            }

            if (!keyInError)
            {
                float cookedKeyIn = Convert.ToSingle(Math.Round(Convert.ToDouble(keyIn, NumberFormatInfo.InvariantInfo), 3));

                if (cookedKeyIn < minTimeSetting || cookedKeyIn > 1000)
                {
                    string msg = string.Format(Resources.GetString("PDANoiseDrift_FilterTimeOutOfRange"), minTimeSetting, 1000f);
                    AcquityMessageBox.Show(1, msg, Resources.GetString("WARN_Invalid"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Warning);

                    keyInError = true;
                }
                longExpText.Text = cookedKeyIn.ToString(NumberFormatInfo.InvariantInfo);
            }

            e.Cancel = keyInError;

        }

        private void width2_Click(object sender, System.EventArgs e)
        {
        
        }

        /// <summary>
        /// Shows context help; the button is created hidden, so this runs only if it is made
        /// visible.
        /// </summary>
        private void helpButton_Click(object sender, System.EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }
    }

}
