/*
 * Runs a remote health test and shows its results in a diagnostic dialog built on
 * DiagDialogBaseClass. The constructor that takes an IRemoteSFC hands the form's buttons, state
 * label, counter and results panel to the base class, then fills in localized text. The overridden
 * hooks start the test with HealthTest, queue StatusXml for status, fetch the results XML and
 * abort with ResetSFCManager. DisplayResults turns the results XML into pass/fail and pressure
 * labels and keeps that XML in xmlResult. The print button renders the kept XML as text through
 * XmlToText.
 */
using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using ElveZa.Remote;


namespace ElveZa
{
	/// <summary>
	/// Summary description for SFCHealthTest.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class SFCHealthTest : DiagDialogBaseClass
	{
        #region Design Time
        /// <summary>
        /// Localized pass and fail words for the result labels; only the IRemoteSFC constructor
        /// sets them, so with the parameterless constructor they stay null.
        /// </summary>
        private string YES;
        private string NO;


        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Every override below dereferences this, so the dialog only works when built with the
        /// IRemoteSFC constructor.
        /// </summary>
        private ElveZa.Remote.IRemoteSFC iRemoteSFC;
        #endregion
        #region Form Controls

        #region Talrelor.Controls.ConsoleButton
        private ConsoleButton startStopButton;
        #endregion
        #region Talrelor.Controls.ConsoleLabel
        private ConsoleLabel label15;
        private ConsoleButton closeButton;
        private System.Windows.Forms.Panel resultsPanel;
        private Talrelor.Controls.CounterControl runtimeCounter;
        private ConsoleLabel consoleLabel2;
        #endregion
        private ConsoleLabel consoleLabel17;
        private ConsoleLabel consoleLabel7;
        private ConsoleLabel functionState;
        private ConsoleButton printButton;
        private ConsoleButton resultsButton;
        private ConsoleLabel pressureUnits;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        private ElveZa.ConsoleLabel pressureNoPower;
        private ElveZa.ConsoleLabel consoleLabel5;
        private ElveZa.ConsoleLabel consoleLabel4;
        private ElveZa.ConsoleLabel consoleLabel3;
        private ElveZa.ConsoleLabel pressureUnderPower;
        private ElveZa.ConsoleLabel powerTestPassed;
        private ElveZa.ConsoleLabel testPassed;
        #endregion

        /// <summary>
        /// Static, so all instances share it; each IRemoteSFC construction overwrites it before
        /// SFCHealthTest_Activated reads it.
        /// </summary>
        private static string helpFile = "";
		IdentityInfo identityInfo = Identity.Info();

		/// <summary>
		/// Designer-only path: InitializeComponent failures are logged, and iRemoteSFC stays null.
		/// </summary>
		public SFCHealthTest()
		{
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
		/// The empty catch swallows any exception, so one failing step leaves every later
		/// assignment in this block undone, with no log entry.
		/// </summary>
		public SFCHealthTest(IRemoteSFC iRemote)
		{
			try
			{
				InitializeComponent();
				this.runtimeCounter.Units = Resources.GetString("Units_Minutes");
				iRemoteSFC = iRemote;

				// Registers this form's controls with the base class, which drives them through
				// these properties.
				this.StartStopButton = this.startStopButton;
				this.CloseButton = this.closeButton;
				this.FunctionStateLabel = this.functionState;
				this.RuntimeCounter = this.runtimeCounter;
				this.BottomControl = this.resultsPanel;
				this.ResultsButton = this.resultsButton;

				this.InstrIdentifier = iRemoteSFC.SFCManagerName;
				this.YES = Resources.GetICSEnumeration("gBoolean", "BooleanPass_1D");
				this.NO = Resources.GetICSEnumeration("gBoolean", "BooleanFail_0D");
				FunctionNameToLog = Resources.GetString("SFC_HealthTest");
				FunctionName = Resources.GetICSEnumeration("tFunction", "Fid_BPRPowerVsPressure_1009");
				this.pressureUnits.Text = Globals.PressureUnits;
				this.consoleLabel3.Text = Globals.PressureUnits;
				// If HelpSubFile is "Diag", helpFile becomes "Diag.chm::".
				helpFile = String.Format("{0}.chm::",identityInfo.HelpSubFile);
			}
			catch (Exception)
			{
			}
		}

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SFCHealthTest));
            this.startStopButton = new ElveZa.ConsoleButton();
            this.closeButton = new ElveZa.ConsoleButton();
            this.runtimeCounter = new Talrelor.Controls.CounterControl();
            this.label15 = new ElveZa.ConsoleLabel();
            this.resultsPanel = new System.Windows.Forms.Panel();
            this.testPassed = new ElveZa.ConsoleLabel();
            this.consoleLabel5 = new ElveZa.ConsoleLabel();
            this.powerTestPassed = new ElveZa.ConsoleLabel();
            this.pressureUnderPower = new ElveZa.ConsoleLabel();
            this.consoleLabel3 = new ElveZa.ConsoleLabel();
            this.consoleLabel4 = new ElveZa.ConsoleLabel();
            this.pressureNoPower = new ElveZa.ConsoleLabel();
            this.pressureUnits = new ElveZa.ConsoleLabel();
            this.consoleLabel2 = new ElveZa.ConsoleLabel();
            this.consoleLabel7 = new ElveZa.ConsoleLabel();
            this.consoleLabel17 = new ElveZa.ConsoleLabel();
            this.printButton = new ElveZa.ConsoleButton();
            this.functionState = new ElveZa.ConsoleLabel();
            this.resultsButton = new ElveZa.ConsoleButton();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label15)).BeginInit();
            this.resultsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.testPassed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerTestPassed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureUnderPower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureNoPower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // startStopButton
            // 
            this.startStopButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.startStopButton.BackColor = System.Drawing.Color.GreenYellow;
            this.startStopButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.NoStyle;
            this.startStopButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
            this.startStopButton.Exclusive = false;
            this.startStopButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.startStopButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
            this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.NoStyle;
            this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Exclusive = false;
            this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.closeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
            this.runtimeCounter.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.runtimeCounter.BackFillColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.runtimeCounter.BelowSetFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.runtimeCounter.ConsoleFontStyle = ElveZa.FontStyleType.CounterControl;
            this.runtimeCounter.CounterHeight = 20;
            this.runtimeCounter.CounterY = 1;
            this.runtimeCounter.DecimalPlaces = 1;
            this.runtimeCounter.EnableThumbDragging = true;
            this.runtimeCounter.EnableWarningPoint = false;
            this.runtimeCounter.Exclusive = false;
            this.runtimeCounter.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
            this.runtimeCounter.Text = null;
            this.runtimeCounter.Unbounded = true;
            this.runtimeCounter.Value = ((double)(0));
            this.runtimeCounter.WarningPoint = 90;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.label15.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.label15.ConsoleFontStyle = ElveZa.FontStyleType.NameValue;
            this.label15.DecimalPlaces = -1;
            this.label15.Exclusive = false;
            this.label15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.label15.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoConversion;
            this.label15.Offline = false;
            this.label15.TabIndex = 6;
            this.label15.WordWrap = false;
            // 
            // resultsPanel
            // 
            this.resultsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.resultsPanel.Controls.Add(this.testPassed);
            this.resultsPanel.Controls.Add(this.consoleLabel5);
            this.resultsPanel.Controls.Add(this.powerTestPassed);
            this.resultsPanel.Controls.Add(this.pressureUnderPower);
            this.resultsPanel.Controls.Add(this.consoleLabel3);
            this.resultsPanel.Controls.Add(this.consoleLabel4);
            this.resultsPanel.Controls.Add(this.pressureNoPower);
            this.resultsPanel.Controls.Add(this.pressureUnits);
            this.resultsPanel.Controls.Add(this.consoleLabel2);
            this.resultsPanel.Controls.Add(this.consoleLabel7);
            this.resultsPanel.Controls.Add(this.consoleLabel17);
            this.resultsPanel.Controls.Add(this.printButton);
            this.resultsPanel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.resultsPanel.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.resultsPanel, "resultsPanel");
            this.resultsPanel.Name = "resultsPanel";
            this.resultsPanel.TabIndex = 8;
            // 
            // testPassed
            // 
            this.testPassed.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.testPassed.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.testPassed.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            this.testPassed.DecimalPlaces = -1;
            this.testPassed.Exclusive = false;
            this.testPassed.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.testPassed.ForeColor = System.Drawing.Color.Navy;
            this.testPassed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.testPassed, "testPassed");
            this.testPassed.Name = "testPassed";
            this.testPassed.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoConversion;
            this.testPassed.Offline = false;
            this.testPassed.TabIndex = 32;
            this.testPassed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.testPassed.WordWrap = false;
            // 
            // consoleLabel5
            // 
            this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.consoleLabel5.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.consoleLabel5.ConsoleFontStyle = ElveZa.FontStyleType.TextMessage;
            this.consoleLabel5.DecimalPlaces = -1;
            this.consoleLabel5.Exclusive = false;
            this.consoleLabel5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.consoleLabel5.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.consoleLabel5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
            this.consoleLabel5.Name = "consoleLabel5";
            this.consoleLabel5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoConversion;
            this.consoleLabel5.Offline = false;
            this.consoleLabel5.TabIndex = 31;
            this.consoleLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.consoleLabel5.WordWrap = false;
            // 
            // powerTestPassed
            // 
            this.powerTestPassed.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.powerTestPassed.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.powerTestPassed.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            this.powerTestPassed.DecimalPlaces = -1;
            this.powerTestPassed.Exclusive = false;
            this.powerTestPassed.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.powerTestPassed.ForeColor = System.Drawing.Color.Navy;
            this.powerTestPassed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.powerTestPassed, "powerTestPassed");
            this.powerTestPassed.Name = "powerTestPassed";
            this.powerTestPassed.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoConversion;
            this.powerTestPassed.Offline = false;
            this.powerTestPassed.TabIndex = 30;
            this.powerTestPassed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.powerTestPassed.WordWrap = false;
            // 
            // pressureUnderPower
            // 
            this.pressureUnderPower.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.pressureUnderPower.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.pressureUnderPower.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            this.pressureUnderPower.DecimalPlaces = -1;
            this.pressureUnderPower.Exclusive = false;
            this.pressureUnderPower.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.pressureUnderPower.ForeColor = System.Drawing.Color.Navy;
            this.pressureUnderPower.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.pressureUnderPower, "pressureUnderPower");
            this.pressureUnderPower.Name = "pressureUnderPower";
            this.pressureUnderPower.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoConversion;
            this.pressureUnderPower.Offline = false;
            this.pressureUnderPower.TabIndex = 29;
            this.pressureUnderPower.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pressureUnderPower.WordWrap = false;
            // 
            // consoleLabel3
            // 
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.PrimaryIdentity;
            this.consoleLabel3.DecimalPlaces = -1;
            this.consoleLabel3.Exclusive = false;
            this.consoleLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.consoleLabel3.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.consoleLabel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
            this.consoleLabel3.Name = "consoleLabel3";
            this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoConversion;
            this.consoleLabel3.Offline = false;
            this.consoleLabel3.TabIndex = 28;
            this.consoleLabel3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.consoleLabel3.WordWrap = false;
            // 
            // consoleLabel4
            // 
            this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.NameValue;
            this.consoleLabel4.DecimalPlaces = -1;
            this.consoleLabel4.Exclusive = false;
            this.consoleLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.consoleLabel4.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.consoleLabel4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
            this.consoleLabel4.Name = "consoleLabel4";
            this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoConversion;
            this.consoleLabel4.Offline = false;
            this.consoleLabel4.TabIndex = 27;
            this.consoleLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.consoleLabel4.WordWrap = false;
            // 
            // pressureNoPower
            // 
            this.pressureNoPower.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.pressureNoPower.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.pressureNoPower.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            this.pressureNoPower.DecimalPlaces = -1;
            this.pressureNoPower.Exclusive = false;
            this.pressureNoPower.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.pressureNoPower.ForeColor = System.Drawing.Color.Navy;
            this.pressureNoPower.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.pressureNoPower, "pressureNoPower");
            this.pressureNoPower.Name = "pressureNoPower";
            this.pressureNoPower.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoConversion;
            this.pressureNoPower.Offline = false;
            this.pressureNoPower.TabIndex = 26;
            this.pressureNoPower.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pressureNoPower.WordWrap = false;
            // 
            // pressureUnits
            // 
            this.pressureUnits.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.pressureUnits.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.pressureUnits.ConsoleFontStyle = ElveZa.FontStyleType.PrimaryIdentity;
            this.pressureUnits.DecimalPlaces = -1;
            this.pressureUnits.Exclusive = false;
            this.pressureUnits.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.pressureUnits.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.pressureUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.pressureUnits, "pressureUnits");
            this.pressureUnits.Name = "pressureUnits";
            this.pressureUnits.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoConversion;
            this.pressureUnits.Offline = false;
            this.pressureUnits.TabIndex = 25;
            this.pressureUnits.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.pressureUnits.WordWrap = false;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.TextMessage;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            this.consoleLabel2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.consoleLabel2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.consoleLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoConversion;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.TabIndex = 0;
            this.consoleLabel2.WordWrap = false;
            // 
            // consoleLabel7
            // 
            this.consoleLabel7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.consoleLabel7.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.consoleLabel7.ConsoleFontStyle = ElveZa.FontStyleType.TextMessage;
            this.consoleLabel7.DecimalPlaces = -1;
            this.consoleLabel7.Exclusive = false;
            this.consoleLabel7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.consoleLabel7.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.consoleLabel7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel7, "consoleLabel7");
            this.consoleLabel7.Name = "consoleLabel7";
            this.consoleLabel7.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoConversion;
            this.consoleLabel7.Offline = false;
            this.consoleLabel7.TabIndex = 24;
            this.consoleLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.consoleLabel7.WordWrap = false;
            // 
            // consoleLabel17
            // 
            this.consoleLabel17.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.consoleLabel17.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.consoleLabel17.ConsoleFontStyle = ElveZa.FontStyleType.NameValue;
            this.consoleLabel17.DecimalPlaces = -1;
            this.consoleLabel17.Exclusive = false;
            this.consoleLabel17.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.consoleLabel17.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.consoleLabel17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel17, "consoleLabel17");
            this.consoleLabel17.Name = "consoleLabel17";
            this.consoleLabel17.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoConversion;
            this.consoleLabel17.Offline = false;
            this.consoleLabel17.TabIndex = 21;
            this.consoleLabel17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.consoleLabel17.WordWrap = false;
            // 
            // printButton
            // 
            this.printButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.printButton.BackColor = System.Drawing.Color.GreenYellow;
            this.printButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.NoStyle;
            this.printButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
            this.printButton.Enabled = false;
            this.printButton.Exclusive = false;
            this.printButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.printButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
            this.functionState.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.functionState.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.functionState.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            this.functionState.DecimalPlaces = -1;
            this.functionState.Exclusive = false;
            this.functionState.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.functionState.ForeColor = System.Drawing.Color.Navy;
            this.functionState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.functionState, "functionState");
            this.functionState.Name = "functionState";
            this.functionState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoConversion;
            this.functionState.Offline = false;
            this.functionState.TabIndex = 23;
            this.functionState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.functionState.WordWrap = false;
            // 
            // resultsButton
            // 
            this.resultsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.resultsButton.BackColor = System.Drawing.Color.GreenYellow;
            this.resultsButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.NoStyle;
            this.resultsButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
            this.resultsButton.Exclusive = false;
            this.resultsButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.resultsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
            // SFCHealthTest
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ClientSize = new System.Drawing.Size(474, 158);
            this.Controls.Add(this.resultsButton);
            this.Controls.Add(this.functionState);
            this.Controls.Add(this.resultsPanel);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.runtimeCounter);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.startStopButton);
            this.Activated += new System.EventHandler(this.SFCHealthTest_Activated);
            this.Name = "SFCHealthTest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label15)).EndInit();
            this.resultsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.testPassed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerTestPassed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureUnderPower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureNoPower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pressureUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if ( disposing && this.components != null )
				{this.components.Dispose();}
				base.Dispose(disposing);
			}
			catch(Exception)
			{
			}

		}//Dispose
        /// <summary>
        /// Empties only the four result values; the unit labels keep their text.
        /// </summary>
        protected override void ClearResults()
        {
            testPassed.Text = "";
            powerTestPassed.Text = "";
            pressureUnderPower.Text = "";
            pressureNoPower.Text = "";
        }

        protected override void GetResults(out string resultsXml, out bool xmlResults)
        {
            // Results arrive as XML, which xmlResults = true reports to the caller.
            iRemoteSFC.GetHealthTestResults(out resultsXml);
            xmlResults = true;
        }

        protected override bool Start()
        {
            // Print stays off while a test runs; DisplayResults turns it back on.
            this.printButton.Enabled = false;
            return iRemoteSFC.HealthTest();
        }


        protected override void InstrumentAbort()
        {
            iRemoteSFC.ResetSFCManager();
        }//InstrumentAbort

 
        protected override void FirstStatus(XmlNode asRoot)
        {

        }
        #region Members

        /// <summary>
        /// Results XML from the last DisplayResults call; printButton starts disabled, so printing
        /// cannot read it before it is set.
        /// </summary>
        private string xmlResult;

        #region Methods
        #region Functions

        protected override void DisplayResults(XmlNode resultsRoot)
		{
			// Kept for printButton_Click, which formats it later.
			xmlResult = resultsRoot.OuterXml;

            
			// The match is exact and case-sensitive: "True" shows NO. If the child element is
			// missing, the indexer returns null and InnerText throws.
			if(resultsRoot["ZeroPowerTestPass"].InnerText == "true")
				testPassed.Text = YES;
			else testPassed.Text = NO;

			if(resultsRoot["PowerTestPass"].InnerText == "true")
				powerTestPassed.Text = YES;
			else powerTestPassed.Text = NO;

			// The XML carries pressures in PSI; LocalizePressure formats them for display next to
			// the Globals.PressureUnits labels.
			pressureNoPower.Text = Globals.LocalizePressure(resultsRoot["MinPressurePSI"].InnerText);
			pressureUnderPower.Text = Globals.LocalizePressure(resultsRoot["ABPRPressurePSI"].InnerText);

			this.printButton.Enabled = true;
		}//DisplayResults

        protected override System.Collections.Queue GetStatusAndData()
        {
            // Each poll returns a queue holding a single StatusXml snapshot.
            System.Collections.Queue statusXMLData = new System.Collections.Queue();
            statusXMLData.Enqueue(this.iRemoteSFC.StatusXml);
            return statusXMLData;
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            string xmlString = XmlToText(this.xmlResult);
            this.Print(xmlString);
        }
        #endregion
        #endregion

        /// <summary>
        /// Builds a printable report from results XML. If loading or a lookup throws, the exception
        /// is logged and the input XML is returned unchanged.
        /// </summary>
        public static string XmlToText(string xmlIn)
        {
            try
            {
                string healthTest = Resources.GetString("SFC_HealthTest");
                string healthTestICS = Resources.GetString("SFC_HealthTest");
                XmlDocument resultsDoc = new XmlDocument();
                resultsDoc.LoadXml(xmlIn);
                XmlNode resultsRoot = resultsDoc.DocumentElement;
                System.Text.StringBuilder result = new System.Text.StringBuilder();
                // Each resource string is a format pattern; this one takes the test name as its
                // argument.
                result.AppendFormat(Resources.GetString("SFCTest_Results"), healthTest);
                string powerTestPass,zeroPowerTestPass;
                // health test
                if (resultsRoot["ZeroPowerTestPass"].InnerText == "true")
                    zeroPowerTestPass = Resources.GetString("Diagnostic_Passed");
                else
                    zeroPowerTestPass = Resources.GetString("Diagnostic_Failed"); 

                if(resultsRoot["PowerTestPass"].InnerText == "true")
                    powerTestPass =Resources.GetString("Diagnostic_Passed");
                else
                    powerTestPass = Resources.GetString("Diagnostic_Failed");

                result.AppendFormat(Resources.GetString("SFCHealth_MinimumPressureTest"), zeroPowerTestPass);
                // Two arguments: the localized minimum pressure and the pressure unit text.
                result.AppendFormat(Resources.GetString("SFC_MinPressure"), Globals.LocalizePressure(resultsRoot["MinPressurePSI"].InnerText), Globals.PressureUnits);

                result.AppendFormat(Resources.GetString("SFCHealth_ABPRPowerTest"), powerTestPass);

                result.AppendFormat(Resources.GetString("SFC_ABPRPressure"), Globals.LocalizePressure(resultsRoot["ABPRPressurePSI"].InnerText), Globals.PressureUnits);

                return result.ToString();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
            return xmlIn;
        }
        /// <summary>
        /// When bShowResults is false, raises the results button handler directly so results appear
        /// without a click.
        /// </summary>
        protected override void OnDiagResultsAvailable()
        {
            if (!bShowResults)
            {
                this.resultsButton_Click(this, new EventArgs());
            }
        }
        #endregion

        private void SFCHealthTest_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, so F1 on this form opens the ABPR maintenance topic in
            // helpFile.
            F1HelpFilter.SetHelpID(this, helpFile,@"Maintain_CCMan/Maintain_ABPR.htm");
        }
    }
}
