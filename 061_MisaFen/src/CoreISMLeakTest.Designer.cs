using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ElveZa;
using ElveZa;
using INSTRUMENTIFCLib;
using ElveZa.TalriLia;

namespace MisaFen
{
    /// <summary>
    /// CoreISMLeakTest - implements the ISM LeakTest diagnostics function
    /// </summary>
    public partial class CoreISMLeakTest : ElveZa.DiagDialogBaseClass
    {
        /// <summary>
        /// Designer-generated layout for the three tabs; each BeginInit and SuspendLayout is
        /// matched by EndInit and ResumeLayout at the end, so add controls between them.
        /// </summary>
        private void InitializeComponent()
        {
            this.startStopButton = new ElveZa.ConsoleButton();
            this.runTimeCounter = new Talrelor.Controls.CounterControl();
            this.paramSolventPrimeCheckBox = new ElveZa.ConsoleCheckBox();
            this.paramSolventADropDown = new ElveZa.ConsoleDropdown();
            this.paramSolventARadioButton = new ElveZa.ConsoleRadioButton();
            this.resultsPriExplanationLabel = new ElveZa.ConsoleLabel();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.paramPressurePriValueLabel = new ElveZa.ConsoleLabel();
            this.paramPressurePriPsiLabel = new ElveZa.ConsoleLabel();
            this.paramPressureAccPsiLabel = new ElveZa.ConsoleLabel();
            this.paramPressureAccTextBox = new ElveZa.ConsoleTextBox();
            this.paramPressurePriLabel = new ElveZa.ConsoleLabel();
            this.paramPressureAccLabel = new ElveZa.ConsoleLabel();
            this.paramEndPointIncludeNeedleCheckBox = new ElveZa.ConsoleCheckBox();
            this.paramEndPointVentValveRadioButton = new ElveZa.ConsoleRadioButton();
            this.paramEndPointColumnRadioButton = new ElveZa.ConsoleRadioButton();
            this.resultsAccMaximumPressurePsiLabel = new ElveZa.ConsoleLabel();
            this.resultsAccCompressedVolumeUlLabel = new ElveZa.ConsoleLabel();
            this.resultsAccPercentOfStrokePercentLabel = new ElveZa.ConsoleLabel();
            this.resultsAccLeakRateNlMinLabel = new ElveZa.ConsoleLabel();
            this.resultsPriMaximumPressureLabel = new ElveZa.ConsoleLabel();
            this.resultsAccMaximumPressureLabel = new ElveZa.ConsoleLabel();
            this.resultsPriCompressedVolumeLabel = new ElveZa.ConsoleLabel();
            this.resultsAccCompressedVolumeLabel = new ElveZa.ConsoleLabel();
            this.resultsPriPercentOfStrokeLabel = new ElveZa.ConsoleLabel();
            this.resultsAccPercentOfStrokeLabel = new ElveZa.ConsoleLabel();
            this.resultsPriLeakRateLabel = new ElveZa.ConsoleLabel();
            this.resultsAccLeakRateLabel = new ElveZa.ConsoleLabel();
            this.resultsAccLabel = new ElveZa.ConsoleLabel();
            this.resultsPriLabel = new ElveZa.ConsoleLabel();
            this.resultsMaximumPressureLabel = new ElveZa.ConsoleLabel();
            this.resultsCompressedVolumeLabel = new ElveZa.ConsoleLabel();
            this.resultsPercentOfStrokeLabel = new ElveZa.ConsoleLabel();
            this.resultsLeakRateLabel = new ElveZa.ConsoleLabel();
            this.resultsAccExplanationLabel = new ElveZa.ConsoleLabel();
            this.statusAccLeakRateLabel = new ElveZa.ConsoleLabel();
            this.statusAccPressureLabel = new ElveZa.ConsoleLabel();
            this.statusPriLeakRateLabel = new ElveZa.ConsoleLabel();
            this.statusPriPressureLabel = new ElveZa.ConsoleLabel();
            this.statusLeakRateLabel = new ElveZa.ConsoleLabel();
            this.statusPressureLabel = new ElveZa.ConsoleLabel();
            this.statusPriLabel = new ElveZa.ConsoleLabel();
            this.statusAccLabel = new ElveZa.ConsoleLabel();
            this.runTimeLabel = new ElveZa.ConsoleLabel();
            this.closeButton = new ElveZa.ConsoleButton();
            this.resultsPrintButton = new ElveZa.ConsoleButton();
            this.tabControl = new ElveZa.ConsoleTabControl();
            this.parametersTab = new Crownwood.DotNetMagic.Controls.TabPage();
            this.mainLineTextBox = new System.Windows.Forms.TextBox();
            this.endPointLabel = new System.Windows.Forms.Label();
            this.primeCheckBoxLabel = new System.Windows.Forms.Label();
            this.LeakTestIntroLabel = new System.Windows.Forms.Label();
            this.paramRetriesEndLabel = new ElveZa.ConsoleLabel();
            this.paramRetriesTextBox = new ElveZa.ConsoleTextBox();
            this.paramRetriesBeginLabel = new ElveZa.ConsoleLabel();
            this.statusTab = new Crownwood.DotNetMagic.Controls.TabPage();
            this.statusPreviousResultValueLabel = new ElveZa.ConsoleLabel();
            this.statusTestAttemptValueLabel = new ElveZa.ConsoleLabel();
            this.statusPreviousResultLabel = new ElveZa.ConsoleLabel();
            this.statusTestAttemptLabel = new ElveZa.ConsoleLabel();
            this.leakTestPlot = new ElveZa.StatusPlot();
            this.resultsTab = new Crownwood.DotNetMagic.Controls.TabPage();
            this.resultsTestAttemptsLabel = new ElveZa.ConsoleLabel();
            this.resultsTestAttemptsValueLabel = new ElveZa.ConsoleLabel();
            this.resultsCompressionAttemptsLabel = new ElveZa.ConsoleLabel();
            this.resultsPriCompressionAttemptsLabel = new ElveZa.ConsoleLabel();
            this.resultsAccCompressionAttemptsLabel = new ElveZa.ConsoleLabel();
            this.resultsPriMaximumPressurePsiLabel = new ElveZa.ConsoleLabel();
            this.resultsPriCompressedVolumeUlLabel = new ElveZa.ConsoleLabel();
            this.resultsPriPercentOfStrokePercentLabel = new ElveZa.ConsoleLabel();
            this.resultsPriLeakRateNlMinLabel = new ElveZa.ConsoleLabel();
            this.resultsResultLabel = new ElveZa.ConsoleLabel();
            this.functionStateLabel = new ElveZa.ConsoleLabel();
            this.solventLineLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramSolventPrimeCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramSolventADropDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramSolventARadioButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPriExplanationLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramPressurePriValueLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramPressurePriPsiLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramPressureAccPsiLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramPressureAccTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramPressurePriLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramPressureAccLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramEndPointIncludeNeedleCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramEndPointVentValveRadioButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramEndPointColumnRadioButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsAccMaximumPressurePsiLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsAccCompressedVolumeUlLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsAccPercentOfStrokePercentLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsAccLeakRateNlMinLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPriMaximumPressureLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsAccMaximumPressureLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPriCompressedVolumeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsAccCompressedVolumeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPriPercentOfStrokeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsAccPercentOfStrokeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPriLeakRateLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsAccLeakRateLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsAccLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPriLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsMaximumPressureLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsCompressedVolumeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPercentOfStrokeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsLeakRateLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsAccExplanationLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusAccLeakRateLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusAccPressureLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPriLeakRateLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPriPressureLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLeakRateLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPressureLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPriLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusAccLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPrintButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.parametersTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paramRetriesEndLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramRetriesTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramRetriesBeginLabel)).BeginInit();
            this.statusTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPreviousResultValueLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusTestAttemptValueLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPreviousResultLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusTestAttemptLabel)).BeginInit();
            this.resultsTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultsTestAttemptsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsTestAttemptsValueLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsCompressionAttemptsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPriCompressionAttemptsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsAccCompressionAttemptsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPriMaximumPressurePsiLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPriCompressedVolumeUlLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPriPercentOfStrokePercentLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPriLeakRateNlMinLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsResultLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionStateLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // startStopButton
            // 
            this.startStopButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.startStopButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.startStopButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.startStopButton.ConsoleFontStyle = ElveZa.FontStyleType.ImportantTextCommandButtons;
            this.startStopButton.Exclusive = false;
            this.startStopButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.startStopButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.startStopButton.ForeColor = System.Drawing.Color.Black;
            this.startStopButton.HasError = false;
            this.startStopButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.startStopButton.Location = new System.Drawing.Point(568, 445);
            this.startStopButton.Name = "startStopButton";
            this.startStopButton.Offline = false;
            this.startStopButton.Size = new System.Drawing.Size(75, 24);
            this.startStopButton.TabIndex = 3;
            this.startStopButton.Text = "Start";
            this.startStopButton.ToolTip = "";
            this.startStopButton.UseVisualStyleBackColor = false;
            // 
            // runTimeCounter
            // 
            this.runTimeCounter.AboveSetPointFillColor = System.Drawing.Color.Green;
            this.runTimeCounter.AboveWarningPointFillColor = System.Drawing.Color.Green;
            this.runTimeCounter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.runTimeCounter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.runTimeCounter.BackFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.runTimeCounter.BelowSetFillColor = System.Drawing.Color.Green;
            this.runTimeCounter.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.runTimeCounter.ConsoleFontStyle = ElveZa.FontStyleType.ReadOnly;
            this.runTimeCounter.CounterHeight = 20;
            this.runTimeCounter.CounterY = 1;
            this.runTimeCounter.DecimalPlaces = 1;
            this.runTimeCounter.EnableThumbDragging = false;
            this.runTimeCounter.EnableWarningPoint = false;
            this.runTimeCounter.Exclusive = false;
            this.runTimeCounter.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.runTimeCounter.ForeColor = System.Drawing.Color.Navy;
            this.runTimeCounter.Location = new System.Drawing.Point(16, 445);
            this.runTimeCounter.Maximum = 100;
            this.runTimeCounter.Minimum = 0;
            this.runTimeCounter.Name = "runTimeCounter";
            this.runTimeCounter.Offline = false;
            this.runTimeCounter.SetPoint = 100;
            this.runTimeCounter.ShowExtents = true;
            this.runTimeCounter.ShowMaximum = true;
            this.runTimeCounter.ShowSetPointLine = true;
            this.runTimeCounter.ShowTickMarks = false;
            this.runTimeCounter.ShowWarningPointLine = false;
            this.runTimeCounter.Size = new System.Drawing.Size(256, 36);
            this.runTimeCounter.TabIndex = 1;
            this.runTimeCounter.Text = null;
            this.runTimeCounter.Unbounded = true;
            this.runTimeCounter.Value = 0;
            this.runTimeCounter.WarningPoint = 90;
            // 
            // paramSolventPrimeCheckBox
            // 
            this.paramSolventPrimeCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.paramSolventPrimeCheckBox.Checked = true;
            this.paramSolventPrimeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.paramSolventPrimeCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.paramSolventPrimeCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.paramSolventPrimeCheckBox.Exclusive = false;
            this.paramSolventPrimeCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.paramSolventPrimeCheckBox.ForeColor = System.Drawing.Color.Navy;
            this.paramSolventPrimeCheckBox.HasError = false;
            this.paramSolventPrimeCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.paramSolventPrimeCheckBox.Location = new System.Drawing.Point(296, 161);
            this.paramSolventPrimeCheckBox.Name = "paramSolventPrimeCheckBox";
            this.paramSolventPrimeCheckBox.Offline = false;
            this.paramSolventPrimeCheckBox.Size = new System.Drawing.Size(133, 18);
            this.paramSolventPrimeCheckBox.TabIndex = 8;
            this.paramSolventPrimeCheckBox.Text = "Prime for 2 min";
            this.paramSolventPrimeCheckBox.ToolTip = "";
            this.paramSolventPrimeCheckBox.UseVisualStyleBackColor = false;
            // 
            // paramSolventADropDown
            // 
            this.paramSolventADropDown.BackColor = System.Drawing.Color.White;
            this.paramSolventADropDown.ConsoleBackStyle = ElveZa.BackgroundStyleType.ReadWriteText;
            this.paramSolventADropDown.ConsoleFontStyle = ElveZa.FontStyleType.EditBoxValues;
            this.paramSolventADropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.paramSolventADropDown.Enabled = false;
            this.paramSolventADropDown.Exclusive = false;
            this.paramSolventADropDown.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.paramSolventADropDown.ForeColor = System.Drawing.Color.Navy;
            this.paramSolventADropDown.HasError = false;
            this.paramSolventADropDown.ItemHeight = 13;
            this.paramSolventADropDown.Location = new System.Drawing.Point(296, 194);
            this.paramSolventADropDown.Name = "paramSolventADropDown";
            this.paramSolventADropDown.Offline = false;
            this.paramSolventADropDown.Size = new System.Drawing.Size(56, 21);
            this.paramSolventADropDown.TabIndex = 4;
            this.paramSolventADropDown.ToolTip = "";
            this.paramSolventADropDown.Visible = false;
            // 
            // paramSolventARadioButton
            // 
            this.paramSolventARadioButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.paramSolventARadioButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.paramSolventARadioButton.Checked = true;
            this.paramSolventARadioButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.paramSolventARadioButton.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.paramSolventARadioButton.Exclusive = false;
            this.paramSolventARadioButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.paramSolventARadioButton.ForeColor = System.Drawing.Color.Navy;
            this.paramSolventARadioButton.HasError = false;
            this.paramSolventARadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.paramSolventARadioButton.Location = new System.Drawing.Point(0, 356);
            this.paramSolventARadioButton.Name = "paramSolventARadioButton";
            this.paramSolventARadioButton.Offline = false;
            this.paramSolventARadioButton.Size = new System.Drawing.Size(118, 24);
            this.paramSolventARadioButton.TabIndex = 0;
            this.paramSolventARadioButton.TabStop = true;
            this.paramSolventARadioButton.Text = "Solvent Line";
            this.paramSolventARadioButton.ToolTip = "";
            this.paramSolventARadioButton.UseVisualStyleBackColor = false;
            // 
            // resultsPriExplanationLabel
            // 
            this.resultsPriExplanationLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsPriExplanationLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast2;
            this.resultsPriExplanationLabel.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.resultsPriExplanationLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsPriExplanationLabel.DecimalPlaces = -1;
            this.resultsPriExplanationLabel.Exclusive = false;
            this.resultsPriExplanationLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.resultsPriExplanationLabel.ForeColor = System.Drawing.Color.Navy;
            this.resultsPriExplanationLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.resultsPriExplanationLabel.Location = new System.Drawing.Point(472, 48);
            this.resultsPriExplanationLabel.Name = "resultsPriExplanationLabel";
            this.resultsPriExplanationLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsPriExplanationLabel.Offline = false;
            this.resultsPriExplanationLabel.Size = new System.Drawing.Size(248, 40);
            this.resultsPriExplanationLabel.TabIndex = 4;
            this.resultsPriExplanationLabel.Text = "Explanation";
            this.resultsPriExplanationLabel.WordWrap = true;
            // 
            // paramPressurePriValueLabel
            // 
            this.paramPressurePriValueLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.paramPressurePriValueLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast2;
            this.paramPressurePriValueLabel.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.paramPressurePriValueLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.paramPressurePriValueLabel.DecimalPlaces = 0;
            this.paramPressurePriValueLabel.Exclusive = false;
            this.paramPressurePriValueLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.paramPressurePriValueLabel.ForeColor = System.Drawing.Color.Navy;
            this.paramPressurePriValueLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.paramPressurePriValueLabel.Location = new System.Drawing.Point(296, 97);
            this.paramPressurePriValueLabel.Name = "paramPressurePriValueLabel";
            this.paramPressurePriValueLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.paramPressurePriValueLabel.Offline = false;
            this.paramPressurePriValueLabel.Size = new System.Drawing.Size(48, 21);
            this.paramPressurePriValueLabel.TabIndex = 4;
            this.paramPressurePriValueLabel.Text = "12000";
            this.paramPressurePriValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.paramPressurePriValueLabel.WordWrap = false;
            // 
            // paramPressurePriPsiLabel
            // 
            this.paramPressurePriPsiLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.paramPressurePriPsiLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.paramPressurePriPsiLabel.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.paramPressurePriPsiLabel.DecimalPlaces = -1;
            this.paramPressurePriPsiLabel.Exclusive = false;
            this.paramPressurePriPsiLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.paramPressurePriPsiLabel.ForeColor = System.Drawing.Color.Navy;
            this.paramPressurePriPsiLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.paramPressurePriPsiLabel.Location = new System.Drawing.Point(352, 99);
            this.paramPressurePriPsiLabel.Name = "paramPressurePriPsiLabel";
            this.paramPressurePriPsiLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.paramPressurePriPsiLabel.Offline = false;
            this.paramPressurePriPsiLabel.Size = new System.Drawing.Size(32, 16);
            this.paramPressurePriPsiLabel.TabIndex = 5;
            this.paramPressurePriPsiLabel.Text = "psi";
            this.paramPressurePriPsiLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.paramPressurePriPsiLabel.WordWrap = false;
            // 
            // paramPressureAccPsiLabel
            // 
            this.paramPressureAccPsiLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.paramPressureAccPsiLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.paramPressureAccPsiLabel.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.paramPressureAccPsiLabel.DecimalPlaces = -1;
            this.paramPressureAccPsiLabel.Exclusive = false;
            this.paramPressureAccPsiLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.paramPressureAccPsiLabel.ForeColor = System.Drawing.Color.Navy;
            this.paramPressureAccPsiLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.paramPressureAccPsiLabel.Location = new System.Drawing.Point(352, 66);
            this.paramPressureAccPsiLabel.Name = "paramPressureAccPsiLabel";
            this.paramPressureAccPsiLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.paramPressureAccPsiLabel.Offline = false;
            this.paramPressureAccPsiLabel.Size = new System.Drawing.Size(32, 16);
            this.paramPressureAccPsiLabel.TabIndex = 2;
            this.paramPressureAccPsiLabel.Text = "psi";
            this.paramPressureAccPsiLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.paramPressureAccPsiLabel.WordWrap = false;
            // 
            // paramPressureAccTextBox
            // 
            this.paramPressureAccTextBox.BackColor = System.Drawing.Color.White;
            this.paramPressureAccTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.paramPressureAccTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.ReadWriteText;
            this.paramPressureAccTextBox.ConsoleFontStyle = ElveZa.FontStyleType.EditBoxValues;
            this.paramPressureAccTextBox.DecimalPlaces = 0;
            this.paramPressureAccTextBox.Exclusive = false;
            this.paramPressureAccTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.paramPressureAccTextBox.ForeColor = System.Drawing.Color.Navy;
            this.paramPressureAccTextBox.HasError = false;
            this.paramPressureAccTextBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.EditValueFromDb;
            this.paramPressureAccTextBox.InvariantText = "14000";
            this.paramPressureAccTextBox.Location = new System.Drawing.Point(296, 65);
            this.paramPressureAccTextBox.Maximum = 14000F;
            this.paramPressureAccTextBox.Minimum = 3000F;
            this.paramPressureAccTextBox.Name = "paramPressureAccTextBox";
            this.paramPressureAccTextBox.OffIsZero = false;
            this.paramPressureAccTextBox.Offline = false;
            this.paramPressureAccTextBox.Size = new System.Drawing.Size(48, 21);
            this.paramPressureAccTextBox.TabIndex = 1;
            this.paramPressureAccTextBox.Text = "14000";
            this.paramPressureAccTextBox.ToolTip = null;
            this.paramPressureAccTextBox.ValidationElement = "";
            this.paramPressureAccTextBox.ValidationSchema = "";
            this.paramPressureAccTextBox.ValidationXPath = null;
            this.paramPressureAccTextBox.Value = 14000F;
            this.paramPressureAccTextBox.TextChanged += new System.EventHandler(this.paramPressureAccTextBox_TextChanged);
            // 
            // paramPressurePriLabel
            // 
            this.paramPressurePriLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.paramPressurePriLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.paramPressurePriLabel.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.paramPressurePriLabel.DecimalPlaces = -1;
            this.paramPressurePriLabel.Exclusive = false;
            this.paramPressurePriLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.paramPressurePriLabel.ForeColor = System.Drawing.Color.Navy;
            this.paramPressurePriLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.paramPressurePriLabel.Location = new System.Drawing.Point(13, 99);
            this.paramPressurePriLabel.Name = "paramPressurePriLabel";
            this.paramPressurePriLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.paramPressurePriLabel.Offline = false;
            this.paramPressurePriLabel.Size = new System.Drawing.Size(243, 19);
            this.paramPressurePriLabel.TabIndex = 3;
            this.paramPressurePriLabel.Text = "Primary:";
            this.paramPressurePriLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.paramPressurePriLabel.WordWrap = false;
            // 
            // paramPressureAccLabel
            // 
            this.paramPressureAccLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.paramPressureAccLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.paramPressureAccLabel.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.paramPressureAccLabel.DecimalPlaces = -1;
            this.paramPressureAccLabel.Exclusive = false;
            this.paramPressureAccLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.paramPressureAccLabel.ForeColor = System.Drawing.Color.Navy;
            this.paramPressureAccLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.paramPressureAccLabel.Location = new System.Drawing.Point(13, 65);
            this.paramPressureAccLabel.Name = "paramPressureAccLabel";
            this.paramPressureAccLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.paramPressureAccLabel.Offline = false;
            this.paramPressureAccLabel.Size = new System.Drawing.Size(243, 19);
            this.paramPressureAccLabel.TabIndex = 0;
            this.paramPressureAccLabel.Text = "Accumulator:";
            this.paramPressureAccLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.paramPressureAccLabel.WordWrap = false;
            // 
            // paramEndPointIncludeNeedleCheckBox
            // 
            this.paramEndPointIncludeNeedleCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.paramEndPointIncludeNeedleCheckBox.Checked = true;
            this.paramEndPointIncludeNeedleCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.paramEndPointIncludeNeedleCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.paramEndPointIncludeNeedleCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.paramEndPointIncludeNeedleCheckBox.Exclusive = false;
            this.paramEndPointIncludeNeedleCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.paramEndPointIncludeNeedleCheckBox.ForeColor = System.Drawing.Color.Navy;
            this.paramEndPointIncludeNeedleCheckBox.HasError = false;
            this.paramEndPointIncludeNeedleCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.paramEndPointIncludeNeedleCheckBox.Location = new System.Drawing.Point(315, 348);
            this.paramEndPointIncludeNeedleCheckBox.Name = "paramEndPointIncludeNeedleCheckBox";
            this.paramEndPointIncludeNeedleCheckBox.Offline = false;
            this.paramEndPointIncludeNeedleCheckBox.Size = new System.Drawing.Size(238, 32);
            this.paramEndPointIncludeNeedleCheckBox.TabIndex = 9;
            this.paramEndPointIncludeNeedleCheckBox.Text = "Include needle and seal";
            this.paramEndPointIncludeNeedleCheckBox.ToolTip = "";
            this.paramEndPointIncludeNeedleCheckBox.UseVisualStyleBackColor = false;
            // 
            // paramEndPointVentValveRadioButton
            // 
            this.paramEndPointVentValveRadioButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.paramEndPointVentValveRadioButton.Checked = true;
            this.paramEndPointVentValveRadioButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.paramEndPointVentValveRadioButton.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.paramEndPointVentValveRadioButton.Exclusive = false;
            this.paramEndPointVentValveRadioButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.paramEndPointVentValveRadioButton.ForeColor = System.Drawing.Color.Navy;
            this.paramEndPointVentValveRadioButton.HasError = false;
            this.paramEndPointVentValveRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.paramEndPointVentValveRadioButton.Location = new System.Drawing.Point(297, 292);
            this.paramEndPointVentValveRadioButton.Name = "paramEndPointVentValveRadioButton";
            this.paramEndPointVentValveRadioButton.Offline = false;
            this.paramEndPointVentValveRadioButton.Size = new System.Drawing.Size(248, 24);
            this.paramEndPointVentValveRadioButton.TabIndex = 0;
            this.paramEndPointVentValveRadioButton.TabStop = true;
            this.paramEndPointVentValveRadioButton.Text = "Vent valve end point";
            this.paramEndPointVentValveRadioButton.ToolTip = "";
            this.paramEndPointVentValveRadioButton.UseVisualStyleBackColor = false;
            // 
            // paramEndPointColumnRadioButton
            // 
            this.paramEndPointColumnRadioButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.paramEndPointColumnRadioButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.paramEndPointColumnRadioButton.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.paramEndPointColumnRadioButton.Exclusive = false;
            this.paramEndPointColumnRadioButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.paramEndPointColumnRadioButton.ForeColor = System.Drawing.Color.Navy;
            this.paramEndPointColumnRadioButton.HasError = false;
            this.paramEndPointColumnRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.paramEndPointColumnRadioButton.Location = new System.Drawing.Point(297, 324);
            this.paramEndPointColumnRadioButton.Name = "paramEndPointColumnRadioButton";
            this.paramEndPointColumnRadioButton.Offline = false;
            this.paramEndPointColumnRadioButton.Size = new System.Drawing.Size(248, 24);
            this.paramEndPointColumnRadioButton.TabIndex = 1;
            this.paramEndPointColumnRadioButton.Text = "Column end point";
            this.paramEndPointColumnRadioButton.ToolTip = "";
            this.paramEndPointColumnRadioButton.UseVisualStyleBackColor = false;
            this.paramEndPointColumnRadioButton.CheckedChanged += new System.EventHandler(this.paramEndPointColumnRadioButton_CheckedChanged);
            // 
            // resultsAccMaximumPressurePsiLabel
            // 
            this.resultsAccMaximumPressurePsiLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.resultsAccMaximumPressurePsiLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.resultsAccMaximumPressurePsiLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputLabelsSmaller;
            this.resultsAccMaximumPressurePsiLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsAccMaximumPressurePsiLabel.DecimalPlaces = -1;
            this.resultsAccMaximumPressurePsiLabel.Exclusive = false;
            this.resultsAccMaximumPressurePsiLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.resultsAccMaximumPressurePsiLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.resultsAccMaximumPressurePsiLabel.Location = new System.Drawing.Point(304, 160);
            this.resultsAccMaximumPressurePsiLabel.Name = "resultsAccMaximumPressurePsiLabel";
            this.resultsAccMaximumPressurePsiLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsAccMaximumPressurePsiLabel.Offline = false;
            this.resultsAccMaximumPressurePsiLabel.Size = new System.Drawing.Size(64, 24);
            this.resultsAccMaximumPressurePsiLabel.TabIndex = 12;
            this.resultsAccMaximumPressurePsiLabel.Text = "psi";
            this.resultsAccMaximumPressurePsiLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.resultsAccMaximumPressurePsiLabel.WordWrap = false;
            // 
            // resultsAccCompressedVolumeUlLabel
            // 
            this.resultsAccCompressedVolumeUlLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.resultsAccCompressedVolumeUlLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.resultsAccCompressedVolumeUlLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputLabelsSmaller;
            this.resultsAccCompressedVolumeUlLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsAccCompressedVolumeUlLabel.DecimalPlaces = -1;
            this.resultsAccCompressedVolumeUlLabel.Exclusive = false;
            this.resultsAccCompressedVolumeUlLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.resultsAccCompressedVolumeUlLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.resultsAccCompressedVolumeUlLabel.Location = new System.Drawing.Point(304, 240);
            this.resultsAccCompressedVolumeUlLabel.Name = "resultsAccCompressedVolumeUlLabel";
            this.resultsAccCompressedVolumeUlLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsAccCompressedVolumeUlLabel.Offline = false;
            this.resultsAccCompressedVolumeUlLabel.Size = new System.Drawing.Size(64, 24);
            this.resultsAccCompressedVolumeUlLabel.TabIndex = 22;
            this.resultsAccCompressedVolumeUlLabel.Text = "uL";
            this.resultsAccCompressedVolumeUlLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.resultsAccCompressedVolumeUlLabel.WordWrap = false;
            // 
            // resultsAccPercentOfStrokePercentLabel
            // 
            this.resultsAccPercentOfStrokePercentLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.resultsAccPercentOfStrokePercentLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.resultsAccPercentOfStrokePercentLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputLabelsSmaller;
            this.resultsAccPercentOfStrokePercentLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsAccPercentOfStrokePercentLabel.DecimalPlaces = -1;
            this.resultsAccPercentOfStrokePercentLabel.Exclusive = false;
            this.resultsAccPercentOfStrokePercentLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.resultsAccPercentOfStrokePercentLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.resultsAccPercentOfStrokePercentLabel.Location = new System.Drawing.Point(576, 200);
            this.resultsAccPercentOfStrokePercentLabel.Name = "resultsAccPercentOfStrokePercentLabel";
            this.resultsAccPercentOfStrokePercentLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsAccPercentOfStrokePercentLabel.Offline = false;
            this.resultsAccPercentOfStrokePercentLabel.Size = new System.Drawing.Size(64, 24);
            this.resultsAccPercentOfStrokePercentLabel.TabIndex = 19;
            this.resultsAccPercentOfStrokePercentLabel.Text = "%";
            this.resultsAccPercentOfStrokePercentLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.resultsAccPercentOfStrokePercentLabel.WordWrap = false;
            // 
            // resultsAccLeakRateNlMinLabel
            // 
            this.resultsAccLeakRateNlMinLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.resultsAccLeakRateNlMinLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.resultsAccLeakRateNlMinLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputLabelsSmaller;
            this.resultsAccLeakRateNlMinLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsAccLeakRateNlMinLabel.DecimalPlaces = -1;
            this.resultsAccLeakRateNlMinLabel.Exclusive = false;
            this.resultsAccLeakRateNlMinLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.resultsAccLeakRateNlMinLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.resultsAccLeakRateNlMinLabel.Location = new System.Drawing.Point(304, 104);
            this.resultsAccLeakRateNlMinLabel.Name = "resultsAccLeakRateNlMinLabel";
            this.resultsAccLeakRateNlMinLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsAccLeakRateNlMinLabel.Offline = false;
            this.resultsAccLeakRateNlMinLabel.Size = new System.Drawing.Size(64, 24);
            this.resultsAccLeakRateNlMinLabel.TabIndex = 7;
            this.resultsAccLeakRateNlMinLabel.Text = "nL/min";
            this.resultsAccLeakRateNlMinLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.resultsAccLeakRateNlMinLabel.WordWrap = false;
            // 
            // resultsPriMaximumPressureLabel
            // 
            this.resultsPriMaximumPressureLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsPriMaximumPressureLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast2;
            this.resultsPriMaximumPressureLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputValuesSmaller;
            this.resultsPriMaximumPressureLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsPriMaximumPressureLabel.DecimalPlaces = 0;
            this.resultsPriMaximumPressureLabel.Exclusive = false;
            this.resultsPriMaximumPressureLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.resultsPriMaximumPressureLabel.ForeColor = System.Drawing.Color.Navy;
            this.resultsPriMaximumPressureLabel.Location = new System.Drawing.Point(472, 160);
            this.resultsPriMaximumPressureLabel.Name = "resultsPriMaximumPressureLabel";
            this.resultsPriMaximumPressureLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsPriMaximumPressureLabel.Offline = false;
            this.resultsPriMaximumPressureLabel.Size = new System.Drawing.Size(96, 24);
            this.resultsPriMaximumPressureLabel.TabIndex = 13;
            this.resultsPriMaximumPressureLabel.Text = "200";
            this.resultsPriMaximumPressureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.resultsPriMaximumPressureLabel.WordWrap = false;
            // 
            // resultsAccMaximumPressureLabel
            // 
            this.resultsAccMaximumPressureLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsAccMaximumPressureLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast2;
            this.resultsAccMaximumPressureLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputValuesSmaller;
            this.resultsAccMaximumPressureLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsAccMaximumPressureLabel.DecimalPlaces = 0;
            this.resultsAccMaximumPressureLabel.Exclusive = false;
            this.resultsAccMaximumPressureLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.resultsAccMaximumPressureLabel.ForeColor = System.Drawing.Color.Navy;
            this.resultsAccMaximumPressureLabel.Location = new System.Drawing.Point(200, 160);
            this.resultsAccMaximumPressureLabel.Name = "resultsAccMaximumPressureLabel";
            this.resultsAccMaximumPressureLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsAccMaximumPressureLabel.Offline = false;
            this.resultsAccMaximumPressureLabel.Size = new System.Drawing.Size(96, 24);
            this.resultsAccMaximumPressureLabel.TabIndex = 11;
            this.resultsAccMaximumPressureLabel.Text = "200";
            this.resultsAccMaximumPressureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.resultsAccMaximumPressureLabel.WordWrap = false;
            // 
            // resultsPriCompressedVolumeLabel
            // 
            this.resultsPriCompressedVolumeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsPriCompressedVolumeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast2;
            this.resultsPriCompressedVolumeLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputValuesSmaller;
            this.resultsPriCompressedVolumeLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsPriCompressedVolumeLabel.DecimalPlaces = 0;
            this.resultsPriCompressedVolumeLabel.Exclusive = false;
            this.resultsPriCompressedVolumeLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.resultsPriCompressedVolumeLabel.ForeColor = System.Drawing.Color.Navy;
            this.resultsPriCompressedVolumeLabel.Location = new System.Drawing.Point(472, 240);
            this.resultsPriCompressedVolumeLabel.Name = "resultsPriCompressedVolumeLabel";
            this.resultsPriCompressedVolumeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsPriCompressedVolumeLabel.Offline = false;
            this.resultsPriCompressedVolumeLabel.Size = new System.Drawing.Size(96, 24);
            this.resultsPriCompressedVolumeLabel.TabIndex = 23;
            this.resultsPriCompressedVolumeLabel.Text = "400";
            this.resultsPriCompressedVolumeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.resultsPriCompressedVolumeLabel.WordWrap = false;
            // 
            // resultsAccCompressedVolumeLabel
            // 
            this.resultsAccCompressedVolumeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsAccCompressedVolumeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast2;
            this.resultsAccCompressedVolumeLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputValuesSmaller;
            this.resultsAccCompressedVolumeLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsAccCompressedVolumeLabel.DecimalPlaces = 0;
            this.resultsAccCompressedVolumeLabel.Exclusive = false;
            this.resultsAccCompressedVolumeLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.resultsAccCompressedVolumeLabel.ForeColor = System.Drawing.Color.Navy;
            this.resultsAccCompressedVolumeLabel.Location = new System.Drawing.Point(200, 240);
            this.resultsAccCompressedVolumeLabel.Name = "resultsAccCompressedVolumeLabel";
            this.resultsAccCompressedVolumeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsAccCompressedVolumeLabel.Offline = false;
            this.resultsAccCompressedVolumeLabel.Size = new System.Drawing.Size(96, 24);
            this.resultsAccCompressedVolumeLabel.TabIndex = 21;
            this.resultsAccCompressedVolumeLabel.Text = "400";
            this.resultsAccCompressedVolumeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.resultsAccCompressedVolumeLabel.WordWrap = false;
            // 
            // resultsPriPercentOfStrokeLabel
            // 
            this.resultsPriPercentOfStrokeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsPriPercentOfStrokeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast2;
            this.resultsPriPercentOfStrokeLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputValuesSmaller;
            this.resultsPriPercentOfStrokeLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsPriPercentOfStrokeLabel.DecimalPlaces = 0;
            this.resultsPriPercentOfStrokeLabel.Exclusive = false;
            this.resultsPriPercentOfStrokeLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.resultsPriPercentOfStrokeLabel.ForeColor = System.Drawing.Color.Navy;
            this.resultsPriPercentOfStrokeLabel.Location = new System.Drawing.Point(472, 200);
            this.resultsPriPercentOfStrokeLabel.Name = "resultsPriPercentOfStrokeLabel";
            this.resultsPriPercentOfStrokeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsPriPercentOfStrokeLabel.Offline = false;
            this.resultsPriPercentOfStrokeLabel.Size = new System.Drawing.Size(96, 24);
            this.resultsPriPercentOfStrokeLabel.TabIndex = 18;
            this.resultsPriPercentOfStrokeLabel.Text = "300";
            this.resultsPriPercentOfStrokeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.resultsPriPercentOfStrokeLabel.WordWrap = false;
            // 
            // resultsAccPercentOfStrokeLabel
            // 
            this.resultsAccPercentOfStrokeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsAccPercentOfStrokeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast2;
            this.resultsAccPercentOfStrokeLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputValuesSmaller;
            this.resultsAccPercentOfStrokeLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsAccPercentOfStrokeLabel.DecimalPlaces = 0;
            this.resultsAccPercentOfStrokeLabel.Exclusive = false;
            this.resultsAccPercentOfStrokeLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.resultsAccPercentOfStrokeLabel.ForeColor = System.Drawing.Color.Navy;
            this.resultsAccPercentOfStrokeLabel.Location = new System.Drawing.Point(200, 200);
            this.resultsAccPercentOfStrokeLabel.Name = "resultsAccPercentOfStrokeLabel";
            this.resultsAccPercentOfStrokeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsAccPercentOfStrokeLabel.Offline = false;
            this.resultsAccPercentOfStrokeLabel.Size = new System.Drawing.Size(96, 24);
            this.resultsAccPercentOfStrokeLabel.TabIndex = 16;
            this.resultsAccPercentOfStrokeLabel.Text = "300";
            this.resultsAccPercentOfStrokeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.resultsAccPercentOfStrokeLabel.WordWrap = false;
            // 
            // resultsPriLeakRateLabel
            // 
            this.resultsPriLeakRateLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsPriLeakRateLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast2;
            this.resultsPriLeakRateLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputValuesSmaller;
            this.resultsPriLeakRateLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsPriLeakRateLabel.DecimalPlaces = 0;
            this.resultsPriLeakRateLabel.Exclusive = false;
            this.resultsPriLeakRateLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.resultsPriLeakRateLabel.ForeColor = System.Drawing.Color.Navy;
            this.resultsPriLeakRateLabel.Location = new System.Drawing.Point(472, 104);
            this.resultsPriLeakRateLabel.Name = "resultsPriLeakRateLabel";
            this.resultsPriLeakRateLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsPriLeakRateLabel.Offline = false;
            this.resultsPriLeakRateLabel.Size = new System.Drawing.Size(96, 24);
            this.resultsPriLeakRateLabel.TabIndex = 8;
            this.resultsPriLeakRateLabel.Text = "100";
            this.resultsPriLeakRateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.resultsPriLeakRateLabel.WordWrap = false;
            // 
            // resultsAccLeakRateLabel
            // 
            this.resultsAccLeakRateLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsAccLeakRateLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast2;
            this.resultsAccLeakRateLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputValuesSmaller;
            this.resultsAccLeakRateLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsAccLeakRateLabel.DecimalPlaces = 0;
            this.resultsAccLeakRateLabel.Exclusive = false;
            this.resultsAccLeakRateLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.resultsAccLeakRateLabel.ForeColor = System.Drawing.Color.Navy;
            this.resultsAccLeakRateLabel.Location = new System.Drawing.Point(200, 104);
            this.resultsAccLeakRateLabel.Name = "resultsAccLeakRateLabel";
            this.resultsAccLeakRateLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsAccLeakRateLabel.Offline = false;
            this.resultsAccLeakRateLabel.Size = new System.Drawing.Size(96, 24);
            this.resultsAccLeakRateLabel.TabIndex = 6;
            this.resultsAccLeakRateLabel.Text = "100";
            this.resultsAccLeakRateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.resultsAccLeakRateLabel.WordWrap = false;
            // 
            // resultsAccLabel
            // 
            this.resultsAccLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.resultsAccLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.resultsAccLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputLabelsSmaller;
            this.resultsAccLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsAccLabel.DecimalPlaces = -1;
            this.resultsAccLabel.Exclusive = false;
            this.resultsAccLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.resultsAccLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.resultsAccLabel.Location = new System.Drawing.Point(200, 16);
            this.resultsAccLabel.Name = "resultsAccLabel";
            this.resultsAccLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsAccLabel.Offline = false;
            this.resultsAccLabel.Size = new System.Drawing.Size(248, 24);
            this.resultsAccLabel.TabIndex = 0;
            this.resultsAccLabel.Text = "Accumulator";
            this.resultsAccLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.resultsAccLabel.WordWrap = false;
            // 
            // resultsPriLabel
            // 
            this.resultsPriLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.resultsPriLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.resultsPriLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputLabelsSmaller;
            this.resultsPriLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsPriLabel.DecimalPlaces = -1;
            this.resultsPriLabel.Exclusive = false;
            this.resultsPriLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.resultsPriLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.resultsPriLabel.Location = new System.Drawing.Point(472, 16);
            this.resultsPriLabel.Name = "resultsPriLabel";
            this.resultsPriLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsPriLabel.Offline = false;
            this.resultsPriLabel.Size = new System.Drawing.Size(248, 24);
            this.resultsPriLabel.TabIndex = 1;
            this.resultsPriLabel.Text = "Primary";
            this.resultsPriLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.resultsPriLabel.WordWrap = false;
            // 
            // resultsMaximumPressureLabel
            // 
            this.resultsMaximumPressureLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.resultsMaximumPressureLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.resultsMaximumPressureLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputLabelsSmaller;
            this.resultsMaximumPressureLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsMaximumPressureLabel.DecimalPlaces = -1;
            this.resultsMaximumPressureLabel.Exclusive = false;
            this.resultsMaximumPressureLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.resultsMaximumPressureLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.resultsMaximumPressureLabel.Location = new System.Drawing.Point(8, 160);
            this.resultsMaximumPressureLabel.Name = "resultsMaximumPressureLabel";
            this.resultsMaximumPressureLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsMaximumPressureLabel.Offline = false;
            this.resultsMaximumPressureLabel.Size = new System.Drawing.Size(168, 24);
            this.resultsMaximumPressureLabel.TabIndex = 10;
            this.resultsMaximumPressureLabel.Text = "Maximum Pressure:";
            this.resultsMaximumPressureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.resultsMaximumPressureLabel.WordWrap = false;
            // 
            // resultsCompressedVolumeLabel
            // 
            this.resultsCompressedVolumeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.resultsCompressedVolumeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.resultsCompressedVolumeLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputLabelsSmaller;
            this.resultsCompressedVolumeLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsCompressedVolumeLabel.DecimalPlaces = -1;
            this.resultsCompressedVolumeLabel.Exclusive = false;
            this.resultsCompressedVolumeLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.resultsCompressedVolumeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.resultsCompressedVolumeLabel.Location = new System.Drawing.Point(8, 240);
            this.resultsCompressedVolumeLabel.Name = "resultsCompressedVolumeLabel";
            this.resultsCompressedVolumeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsCompressedVolumeLabel.Offline = false;
            this.resultsCompressedVolumeLabel.Size = new System.Drawing.Size(168, 24);
            this.resultsCompressedVolumeLabel.TabIndex = 20;
            this.resultsCompressedVolumeLabel.Text = "Compressed Volume:";
            this.resultsCompressedVolumeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.resultsCompressedVolumeLabel.WordWrap = false;
            // 
            // resultsPercentOfStrokeLabel
            // 
            this.resultsPercentOfStrokeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.resultsPercentOfStrokeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.resultsPercentOfStrokeLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputLabelsSmaller;
            this.resultsPercentOfStrokeLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsPercentOfStrokeLabel.DecimalPlaces = -1;
            this.resultsPercentOfStrokeLabel.Exclusive = false;
            this.resultsPercentOfStrokeLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.resultsPercentOfStrokeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.resultsPercentOfStrokeLabel.Location = new System.Drawing.Point(8, 200);
            this.resultsPercentOfStrokeLabel.Name = "resultsPercentOfStrokeLabel";
            this.resultsPercentOfStrokeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsPercentOfStrokeLabel.Offline = false;
            this.resultsPercentOfStrokeLabel.Size = new System.Drawing.Size(168, 24);
            this.resultsPercentOfStrokeLabel.TabIndex = 15;
            this.resultsPercentOfStrokeLabel.Text = "Percent of Stroke:";
            this.resultsPercentOfStrokeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.resultsPercentOfStrokeLabel.WordWrap = false;
            // 
            // resultsLeakRateLabel
            // 
            this.resultsLeakRateLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.resultsLeakRateLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.resultsLeakRateLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputLabelsSmaller;
            this.resultsLeakRateLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsLeakRateLabel.DecimalPlaces = -1;
            this.resultsLeakRateLabel.Exclusive = false;
            this.resultsLeakRateLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.resultsLeakRateLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.resultsLeakRateLabel.Location = new System.Drawing.Point(8, 104);
            this.resultsLeakRateLabel.Name = "resultsLeakRateLabel";
            this.resultsLeakRateLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsLeakRateLabel.Offline = false;
            this.resultsLeakRateLabel.Size = new System.Drawing.Size(168, 24);
            this.resultsLeakRateLabel.TabIndex = 5;
            this.resultsLeakRateLabel.Text = "Leak Rate:";
            this.resultsLeakRateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.resultsLeakRateLabel.WordWrap = false;
            // 
            // resultsAccExplanationLabel
            // 
            this.resultsAccExplanationLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsAccExplanationLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast2;
            this.resultsAccExplanationLabel.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.resultsAccExplanationLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsAccExplanationLabel.DecimalPlaces = -1;
            this.resultsAccExplanationLabel.Exclusive = false;
            this.resultsAccExplanationLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.resultsAccExplanationLabel.ForeColor = System.Drawing.Color.Navy;
            this.resultsAccExplanationLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.resultsAccExplanationLabel.Location = new System.Drawing.Point(200, 48);
            this.resultsAccExplanationLabel.Name = "resultsAccExplanationLabel";
            this.resultsAccExplanationLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsAccExplanationLabel.Offline = false;
            this.resultsAccExplanationLabel.Size = new System.Drawing.Size(248, 40);
            this.resultsAccExplanationLabel.TabIndex = 3;
            this.resultsAccExplanationLabel.Text = "Explanation";
            this.resultsAccExplanationLabel.WordWrap = true;
            // 
            // statusAccLeakRateLabel
            // 
            this.statusAccLeakRateLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.statusAccLeakRateLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast2;
            this.statusAccLeakRateLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputValues;
            this.statusAccLeakRateLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.statusAccLeakRateLabel.DecimalPlaces = 0;
            this.statusAccLeakRateLabel.Exclusive = false;
            this.statusAccLeakRateLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.statusAccLeakRateLabel.ForeColor = System.Drawing.Color.Navy;
            this.statusAccLeakRateLabel.Location = new System.Drawing.Point(176, 39);
            this.statusAccLeakRateLabel.Name = "statusAccLeakRateLabel";
            this.statusAccLeakRateLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.statusAccLeakRateLabel.Offline = false;
            this.statusAccLeakRateLabel.Size = new System.Drawing.Size(64, 24);
            this.statusAccLeakRateLabel.TabIndex = 3;
            this.statusAccLeakRateLabel.Text = "100";
            this.statusAccLeakRateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.statusAccLeakRateLabel.WordWrap = false;
            // 
            // statusAccPressureLabel
            // 
            this.statusAccPressureLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.statusAccPressureLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast2;
            this.statusAccPressureLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputValues;
            this.statusAccPressureLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.statusAccPressureLabel.DecimalPlaces = 0;
            this.statusAccPressureLabel.Exclusive = false;
            this.statusAccPressureLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.statusAccPressureLabel.ForeColor = System.Drawing.Color.Navy;
            this.statusAccPressureLabel.Location = new System.Drawing.Point(176, 71);
            this.statusAccPressureLabel.Name = "statusAccPressureLabel";
            this.statusAccPressureLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.statusAccPressureLabel.Offline = false;
            this.statusAccPressureLabel.Size = new System.Drawing.Size(64, 24);
            this.statusAccPressureLabel.TabIndex = 6;
            this.statusAccPressureLabel.Text = "15000";
            this.statusAccPressureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.statusAccPressureLabel.WordWrap = false;
            // 
            // statusPriLeakRateLabel
            // 
            this.statusPriLeakRateLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.statusPriLeakRateLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast2;
            this.statusPriLeakRateLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputValues;
            this.statusPriLeakRateLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.statusPriLeakRateLabel.DecimalPlaces = 0;
            this.statusPriLeakRateLabel.Exclusive = false;
            this.statusPriLeakRateLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.statusPriLeakRateLabel.ForeColor = System.Drawing.Color.Navy;
            this.statusPriLeakRateLabel.Location = new System.Drawing.Point(280, 39);
            this.statusPriLeakRateLabel.Name = "statusPriLeakRateLabel";
            this.statusPriLeakRateLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.statusPriLeakRateLabel.Offline = false;
            this.statusPriLeakRateLabel.Size = new System.Drawing.Size(64, 24);
            this.statusPriLeakRateLabel.TabIndex = 4;
            this.statusPriLeakRateLabel.Text = "100";
            this.statusPriLeakRateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.statusPriLeakRateLabel.WordWrap = false;
            // 
            // statusPriPressureLabel
            // 
            this.statusPriPressureLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.statusPriPressureLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast2;
            this.statusPriPressureLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputValues;
            this.statusPriPressureLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.statusPriPressureLabel.DecimalPlaces = 0;
            this.statusPriPressureLabel.Exclusive = false;
            this.statusPriPressureLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.statusPriPressureLabel.ForeColor = System.Drawing.Color.Navy;
            this.statusPriPressureLabel.Location = new System.Drawing.Point(280, 71);
            this.statusPriPressureLabel.Name = "statusPriPressureLabel";
            this.statusPriPressureLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.statusPriPressureLabel.Offline = false;
            this.statusPriPressureLabel.Size = new System.Drawing.Size(64, 24);
            this.statusPriPressureLabel.TabIndex = 7;
            this.statusPriPressureLabel.Text = "15000";
            this.statusPriPressureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.statusPriPressureLabel.WordWrap = false;
            // 
            // statusLeakRateLabel
            // 
            this.statusLeakRateLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.statusLeakRateLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.statusLeakRateLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.statusLeakRateLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.statusLeakRateLabel.DecimalPlaces = -1;
            this.statusLeakRateLabel.Exclusive = false;
            this.statusLeakRateLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.statusLeakRateLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.statusLeakRateLabel.Location = new System.Drawing.Point(16, 39);
            this.statusLeakRateLabel.Name = "statusLeakRateLabel";
            this.statusLeakRateLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.statusLeakRateLabel.Offline = false;
            this.statusLeakRateLabel.Size = new System.Drawing.Size(128, 24);
            this.statusLeakRateLabel.TabIndex = 2;
            this.statusLeakRateLabel.Text = "Leak Rate (nL/min):";
            this.statusLeakRateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.statusLeakRateLabel.WordWrap = false;
            // 
            // statusPressureLabel
            // 
            this.statusPressureLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.statusPressureLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.statusPressureLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.statusPressureLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.statusPressureLabel.DecimalPlaces = -1;
            this.statusPressureLabel.Exclusive = false;
            this.statusPressureLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.statusPressureLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.statusPressureLabel.Location = new System.Drawing.Point(16, 71);
            this.statusPressureLabel.Name = "statusPressureLabel";
            this.statusPressureLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.statusPressureLabel.Offline = false;
            this.statusPressureLabel.Size = new System.Drawing.Size(128, 24);
            this.statusPressureLabel.TabIndex = 5;
            this.statusPressureLabel.Text = "Pressure (psi):";
            this.statusPressureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.statusPressureLabel.WordWrap = false;
            // 
            // statusPriLabel
            // 
            this.statusPriLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.statusPriLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.statusPriLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.statusPriLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.statusPriLabel.DecimalPlaces = -1;
            this.statusPriLabel.Exclusive = false;
            this.statusPriLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.statusPriLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.statusPriLabel.Location = new System.Drawing.Point(264, 9);
            this.statusPriLabel.Name = "statusPriLabel";
            this.statusPriLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.statusPriLabel.Offline = false;
            this.statusPriLabel.Size = new System.Drawing.Size(96, 24);
            this.statusPriLabel.TabIndex = 1;
            this.statusPriLabel.Text = "Primary";
            this.statusPriLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.statusPriLabel.WordWrap = false;
            // 
            // statusAccLabel
            // 
            this.statusAccLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.statusAccLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.statusAccLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.statusAccLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.statusAccLabel.DecimalPlaces = -1;
            this.statusAccLabel.Exclusive = false;
            this.statusAccLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.statusAccLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.statusAccLabel.Location = new System.Drawing.Point(160, 9);
            this.statusAccLabel.Name = "statusAccLabel";
            this.statusAccLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.statusAccLabel.Offline = false;
            this.statusAccLabel.Size = new System.Drawing.Size(96, 24);
            this.statusAccLabel.TabIndex = 0;
            this.statusAccLabel.Text = "Accumulator";
            this.statusAccLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.statusAccLabel.WordWrap = false;
            // 
            // runTimeLabel
            // 
            this.runTimeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.runTimeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.runTimeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.runTimeLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.runTimeLabel.DecimalPlaces = -1;
            this.runTimeLabel.Exclusive = false;
            this.runTimeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.runTimeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.runTimeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.runTimeLabel.Location = new System.Drawing.Point(24, 429);
            this.runTimeLabel.Name = "runTimeLabel";
            this.runTimeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.runTimeLabel.Offline = false;
            this.runTimeLabel.Size = new System.Drawing.Size(64, 16);
            this.runTimeLabel.TabIndex = 0;
            this.runTimeLabel.Text = "Run Time:";
            this.runTimeLabel.WordWrap = false;
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.ImportantTextCommandButtons;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Exclusive = false;
            this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.closeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.closeButton.ForeColor = System.Drawing.Color.Black;
            this.closeButton.HasError = false;
            this.closeButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.closeButton.Location = new System.Drawing.Point(656, 445);
            this.closeButton.Name = "closeButton";
            this.closeButton.Offline = false;
            this.closeButton.Size = new System.Drawing.Size(75, 24);
            this.closeButton.TabIndex = 4;
            this.closeButton.Text = "Close";
            this.closeButton.ToolTip = "";
            this.closeButton.UseVisualStyleBackColor = false;
            // 
            // resultsPrintButton
            // 
            this.resultsPrintButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.resultsPrintButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.resultsPrintButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.resultsPrintButton.ConsoleFontStyle = ElveZa.FontStyleType.ImportantTextCommandButtons;
            this.resultsPrintButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsPrintButton.Exclusive = false;
            this.resultsPrintButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.resultsPrintButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.resultsPrintButton.ForeColor = System.Drawing.Color.Black;
            this.resultsPrintButton.HasError = false;
            this.resultsPrintButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.resultsPrintButton.Location = new System.Drawing.Point(656, 357);
            this.resultsPrintButton.Name = "resultsPrintButton";
            this.resultsPrintButton.Offline = false;
            this.resultsPrintButton.Size = new System.Drawing.Size(75, 24);
            this.resultsPrintButton.TabIndex = 30;
            this.resultsPrintButton.Text = "Print";
            this.resultsPrintButton.ToolTip = "";
            this.resultsPrintButton.UseVisualStyleBackColor = false;
            this.resultsPrintButton.Click += new System.EventHandler(this.resultsPrintButton_Click);
            // 
            // tabControl
            // 
            this.tabControl.AllowDragReorder = false;
            this.tabControl.AllowDrop = false;
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.tabControl.BoldSelectedPage = true;
            this.tabControl.ButtonActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tabControl.ButtonInactiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tabControl.CausesValidation = false;
            this.tabControl.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.tabControl.ConsoleFontStyle = ElveZa.FontStyleType.EditBoxValues;
            this.tabControl.DragOverSelect = false;
            this.tabControl.Exclusive = false;
            this.tabControl.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tabControl.ForeColor = System.Drawing.Color.Navy;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.Offline = false;
            this.tabControl.PositionTop = true;
            this.tabControl.RecordFocus = false;
            this.tabControl.SelectedIndex = 0;
            this.tabControl.ShrinkPagesToFit = false;
            this.tabControl.Size = new System.Drawing.Size(741, 421);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.parametersTab,
            this.statusTab,
            this.resultsTab});
            this.tabControl.TextColor = System.Drawing.Color.Navy;
            this.tabControl.TextTips = true;
            this.tabControl.ToolTip = "";
            this.tabControl.SelectionChanged += new Crownwood.DotNetMagic.Controls.SelectTabHandler(this.tabControl_SelectionChanged);
            // 
            // parametersTab
            // 
            this.parametersTab.Controls.Add(this.solventLineLabel);
            this.parametersTab.Controls.Add(this.mainLineTextBox);
            this.parametersTab.Controls.Add(this.endPointLabel);
            this.parametersTab.Controls.Add(this.paramEndPointIncludeNeedleCheckBox);
            this.parametersTab.Controls.Add(this.paramEndPointVentValveRadioButton);
            this.parametersTab.Controls.Add(this.primeCheckBoxLabel);
            this.parametersTab.Controls.Add(this.paramEndPointColumnRadioButton);
            this.parametersTab.Controls.Add(this.paramSolventPrimeCheckBox);
            this.parametersTab.Controls.Add(this.paramSolventADropDown);
            this.parametersTab.Controls.Add(this.paramPressurePriValueLabel);
            this.parametersTab.Controls.Add(this.paramSolventARadioButton);
            this.parametersTab.Controls.Add(this.paramPressurePriPsiLabel);
            this.parametersTab.Controls.Add(this.LeakTestIntroLabel);
            this.parametersTab.Controls.Add(this.paramPressureAccPsiLabel);
            this.parametersTab.Controls.Add(this.paramRetriesEndLabel);
            this.parametersTab.Controls.Add(this.paramPressureAccTextBox);
            this.parametersTab.Controls.Add(this.paramRetriesTextBox);
            this.parametersTab.Controls.Add(this.paramPressurePriLabel);
            this.parametersTab.Controls.Add(this.paramRetriesBeginLabel);
            this.parametersTab.Controls.Add(this.paramPressureAccLabel);
            this.parametersTab.InactiveBackColor = System.Drawing.Color.Empty;
            this.parametersTab.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.parametersTab.InactiveTextColor = System.Drawing.Color.Empty;
            this.parametersTab.Location = new System.Drawing.Point(0, 25);
            this.parametersTab.Name = "parametersTab";
            this.parametersTab.SelectBackColor = System.Drawing.Color.Empty;
            this.parametersTab.SelectTextBackColor = System.Drawing.Color.Empty;
            this.parametersTab.SelectTextColor = System.Drawing.Color.Empty;
            this.parametersTab.Size = new System.Drawing.Size(741, 396);
            this.parametersTab.TabIndex = 0;
            this.parametersTab.Title = " Parameters ";
            this.parametersTab.ToolTip = "";
            // 
            // mainLineTextBox
            // 
            this.mainLineTextBox.Enabled = false;
            this.mainLineTextBox.Location = new System.Drawing.Point(296, 194);
            this.mainLineTextBox.Name = "mainLineTextBox";
            this.mainLineTextBox.Size = new System.Drawing.Size(48, 21);
            this.mainLineTextBox.TabIndex = 11;
            this.mainLineTextBox.Text = "Main";
            this.mainLineTextBox.Visible = false;
            // 
            // endPointLabel
            // 
            this.endPointLabel.AutoSize = true;
            this.endPointLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.endPointLabel.Location = new System.Drawing.Point(13, 298);
            this.endPointLabel.Name = "endPointLabel";
            this.endPointLabel.Size = new System.Drawing.Size(68, 13);
            this.endPointLabel.TabIndex = 10;
            this.endPointLabel.Text = "End points:";
            // 
            // primeCheckBoxLabel
            // 
            this.primeCheckBoxLabel.AutoSize = true;
            this.primeCheckBoxLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.primeCheckBoxLabel.Location = new System.Drawing.Point(13, 163);
            this.primeCheckBoxLabel.Name = "primeCheckBoxLabel";
            this.primeCheckBoxLabel.Size = new System.Drawing.Size(141, 13);
            this.primeCheckBoxLabel.TabIndex = 9;
            this.primeCheckBoxLabel.Text = "Before running the test:";
            this.primeCheckBoxLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LeakTestIntroLabel
            // 
            this.LeakTestIntroLabel.AutoSize = true;
            this.LeakTestIntroLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.LeakTestIntroLabel.Location = new System.Drawing.Point(13, 17);
            this.LeakTestIntroLabel.Name = "LeakTestIntroLabel";
            this.LeakTestIntroLabel.Size = new System.Drawing.Size(472, 13);
            this.LeakTestIntroLabel.TabIndex = 6;
            this.LeakTestIntroLabel.Text = "Perform this leak test whenever you replace or loosen fittings during maintenance" +
                "";
            // 
            // paramRetriesEndLabel
            // 
            this.paramRetriesEndLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.paramRetriesEndLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.paramRetriesEndLabel.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.paramRetriesEndLabel.DecimalPlaces = -1;
            this.paramRetriesEndLabel.Exclusive = false;
            this.paramRetriesEndLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.paramRetriesEndLabel.ForeColor = System.Drawing.Color.Navy;
            this.paramRetriesEndLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.paramRetriesEndLabel.Location = new System.Drawing.Point(352, 228);
            this.paramRetriesEndLabel.Name = "paramRetriesEndLabel";
            this.paramRetriesEndLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.paramRetriesEndLabel.Offline = false;
            this.paramRetriesEndLabel.Size = new System.Drawing.Size(128, 16);
            this.paramRetriesEndLabel.TabIndex = 5;
            this.paramRetriesEndLabel.Text = "times";
            this.paramRetriesEndLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.paramRetriesEndLabel.WordWrap = false;
            // 
            // paramRetriesTextBox
            // 
            this.paramRetriesTextBox.BackColor = System.Drawing.Color.White;
            this.paramRetriesTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.paramRetriesTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.ReadWriteText;
            this.paramRetriesTextBox.ConsoleFontStyle = ElveZa.FontStyleType.EditBoxValues;
            this.paramRetriesTextBox.DecimalPlaces = 0;
            this.paramRetriesTextBox.Exclusive = false;
            this.paramRetriesTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.paramRetriesTextBox.ForeColor = System.Drawing.Color.Navy;
            this.paramRetriesTextBox.HasError = false;
            this.paramRetriesTextBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.EditValueFromDb;
            this.paramRetriesTextBox.InvariantText = "0";
            this.paramRetriesTextBox.Location = new System.Drawing.Point(296, 228);
            this.paramRetriesTextBox.Maximum = 99F;
            this.paramRetriesTextBox.Minimum = 0F;
            this.paramRetriesTextBox.Name = "paramRetriesTextBox";
            this.paramRetriesTextBox.OffIsZero = false;
            this.paramRetriesTextBox.Offline = false;
            this.paramRetriesTextBox.Size = new System.Drawing.Size(48, 21);
            this.paramRetriesTextBox.TabIndex = 4;
            this.paramRetriesTextBox.Text = "0";
            this.paramRetriesTextBox.ToolTip = null;
            this.paramRetriesTextBox.ValidationElement = "";
            this.paramRetriesTextBox.ValidationSchema = "";
            this.paramRetriesTextBox.ValidationXPath = null;
            this.paramRetriesTextBox.Value = 0F;
            // 
            // paramRetriesBeginLabel
            // 
            this.paramRetriesBeginLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.paramRetriesBeginLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.paramRetriesBeginLabel.ConsoleFontStyle = ElveZa.FontStyleType.Value;
            this.paramRetriesBeginLabel.DecimalPlaces = -1;
            this.paramRetriesBeginLabel.Exclusive = false;
            this.paramRetriesBeginLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.paramRetriesBeginLabel.ForeColor = System.Drawing.Color.Navy;
            this.paramRetriesBeginLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.paramRetriesBeginLabel.Location = new System.Drawing.Point(13, 228);
            this.paramRetriesBeginLabel.Name = "paramRetriesBeginLabel";
            this.paramRetriesBeginLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.paramRetriesBeginLabel.Offline = false;
            this.paramRetriesBeginLabel.Size = new System.Drawing.Size(256, 16);
            this.paramRetriesBeginLabel.TabIndex = 3;
            this.paramRetriesBeginLabel.Text = "If the leak test fails, retry";
            this.paramRetriesBeginLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.paramRetriesBeginLabel.WordWrap = false;
            // 
            // statusTab
            // 
            this.statusTab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.statusTab.Controls.Add(this.statusPreviousResultValueLabel);
            this.statusTab.Controls.Add(this.statusTestAttemptValueLabel);
            this.statusTab.Controls.Add(this.statusPreviousResultLabel);
            this.statusTab.Controls.Add(this.statusTestAttemptLabel);
            this.statusTab.Controls.Add(this.leakTestPlot);
            this.statusTab.Controls.Add(this.statusAccLeakRateLabel);
            this.statusTab.Controls.Add(this.statusAccPressureLabel);
            this.statusTab.Controls.Add(this.statusPriLeakRateLabel);
            this.statusTab.Controls.Add(this.statusPressureLabel);
            this.statusTab.Controls.Add(this.statusPriPressureLabel);
            this.statusTab.Controls.Add(this.statusLeakRateLabel);
            this.statusTab.Controls.Add(this.statusPriLabel);
            this.statusTab.Controls.Add(this.statusAccLabel);
            this.statusTab.InactiveBackColor = System.Drawing.Color.Empty;
            this.statusTab.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.statusTab.InactiveTextColor = System.Drawing.Color.Empty;
            this.statusTab.Location = new System.Drawing.Point(0, 25);
            this.statusTab.Name = "statusTab";
            this.statusTab.SelectBackColor = System.Drawing.Color.Empty;
            this.statusTab.Selected = false;
            this.statusTab.SelectTextBackColor = System.Drawing.Color.Empty;
            this.statusTab.SelectTextColor = System.Drawing.Color.Empty;
            this.statusTab.Size = new System.Drawing.Size(741, 396);
            this.statusTab.TabIndex = 0;
            this.statusTab.Title = " Status ";
            this.statusTab.ToolTip = "";
            // 
            // statusPreviousResultValueLabel
            // 
            this.statusPreviousResultValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.statusPreviousResultValueLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.statusPreviousResultValueLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast2;
            this.statusPreviousResultValueLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputValues;
            this.statusPreviousResultValueLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.statusPreviousResultValueLabel.DecimalPlaces = 0;
            this.statusPreviousResultValueLabel.Exclusive = false;
            this.statusPreviousResultValueLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.statusPreviousResultValueLabel.ForeColor = System.Drawing.Color.Navy;
            this.statusPreviousResultValueLabel.Location = new System.Drawing.Point(472, 41);
            this.statusPreviousResultValueLabel.Name = "statusPreviousResultValueLabel";
            this.statusPreviousResultValueLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.statusPreviousResultValueLabel.Offline = false;
            this.statusPreviousResultValueLabel.Size = new System.Drawing.Size(208, 54);
            this.statusPreviousResultValueLabel.TabIndex = 11;
            this.statusPreviousResultValueLabel.Text = "Accumulator: Excessive back-leakage during Primary test";
            this.statusPreviousResultValueLabel.WordWrap = false;
            // 
            // statusTestAttemptValueLabel
            // 
            this.statusTestAttemptValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.statusTestAttemptValueLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.statusTestAttemptValueLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast2;
            this.statusTestAttemptValueLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputValues;
            this.statusTestAttemptValueLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.statusTestAttemptValueLabel.DecimalPlaces = 0;
            this.statusTestAttemptValueLabel.Exclusive = false;
            this.statusTestAttemptValueLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.statusTestAttemptValueLabel.ForeColor = System.Drawing.Color.Navy;
            this.statusTestAttemptValueLabel.Location = new System.Drawing.Point(472, 9);
            this.statusTestAttemptValueLabel.Name = "statusTestAttemptValueLabel";
            this.statusTestAttemptValueLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.statusTestAttemptValueLabel.Offline = false;
            this.statusTestAttemptValueLabel.Size = new System.Drawing.Size(64, 24);
            this.statusTestAttemptValueLabel.TabIndex = 9;
            this.statusTestAttemptValueLabel.Text = "2";
            this.statusTestAttemptValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.statusTestAttemptValueLabel.WordWrap = false;
            // 
            // statusPreviousResultLabel
            // 
            this.statusPreviousResultLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.statusPreviousResultLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.statusPreviousResultLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.statusPreviousResultLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.statusPreviousResultLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.statusPreviousResultLabel.DecimalPlaces = -1;
            this.statusPreviousResultLabel.Exclusive = false;
            this.statusPreviousResultLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.statusPreviousResultLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.statusPreviousResultLabel.Location = new System.Drawing.Point(376, 41);
            this.statusPreviousResultLabel.Name = "statusPreviousResultLabel";
            this.statusPreviousResultLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.statusPreviousResultLabel.Offline = false;
            this.statusPreviousResultLabel.Size = new System.Drawing.Size(88, 48);
            this.statusPreviousResultLabel.TabIndex = 10;
            this.statusPreviousResultLabel.Text = "Previous Result:";
            this.statusPreviousResultLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.statusPreviousResultLabel.WordWrap = false;
            // 
            // statusTestAttemptLabel
            // 
            this.statusTestAttemptLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.statusTestAttemptLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.statusTestAttemptLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.statusTestAttemptLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.statusTestAttemptLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.statusTestAttemptLabel.DecimalPlaces = -1;
            this.statusTestAttemptLabel.Exclusive = false;
            this.statusTestAttemptLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.statusTestAttemptLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.statusTestAttemptLabel.Location = new System.Drawing.Point(376, 9);
            this.statusTestAttemptLabel.Name = "statusTestAttemptLabel";
            this.statusTestAttemptLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.statusTestAttemptLabel.Offline = false;
            this.statusTestAttemptLabel.Size = new System.Drawing.Size(88, 24);
            this.statusTestAttemptLabel.TabIndex = 8;
            this.statusTestAttemptLabel.Text = "Test Attempt:";
            this.statusTestAttemptLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.statusTestAttemptLabel.WordWrap = false;
            // 
            // leakTestPlot
            // 
            this.leakTestPlot.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.leakTestPlot.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.leakTestPlot.ChannelsToShowOnInit = null;
            this.leakTestPlot.Cursor = System.Windows.Forms.Cursors.Default;
            this.leakTestPlot.EnableUpdates = true;
            this.leakTestPlot.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.leakTestPlot.FullMenu = false;
            this.leakTestPlot.GridLinesPerMinorTick = false;
            this.leakTestPlot.GridLineStyle = "NONE";
            this.leakTestPlot.HoverTimePause = 5000;
            this.leakTestPlot.HoverTimeStart = 1500;
            this.leakTestPlot.InitialXml = null;
            this.leakTestPlot.InWindowForm = false;
            this.leakTestPlot.Location = new System.Drawing.Point(8, 110);
            this.leakTestPlot.MaxPoints = 2000;
            this.leakTestPlot.Name = "leakTestPlot";
            this.leakTestPlot.PenDataLine1 = System.Drawing.Color.MediumBlue;
            this.leakTestPlot.PenDataLine10 = System.Drawing.Color.Blue;
            this.leakTestPlot.PenDataLine2 = System.Drawing.Color.Blue;
            this.leakTestPlot.PenDataLine3 = System.Drawing.Color.Blue;
            this.leakTestPlot.PenDataLine4 = System.Drawing.Color.Blue;
            this.leakTestPlot.PenDataLine5 = System.Drawing.Color.Blue;
            this.leakTestPlot.PenDataLine6 = System.Drawing.Color.Blue;
            this.leakTestPlot.PenDataLine7 = System.Drawing.Color.Blue;
            this.leakTestPlot.PenDataLine8 = System.Drawing.Color.Blue;
            this.leakTestPlot.PenDataLine9 = System.Drawing.Color.Blue;
            this.leakTestPlot.PlotId = null;
            this.leakTestPlot.PlotImagePath = null;
            this.leakTestPlot.PlotLabel = "";
            this.leakTestPlot.PropPage = null;
            this.leakTestPlot.SampleInterval = 0.001666667F;
            this.leakTestPlot.SampleIntervalMs = 100;
            this.leakTestPlot.SelectedGrobId = "";
            this.leakTestPlot.SessionId = null;
            this.leakTestPlot.Size = new System.Drawing.Size(672, 279);
            this.leakTestPlot.StartTime = 0F;
            this.leakTestPlot.StoreDrawDefInIso = true;
            this.leakTestPlot.SystemName = null;
            this.leakTestPlot.TabIndex = 12;
            this.leakTestPlot.TabStop = false;
            this.leakTestPlot.UseScrollBars = false;
            this.leakTestPlot.VisibleChromatogramsXml = "";
            this.leakTestPlot.WindowMinutes = 10;
            this.leakTestPlot.XAxisLabel = null;
            this.leakTestPlot.YAxisLabel = "AU";
            // 
            // resultsTab
            // 
            this.resultsTab.Controls.Add(this.resultsTestAttemptsLabel);
            this.resultsTab.Controls.Add(this.resultsTestAttemptsValueLabel);
            this.resultsTab.Controls.Add(this.resultsCompressionAttemptsLabel);
            this.resultsTab.Controls.Add(this.resultsPriCompressionAttemptsLabel);
            this.resultsTab.Controls.Add(this.resultsAccCompressionAttemptsLabel);
            this.resultsTab.Controls.Add(this.resultsPriMaximumPressurePsiLabel);
            this.resultsTab.Controls.Add(this.resultsPriCompressedVolumeUlLabel);
            this.resultsTab.Controls.Add(this.resultsPriPercentOfStrokePercentLabel);
            this.resultsTab.Controls.Add(this.resultsPriLeakRateNlMinLabel);
            this.resultsTab.Controls.Add(this.resultsPrintButton);
            this.resultsTab.Controls.Add(this.resultsPriExplanationLabel);
            this.resultsTab.Controls.Add(this.resultsAccMaximumPressurePsiLabel);
            this.resultsTab.Controls.Add(this.resultsAccCompressedVolumeUlLabel);
            this.resultsTab.Controls.Add(this.resultsAccExplanationLabel);
            this.resultsTab.Controls.Add(this.resultsAccPercentOfStrokePercentLabel);
            this.resultsTab.Controls.Add(this.resultsResultLabel);
            this.resultsTab.Controls.Add(this.resultsAccLeakRateNlMinLabel);
            this.resultsTab.Controls.Add(this.resultsLeakRateLabel);
            this.resultsTab.Controls.Add(this.resultsPercentOfStrokeLabel);
            this.resultsTab.Controls.Add(this.resultsCompressedVolumeLabel);
            this.resultsTab.Controls.Add(this.resultsPriMaximumPressureLabel);
            this.resultsTab.Controls.Add(this.resultsMaximumPressureLabel);
            this.resultsTab.Controls.Add(this.resultsAccMaximumPressureLabel);
            this.resultsTab.Controls.Add(this.resultsPriLabel);
            this.resultsTab.Controls.Add(this.resultsPriCompressedVolumeLabel);
            this.resultsTab.Controls.Add(this.resultsAccLabel);
            this.resultsTab.Controls.Add(this.resultsAccCompressedVolumeLabel);
            this.resultsTab.Controls.Add(this.resultsAccLeakRateLabel);
            this.resultsTab.Controls.Add(this.resultsPriPercentOfStrokeLabel);
            this.resultsTab.Controls.Add(this.resultsPriLeakRateLabel);
            this.resultsTab.Controls.Add(this.resultsAccPercentOfStrokeLabel);
            this.resultsTab.InactiveBackColor = System.Drawing.Color.Empty;
            this.resultsTab.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.resultsTab.InactiveTextColor = System.Drawing.Color.Empty;
            this.resultsTab.Location = new System.Drawing.Point(0, 25);
            this.resultsTab.Name = "resultsTab";
            this.resultsTab.SelectBackColor = System.Drawing.Color.Empty;
            this.resultsTab.Selected = false;
            this.resultsTab.SelectTextBackColor = System.Drawing.Color.Empty;
            this.resultsTab.SelectTextColor = System.Drawing.Color.Empty;
            this.resultsTab.Size = new System.Drawing.Size(741, 396);
            this.resultsTab.TabIndex = 0;
            this.resultsTab.Title = " Results ";
            this.resultsTab.ToolTip = "";
            // 
            // resultsTestAttemptsLabel
            // 
            this.resultsTestAttemptsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.resultsTestAttemptsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.resultsTestAttemptsLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputLabelsSmaller;
            this.resultsTestAttemptsLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsTestAttemptsLabel.DecimalPlaces = -1;
            this.resultsTestAttemptsLabel.Exclusive = false;
            this.resultsTestAttemptsLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.resultsTestAttemptsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.resultsTestAttemptsLabel.Location = new System.Drawing.Point(8, 336);
            this.resultsTestAttemptsLabel.Name = "resultsTestAttemptsLabel";
            this.resultsTestAttemptsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsTestAttemptsLabel.Offline = false;
            this.resultsTestAttemptsLabel.Size = new System.Drawing.Size(168, 24);
            this.resultsTestAttemptsLabel.TabIndex = 28;
            this.resultsTestAttemptsLabel.Text = "Test Attempts:";
            this.resultsTestAttemptsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.resultsTestAttemptsLabel.WordWrap = false;
            // 
            // resultsTestAttemptsValueLabel
            // 
            this.resultsTestAttemptsValueLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsTestAttemptsValueLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast2;
            this.resultsTestAttemptsValueLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputValuesSmaller;
            this.resultsTestAttemptsValueLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsTestAttemptsValueLabel.DecimalPlaces = 0;
            this.resultsTestAttemptsValueLabel.Exclusive = false;
            this.resultsTestAttemptsValueLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.resultsTestAttemptsValueLabel.ForeColor = System.Drawing.Color.Navy;
            this.resultsTestAttemptsValueLabel.Location = new System.Drawing.Point(200, 336);
            this.resultsTestAttemptsValueLabel.Name = "resultsTestAttemptsValueLabel";
            this.resultsTestAttemptsValueLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsTestAttemptsValueLabel.Offline = false;
            this.resultsTestAttemptsValueLabel.Size = new System.Drawing.Size(96, 24);
            this.resultsTestAttemptsValueLabel.TabIndex = 29;
            this.resultsTestAttemptsValueLabel.Text = "600";
            this.resultsTestAttemptsValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.resultsTestAttemptsValueLabel.WordWrap = false;
            // 
            // resultsCompressionAttemptsLabel
            // 
            this.resultsCompressionAttemptsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.resultsCompressionAttemptsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.resultsCompressionAttemptsLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputLabelsSmaller;
            this.resultsCompressionAttemptsLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsCompressionAttemptsLabel.DecimalPlaces = -1;
            this.resultsCompressionAttemptsLabel.Exclusive = false;
            this.resultsCompressionAttemptsLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.resultsCompressionAttemptsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.resultsCompressionAttemptsLabel.Location = new System.Drawing.Point(8, 280);
            this.resultsCompressionAttemptsLabel.Name = "resultsCompressionAttemptsLabel";
            this.resultsCompressionAttemptsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsCompressionAttemptsLabel.Offline = false;
            this.resultsCompressionAttemptsLabel.Size = new System.Drawing.Size(168, 24);
            this.resultsCompressionAttemptsLabel.TabIndex = 25;
            this.resultsCompressionAttemptsLabel.Text = "Compression Attempts:";
            this.resultsCompressionAttemptsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.resultsCompressionAttemptsLabel.WordWrap = false;
            // 
            // resultsPriCompressionAttemptsLabel
            // 
            this.resultsPriCompressionAttemptsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsPriCompressionAttemptsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast2;
            this.resultsPriCompressionAttemptsLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputValuesSmaller;
            this.resultsPriCompressionAttemptsLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsPriCompressionAttemptsLabel.DecimalPlaces = 0;
            this.resultsPriCompressionAttemptsLabel.Exclusive = false;
            this.resultsPriCompressionAttemptsLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.resultsPriCompressionAttemptsLabel.ForeColor = System.Drawing.Color.Navy;
            this.resultsPriCompressionAttemptsLabel.Location = new System.Drawing.Point(472, 280);
            this.resultsPriCompressionAttemptsLabel.Name = "resultsPriCompressionAttemptsLabel";
            this.resultsPriCompressionAttemptsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsPriCompressionAttemptsLabel.Offline = false;
            this.resultsPriCompressionAttemptsLabel.Size = new System.Drawing.Size(96, 24);
            this.resultsPriCompressionAttemptsLabel.TabIndex = 27;
            this.resultsPriCompressionAttemptsLabel.Text = "500";
            this.resultsPriCompressionAttemptsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.resultsPriCompressionAttemptsLabel.WordWrap = false;
            // 
            // resultsAccCompressionAttemptsLabel
            // 
            this.resultsAccCompressionAttemptsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.resultsAccCompressionAttemptsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast2;
            this.resultsAccCompressionAttemptsLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputValuesSmaller;
            this.resultsAccCompressionAttemptsLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsAccCompressionAttemptsLabel.DecimalPlaces = 0;
            this.resultsAccCompressionAttemptsLabel.Exclusive = false;
            this.resultsAccCompressionAttemptsLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.resultsAccCompressionAttemptsLabel.ForeColor = System.Drawing.Color.Navy;
            this.resultsAccCompressionAttemptsLabel.Location = new System.Drawing.Point(200, 280);
            this.resultsAccCompressionAttemptsLabel.Name = "resultsAccCompressionAttemptsLabel";
            this.resultsAccCompressionAttemptsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsAccCompressionAttemptsLabel.Offline = false;
            this.resultsAccCompressionAttemptsLabel.Size = new System.Drawing.Size(96, 24);
            this.resultsAccCompressionAttemptsLabel.TabIndex = 26;
            this.resultsAccCompressionAttemptsLabel.Text = "500";
            this.resultsAccCompressionAttemptsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.resultsAccCompressionAttemptsLabel.WordWrap = false;
            // 
            // resultsPriMaximumPressurePsiLabel
            // 
            this.resultsPriMaximumPressurePsiLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.resultsPriMaximumPressurePsiLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.resultsPriMaximumPressurePsiLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputLabelsSmaller;
            this.resultsPriMaximumPressurePsiLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsPriMaximumPressurePsiLabel.DecimalPlaces = -1;
            this.resultsPriMaximumPressurePsiLabel.Exclusive = false;
            this.resultsPriMaximumPressurePsiLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.resultsPriMaximumPressurePsiLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.resultsPriMaximumPressurePsiLabel.Location = new System.Drawing.Point(576, 160);
            this.resultsPriMaximumPressurePsiLabel.Name = "resultsPriMaximumPressurePsiLabel";
            this.resultsPriMaximumPressurePsiLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsPriMaximumPressurePsiLabel.Offline = false;
            this.resultsPriMaximumPressurePsiLabel.Size = new System.Drawing.Size(64, 24);
            this.resultsPriMaximumPressurePsiLabel.TabIndex = 14;
            this.resultsPriMaximumPressurePsiLabel.Text = "psi";
            this.resultsPriMaximumPressurePsiLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.resultsPriMaximumPressurePsiLabel.WordWrap = false;
            // 
            // resultsPriCompressedVolumeUlLabel
            // 
            this.resultsPriCompressedVolumeUlLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.resultsPriCompressedVolumeUlLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.resultsPriCompressedVolumeUlLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputLabelsSmaller;
            this.resultsPriCompressedVolumeUlLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsPriCompressedVolumeUlLabel.DecimalPlaces = -1;
            this.resultsPriCompressedVolumeUlLabel.Exclusive = false;
            this.resultsPriCompressedVolumeUlLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.resultsPriCompressedVolumeUlLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.resultsPriCompressedVolumeUlLabel.Location = new System.Drawing.Point(576, 240);
            this.resultsPriCompressedVolumeUlLabel.Name = "resultsPriCompressedVolumeUlLabel";
            this.resultsPriCompressedVolumeUlLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsPriCompressedVolumeUlLabel.Offline = false;
            this.resultsPriCompressedVolumeUlLabel.Size = new System.Drawing.Size(64, 24);
            this.resultsPriCompressedVolumeUlLabel.TabIndex = 24;
            this.resultsPriCompressedVolumeUlLabel.Text = "uL";
            this.resultsPriCompressedVolumeUlLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.resultsPriCompressedVolumeUlLabel.WordWrap = false;
            // 
            // resultsPriPercentOfStrokePercentLabel
            // 
            this.resultsPriPercentOfStrokePercentLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.resultsPriPercentOfStrokePercentLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.resultsPriPercentOfStrokePercentLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputLabelsSmaller;
            this.resultsPriPercentOfStrokePercentLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsPriPercentOfStrokePercentLabel.DecimalPlaces = -1;
            this.resultsPriPercentOfStrokePercentLabel.Exclusive = false;
            this.resultsPriPercentOfStrokePercentLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.resultsPriPercentOfStrokePercentLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.resultsPriPercentOfStrokePercentLabel.Location = new System.Drawing.Point(304, 200);
            this.resultsPriPercentOfStrokePercentLabel.Name = "resultsPriPercentOfStrokePercentLabel";
            this.resultsPriPercentOfStrokePercentLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsPriPercentOfStrokePercentLabel.Offline = false;
            this.resultsPriPercentOfStrokePercentLabel.Size = new System.Drawing.Size(64, 24);
            this.resultsPriPercentOfStrokePercentLabel.TabIndex = 17;
            this.resultsPriPercentOfStrokePercentLabel.Text = "%";
            this.resultsPriPercentOfStrokePercentLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.resultsPriPercentOfStrokePercentLabel.WordWrap = false;
            // 
            // resultsPriLeakRateNlMinLabel
            // 
            this.resultsPriLeakRateNlMinLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.resultsPriLeakRateNlMinLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.resultsPriLeakRateNlMinLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputLabelsSmaller;
            this.resultsPriLeakRateNlMinLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsPriLeakRateNlMinLabel.DecimalPlaces = -1;
            this.resultsPriLeakRateNlMinLabel.Exclusive = false;
            this.resultsPriLeakRateNlMinLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.resultsPriLeakRateNlMinLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.resultsPriLeakRateNlMinLabel.Location = new System.Drawing.Point(576, 104);
            this.resultsPriLeakRateNlMinLabel.Name = "resultsPriLeakRateNlMinLabel";
            this.resultsPriLeakRateNlMinLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsPriLeakRateNlMinLabel.Offline = false;
            this.resultsPriLeakRateNlMinLabel.Size = new System.Drawing.Size(64, 24);
            this.resultsPriLeakRateNlMinLabel.TabIndex = 9;
            this.resultsPriLeakRateNlMinLabel.Text = "nL/min";
            this.resultsPriLeakRateNlMinLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.resultsPriLeakRateNlMinLabel.WordWrap = false;
            // 
            // resultsResultLabel
            // 
            this.resultsResultLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.resultsResultLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.resultsResultLabel.ConsoleFontStyle = ElveZa.FontStyleType.OutputLabelsSmaller;
            this.resultsResultLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.resultsResultLabel.DecimalPlaces = -1;
            this.resultsResultLabel.Exclusive = false;
            this.resultsResultLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.resultsResultLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.resultsResultLabel.Location = new System.Drawing.Point(8, 48);
            this.resultsResultLabel.Name = "resultsResultLabel";
            this.resultsResultLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.resultsResultLabel.Offline = false;
            this.resultsResultLabel.Size = new System.Drawing.Size(168, 24);
            this.resultsResultLabel.TabIndex = 2;
            this.resultsResultLabel.Text = "Result:";
            this.resultsResultLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.resultsResultLabel.WordWrap = false;
            // 
            // functionStateLabel
            // 
            this.functionStateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.functionStateLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.functionStateLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Contrast1;
            this.functionStateLabel.ConsoleFontStyle = ElveZa.FontStyleType.Status;
            this.functionStateLabel.DecimalPlaces = -1;
            this.functionStateLabel.Exclusive = false;
            this.functionStateLabel.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold);
            this.functionStateLabel.ForeColor = System.Drawing.Color.Navy;
            this.functionStateLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.functionStateLabel.Location = new System.Drawing.Point(272, 429);
            this.functionStateLabel.Name = "functionStateLabel";
            this.functionStateLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.LimitToRange;
            this.functionStateLabel.Offline = false;
            this.functionStateLabel.Size = new System.Drawing.Size(288, 48);
            this.functionStateLabel.TabIndex = 2;
            this.functionStateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.functionStateLabel.WordWrap = false;
            // 
            // solventLineLabel
            // 
            this.solventLineLabel.AutoSize = true;
            this.solventLineLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.solventLineLabel.Location = new System.Drawing.Point(13, 197);
            this.solventLineLabel.Name = "solventLineLabel";
            this.solventLineLabel.Size = new System.Drawing.Size(79, 13);
            this.solventLineLabel.TabIndex = 12;
            this.solventLineLabel.Text = "Solvent Line:";
            // 
            // CoreISMLeakTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(742, 492);
            this.CloseButton = this.closeButton;
            this.Controls.Add(this.functionStateLabel);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.startStopButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.runTimeCounter);
            this.Controls.Add(this.runTimeLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.FunctionStateLabel = this.functionStateLabel;
            this.Name = "CoreISMLeakTest";
            this.RuntimeCounter = this.runTimeCounter;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.StartStopButton = this.startStopButton;
            this.Text = "Leak Test";
            this.Activated += new System.EventHandler(this.CoreISMLeakTest_Activated);
            this.Deactivate += new System.EventHandler(this.CoreISMLeakTest_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramSolventPrimeCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramSolventADropDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramSolventARadioButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPriExplanationLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramPressurePriValueLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramPressurePriPsiLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramPressureAccPsiLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramPressureAccTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramPressurePriLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramPressureAccLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramEndPointIncludeNeedleCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramEndPointVentValveRadioButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramEndPointColumnRadioButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsAccMaximumPressurePsiLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsAccCompressedVolumeUlLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsAccPercentOfStrokePercentLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsAccLeakRateNlMinLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPriMaximumPressureLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsAccMaximumPressureLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPriCompressedVolumeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsAccCompressedVolumeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPriPercentOfStrokeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsAccPercentOfStrokeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPriLeakRateLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsAccLeakRateLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsAccLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPriLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsMaximumPressureLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsCompressedVolumeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPercentOfStrokeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsLeakRateLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsAccExplanationLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusAccLeakRateLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusAccPressureLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPriLeakRateLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPriPressureLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusLeakRateLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPressureLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPriLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusAccLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPrintButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.parametersTab.ResumeLayout(false);
            this.parametersTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paramRetriesEndLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramRetriesTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramRetriesBeginLabel)).EndInit();
            this.statusTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusPreviousResultValueLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusTestAttemptValueLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusPreviousResultLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusTestAttemptLabel)).EndInit();
            this.resultsTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resultsTestAttemptsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsTestAttemptsValueLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsCompressionAttemptsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPriCompressionAttemptsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsAccCompressionAttemptsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPriMaximumPressurePsiLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPriCompressedVolumeUlLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPriPercentOfStrokePercentLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPriLeakRateNlMinLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsResultLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionStateLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
