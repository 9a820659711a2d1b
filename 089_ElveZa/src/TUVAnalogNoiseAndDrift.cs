/*
 * A dialog lets the operator pick one of two detector tests, runs it on the remote TUV interface
 * and shows the drift and segment peak noise results. Its protected overrides give the base dialog
 * the test-specific steps: starting, status polling, aborting, fetching results and displaying
 * them. The dropdown's selected index picks both the test that Start runs and the result getter
 * that GetResults calls. Start records testName and DisplayResults records xmlResult, and the
 * print button reads both. The Activated and Deactivate handlers swap the F1 help ID in and back
 * out through three saved fields.
 */
using ElveZa.Remote;
using INSTRUMENTIFCLib;
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using Talrelor.Controls;

namespace ElveZa
{
	/// <summary>
	/// Summary description for TUVAnalogNoiseAndDrift.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
    public class TUVAnalogNoiseAndDrift : DiagDialogBaseClass
	{
		private IdentityInfo identityInfo = Identity.Info();

		/// <summary>
		/// These resource strings serve as the base FunctionName and log name, and as the print
		/// title in testName.
		/// </summary>
		private string NOISETEST = Resources.GetString("TUVAnalogNoiseAndDrift_NoiseTest");
		private string DRIFTTEST = Resources.GetString("TUVAnalogNoiseAndDrift_DriftTest");

		// exposed plugin DOM instance
		private IRemoteTUV iRemoteTUV = null;
		/// <summary>
		/// These three fields hold the help ID that was current before activation, so Deactivate
		/// can put it back.
		/// </summary>
		private string filename = null;
		private string keyword;
		private string chmfilename;
		private string testName;
		/// <summary>
		/// Holds the outer XML of the last displayed results, which the print button formats; it
		/// stays null until DisplayResults runs.
		/// </summary>
		private string xmlResult;

		private ConsoleButton startStopButton;
		private ConsoleButton closeButton;
		private ConsoleLabel functionState;
		private Talrelor.Controls.CounterControl runtimeCounter;
		private System.Windows.Forms.Panel resultsPanel;
		private ConsoleLabel consoleLabel2;
		private ConsoleLabel consoleLabel4;
		private ConsoleLabel totalDrift;
		private ConsoleLabel consoleLabel5;
		private ConsoleLabel consoleLabel44;
		private ConsoleLabel segmentPeakNoise;
		private ConsoleLabel consoleLabel45;
		private ConsoleLabel consoleLabel3;
		private ConsolePanel parmsPanel;
		private ConsoleLabel label10;
		private ConsoleDropdown testSelectInput;
		private ConsoleLabel consoleLabel1;
		private ConsoleButton printButton;
		private ConsoleButton resultsButton;
		private ConsoleButton helpButton;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// This constructor only builds the layout and has no remote, so any override that uses
		/// iRemoteTUV would throw on this instance.
		/// </summary>
		public TUVAnalogNoiseAndDrift()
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
		
