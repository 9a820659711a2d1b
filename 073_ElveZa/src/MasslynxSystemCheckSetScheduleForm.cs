/*
 * A dialog that edits a MasslynxSystemCheckConfig in place: the caller passes the object in and
 * reads the same reference back through Config. The constructor builds the controls, copies the
 * config into them with SetupDialogParams, and then calls ManageDialogState so that only the
 * inputs for the chosen frequency are visible. Every frequency radio button reruns
 * ManageDialogState when its checked state changes. OK writes the control values back into the
 * same object through StoreDialogParams and closes with DialogResult.OK. Cancel closes without
 * writing anything, so the config stays unchanged.
 */
#region Using directives

using System.Windows.Forms;

#endregion

namespace ElveZa {
  /// <summary>
  /// Represents the dialog box for setting the schedule of system checks.
  /// </summary>
  public class MasslynxSystemCheckSetScheduleForm : ConsoleForm {
    #region Fields

    /// <summary>
    /// This is both the AcceptButton and a DialogResult.OK button. Its Click handler stores the
    /// edits before ShowDialog returns to the caller.
    /// </summary>
    private ConsoleButton okButton;
    private ConsoleButton cancelButton;
    /// <summary>
    /// This is the caller's object, which is edited in place rather than copied. When it is null,
    /// SetupDialogParams and StoreDialogParams both return at once, so the controls keep their
    /// designer defaults and nothing is saved.
    /// </summary>
    private MasslynxSystemCheckConfig scheduleConfig;
    private ConsoleGroupBox sysCheckScheduleGroup;
    private ConsolePanel sysCheckScheduleFrequencyPanel;
    private ConsoleRadioButton sysCheckScheduleOff;
    private ConsoleRadioButton sysCheckScheduleDaily;
    private ConsoleRadioButton sysCheckScheduleWeekly;
    private ConsoleRadioButton sysCheckScheduleMonthly;
    private ConsolePanel sysCheckScheduleDaysPanel;
    private ConsoleCheckBox sysCheckScheduleMonday;
    private ConsoleCheckBox sysCheckScheduleTuesday;
    private ConsoleCheckBox sysCheckScheduleWednesday;
    private ConsoleCheckBox sysCheckScheduleThursday;
    private ConsoleCheckBox sysCheckScheduleFriday;
    private ConsoleCheckBox sysCheckScheduleSaturday;
    private ConsoleCheckBox sysCheckScheduleSunday;
    private ConsoleDateTimePicker sysCheckScheduleTime;
    private ConsoleLabel sysCheckScheduleRunLabel;
    private ConsoleLabel sysCheckScheduleTimeLabel;
    private ConsoleDateTimePicker sysCheckScheduleDayOfMonth;
    private ConsoleLabel sysCheckScheduleDayOfMonthLabel;
    private ConsoleLabel sysCheckScheduleDaysLabel;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components;

    #endregion

    #region Constructor

