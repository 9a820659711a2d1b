/*
 * Runs the sample compartment temperature check on a remote autosampler and shows the readings
 * with a pass/fail verdict, by overriding the hooks of the diagnostic dialog base class. Start
 * asks the instrument to run the check, FirstStatus fills the temperature boxes from the first
 * status XML, and GetResults fetches the result XML that DisplayResults parses. DisplayResults
 * stores that XML in xmlResult and only then enables Print, which turns it into a text report
 * through XmlToText. The pass rule (compartment temperature between the min and max specs,
 * inclusive) appears in both DisplayResults and XmlToText, so a change to one must be made in
 * both.
 */
#region Using
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ElveZa;
using ElveZa.Remote;
using Microsoft.Samples;
#endregion

namespace ElveZa
{
    /// <summary>
    /// The attribute keeps this form out of COM exposure even if the assembly is COM-visible.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CompartmentTemperatureTestForm : DiagDialogBaseClass
    {
        /// <summary>
        /// Set only by DisplayResults: true when the compartment temperature lies inside the spec
        /// range, ends included.
        /// </summary>
        bool passed = false;
        /// <summary>
        /// YES and NO hold localized boolean text and are filled only by the constructor that takes
        /// a remote object, so the parameterless constructor leaves them null.
        /// </summary>
        string YES;
        string NO;
        private ConsoleButton startStopButton;
        private ConsoleButton closeButton;
        private Panel resultsPanel;
        private ConsoleLabel consoleLabel2;
        private ConsoleLabel consoleLabel7;
        private ConsoleLabel functionState;
        private ConsoleLabel testPassed;
        private ConsoleButton printButton;
        private ConsoleButton resultsButton;
        private LocalizationFilter localizationFilter1;
        private ConsoleLabel minSpec;
        private ConsoleLabel consoleLabel6;
        private ConsoleLabel sampleCompTempDrop;
        private ConsoleLabel consoleLabel4;
        private ConsoleLabel maxSpec;
        private ConsolePanel panel1;
        private ConsoleLabel consoleLabel3;
        private ConsoleLabel roomTempBox;
        private ConsoleLabel consoleLabel1;
        private ConsoleLabel sampleSetpointBox;
        private ConsoleLabel consoleLabel8;
        private ConsoleLabel consoleLabel14;
        private ConsoleLabel sampleTempBox;
        private ConsoleLabel consoleLabel16;
        private ConsoleLabel consoleLabel10;
        private ConsoleLabel consoleLabel5;
        /// <summary>
        /// Outer XML of the last displayed result, read by the print handler; it stays null until
        /// DisplayResults runs, and Print stays disabled until then.
        /// </summary>
        private string xmlResult;
        private ConsoleLabel instructions;
        private ConsoleButton helpButton;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// The three help fields hold the help target saved on Activated and are passed back on
        /// Deactivate, restoring the earlier F1 help.
        /// </summary>
        private string filename;
        private string keyword;
        private string chmfilename;
        #region RemotingObjects
        /// <summary>
        /// Remote instrument proxy used by every instrument call here; it stays null when the
        /// parameterless constructor is used.
        /// </summary>
        private ElveZa.Remote.IRemoteSM iRemoterFTN = null;
        private IdentityInfo identityInfo = Identity.Info();
        #endregion RemotingObjects


        /// <summary>
        /// Builds the controls only; exceptions are logged, not rethrown, so a failing constructor
        /// still returns a form.
        /// </summary>
        public CompartmentTemperatureTestForm()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception x)
            {
               TraceLog.WriteException(x);
            }
        }

        /// <summary>
        /// Hands this form's controls to base class properties so the base dialog can drive
        /// start/stop, close, results and the bottom panel. An exception at any step is logged and
        /// the remaining assignments are skipped.
        /// </summary>
        public CompartmentTemperatureTestForm(ElveZa.Remote.IRemoteSM _iRemoterFTN)
        {
            try
            {
                InitializeComponent();
                iRemoterFTN = _iRemoterFTN;
                StartStopButton = startStopButton;
                CloseButton = closeButton;
                functionState.Text = Resources.GetString("HeaterCoolerUserCheck_Info");
                BottomControl = resultsPanel;
                ResultsButton = resultsButton;

                YES = Resources.GetICSEnumeration("gBoolean", "BooleanYes_1A");
                NO = Resources.GetICSEnumeration("gBoolean", "BooleanNo_0A");

                FunctionNameToLog = Resources.GetString("HeaterCoolerUserCheck");
                FunctionName = Resources.GetICSEnumeration("tFunction", "Fid_SampleHeaterCoolerUserCheck_1034");
                // Set Instrument identifier last: the lookup fails while the instrument is unreachable.
                InstrIdentifier = iRemoterFTN.AutosamplerName;
            }
            catch(Exception ex)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompartmentTemperatureTestForm));
            this.startStopButton = new ElveZa.ConsoleButton();
            this.closeButton = new ElveZa.ConsoleButton();
            this.resultsPanel = new System.Windows.Forms.Panel();
            this.consoleLabel4 = new ElveZa.ConsoleLabel();
            this.maxSpec = new ElveZa.ConsoleLabel();
            this.minSpec = new ElveZa.ConsoleLabel();
            this.consoleLabel6 = new ElveZa.ConsoleLabel();
            this.sampleCompTempDrop = new ElveZa.ConsoleLabel();
            this.consoleLabel2 = new ElveZa.ConsoleLabel();
            this.consoleLabel7 = new ElveZa.ConsoleLabel();
            this.testPassed = new ElveZa.ConsoleLabel();
            this.printButton = new ElveZa.ConsoleButton();
            this.functionState = new ElveZa.ConsoleLabel();
            this.resultsButton = new ElveZa.ConsoleButton();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.panel1 = new ElveZa.ConsolePanel();
            this.consoleLabel5 = new ElveZa.ConsoleLabel();
            this.consoleLabel3 = new ElveZa.ConsoleLabel();
            this.roomTempBox = new ElveZa.ConsoleLabel();
            this.consoleLabel1 = new ElveZa.ConsoleLabel();
            this.sampleSetpointBox = new ElveZa.ConsoleLabel();
            this.consoleLabel8 = new ElveZa.ConsoleLabel();
            this.consoleLabel14 = new ElveZa.ConsoleLabel();
            this.sampleTempBox = new ElveZa.ConsoleLabel();
            this.consoleLabel16 = new ElveZa.ConsoleLabel();
            this.consoleLabel10 = new ElveZa.ConsoleLabel();
            this.instructions = new ElveZa.ConsoleLabel();
            this.helpButton = new ElveZa.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            this.resultsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxSpec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minSpec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleCompTempDrop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.testPassed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.roomTempBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleSetpointBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleTempBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.instructions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // startStopButton
            // 
            this.startStopButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.startStopButton.BackColor = System.Drawing.Color.GreenYellow;
            this.startStopButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.startStopButton.ConsoleFontStyle = ElveZa.FontStyleType.RegButton;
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
            this.closeButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
            this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.RegButton;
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
            // resultsPanel
            // 
            this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsPanel.Controls.Add(this.consoleLabel4);
            this.resultsPanel.Controls.Add(this.maxSpec);
            this.resultsPanel.Controls.Add(this.minSpec);
            this.resultsPanel.Controls.Add(this.consoleLabel6);
            this.resultsPanel.Controls.Add(this.sampleCompTempDrop);
            this.resultsPanel.Controls.Add(this.consoleLabel2);
            this.resultsPanel.Controls.Add(this.consoleLabel7);
            this.resultsPanel.Controls.Add(this.testPassed);
            this.resultsPanel.Controls.Add(this.printButton);
            this.resultsPanel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.resultsPanel.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.resultsPanel, "resultsPanel");
            this.resultsPanel.Name = "resultsPanel";
            this.resultsPanel.TabIndex = 8;
            // 
            // consoleLabel4
            // 
            this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatBasic;
            this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.MediumLabel;
            this.consoleLabel4.DecimalPlaces = -1;
            this.consoleLabel4.Exclusive = false;
            this.consoleLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
            this.consoleLabel4.Name = "consoleLabel4";
            this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel4.Offline = false;
            this.consoleLabel4.TabIndex = 34;
            this.consoleLabel4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.consoleLabel4.WordWrap = false;
            // 
            // maxSpec
            // 
            this.maxSpec.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.maxSpec.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatBasic;
            this.maxSpec.ConsoleFontStyle = ElveZa.FontStyleType.RegReadWrite;
            this.maxSpec.DecimalPlaces = -1;
            this.maxSpec.Exclusive = false;
            this.maxSpec.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold);
            this.maxSpec.ForeColor = System.Drawing.Color.Navy;
            this.maxSpec.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.maxSpec, "maxSpec");
            this.maxSpec.Name = "maxSpec";
            this.maxSpec.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.maxSpec.Offline = false;
            this.maxSpec.TabIndex = 33;
            this.maxSpec.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.maxSpec.WordWrap = false;
            // 
            // minSpec
            // 
            this.minSpec.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.minSpec.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatBasic;
            this.minSpec.ConsoleFontStyle = ElveZa.FontStyleType.RegReadWrite;
            this.minSpec.DecimalPlaces = -1;
            this.minSpec.Exclusive = false;
            this.minSpec.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold);
            this.minSpec.ForeColor = System.Drawing.Color.Navy;
            this.minSpec.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.minSpec, "minSpec");
            this.minSpec.Name = "minSpec";
            this.minSpec.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.minSpec.Offline = false;
            this.minSpec.TabIndex = 32;
            this.minSpec.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.minSpec.WordWrap = false;
            // 
            // consoleLabel6
            // 
            this.consoleLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel6.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatBasic;
            this.consoleLabel6.ConsoleFontStyle = ElveZa.FontStyleType.MediumLabel;
            this.consoleLabel6.DecimalPlaces = -1;
            this.consoleLabel6.Exclusive = false;
            this.consoleLabel6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel6, "consoleLabel6");
            this.consoleLabel6.Name = "consoleLabel6";
            this.consoleLabel6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel6.Offline = false;
            this.consoleLabel6.TabIndex = 31;
            this.consoleLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.consoleLabel6.WordWrap = false;
            // 
            // sampleCompTempDrop
            // 
            this.sampleCompTempDrop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.sampleCompTempDrop.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatBasic;
            this.sampleCompTempDrop.ConsoleFontStyle = ElveZa.FontStyleType.RegLabel;
            this.sampleCompTempDrop.DecimalPlaces = -1;
            this.sampleCompTempDrop.Exclusive = false;
            this.sampleCompTempDrop.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.sampleCompTempDrop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.sampleCompTempDrop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.sampleCompTempDrop, "sampleCompTempDrop");
            this.sampleCompTempDrop.Name = "sampleCompTempDrop";
            this.sampleCompTempDrop.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.sampleCompTempDrop.Offline = false;
            this.sampleCompTempDrop.TabIndex = 30;
            this.sampleCompTempDrop.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.sampleCompTempDrop.WordWrap = false;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatBasic;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.SmallLabel;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            this.consoleLabel2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.consoleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.TabIndex = 0;
            this.consoleLabel2.WordWrap = false;
            // 
            // consoleLabel7
            // 
            this.consoleLabel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel7.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatBasic;
            this.consoleLabel7.ConsoleFontStyle = ElveZa.FontStyleType.SmallLabel;
            this.consoleLabel7.DecimalPlaces = -1;
            this.consoleLabel7.Exclusive = false;
            this.consoleLabel7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.consoleLabel7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel7, "consoleLabel7");
            this.consoleLabel7.Name = "consoleLabel7";
            this.consoleLabel7.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel7.Offline = false;
            this.consoleLabel7.TabIndex = 24;
            this.consoleLabel7.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.consoleLabel7.WordWrap = false;
            // 
            // testPassed
            // 
            this.testPassed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.testPassed.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatBasic;
            this.testPassed.ConsoleFontStyle = ElveZa.FontStyleType.RegReadWrite;
            this.testPassed.DecimalPlaces = -1;
            this.testPassed.Exclusive = false;
            this.testPassed.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold);
            this.testPassed.ForeColor = System.Drawing.Color.Navy;
            this.testPassed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.testPassed, "testPassed");
            this.testPassed.Name = "testPassed";
            this.testPassed.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.testPassed.Offline = false;
            this.testPassed.TabIndex = 23;
            this.testPassed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.testPassed.WordWrap = false;
            // 
            // printButton
            // 
            this.printButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.printButton.BackColor = System.Drawing.Color.GreenYellow;
            this.printButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.printButton.ConsoleFontStyle = ElveZa.FontStyleType.RegButton;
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
            this.functionState.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatRaised;
            this.functionState.ConsoleFontStyle = ElveZa.FontStyleType.RegReadWrite;
            this.functionState.DecimalPlaces = -1;
            this.functionState.Exclusive = false;
            this.functionState.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold);
            this.functionState.ForeColor = System.Drawing.Color.Navy;
            this.functionState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.functionState, "functionState");
            this.functionState.Name = "functionState";
            this.functionState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.functionState.Offline = false;
            this.functionState.TabIndex = 23;
            this.functionState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.functionState.WordWrap = false;
            // 
            // resultsButton
            // 
            this.resultsButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.resultsButton.BackColor = System.Drawing.Color.GreenYellow;
            this.resultsButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.resultsButton.ConsoleFontStyle = ElveZa.FontStyleType.RegButton;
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
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.panel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatBasic;
            this.panel1.ConsoleFontStyle = ElveZa.FontStyleType.RegularLabels;
            this.panel1.Controls.Add(this.consoleLabel5);
            this.panel1.Controls.Add(this.consoleLabel3);
            this.panel1.Controls.Add(this.roomTempBox);
            this.panel1.Controls.Add(this.consoleLabel1);
            this.panel1.Controls.Add(this.sampleSetpointBox);
            this.panel1.Controls.Add(this.consoleLabel8);
            this.panel1.Controls.Add(this.consoleLabel14);
            this.panel1.Controls.Add(this.sampleTempBox);
            this.panel1.Controls.Add(this.consoleLabel16);
            this.panel1.Controls.Add(this.consoleLabel10);
            this.panel1.Exclusive = false;
            this.panel1.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
            this.panel1.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.Offline = false;
            this.panel1.RoundedCorners = true;
            this.panel1.TabIndex = 145;
            // 
            // consoleLabel5
            // 
            this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel5.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatBasic;
            this.consoleLabel5.ConsoleFontStyle = ElveZa.FontStyleType.RegLabel;
            this.consoleLabel5.DecimalPlaces = -1;
            this.consoleLabel5.Exclusive = false;
            this.consoleLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
            this.consoleLabel5.Name = "consoleLabel5";
            this.consoleLabel5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel5.Offline = false;
            this.consoleLabel5.TabIndex = 29;
            this.consoleLabel5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.consoleLabel5.WordWrap = false;
            // 
            // consoleLabel3
            // 
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatBasic;
            this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.RegLabel;
            this.consoleLabel3.DecimalPlaces = -1;
            this.consoleLabel3.Exclusive = false;
            this.consoleLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
            this.consoleLabel3.Name = "consoleLabel3";
            this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel3.Offline = false;
            this.consoleLabel3.TabIndex = 27;
            this.consoleLabel3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.consoleLabel3.WordWrap = false;
            // 
            // roomTempBox
            // 
            this.roomTempBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.roomTempBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatBasic;
            this.roomTempBox.ConsoleFontStyle = ElveZa.FontStyleType.RegReadWrite;
            this.roomTempBox.DecimalPlaces = -1;
            this.roomTempBox.Exclusive = false;
            this.roomTempBox.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold);
            this.roomTempBox.ForeColor = System.Drawing.Color.Navy;
            this.roomTempBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.roomTempBox, "roomTempBox");
            this.roomTempBox.Name = "roomTempBox";
            this.roomTempBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.roomTempBox.Offline = false;
            this.roomTempBox.TabIndex = 26;
            this.roomTempBox.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.roomTempBox.WordWrap = false;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatBasic;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.MediumLabel;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            this.consoleLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.TabIndex = 28;
            this.consoleLabel1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.consoleLabel1.WordWrap = false;
            // 
            // sampleSetpointBox
            // 
            this.sampleSetpointBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.sampleSetpointBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatBasic;
            this.sampleSetpointBox.ConsoleFontStyle = ElveZa.FontStyleType.RegReadWrite;
            this.sampleSetpointBox.DecimalPlaces = -1;
            this.sampleSetpointBox.Exclusive = false;
            this.sampleSetpointBox.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold);
            this.sampleSetpointBox.ForeColor = System.Drawing.Color.Navy;
            this.sampleSetpointBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.sampleSetpointBox, "sampleSetpointBox");
            this.sampleSetpointBox.Name = "sampleSetpointBox";
            this.sampleSetpointBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.sampleSetpointBox.Offline = false;
            this.sampleSetpointBox.TabIndex = 8;
            this.sampleSetpointBox.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.sampleSetpointBox.WordWrap = false;
            // 
            // consoleLabel8
            // 
            this.consoleLabel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel8.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatBasic;
            this.consoleLabel8.ConsoleFontStyle = ElveZa.FontStyleType.MediumLabel;
            this.consoleLabel8.DecimalPlaces = -1;
            this.consoleLabel8.Exclusive = false;
            this.consoleLabel8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel8, "consoleLabel8");
            this.consoleLabel8.Name = "consoleLabel8";
            this.consoleLabel8.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel8.Offline = false;
            this.consoleLabel8.TabIndex = 8;
            this.consoleLabel8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.consoleLabel8.WordWrap = false;
            // 
            // consoleLabel14
            // 
            this.consoleLabel14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel14.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatBasic;
            this.consoleLabel14.ConsoleFontStyle = ElveZa.FontStyleType.RegLabel;
            this.consoleLabel14.DecimalPlaces = -1;
            this.consoleLabel14.Exclusive = false;
            this.consoleLabel14.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel14, "consoleLabel14");
            this.consoleLabel14.Name = "consoleLabel14";
            this.consoleLabel14.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel14.Offline = false;
            this.consoleLabel14.TabIndex = 16;
            this.consoleLabel14.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.consoleLabel14.WordWrap = false;
            // 
            // sampleTempBox
            // 
            this.sampleTempBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.sampleTempBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatBasic;
            this.sampleTempBox.ConsoleFontStyle = ElveZa.FontStyleType.RegReadWrite;
            this.sampleTempBox.DecimalPlaces = -1;
            this.sampleTempBox.Exclusive = false;
            this.sampleTempBox.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold);
            this.sampleTempBox.ForeColor = System.Drawing.Color.Navy;
            this.sampleTempBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.sampleTempBox, "sampleTempBox");
            this.sampleTempBox.Name = "sampleTempBox";
            this.sampleTempBox.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.sampleTempBox.Offline = false;
            this.sampleTempBox.TabIndex = 19;
            this.sampleTempBox.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.sampleTempBox.WordWrap = false;
            // 
            // consoleLabel16
            // 
            this.consoleLabel16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel16.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatBasic;
            this.consoleLabel16.ConsoleFontStyle = ElveZa.FontStyleType.MediumLabel;
            this.consoleLabel16.DecimalPlaces = -1;
            this.consoleLabel16.Exclusive = false;
            this.consoleLabel16.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel16, "consoleLabel16");
            this.consoleLabel16.Name = "consoleLabel16";
            this.consoleLabel16.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel16.Offline = false;
            this.consoleLabel16.TabIndex = 22;
            this.consoleLabel16.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.consoleLabel16.WordWrap = false;
            // 
            // consoleLabel10
            // 
            this.consoleLabel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel10.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatBasic;
            this.consoleLabel10.ConsoleFontStyle = ElveZa.FontStyleType.SmallLabel;
            this.consoleLabel10.DecimalPlaces = -1;
            this.consoleLabel10.Exclusive = false;
            this.consoleLabel10.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.consoleLabel10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel10, "consoleLabel10");
            this.consoleLabel10.Name = "consoleLabel10";
            this.consoleLabel10.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel10.Offline = false;
            this.consoleLabel10.TabIndex = 25;
            this.consoleLabel10.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.consoleLabel10.WordWrap = false;
            // 
            // instructions
            // 
            this.instructions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.instructions.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatRaised;
            this.instructions.ConsoleFontStyle = ElveZa.FontStyleType.RegReadWrite;
            this.instructions.DecimalPlaces = -1;
            this.instructions.Exclusive = false;
            this.instructions.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold);
            this.instructions.ForeColor = System.Drawing.Color.Navy;
            this.instructions.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.instructions, "instructions");
            this.instructions.Name = "instructions";
            this.instructions.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.instructions.Offline = false;
            this.instructions.TabIndex = 146;
            this.instructions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.instructions.WordWrap = false;
            // 
            // helpButton
            // 
            this.helpButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.RegButton;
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
            this.helpButton.Visible = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // CompartmentTemperatureTestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ClientSize = new System.Drawing.Size(479, 227);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.instructions);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.resultsButton);
            this.Controls.Add(this.functionState);
            this.Controls.Add(this.resultsPanel);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.startStopButton);
            this.Name = "CompartmentTemperatureTestForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Activated += new System.EventHandler(this.CompartmentTemperatureTestForm_Activated);
            this.Deactivate += new System.EventHandler(this.CompartmentTemperatureTestForm_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            this.resultsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxSpec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minSpec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleCompTempDrop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.testPassed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.roomTempBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleSetpointBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleTempBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.instructions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// components is never assigned in this class, so disposal rests on base.Dispose;
        /// exceptions there are logged rather than thrown.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            try
            {
                if( disposing )
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                base.Dispose(disposing);
            }
            catch (Exception x)
            {
                TraceLog.WriteException(x);
            }
        }


        /// <summary>
        /// Clears the results
        /// </summary>
        protected override void ClearResults()
        {
            // Only the verdict and spec labels are cleared; the temperature boxes keep their last
            // values until new status or results arrive.
            testPassed.Text = "";
            minSpec.Text = "";
            maxSpec.Text = "";
        }


        /// <summary>
        /// Gets the specified results
        /// </summary>
        protected override void GetResults(out string resultsXml, out bool xmlResults)
        {
            // The remote call's boolean return becomes xmlResults, and the result XML comes back
            // through the out parameter.
            xmlResults = iRemoterFTN.GetHeaterCoolerUserCheckResults(out resultsXml);
        }


        /// <summary>
        /// Starts this functions
        /// </summary>
        protected override bool Start()
        {  
            // Disabling Print here stops a report of the earlier run from being printed while the
            // new check is running. Start reports success without checking the remote call.
            printButton.Enabled = false;
            functionState.Text = "";
            iRemoterFTN.HeaterCoolerUserCheck();
            return (true);
        }


        /// <summary>
        /// Aborts by stopping the instrument
        /// </summary>
        protected override void InstrumentAbort()
        {
            // An abort is carried out by resetting the autosampler rather than by a dedicated stop
            // command.
            iRemoterFTN.ResetAutosampler();
        }


        /// <summary>
        /// Handles the first status returning from the instrument
        /// </summary>
        /// <param name="asRoot"></param>
        protected override void FirstStatus(XmlNode asRoot)
        {
            // The localized off-state name is compared with SampleTempState; when they match, the
            // setpoint box shows the console's off text instead of a number. The XmlNode indexer
            // returns null for a missing element, so a missing field throws when InnerText is
            // read.
            string SAMPLE_TEMP_OFF = Resources.GetICSEnumeration("tPIDTempControlState", "PIDTempControlState_1");
            string setTemp = asRoot["SampleTempState"].InnerText;
            if (setTemp == SAMPLE_TEMP_OFF)
                setTemp = ConsoleTextBox.OffText;
            else
                setTemp = asRoot["SampleTempSetPointDegC"].InnerText;

            sampleSetpointBox.Text = setTemp;
            sampleTempBox.Text = asRoot["SampleTemperatureDegC"].InnerText;
            roomTempBox.Text = asRoot["AmbientTemperatureDegC"].InnerText;

            // This compares the text just shown in the setpoint box with the off-state name,
            // ignoring case. The instructions are filled in and enabled only on a match and are
            // disabled otherwise.
            if (String.Equals( sampleSetpointBox.Text, SAMPLE_TEMP_OFF, StringComparison.OrdinalIgnoreCase ))
            {
                instructions.Text = Resources.GetString("SMCompartmentTemperatureTestInstructions"); 
                instructions.Enabled = true;
            }

            else
                instructions.Enabled = false;
           
        }


        /// <summary>
        /// Displays the specified results
        /// </summary>
        /// <param name="resultsRoot"></param>
        protected override void DisplayResults(XmlNode resultsRoot)
        {
            xmlResult = resultsRoot.OuterXml;
            sampleTempBox.Text = resultsRoot["ActualCompartmentDegC"].InnerText;
            sampleSetpointBox.Text = resultsRoot["CompartmentSetPointDegC"].InnerText;
            roomTempBox.Text = resultsRoot["AmbientDegC"].InnerText;
            minSpec.Text = resultsRoot["MinSampleSupTempDegC"].InnerText;
            maxSpec.Text = resultsRoot["MaxSampleSupTempDegC"].InnerText;
            
            double  temp = Convert.ToDouble(resultsRoot["ActualCompartmentDegC"].InnerText);
            double  min = Convert.ToDouble(resultsRoot["MinSampleSupTempDegC"].InnerText);
            double  max = Convert.ToDouble(resultsRoot["MaxSampleSupTempDegC"].InnerText);
            
            if (temp >= min && temp <= max)
            {
                testPassed.Text = YES;
                passed = true;
            }
            else
            {
                testPassed.Text = NO;
                passed = false;
            }
            
            // Enabled only after xmlResult is set, so the print handler always has XML to convert.
            printButton.Enabled = true;
        }


        /// <summary>
        /// Returns a queue containing the status and any required data from the
        /// diagnostic set being run
        /// </summary>
        /// <returns></returns>
        protected override System.Collections.Queue GetStatusAndData()
        {
            // The queue holds a single item, the autosampler status XML, read once per call.
            System.Collections.Queue _returnData = new System.Collections.Queue();
            _returnData.Enqueue(iRemoterFTN.AutosamplerStatusXml);
            return _returnData;
        }


        /// <summary>
        /// Click even for print button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printButton_Click(object sender, System.EventArgs e)
        {
            //This method formats the return xml string into a string with a line feed as delimiter.
            string xmlText = XmlToText(xmlResult);
            // Print comes from the base dialog and receives the formatted text, or the raw XML if
            // formatting failed.
            Print(xmlText);
        }

        /// <summary>
        /// Builds the printable report from result XML using the same inclusive pass rule as
        /// DisplayResults. On any exception (bad XML, a missing element, an unparsable number or a
        /// bad format string) it logs the error and falls through to return the input XML
        /// unchanged.
        /// </summary>
        public static string XmlToText(string xmlIn)
        {
            try
            {
                string functionName = Resources.GetString("HeaterCoolerUserCheck");
                string functionId = Resources.GetICSEnumeration("tFunction", "Fid_SampleHeaterCoolerUserCheck_1208");

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlIn);
                XmlNode root = doc.DocumentElement;

                StringBuilder strB = new StringBuilder();
                // Formatting happens in two stages: the test-results template is first filled with
                // the instrument name, and the resulting string is then used as a format for the
                // function name.
                string testFormat = string.Format(Resources.GetString("SMTest_Results"), Resources.GetString("InstrumentName"));
                strB.AppendFormat(testFormat, functionName);

                double temp = Convert.ToDouble(root["ActualCompartmentDegC"].InnerText);
                double min = Convert.ToDouble(root["MinSampleSupTempDegC"].InnerText);
                double max = Convert.ToDouble(root["MaxSampleSupTempDegC"].InnerText);

                string passFail;
                if (temp >= min && temp <= max)
                    passFail = Resources.GetString("Passed");
                else
                    passFail = Resources.GetString("Failed");

                strB.AppendFormat(Resources.GetString("SMCal_Test"), passFail);
                strB.AppendFormat(Resources.GetString("SMHeaterCoolerUser_SampleTemp"), root["ActualCompartmentDegC"].InnerText);
                strB.AppendFormat(Resources.GetString("SMHeaterCoolerUser_SampleSetpointTemp"), root["CompartmentSetPointDegC"].InnerText);
                strB.AppendFormat(Resources.GetString("SMHeaterCoolerUser_RoomTemp"), root["AmbientDegC"].InnerText);
                // The specification line takes two arguments, min then max, taken from the result
                // elements as raw text.
                strB.AppendFormat(Resources.GetString("SMHeaterCoolerUser_Specification"), root["MinSampleSupTempDegC"].InnerText, root["MaxSampleSupTempDegC"].InnerText);

                return strB.ToString();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }

            return xmlIn;
        }


        /// <summary>
        /// When the base dialog is not already showing results, this simulates a Results click so
        /// they appear automatically.
        /// </summary>
        protected override void OnDiagResultsAvailable()
        {
            if (!bShowResults)
                resultsButton_Click(this, new EventArgs());
        }

        private void CompartmentTemperatureTestForm_Activated(object sender, System.EventArgs e)
        {
            // The current help target is saved before this dialog's own help ID is set, so
            // Deactivate can restore it.
            F1HelpFilter.GetHelpID(ref filename, ref keyword, ref chmfilename);
            F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_CompTempTest");
        }

        private void CompartmentTemperatureTestForm_Deactivate(object sender, System.EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(filename, keyword,chmfilename);
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            // The help button is hidden in the designer, so this runs only if other code makes it
            // visible.
            F1HelpFilter.ShowContextHelp();
        }
    }
}