		public TUVAnalogNoiseAndDrift(IRemoteTUV iRemote) : base(true)
		{			
			// If any step throws, including a null remote at TuvName, setup stops there and the
			// exception is swallowed without logging.
			try
			{
				//
				// Required for Windows Form Designer support
				//
				// The remote is kept before the layout is built: the base class's status thread
				// polls GetStatusAndData as soon as the dialog has a handle.
				this.iRemoteTUV = iRemote;
				InitializeComponent();

				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.ScreenLabel);

				// here we have to set ourselves up
				ConsoleStyles.ChangeBackground(resultsPanel, BackgroundStyleType.Panel);
				// These assignments hand the layout's controls to base-class properties so the
				// shared diagnostic logic can drive them.
				StartStopButton = startStopButton;
				CloseButton = closeButton;
				FunctionStateLabel = functionState;
				RuntimeCounter = runtimeCounter;
				BottomControl = resultsPanel;
				// hook up the results button on the bottom
				ResultsButton = resultsButton;

				InstrIdentifier = this.iRemoteTUV.TuvName;
				FunctionName = NOISETEST;
				FunctionNameToLog = NOISETEST;
				// Moving the index from -1 to 0 raises SelectedIndexChanged, which sets the
				// noise-test names again.
				testSelectInput.SelectedIndex = 0;

			}
			catch (Exception)
			{
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TUVAnalogNoiseAndDrift));
            this.testSelectInput = new ElveZa.ConsoleDropdown();
            this.startStopButton = new ElveZa.ConsoleButton();
            this.closeButton = new ElveZa.ConsoleButton();
            this.functionState = new ElveZa.ConsoleLabel();
            this.runtimeCounter = new Talrelor.Controls.CounterControl();
            this.resultsPanel = new System.Windows.Forms.Panel();
            this.consoleLabel2 = new ElveZa.ConsoleLabel();
            this.printButton = new ElveZa.ConsoleButton();
            this.consoleLabel5 = new ElveZa.ConsoleLabel();
            this.consoleLabel44 = new ElveZa.ConsoleLabel();
            this.consoleLabel45 = new ElveZa.ConsoleLabel();
            this.totalDrift = new ElveZa.ConsoleLabel();
            this.segmentPeakNoise = new ElveZa.ConsoleLabel();
            this.consoleLabel4 = new ElveZa.ConsoleLabel();
            this.parmsPanel = new ElveZa.ConsolePanel();
            this.consoleLabel1 = new ElveZa.ConsoleLabel();
            this.label10 = new ElveZa.ConsoleLabel();
            this.consoleLabel3 = new ElveZa.ConsoleLabel();
            this.resultsButton = new ElveZa.ConsoleButton();
            this.helpButton = new ElveZa.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.testSelectInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).BeginInit();
            this.resultsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel44)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel45)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalDrift)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentPeakNoise)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parmsPanel)).BeginInit();
            this.parmsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // testSelectInput
            // 
            this.testSelectInput.BackColor = System.Drawing.Color.White;
            this.testSelectInput.ConsoleBackStyle = ElveZa.BackgroundStyleType.ReadOnlyExclusive;
            this.testSelectInput.ConsoleFontStyle = ElveZa.FontStyleType.FontReadOnlyExclusive;
            this.testSelectInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.testSelectInput.Exclusive = false;
            resources.ApplyResources(this.testSelectInput, "testSelectInput");
            this.testSelectInput.ForeColor = System.Drawing.Color.Navy;
            this.testSelectInput.HasError = false;
            this.testSelectInput.Images = null;
            this.testSelectInput.Items.AddRange(new object[] {
            resources.GetString("testSelectInput.Items"),
            resources.GetString("testSelectInput.Items1")});
            this.testSelectInput.Name = "testSelectInput";
            this.testSelectInput.Offline = false;
            this.testSelectInput.ToolTip = "";
            this.testSelectInput.SelectedIndexChanged += new System.EventHandler(this.testSelectInput_SelectedIndexChanged);
            this.testSelectInput.SelectionChangeCommitted += new System.EventHandler(this.testSelectInput_SelectionChangeCommitted);
            // 
            // startStopButton
            // 
            this.startStopButton.BackColor = System.Drawing.Color.GreenYellow;
            this.startStopButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonScreen;
            this.startStopButton.ConsoleFontStyle = ElveZa.FontStyleType.FontButton1;
            this.startStopButton.Exclusive = false;
            resources.ApplyResources(this.startStopButton, "startStopButton");
            this.startStopButton.ForeColor = System.Drawing.Color.Black;
            this.startStopButton.HasError = false;
            this.startStopButton.Name = "startStopButton";
            this.startStopButton.Offline = false;
            this.startStopButton.ToolTip = "";
            this.startStopButton.UseVisualStyleBackColor = false;
            this.startStopButton.Click += new System.EventHandler(this.startStopButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
            this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonScreen;
            this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.FontButton1;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Exclusive = false;
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.ForeColor = System.Drawing.Color.Black;
            this.closeButton.HasError = false;
            this.closeButton.Name = "closeButton";
            this.closeButton.Offline = false;
            this.closeButton.ToolTip = "";
            this.closeButton.UseVisualStyleBackColor = false;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // functionState
            // 
            this.functionState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.functionState.ConsoleBackStyle = ElveZa.BackgroundStyleType.ScreenLabel;
            this.functionState.ConsoleFontStyle = ElveZa.FontStyleType.FontTitle2b;
            this.functionState.DecimalPlaces = -1;
            this.functionState.Exclusive = false;
            resources.ApplyResources(this.functionState, "functionState");
            this.functionState.ForeColor = System.Drawing.Color.Navy;
            this.functionState.Name = "functionState";
            this.functionState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Plain;
            this.functionState.Offline = false;
            this.functionState.WordWrap = false;
            // 
            // runtimeCounter
            // 
            this.runtimeCounter.AboveSetPointFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.AboveWarningPointFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.runtimeCounter.BackFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.runtimeCounter.BelowSetFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.ConsoleBackStyle = ElveZa.BackgroundStyleType.ScreenLabel;
            this.runtimeCounter.ConsoleFontStyle = ElveZa.FontStyleType.FontNormal5a;
            this.runtimeCounter.CounterHeight = 20;
            this.runtimeCounter.CounterY = 1;
            this.runtimeCounter.DecimalPlaces = 1;
            this.runtimeCounter.EnableThumbDragging = true;
            this.runtimeCounter.EnableWarningPoint = false;
            this.runtimeCounter.Exclusive = false;
            resources.ApplyResources(this.runtimeCounter, "runtimeCounter");
            this.runtimeCounter.ForeColor = System.Drawing.Color.Navy;
            this.runtimeCounter.IsWaste = false;
            this.runtimeCounter.Maximum = 60;
            this.runtimeCounter.Minimum = 0;
            this.runtimeCounter.Name = "runtimeCounter";
            this.runtimeCounter.Offline = false;
            this.runtimeCounter.SetPoint = 60;
            this.runtimeCounter.SetWarningPointColor = System.Drawing.Color.Green;
            this.runtimeCounter.ShowExtents = true;
            this.runtimeCounter.ShowMaximum = true;
            this.runtimeCounter.ShowMinimum = true;
            this.runtimeCounter.ShowSetPointLine = true;
            this.runtimeCounter.ShowTickMarks = false;
            this.runtimeCounter.ShowWarningPointLine = false;
            this.runtimeCounter.Unbounded = false;
            this.runtimeCounter.Value = 0;
            this.runtimeCounter.WarningPoint = 60;
            // 
            // resultsPanel
            // 
            this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsPanel.Controls.Add(this.consoleLabel2);
            this.resultsPanel.Controls.Add(this.printButton);
            this.resultsPanel.Controls.Add(this.consoleLabel5);
            this.resultsPanel.Controls.Add(this.consoleLabel44);
            this.resultsPanel.Controls.Add(this.consoleLabel45);
            this.resultsPanel.Controls.Add(this.totalDrift);
            this.resultsPanel.Controls.Add(this.segmentPeakNoise);
            this.resultsPanel.Controls.Add(this.consoleLabel4);
            resources.ApplyResources(this.resultsPanel, "resultsPanel");
            this.resultsPanel.ForeColor = System.Drawing.Color.Red;
            this.resultsPanel.Name = "resultsPanel";
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.FontNormal2;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Plain;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.WordWrap = false;
            // 
            // printButton
            // 
            this.printButton.BackColor = System.Drawing.Color.GreenYellow;
            this.printButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonScreen;
            this.printButton.ConsoleFontStyle = ElveZa.FontStyleType.FontButton1;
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
            // consoleLabel5
            // 
            this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel5.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.consoleLabel5.ConsoleFontStyle = ElveZa.FontStyleType.FontNormal3;
            this.consoleLabel5.DecimalPlaces = -1;
            this.consoleLabel5.Exclusive = false;
            resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
            this.consoleLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel5.Name = "consoleLabel5";
            this.consoleLabel5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Plain;
            this.consoleLabel5.Offline = false;
            this.consoleLabel5.WordWrap = false;
            // 
            // consoleLabel44
            // 
            this.consoleLabel44.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel44.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.consoleLabel44.ConsoleFontStyle = ElveZa.FontStyleType.FontNormal4;
            this.consoleLabel44.DecimalPlaces = -1;
            this.consoleLabel44.Exclusive = false;
            resources.ApplyResources(this.consoleLabel44, "consoleLabel44");
            this.consoleLabel44.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel44.Name = "consoleLabel44";
            this.consoleLabel44.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Plain;
            this.consoleLabel44.Offline = false;
            this.consoleLabel44.WordWrap = false;
            // 
            // consoleLabel45
            // 
            this.consoleLabel45.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel45.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.consoleLabel45.ConsoleFontStyle = ElveZa.FontStyleType.FontNormal3;
            this.consoleLabel45.DecimalPlaces = -1;
            this.consoleLabel45.Exclusive = false;
            resources.ApplyResources(this.consoleLabel45, "consoleLabel45");
            this.consoleLabel45.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel45.Name = "consoleLabel45";
            this.consoleLabel45.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Plain;
            this.consoleLabel45.Offline = false;
            this.consoleLabel45.WordWrap = false;
            // 
            // totalDrift
            // 
            this.totalDrift.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.totalDrift.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.totalDrift.ConsoleFontStyle = ElveZa.FontStyleType.FontLarge1;
            this.totalDrift.DecimalPlaces = -1;
            this.totalDrift.Exclusive = false;
            resources.ApplyResources(this.totalDrift, "totalDrift");
            this.totalDrift.ForeColor = System.Drawing.Color.Navy;
            this.totalDrift.Name = "totalDrift";
            this.totalDrift.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Plain;
            this.totalDrift.Offline = false;
            this.totalDrift.WordWrap = false;
            // 
            // segmentPeakNoise
            // 
            this.segmentPeakNoise.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.segmentPeakNoise.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.segmentPeakNoise.ConsoleFontStyle = ElveZa.FontStyleType.FontLarge1;
            this.segmentPeakNoise.DecimalPlaces = -1;
            this.segmentPeakNoise.Exclusive = false;
            resources.ApplyResources(this.segmentPeakNoise, "segmentPeakNoise");
            this.segmentPeakNoise.ForeColor = System.Drawing.Color.Navy;
            this.segmentPeakNoise.Name = "segmentPeakNoise";
            this.segmentPeakNoise.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Plain;
            this.segmentPeakNoise.Offline = false;
            this.segmentPeakNoise.WordWrap = false;
            // 
            // consoleLabel4
            // 
            this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.FontNormal4;
            this.consoleLabel4.DecimalPlaces = -1;
            this.consoleLabel4.Exclusive = false;
            resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
            this.consoleLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel4.Name = "consoleLabel4";
            this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Plain;
            this.consoleLabel4.Offline = false;
            this.consoleLabel4.WordWrap = false;
            // 
            // parmsPanel
            // 
            this.parmsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.parmsPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.parmsPanel.ConsoleFontStyle = ElveZa.FontStyleType.FontNormal1;
            this.parmsPanel.Controls.Add(this.consoleLabel1);
            this.parmsPanel.Controls.Add(this.label10);
            this.parmsPanel.Controls.Add(this.testSelectInput);
            this.parmsPanel.Exclusive = false;
            resources.ApplyResources(this.parmsPanel, "parmsPanel");
            this.parmsPanel.ForeColor = System.Drawing.Color.Red;
            this.parmsPanel.Name = "parmsPanel";
            this.parmsPanel.Offline = false;
            this.parmsPanel.RoundedCorners = true;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.FontNormal4;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Plain;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label10.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.label10.ConsoleFontStyle = ElveZa.FontStyleType.FontNormal2;
            this.label10.DecimalPlaces = -1;
            this.label10.Exclusive = false;
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label10.Name = "label10";
            this.label10.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Plain;
            this.label10.Offline = false;
            this.label10.WordWrap = false;
            // 
            // consoleLabel3
            // 
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.ScreenLabel;
            this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.FontNormal4;
            this.consoleLabel3.DecimalPlaces = -1;
            this.consoleLabel3.Exclusive = false;
            resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
            this.consoleLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel3.Name = "consoleLabel3";
            this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Plain;
            this.consoleLabel3.Offline = false;
            this.consoleLabel3.WordWrap = false;
            // 
            // resultsButton
            // 
            this.resultsButton.BackColor = System.Drawing.Color.GreenYellow;
            this.resultsButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonScreen;
            this.resultsButton.ConsoleFontStyle = ElveZa.FontStyleType.FontButton1;
            this.resultsButton.Exclusive = false;
            resources.ApplyResources(this.resultsButton, "resultsButton");
            this.resultsButton.ForeColor = System.Drawing.Color.Black;
            this.resultsButton.HasError = false;
            this.resultsButton.Name = "resultsButton";
            this.resultsButton.Offline = false;
            this.resultsButton.ToolTip = "";
            this.resultsButton.UseVisualStyleBackColor = false;
            // 
            // helpButton
            // 
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonScreen;
            this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.FontButton1;
            this.helpButton.Exclusive = false;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            this.helpButton.Visible = false;
            // 
            // TUVAnalogNoiseAndDrift
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.resultsButton);
            this.Controls.Add(this.functionState);
            this.Controls.Add(this.consoleLabel3);
            this.Controls.Add(this.parmsPanel);
            this.Controls.Add(this.resultsPanel);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.runtimeCounter);
            this.Controls.Add(this.startStopButton);
            this.Name = "TUVAnalogNoiseAndDrift";
            this.Activated += new System.EventHandler(this.TUVAnalogNoiseAndDrift_Activated);
            this.Deactivate += new System.EventHandler(this.TUVAnalogNoiseAndDrift_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.testSelectInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).EndInit();
            this.resultsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel44)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel45)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalDrift)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentPeakNoise)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parmsPanel)).EndInit();
            this.parmsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Start the test
		/// </summary>
		/// <returns></returns>
		protected override bool Start()
		{
			// Printing stays disabled until DisplayResults re-enables it, so the previous run's
			// xmlResult cannot be printed during a new run.
			printButton.Enabled = false;

			// Index 0 starts the noise test and index 1 the drift test; any other index, such as
			// -1 with nothing selected, returns false without touching the remote.
			switch (testSelectInput.SelectedIndex)
			{
				case 0:
					testName = NOISETEST;
					return iRemoteTUV.PerformNoiseTest();
				case 1:
					testName = DRIFTTEST;
					return iRemoteTUV.PerformDriftTest();
				default: 
					return false;
			}
		}

		/// <summary>
		/// Clear the visible results
		/// </summary>
		protected override void ClearResults()
		{
			totalDrift.Text = "";
			segmentPeakNoise.Text = "";
		}

		/// <summary>
		/// Return the current status via xml messages in a queue.
		/// </summary>
		/// <returns>Queue of xml messages</returns>
		protected override Queue GetStatusAndData()
		{
			// The queue always holds a single message, the remote's current status XML.
			Queue xmlMessageQueue = new Queue();
            xmlMessageQueue.Enqueue(this.iRemoteTUV.TuvStatusXml);
			return xmlMessageQueue;
		}

		/// <summary>
		/// Perform an abort on the instrument
		/// </summary>
		protected override void InstrumentAbort()
		{
            // An abort is carried out as a full TUV reset.
            iRemoteTUV.ResetTuv();
		}

		/// <summary>
		/// Display results specific to this diag 
		/// </summary>
		/// <param name="resultsRoot">Results</param>
		protected override void DisplayResults(XmlNode resultsRoot)
		{
			xmlResult = resultsRoot.OuterXml;
			// The results root must have Drift and SegPeakNoise children; if either is missing the
			// indexer yields null and the InnerText access throws.
			totalDrift.Text = resultsRoot["Drift"].InnerText;
			segmentPeakNoise.Text = resultsRoot["SegPeakNoise"].InnerText;

			printButton.Enabled = true;
		}

		/// <summary>
		/// Return the results
		/// </summary>
		/// <param name="resultsXml">Output - results</param>
		/// <param name="xmlResults">Output - has the test ran been ran with an XML results</param>
		protected override void GetResults(out string resultsXml, out bool xmlResults)
		{
			// The same index mapping as Start is used, so the results are read for the test that
			// was run, as long as the dropdown stays locked.
			switch (testSelectInput.SelectedIndex)
			{
				case 0:					
					iRemoteTUV.GetNoiseTestResults(out resultsXml); 
					break;
				case 1:					
					iRemoteTUV.GetDriftTestResults(out resultsXml); 
					break;
				default:
					resultsXml = "";
					break;
			}

			// This is reported as true on every path, even when resultsXml is empty.
			xmlResults = true;
		}

		/// <summary>
		/// callback (overridable) for when the diagnostic is started
		/// </summary>
		protected override void OnDiagStarted()
		{
			// Locking the selection keeps Start, GetResults and the function names on the same
			// test for the whole run.
			testSelectInput.Enabled = false;
		}

		/// <summary>
		/// callback (overridable) for when the diagnostic is stopped
		/// </summary>
		protected override void OnDiagStopped()
		{
			testSelectInput.Enabled = true;
					
		}

		/// <summary>
		/// show the results
		/// </summary>
		protected override void OnDiagResultsAvailable()
		{
			// Results are shown automatically only when bShowResults is false.
			if (!this.bShowResults) resultsButton_Click(this, new EventArgs());
		}

		/// <summary>
		/// Print Button
		/// </summary>
		private void printButton_Click(object sender, System.EventArgs e)
		{
            // If the XML cannot be parsed, XmlToText returns it unchanged, so the raw string is
            // printed instead.
            string strResult = XmlToText(this.xmlResult);
            Print(testName, strResult);
		}

		/// <summary>
		/// Close Button Click Event
		/// </summary>
		private void closeButton_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// StartStop Button Click Event
		/// </summary>
		private void startStopButton_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Select Test Dropdown Event
		/// </summary>

		private void testSelectInput_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only indices 0 and 1 change the names; any other index leaves the previous ones in
			// place.
			switch (testSelectInput.SelectedIndex) 
			{
				case 0:
					this.FunctionName = NOISETEST;
					this.FunctionNameToLog = NOISETEST;
					break;
				case 1:
					this.FunctionName = DRIFTTEST;
					this.FunctionNameToLog = DRIFTTEST;
					break;
			}
		}


		/// <summary>
		/// Select Test Dropdown Event
		/// </summary>
		private void testSelectInput_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
		}

        /// <summary>
        /// F1 help for this dialog when it is activated
        /// </summary>
        private void TUVAnalogNoiseAndDrift_Activated(object sender, System.EventArgs e)
        {
            // The current help ID must be read into the fields before SetDriverHelp replaces it,
            // or Deactivate would restore the dialog's own ID.
            F1HelpFilter.GetHelpID(ref filename, ref keyword, ref chmfilename);
            F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_NoiseAndDrift");
        }

        /// <summary>
        /// Handle the context-sensitive help button.
        /// </summary>
        private void helpButton_Click(object sender, System.EventArgs e)
        {
            // The layout hides this button, so this handler runs only if the button is made
            // visible elsewhere.
            F1HelpFilter.ShowContextHelp();
        }

        /// <summary>
        /// Restore the help ID property of the enclosing form to its previous
        /// state when the form is deactivated.
        /// </summary>
        private void TUVAnalogNoiseAndDrift_Deactivate(object sender, System.EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(filename, keyword, chmfilename);
        }

		/// <summary>
		/// Get the XML message and convert it to properly formatted text
		/// </summary>
		/// <param name="xmlIn">Input XML</param>
		/// <returns>Formatted text as a string</returns>
		public static string XmlToText(string xmlIn)
		{
			// The three resource strings are concatenated, with the drift and noise texts filling
			// the format slots. If anything fails, such as malformed XML or a missing element, the
			// exception is logged and the input comes back as is; for example, an input of "abc"
			// fails in LoadXml and "abc" is returned.
			try
			{
				XmlDocument xmlDoc = new XmlDocument(); 
				xmlDoc.LoadXml(xmlIn);
				XmlNode results = xmlDoc.DocumentElement;

				StringBuilder finalMessage =  new StringBuilder();
				finalMessage.Append(Resources.GetString("TUVDetectorNoiseAndDrift_ResultsTitle"));
				finalMessage.AppendFormat(Resources.GetString("TUVDetectorNoiseAndDrift_ResultsDrift"), results["Drift"].InnerText);
				finalMessage.AppendFormat(Resources.GetString("TUVDetectorNoiseAndDrift_ResultsNoise"), results["SegPeakNoise"].InnerText);
				return finalMessage.ToString();
			}
			catch(Exception e)
			{
				TraceLog.WriteException(e);
			}
			// We'll assume the passed in parameter was a string if the translation failed
			return xmlIn;
		}
	}
}