    /// <summary>
    /// InitializeComponent must run first because SetupDialogParams writes into the controls it
    /// creates. The trailing ManageDialogState still sets visibility when a null config makes
    /// SetupDialogParams return early.
    /// </summary>
    public MasslynxSystemCheckSetScheduleForm(MasslynxSystemCheckConfig sysCheckConfig) {
      InitializeComponent();
      ConsoleStyles.ChangeBackground(this, BackgroundStyleType.ControlBackgroundStyle);

      this.scheduleConfig = sysCheckConfig;
      SetupDialogParams();
      ManageDialogState();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Returns the same reference given to the constructor, so after OK its fields already hold the
    /// user's choices.
    /// </summary>
    public MasslynxSystemCheckConfig Config {
      get {
        return this.scheduleConfig;
      }
    }

    #endregion

    #region Initialize

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MasslynxSystemCheckSetScheduleForm));
      this.okButton = new ElveZa.ConsoleButton();
      this.cancelButton = new ElveZa.ConsoleButton();
      this.sysCheckScheduleGroup = new ElveZa.ConsoleGroupBox();
      this.sysCheckScheduleDaysLabel = new ElveZa.ConsoleLabel();
      this.sysCheckScheduleDayOfMonthLabel = new ElveZa.ConsoleLabel();
      this.sysCheckScheduleDayOfMonth = new ElveZa.ConsoleDateTimePicker();
      this.sysCheckScheduleTimeLabel = new ElveZa.ConsoleLabel();
      this.sysCheckScheduleRunLabel = new ElveZa.ConsoleLabel();
      this.sysCheckScheduleTime = new ElveZa.ConsoleDateTimePicker();
      this.sysCheckScheduleDaysPanel = new ElveZa.ConsolePanel();
      this.sysCheckScheduleSunday = new ElveZa.ConsoleCheckBox();
      this.sysCheckScheduleSaturday = new ElveZa.ConsoleCheckBox();
      this.sysCheckScheduleFriday = new ElveZa.ConsoleCheckBox();
      this.sysCheckScheduleThursday = new ElveZa.ConsoleCheckBox();
      this.sysCheckScheduleWednesday = new ElveZa.ConsoleCheckBox();
      this.sysCheckScheduleTuesday = new ElveZa.ConsoleCheckBox();
      this.sysCheckScheduleMonday = new ElveZa.ConsoleCheckBox();
      this.sysCheckScheduleFrequencyPanel = new ElveZa.ConsolePanel();
      this.sysCheckScheduleMonthly = new ElveZa.ConsoleRadioButton();
      this.sysCheckScheduleWeekly = new ElveZa.ConsoleRadioButton();
      this.sysCheckScheduleDaily = new ElveZa.ConsoleRadioButton();
      this.sysCheckScheduleOff = new ElveZa.ConsoleRadioButton();
      ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleGroup)).BeginInit();
      this.sysCheckScheduleGroup.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleDaysLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleDayOfMonthLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleDayOfMonth)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleTimeLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleRunLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleDaysPanel)).BeginInit();
      this.sysCheckScheduleDaysPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleSunday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleSaturday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleFriday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleThursday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleWednesday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleTuesday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleMonday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleFrequencyPanel)).BeginInit();
      this.sysCheckScheduleFrequencyPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleMonthly)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleWeekly)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleDaily)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleOff)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // okButton
      // 
      resources.ApplyResources(this.okButton, "okButton");
      this.okButton.BackColor = System.Drawing.Color.GreenYellow;
      this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelBackgroundStyle;
      this.okButton.ConsoleFontStyle = ElveZa.FontStyleType.ConsoleButtonFont;
      this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.okButton.Exclusive = false;
      this.okButton.ForeColor = System.Drawing.Color.Black;
      this.okButton.HasError = false;
      this.okButton.Name = "okButton";
      this.okButton.Offline = false;
      this.okButton.ToolTip = "";
      this.okButton.UseVisualStyleBackColor = false;
      this.okButton.Click += new System.EventHandler(this.okButton_Click);
      // 
      // cancelButton
      // 
      resources.ApplyResources(this.cancelButton, "cancelButton");
      this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
      this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelBackgroundStyle;
      this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.ConsoleButtonFont;
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Exclusive = false;
      this.cancelButton.ForeColor = System.Drawing.Color.Black;
      this.cancelButton.HasError = false;
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Offline = false;
      this.cancelButton.ToolTip = "";
      this.cancelButton.UseVisualStyleBackColor = false;
      // 
      // sysCheckScheduleGroup
      // 
      this.sysCheckScheduleGroup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.sysCheckScheduleGroup.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlBackgroundStyle;
      this.sysCheckScheduleGroup.ConsoleFontStyle = ElveZa.FontStyleType.AnalysisOutputListBoxFont;
      this.sysCheckScheduleGroup.Controls.Add(this.sysCheckScheduleDaysLabel);
      this.sysCheckScheduleGroup.Controls.Add(this.sysCheckScheduleDayOfMonthLabel);
      this.sysCheckScheduleGroup.Controls.Add(this.sysCheckScheduleDayOfMonth);
      this.sysCheckScheduleGroup.Controls.Add(this.sysCheckScheduleTimeLabel);
      this.sysCheckScheduleGroup.Controls.Add(this.sysCheckScheduleRunLabel);
      this.sysCheckScheduleGroup.Controls.Add(this.sysCheckScheduleTime);
      this.sysCheckScheduleGroup.Controls.Add(this.sysCheckScheduleDaysPanel);
      this.sysCheckScheduleGroup.Controls.Add(this.sysCheckScheduleFrequencyPanel);
      this.sysCheckScheduleGroup.Exclusive = false;
      resources.ApplyResources(this.sysCheckScheduleGroup, "sysCheckScheduleGroup");
      this.sysCheckScheduleGroup.ForeColor = System.Drawing.Color.SlateGray;
      this.sysCheckScheduleGroup.Name = "sysCheckScheduleGroup";
      this.sysCheckScheduleGroup.Offline = false;
      this.sysCheckScheduleGroup.TabStop = false;
      this.sysCheckScheduleGroup.ToolTip = "";
      // 
      // sysCheckScheduleDaysLabel
      // 
      this.sysCheckScheduleDaysLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.sysCheckScheduleDaysLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlBackgroundStyle;
      this.sysCheckScheduleDaysLabel.ConsoleFontStyle = ElveZa.FontStyleType.AnalysisOutputListBoxFont;
      this.sysCheckScheduleDaysLabel.DecimalPlaces = -1;
      this.sysCheckScheduleDaysLabel.Exclusive = false;
      resources.ApplyResources(this.sysCheckScheduleDaysLabel, "sysCheckScheduleDaysLabel");
      this.sysCheckScheduleDaysLabel.ForeColor = System.Drawing.Color.SlateGray;
      this.sysCheckScheduleDaysLabel.Name = "sysCheckScheduleDaysLabel";
      this.sysCheckScheduleDaysLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Double;
      this.sysCheckScheduleDaysLabel.Offline = false;
      this.sysCheckScheduleDaysLabel.WordWrap = false;
      // 
      // sysCheckScheduleDayOfMonthLabel
      // 
      this.sysCheckScheduleDayOfMonthLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.sysCheckScheduleDayOfMonthLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlBackgroundStyle;
      this.sysCheckScheduleDayOfMonthLabel.ConsoleFontStyle = ElveZa.FontStyleType.AnalysisOutputListBoxFont;
      this.sysCheckScheduleDayOfMonthLabel.DecimalPlaces = -1;
      this.sysCheckScheduleDayOfMonthLabel.Exclusive = false;
      resources.ApplyResources(this.sysCheckScheduleDayOfMonthLabel, "sysCheckScheduleDayOfMonthLabel");
      this.sysCheckScheduleDayOfMonthLabel.ForeColor = System.Drawing.Color.SlateGray;
      this.sysCheckScheduleDayOfMonthLabel.Name = "sysCheckScheduleDayOfMonthLabel";
      this.sysCheckScheduleDayOfMonthLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Double;
      this.sysCheckScheduleDayOfMonthLabel.Offline = false;
      this.sysCheckScheduleDayOfMonthLabel.WordWrap = false;
      // 
      // sysCheckScheduleDayOfMonth
      // 
      this.sysCheckScheduleDayOfMonth.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.sysCheckScheduleDayOfMonth.CalendarForeColor = System.Drawing.Color.SlateGray;
      this.sysCheckScheduleDayOfMonth.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlBackgroundStyle;
      this.sysCheckScheduleDayOfMonth.ConsoleFontStyle = ElveZa.FontStyleType.AnalysisOutputListBoxFont;
      resources.ApplyResources(this.sysCheckScheduleDayOfMonth, "sysCheckScheduleDayOfMonth");
      this.sysCheckScheduleDayOfMonth.Exclusive = false;
      this.sysCheckScheduleDayOfMonth.ForeColor = System.Drawing.Color.SlateGray;
      this.sysCheckScheduleDayOfMonth.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.sysCheckScheduleDayOfMonth.HasError = false;
      this.sysCheckScheduleDayOfMonth.MaxDate = new System.DateTime(3000, 2, 1, 0, 0, 0, 0);
      this.sysCheckScheduleDayOfMonth.Name = "sysCheckScheduleDayOfMonth";
      this.sysCheckScheduleDayOfMonth.Offline = false;
      this.sysCheckScheduleDayOfMonth.ShowUpDown = true;
      this.sysCheckScheduleDayOfMonth.ToolTip = "";
      this.sysCheckScheduleDayOfMonth.Value = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
      // 
      // sysCheckScheduleTimeLabel
      // 
      this.sysCheckScheduleTimeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.sysCheckScheduleTimeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlBackgroundStyle;
      this.sysCheckScheduleTimeLabel.ConsoleFontStyle = ElveZa.FontStyleType.AnalysisOutputListBoxFont;
      this.sysCheckScheduleTimeLabel.DecimalPlaces = -1;
      this.sysCheckScheduleTimeLabel.Exclusive = false;
      resources.ApplyResources(this.sysCheckScheduleTimeLabel, "sysCheckScheduleTimeLabel");
      this.sysCheckScheduleTimeLabel.ForeColor = System.Drawing.Color.SlateGray;
      this.sysCheckScheduleTimeLabel.Name = "sysCheckScheduleTimeLabel";
      this.sysCheckScheduleTimeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Double;
      this.sysCheckScheduleTimeLabel.Offline = false;
      this.sysCheckScheduleTimeLabel.WordWrap = false;
      // 
      // sysCheckScheduleRunLabel
      // 
      this.sysCheckScheduleRunLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.sysCheckScheduleRunLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlBackgroundStyle;
      this.sysCheckScheduleRunLabel.ConsoleFontStyle = ElveZa.FontStyleType.AnalysisOutputListBoxFont;
      this.sysCheckScheduleRunLabel.DecimalPlaces = -1;
      this.sysCheckScheduleRunLabel.Exclusive = false;
      resources.ApplyResources(this.sysCheckScheduleRunLabel, "sysCheckScheduleRunLabel");
      this.sysCheckScheduleRunLabel.ForeColor = System.Drawing.Color.SlateGray;
      this.sysCheckScheduleRunLabel.Name = "sysCheckScheduleRunLabel";
      this.sysCheckScheduleRunLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Double;
      this.sysCheckScheduleRunLabel.Offline = false;
      this.sysCheckScheduleRunLabel.WordWrap = false;
      // 
      // sysCheckScheduleTime
      // 
      this.sysCheckScheduleTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.sysCheckScheduleTime.CalendarForeColor = System.Drawing.Color.SlateGray;
      this.sysCheckScheduleTime.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlBackgroundStyle;
      this.sysCheckScheduleTime.ConsoleFontStyle = ElveZa.FontStyleType.AnalysisOutputListBoxFont;
      resources.ApplyResources(this.sysCheckScheduleTime, "sysCheckScheduleTime");
      this.sysCheckScheduleTime.Exclusive = false;
      this.sysCheckScheduleTime.ForeColor = System.Drawing.Color.SlateGray;
      this.sysCheckScheduleTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.sysCheckScheduleTime.HasError = false;
      this.sysCheckScheduleTime.MaxDate = new System.DateTime(3000, 2, 1, 0, 0, 0, 0);
      this.sysCheckScheduleTime.Name = "sysCheckScheduleTime";
      this.sysCheckScheduleTime.Offline = false;
      this.sysCheckScheduleTime.ShowUpDown = true;
      this.sysCheckScheduleTime.ToolTip = "";
      this.sysCheckScheduleTime.Value = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
      // 
      // sysCheckScheduleDaysPanel
      // 
      this.sysCheckScheduleDaysPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.sysCheckScheduleDaysPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlBackgroundStyle;
      this.sysCheckScheduleDaysPanel.ConsoleFontStyle = ElveZa.FontStyleType.AnalysisOutputListBoxFont;
      this.sysCheckScheduleDaysPanel.Controls.Add(this.sysCheckScheduleSunday);
      this.sysCheckScheduleDaysPanel.Controls.Add(this.sysCheckScheduleSaturday);
      this.sysCheckScheduleDaysPanel.Controls.Add(this.sysCheckScheduleFriday);
      this.sysCheckScheduleDaysPanel.Controls.Add(this.sysCheckScheduleThursday);
      this.sysCheckScheduleDaysPanel.Controls.Add(this.sysCheckScheduleWednesday);
      this.sysCheckScheduleDaysPanel.Controls.Add(this.sysCheckScheduleTuesday);
      this.sysCheckScheduleDaysPanel.Controls.Add(this.sysCheckScheduleMonday);
      this.sysCheckScheduleDaysPanel.Exclusive = false;
      resources.ApplyResources(this.sysCheckScheduleDaysPanel, "sysCheckScheduleDaysPanel");
      this.sysCheckScheduleDaysPanel.ForeColor = System.Drawing.Color.SlateGray;
      this.sysCheckScheduleDaysPanel.Name = "sysCheckScheduleDaysPanel";
      this.sysCheckScheduleDaysPanel.Offline = false;
      this.sysCheckScheduleDaysPanel.RoundedCorners = true;
      // 
      // sysCheckScheduleSunday
      // 
      this.sysCheckScheduleSunday.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.sysCheckScheduleSunday.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlBackgroundStyle;
      this.sysCheckScheduleSunday.ConsoleFontStyle = ElveZa.FontStyleType.AnalysisOutputListBoxFont;
      this.sysCheckScheduleSunday.Exclusive = false;
      resources.ApplyResources(this.sysCheckScheduleSunday, "sysCheckScheduleSunday");
      this.sysCheckScheduleSunday.ForeColor = System.Drawing.Color.SlateGray;
      this.sysCheckScheduleSunday.HasError = false;
      this.sysCheckScheduleSunday.Name = "sysCheckScheduleSunday";
      this.sysCheckScheduleSunday.Offline = false;
      this.sysCheckScheduleSunday.ToolTip = "";
      this.sysCheckScheduleSunday.UseVisualStyleBackColor = false;
      // 
      // sysCheckScheduleSaturday
      // 
      this.sysCheckScheduleSaturday.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.sysCheckScheduleSaturday.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlBackgroundStyle;
      this.sysCheckScheduleSaturday.ConsoleFontStyle = ElveZa.FontStyleType.AnalysisOutputListBoxFont;
      this.sysCheckScheduleSaturday.Exclusive = false;
      resources.ApplyResources(this.sysCheckScheduleSaturday, "sysCheckScheduleSaturday");
      this.sysCheckScheduleSaturday.ForeColor = System.Drawing.Color.SlateGray;
      this.sysCheckScheduleSaturday.HasError = false;
      this.sysCheckScheduleSaturday.Name = "sysCheckScheduleSaturday";
      this.sysCheckScheduleSaturday.Offline = false;
      this.sysCheckScheduleSaturday.ToolTip = "";
      this.sysCheckScheduleSaturday.UseVisualStyleBackColor = false;
      // 
      // sysCheckScheduleFriday
      // 
      this.sysCheckScheduleFriday.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.sysCheckScheduleFriday.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlBackgroundStyle;
      this.sysCheckScheduleFriday.ConsoleFontStyle = ElveZa.FontStyleType.AnalysisOutputListBoxFont;
      this.sysCheckScheduleFriday.Exclusive = false;
      resources.ApplyResources(this.sysCheckScheduleFriday, "sysCheckScheduleFriday");
      this.sysCheckScheduleFriday.ForeColor = System.Drawing.Color.SlateGray;
      this.sysCheckScheduleFriday.HasError = false;
      this.sysCheckScheduleFriday.Name = "sysCheckScheduleFriday";
      this.sysCheckScheduleFriday.Offline = false;
      this.sysCheckScheduleFriday.ToolTip = "";
      this.sysCheckScheduleFriday.UseVisualStyleBackColor = false;
      // 
      // sysCheckScheduleThursday
      // 
      this.sysCheckScheduleThursday.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.sysCheckScheduleThursday.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlBackgroundStyle;
      this.sysCheckScheduleThursday.ConsoleFontStyle = ElveZa.FontStyleType.AnalysisOutputListBoxFont;
      this.sysCheckScheduleThursday.Exclusive = false;
      resources.ApplyResources(this.sysCheckScheduleThursday, "sysCheckScheduleThursday");
      this.sysCheckScheduleThursday.ForeColor = System.Drawing.Color.SlateGray;
      this.sysCheckScheduleThursday.HasError = false;
      this.sysCheckScheduleThursday.Name = "sysCheckScheduleThursday";
      this.sysCheckScheduleThursday.Offline = false;
      this.sysCheckScheduleThursday.ToolTip = "";
      this.sysCheckScheduleThursday.UseVisualStyleBackColor = false;
      // 
      // sysCheckScheduleWednesday
      // 
      this.sysCheckScheduleWednesday.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.sysCheckScheduleWednesday.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlBackgroundStyle;
      this.sysCheckScheduleWednesday.ConsoleFontStyle = ElveZa.FontStyleType.AnalysisOutputListBoxFont;
      this.sysCheckScheduleWednesday.Exclusive = false;
      resources.ApplyResources(this.sysCheckScheduleWednesday, "sysCheckScheduleWednesday");
      this.sysCheckScheduleWednesday.ForeColor = System.Drawing.Color.SlateGray;
      this.sysCheckScheduleWednesday.HasError = false;
      this.sysCheckScheduleWednesday.Name = "sysCheckScheduleWednesday";
      this.sysCheckScheduleWednesday.Offline = false;
      this.sysCheckScheduleWednesday.ToolTip = "";
      this.sysCheckScheduleWednesday.UseVisualStyleBackColor = false;
      // 
      // sysCheckScheduleTuesday
      // 
      this.sysCheckScheduleTuesday.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.sysCheckScheduleTuesday.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlBackgroundStyle;
      this.sysCheckScheduleTuesday.ConsoleFontStyle = ElveZa.FontStyleType.AnalysisOutputListBoxFont;
      this.sysCheckScheduleTuesday.Exclusive = false;
      resources.ApplyResources(this.sysCheckScheduleTuesday, "sysCheckScheduleTuesday");
      this.sysCheckScheduleTuesday.ForeColor = System.Drawing.Color.SlateGray;
      this.sysCheckScheduleTuesday.HasError = false;
      this.sysCheckScheduleTuesday.Name = "sysCheckScheduleTuesday";
      this.sysCheckScheduleTuesday.Offline = false;
      this.sysCheckScheduleTuesday.ToolTip = "";
      this.sysCheckScheduleTuesday.UseVisualStyleBackColor = false;
      // 
      // sysCheckScheduleMonday
      // 
      this.sysCheckScheduleMonday.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.sysCheckScheduleMonday.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlBackgroundStyle;
      this.sysCheckScheduleMonday.ConsoleFontStyle = ElveZa.FontStyleType.AnalysisOutputListBoxFont;
      this.sysCheckScheduleMonday.Exclusive = false;
      resources.ApplyResources(this.sysCheckScheduleMonday, "sysCheckScheduleMonday");
      this.sysCheckScheduleMonday.ForeColor = System.Drawing.Color.SlateGray;
      this.sysCheckScheduleMonday.HasError = false;
      this.sysCheckScheduleMonday.Name = "sysCheckScheduleMonday";
      this.sysCheckScheduleMonday.Offline = false;
      this.sysCheckScheduleMonday.ToolTip = "";
      this.sysCheckScheduleMonday.UseVisualStyleBackColor = false;
      // 
      // sysCheckScheduleFrequencyPanel
      // 
      this.sysCheckScheduleFrequencyPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.sysCheckScheduleFrequencyPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlBackgroundStyle;
      this.sysCheckScheduleFrequencyPanel.ConsoleFontStyle = ElveZa.FontStyleType.AnalysisOutputListBoxFont;
      this.sysCheckScheduleFrequencyPanel.Controls.Add(this.sysCheckScheduleMonthly);
      this.sysCheckScheduleFrequencyPanel.Controls.Add(this.sysCheckScheduleWeekly);
      this.sysCheckScheduleFrequencyPanel.Controls.Add(this.sysCheckScheduleDaily);
      this.sysCheckScheduleFrequencyPanel.Controls.Add(this.sysCheckScheduleOff);
      this.sysCheckScheduleFrequencyPanel.Exclusive = false;
      resources.ApplyResources(this.sysCheckScheduleFrequencyPanel, "sysCheckScheduleFrequencyPanel");
      this.sysCheckScheduleFrequencyPanel.ForeColor = System.Drawing.Color.SlateGray;
      this.sysCheckScheduleFrequencyPanel.Name = "sysCheckScheduleFrequencyPanel";
      this.sysCheckScheduleFrequencyPanel.Offline = false;
      this.sysCheckScheduleFrequencyPanel.RoundedCorners = true;
      // 
      // sysCheckScheduleMonthly
      // 
      this.sysCheckScheduleMonthly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.sysCheckScheduleMonthly.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlBackgroundStyle;
      this.sysCheckScheduleMonthly.ConsoleFontStyle = ElveZa.FontStyleType.AnalysisOutputListBoxFont;
      resources.ApplyResources(this.sysCheckScheduleMonthly, "sysCheckScheduleMonthly");
      this.sysCheckScheduleMonthly.Exclusive = false;
      this.sysCheckScheduleMonthly.ForeColor = System.Drawing.Color.SlateGray;
      this.sysCheckScheduleMonthly.HasError = false;
      this.sysCheckScheduleMonthly.Name = "sysCheckScheduleMonthly";
      this.sysCheckScheduleMonthly.Offline = false;
      this.sysCheckScheduleMonthly.ToolTip = "";
      this.sysCheckScheduleMonthly.UseVisualStyleBackColor = false;
      this.sysCheckScheduleMonthly.CheckedChanged += new System.EventHandler(this.sysCheckScheduleMonthly_CheckedChanged);
      // 
      // sysCheckScheduleWeekly
      // 
      this.sysCheckScheduleWeekly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.sysCheckScheduleWeekly.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlBackgroundStyle;
      this.sysCheckScheduleWeekly.ConsoleFontStyle = ElveZa.FontStyleType.AnalysisOutputListBoxFont;
      this.sysCheckScheduleWeekly.Exclusive = false;
      resources.ApplyResources(this.sysCheckScheduleWeekly, "sysCheckScheduleWeekly");
      this.sysCheckScheduleWeekly.ForeColor = System.Drawing.Color.SlateGray;
      this.sysCheckScheduleWeekly.HasError = false;
      this.sysCheckScheduleWeekly.Name = "sysCheckScheduleWeekly";
      this.sysCheckScheduleWeekly.Offline = false;
      this.sysCheckScheduleWeekly.ToolTip = "";
      this.sysCheckScheduleWeekly.UseVisualStyleBackColor = false;
      this.sysCheckScheduleWeekly.CheckedChanged += new System.EventHandler(this.sysCheckScheduleWeekly_CheckedChanged);
      // 
      // sysCheckScheduleDaily
      // 
      this.sysCheckScheduleDaily.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.sysCheckScheduleDaily.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlBackgroundStyle;
      this.sysCheckScheduleDaily.ConsoleFontStyle = ElveZa.FontStyleType.AnalysisOutputListBoxFont;
      this.sysCheckScheduleDaily.Exclusive = false;
      resources.ApplyResources(this.sysCheckScheduleDaily, "sysCheckScheduleDaily");
      this.sysCheckScheduleDaily.ForeColor = System.Drawing.Color.SlateGray;
      this.sysCheckScheduleDaily.HasError = false;
      this.sysCheckScheduleDaily.Name = "sysCheckScheduleDaily";
      this.sysCheckScheduleDaily.Offline = false;
      this.sysCheckScheduleDaily.ToolTip = "";
      this.sysCheckScheduleDaily.UseVisualStyleBackColor = false;
      this.sysCheckScheduleDaily.CheckedChanged += new System.EventHandler(this.sysCheckScheduleDaily_CheckedChanged);
      // 
      // sysCheckScheduleOff
      // 
      this.sysCheckScheduleOff.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.sysCheckScheduleOff.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlBackgroundStyle;
      this.sysCheckScheduleOff.ConsoleFontStyle = ElveZa.FontStyleType.AnalysisOutputListBoxFont;
      this.sysCheckScheduleOff.Exclusive = false;
      resources.ApplyResources(this.sysCheckScheduleOff, "sysCheckScheduleOff");
      this.sysCheckScheduleOff.ForeColor = System.Drawing.Color.SlateGray;
      this.sysCheckScheduleOff.HasError = false;
      this.sysCheckScheduleOff.Name = "sysCheckScheduleOff";
      this.sysCheckScheduleOff.Offline = false;
      this.sysCheckScheduleOff.ToolTip = "";
      this.sysCheckScheduleOff.UseVisualStyleBackColor = false;
      this.sysCheckScheduleOff.CheckedChanged += new System.EventHandler(this.sysCheckScheduleOff_CheckedChanged);
      // 
      // SystemCheckSetScheduleForm
      // 
      this.AcceptButton = this.okButton;
      resources.ApplyResources(this, "$this");
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
      this.CancelButton = this.cancelButton;
      this.ControlBox = false;
      this.Controls.Add(this.sysCheckScheduleGroup);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.okButton);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SystemCheckSetScheduleForm";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleGroup)).EndInit();
      this.sysCheckScheduleGroup.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleDaysLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleDayOfMonthLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleDayOfMonth)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleTimeLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleRunLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleDaysPanel)).EndInit();
      this.sysCheckScheduleDaysPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleSunday)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleSaturday)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleFriday)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleThursday)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleWednesday)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleTuesday)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleMonday)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleFrequencyPanel)).EndInit();
      this.sysCheckScheduleFrequencyPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleMonthly)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleWeekly)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleDaily)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sysCheckScheduleOff)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    #region ConsoleForm event handlers
    /// <summary>
    /// Store the selections made on the form to the serialized objects so that the changes
    /// can be applied when the OK button is pressed.
    /// </summary>
    /// <param name="sender">object reference</param>
    /// <param name="e">Arguments</param>
    private void okButton_Click(object sender, System.EventArgs e) {
      StoreDialogParams();
    }
    /// <summary>
    /// Setup the controls from the schedule configuration
    /// </summary>
    private void SetupDialogParams() {
      /* Check if variable is null */
      if (scheduleConfig == null) {
        return;
      }

      // Each radio button is set to whether it equals val. If val matches none of the four, no
      // button is checked, and a later OK would store Off.
      MasslynxSystemCheckConfig.SystemCheckFrequency val = scheduleConfig.DayWeekMonth;
      sysCheckScheduleOff.Checked = (val == MasslynxSystemCheckConfig.SystemCheckFrequency.Off);
      sysCheckScheduleDaily.Checked = (val == MasslynxSystemCheckConfig.SystemCheckFrequency.Daily);
      sysCheckScheduleWeekly.Checked = (val == MasslynxSystemCheckConfig.SystemCheckFrequency.Weekly);
      sysCheckScheduleMonthly.Checked = (val == MasslynxSystemCheckConfig.SystemCheckFrequency.Monthly);
      // A DateTimePicker throws ArgumentOutOfRangeException for a value outside its MinDate to
      // MaxDate range, so the stored times must fall within it.
      sysCheckScheduleTime.Value = scheduleConfig.StartTime;
      sysCheckScheduleDayOfMonth.Value = scheduleConfig.StartDay;
      sysCheckScheduleMonday.Checked = scheduleConfig.Days.Monday;
      sysCheckScheduleTuesday.Checked = scheduleConfig.Days.Tuesday;
      sysCheckScheduleWednesday.Checked = scheduleConfig.Days.Wednesday;
      sysCheckScheduleThursday.Checked = scheduleConfig.Days.Thursday;
      sysCheckScheduleFriday.Checked = scheduleConfig.Days.Friday;
      sysCheckScheduleSaturday.Checked = scheduleConfig.Days.Saturday;
      sysCheckScheduleSunday.Checked = scheduleConfig.Days.Sunday;

      // Setting Checked above already raises CheckedChanged. This final call makes sure visibility
      // matches the finished set of values.
      ManageDialogState();
    }

    /// <summary>
    /// Update the selected schedule meta data
    /// </summary>
    private void StoreDialogParams() {
      if (scheduleConfig == null) {
        return;
      }
      /* Update the schedule meta data */
      MasslynxSystemCheckConfig.SystemCheckFrequency freq = MasslynxSystemCheckConfig.SystemCheckFrequency.Off;
      // Daily, Weekly and Monthly are tested in that order. With none of them checked, freq keeps
      // its Off default.
      if (sysCheckScheduleDaily.Checked) {
        freq = MasslynxSystemCheckConfig.SystemCheckFrequency.Daily;
      } else if (sysCheckScheduleWeekly.Checked) {
        freq = MasslynxSystemCheckConfig.SystemCheckFrequency.Weekly;
      } else if (sysCheckScheduleMonthly.Checked) {
        freq = MasslynxSystemCheckConfig.SystemCheckFrequency.Monthly;
      }
      this.scheduleConfig.DayWeekMonth = freq;
      // StartDay and StartTime receive the same combined value. The date comes from the
      // day-of-month picker and the time of day from the time picker, with milliseconds dropped.
      // For example, a day value of the 15th and a time of 14:30:05 give the 15th at 14:30:05.
      this.scheduleConfig.StartDay = new System.DateTime(sysCheckScheduleDayOfMonth.Value.Year,
      sysCheckScheduleDayOfMonth.Value.Month, sysCheckScheduleDayOfMonth.Value.Day,
      sysCheckScheduleTime.Value.Hour, sysCheckScheduleTime.Value.Minute, sysCheckScheduleTime.Value.Second);

      this.scheduleConfig.StartTime = new System.DateTime(sysCheckScheduleDayOfMonth.Value.Year,
      sysCheckScheduleDayOfMonth.Value.Month, sysCheckScheduleDayOfMonth.Value.Day,
      sysCheckScheduleTime.Value.Hour, sysCheckScheduleTime.Value.Minute, sysCheckScheduleTime.Value.Second);

      // The seven boxes are passed Monday through Sunday. They are saved whatever the frequency,
      // so day choices survive a switch away from Weekly.
      this.scheduleConfig.Days = new MasslynxSystemCheckConfig.SystemCheckDays(sysCheckScheduleMonday.Checked,
        sysCheckScheduleTuesday.Checked, sysCheckScheduleWednesday.Checked, sysCheckScheduleThursday.Checked, sysCheckScheduleFriday.Checked,
        sysCheckScheduleSaturday.Checked, sysCheckScheduleSunday.Checked);
    }

    /// <summary>
    /// Everything optional is hidden first, then the controls for the checked frequency are shown.
    /// Without that reset, switching from Weekly to Daily would leave the days panel visible. The
    /// time picker shows for Daily, Weekly and Monthly; Off shows only the radio buttons.
    /// </summary>
    private void ManageDialogState() {
      /* Set the controls visibility based on the schedule fields */
      sysCheckScheduleTimeLabel.Visible = false;
      sysCheckScheduleTime.Visible = false;
      sysCheckScheduleDayOfMonthLabel.Visible = false;
      sysCheckScheduleDayOfMonth.Visible = false;
      sysCheckScheduleDaysLabel.Visible = false;
      sysCheckScheduleDaysPanel.Visible = false;

      if (sysCheckScheduleDaily.Checked) {
        sysCheckScheduleTimeLabel.Visible = true;
        sysCheckScheduleTime.Visible = true;
      } else if (sysCheckScheduleWeekly.Checked) {
        sysCheckScheduleTimeLabel.Visible = true;
        sysCheckScheduleTime.Visible = true;
        sysCheckScheduleDaysLabel.Visible = true;
        sysCheckScheduleDaysPanel.Visible = true;
      } else if (sysCheckScheduleMonthly.Checked) {
        sysCheckScheduleTimeLabel.Visible = true;
        sysCheckScheduleTime.Visible = true;
        sysCheckScheduleDayOfMonthLabel.Visible = true;
        sysCheckScheduleDayOfMonth.Visible = true;
      }
    }
    /// <summary>
    /// When the selection moves, both the unchecked and the newly checked button raise this event.
    /// ManageDialogState may therefore run twice, which gives the same result because it recomputes
    /// everything from the current checks.
    /// </summary>
    private void sysCheckScheduleOff_CheckedChanged(object sender, System.EventArgs e) {
      ManageDialogState();
    }

    private void sysCheckScheduleDaily_CheckedChanged(object sender, System.EventArgs e) {
      ManageDialogState();
    }

    private void sysCheckScheduleWeekly_CheckedChanged(object sender, System.EventArgs e) {
      ManageDialogState();
    }

    private void sysCheckScheduleMonthly_CheckedChanged(object sender, System.EventArgs e) {
      ManageDialogState();
    }
    #endregion
  }
}
