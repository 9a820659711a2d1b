/*
 * A dialog for editing journal maintenance settings held in a JournalMaintenance object. The
 * constructor copies the stored limits into the controls and checks the radio button that matches
 * the stored criterion. It then calls CriterionChanged so that only the matching input is enabled.
 * Each click on one of the four radio buttons reruns CriterionChanged, which writes the criterion
 * into the rules at once. The numeric limits and the backup flag are copied back only when OK is
 * clicked, followed by StoreSettings. The clear button asks for confirmation, clears the journal
 * through the remote automation server, raises JournalClearedEvent and closes the dialog with OK.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Data;
using System.Drawing;

using ElveZa.Remote;

namespace ElveZa
{
    public class MaintainJournal : Form
    {

        /// <summary>
        /// Read once in the constructor and written back field by field, either on a radio click
        /// (criterion) or in okButton_Click (everything else).
        /// </summary>
        private JournalMaintenance rules = new JournalMaintenance();

        private System.ComponentModel.IContainer components = null;

        public MaintainJournal()
        {
            InitializeComponent();

            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Background);

            // Restore the options.
            fileSize.Value = (decimal)rules.maxMB;
            days.Value = rules.maxDays;
            lines.Value = rules.maxLines;
            // percent is a text box limited to 10–50, not an up-down control.
            percent.Value = rules.margin;
            doBackup.Checked = rules.backup;

            // Select the stored criterion.
            switch (rules.criterion)
            {
                case JournalMaintenance.Criterion.MBytes:
                    bySize.Checked = true;
                    break;
                case JournalMaintenance.Criterion.Days:
                    byDays.Checked = true;
                    break;
                case JournalMaintenance.Criterion.Lines:
                    byLines.Checked = true;
                    break;
                // None, and any criterion value not listed above, selects the none button.
                default:
                    none.Checked = true;
                    break;
            }

            // Force the correct state.
            CriterionChanged(null, null);
        }

        #region Control Code

        // Tell listeners the journal has been cleared.
        protected virtual void OnJournalCleared()
        {
            // The event field is null when nothing has subscribed, so it is raised only when there
            // are listeners.
            if (null != (object)JournalClearedEvent)
                JournalClearedEvent(this, EventArgs.Empty);
        }

        #endregion


        #region UI Handlers

        // Clear the journal after confirmation.
        private void clearJournalBtn_Click(object sender, EventArgs e)
        {

            if (AcquityMessageBox.Show(Resources.GetString("Journal_ClearFile"), Resources.GetString("AMTName"),
                MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Information) == DialogResult.Yes)
            {
                IRemoteAutomation auto = Globals.Remote as IRemoteAutomation;
                IAutomationJournal journal = auto.AutomationServer;
                // If no journal server is returned, nothing is cleared and no event is raised, but
                // the dialog still closes with OK below.
                if (null != journal)
                {
                    journal.ClearJournal();
                    OnJournalCleared();
                }

                // Setting DialogResult on a modal form closes it.
                this.DialogResult = DialogResult.OK;
            }
        }

        private void consoleLabel5_Click(object sender, EventArgs e)
        {
        }


        // Enable or disable the controls and remember the criterion.
        private void CriterionChanged(object sender, EventArgs e)
        {
            // Checking none disables all three inputs, while their values stay in place for
            // okButton_Click to store.
            days.Enabled = byDays.Checked;
            fileSize.Enabled = bySize.Checked;
            lines.Enabled = byLines.Checked;

            // Only one radio button in the group is checked at a time, so the order of these tests
            // never decides the outcome.
            if (byDays.Checked)
                rules.criterion = JournalMaintenance.Criterion.Days;
            else if (bySize.Checked)
                rules.criterion = JournalMaintenance.Criterion.MBytes;
            else if (byLines.Checked)
                rules.criterion = JournalMaintenance.Criterion.Lines;
            else
                rules.criterion = JournalMaintenance.Criterion.None;
        }

        // Store the settings in the object.
        private void okButton_Click(object sender, EventArgs e)
        {
            // The decimal-to-int casts drop any fraction, but days and lines have no decimal
            // places, so nothing is lost here.
            rules.maxDays = (int)days.Value;
            rules.maxMB = (float)fileSize.Value;
            rules.maxLines = (int)lines.Value;
            rules.margin = (int)percent.Value;
            rules.backup = doBackup.Checked;
           
            // Store off the journal settings in the database.
            rules.StoreSettings();
        }

        #endregion


        #region Events
        /// <summary>
        /// Raised by OnJournalCleared after a successful ClearJournal call.
        /// </summary>
        public event JournalChangedEventHandler JournalClearedEvent;

        #endregion


        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaintainJournal));
this.clearJournalBtn = new ElveZa.ConsoleButton();
this.okButton = new ElveZa.ConsoleButton();
this.cancelButton = new ElveZa.ConsoleButton();
this.byDays = new ElveZa.ConsoleRadioButton();
this.bySize = new ElveZa.ConsoleRadioButton();
this.byLines = new ElveZa.ConsoleRadioButton();
this.days = new ElveZa.ConsoleNumericUpDown();
this.fileSize = new ElveZa.ConsoleNumericUpDown();
this.lines = new ElveZa.ConsoleNumericUpDown();
this.consoleLabel1 = new ElveZa.ConsoleLabel();
this.consoleLabel2 = new ElveZa.ConsoleLabel();
this.consoleLabel3 = new ElveZa.ConsoleLabel();
this.consoleLabel4 = new ElveZa.ConsoleLabel();
this.none = new ElveZa.ConsoleRadioButton();
this.consoleLabel5 = new ElveZa.ConsoleLabel();
this.consoleGroupBox1 = new ElveZa.ConsoleGroupBox();
this.percent = new ElveZa.ConsoleTextBox();
this.consoleLabel6 = new ElveZa.ConsoleLabel();
this.doBackup = new ElveZa.ConsoleCheckBox();
((System.ComponentModel.ISupportInitialize)(this.clearJournalBtn)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.byDays)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.bySize)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.byLines)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.days)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.fileSize)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.lines)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.none)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.consoleGroupBox1)).BeginInit();
this.consoleGroupBox1.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this.percent)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.doBackup)).BeginInit();
this.SuspendLayout();
// 
// clearJournalBtn
// 
resources.ApplyResources(this.clearJournalBtn, "clearJournalBtn");
this.clearJournalBtn.BackColor = System.Drawing.Color.White;
this.clearJournalBtn.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
this.clearJournalBtn.ConsoleFontStyle = ElveZa.FontStyleType.Limit;
this.clearJournalBtn.Exclusive = false;
this.clearJournalBtn.ForeColor = System.Drawing.Color.Black;
this.clearJournalBtn.HasError = false;
this.clearJournalBtn.Name = "clearJournalBtn";
this.clearJournalBtn.Offline = false;
this.clearJournalBtn.ToolTip = "";
this.clearJournalBtn.UseVisualStyleBackColor = false;
this.clearJournalBtn.Click += new System.EventHandler(this.clearJournalBtn_Click);
// 
// okButton
// 
resources.ApplyResources(this.okButton, "okButton");
this.okButton.BackColor = System.Drawing.Color.White;
this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
this.okButton.ConsoleFontStyle = ElveZa.FontStyleType.Limit;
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
this.cancelButton.BackColor = System.Drawing.Color.White;
this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.Limit;
this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
this.cancelButton.Exclusive = false;
this.cancelButton.ForeColor = System.Drawing.Color.Black;
this.cancelButton.HasError = false;
this.cancelButton.Name = "cancelButton";
this.cancelButton.Offline = false;
this.cancelButton.ToolTip = "";
this.cancelButton.UseVisualStyleBackColor = false;
// 
// byDays
// 
this.byDays.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
this.byDays.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background;
this.byDays.ConsoleFontStyle = ElveZa.FontStyleType.Control;
this.byDays.Exclusive = false;
resources.ApplyResources(this.byDays, "byDays");
this.byDays.ForeColor = System.Drawing.Color.Navy;
this.byDays.HasError = false;
this.byDays.Name = "byDays";
this.byDays.Offline = false;
this.byDays.TabStop = true;
this.byDays.ToolTip = "";
this.byDays.UseVisualStyleBackColor = false;
this.byDays.Click += new System.EventHandler(this.CriterionChanged);
// 
// bySize
// 
this.bySize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
this.bySize.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background;
this.bySize.ConsoleFontStyle = ElveZa.FontStyleType.Control;
this.bySize.Exclusive = false;
resources.ApplyResources(this.bySize, "bySize");
this.bySize.ForeColor = System.Drawing.Color.Navy;
this.bySize.HasError = false;
this.bySize.Name = "bySize";
this.bySize.Offline = false;
this.bySize.TabStop = true;
this.bySize.ToolTip = "";
this.bySize.UseVisualStyleBackColor = false;
this.bySize.Click += new System.EventHandler(this.CriterionChanged);
// 
// byLines
// 
this.byLines.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
this.byLines.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background;
this.byLines.ConsoleFontStyle = ElveZa.FontStyleType.Control;
this.byLines.Exclusive = false;
resources.ApplyResources(this.byLines, "byLines");
this.byLines.ForeColor = System.Drawing.Color.Navy;
this.byLines.HasError = false;
this.byLines.Name = "byLines";
this.byLines.Offline = false;
this.byLines.TabStop = true;
this.byLines.ToolTip = "";
this.byLines.UseVisualStyleBackColor = false;
this.byLines.Click += new System.EventHandler(this.CriterionChanged);
// 
// days
// 
this.days.BackColor = System.Drawing.Color.White;
this.days.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
this.days.ConsoleFontStyle = ElveZa.FontStyleType.Limit;
this.days.Exclusive = false;
resources.ApplyResources(this.days, "days");
this.days.ForeColor = System.Drawing.Color.Black;
this.days.HasError = false;
this.days.Maximum = new decimal(new int[] {
1000,
0,
0,
0});
this.days.Minimum = new decimal(new int[] {
1,
0,
0,
0});
this.days.Name = "days";
this.days.Offline = false;
this.days.ToolTip = "";
this.days.Value = new decimal(new int[] {
1,
0,
0,
0});
// 
// fileSize
// 
this.fileSize.BackColor = System.Drawing.Color.White;
this.fileSize.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
this.fileSize.ConsoleFontStyle = ElveZa.FontStyleType.Limit;
this.fileSize.DecimalPlaces = 1;
this.fileSize.Exclusive = false;
resources.ApplyResources(this.fileSize, "fileSize");
this.fileSize.ForeColor = System.Drawing.Color.Black;
this.fileSize.HasError = false;
this.fileSize.Maximum = new decimal(new int[] {
100,
0,
0,
65536});
this.fileSize.Minimum = new decimal(new int[] {
1,
0,
0,
65536});
this.fileSize.Name = "fileSize";
this.fileSize.Offline = false;
this.fileSize.ToolTip = "";
this.fileSize.Value = new decimal(new int[] {
1,
0,
0,
65536});
// 
// lines
// 
this.lines.BackColor = System.Drawing.Color.White;
this.lines.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
this.lines.ConsoleFontStyle = ElveZa.FontStyleType.Limit;
this.lines.Exclusive = false;
resources.ApplyResources(this.lines, "lines");
this.lines.ForeColor = System.Drawing.Color.Black;
this.lines.HasError = false;
this.lines.Maximum = new decimal(new int[] {
10000,
0,
0,
0});
this.lines.Minimum = new decimal(new int[] {
100,
0,
0,
0});
this.lines.Name = "lines";
this.lines.Offline = false;
this.lines.ToolTip = "";
this.lines.Value = new decimal(new int[] {
100,
0,
0,
0});
// 
// consoleLabel1
// 
resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background;
this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.Label;
this.consoleLabel1.DecimalPlaces = -1;
this.consoleLabel1.Exclusive = false;
this.consoleLabel1.ForeColor = System.Drawing.Color.SlateGray;
this.consoleLabel1.Name = "consoleLabel1";
this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
this.consoleLabel1.Offline = false;
this.consoleLabel1.WordWrap = false;
// 
// consoleLabel2
// 
resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background;
this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.Label;
this.consoleLabel2.DecimalPlaces = -1;
this.consoleLabel2.Exclusive = false;
this.consoleLabel2.ForeColor = System.Drawing.Color.SlateGray;
this.consoleLabel2.Name = "consoleLabel2";
this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
this.consoleLabel2.Offline = false;
this.consoleLabel2.WordWrap = false;
// 
// consoleLabel3
// 
resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background;
this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.Label;
this.consoleLabel3.DecimalPlaces = -1;
this.consoleLabel3.Exclusive = false;
this.consoleLabel3.ForeColor = System.Drawing.Color.SlateGray;
this.consoleLabel3.Name = "consoleLabel3";
this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
this.consoleLabel3.Offline = false;
this.consoleLabel3.WordWrap = false;
// 
// consoleLabel4
// 
this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background;
this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.Control;
this.consoleLabel4.DecimalPlaces = -1;
this.consoleLabel4.Exclusive = false;
resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
this.consoleLabel4.ForeColor = System.Drawing.Color.Navy;
this.consoleLabel4.Name = "consoleLabel4";
this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
this.consoleLabel4.Offline = false;
this.consoleLabel4.WordWrap = false;
// 
// none
// 
this.none.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
this.none.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background;
this.none.ConsoleFontStyle = ElveZa.FontStyleType.Control;
this.none.Exclusive = false;
resources.ApplyResources(this.none, "none");
this.none.ForeColor = System.Drawing.Color.Navy;
this.none.HasError = false;
this.none.Name = "none";
this.none.Offline = false;
this.none.TabStop = true;
this.none.ToolTip = "";
this.none.UseVisualStyleBackColor = false;
this.none.Click += new System.EventHandler(this.CriterionChanged);
// 
// consoleLabel5
// 
this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
this.consoleLabel5.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background;
this.consoleLabel5.ConsoleFontStyle = ElveZa.FontStyleType.Label;
this.consoleLabel5.DecimalPlaces = -1;
this.consoleLabel5.Exclusive = false;
resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
this.consoleLabel5.ForeColor = System.Drawing.Color.SlateGray;
this.consoleLabel5.Name = "consoleLabel5";
this.consoleLabel5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
this.consoleLabel5.Offline = false;
this.consoleLabel5.WordWrap = false;
this.consoleLabel5.Click += new System.EventHandler(this.consoleLabel5_Click);
// 
// consoleGroupBox1
// 
this.consoleGroupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
this.consoleGroupBox1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background;
this.consoleGroupBox1.ConsoleFontStyle = ElveZa.FontStyleType.Label;
this.consoleGroupBox1.Controls.Add(this.none);
this.consoleGroupBox1.Controls.Add(this.byDays);
this.consoleGroupBox1.Controls.Add(this.bySize);
this.consoleGroupBox1.Controls.Add(this.consoleLabel3);
this.consoleGroupBox1.Controls.Add(this.byLines);
this.consoleGroupBox1.Controls.Add(this.consoleLabel2);
this.consoleGroupBox1.Controls.Add(this.days);
this.consoleGroupBox1.Controls.Add(this.consoleLabel1);
this.consoleGroupBox1.Controls.Add(this.fileSize);
this.consoleGroupBox1.Controls.Add(this.lines);
this.consoleGroupBox1.Exclusive = false;
resources.ApplyResources(this.consoleGroupBox1, "consoleGroupBox1");
this.consoleGroupBox1.ForeColor = System.Drawing.Color.SlateGray;
this.consoleGroupBox1.Name = "consoleGroupBox1";
this.consoleGroupBox1.Offline = false;
this.consoleGroupBox1.TabStop = false;
this.consoleGroupBox1.ToolTip = "";
// 
// percent
// 
this.percent.BackColor = System.Drawing.Color.White;
this.percent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.percent.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
this.percent.ConsoleFontStyle = ElveZa.FontStyleType.Limit;
this.percent.DecimalPlaces = 0;
this.percent.Exclusive = false;
resources.ApplyResources(this.percent, "percent");
this.percent.ForeColor = System.Drawing.Color.Black;
this.percent.HasError = false;
this.percent.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Initialize;
this.percent.InvariantText = "0";
this.percent.Maximum = 50F;
this.percent.Minimum = 10F;
this.percent.Name = "percent";
this.percent.OffIsZero = false;
this.percent.Offline = false;
this.percent.ToolTip = "";
this.percent.ValidationElement = null;
this.percent.ValidationSchema = null;
this.percent.ValidationXPath = null;
this.percent.Value = 0F;
// 
// consoleLabel6
// 
this.consoleLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
this.consoleLabel6.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background;
this.consoleLabel6.ConsoleFontStyle = ElveZa.FontStyleType.Label;
this.consoleLabel6.DecimalPlaces = -1;
this.consoleLabel6.Exclusive = false;
resources.ApplyResources(this.consoleLabel6, "consoleLabel6");
this.consoleLabel6.ForeColor = System.Drawing.Color.SlateGray;
this.consoleLabel6.Name = "consoleLabel6";
this.consoleLabel6.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
this.consoleLabel6.Offline = false;
this.consoleLabel6.WordWrap = false;
this.consoleLabel6.Click += new System.EventHandler(this.consoleLabel5_Click);
// 
// doBackup
// 
this.doBackup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
this.doBackup.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background;
this.doBackup.ConsoleFontStyle = ElveZa.FontStyleType.Control;
this.doBackup.Exclusive = false;
resources.ApplyResources(this.doBackup, "doBackup");
this.doBackup.ForeColor = System.Drawing.Color.Navy;
this.doBackup.HasError = false;
this.doBackup.Name = "doBackup";
this.doBackup.Offline = false;
this.doBackup.ToolTip = "";
this.doBackup.UseVisualStyleBackColor = false;
// 
// MaintainJournal
// 
this.AcceptButton = this.okButton;
resources.ApplyResources(this, "$this");
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
this.CancelButton = this.cancelButton;
this.ControlBox = false;
this.Controls.Add(this.doBackup);
this.Controls.Add(this.percent);
this.Controls.Add(this.consoleGroupBox1);
this.Controls.Add(this.consoleLabel6);
this.Controls.Add(this.consoleLabel5);
this.Controls.Add(this.consoleLabel4);
this.Controls.Add(this.cancelButton);
this.Controls.Add(this.okButton);
this.Controls.Add(this.clearJournalBtn);
this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
this.Name = "MaintainJournal";
this.ShowInTaskbar = false;
((System.ComponentModel.ISupportInitialize)(this.clearJournalBtn)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.byDays)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.bySize)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.byLines)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.days)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.fileSize)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.lines)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.none)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.consoleGroupBox1)).EndInit();
this.consoleGroupBox1.ResumeLayout(false);
this.consoleGroupBox1.PerformLayout();
((System.ComponentModel.ISupportInitialize)(this.percent)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.consoleLabel6)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.doBackup)).EndInit();
this.ResumeLayout(false);
this.PerformLayout();
        }

		#endregion

		private ConsoleButton clearJournalBtn;
		private ConsoleButton okButton;
		private ConsoleButton cancelButton;
		private ConsoleRadioButton byDays;
		private ConsoleRadioButton bySize;
		private ConsoleRadioButton byLines;
		private ConsoleNumericUpDown days;
		private ConsoleNumericUpDown fileSize;
		private ConsoleNumericUpDown lines;
		private ConsoleLabel consoleLabel1;
		private ConsoleLabel consoleLabel2;
		private ConsoleLabel consoleLabel3;
		private ConsoleLabel consoleLabel4;
		private ConsoleRadioButton none;
		private ConsoleLabel consoleLabel5;
		private ConsoleGroupBox consoleGroupBox1;
		private ConsoleTextBox percent;
		private ConsoleLabel consoleLabel6;
		private ConsoleCheckBox doBackup;
	}
}
