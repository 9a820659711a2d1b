/*
 * Runs a needle seal readiness test on an autosampler from a diagnostic dialog that talks to the
 * instrument through IRemoteSM. The constructor hands its buttons, counter and results panel to
 * DiagDialogBaseClass, and the overrides supply that base class's hooks. Start launches the test,
 * GetStatusAndData polls autosampler status, GetResults fetches the results XML, and
 * DisplayResults fills the labels and keeps the XML for printing. XmlToText turns that XML into
 * localized print text. Activated and Deactivate swap the F1 help context in and out.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Samples;
using ElveZa.Remote;
using System.Xml;

namespace ElveZa
{
	/// <summary>
	/// Summary description for SMNeedleSealReadinessTest.
	/// </summary>
	[ComVisible(false)]
	public class SMNeedleSealReadinessTest : ElveZa.DiagDialogBaseClass
    {
		/// <summary>
		/// Localized yes/no strings that DisplayResults writes into testPassed; they stay null if
		/// the second constructor fails before loading them.
		/// </summary>
		private string YES;
		private string NO;
		private ConsoleButton startStopButton;
		private Talrelor.Controls.CounterControl runtimeCounter; 
		private ConsoleLabel label15;
		private ConsoleButton closeButton;
		private ConsolePanel resultsPanel;
		private ConsoleLabel consoleLabel2;
		protected ConsoleLabel pressureLabel;
		protected ConsoleLabel passedLabel;
		private ConsoleLabel functionState;
		protected ConsoleLabel flowUnits;
		protected ConsoleLabel flowLabel;
		protected ConsoleLabel testPassed;
		protected ConsoleLabel pressure;
		private ConsoleButton printButton;
		protected ConsoleLabel flow;
		protected ConsoleLabel pressureUnits;
		private ConsoleButton resultsButton;
		protected ConsoleLabel pressureDiffUnits;
		protected ConsoleLabel pressureDiffLabel;
		protected ConsoleLabel pressureDifference;
		/// <summary>
		/// Outer XML of the last displayed results; printButton_Click formats it, and it is null
		/// until DisplayResults has run.
		/// </summary>
		private string xmlResult;
		/// <summary>
		/// Together with keyword and chmfilename, holds the help context captured on activation so
		/// that deactivation can restore it.
		/// </summary>
		private string filename;
		private string keyword;
		private string chmfilename;
		private ConsoleLabel userInstructions;
		private ConsoleButton helpButton;
		private LocalizationFilter localizationFilter1;

		// Private designer variables declarations
		private System.ComponentModel.Container components = null;

		// class variable declarations
		private IRemoteSM iRemoteSM = null;

		/// <summary>
		/// Constructor for the driver
		/// </summary>
		public SMNeedleSealReadinessTest()
		{
			// Builds only the controls; iRemoteSM stays null, so any override that calls the
			// instrument would throw a NullReferenceException.
			try
			{
				InitializeComponent();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary> 
		/// Constructor for the driver
		/// </summary>
		public SMNeedleSealReadinessTest(IRemoteSM iRemote)
		{
			try
			{	
				InitializeComponent();
				this.runtimeCounter.Units = Resources.GetString("Units_Minutes");

				// Private constructor variables declarations
				iRemoteSM = iRemote;

				// Return pressure units 
				pressureUnits.Text = Globals.PressureUnits;

				// Initializes base class variables
				StartStopButton = startStopButton;
				CloseButton = closeButton;
				FunctionStateLabel = functionState;
				RuntimeCounter = runtimeCounter;
				BottomControl = resultsPanel;
				ResultsButton = resultsButton;
				// Dereferences iRemote, so a null argument or unreachable instrument throws here;
				// the failure is logged and the remaining setup still runs.
				try
				{
					InstrIdentifier = iRemoteSM.AutosamplerName;
				}
				catch (Exception ex)
				{
					TraceLog.WriteException(ex);
				}

				// These lookups run after the inner try, so an unreachable instrument still leaves
				// the labels and strings set up.
				YES = Resources.GetICSEnumeration("gBoolean", "BooleanYes_1A");
				NO = Resources.GetICSEnumeration("gBoolean", "BooleanNo_0A");

				FunctionNameToLog = Resources.GetString("SMNeedleSealReadinessLog");
				FunctionName = Resources.GetICSEnumeration("tFunction","Fid_SealReadinessTest_1033");
				userInstructions.Text = Resources.GetString("SMNeedleSealReadinessInstructions");
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		#region disposal, initialize

		/// <summary>
		/// Method to initialize the component.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMNeedleSealReadinessTest));
            this.startStopButton = new ElveZa.ConsoleButton();
            this.closeButton = new ElveZa.ConsoleButton();
            this.runtimeCounter = new Talrelor.Controls.CounterControl();
            this.label15 = new ElveZa.ConsoleLabel();
            this.resultsPanel = new ElveZa.ConsolePanel();
            this.pressureDifference = new ElveZa.ConsoleLabel();
            this.pressureDiffUnits = new ElveZa.ConsoleLabel();
            this.pressureDiffLabel = new ElveZa.ConsoleLabel();
            this.flowUnits = new ElveZa.ConsoleLabel();
            this.flowLabel = new ElveZa.ConsoleLabel();
            this.flow = new ElveZa.ConsoleLabel();
            this.pressureUnits = new ElveZa.ConsoleLabel();
            this.consoleLabel2 = new ElveZa.ConsoleLabel();
            this.passedLabel = new ElveZa.ConsoleLabel();
            this.testPassed = new ElveZa.ConsoleLabel();
            this.pressureLabel = new ElveZa.ConsoleLabel();
            this.pressure = new ElveZa.ConsoleLabel();
            this.printButton = new ElveZa.ConsoleButton();
            this.functionState = new ElveZa.ConsoleLabel();
            this.resultsButton = new ElveZa.ConsoleButton();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.userInstructions = new ElveZa.ConsoleLabel();
            this.helpButton = new ElveZa.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPanel)).BeginInit();
            this.resultsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pressureDifference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureDiffUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureDiffLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passedLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.testPassed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userInstructions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // startStopButton
            // 
            this.startStopButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.startStopButton.BackColor = System.Drawing.Color.GreenYellow;
            this.startStopButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.startStopButton.ConsoleFontStyle = ElveZa.FontStyleType.SevenPoint25;
            this.startStopButton.Exclusive = false;
            this.startStopButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.startStopButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.startStopButton.ForeColor = System.Drawing.Color.Black;
            this.startStopButton.HasError = false;
            this.startStopButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.startStopButton, "startStopButton");
            this.startStopButton.Name = "startStopButton";
            this.startStopButton.Offline = false;
            this.startStopButton.TabIndex = 5;
            this.startStopButton.ToolTip = "";
            this.startStopButton.UseVisualStyleBackColor = false;
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
            this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.SevenPoint25;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Exclusive = false;
            this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.closeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.closeButton.ForeColor = System.Drawing.Color.Black;
            this.closeButton.HasError = false;
            this.closeButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            this.closeButton.Offline = false;
            this.closeButton.TabIndex = 4;
            this.closeButton.ToolTip = "";
            this.closeButton.UseVisualStyleBackColor = false;
            // 
            // runtimeCounter
            // 
            this.runtimeCounter.AboveSetPointFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.AboveWarningPointFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.runtimeCounter.BackFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.runtimeCounter.BelowSetFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.runtimeCounter.ConsoleFontStyle = ElveZa.FontStyleType.SevenPoint25Bold;
            this.runtimeCounter.CounterHeight = 20;
            this.runtimeCounter.CounterY = 1;
            this.runtimeCounter.DecimalPlaces = 1;
            this.runtimeCounter.EnableThumbDragging = true;
            this.runtimeCounter.EnableWarningPoint = false;
            this.runtimeCounter.Exclusive = false;
            this.runtimeCounter.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.runtimeCounter.ForeColor = System.Drawing.Color.Navy;
            this.runtimeCounter.IsWaste = false;
            resources.ApplyResources(this.runtimeCounter, "runtimeCounter");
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
            this.runtimeCounter.TabIndex = 5;
            this.runtimeCounter.Unbounded = true;
            this.runtimeCounter.Value = 0;
            this.runtimeCounter.WarningPoint = 90;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label15.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.label15.ConsoleFontStyle = ElveZa.FontStyleType.EightPoint25Bold;
            this.label15.DecimalPlaces = -1;
            this.label15.Exclusive = false;
            this.label15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.label15.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.label15.Offline = false;
            this.label15.TabIndex = 6;
            this.label15.WordWrap = false;
            // 
            // resultsPanel
            // 
            this.resultsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.resultsPanel.ConsoleFontStyle = ElveZa.FontStyleType.None;
            this.resultsPanel.Controls.Add(this.pressureDifference);
            this.resultsPanel.Controls.Add(this.pressureDiffUnits);
            this.resultsPanel.Controls.Add(this.pressureDiffLabel);
            this.resultsPanel.Controls.Add(this.flowUnits);
            this.resultsPanel.Controls.Add(this.flowLabel);
            this.resultsPanel.Controls.Add(this.flow);
            this.resultsPanel.Controls.Add(this.pressureUnits);
            this.resultsPanel.Controls.Add(this.consoleLabel2);
            this.resultsPanel.Controls.Add(this.passedLabel);
            this.resultsPanel.Controls.Add(this.testPassed);
            this.resultsPanel.Controls.Add(this.pressureLabel);
            this.resultsPanel.Controls.Add(this.pressure);
            this.resultsPanel.Controls.Add(this.printButton);
            this.resultsPanel.Exclusive = false;
            this.resultsPanel.Font = new System.Drawing.Font("Courier New", 12F);
            this.resultsPanel.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.resultsPanel, "resultsPanel");
            this.resultsPanel.Name = "resultsPanel";
            this.resultsPanel.Offline = false;
            this.resultsPanel.RoundedCorners = true;
            this.resultsPanel.TabIndex = 8;
            // 
            // pressureDifference
            // 
            this.pressureDifference.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.pressureDifference.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.pressureDifference.ConsoleFontStyle = ElveZa.FontStyleType.ElevenPoint25Bold;
            this.pressureDifference.DecimalPlaces = 0;
            this.pressureDifference.Exclusive = false;
            this.pressureDifference.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold);
            this.pressureDifference.ForeColor = System.Drawing.Color.Navy;
            this.pressureDifference.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.pressureDifference, "pressureDifference");
            this.pressureDifference.Name = "pressureDifference";
            this.pressureDifference.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.pressureDifference.Offline = false;
            this.pressureDifference.TabIndex = 34;
            this.pressureDifference.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.pressureDifference.WordWrap = false;
            // 
            // pressureDiffUnits
            // 
            this.pressureDiffUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.pressureDiffUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.pressureDiffUnits.ConsoleFontStyle = ElveZa.FontStyleType.NinePoint5Bold;
            this.pressureDiffUnits.DecimalPlaces = -1;
            this.pressureDiffUnits.Exclusive = false;
            this.pressureDiffUnits.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.pressureDiffUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.pressureDiffUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.pressureDiffUnits, "pressureDiffUnits");
            this.pressureDiffUnits.Name = "pressureDiffUnits";
            this.pressureDiffUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.pressureDiffUnits.Offline = false;
            this.pressureDiffUnits.TabIndex = 33;
            this.pressureDiffUnits.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.pressureDiffUnits.WordWrap = false;
            // 
            // pressureDiffLabel
            // 
            this.pressureDiffLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.pressureDiffLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.pressureDiffLabel.ConsoleFontStyle = ElveZa.FontStyleType.EightPoint25Bold;
            this.pressureDiffLabel.DecimalPlaces = -1;
            this.pressureDiffLabel.Exclusive = false;
            this.pressureDiffLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.pressureDiffLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.pressureDiffLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.pressureDiffLabel, "pressureDiffLabel");
            this.pressureDiffLabel.Name = "pressureDiffLabel";
            this.pressureDiffLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.pressureDiffLabel.Offline = false;
            this.pressureDiffLabel.TabIndex = 32;
            this.pressureDiffLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.pressureDiffLabel.WordWrap = false;
            // 
            // flowUnits
            // 
            this.flowUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.flowUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.flowUnits.ConsoleFontStyle = ElveZa.FontStyleType.NinePoint5Bold;
            this.flowUnits.DecimalPlaces = -1;
            this.flowUnits.Exclusive = false;
            this.flowUnits.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.flowUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.flowUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.flowUnits, "flowUnits");
            this.flowUnits.Name = "flowUnits";
            this.flowUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.flowUnits.Offline = false;
            this.flowUnits.TabIndex = 28;
            this.flowUnits.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.flowUnits.WordWrap = false;
            // 
            // flowLabel
            // 
            this.flowLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.flowLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.flowLabel.ConsoleFontStyle = ElveZa.FontStyleType.EightPoint25Bold;
            this.flowLabel.DecimalPlaces = -1;
            this.flowLabel.Exclusive = false;
            this.flowLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.flowLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.flowLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.flowLabel, "flowLabel");
            this.flowLabel.Name = "flowLabel";
            this.flowLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.flowLabel.Offline = false;
            this.flowLabel.TabIndex = 27;
            this.flowLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.flowLabel.WordWrap = false;
            // 
            // flow
            // 
            this.flow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.flow.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.flow.ConsoleFontStyle = ElveZa.FontStyleType.ElevenPoint25Bold;
            this.flow.DecimalPlaces = 2;
            this.flow.Exclusive = false;
            this.flow.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold);
            this.flow.ForeColor = System.Drawing.Color.Navy;
            this.flow.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.flow, "flow");
            this.flow.Name = "flow";
            this.flow.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.flow.Offline = false;
            this.flow.TabIndex = 26;
            this.flow.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.flow.WordWrap = false;
            // 
            // pressureUnits
            // 
            this.pressureUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.pressureUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.pressureUnits.ConsoleFontStyle = ElveZa.FontStyleType.NinePoint5Bold;
            this.pressureUnits.DecimalPlaces = -1;
            this.pressureUnits.Exclusive = false;
            this.pressureUnits.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.pressureUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.pressureUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.pressureUnits, "pressureUnits");
            this.pressureUnits.Name = "pressureUnits";
            this.pressureUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.pressureUnits.Offline = false;
            this.pressureUnits.TabIndex = 25;
            this.pressureUnits.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.pressureUnits.Visible = false;
            this.pressureUnits.WordWrap = false;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.EightPoint5Bold;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            this.consoleLabel2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.consoleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.TabIndex = 0;
            this.consoleLabel2.WordWrap = false;
            // 
            // passedLabel
            // 
            this.passedLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.passedLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.passedLabel.ConsoleFontStyle = ElveZa.FontStyleType.EightPoint5Bold;
            this.passedLabel.DecimalPlaces = -1;
            this.passedLabel.Exclusive = false;
            this.passedLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.passedLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.passedLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.passedLabel, "passedLabel");
            this.passedLabel.Name = "passedLabel";
            this.passedLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.passedLabel.Offline = false;
            this.passedLabel.TabIndex = 24;
            this.passedLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.passedLabel.WordWrap = false;
            // 
            // testPassed
            // 
            this.testPassed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.testPassed.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.testPassed.ConsoleFontStyle = ElveZa.FontStyleType.ElevenPoint25Bold;
            this.testPassed.DecimalPlaces = -1;
            this.testPassed.Exclusive = false;
            this.testPassed.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold);
            this.testPassed.ForeColor = System.Drawing.Color.Navy;
            this.testPassed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.testPassed, "testPassed");
            this.testPassed.Name = "testPassed";
            this.testPassed.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.testPassed.Offline = false;
            this.testPassed.TabIndex = 23;
            this.testPassed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.testPassed.WordWrap = false;
            // 
            // pressureLabel
            // 
            this.pressureLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.pressureLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.pressureLabel.ConsoleFontStyle = ElveZa.FontStyleType.EightPoint25Bold;
            this.pressureLabel.DecimalPlaces = -1;
            this.pressureLabel.Exclusive = false;
            this.pressureLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.pressureLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.pressureLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.pressureLabel, "pressureLabel");
            this.pressureLabel.Name = "pressureLabel";
            this.pressureLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.pressureLabel.Offline = false;
            this.pressureLabel.TabIndex = 21;
            this.pressureLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.pressureLabel.Visible = false;
            this.pressureLabel.WordWrap = false;
            // 
            // pressure
            // 
            this.pressure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.pressure.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.pressure.ConsoleFontStyle = ElveZa.FontStyleType.ElevenPoint25Bold;
            this.pressure.DecimalPlaces = 0;
            this.pressure.Exclusive = false;
            this.pressure.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold);
            this.pressure.ForeColor = System.Drawing.Color.Navy;
            this.pressure.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.pressure, "pressure");
            this.pressure.Name = "pressure";
            this.pressure.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.pressure.Offline = false;
            this.pressure.TabIndex = 20;
            this.pressure.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.pressure.Visible = false;
            this.pressure.WordWrap = false;
            // 
            // printButton
            // 
            this.printButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.printButton.BackColor = System.Drawing.Color.GreenYellow;
            this.printButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.printButton.ConsoleFontStyle = ElveZa.FontStyleType.SevenPoint25;
            this.printButton.Enabled = false;
            this.printButton.Exclusive = false;
            this.printButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.printButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.printButton.ForeColor = System.Drawing.Color.Black;
            this.printButton.HasError = false;
            this.printButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.Offline = false;
            this.printButton.TabIndex = 4;
            this.printButton.ToolTip = "";
            this.printButton.UseVisualStyleBackColor = false;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // functionState
            // 
            this.functionState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.functionState.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.functionState.ConsoleFontStyle = ElveZa.FontStyleType.ElevenPoint25Bold;
            this.functionState.DecimalPlaces = -1;
            this.functionState.Exclusive = false;
            this.functionState.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold);
            this.functionState.ForeColor = System.Drawing.Color.Navy;
            this.functionState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.functionState, "functionState");
            this.functionState.Name = "functionState";
            this.functionState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.functionState.Offline = false;
            this.functionState.TabIndex = 23;
            this.functionState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.functionState.WordWrap = false;
            // 
            // resultsButton
            // 
            this.resultsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.resultsButton.BackColor = System.Drawing.Color.GreenYellow;
            this.resultsButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.resultsButton.ConsoleFontStyle = ElveZa.FontStyleType.SevenPoint25;
            this.resultsButton.Exclusive = false;
            this.resultsButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.resultsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.resultsButton.ForeColor = System.Drawing.Color.Black;
            this.resultsButton.HasError = false;
            this.resultsButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.resultsButton, "resultsButton");
            this.resultsButton.Name = "resultsButton";
            this.resultsButton.Offline = false;
            this.resultsButton.TabIndex = 24;
            this.resultsButton.ToolTip = "";
            this.resultsButton.UseVisualStyleBackColor = false;
            // 
            // userInstructions
            // 
            this.userInstructions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.userInstructions.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.userInstructions.ConsoleFontStyle = ElveZa.FontStyleType.ElevenPoint25Bold;
            this.userInstructions.DecimalPlaces = -1;
            this.userInstructions.Exclusive = false;
            this.userInstructions.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold);
            this.userInstructions.ForeColor = System.Drawing.Color.Navy;
            this.userInstructions.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.userInstructions, "userInstructions");
            this.userInstructions.Name = "userInstructions";
            this.userInstructions.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Integer;
            this.userInstructions.Offline = false;
            this.userInstructions.TabIndex = 25;
            this.userInstructions.WordWrap = true;
            // 
            // helpButton
            // 
            this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.SevenPoint25;
            this.helpButton.Exclusive = false;
            this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.TabIndex = 252;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            this.helpButton.Visible = false;
            // 
            // SMNeedleSealReadinessTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(474, 222);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.userInstructions);
            this.Controls.Add(this.resultsButton);
            this.Controls.Add(this.functionState);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.runtimeCounter);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.startStopButton);
            this.Controls.Add(this.resultsPanel);
            this.Name = "SMNeedleSealReadinessTest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Activated += new System.EventHandler(this.SMCalSeal_Activated);
            this.Deactivate += new System.EventHandler(this.SMCalSeal_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPanel)).EndInit();
            this.resultsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pressureDifference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureDiffUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureDiffLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passedLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.testPassed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userInstructions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion

        /// <summary>
        /// This clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) 
		{
			if( disposing ) 
			{
                if (components != null) 
				{
					components.Dispose();
				}
			}
            base.Dispose( disposing );
        }

        protected override void ClearResults()
        {
            // Clears only the three visible result labels; pressure and its labels are hidden in
            // the designer and never written.
            testPassed.Text = "";
            pressureDifference.Text = "";
            flow.Text = "";
        }

        /// <summary>
        /// Gets the results from the instrument.
        /// </summary>
        /// <param name="resultsXml">Xml results from instrument</param>
        /// <param name="xmlResults">True if results were found</param>
        protected override void GetResults( out string resultsXml, out bool xmlResults)
        {
            // xmlResults is reported as true unconditionally, and any exception from the remote
            // call propagates to the base class caller.
            iRemoteSM.GetNeedleSealReadinessResults(out resultsXml);
            xmlResults = true;
        }

		protected override bool Start()
		{
			// Printing and the instructions stay disabled until DisplayResults re-enables them;
			// the return value is whatever the instrument's start call reports.
			printButton.Enabled = false;
			userInstructions.Enabled = false;
			return(iRemoteSM.NeedleSealReadinessTest());
		}

		protected override void InstrumentAbort()
		{
			iRemoteSM.ResetAutosampler();
		}

        protected override void FirstStatus(XmlNode asRoot)
        {
        }

        protected override void DisplayResults(XmlNode resultsRoot)
        {
            xmlResult = resultsRoot.OuterXml;

            // The exact, case-sensitive text "true" means pass, so "True" shows NO; a missing
            // element makes the indexer return null and InnerText throw, and printButton then
            // stays disabled.
            if (resultsRoot["PassNeedleSealReadiness"].InnerText == "true")
                testPassed.Text = YES;
            else
                testPassed.Text = NO;

            pressureDifference.Text = resultsRoot["PressureDifferentialFlowing_PSI"].InnerText;
            flow.Text = resultsRoot["FlowRateUsed_MLperMIN"].InnerText;
			printButton.Enabled = true;
			userInstructions.Enabled = true;
        }

		protected override Queue GetStatusAndData()
		{
			// Each poll returns a single-item queue holding the current autosampler status XML
			// string.
			Queue returnValue = new Queue();
			returnValue.Enqueue(iRemoteSM.AutosamplerStatusXml);
			return returnValue;
		}

		private void printButton_Click(object sender, System.EventArgs e)
		{
			string printString = XmlToText(xmlResult);
			Print(printString);
		}

		private void SMCalSeal_Activated(object sender, EventArgs e)
		{
			// Saves the active help context before installing this dialog's help ID, and
			// SMCalSeal_Deactivate puts the saved values back.
			F1HelpFilter.GetHelpID(ref filename, ref keyword, ref chmfilename);
			F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_NeedleSealReadinessTest");
		}

		private void SMCalSeal_Deactivate(object sender, EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(filename, keyword, chmfilename);
		}

		/// <summary>
		/// Static, so results XML can be formatted without an open dialog; for example,
		/// PassNeedleSealReadiness "false" yields the localized "Failed" line followed by the
		/// pressure difference and flow lines.
		/// </summary>
		public static string XmlToText(string xmlIn)
		{
			try
			{
				string titleString = Resources.GetString("SMNeedleSealReadinessLog");
				XmlDocument xmlDoc = new XmlDocument();
				// With no resolver, LoadXml does not fetch external DTDs or entities.
				xmlDoc.XmlResolver = null;
				xmlDoc.LoadXml(xmlIn);
				XmlNode xmlRoot = xmlDoc.DocumentElement;
				StringBuilder sb = new StringBuilder();
				sb.AppendFormat(Resources.GetString("SMTest_Results"), titleString);

				string results;
				if (xmlRoot["PassNeedleSealReadiness"].InnerText == "true")
					results = Resources.GetString("Passed");
				else
					results = Resources.GetString("Failed");
				sb.AppendFormat(Resources.GetString("SMCal_Test"), results);
				sb.AppendFormat(Resources.GetString("SMNeedleSealReadiness_PressureDiff"),
					xmlRoot["PressureDifferentialFlowing_PSI"].InnerText);
				sb.AppendFormat(Resources.GetString("SMNeedleSealReadiness_Flow"),
					xmlRoot["FlowRateUsed_MLperMIN"].InnerText);

				return sb.ToString();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);

				// Any failure, such as null or malformed XML or a missing element, logs the error
				// and prints the raw input unchanged.
				return xmlIn;
			}
		}

        /// <summary>
        /// Overrides base class function.  When we receive xml data with results in it that
        /// indicates that the instrument has finished and we should call the OnDone function.
        /// </summary>
        protected override void OnDiagResultsAvailable()
        {
            // Shows the results through the results button path only when they are not already
            // displayed, which avoids a second display.
            if (!bShowResults)
                resultsButton_Click(this, new EventArgs());
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }
    }
}
