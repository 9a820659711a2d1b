using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace ElveZa
{
  public partial class ManualOptimisationForm : ConsoleForm
  {
    /// <summary>
    /// Builds the layout; the four polarity current and voltage boxes share tags per pair.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager manager = new ComponentResourceManager(typeof(ManualOptimisationForm));
      DataGridViewCellStyle cellstyle = new DataGridViewCellStyle();
      this.ledPanel = new ConsolePanel();
      this.operateLED = new ConsoleStatusLED();
      this.operateLabel = new ConsoleLabel();
      this.powerLED = new ConsoleStatusLED();
      this.powerLabel = new ConsoleLabel();
      this.moPanel = new ConsolePanel();
      this.miniFluidicsControl1 = new MiniFluidicsControl();
      this.idexMiniFluidicsControl1 = new IdexMiniFluidicsControl();
      this.alarmText = new ConsoleLabel();
      this.ionModeLabel = new ConsoleLabel();
      this.ionModeTitleLabel = new ConsoleLabel();
      this.datatypePanel = new ConsolePanel();
      this.dataTypeLabel = new ConsoleLabel();
      this.dataTypeDropdown = new ConsoleDropdown();
      this.manualOptStatusPlot = new StatusPlot();
      this.functionParameterPanel = new ConsolePanel();
      this.functionParameterDataGridView = new NewDataGridView();
      this.Row4ConsoleLabel = new ConsoleLabel();
      this.Row3ConsoleLabel = new ConsoleLabel();
      this.Row2ConsoleLabel = new ConsoleLabel();
      this.Row1ConsoleLabel = new ConsoleLabel();
      this.parameterPanel = new ConsolePanel();
      this.coronaCurrentNegativeTextBox = new ConsoleTextBox();
      this.coronaNegativeCurrentLabel = new ConsoleLabel();
      this.coronaCurrentPositiveTextBox = new ConsoleTextBox();
      this.repellerNegativeTextBox = new ConsoleTextBox();
      this.coronaPositiveCurrentLabel = new ConsoleLabel();
      this.coronaNegativeTextBox = new ConsoleTextBox();
      this.capillaryNegativeTextBox = new ConsoleTextBox();
      this.repellerPositiveTextBox = new ConsoleTextBox();
      this.coronaPositiveTextBox = new ConsoleTextBox();
      this.capillaryPositiveTextBox = new ConsoleTextBox();
      this.negativeParameterLabel = new ConsoleLabel();
      this.positiveParameterLabel = new ConsoleLabel();
      this.capillaryNegativeVoltageLabel = new ConsoleLabel();
      this.repellerNegativeVoltageLabel = new ConsoleLabel();
      this.repellerPositiveVoltageLabel = new ConsoleLabel();
      this.repellerParameterLabel = new ConsoleLabel();
      this.coronaNegativeVoltageLabel = new ConsoleLabel();
      this.coronaPositiveVoltageLabel = new ConsoleLabel();
      this.capillaryPositiveVoltageLabel = new ConsoleLabel();
      this.coronaParameterLabel = new ConsoleLabel();
      this.capillaryParameterLabel = new ConsoleLabel();
      this.consoleCheckBox4 = new ConsoleCheckBox();
      this.consoleCheckBox3 = new ConsoleCheckBox();
      this.tunePanel = new ConsolePanel();
      this.bManualOptTuneFileWarnPicBox = new System.Windows.Forms.PictureBox();
      this.tuneResetButton = new ConsoleButton();
      this.tuneSaveButton = new ConsoleButton();
      this.tuneDropdown = new ConsoleDropdown();
      this.tuneLabel = new ConsoleLabel();
      this.settingsPanel = new ConsolePanel();
      this.NebuliserGasFlowUnitLabel = new ConsoleLabel();
      this.nebuliserGasTextBox = new ConsoleTextBox();
      this.NebuliserGasLabel = new ConsoleLabel();
      this.nanoFlowGasUnitLabel = new ConsoleLabel();
      this.nanoFlowGasTextBox = new ConsoleTextBox();
      this.nanoFlowGasLabel = new ConsoleLabel();
      this.coneGasTextBox = new ConsoleTextBox();
      this.desolvationGasTextBox = new ConsoleTextBox();
      this.desolvationTempTextBox = new ConsoleTextBox();
      this.coneGasUnitLabel = new ConsoleLabel();
      this.desolvationGasUnitLabel = new ConsoleLabel();
      this.desolvationTempUnitLabel = new ConsoleLabel();
      this.coneGasLabel = new ConsoleLabel();
      this.desolvationGasLabel = new ConsoleLabel();
      this.desolvationTempLabel = new ConsoleLabel();
      this.settingsLabel = new ConsoleLabel();
      this.enableRowParam = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.parentParam = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.daughterParam = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.massParam = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.coneParam = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.collisionParam = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.scanSpanParam = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ionModeParam = new System.Windows.Forms.DataGridViewComboBoxColumn();
      ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
      this.ledPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.operateLED)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.operateLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.powerLED)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.powerLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.moPanel)).BeginInit();
      this.moPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.alarmText)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ionModeLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ionModeTitleLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.datatypePanel)).BeginInit();
      this.datatypePanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataTypeLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataTypeDropdown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.functionParameterPanel)).BeginInit();
      this.functionParameterPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.functionParameterDataGridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.Row4ConsoleLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.Row3ConsoleLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.Row2ConsoleLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.Row1ConsoleLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.parameterPanel)).BeginInit();
      this.parameterPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.coronaCurrentNegativeTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.coronaNegativeCurrentLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.coronaCurrentPositiveTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repellerNegativeTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.coronaPositiveCurrentLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.coronaNegativeTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.capillaryNegativeTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repellerPositiveTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.coronaPositiveTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.capillaryPositiveTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.negativeParameterLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.positiveParameterLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.capillaryNegativeVoltageLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repellerNegativeVoltageLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repellerPositiveVoltageLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repellerParameterLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.coronaNegativeVoltageLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.coronaPositiveVoltageLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.capillaryPositiveVoltageLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.coronaParameterLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.capillaryParameterLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.consoleCheckBox4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.consoleCheckBox3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tunePanel)).BeginInit();
      this.tunePanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bManualOptTuneFileWarnPicBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tuneResetButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tuneSaveButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tuneDropdown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tuneLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.settingsPanel)).BeginInit();
      this.settingsPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.NebuliserGasFlowUnitLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebuliserGasTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.NebuliserGasLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nanoFlowGasUnitLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nanoFlowGasTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nanoFlowGasLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.coneGasTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.desolvationGasTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.desolvationTempTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.coneGasUnitLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.desolvationGasUnitLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.desolvationTempUnitLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.coneGasLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.desolvationGasLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.desolvationTempLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.settingsLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // ledPanel
      // 
      manager.ApplyResources(this.ledPanel, "ledPanel");
      this.ledPanel.BackColor = Color.FromArgb(213, 223, 238);
      this.ledPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style1;
      this.ledPanel.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
      this.ledPanel.Controls.Add(this.operateLED);
      this.ledPanel.Controls.Add(this.operateLabel);
      this.ledPanel.Controls.Add(this.powerLED);
      this.ledPanel.Controls.Add(this.powerLabel);
      this.ledPanel.Exclusive = false;
      this.ledPanel.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.ledPanel.Name = "ledPanel";
      this.ledPanel.Offline = false;
      this.ledPanel.RoundedCorners = true;
      // 
      // operateLED
      // 
      manager.ApplyResources(this.operateLED, "operateLED");
      this.operateLED.Mode = ElveZa.LED.Mode.Read;
      this.operateLED.Name = "operateLED";
      // 
      // operateLabel
      // 
      this.operateLabel.BackColor = Color.FromArgb(213, 223, 238);
      this.operateLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style1;
      this.operateLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldBlack;
      this.operateLabel.DecimalPlaces = -1;
      this.operateLabel.Exclusive = false;
      manager.ApplyResources(this.operateLabel, "operateLabel");
      this.operateLabel.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.operateLabel.Name = "operateLabel";
      this.operateLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.operateLabel.Offline = false;
      this.operateLabel.WordWrap = false;
      // 
      // powerLED
      // 
      manager.ApplyResources(this.powerLED, "powerLED");
      this.powerLED.Mode = ElveZa.LED.Mode.Read;
      this.powerLED.Name = "powerLED";
      // 
      // powerLabel
      // 
      this.powerLabel.BackColor = Color.FromArgb(213, 223, 238);
      this.powerLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style1;
      this.powerLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldBlack;
      this.powerLabel.DecimalPlaces = -1;
      this.powerLabel.Exclusive = false;
      manager.ApplyResources(this.powerLabel, "powerLabel");
      this.powerLabel.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.powerLabel.Name = "powerLabel";
      this.powerLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.powerLabel.Offline = false;
      this.powerLabel.WordWrap = false;
      // 
      // moPanel
      // 
      manager.ApplyResources(this.moPanel, "moPanel");
      this.moPanel.BackColor = Color.FromArgb(213, 223, 238);
      this.moPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style1;
      this.moPanel.ConsoleFontStyle = ElveZa.FontStyleType.H13BoldNavy;
      this.moPanel.Controls.Add(this.miniFluidicsControl1);
      this.moPanel.Controls.Add(this.idexMiniFluidicsControl1);
      this.moPanel.Controls.Add(this.alarmText);
      this.moPanel.Controls.Add(this.ionModeLabel);
      this.moPanel.Controls.Add(this.ionModeTitleLabel);
      this.moPanel.Controls.Add(this.datatypePanel);
      this.moPanel.Controls.Add(this.manualOptStatusPlot);
      this.moPanel.Controls.Add(this.functionParameterPanel);
      this.moPanel.Controls.Add(this.tunePanel);
      this.moPanel.Controls.Add(this.settingsPanel);
      this.moPanel.Exclusive = false;
      this.moPanel.ForeColor = Color.Red;
      this.moPanel.Name = "moPanel";
      this.moPanel.Offline = false;
      this.moPanel.RoundedCorners = true;
      // 
      // miniFluidicsControl1
      // 
      manager.ApplyResources(this.miniFluidicsControl1, "miniFluidicsControl1");
      this.miniFluidicsControl1.Name = "miniFluidicsControl1";
      // 
      // idexMiniFluidicsControl1
      // 
      manager.ApplyResources(this.idexMiniFluidicsControl1, "idexMiniFluidicsControl1");
      this.idexMiniFluidicsControl1.Name = "idexMiniFluidicsControl1";
      // 
      // alarmText
      // 
      this.alarmText.BackColor = Color.FromArgb(213, 223, 238);
      this.alarmText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style1;
      this.alarmText.ConsoleFontStyle = ElveZa.FontStyleType.RedTextBold;
      this.alarmText.DecimalPlaces = -1;
      this.alarmText.Exclusive = false;
      manager.ApplyResources(this.alarmText, "alarmText");
      this.alarmText.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.alarmText.Name = "alarmText";
      this.alarmText.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.alarmText.Offline = false;
      this.alarmText.WordWrap = false;
      // 
      // ionModeLabel
      // 
      manager.ApplyResources(this.ionModeLabel, "ionModeLabel");
      this.ionModeLabel.BackColor = Color.FromArgb(213, 223, 238);
      this.ionModeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style1;
      this.ionModeLabel.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
      this.ionModeLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.ionModeLabel.DecimalPlaces = 1;
      this.ionModeLabel.Exclusive = false;
      this.ionModeLabel.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.ionModeLabel.Name = "ionModeLabel";
      this.ionModeLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.ionModeLabel.Offline = false;
      this.ionModeLabel.WordWrap = false;
      this.ionModeLabel.TextChanged += new System.EventHandler(this.ionModeLabel_TextChanged);
      // 
      // ionModeTitleLabel
      // 
      manager.ApplyResources(this.ionModeTitleLabel, "ionModeTitleLabel");
      this.ionModeTitleLabel.BackColor = Color.FromArgb(213, 223, 238);
      this.ionModeTitleLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style1;
      this.ionModeTitleLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.ionModeTitleLabel.DecimalPlaces = -1;
      this.ionModeTitleLabel.Exclusive = false;
      this.ionModeTitleLabel.ForeColor = Color.Navy;
      this.ionModeTitleLabel.Name = "ionModeTitleLabel";
      this.ionModeTitleLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.ionModeTitleLabel.Offline = false;
      this.ionModeTitleLabel.WordWrap = false;
      // 
      // datatypePanel
      // 
      this.datatypePanel.BackColor = Color.FromArgb(226, 234, 243);
      this.datatypePanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.datatypePanel.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
      this.datatypePanel.Controls.Add(this.dataTypeLabel);
      this.datatypePanel.Controls.Add(this.dataTypeDropdown);
      this.datatypePanel.Exclusive = false;
      manager.ApplyResources(this.datatypePanel, "datatypePanel");
      this.datatypePanel.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.datatypePanel.Name = "datatypePanel";
      this.datatypePanel.Offline = false;
      this.datatypePanel.RoundedCorners = true;
      // 
      // dataTypeLabel
      // 
      manager.ApplyResources(this.dataTypeLabel, "dataTypeLabel");
      this.dataTypeLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.dataTypeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.dataTypeLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.dataTypeLabel.DecimalPlaces = -1;
      this.dataTypeLabel.Exclusive = false;
      this.dataTypeLabel.ForeColor = Color.Navy;
      this.dataTypeLabel.Name = "dataTypeLabel";
      this.dataTypeLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.dataTypeLabel.Offline = false;
      this.dataTypeLabel.WordWrap = false;
      // 
      // dataTypeDropdown
      // 
      this.dataTypeDropdown.BackColor = Color.White;
      this.dataTypeDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style5;
      this.dataTypeDropdown.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldBlack;
      this.dataTypeDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.dataTypeDropdown.Exclusive = false;
      manager.ApplyResources(this.dataTypeDropdown, "dataTypeDropdown");
      this.dataTypeDropdown.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.dataTypeDropdown.FormattingEnabled = true;
      this.dataTypeDropdown.HasError = false;
      this.dataTypeDropdown.Name = "dataTypeDropdown";
      this.dataTypeDropdown.Offline = false;
      this.dataTypeDropdown.ToolTip = "";
      this.dataTypeDropdown.SelectedIndexChanged += new System.EventHandler(this.dataTypeDropdown_SelectedIndexChanged);
      // 
      // manualOptStatusPlot
      // 
      manager.ApplyResources(this.manualOptStatusPlot, "manualOptStatusPlot");
      this.manualOptStatusPlot.BackColor = Color.FromArgb(213, 223, 238);
      this.manualOptStatusPlot.EnableUpdates = true;
      this.manualOptStatusPlot.FullMenu = true;
      this.manualOptStatusPlot.GridLinesPerMinorTick = false;
      this.manualOptStatusPlot.GridLineStyle = "NONE";
      this.manualOptStatusPlot.HoverTimePause = 5000;
      this.manualOptStatusPlot.HoverTimeStart = 1500;
      this.manualOptStatusPlot.InitialXml = null;
      this.manualOptStatusPlot.InWindowForm = true;
      this.manualOptStatusPlot.MaxPoints = 2000;
      this.manualOptStatusPlot.Name = "manualOptStatusPlot";
      this.manualOptStatusPlot.PenDataLine1 = Color.Blue;
      this.manualOptStatusPlot.PenDataLine10 = Color.Blue;
      this.manualOptStatusPlot.PenDataLine2 = Color.Blue;
      this.manualOptStatusPlot.PenDataLine3 = Color.Blue;
      this.manualOptStatusPlot.PenDataLine4 = Color.Blue;
      this.manualOptStatusPlot.PenDataLine5 = Color.Blue;
      this.manualOptStatusPlot.PenDataLine6 = Color.Blue;
      this.manualOptStatusPlot.PenDataLine7 = Color.Blue;
      this.manualOptStatusPlot.PenDataLine8 = Color.Blue;
      this.manualOptStatusPlot.PenDataLine9 = Color.Blue;
      this.manualOptStatusPlot.PlotId = null;
      this.manualOptStatusPlot.PlotImagePath = null;
      this.manualOptStatusPlot.PlotLabel = "";
      this.manualOptStatusPlot.PropPage = null;
      this.manualOptStatusPlot.SampleInterval = 0.001666667F;
      this.manualOptStatusPlot.SampleIntervalMs = 100;
      this.manualOptStatusPlot.SelectedGrobId = "";
      this.manualOptStatusPlot.SessionId = null;
      this.manualOptStatusPlot.StoreDrawDefInIso = true;
      this.manualOptStatusPlot.SystemName = null;
      this.manualOptStatusPlot.UseScrollBars = false;
      this.manualOptStatusPlot.VisibleChromatogramsXml = "";
      this.manualOptStatusPlot.WindowMinutes = 5;
      // 
      // functionParameterPanel
      // 
      this.functionParameterPanel.BackColor = Color.FromArgb(226, 234, 243);
      this.functionParameterPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.functionParameterPanel.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
      this.functionParameterPanel.Controls.Add(this.functionParameterDataGridView);
      this.functionParameterPanel.Controls.Add(this.Row4ConsoleLabel);
      this.functionParameterPanel.Controls.Add(this.Row3ConsoleLabel);
      this.functionParameterPanel.Controls.Add(this.Row2ConsoleLabel);
      this.functionParameterPanel.Controls.Add(this.Row1ConsoleLabel);
      this.functionParameterPanel.Controls.Add(this.parameterPanel);
      this.functionParameterPanel.Controls.Add(this.consoleCheckBox4);
      this.functionParameterPanel.Controls.Add(this.consoleCheckBox3);
      this.functionParameterPanel.Exclusive = false;
      manager.ApplyResources(this.functionParameterPanel, "functionParameterPanel");
      this.functionParameterPanel.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.functionParameterPanel.Name = "functionParameterPanel";
      this.functionParameterPanel.Offline = false;
      this.functionParameterPanel.RoundedCorners = true;
      // 
      // functionParameterDataGridView
      // 
      this.functionParameterDataGridView.AllowUserToAddRows = false;
      this.functionParameterDataGridView.AllowUserToDeleteRows = false;
      this.functionParameterDataGridView.AllowUserToResizeRows = false;
      cellstyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      cellstyle.BackColor = System.Drawing.SystemColors.Control;
      cellstyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      cellstyle.ForeColor = System.Drawing.Color.Navy;
      cellstyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      cellstyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      cellstyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.functionParameterDataGridView.ColumnHeadersDefaultCellStyle = cellstyle;
      this.functionParameterDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.functionParameterDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.enableRowParam,
            this.parentParam,
            this.daughterParam,
            this.massParam,
            this.coneParam,
            this.collisionParam,
            this.scanSpanParam,
            this.ionModeParam});
      this.functionParameterDataGridView.Cursor = System.Windows.Forms.Cursors.IBeam;
      manager.ApplyResources(this.functionParameterDataGridView, "functionParameterDataGridView");
      this.functionParameterDataGridView.Name = "functionParameterDataGridView";
      this.functionParameterDataGridView.RowHeadersVisible = false;
      this.functionParameterDataGridView.RowTemplate.Height = 20;
      this.functionParameterDataGridView.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.functionParameterDataGridView_CellContentDoubleClick);
      this.functionParameterDataGridView.Leave += new System.EventHandler(this.dataGridView_Leave);
      this.functionParameterDataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.functionParameterDataGridView_CellValidating);
      this.functionParameterDataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.functionParameterDataGridView_CellEndEdit);
      this.functionParameterDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.functionParameterDataGridView_CellClick);
      this.functionParameterDataGridView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.functionParameterDataGridView_EditingControlShowing);
      this.functionParameterDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridView_CurrentCellDirtyStateChanged);
      this.functionParameterDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.functionParameterDataGridView_DataError);
      this.functionParameterDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.functionParameterDataGridView_CellContentClick);
      // 
      // Row4ConsoleLabel
      // 
      manager.ApplyResources(this.Row4ConsoleLabel, "Row4ConsoleLabel");
      this.Row4ConsoleLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.Row4ConsoleLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.Row4ConsoleLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.Row4ConsoleLabel.DecimalPlaces = 0;
      this.Row4ConsoleLabel.Exclusive = false;
      this.Row4ConsoleLabel.ForeColor = Color.Navy;
      this.Row4ConsoleLabel.Name = "Row4ConsoleLabel";
      this.Row4ConsoleLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.Row4ConsoleLabel.Offline = false;
      this.Row4ConsoleLabel.WordWrap = false;
      // 
      // Row3ConsoleLabel
      // 
      manager.ApplyResources(this.Row3ConsoleLabel, "Row3ConsoleLabel");
      this.Row3ConsoleLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.Row3ConsoleLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.Row3ConsoleLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.Row3ConsoleLabel.DecimalPlaces = 0;
      this.Row3ConsoleLabel.Exclusive = false;
      this.Row3ConsoleLabel.ForeColor = Color.Navy;
      this.Row3ConsoleLabel.Name = "Row3ConsoleLabel";
      this.Row3ConsoleLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.Row3ConsoleLabel.Offline = false;
      this.Row3ConsoleLabel.WordWrap = false;
      // 
      // Row2ConsoleLabel
      // 
      manager.ApplyResources(this.Row2ConsoleLabel, "Row2ConsoleLabel");
      this.Row2ConsoleLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.Row2ConsoleLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.Row2ConsoleLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.Row2ConsoleLabel.DecimalPlaces = 0;
      this.Row2ConsoleLabel.Exclusive = false;
      this.Row2ConsoleLabel.ForeColor = Color.Navy;
      this.Row2ConsoleLabel.Name = "Row2ConsoleLabel";
      this.Row2ConsoleLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.Row2ConsoleLabel.Offline = false;
      this.Row2ConsoleLabel.WordWrap = false;
      // 
      // Row1ConsoleLabel
      // 
      manager.ApplyResources(this.Row1ConsoleLabel, "Row1ConsoleLabel");
      this.Row1ConsoleLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.Row1ConsoleLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.Row1ConsoleLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.Row1ConsoleLabel.DecimalPlaces = 0;
      this.Row1ConsoleLabel.Exclusive = false;
      this.Row1ConsoleLabel.ForeColor = Color.Navy;
      this.Row1ConsoleLabel.Name = "Row1ConsoleLabel";
      this.Row1ConsoleLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.Row1ConsoleLabel.Offline = false;
      this.Row1ConsoleLabel.WordWrap = false;
      // 
      // parameterPanel
      // 
      this.parameterPanel.BackColor = Color.FromArgb(226, 234, 243);
      this.parameterPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.parameterPanel.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
      this.parameterPanel.Controls.Add(this.coronaCurrentNegativeTextBox);
      this.parameterPanel.Controls.Add(this.coronaNegativeCurrentLabel);
      this.parameterPanel.Controls.Add(this.coronaCurrentPositiveTextBox);
      this.parameterPanel.Controls.Add(this.repellerNegativeTextBox);
      this.parameterPanel.Controls.Add(this.coronaPositiveCurrentLabel);
      this.parameterPanel.Controls.Add(this.coronaNegativeTextBox);
      this.parameterPanel.Controls.Add(this.capillaryNegativeTextBox);
      this.parameterPanel.Controls.Add(this.repellerPositiveTextBox);
      this.parameterPanel.Controls.Add(this.coronaPositiveTextBox);
      this.parameterPanel.Controls.Add(this.capillaryPositiveTextBox);
      this.parameterPanel.Controls.Add(this.negativeParameterLabel);
      this.parameterPanel.Controls.Add(this.positiveParameterLabel);
      this.parameterPanel.Controls.Add(this.capillaryNegativeVoltageLabel);
      this.parameterPanel.Controls.Add(this.repellerNegativeVoltageLabel);
      this.parameterPanel.Controls.Add(this.repellerPositiveVoltageLabel);
      this.parameterPanel.Controls.Add(this.repellerParameterLabel);
      this.parameterPanel.Controls.Add(this.coronaNegativeVoltageLabel);
      this.parameterPanel.Controls.Add(this.coronaPositiveVoltageLabel);
      this.parameterPanel.Controls.Add(this.capillaryPositiveVoltageLabel);
      this.parameterPanel.Controls.Add(this.coronaParameterLabel);
      this.parameterPanel.Controls.Add(this.capillaryParameterLabel);
      this.parameterPanel.Exclusive = false;
      manager.ApplyResources(this.parameterPanel, "parameterPanel");
      this.parameterPanel.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.parameterPanel.Name = "parameterPanel";
      this.parameterPanel.Offline = false;
      this.parameterPanel.RoundedCorners = true;
      // 
      // coronaCurrentNegativeTextBox
      // 
      this.coronaCurrentNegativeTextBox.BackColor = Color.White;
      this.coronaCurrentNegativeTextBox.BorderStyle = BorderStyle.FixedSingle;
      this.coronaCurrentNegativeTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style5;
      this.coronaCurrentNegativeTextBox.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldBlack;
      this.coronaCurrentNegativeTextBox.Exclusive = false;
      manager.ApplyResources(this.coronaCurrentNegativeTextBox, "coronaCurrentNegativeTextBox");
      this.coronaCurrentNegativeTextBox.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.coronaCurrentNegativeTextBox.HasError = false;
      this.coronaCurrentNegativeTextBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.empty;
      this.coronaCurrentNegativeTextBox.InvariantText = "0.0";
      this.coronaCurrentNegativeTextBox.Name = "coronaCurrentNegativeTextBox";
      this.coronaCurrentNegativeTextBox.OffIsZero = false;
      this.coronaCurrentNegativeTextBox.Offline = false;
      this.coronaCurrentNegativeTextBox.Tag = "CORONA_CURRENT_SETTING";
      this.coronaCurrentNegativeTextBox.ToolTip = "";
      this.coronaCurrentNegativeTextBox.ValidationElement = null;
      this.coronaCurrentNegativeTextBox.ValidationSchema = null;
      this.coronaCurrentNegativeTextBox.ValidationXPath = null;
      this.coronaCurrentNegativeTextBox.Value = 0F;
      this.coronaCurrentNegativeTextBox.TextChanged += new System.EventHandler(this.TextBox_Changed);
      this.coronaCurrentNegativeTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.polarityInstParam_KeyDown);
      this.coronaCurrentNegativeTextBox.Leave += new System.EventHandler(this.txtInstParam_Leave);
      this.coronaCurrentNegativeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.polarityInstParam_KeyPress);
      // 
      // coronaNegativeCurrentLabel
      // 
      manager.ApplyResources(this.coronaNegativeCurrentLabel, "coronaNegativeCurrentLabel");
      this.coronaNegativeCurrentLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.coronaNegativeCurrentLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.coronaNegativeCurrentLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.coronaNegativeCurrentLabel.DecimalPlaces = -1;
      this.coronaNegativeCurrentLabel.Exclusive = false;
      this.coronaNegativeCurrentLabel.ForeColor = Color.Navy;
      this.coronaNegativeCurrentLabel.Name = "coronaNegativeCurrentLabel";
      this.coronaNegativeCurrentLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.coronaNegativeCurrentLabel.Offline = false;
      this.coronaNegativeCurrentLabel.WordWrap = false;
      // 
      // coronaCurrentPositiveTextBox
      // 
      this.coronaCurrentPositiveTextBox.BackColor = Color.White;
      this.coronaCurrentPositiveTextBox.BorderStyle = BorderStyle.FixedSingle;
      this.coronaCurrentPositiveTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style5;
      this.coronaCurrentPositiveTextBox.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldBlack;
      this.coronaCurrentPositiveTextBox.Exclusive = false;
      manager.ApplyResources(this.coronaCurrentPositiveTextBox, "coronaCurrentPositiveTextBox");
      this.coronaCurrentPositiveTextBox.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.coronaCurrentPositiveTextBox.HasError = false;
      this.coronaCurrentPositiveTextBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.empty;
      this.coronaCurrentPositiveTextBox.InvariantText = "0.0";
      this.coronaCurrentPositiveTextBox.Name = "coronaCurrentPositiveTextBox";
      this.coronaCurrentPositiveTextBox.OffIsZero = false;
      this.coronaCurrentPositiveTextBox.Offline = false;
      this.coronaCurrentPositiveTextBox.Tag = "CORONA_CURRENT_SETTING";
      this.coronaCurrentPositiveTextBox.ToolTip = "";
      this.coronaCurrentPositiveTextBox.ValidationElement = null;
      this.coronaCurrentPositiveTextBox.ValidationSchema = null;
      this.coronaCurrentPositiveTextBox.ValidationXPath = null;
      this.coronaCurrentPositiveTextBox.Value = 0F;
      this.coronaCurrentPositiveTextBox.TextChanged += new System.EventHandler(this.TextBox_Changed);
      this.coronaCurrentPositiveTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.polarityInstParam_KeyDown);
      this.coronaCurrentPositiveTextBox.Leave += new System.EventHandler(this.txtInstParam_Leave);
      this.coronaCurrentPositiveTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.polarityInstParam_KeyPress);
      // 
      // repellerNegativeTextBox
      // 
      this.repellerNegativeTextBox.BackColor = Color.White;
      this.repellerNegativeTextBox.BorderStyle = BorderStyle.FixedSingle;
      this.repellerNegativeTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style5;
      this.repellerNegativeTextBox.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldBlack;
      this.repellerNegativeTextBox.Exclusive = false;
      manager.ApplyResources(this.repellerNegativeTextBox, "repellerNegativeTextBox");
      this.repellerNegativeTextBox.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.repellerNegativeTextBox.HasError = false;
      this.repellerNegativeTextBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.empty;
      this.repellerNegativeTextBox.InvariantText = "0.0";
      this.repellerNegativeTextBox.Name = "repellerNegativeTextBox";
      this.repellerNegativeTextBox.OffIsZero = false;
      this.repellerNegativeTextBox.Offline = false;
      this.repellerNegativeTextBox.Tag = "REPELLER_VOLTAGE_SLIDER_LIMITS";
      this.repellerNegativeTextBox.ToolTip = "";
      this.repellerNegativeTextBox.ValidationElement = null;
      this.repellerNegativeTextBox.ValidationSchema = null;
      this.repellerNegativeTextBox.ValidationXPath = null;
      this.repellerNegativeTextBox.Value = 0F;
      this.repellerNegativeTextBox.TextChanged += new System.EventHandler(this.TextBox_Changed);
      this.repellerNegativeTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.polarityInstParam_KeyDown);
      this.repellerNegativeTextBox.Leave += new System.EventHandler(this.txtInstParam_Leave);
      this.repellerNegativeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.polarityInstParam_KeyPress);
      // 
      // coronaPositiveCurrentLabel
      // 
      manager.ApplyResources(this.coronaPositiveCurrentLabel, "coronaPositiveCurrentLabel");
      this.coronaPositiveCurrentLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.coronaPositiveCurrentLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.coronaPositiveCurrentLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.coronaPositiveCurrentLabel.DecimalPlaces = -1;
      this.coronaPositiveCurrentLabel.Exclusive = false;
      this.coronaPositiveCurrentLabel.ForeColor = Color.Navy;
      this.coronaPositiveCurrentLabel.Name = "coronaPositiveCurrentLabel";
      this.coronaPositiveCurrentLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.coronaPositiveCurrentLabel.Offline = false;
      this.coronaPositiveCurrentLabel.WordWrap = false;
      // 
      // coronaNegativeTextBox
      // 
      this.coronaNegativeTextBox.BackColor = Color.White;
      this.coronaNegativeTextBox.BorderStyle = BorderStyle.FixedSingle;
      this.coronaNegativeTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style5;
      this.coronaNegativeTextBox.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldBlack;
      this.coronaNegativeTextBox.Exclusive = false;
      manager.ApplyResources(this.coronaNegativeTextBox, "coronaNegativeTextBox");
      this.coronaNegativeTextBox.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.coronaNegativeTextBox.HasError = false;
      this.coronaNegativeTextBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.empty;
      this.coronaNegativeTextBox.InvariantText = "0.0";
      this.coronaNegativeTextBox.Name = "coronaNegativeTextBox";
      this.coronaNegativeTextBox.OffIsZero = false;
      this.coronaNegativeTextBox.Offline = false;
      this.coronaNegativeTextBox.Tag = "CORONA_VOLTAGE_SETTING";
      this.coronaNegativeTextBox.ToolTip = "";
      this.coronaNegativeTextBox.ValidationElement = null;
      this.coronaNegativeTextBox.ValidationSchema = null;
      this.coronaNegativeTextBox.ValidationXPath = null;
      this.coronaNegativeTextBox.Value = 0F;
      this.coronaNegativeTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.polarityInstParam_KeyDown);
      this.coronaNegativeTextBox.Leave += new System.EventHandler(this.txtInstParam_Leave);
      this.coronaNegativeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.polarityInstParam_KeyPress);
      // 
      // capillaryNegativeTextBox
      // 
      this.capillaryNegativeTextBox.BackColor = Color.White;
      this.capillaryNegativeTextBox.BorderStyle = BorderStyle.FixedSingle;
      this.capillaryNegativeTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style5;
      this.capillaryNegativeTextBox.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldBlack;
      this.capillaryNegativeTextBox.Exclusive = false;
      manager.ApplyResources(this.capillaryNegativeTextBox, "capillaryNegativeTextBox");
      this.capillaryNegativeTextBox.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.capillaryNegativeTextBox.HasError = false;
      this.capillaryNegativeTextBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.empty;
      this.capillaryNegativeTextBox.InvariantText = "0.0";
      this.capillaryNegativeTextBox.Name = "capillaryNegativeTextBox";
      this.capillaryNegativeTextBox.OffIsZero = false;
      this.capillaryNegativeTextBox.Offline = false;
      this.capillaryNegativeTextBox.Tag = "CAPILLARY_VOLTAGE_SLIDER_LIMITS";
      this.capillaryNegativeTextBox.ToolTip = "";
      this.capillaryNegativeTextBox.ValidationElement = null;
      this.capillaryNegativeTextBox.ValidationSchema = null;
      this.capillaryNegativeTextBox.ValidationXPath = null;
      this.capillaryNegativeTextBox.Value = 0F;
      this.capillaryNegativeTextBox.TextChanged += new System.EventHandler(this.TextBox_Changed);
      this.capillaryNegativeTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.polarityInstParam_KeyDown);
      this.capillaryNegativeTextBox.Leave += new System.EventHandler(this.txtInstParam_Leave);
      this.capillaryNegativeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.polarityInstParam_KeyPress);
      // 
      // repellerPositiveTextBox
      // 
      this.repellerPositiveTextBox.BackColor = Color.White;
      this.repellerPositiveTextBox.BorderStyle = BorderStyle.FixedSingle;
      this.repellerPositiveTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style5;
      this.repellerPositiveTextBox.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldBlack;
      this.repellerPositiveTextBox.Exclusive = false;
      manager.ApplyResources(this.repellerPositiveTextBox, "repellerPositiveTextBox");
      this.repellerPositiveTextBox.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.repellerPositiveTextBox.HasError = false;
      this.repellerPositiveTextBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.empty;
      this.repellerPositiveTextBox.InvariantText = "0.0";
      this.repellerPositiveTextBox.Name = "repellerPositiveTextBox";
      this.repellerPositiveTextBox.OffIsZero = false;
      this.repellerPositiveTextBox.Offline = false;
      this.repellerPositiveTextBox.Tag = "REPELLER_VOLTAGE_SLIDER_LIMITS";
      this.repellerPositiveTextBox.ToolTip = "";
      this.repellerPositiveTextBox.ValidationElement = null;
      this.repellerPositiveTextBox.ValidationSchema = null;
      this.repellerPositiveTextBox.ValidationXPath = null;
      this.repellerPositiveTextBox.Value = 0F;
      this.repellerPositiveTextBox.TextChanged += new System.EventHandler(this.TextBox_Changed);
      this.repellerPositiveTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.polarityInstParam_KeyDown);
      this.repellerPositiveTextBox.Leave += new System.EventHandler(this.txtInstParam_Leave);
      this.repellerPositiveTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.polarityInstParam_KeyPress);
      // 
      // coronaPositiveTextBox
      // 
      this.coronaPositiveTextBox.BackColor = Color.White;
      this.coronaPositiveTextBox.BorderStyle = BorderStyle.FixedSingle;
      this.coronaPositiveTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style5;
      this.coronaPositiveTextBox.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldBlack;
      this.coronaPositiveTextBox.Exclusive = false;
      manager.ApplyResources(this.coronaPositiveTextBox, "coronaPositiveTextBox");
      this.coronaPositiveTextBox.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.coronaPositiveTextBox.HasError = false;
      this.coronaPositiveTextBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.empty;
      this.coronaPositiveTextBox.InvariantText = "0.0";
      this.coronaPositiveTextBox.Name = "coronaPositiveTextBox";
      this.coronaPositiveTextBox.OffIsZero = false;
      this.coronaPositiveTextBox.Offline = false;
      this.coronaPositiveTextBox.Tag = "CORONA_VOLTAGE_SETTING";
      this.coronaPositiveTextBox.ToolTip = "";
      this.coronaPositiveTextBox.ValidationElement = null;
      this.coronaPositiveTextBox.ValidationSchema = null;
      this.coronaPositiveTextBox.ValidationXPath = null;
      this.coronaPositiveTextBox.Value = 0F;
      this.coronaPositiveTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.polarityInstParam_KeyDown);
      this.coronaPositiveTextBox.Leave += new System.EventHandler(this.txtInstParam_Leave);
      this.coronaPositiveTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.polarityInstParam_KeyPress);
      // 
      // capillaryPositiveTextBox
      // 
      this.capillaryPositiveTextBox.BackColor = Color.White;
      this.capillaryPositiveTextBox.BorderStyle = BorderStyle.FixedSingle;
      this.capillaryPositiveTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style5;
      this.capillaryPositiveTextBox.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldBlack;
      this.capillaryPositiveTextBox.Exclusive = false;
      manager.ApplyResources(this.capillaryPositiveTextBox, "capillaryPositiveTextBox");
      this.capillaryPositiveTextBox.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.capillaryPositiveTextBox.HasError = false;
      this.capillaryPositiveTextBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.empty;
      this.capillaryPositiveTextBox.InvariantText = "0.0";
      this.capillaryPositiveTextBox.Name = "capillaryPositiveTextBox";
      this.capillaryPositiveTextBox.OffIsZero = false;
      this.capillaryPositiveTextBox.Offline = false;
      this.capillaryPositiveTextBox.Tag = "CAPILLARY_VOLTAGE_SLIDER_LIMITS";
      this.capillaryPositiveTextBox.ToolTip = "";
      this.capillaryPositiveTextBox.ValidationElement = null;
      this.capillaryPositiveTextBox.ValidationSchema = null;
      this.capillaryPositiveTextBox.ValidationXPath = null;
      this.capillaryPositiveTextBox.Value = 0F;
      this.capillaryPositiveTextBox.TextChanged += new System.EventHandler(this.TextBox_Changed);
      this.capillaryPositiveTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.polarityInstParam_KeyDown);
      this.capillaryPositiveTextBox.Leave += new System.EventHandler(this.txtInstParam_Leave);
      this.capillaryPositiveTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.polarityInstParam_KeyPress);
      // 
      // negativeParameterLabel
      // 
      manager.ApplyResources(this.negativeParameterLabel, "negativeParameterLabel");
      this.negativeParameterLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.negativeParameterLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.negativeParameterLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.negativeParameterLabel.DecimalPlaces = -1;
      this.negativeParameterLabel.Exclusive = false;
      this.negativeParameterLabel.ForeColor = Color.Navy;
      this.negativeParameterLabel.Name = "negativeParameterLabel";
      this.negativeParameterLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.negativeParameterLabel.Offline = false;
      this.negativeParameterLabel.WordWrap = false;
      // 
      // positiveParameterLabel
      // 
      manager.ApplyResources(this.positiveParameterLabel, "positiveParameterLabel");
      this.positiveParameterLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.positiveParameterLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.positiveParameterLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.positiveParameterLabel.DecimalPlaces = -1;
      this.positiveParameterLabel.Exclusive = false;
      this.positiveParameterLabel.ForeColor = Color.Navy;
      this.positiveParameterLabel.Name = "positiveParameterLabel";
      this.positiveParameterLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.positiveParameterLabel.Offline = false;
      this.positiveParameterLabel.WordWrap = false;
      // 
      // capillaryNegativeVoltageLabel
      // 
      manager.ApplyResources(this.capillaryNegativeVoltageLabel, "capillaryNegativeVoltageLabel");
      this.capillaryNegativeVoltageLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.capillaryNegativeVoltageLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.capillaryNegativeVoltageLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.capillaryNegativeVoltageLabel.DecimalPlaces = -1;
      this.capillaryNegativeVoltageLabel.Exclusive = false;
      this.capillaryNegativeVoltageLabel.ForeColor = Color.Navy;
      this.capillaryNegativeVoltageLabel.Name = "capillaryNegativeVoltageLabel";
      this.capillaryNegativeVoltageLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.capillaryNegativeVoltageLabel.Offline = false;
      this.capillaryNegativeVoltageLabel.WordWrap = false;
      // 
      // repellerNegativeVoltageLabel
      // 
      manager.ApplyResources(this.repellerNegativeVoltageLabel, "repellerNegativeVoltageLabel");
      this.repellerNegativeVoltageLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.repellerNegativeVoltageLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.repellerNegativeVoltageLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.repellerNegativeVoltageLabel.DecimalPlaces = -1;
      this.repellerNegativeVoltageLabel.Exclusive = false;
      this.repellerNegativeVoltageLabel.ForeColor = Color.Navy;
      this.repellerNegativeVoltageLabel.Name = "repellerNegativeVoltageLabel";
      this.repellerNegativeVoltageLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.repellerNegativeVoltageLabel.Offline = false;
      this.repellerNegativeVoltageLabel.WordWrap = false;
      // 
      // repellerPositiveVoltageLabel
      // 
      manager.ApplyResources(this.repellerPositiveVoltageLabel, "repellerPositiveVoltageLabel");
      this.repellerPositiveVoltageLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.repellerPositiveVoltageLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.repellerPositiveVoltageLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.repellerPositiveVoltageLabel.DecimalPlaces = -1;
      this.repellerPositiveVoltageLabel.Exclusive = false;
      this.repellerPositiveVoltageLabel.ForeColor = Color.Navy;
      this.repellerPositiveVoltageLabel.Name = "repellerPositiveVoltageLabel";
      this.repellerPositiveVoltageLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.repellerPositiveVoltageLabel.Offline = false;
      this.repellerPositiveVoltageLabel.WordWrap = false;
      // 
      // repellerParameterLabel
      // 
      manager.ApplyResources(this.repellerParameterLabel, "repellerParameterLabel");
      this.repellerParameterLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.repellerParameterLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.repellerParameterLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.repellerParameterLabel.DecimalPlaces = -1;
      this.repellerParameterLabel.Exclusive = false;
      this.repellerParameterLabel.ForeColor = Color.Navy;
      this.repellerParameterLabel.Name = "repellerParameterLabel";
      this.repellerParameterLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.repellerParameterLabel.Offline = false;
      this.repellerParameterLabel.WordWrap = false;
      // 
      // coronaNegativeVoltageLabel
      // 
      manager.ApplyResources(this.coronaNegativeVoltageLabel, "coronaNegativeVoltageLabel");
      this.coronaNegativeVoltageLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.coronaNegativeVoltageLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.coronaNegativeVoltageLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.coronaNegativeVoltageLabel.DecimalPlaces = -1;
      this.coronaNegativeVoltageLabel.Exclusive = false;
      this.coronaNegativeVoltageLabel.ForeColor = Color.Navy;
      this.coronaNegativeVoltageLabel.Name = "coronaNegativeVoltageLabel";
      this.coronaNegativeVoltageLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.coronaNegativeVoltageLabel.Offline = false;
      this.coronaNegativeVoltageLabel.WordWrap = false;
      // 
      // coronaPositiveVoltageLabel
      // 
      manager.ApplyResources(this.coronaPositiveVoltageLabel, "coronaPositiveVoltageLabel");
      this.coronaPositiveVoltageLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.coronaPositiveVoltageLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.coronaPositiveVoltageLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.coronaPositiveVoltageLabel.DecimalPlaces = -1;
      this.coronaPositiveVoltageLabel.Exclusive = false;
      this.coronaPositiveVoltageLabel.ForeColor = Color.Navy;
      this.coronaPositiveVoltageLabel.Name = "coronaPositiveVoltageLabel";
      this.coronaPositiveVoltageLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.coronaPositiveVoltageLabel.Offline = false;
      this.coronaPositiveVoltageLabel.WordWrap = false;
      // 
      // capillaryPositiveVoltageLabel
      // 
      manager.ApplyResources(this.capillaryPositiveVoltageLabel, "capillaryPositiveVoltageLabel");
      this.capillaryPositiveVoltageLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.capillaryPositiveVoltageLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.capillaryPositiveVoltageLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.capillaryPositiveVoltageLabel.DecimalPlaces = -1;
      this.capillaryPositiveVoltageLabel.Exclusive = false;
      this.capillaryPositiveVoltageLabel.ForeColor = Color.Navy;
      this.capillaryPositiveVoltageLabel.Name = "capillaryPositiveVoltageLabel";
      this.capillaryPositiveVoltageLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.capillaryPositiveVoltageLabel.Offline = false;
      this.capillaryPositiveVoltageLabel.WordWrap = false;
      // 
      // coronaParameterLabel
      // 
      manager.ApplyResources(this.coronaParameterLabel, "coronaParameterLabel");
      this.coronaParameterLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.coronaParameterLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.coronaParameterLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.coronaParameterLabel.DecimalPlaces = -1;
      this.coronaParameterLabel.Exclusive = false;
      this.coronaParameterLabel.ForeColor = Color.Navy;
      this.coronaParameterLabel.Name = "coronaParameterLabel";
      this.coronaParameterLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.coronaParameterLabel.Offline = false;
      this.coronaParameterLabel.WordWrap = false;
      // 
      // capillaryParameterLabel
      // 
      manager.ApplyResources(this.capillaryParameterLabel, "capillaryParameterLabel");
      this.capillaryParameterLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.capillaryParameterLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.capillaryParameterLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.capillaryParameterLabel.DecimalPlaces = -1;
      this.capillaryParameterLabel.Exclusive = false;
      this.capillaryParameterLabel.ForeColor = Color.Navy;
      this.capillaryParameterLabel.Name = "capillaryParameterLabel";
      this.capillaryParameterLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.capillaryParameterLabel.Offline = false;
      this.capillaryParameterLabel.WordWrap = false;
      // 
      // consoleCheckBox4
      // 
      manager.ApplyResources(this.consoleCheckBox4, "consoleCheckBox4");
      this.consoleCheckBox4.BackColor = Color.GreenYellow;
      this.consoleCheckBox4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style0;
      this.consoleCheckBox4.ConsoleFontStyle = ElveZa.FontStyleType.H13BoldNavy;
      this.consoleCheckBox4.Exclusive = false;
      this.consoleCheckBox4.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.consoleCheckBox4.HasError = false;
      this.consoleCheckBox4.Name = "consoleCheckBox4";
      this.consoleCheckBox4.Offline = false;
      this.consoleCheckBox4.ToolTip = "";
      this.consoleCheckBox4.UseVisualStyleBackColor = true;
      // 
      // consoleCheckBox3
      // 
      manager.ApplyResources(this.consoleCheckBox3, "consoleCheckBox3");
      this.consoleCheckBox3.BackColor = Color.GreenYellow;
      this.consoleCheckBox3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style0;
      this.consoleCheckBox3.ConsoleFontStyle = ElveZa.FontStyleType.H13BoldNavy;
      this.consoleCheckBox3.Exclusive = false;
      this.consoleCheckBox3.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.consoleCheckBox3.HasError = false;
      this.consoleCheckBox3.Name = "consoleCheckBox3";
      this.consoleCheckBox3.Offline = false;
      this.consoleCheckBox3.ToolTip = "";
      this.consoleCheckBox3.UseVisualStyleBackColor = true;
      // 
      // tunePanel
      // 
      this.tunePanel.BackColor = Color.FromArgb(226, 234, 243);
      this.tunePanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.tunePanel.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
      this.tunePanel.Controls.Add(this.bManualOptTuneFileWarnPicBox);
      this.tunePanel.Controls.Add(this.tuneResetButton);
      this.tunePanel.Controls.Add(this.tuneSaveButton);
      this.tunePanel.Controls.Add(this.tuneDropdown);
      this.tunePanel.Controls.Add(this.tuneLabel);
      this.tunePanel.Exclusive = false;
      manager.ApplyResources(this.tunePanel, "tunePanel");
      this.tunePanel.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.tunePanel.Name = "tunePanel";
      this.tunePanel.Offline = false;
      this.tunePanel.RoundedCorners = true;
      // 
      // bManualOptTuneFileWarnPicBox
      // 
      manager.ApplyResources(this.bManualOptTuneFileWarnPicBox, "bManualOptTuneFileWarnPicBox");
      this.bManualOptTuneFileWarnPicBox.Name = "bManualOptTuneFileWarnPicBox";
      this.bManualOptTuneFileWarnPicBox.TabStop = false;
      this.bManualOptTuneFileWarnPicBox.Tag = "B_MANUAL_OPT_TUNE_FILE_WARNING";
      this.bManualOptTuneFileWarnPicBox.MouseHover += new System.EventHandler(this.pictureBox_MouseHover);
      // 
      // tuneResetButton
      // 
      this.tuneResetButton.BackColor = Color.FromArgb(226, 234, 243);
      this.tuneResetButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.tuneResetButton.ConsoleFontStyle = ElveZa.FontStyleType.H12Black;
      this.tuneResetButton.Exclusive = false;
      manager.ApplyResources(this.tuneResetButton, "tuneResetButton");
      this.tuneResetButton.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.tuneResetButton.HasError = false;
      this.tuneResetButton.Name = "tuneResetButton";
      this.tuneResetButton.Offline = false;
      this.tuneResetButton.ToolTip = "";
      this.tuneResetButton.UseVisualStyleBackColor = false;
      this.tuneResetButton.Click += new System.EventHandler(this.tuneResetButton_Click);
      // 
      // tuneSaveButton
      // 
      this.tuneSaveButton.BackColor = Color.FromArgb(226, 234, 243);
      this.tuneSaveButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.tuneSaveButton.ConsoleFontStyle = ElveZa.FontStyleType.H12Black;
      this.tuneSaveButton.Exclusive = false;
      manager.ApplyResources(this.tuneSaveButton, "tuneSaveButton");
      this.tuneSaveButton.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.tuneSaveButton.HasError = false;
      this.tuneSaveButton.Name = "tuneSaveButton";
      this.tuneSaveButton.Offline = false;
      this.tuneSaveButton.ToolTip = "";
      this.tuneSaveButton.UseVisualStyleBackColor = false;
      this.tuneSaveButton.Click += new System.EventHandler(this.tuneSaveButton_Click);
      // 
      // tuneDropdown
      // 
      this.tuneDropdown.BackColor = Color.White;
      this.tuneDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style5;
      this.tuneDropdown.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldBlack;
      this.tuneDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.tuneDropdown.Exclusive = false;
      manager.ApplyResources(this.tuneDropdown, "tuneDropdown");
      this.tuneDropdown.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.tuneDropdown.FormattingEnabled = true;
      this.tuneDropdown.HasError = false;
      this.tuneDropdown.Name = "tuneDropdown";
      this.tuneDropdown.Offline = false;
      this.tuneDropdown.ToolTip = "";
      this.tuneDropdown.SelectedIndexChanged += new System.EventHandler(this.tuneDropdown_SelectedIndexChanged);
      // 
      // tuneLabel
      // 
      manager.ApplyResources(this.tuneLabel, "tuneLabel");
      this.tuneLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.tuneLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.tuneLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.tuneLabel.DecimalPlaces = -1;
      this.tuneLabel.Exclusive = false;
      this.tuneLabel.ForeColor = Color.Navy;
      this.tuneLabel.Name = "tuneLabel";
      this.tuneLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.tuneLabel.Offline = false;
      this.tuneLabel.WordWrap = false;
      // 
      // settingsPanel
      // 
      this.settingsPanel.BackColor = Color.FromArgb(226, 234, 243);
      this.settingsPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.settingsPanel.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
      this.settingsPanel.Controls.Add(this.NebuliserGasFlowUnitLabel);
      this.settingsPanel.Controls.Add(this.nebuliserGasTextBox);
      this.settingsPanel.Controls.Add(this.NebuliserGasLabel);
      this.settingsPanel.Controls.Add(this.nanoFlowGasUnitLabel);
      this.settingsPanel.Controls.Add(this.nanoFlowGasTextBox);
      this.settingsPanel.Controls.Add(this.nanoFlowGasLabel);
      this.settingsPanel.Controls.Add(this.coneGasTextBox);
      this.settingsPanel.Controls.Add(this.desolvationGasTextBox);
      this.settingsPanel.Controls.Add(this.desolvationTempTextBox);
      this.settingsPanel.Controls.Add(this.coneGasUnitLabel);
      this.settingsPanel.Controls.Add(this.desolvationGasUnitLabel);
      this.settingsPanel.Controls.Add(this.desolvationTempUnitLabel);
      this.settingsPanel.Controls.Add(this.coneGasLabel);
      this.settingsPanel.Controls.Add(this.desolvationGasLabel);
      this.settingsPanel.Controls.Add(this.desolvationTempLabel);
      this.settingsPanel.Controls.Add(this.settingsLabel);
      this.settingsPanel.Exclusive = false;
      manager.ApplyResources(this.settingsPanel, "settingsPanel");
      this.settingsPanel.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.settingsPanel.Name = "settingsPanel";
      this.settingsPanel.Offline = false;
      this.settingsPanel.RoundedCorners = true;
      // 
      // NebuliserGasFlowUnitLabel
      // 
      manager.ApplyResources(this.NebuliserGasFlowUnitLabel, "NebuliserGasFlowUnitLabel");
      this.NebuliserGasFlowUnitLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.NebuliserGasFlowUnitLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.NebuliserGasFlowUnitLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.NebuliserGasFlowUnitLabel.DecimalPlaces = -1;
      this.NebuliserGasFlowUnitLabel.Exclusive = false;
      this.NebuliserGasFlowUnitLabel.ForeColor = Color.Navy;
      this.NebuliserGasFlowUnitLabel.Name = "NebuliserGasFlowUnitLabel";
      this.NebuliserGasFlowUnitLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.NebuliserGasFlowUnitLabel.Offline = false;
      this.NebuliserGasFlowUnitLabel.WordWrap = false;
      // 
      // nebuliserGasTextBox
      // 
      this.nebuliserGasTextBox.BackColor = Color.White;
      this.nebuliserGasTextBox.BorderStyle = BorderStyle.FixedSingle;
      this.nebuliserGasTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style5;
      this.nebuliserGasTextBox.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldBlack;
      this.nebuliserGasTextBox.DecimalPlaces = 2;
      this.nebuliserGasTextBox.Exclusive = false;
      manager.ApplyResources(this.nebuliserGasTextBox, "nebuliserGasTextBox");
      this.nebuliserGasTextBox.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.nebuliserGasTextBox.HasError = false;
      this.nebuliserGasTextBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.empty;
      this.nebuliserGasTextBox.InvariantText = "0.00";
      this.nebuliserGasTextBox.Name = "nebuliserGasTextBox";
      this.nebuliserGasTextBox.OffIsZero = false;
      this.nebuliserGasTextBox.Offline = false;
      this.nebuliserGasTextBox.Tag = "NEBULISER_GAS_SETTING";
      this.nebuliserGasTextBox.ToolTip = "";
      this.nebuliserGasTextBox.ValidationElement = null;
      this.nebuliserGasTextBox.ValidationSchema = null;
      this.nebuliserGasTextBox.ValidationXPath = null;
      this.nebuliserGasTextBox.Value = 0F;
      this.nebuliserGasTextBox.TextChanged += new System.EventHandler(this.TextBox_Changed);
      this.nebuliserGasTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInstParam_KeyDown);
      this.nebuliserGasTextBox.Leave += new System.EventHandler(this.txtInstParam_Leave);
      this.nebuliserGasTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInstParam_KeyPress);
      // 
      // NebuliserGasLabel
      // 
      manager.ApplyResources(this.NebuliserGasLabel, "NebuliserGasLabel");
      this.NebuliserGasLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.NebuliserGasLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.NebuliserGasLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.NebuliserGasLabel.DecimalPlaces = -1;
      this.NebuliserGasLabel.Exclusive = false;
      this.NebuliserGasLabel.ForeColor = Color.Navy;
      this.NebuliserGasLabel.Name = "NebuliserGasLabel";
      this.NebuliserGasLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.NebuliserGasLabel.Offline = false;
      this.NebuliserGasLabel.WordWrap = false;
      // 
      // nanoFlowGasUnitLabel
      // 
      manager.ApplyResources(this.nanoFlowGasUnitLabel, "nanoFlowGasUnitLabel");
      this.nanoFlowGasUnitLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.nanoFlowGasUnitLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.nanoFlowGasUnitLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.nanoFlowGasUnitLabel.DecimalPlaces = -1;
      this.nanoFlowGasUnitLabel.Exclusive = false;
      this.nanoFlowGasUnitLabel.ForeColor = Color.Navy;
      this.nanoFlowGasUnitLabel.Name = "nanoFlowGasUnitLabel";
      this.nanoFlowGasUnitLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.nanoFlowGasUnitLabel.Offline = false;
      this.nanoFlowGasUnitLabel.WordWrap = false;
      // 
      // nanoFlowGasTextBox
      // 
      this.nanoFlowGasTextBox.BackColor = Color.White;
      this.nanoFlowGasTextBox.BorderStyle = BorderStyle.FixedSingle;
      this.nanoFlowGasTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style5;
      this.nanoFlowGasTextBox.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldBlack;
      this.nanoFlowGasTextBox.DecimalPlaces = 2;
      this.nanoFlowGasTextBox.Exclusive = false;
      manager.ApplyResources(this.nanoFlowGasTextBox, "nanoFlowGasTextBox");
      this.nanoFlowGasTextBox.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.nanoFlowGasTextBox.HasError = false;
      this.nanoFlowGasTextBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.empty;
      this.nanoFlowGasTextBox.InvariantText = "0.00";
      this.nanoFlowGasTextBox.Name = "nanoFlowGasTextBox";
      this.nanoFlowGasTextBox.OffIsZero = false;
      this.nanoFlowGasTextBox.Offline = false;
      this.nanoFlowGasTextBox.Tag = "NANO_FLOW_SETTING";
      this.nanoFlowGasTextBox.ToolTip = "";
      this.nanoFlowGasTextBox.ValidationElement = null;
      this.nanoFlowGasTextBox.ValidationSchema = null;
      this.nanoFlowGasTextBox.ValidationXPath = null;
      this.nanoFlowGasTextBox.Value = 0F;
      this.nanoFlowGasTextBox.TextChanged += new System.EventHandler(this.TextBox_Changed);
      this.nanoFlowGasTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInstParam_KeyDown);
      this.nanoFlowGasTextBox.Leave += new System.EventHandler(this.txtInstParam_Leave);
      this.nanoFlowGasTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInstParam_KeyPress);
      // 
      // nanoFlowGasLabel
      // 
      manager.ApplyResources(this.nanoFlowGasLabel, "nanoFlowGasLabel");
      this.nanoFlowGasLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.nanoFlowGasLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.nanoFlowGasLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.nanoFlowGasLabel.DecimalPlaces = -1;
      this.nanoFlowGasLabel.Exclusive = false;
      this.nanoFlowGasLabel.ForeColor = Color.Navy;
      this.nanoFlowGasLabel.Name = "nanoFlowGasLabel";
      this.nanoFlowGasLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.nanoFlowGasLabel.Offline = false;
      this.nanoFlowGasLabel.WordWrap = false;
      // 
      // coneGasTextBox
      // 
      this.coneGasTextBox.BackColor = Color.White;
      this.coneGasTextBox.BorderStyle = BorderStyle.FixedSingle;
      this.coneGasTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style5;
      this.coneGasTextBox.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldBlack;
      this.coneGasTextBox.Exclusive = false;
      manager.ApplyResources(this.coneGasTextBox, "coneGasTextBox");
      this.coneGasTextBox.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.coneGasTextBox.HasError = false;
      this.coneGasTextBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.empty;
      this.coneGasTextBox.InvariantText = "0.0";
      this.coneGasTextBox.Name = "coneGasTextBox";
      this.coneGasTextBox.OffIsZero = false;
      this.coneGasTextBox.Offline = false;
      this.coneGasTextBox.Tag = "CONE_GAS_SETTING";
      this.coneGasTextBox.ToolTip = "";
      this.coneGasTextBox.ValidationElement = null;
      this.coneGasTextBox.ValidationSchema = null;
      this.coneGasTextBox.ValidationXPath = null;
      this.coneGasTextBox.Value = 0F;
      this.coneGasTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInstParam_KeyDown);
      this.coneGasTextBox.Leave += new System.EventHandler(this.txtInstParam_Leave);
      this.coneGasTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInstParam_KeyPress);
      // 
      // desolvationGasTextBox
      // 
      this.desolvationGasTextBox.BackColor = Color.White;
      this.desolvationGasTextBox.BorderStyle = BorderStyle.FixedSingle;
      this.desolvationGasTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style5;
      this.desolvationGasTextBox.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldBlack;
      this.desolvationGasTextBox.Exclusive = false;
      manager.ApplyResources(this.desolvationGasTextBox, "desolvationGasTextBox");
      this.desolvationGasTextBox.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.desolvationGasTextBox.HasError = false;
      this.desolvationGasTextBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.empty;
      this.desolvationGasTextBox.InvariantText = "0.0";
      this.desolvationGasTextBox.Name = "desolvationGasTextBox";
      this.desolvationGasTextBox.OffIsZero = false;
      this.desolvationGasTextBox.Offline = false;
      this.desolvationGasTextBox.Tag = "DESOLVATION_GAS_SETTING";
      this.desolvationGasTextBox.ToolTip = "";
      this.desolvationGasTextBox.ValidationElement = null;
      this.desolvationGasTextBox.ValidationSchema = null;
      this.desolvationGasTextBox.ValidationXPath = null;
      this.desolvationGasTextBox.Value = 0F;
      this.desolvationGasTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInstParam_KeyDown);
      this.desolvationGasTextBox.Leave += new System.EventHandler(this.txtInstParam_Leave);
      this.desolvationGasTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInstParam_KeyPress);
      // 
      // desolvationTempTextBox
      // 
      this.desolvationTempTextBox.BackColor = Color.White;
      this.desolvationTempTextBox.BorderStyle = BorderStyle.FixedSingle;
      this.desolvationTempTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style5;
      this.desolvationTempTextBox.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldBlack;
      this.desolvationTempTextBox.Exclusive = false;
      manager.ApplyResources(this.desolvationTempTextBox, "desolvationTempTextBox");
      this.desolvationTempTextBox.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.desolvationTempTextBox.HasError = false;
      this.desolvationTempTextBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.empty;
      this.desolvationTempTextBox.InvariantText = "0.0";
      this.desolvationTempTextBox.Name = "desolvationTempTextBox";
      this.desolvationTempTextBox.OffIsZero = false;
      this.desolvationTempTextBox.Offline = false;
      this.desolvationTempTextBox.Tag = "DESOLVATION_TEMPERATURE_SETTING";
      this.desolvationTempTextBox.ToolTip = "";
      this.desolvationTempTextBox.ValidationElement = null;
      this.desolvationTempTextBox.ValidationSchema = null;
      this.desolvationTempTextBox.ValidationXPath = null;
      this.desolvationTempTextBox.Value = 0F;
      this.desolvationTempTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInstParam_KeyDown);
      this.desolvationTempTextBox.Leave += new System.EventHandler(this.txtInstParam_Leave);
      this.desolvationTempTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInstParam_KeyPress);
      // 
      // coneGasUnitLabel
      // 
      manager.ApplyResources(this.coneGasUnitLabel, "coneGasUnitLabel");
      this.coneGasUnitLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.coneGasUnitLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.coneGasUnitLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.coneGasUnitLabel.DecimalPlaces = -1;
      this.coneGasUnitLabel.Exclusive = false;
      this.coneGasUnitLabel.ForeColor = Color.Navy;
      this.coneGasUnitLabel.Name = "coneGasUnitLabel";
      this.coneGasUnitLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.coneGasUnitLabel.Offline = false;
      this.coneGasUnitLabel.WordWrap = false;
      // 
      // desolvationGasUnitLabel
      // 
      manager.ApplyResources(this.desolvationGasUnitLabel, "desolvationGasUnitLabel");
      this.desolvationGasUnitLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.desolvationGasUnitLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.desolvationGasUnitLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.desolvationGasUnitLabel.DecimalPlaces = -1;
      this.desolvationGasUnitLabel.Exclusive = false;
      this.desolvationGasUnitLabel.ForeColor = Color.Navy;
      this.desolvationGasUnitLabel.Name = "desolvationGasUnitLabel";
      this.desolvationGasUnitLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.desolvationGasUnitLabel.Offline = false;
      this.desolvationGasUnitLabel.WordWrap = false;
      // 
      // desolvationTempUnitLabel
      // 
      manager.ApplyResources(this.desolvationTempUnitLabel, "desolvationTempUnitLabel");
      this.desolvationTempUnitLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.desolvationTempUnitLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.desolvationTempUnitLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.desolvationTempUnitLabel.DecimalPlaces = -1;
      this.desolvationTempUnitLabel.Exclusive = false;
      this.desolvationTempUnitLabel.ForeColor = Color.Navy;
      this.desolvationTempUnitLabel.Name = "desolvationTempUnitLabel";
      this.desolvationTempUnitLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.desolvationTempUnitLabel.Offline = false;
      this.desolvationTempUnitLabel.WordWrap = false;
      // 
      // coneGasLabel
      // 
      manager.ApplyResources(this.coneGasLabel, "coneGasLabel");
      this.coneGasLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.coneGasLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.coneGasLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.coneGasLabel.DecimalPlaces = -1;
      this.coneGasLabel.Exclusive = false;
      this.coneGasLabel.ForeColor = Color.Navy;
      this.coneGasLabel.Name = "coneGasLabel";
      this.coneGasLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.coneGasLabel.Offline = false;
      this.coneGasLabel.WordWrap = false;
      // 
      // desolvationGasLabel
      // 
      manager.ApplyResources(this.desolvationGasLabel, "desolvationGasLabel");
      this.desolvationGasLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.desolvationGasLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.desolvationGasLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.desolvationGasLabel.DecimalPlaces = -1;
      this.desolvationGasLabel.Exclusive = false;
      this.desolvationGasLabel.ForeColor = Color.Navy;
      this.desolvationGasLabel.Name = "desolvationGasLabel";
      this.desolvationGasLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.desolvationGasLabel.Offline = false;
      this.desolvationGasLabel.WordWrap = false;
      // 
      // desolvationTempLabel
      // 
      manager.ApplyResources(this.desolvationTempLabel, "desolvationTempLabel");
      this.desolvationTempLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.desolvationTempLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.desolvationTempLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.desolvationTempLabel.DecimalPlaces = -1;
      this.desolvationTempLabel.Exclusive = false;
      this.desolvationTempLabel.ForeColor = Color.Navy;
      this.desolvationTempLabel.Name = "desolvationTempLabel";
      this.desolvationTempLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.desolvationTempLabel.Offline = false;
      this.desolvationTempLabel.WordWrap = false;
      // 
      // settingsLabel
      // 
      manager.ApplyResources(this.settingsLabel, "settingsLabel");
      this.settingsLabel.BackColor = Color.FromArgb(226, 234, 243);
      this.settingsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Style2;
      this.settingsLabel.ConsoleFontStyle = ElveZa.FontStyleType.V14BoldUnderlineNavy;
      this.settingsLabel.DecimalPlaces = -1;
      this.settingsLabel.Exclusive = false;
      this.settingsLabel.ForeColor = Color.Navy;
      this.settingsLabel.Name = "settingsLabel";
      this.settingsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
      this.settingsLabel.Offline = false;
      this.settingsLabel.WordWrap = false;
      // 
      // enableRowParam
      // 
      manager.ApplyResources(this.enableRowParam, "enableRowParam");
      this.enableRowParam.Name = "enableRowParam";
      // 
      // parentParam
      // 
      manager.ApplyResources(this.parentParam, "parentParam");
      this.parentParam.Name = "parentParam";
      this.parentParam.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // daughterParam
      // 
      manager.ApplyResources(this.daughterParam, "daughterParam");
      this.daughterParam.Name = "daughterParam";
      this.daughterParam.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // massParam
      // 
      manager.ApplyResources(this.massParam, "massParam");
      this.massParam.Name = "massParam";
      this.massParam.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // coneParam
      // 
      manager.ApplyResources(this.coneParam, "coneParam");
      this.coneParam.Name = "coneParam";
      this.coneParam.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // collisionParam
      // 
      manager.ApplyResources(this.collisionParam, "collisionParam");
      this.collisionParam.Name = "collisionParam";
      this.collisionParam.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // scanSpanParam
      // 
      manager.ApplyResources(this.scanSpanParam, "scanSpanParam");
      this.scanSpanParam.Name = "scanSpanParam";
      this.scanSpanParam.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // ionModeParam
      // 
      this.ionModeParam.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      manager.ApplyResources(this.ionModeParam, "ionModeParam");
      this.ionModeParam.Name = "ionModeParam";
      this.ionModeParam.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      // 
      // ManualOptimisationForm
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.BackColor = Color.FromArgb(213, 223, 238);
      manager.ApplyResources(this, "$this");
      this.Controls.Add(this.moPanel);
      this.Controls.Add(this.ledPanel);
      this.ForeColor = SystemColors.ControlText;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ManualOptimisationForm";
      this.TopMost = true;
      this.Deactivate += new System.EventHandler(this.ManualOptimisationForm_Deactivated);
      this.Shown += new System.EventHandler(this.ManualOptimisationForm_Shown);
      this.Activated += new System.EventHandler(this.ManualOptimisationForm_Activated);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ManualOptimisationForm_FormClosing);
      ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
      this.ledPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.operateLED)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.operateLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.powerLED)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.powerLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.moPanel)).EndInit();
      this.moPanel.ResumeLayout(false);
      this.moPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.alarmText)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ionModeLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ionModeTitleLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.datatypePanel)).EndInit();
      this.datatypePanel.ResumeLayout(false);
      this.datatypePanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataTypeLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataTypeDropdown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.functionParameterPanel)).EndInit();
      this.functionParameterPanel.ResumeLayout(false);
      this.functionParameterPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.functionParameterDataGridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Row4ConsoleLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Row3ConsoleLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Row2ConsoleLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Row1ConsoleLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.parameterPanel)).EndInit();
      this.parameterPanel.ResumeLayout(false);
      this.parameterPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.coronaCurrentNegativeTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.coronaNegativeCurrentLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.coronaCurrentPositiveTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repellerNegativeTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.coronaPositiveCurrentLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.coronaNegativeTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.capillaryNegativeTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repellerPositiveTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.coronaPositiveTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.capillaryPositiveTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.negativeParameterLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.positiveParameterLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.capillaryNegativeVoltageLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repellerNegativeVoltageLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repellerPositiveVoltageLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repellerParameterLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.coronaNegativeVoltageLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.coronaPositiveVoltageLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.capillaryPositiveVoltageLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.coronaParameterLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.capillaryParameterLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.consoleCheckBox4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.consoleCheckBox3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tunePanel)).EndInit();
      this.tunePanel.ResumeLayout(false);
      this.tunePanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bManualOptTuneFileWarnPicBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tuneResetButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tuneSaveButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tuneDropdown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tuneLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.settingsPanel)).EndInit();
      this.settingsPanel.ResumeLayout(false);
      this.settingsPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.NebuliserGasFlowUnitLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nebuliserGasTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.NebuliserGasLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nanoFlowGasUnitLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nanoFlowGasTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nanoFlowGasLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.coneGasTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.desolvationGasTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.desolvationTempTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.coneGasUnitLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.desolvationGasUnitLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.desolvationTempUnitLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.coneGasLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.desolvationGasLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.desolvationTempLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.settingsLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
