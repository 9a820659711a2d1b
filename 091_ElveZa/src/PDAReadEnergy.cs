/*
 * Reads detector energy spectra from a remote PDA and plots them, with an optional dark-current
 * subtraction and a capture-and-save path for spectra. On load the form fetches the full
 * wavelength list through one RealtimeThread, fills the wavelength dropdown from it and enables
 * Read. Read starts a second RealtimeThread, either as a single read or as continuous polling that
 * the same button later stops. Its fetch handler reads energy from the device under a lock on the
 * remote object and replaces currentData under dataLock. Its display handler copies currentData,
 * plots it and shows the value at the selected wavelength. Captures queue those snapshots, and
 * Save writes them as comma-separated columns to a text file, then resets the queue and the run
 * start time.
 */
using System;
using System.Text;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.ComponentModel;

using ElveZa.Remote;
using PdaDataTypes;

namespace ElveZa
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class PDAReadEnergy : Form
	{
		#region Window graphic size related constants
		const int heightShowResults = 504;
		const int heightHideResults = 280;
		const int width = 618;
		#endregion

		#region Private variables
		/// <summary>
		/// Read click sets Continuous or OneShot, and the display handler checks it to decide
		/// whether a run has ended.
		/// </summary>
		private enum ReadMode {Continuous, OneShot, SingeWavelen};
		private RealtimeThread realtimeAcquireWavelengths;
		private RealtimeThread readEnergyRealtime;

		/// <summary>
		/// Reset to false on every Read click and set true after the first blocked-shutter read, so
		/// one dark frame is taken per run, including continuous runs.
		/// </summary>
		private bool	   darkCurrentTaken = false;
		/// <summary>
		/// Copied from the checkbox at Read click; in continuous mode the checkbox is also
		/// disabled, so the choice holds for the whole run.
		/// </summary>
		private bool	   subtractDarkCurrent = false;
		private bool	   saveEnabled = false;
		/// <summary>
		/// Null until the wavelength fetch succeeds; dropdown entry i shows wavelengths[i], and
		/// that same index is used to pick a value from each energy array.
		/// </summary>
		private float[]    wavelengths;
		private float[]    pixels;
		private float[]    darkCurrentData;
		private ReadMode   currentMode;
		/// <summary>
		/// Guards currentData, captureQueue and lastCaptured, which the device-read handler and the
		/// button handlers both touch.
		/// </summary>
		private object     dataLock = new object();
		private PDASpectrumData currentData = null;
		/// <summary>
		/// Holds the currentData objects themselves; this works because each read builds a new
		/// object instead of changing the old one.
		/// </summary>
		private Queue      captureQueue = new Queue();
		/// <summary>
		/// Copy of the newest queued spectrum, compared by timestamp so one read is not queued
		/// twice.
		/// </summary>
		private PDASpectrumData lastCaptured = null;
		/// <summary>
		/// Set on load and after each save; saved capture times are seconds counted from this
		/// moment.
		/// </summary>
		private DateTime   runStartTime;
		private float      currentExposureTime;
		private string	   ZEROSCAN = Resources.GetString("PDANewScan_ZeroScan");
		private string	   SAMPLESCAN = Resources.GetString("PDANewScan_SampleScan");
		private string	   SCANGROB = Resources.GetString("PDANewScan_ScanGrob");
		private string	   ENERGYGROB = Resources.GetString("PDANewScan_EnergyGrob");
		private string	   filename;
		private string	   parentHelpID;
		private IRemotePDA iRemotePDA = null;
		private string helpKeyword = null;
		private static string helpSubFile = null; 
		private static string helpFile;
		private IdentityInfo identityInfo = Identity.Info();
		private bool validIdentity = false;
		// The required designer variable.
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel resultsPanel;
		private ConsoleLabel consoleLabel1;
		private ConsoleButton PDANewScanScreenCloseButton;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton openRadio;
		private System.Windows.Forms.RadioButton closedRadio;
		private System.Windows.Forms.RadioButton erbiumRadio;
		private ScanPlot pdaReadEnergyScanPlot;
		private ConsoleLabel captureNumber;
		private ConsoleLabel label5;
		private ConsoleButton saveCaptures;
		private ConsoleButton captureSpectrum;
		private System.Windows.Forms.RadioButton radioPlotAxisWavelength;
		private System.Windows.Forms.RadioButton radioPlotAxisPixel;
		private ConsoleTextBox exposureTime;
		private ConsoleLabel statusLabel;
		private ConsoleButton PDAReadEnergyButton;
		private ConsoleGroupBox shutterPositionGroupBox;
		private System.Windows.Forms.RadioButton proteinRadio;
		private ConsoleCheckBox contCheckBox;
		private ConsoleLabel wavelengthLabel;
		private ConsoleDropdown wavelenComboBox;
		private ConsoleGroupBox specCaptureGroupBox;
		private ConsoleLabel energyReadOutLabel;
		private ConsoleLabel label2;
		private ConsoleCheckBox darkCurrent;
		private ConsoleLabel exposureTimePrompt;
		private ConsoleLabel exposureTimeUnits;
		private ConsoleGroupBox energyValueGroupBox;
		private ConsoleLabel label1;
		private ConsoleLabel label3;
		private ConsoleGroupBox xAxisGroupBox;
		private ConsoleButton helpButton;

		#endregion	

		#region Class constructor, init and dispose
		public PDAReadEnergy()
		{
			try
			{
				InitializeComponent();			
			}
			catch (Exception traceLog)
			{
				TraceLog.WriteException(traceLog);
			}
		}

		public PDAReadEnergy(IRemotePDA iRemote, bool serviceMode)
		{
			try
			{
				InitializeComponent();
				AutoScaleMode = AutoScaleMode.Font;

				// Help paths are only set when Identity.Info returned a valid record.
				validIdentity = ((identityInfo != null) && identityInfo.IsValid);

				if (validIdentity)
				{
					helpSubFile = identityInfo.HelpSubFile + ".chm::";
					helpFile = identityInfo.HelpFile + ".chm";
					helpKeyword = @"Maintaining_the_PDA_Detector/Determining_the_status_of_the_PDA_detector.htm";
				}

				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Form);
				ConsoleStyles.ChangeBackground(panel1, BackgroundStyleType.Panel);
				ConsoleStyles.ChangeBackground(resultsPanel, BackgroundStyleType.Form);
				
				iRemotePDA = iRemote;

				if (iRemotePDA != null)
				{
					// The protein shutter option is shown only for Aurora and Magellan detectors;
					// elsewhere it is also unchecked, so the read handler never takes the protein
					// branch.
					if ((PDAGlobals.Compat(iRemotePDA.Name).DetectorType == ServerLibEnum.PDADetType.Aurora)
						|| (PDAGlobals.Compat(iRemotePDA.Name).DetectorType == ServerLibEnum.PDADetType.Magellan))
					{
						proteinRadio.Visible = true;
					}
					else
					{
						proteinRadio.Visible = false;
						proteinRadio.Checked = false;
					}
				}
				// PDA New Scan Plot
				this.pdaReadEnergyScanPlot.InitializePlot();
				pdaReadEnergyScanPlot.PenDataLine1 = Color.Black;
				// Placeholder energy trace with a 0 to 100 x range, replaced on the first read by
				// one sized to the data.
				pdaReadEnergyScanPlot.AddGrob(ENERGYGROB, Resources.GetString("ENERGY"), Resources.GetString("Energy(counts)"), 0f, 100f);

				pixels = new float[512];
				for (int i=0; i<512; i++) pixels[i] = Convert.ToSingle(i);
				// The capture and save controls appear only in service mode.
				specCaptureGroupBox.Visible = serviceMode;
			}
			catch (Exception traceLog)
			{
				TraceLog.WriteException(traceLog);
			}
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDAReadEnergy));
			this.resultsPanel = new System.Windows.Forms.Panel();
			this.xAxisGroupBox = new ConsoleGroupBox();
			this.radioPlotAxisWavelength = new System.Windows.Forms.RadioButton();
			this.radioPlotAxisPixel = new System.Windows.Forms.RadioButton();
			this.specCaptureGroupBox = new ConsoleGroupBox();
			this.captureNumber = new ConsoleLabel();
			this.label5 = new ConsoleLabel();
			this.captureSpectrum = new ConsoleButton();
			this.saveCaptures = new ConsoleButton();
			this.pdaReadEnergyScanPlot = new ElveZa.ScanPlot();
			this.consoleLabel1 = new ElveZa.ConsoleLabel();
			this.PDANewScanScreenCloseButton = new ElveZa.ConsoleButton();
			this.PDAReadEnergyButton = new ElveZa.ConsoleButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.exposureTimeUnits = new ConsoleLabel();
			this.darkCurrent = new ConsoleCheckBox();
			this.energyValueGroupBox = new ConsoleGroupBox();
			this.label3 = new ConsoleLabel();
			this.label1 = new ConsoleLabel();
			this.label2 = new ConsoleLabel();
			this.wavelengthLabel = new ConsoleLabel();
			this.wavelenComboBox = new ConsoleDropdown();
			this.energyReadOutLabel = new ConsoleLabel();
			this.contCheckBox = new ConsoleCheckBox();
			this.statusLabel = new ConsoleLabel();
			this.exposureTime = new ConsoleTextBox();
			this.exposureTimePrompt = new ConsoleLabel();
			this.shutterPositionGroupBox = new ConsoleGroupBox();
			this.proteinRadio = new System.Windows.Forms.RadioButton();
			this.openRadio = new System.Windows.Forms.RadioButton();
			this.closedRadio = new System.Windows.Forms.RadioButton();
			this.erbiumRadio = new System.Windows.Forms.RadioButton();
			this.helpButton = new ConsoleButton();
			this.resultsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xAxisGroupBox)).BeginInit();
			this.xAxisGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.specCaptureGroupBox)).BeginInit();
			this.specCaptureGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.captureNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.captureSpectrum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.saveCaptures)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PDANewScanScreenCloseButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PDAReadEnergyButton)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.exposureTimeUnits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.darkCurrent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.energyValueGroupBox)).BeginInit();
			this.energyValueGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wavelengthLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wavelenComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.energyReadOutLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contCheckBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.exposureTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.exposureTimePrompt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shutterPositionGroupBox)).BeginInit();
			this.shutterPositionGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
			this.SuspendLayout();
			// 
			// resultsPanel
			// 
			resources.ApplyResources(this.resultsPanel, "resultsPanel");
			this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.resultsPanel.Controls.Add(this.xAxisGroupBox);
			this.resultsPanel.Controls.Add(this.specCaptureGroupBox);
			this.resultsPanel.Controls.Add(this.pdaReadEnergyScanPlot);
			this.resultsPanel.Controls.Add(this.consoleLabel1);
			this.resultsPanel.ForeColor = System.Drawing.Color.Navy;
			this.resultsPanel.Name = "resultsPanel";
			// 
			// xAxisGroupBox
			// 
			resources.ApplyResources(this.xAxisGroupBox, "xAxisGroupBox");
			this.xAxisGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.xAxisGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Form;
			this.xAxisGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.LabelStandard;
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
			// specCaptureGroupBox
			// 
			resources.ApplyResources(this.specCaptureGroupBox, "specCaptureGroupBox");
			this.specCaptureGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.specCaptureGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Form;
			this.specCaptureGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.LabelStandard;
			this.specCaptureGroupBox.Controls.Add(this.captureNumber);
			this.specCaptureGroupBox.Controls.Add(this.label5);
			this.specCaptureGroupBox.Controls.Add(this.captureSpectrum);
			this.specCaptureGroupBox.Controls.Add(this.saveCaptures);
			this.specCaptureGroupBox.Exclusive = false;
			this.specCaptureGroupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.specCaptureGroupBox.Name = "specCaptureGroupBox";
			this.specCaptureGroupBox.Offline = false;
			this.specCaptureGroupBox.TabStop = false;
			this.specCaptureGroupBox.ToolTip = "";
			// 
			// captureNumber
			// 
			this.captureNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.captureNumber.ConsoleBackStyle = ElveZa.BackgroundStyleType.Form;
			this.captureNumber.ConsoleFontStyle = ElveZa.FontStyleType.ValueReadonly;
			this.captureNumber.DecimalPlaces = 0;
			this.captureNumber.Exclusive = false;
			resources.ApplyResources(this.captureNumber, "captureNumber");
			this.captureNumber.ForeColor = System.Drawing.Color.Navy;
			this.captureNumber.Name = "captureNumber";
			this.captureNumber.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.RawFormat;
			this.captureNumber.Offline = false;
			this.captureNumber.WordWrap = false;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.label5.ConsoleBackStyle = ElveZa.BackgroundStyleType.Form;
			this.label5.ConsoleFontStyle = ElveZa.FontStyleType.LabelStandard;
			this.label5.DecimalPlaces = -1;
			this.label5.Exclusive = false;
			resources.ApplyResources(this.label5, "label5");
			this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.label5.Name = "label5";
			this.label5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.RawFormat;
			this.label5.Offline = false;
			this.label5.WordWrap = false;
			// 
			// captureSpectrum
			// 
			this.captureSpectrum.BackColor = System.Drawing.Color.GreenYellow;
			this.captureSpectrum.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
			this.captureSpectrum.ConsoleFontStyle = ElveZa.FontStyleType.Button;
			resources.ApplyResources(this.captureSpectrum, "captureSpectrum");
			this.captureSpectrum.Exclusive = false;
			this.captureSpectrum.ForeColor = System.Drawing.Color.Black;
			this.captureSpectrum.HasError = false;
			this.captureSpectrum.Name = "captureSpectrum";
			this.captureSpectrum.Offline = false;
			this.captureSpectrum.ToolTip = "";
			this.captureSpectrum.UseVisualStyleBackColor = false;
			this.captureSpectrum.Click += new System.EventHandler(this.captureSpectrum_Click);
			// 
			// saveCaptures
			// 
			this.saveCaptures.BackColor = System.Drawing.Color.GreenYellow;
			this.saveCaptures.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
			this.saveCaptures.ConsoleFontStyle = ElveZa.FontStyleType.Button;
			resources.ApplyResources(this.saveCaptures, "saveCaptures");
			this.saveCaptures.Exclusive = false;
			this.saveCaptures.ForeColor = System.Drawing.Color.Black;
			this.saveCaptures.HasError = false;
			this.saveCaptures.Name = "saveCaptures";
			this.saveCaptures.Offline = false;
			this.saveCaptures.ToolTip = "";
			this.saveCaptures.UseVisualStyleBackColor = false;
			this.saveCaptures.Click += new System.EventHandler(this.saveCaptures_Click);
			// 
			// pdaReadEnergyScanPlot
			// 
			resources.ApplyResources(this.pdaReadEnergyScanPlot, "pdaReadEnergyScanPlot");
			this.pdaReadEnergyScanPlot.EnableUpdates = true;
			this.pdaReadEnergyScanPlot.GridLinesPerMinorTick = false;
			this.pdaReadEnergyScanPlot.GridLineStyle = "None";
			this.pdaReadEnergyScanPlot.HoverTimePause = 5000;
			this.pdaReadEnergyScanPlot.HoverTimeStart = 1500;
			this.pdaReadEnergyScanPlot.InitialXml = null;
			this.pdaReadEnergyScanPlot.InWindowForm = false;
			this.pdaReadEnergyScanPlot.Name = "pdaReadEnergyScanPlot";
			this.pdaReadEnergyScanPlot.PenDataLine1 = System.Drawing.Color.Blue;
			this.pdaReadEnergyScanPlot.PenDataLine10 = System.Drawing.Color.Blue;
			this.pdaReadEnergyScanPlot.PenDataLine2 = System.Drawing.Color.Blue;
			this.pdaReadEnergyScanPlot.PenDataLine3 = System.Drawing.Color.Blue;
			this.pdaReadEnergyScanPlot.PenDataLine4 = System.Drawing.Color.Blue;
			this.pdaReadEnergyScanPlot.PenDataLine5 = System.Drawing.Color.Blue;
			this.pdaReadEnergyScanPlot.PenDataLine6 = System.Drawing.Color.Blue;
			this.pdaReadEnergyScanPlot.PenDataLine7 = System.Drawing.Color.Blue;
			this.pdaReadEnergyScanPlot.PenDataLine8 = System.Drawing.Color.Blue;
			this.pdaReadEnergyScanPlot.PenDataLine9 = System.Drawing.Color.Blue;
			this.pdaReadEnergyScanPlot.PlotId = null;
			this.pdaReadEnergyScanPlot.PlotImagePath = null;
			this.pdaReadEnergyScanPlot.PlotLabel = "";
			this.pdaReadEnergyScanPlot.PropPage = null;
			this.pdaReadEnergyScanPlot.SelectedGrobId = "";
			this.pdaReadEnergyScanPlot.SessionId = null;
			this.pdaReadEnergyScanPlot.StoreDrawDefInIso = true;
			this.pdaReadEnergyScanPlot.UseScrollBars = false;
			this.pdaReadEnergyScanPlot.VisibleChromatogramsXml = "";
			// 
			// consoleLabel1
			// 
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Form;
			this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.ValueNormal;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.RawFormat;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.WordWrap = false;
			// 
			// PDANewScanScreenCloseButton
			// 
			resources.ApplyResources(this.PDANewScanScreenCloseButton, "PDANewScanScreenCloseButton");
			this.PDANewScanScreenCloseButton.BackColor = System.Drawing.Color.GreenYellow;
			this.PDANewScanScreenCloseButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
			this.PDANewScanScreenCloseButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
			this.PDANewScanScreenCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.PDANewScanScreenCloseButton.Exclusive = false;
			this.PDANewScanScreenCloseButton.ForeColor = System.Drawing.Color.Black;
			this.PDANewScanScreenCloseButton.HasError = false;
			this.PDANewScanScreenCloseButton.Name = "PDANewScanScreenCloseButton";
			this.PDANewScanScreenCloseButton.Offline = false;
			this.PDANewScanScreenCloseButton.ToolTip = "";
			this.PDANewScanScreenCloseButton.UseVisualStyleBackColor = false;
			// 
			// PDAReadEnergyButton
			// 
			resources.ApplyResources(this.PDAReadEnergyButton, "PDAReadEnergyButton");
			this.PDAReadEnergyButton.BackColor = System.Drawing.Color.GreenYellow;
			this.PDAReadEnergyButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
			this.PDAReadEnergyButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
			this.PDAReadEnergyButton.Exclusive = false;
			this.PDAReadEnergyButton.ForeColor = System.Drawing.Color.Black;
			this.PDAReadEnergyButton.HasError = false;
			this.PDAReadEnergyButton.Name = "PDAReadEnergyButton";
			this.PDAReadEnergyButton.Offline = false;
			this.PDAReadEnergyButton.ToolTip = "";
			this.PDAReadEnergyButton.UseVisualStyleBackColor = false;
			this.PDAReadEnergyButton.Click += new System.EventHandler(this.PDANewScanScreenStartScanButton_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.panel1.Controls.Add(this.helpButton);
			this.panel1.Controls.Add(this.exposureTimeUnits);
			this.panel1.Controls.Add(this.darkCurrent);
			this.panel1.Controls.Add(this.energyValueGroupBox);
			this.panel1.Controls.Add(this.contCheckBox);
			this.panel1.Controls.Add(this.statusLabel);
			this.panel1.Controls.Add(this.exposureTime);
			this.panel1.Controls.Add(this.exposureTimePrompt);
			this.panel1.Controls.Add(this.shutterPositionGroupBox);
			this.panel1.Controls.Add(this.PDANewScanScreenCloseButton);
			this.panel1.Controls.Add(this.PDAReadEnergyButton);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// exposureTimeUnits
			// 
			this.exposureTimeUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.exposureTimeUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.exposureTimeUnits.ConsoleFontStyle = ElveZa.FontStyleType.LabelNormal;
			this.exposureTimeUnits.DecimalPlaces = -1;
			this.exposureTimeUnits.Exclusive = false;
			resources.ApplyResources(this.exposureTimeUnits, "exposureTimeUnits");
			this.exposureTimeUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.exposureTimeUnits.Name = "exposureTimeUnits";
			this.exposureTimeUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.RawFormat;
			this.exposureTimeUnits.Offline = false;
			this.exposureTimeUnits.WordWrap = false;
			// 
			// darkCurrent
			// 
			this.darkCurrent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.darkCurrent.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.darkCurrent.ConsoleFontStyle = ElveZa.FontStyleType.LabelStandard;
			this.darkCurrent.Exclusive = false;
			resources.ApplyResources(this.darkCurrent, "darkCurrent");
			this.darkCurrent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.darkCurrent.HasError = false;
			this.darkCurrent.Name = "darkCurrent";
			this.darkCurrent.Offline = false;
			this.darkCurrent.ToolTip = "";
			this.darkCurrent.UseVisualStyleBackColor = false;
			// 
			// energyValueGroupBox
			// 
			this.energyValueGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.energyValueGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.energyValueGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.LabelStandard;
			this.energyValueGroupBox.Controls.Add(this.label3);
			this.energyValueGroupBox.Controls.Add(this.label1);
			this.energyValueGroupBox.Controls.Add(this.label2);
			this.energyValueGroupBox.Controls.Add(this.wavelengthLabel);
			this.energyValueGroupBox.Controls.Add(this.wavelenComboBox);
			this.energyValueGroupBox.Controls.Add(this.energyReadOutLabel);
			this.energyValueGroupBox.Exclusive = false;
			resources.ApplyResources(this.energyValueGroupBox, "energyValueGroupBox");
			this.energyValueGroupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.energyValueGroupBox.Name = "energyValueGroupBox";
			this.energyValueGroupBox.Offline = false;
			this.energyValueGroupBox.TabStop = false;
			this.energyValueGroupBox.ToolTip = "";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.label3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.label3.ConsoleFontStyle = ElveZa.FontStyleType.LabelStandard;
			this.label3.DecimalPlaces = -1;
			this.label3.Exclusive = false;
			resources.ApplyResources(this.label3, "label3");
			this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.label3.Name = "label3";
			this.label3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.RawFormat;
			this.label3.Offline = false;
			this.label3.WordWrap = false;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.label1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.label1.ConsoleFontStyle = ElveZa.FontStyleType.LabelStandard;
			this.label1.DecimalPlaces = -1;
			this.label1.Exclusive = false;
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.label1.Name = "label1";
			this.label1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.RawFormat;
			this.label1.Offline = false;
			this.label1.WordWrap = false;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.label2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.label2.ConsoleFontStyle = ElveZa.FontStyleType.LabelStandard;
			this.label2.DecimalPlaces = -1;
			this.label2.Exclusive = false;
			resources.ApplyResources(this.label2, "label2");
			this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.label2.Name = "label2";
			this.label2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.RawFormat;
			this.label2.Offline = false;
			this.label2.WordWrap = false;
			// 
			// wavelengthLabel
			// 
			this.wavelengthLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.wavelengthLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.wavelengthLabel.ConsoleFontStyle = ElveZa.FontStyleType.LabelStandard;
			this.wavelengthLabel.DecimalPlaces = -1;
			this.wavelengthLabel.Exclusive = false;
			resources.ApplyResources(this.wavelengthLabel, "wavelengthLabel");
			this.wavelengthLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.wavelengthLabel.Name = "wavelengthLabel";
			this.wavelengthLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.RawFormat;
			this.wavelengthLabel.Offline = false;
			this.wavelengthLabel.WordWrap = false;
			// 
			// wavelenComboBox
			// 
			this.wavelenComboBox.BackColor = System.Drawing.Color.White;
			this.wavelenComboBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Invalid;
			this.wavelenComboBox.ConsoleFontStyle = ElveZa.FontStyleType.TextBox;
			this.wavelenComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.wavelenComboBox.Exclusive = false;
			resources.ApplyResources(this.wavelenComboBox, "wavelenComboBox");
			this.wavelenComboBox.ForeColor = System.Drawing.Color.Navy;
			this.wavelenComboBox.HasError = false;
			this.wavelenComboBox.Images = null;
			this.wavelenComboBox.Name = "wavelenComboBox";
			this.wavelenComboBox.Offline = false;
			this.wavelenComboBox.ToolTip = "";
			this.wavelenComboBox.SelectedIndexChanged += new System.EventHandler(this.wavelenComboBox_SelectedIndexChanged);
			// 
			// energyReadOutLabel
			// 
			this.energyReadOutLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.energyReadOutLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.energyReadOutLabel.ConsoleFontStyle = ElveZa.FontStyleType.ValueReadonly;
			this.energyReadOutLabel.DecimalPlaces = 0;
			this.energyReadOutLabel.Exclusive = false;
			resources.ApplyResources(this.energyReadOutLabel, "energyReadOutLabel");
			this.energyReadOutLabel.ForeColor = System.Drawing.Color.Navy;
			this.energyReadOutLabel.Name = "energyReadOutLabel";
			this.energyReadOutLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.RawFormat;
			this.energyReadOutLabel.Offline = false;
			this.energyReadOutLabel.WordWrap = false;
			// 
			// contCheckBox
			// 
			this.contCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.contCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.contCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.LabelStandard;
			this.contCheckBox.Exclusive = false;
			resources.ApplyResources(this.contCheckBox, "contCheckBox");
			this.contCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.contCheckBox.HasError = false;
			this.contCheckBox.Name = "contCheckBox";
			this.contCheckBox.Offline = false;
			this.contCheckBox.ToolTip = "";
			this.contCheckBox.UseVisualStyleBackColor = false;
			// 
			// statusLabel
			// 
			resources.ApplyResources(this.statusLabel, "statusLabel");
			this.statusLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.statusLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.statusLabel.ConsoleFontStyle = ElveZa.FontStyleType.LabelStrong;
			this.statusLabel.DecimalPlaces = -1;
			this.statusLabel.Exclusive = false;
			this.statusLabel.ForeColor = System.Drawing.Color.Navy;
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.RawFormat;
			this.statusLabel.Offline = false;
			this.statusLabel.WordWrap = false;
			// 
			// exposureTime
			// 
			this.exposureTime.BackColor = System.Drawing.Color.White;
			this.exposureTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.exposureTime.ConsoleBackStyle = ElveZa.BackgroundStyleType.Invalid;
			this.exposureTime.ConsoleFontStyle = ElveZa.FontStyleType.TextBox;
			this.exposureTime.Exclusive = false;
			resources.ApplyResources(this.exposureTime, "exposureTime");
			this.exposureTime.ForeColor = System.Drawing.Color.Navy;
			this.exposureTime.HasError = false;
			this.exposureTime.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.None;
			this.exposureTime.InvariantText = "5.0";
			this.exposureTime.Name = "exposureTime";
			this.exposureTime.OffIsZero = false;
			this.exposureTime.Offline = false;
			this.exposureTime.ToolTip = "";
			this.exposureTime.ValidationElement = null;
			this.exposureTime.ValidationSchema = null;
			this.exposureTime.ValidationXPath = null;
			this.exposureTime.Value = 5F;
			this.exposureTime.Validating += new System.ComponentModel.CancelEventHandler(this.exposureTime_Validating);
			// 
			// exposureTimePrompt
			// 
			this.exposureTimePrompt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.exposureTimePrompt.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.exposureTimePrompt.ConsoleFontStyle = ElveZa.FontStyleType.LabelStandard;
			this.exposureTimePrompt.DecimalPlaces = -1;
			this.exposureTimePrompt.Exclusive = false;
			resources.ApplyResources(this.exposureTimePrompt, "exposureTimePrompt");
			this.exposureTimePrompt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.exposureTimePrompt.Name = "exposureTimePrompt";
			this.exposureTimePrompt.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.RawFormat;
			this.exposureTimePrompt.Offline = false;
			this.exposureTimePrompt.WordWrap = false;
			// 
			// shutterPositionGroupBox
			// 
			this.shutterPositionGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.shutterPositionGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
			this.shutterPositionGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.LabelStandard;
			this.shutterPositionGroupBox.Controls.Add(this.proteinRadio);
			this.shutterPositionGroupBox.Controls.Add(this.openRadio);
			this.shutterPositionGroupBox.Controls.Add(this.closedRadio);
			this.shutterPositionGroupBox.Controls.Add(this.erbiumRadio);
			this.shutterPositionGroupBox.Exclusive = false;
			resources.ApplyResources(this.shutterPositionGroupBox, "shutterPositionGroupBox");
			this.shutterPositionGroupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.shutterPositionGroupBox.Name = "shutterPositionGroupBox";
			this.shutterPositionGroupBox.Offline = false;
			this.shutterPositionGroupBox.TabStop = false;
			this.shutterPositionGroupBox.ToolTip = "";
			// 
			// proteinRadio
			// 
			resources.ApplyResources(this.proteinRadio, "proteinRadio");
			this.proteinRadio.Name = "proteinRadio";
			// 
			// openRadio
			// 
			this.openRadio.Checked = true;
			resources.ApplyResources(this.openRadio, "openRadio");
			this.openRadio.Name = "openRadio";
			this.openRadio.TabStop = true;
			// 
			// closedRadio
			// 
			resources.ApplyResources(this.closedRadio, "closedRadio");
			this.closedRadio.Name = "closedRadio";
			// 
			// erbiumRadio
			// 
			resources.ApplyResources(this.erbiumRadio, "erbiumRadio");
			this.erbiumRadio.Name = "erbiumRadio";
			// 
			// helpButton
			// 
			resources.ApplyResources(this.helpButton, "helpButton");
			this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
			this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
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
			// PDAReadEnergy
			// 
			this.AcceptButton = this.PDANewScanScreenCloseButton;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.CancelButton = this.PDANewScanScreenCloseButton;
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.resultsPanel);
			this.Name = "PDAReadEnergy";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Activated += new System.EventHandler(this.PDAReadEnergy_Activated);
			this.Deactivate += new System.EventHandler(this.PDAReadEnergy_Deactivate);
			this.Load += new System.EventHandler(this.PDANewScan_Load);
			this.resultsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xAxisGroupBox)).EndInit();
			this.xAxisGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.specCaptureGroupBox)).EndInit();
			this.specCaptureGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.captureNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.captureSpectrum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.saveCaptures)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PDANewScanScreenCloseButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PDAReadEnergyButton)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.exposureTimeUnits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.darkCurrent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.energyValueGroupBox)).EndInit();
			this.energyValueGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wavelengthLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wavelenComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.energyReadOutLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.exposureTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.exposureTimePrompt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shutterPositionGroupBox)).EndInit();
			this.shutterPositionGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
			this.ResumeLayout(false);

		}


		/// <summary>
		/// Detaches this form's handlers from the wavelength fetch thread; any exception during
		/// disposal is swallowed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (components != null)
					{
						components.Dispose();
					}
					if (realtimeAcquireWavelengths != null)
					{
						realtimeAcquireWavelengths.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayObtainWavelengthsEvent);
						realtimeAcquireWavelengths.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_ObtainWavelengthsEvent);
					}
				}
				base.Dispose(disposing);
			}
			catch (Exception)
			{
			}
		}
		#endregion

		#region Private methods
		
		protected void ClearResults()
		{
				pdaReadEnergyScanPlot.ClearData(SCANGROB);
		}
		
		#endregion
		
		#region Private methods -WAVELENGTHS realtime access 
		/// <summary>
		/// The Read button is enabled only by the display handler, and only after the wavelength
		/// list has arrived.
		/// </summary>
		private void ObtainWavelengths()
		{
			UpdateStatusLabel(Resources.GetString("AcquiringWavelengths"));		
			realtimeAcquireWavelengths = new RealtimeThread(this);
			realtimeAcquireWavelengths.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayObtainWavelengthsEvent);
			realtimeAcquireWavelengths.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_ObtainWavelengthsEvent);
			realtimeAcquireWavelengths.OneShotUpdate();
		}
		
		private void realtimeThread_ObtainWavelengthsEvent(out object statusObject)
		{
			try
			{
				// Locking the remote object keeps this fetch and the energy reads from calling the
				// device at the same time.
				lock (iRemotePDA)
				{
					// A failed wavelength fetch is logged and leaves wavelengths null, so Read
					// stays disabled.
					iRemotePDA.GetFullWavelenList(out wavelengths); 
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}	
			// No status object is passed on; the display handler checks the wavelengths field
			// instead.
			statusObject = null;
		}
			
		
		/// <summary>
		/// A null wavelengths field means the fetch failed; the status then shows the error text
		/// and Read is not enabled.
		/// </summary>
		private void realtimeThread_DisplayObtainWavelengthsEvent(Object statusObject)
		{
			if (wavelengths == null)
			{
				UpdateStatusLabel(Resources.GetString("ERROR"));
				return;
			}
			PopulateWavelengthsCombo();
			UpdateStatusLabel(Resources.GetString("SPACE"));
			PDAReadEnergyButton.Enabled = true;			
		}
		
		private void PopulateWavelengthsCombo()
		{
			for (int i=0; i<wavelengths.Length; i++) wavelenComboBox.Items.Add(wavelengths[i].ToString());
			wavelenComboBox.SelectedIndex = 0;
		}

		#endregion

		#region Private methods -WRITE TO CONSOLE label 
		private void UpdateStatusLabel(string text)
		{
			statusLabel.Text = text;
		}
		#endregion

		#region Private methods -SHOW RESULTS
		/// <summary>
		/// Saves the help ID in force before this form took focus, then installs this form's ID;
		/// Deactivate restores the saved one.
		/// </summary>
		private void PDAReadEnergy_Activated(object sender, System.EventArgs e)
		{
			F1HelpFilter.GetHelpID(ref filename, ref parentHelpID);

			F1HelpFilter.SetHelpID(identityInfo, this, @"HelpID_ReadEnergy");
		}

		private void PDAReadEnergy_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(filename, parentHelpID);
		}
		/// <summary>
		/// Formats up to four peaks from the result XML: NumberOfPeaks 2 yields Peak 1 and Peak 2
		/// lines, while a count above 4 still lists only four. A missing element throws here, and
		/// XmlToText catches it.
		/// </summary>
		private static string XmlResults(string xmlIn)
		{
			StringBuilder sbResults = new StringBuilder();

			// Set up XML document and node list
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xmlIn);
			XmlNode docNode = doc.DocumentElement;

			// Extract required info from XML
			int numberOfPeaks = Convert.ToInt32(docNode["NumberOfPeaks"].InnerText);
			
			if (numberOfPeaks > 0)
			{
				sbResults.AppendFormat(Resources.GetString("PDANewScan_Peak")
					,1);		

				sbResults.AppendFormat(Resources.GetString("PDANewScan_Wavelength")
					,docNode["Peak1Wavelen"].InnerText
					,docNode["Peak1Absorb"].InnerText);
			}
			if (numberOfPeaks > 1)
			{
				sbResults.AppendFormat(Resources.GetString("PDANewScan_Peak"),2);		

				sbResults.AppendFormat(Resources.GetString("PDANewScan_Wavelength")
					,docNode["Peak2Wavelen"].InnerText
					,docNode["Peak2Absorb"].InnerText);
			}
			if (numberOfPeaks > 2)
			{
				sbResults.AppendFormat(Resources.GetString("PDANewScan_Peak"),3);		

				sbResults.AppendFormat(Resources.GetString("PDANewScan_Wavelength")
					,docNode["Peak3Wavelen"].InnerText
					,docNode["Peak3Absorb"].InnerText);
			}
			if (numberOfPeaks > 3)
			{
				sbResults.AppendFormat(Resources.GetString("PDANewScan_Peak")
					,4);		

				sbResults.AppendFormat(Resources.GetString("PDANewScan_Wavelength")
					,docNode["Peak4Wavelen"].InnerText
					,docNode["Peak4Absorb"].InnerText);
			}
			return sbResults.ToString();
		}
		/// <summary>
		/// On any parse or format failure the input XML is logged and returned unchanged.
		/// </summary>
		public static string XmlToText(string xmlIn)
		{
			string xmlOut;

			try
			{
				StringBuilder sbResults = new StringBuilder();
				sbResults.Append(Resources.GetString("PDANewScan_Title"));
				sbResults.Append(XmlResults(xmlIn));

				xmlOut = sbResults.ToString();
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);			
				xmlOut = xmlIn;
			}

			return xmlOut;
		}
		#endregion

		#region Private methods - SCAN RELATED
		private void PDANewScan_Load(object sender, System.EventArgs e)
		{
			runStartTime = System.DateTime.Now;
			ObtainWavelengths();
		}
		/// <summary>
		/// The button doubles as Read and Stop, and its current role is found by comparing its text
		/// with the localized STOP string.
		/// </summary>
		private void PDANewScanScreenStartScanButton_Click(object sender, System.EventArgs e)
		{

			if (PDAReadEnergyButton.Text == Resources.GetString("STOP"))
			{
				if (readEnergyRealtime != null)
				{
					// Stopping turns off polling on the existing thread; a new RealtimeThread is
					// created on the next Read.
					readEnergyRealtime.EnableUpdates = false;
		        }
				PDAReadEnergyButton.Text = Resources.GetString("READ");
				UpdateStatusLabel(Resources.GetString("SPACE"));
				PDANewScanScreenCloseButton.Enabled = true;
				saveCaptures.Enabled = true;
				exposureTime.Enabled = true;
				contCheckBox.Enabled = true;
				darkCurrent.Enabled = true;
			}
			else
			{
				// The Validating handler has already rewritten this text in invariant format, so
				// invariant parsing matches it.
				currentExposureTime = Convert.ToSingle(exposureTime.Text, NumberFormatInfo.InvariantInfo);
				// Read stays disabled until the display handler has shown the first result.
				PDAReadEnergyButton.Enabled = false;
				UpdateStatusLabel(Resources.GetString("PDAReadEnergy_ReadingEnergy"));

				readEnergyRealtime = new RealtimeThread(this);
				readEnergyRealtime.PollingIntervalMs = 10;
				readEnergyRealtime.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayReadEnergyEvent);
				readEnergyRealtime.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_ReadEnergyEvent);
				darkCurrentTaken = false;
				subtractDarkCurrent = darkCurrent.Checked;

				// Continuous mode locks out Close, Save and the option checkboxes and turns the
				// button into Stop. It then polls every 10 ms until Stop.
				if (contCheckBox.Checked)
				{
					contCheckBox.Enabled = false;
					darkCurrent.Enabled = false;
					PDAReadEnergyButton.Text =  Resources.GetString("STOP");
					//Close panel
					PDANewScanScreenCloseButton.Enabled = false;
					saveCaptures.Enabled = false;
					currentMode = ReadMode.Continuous;
					readEnergyRealtime.EnableUpdates = true;
				}
				else
				{
					currentMode = ReadMode.OneShot;
					readEnergyRealtime.OneShotUpdate();
				}
			}
		}
	    private void realtimeThread_ReadEnergyEvent(out object statusObject)
		{
			float[] energy=null;	
			SpectralType currentSpectraltype = SpectralType.Energy;

			lock (iRemotePDA)
			{
				// subtract dark current, if required
				if (subtractDarkCurrent && !darkCurrentTaken)
				{
					PDAGlobals.Compat(iRemotePDA.Name).SetShutterPosition(
						ServerLibEnum.PDAShutterPosition.PDABlocked);
					Thread.Sleep(500);
					PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out darkCurrentData,
						currentExposureTime,
						ServerLibEnum.PDAShutterPosition.PDABlocked);
					darkCurrentTaken = true;
				}

				// The checked shutter radio picks the shutter position; only erbium tags the
				// spectrum as ErbiumEnergy.
				if (openRadio.Checked)
				{
					currentSpectraltype = SpectralType.Energy;
					PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out energy,
						currentExposureTime,
						ServerLibEnum.PDAShutterPosition.PDAOpen);
				}
				else if (closedRadio.Checked)
				{
					currentSpectraltype = SpectralType.Energy;
					PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out energy,
						currentExposureTime,
						ServerLibEnum.PDAShutterPosition.PDABlocked);
				}
				else if (erbiumRadio.Checked)
				{
					currentSpectraltype = SpectralType.ErbiumEnergy;
					PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out energy,
						currentExposureTime,
						ServerLibEnum.PDAShutterPosition.PDAErbium);
				}
				else if (proteinRadio.Checked)
				{
					currentSpectraltype = SpectralType.Energy;
					PDAGlobals.Compat(iRemotePDA.Name).ReadEnergy(out energy,
						currentExposureTime,
						ServerLibEnum.PDAShutterPosition.PDAProtein);
				}
			}

			// subtract dark current, if required
			if (subtractDarkCurrent)
			{
				// Subtracts point by point only when both arrays have the same length, e.g. 1200
				// minus a dark value of 150 gives 1050; otherwise the raw energy is kept.
				if (energy.Length == darkCurrentData.Length)
				{
					for (int i = 0; i < energy.Length; i++) energy[i] -= darkCurrentData[i];
				}
			}
			// Save current data
			lock (dataLock)
			{
				// A new object each read leaves spectra already in the capture queue unchanged.
				currentData = new PDASpectrumData(currentSpectraltype,energy,wavelengths,currentExposureTime,DateTime.Now);
			}
			statusObject = null;
		}

		private void realtimeThread_DisplayReadEnergyEvent(Object statusObject)
		{
			pdaReadEnergyScanPlot.InitializePlot();

			float[] xAxis;
			float firstPixel;
			float lastPixel;
			string xAxisLabel;

			PDASpectrumData data;
			lock (dataLock)
			{
				// Works on a copy so the fetch handler can replace currentData while this one
				// plots.
				data = new PDASpectrumData(currentData);
			}

			if(radioPlotAxisWavelength.Checked) 
			{
				xAxis = data.Wavelengths; 
				xAxisLabel = Resources.GetString("PlotWavelengthLabel");
			}
			else 
			{
				xAxis = data.Pixels; 
				xAxisLabel = Resources.GetString("PlotPixelLabel");
			}

			pdaReadEnergyScanPlot.XAxisLabel = xAxisLabel;
			// Pads the x range by 10 units each side, e.g. pixels 0 to 511 plot from -10 to 521.
			firstPixel = xAxis[0]-10;
			lastPixel =  xAxis[xAxis.Length-1]+10;
			pdaReadEnergyScanPlot.AddGrob(ENERGYGROB, Resources.GetString("ENERGY"),
				Resources.GetString("Energy(counts)"), firstPixel, lastPixel);

						
			pdaReadEnergyScanPlot.AppendPlotdata(ENERGYGROB, xAxis, data.SpectrumData);

			// Shows the energy at the dropdown's index, rounded to a whole count.
			energyReadOutLabel.Text = data.SpectrumData[wavelenComboBox.SelectedIndex].ToString("0");


			// A single read ends here, so the status is cleared and exposure entry reopened; a
			// continuous run keeps them until Stop.
			if (currentMode != ReadMode.Continuous)
			{
				UpdateStatusLabel(Resources.GetString("SPACE"));
				exposureTime.Enabled = true;
			}
			// After each continuous update the button is enabled again in its Stop role.
			PDAReadEnergyButton.Enabled = true;
			captureSpectrum.Enabled = true;
		}

		private void captureSpectrum_Click(object sender, System.EventArgs e)
		{
			lock (dataLock)
			{
				if (currentData != null)
				{
					// Have we captured this data already?
					if (lastCaptured == null || currentData.TimeStamp != lastCaptured.TimeStamp)
					{
						captureQueue.Enqueue(currentData);
						lastCaptured = new PDASpectrumData(currentData);
						captureNumber.Text = captureQueue.Count.ToString();
						if (captureQueue.Count > 0) saveEnabled = true;
						else saveEnabled = false;
						// Save is offered only when no continuous run is active; Stop re-enables
						// it.
						if (PDAReadEnergyButton.Text != Resources.GetString("STOP")) saveCaptures.Enabled = saveEnabled;
					}
				}
			}
		}

		private void saveCaptures_Click(object sender, System.EventArgs e)
		{
			lock (dataLock)
			{
				if (captureQueue.Count < 1) AcquityMessageBox.Show(Resources.GetString("PDA_NoSpectrumAvailable"), Resources.GetString("ERROR"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error);
				else
				{
					// Setup file saving dialog box
					SaveFileDialog fileSelection = new SaveFileDialog();
					fileSelection.Filter = Resources.GetString("TEXTFILE_FILTER");
					fileSelection.FilterIndex = 1;
					// Cancelling the dialog returns early, so queued captures are kept.
					if (fileSelection.ShowDialog() == DialogResult.OK)
					{
						PDASpectrumData[] pdaSpectrumData = new PDASpectrumData[captureQueue.Count];

						// Get queue of captured data
						int numSpectra = captureQueue.Count;
						int pIndex = 0;
						// Dequeuing empties the queue into the array, oldest capture first.
						while (captureQueue.Count > 0)
						{
							PDASpectrumData spectrumData = (PDASpectrumData)captureQueue.Dequeue();
							pdaSpectrumData[pIndex++] = spectrumData;
						}

						// Dump data to file
						StreamWriter s = new StreamWriter(fileSelection.FileName, false);
						string stringToWrite;
						stringToWrite = Resources.GetString("PixelWavelength");
						s.WriteLine(stringToWrite);
						stringToWrite = Resources.GetString("Time");
						for (int i = 0; i < numSpectra; i++)
						{
							// Ticks are 100 ns, so 25,000,000 ticks after runStartTime is written
							// as 2.500 seconds.
							double timeInSec = (pdaSpectrumData[i].TimeStamp.Ticks - runStartTime.Ticks)/10000000.0;
							stringToWrite += timeInSec.ToString("0.000") + Resources.GetString("COMMA");
						}
						s.WriteLine(stringToWrite);

						stringToWrite = Resources.GetString("PDAReadEnergy_SpectrumType");
						for (int i = 0; i < numSpectra; i++)
						{
							stringToWrite += pdaSpectrumData[i].SpectralTypeString() + Resources.GetString("COMMA");
						}
						s.WriteLine(stringToWrite);

						stringToWrite = Resources.GetString("PDAReadEnergy_ExposureTimes");
						for (int i = 0; i < numSpectra; i++)
						{
							stringToWrite += pdaSpectrumData[i].ExposureTime.ToString("0.000") + Resources.GetString("COMMA");
						}
						s.WriteLine(stringToWrite);

						// One row per point, holding a leading comma, the pixel index, the
						// wavelength with eight decimals, then each capture's value. Pixels and
						// wavelengths come from the first capture only.
						for (int i = 0; i < pdaSpectrumData[0].SpectrumData.Length; i++)
						{
							stringToWrite = Resources.GetString("COMMA")+Convert.ToInt32(pdaSpectrumData[0].Pixels[i])+Resources.GetString("COMMA")+pdaSpectrumData[0].Wavelengths[i].ToString("0.00000000")+Resources.GetString("COMMA");
							for (int j = 0; j < numSpectra; j++)
							{
								stringToWrite += pdaSpectrumData[j].SpectrumData[i] + Resources.GetString("COMMA");
							}
							s.WriteLine(stringToWrite);
		}

						s.WriteLine();
						// The newest capture's ToString output is appended after a blank line.
						s.WriteLine(pdaSpectrumData[numSpectra - 1]);

						s.Flush();
						s.Close();
					}
					else return;
				}
			}

			// Clear start time
			runStartTime = DateTime.Now;

			// Clear queue
			currentData = null;
			captureQueue.Clear();
			lastCaptured = null;
			captureNumber.Text = captureQueue.Count.ToString();
			saveCaptures.Enabled = false;
		}

		private void wavelenComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (currentData != null)
			{
				PDASpectrumData data;
				lock (dataLock)
				{
					data = new PDASpectrumData(currentData);
				}
				// Re-reads the readout from a copy of the latest spectrum at the newly selected
				// index, without a new device read.
				energyReadOutLabel.Text = data.SpectrumData[wavelenComboBox.SelectedIndex].ToString("0");
			}
		}

		#endregion
		#region Private methods -Windows Form stuff
		private void helpButton_Click(object sender, System.EventArgs e)
		{
			F1HelpFilter.ShowContextHelp();
		}
		#endregion

		#region input validation
		private void exposureTime_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			bool inputRefused = false;
			float val = 0;
			float minExpTime;

			// The lower limit depends on detector type, while the upper limit is fixed at 1000.
			switch (PDAGlobals.Compat(iRemotePDA.Name).DetectorType)
			{
				case ServerLibEnum.PDADetType.Continuum:
				case ServerLibEnum.PDADetType.Magellan:
					minExpTime = PDAConstants.MIN_EXPOSURE_TIME_SELECTIVE_ACCESS;
					break;
				case ServerLibEnum.PDADetType.Aurora:
					minExpTime = PDAConstants.MIN_EXPOSURE_TIME_CONVENTIONAL_READ_ALL;
					break;
				default:
					minExpTime = PDAConstants.MIN_EXPOSURE_TIME_CONVENTIONAL_READ_ALL;
					break;
			}

			// convert to float
			try
			{
				val = Convert.ToSingle(exposureTime.Text, NumberFormatInfo.InvariantInfo);
			}
			catch
			{
				inputRefused = true;
			}

			if (!inputRefused)
			{
				//limit to valid range, refuse input if outside
				float tVal = Convert.ToSingle(Math.Round(Convert.ToDouble(val,NumberFormatInfo.InvariantInfo),1));

                if (tVal < minExpTime || tVal > 1000)
				{
					string contents = String.Format(Resources.GetString("PDANoiseDrift_FilterTimeOutOfRange"), minExpTime, 1000f);
                    AcquityMessageBox.Show(1, contents,
                        Resources.GetString("ERROR"),
                        MessageBoxButtons.OK,
                        AcquityMessageBox.MessageType.Error);

					inputRefused = true;
				}
				// The rounded value replaces the text even when it is out of range; unparseable
				// text is left as typed.
				exposureTime.Text = tVal.ToString(NumberFormatInfo.InvariantInfo);
			}

			// Cancelling the validation keeps focus in the exposure field until the value is
			// accepted.
			e.Cancel = inputRefused;
		}
		#endregion
	}
}
