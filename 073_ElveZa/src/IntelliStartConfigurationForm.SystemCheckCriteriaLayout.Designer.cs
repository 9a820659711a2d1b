namespace ElveZa
{
    using System;

    /// <summary>
    /// Summary description for IntelliStartConfigurationForm.
    /// </summary>
    public partial class IntelliStartConfigurationForm : ConsoleForm
    {
        #region Windows Form Designer generated code        

        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntelliStartConfigurationForm));
            this.aSystemCheckAcceptanceCriteriaGroupBox.Controls.Add(this.aSystemCheckPeakWidthCheckBox);
            this.aSystemCheckAcceptanceCriteriaGroupBox.Controls.Add(this.aSystemCheckPeakHeightMinimum);
            this.aSystemCheckAcceptanceCriteriaGroupBox.Controls.Add(this.aSystemCheckPeakHeightCheckBox);
            this.aSystemCheckAcceptanceCriteriaGroupBox.Controls.Add(this.aSystemCheckPeakAreaMinimum);
            this.aSystemCheckAcceptanceCriteriaGroupBox.Controls.Add(this.aSystemCheckNoiseRangeLabel);
            this.aSystemCheckAcceptanceCriteriaGroupBox.Controls.Add(this.aSystemCheckNoiseRangeToLabel);
            this.aSystemCheckAcceptanceCriteriaGroupBox.Controls.Add(this.aSystemCheckPeakWidthUnitsLabel);
            this.aSystemCheckAcceptanceCriteriaGroupBox.Controls.Add(this.aSystemCheckPeakAreaCheckBox);
            this.aSystemCheckAcceptanceCriteriaGroupBox.Controls.Add(this.aSystemCheckRetentionTimeSetpoint);
            this.aSystemCheckAcceptanceCriteriaGroupBox.Controls.Add(this.aSystemCheckRetentionTimeCheckBox);
            this.aSystemCheckAcceptanceCriteriaGroupBox.Controls.Add(this.aSystemCheckRetentionTimeUnitsLabel);
            this.aSystemCheckAcceptanceCriteriaGroupBox.Controls.Add(this.aSystemCheckToleranceLabel);
            this.aSystemCheckAcceptanceCriteriaGroupBox.Controls.Add(this.aSystemCheckSetpointLabel);
            this.aSystemCheckAcceptanceCriteriaGroupBox.Exclusive = false;
            resources.ApplyResources(this.aSystemCheckAcceptanceCriteriaGroupBox, "aSystemCheckAcceptanceCriteriaGroupBox");
            this.aSystemCheckAcceptanceCriteriaGroupBox.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSystemCheckAcceptanceCriteriaGroupBox.Name = "aSystemCheckAcceptanceCriteriaGroupBox";
            this.aSystemCheckAcceptanceCriteriaGroupBox.Offline = false;
            this.aSystemCheckAcceptanceCriteriaGroupBox.TabStop = false;
            this.aSystemCheckAcceptanceCriteriaGroupBox.ToolTip = "";
            // 
            // aSystemCheckPeakHeightWarnPicBox
            // 
            resources.ApplyResources(this.aSystemCheckPeakHeightWarnPicBox, "aSystemCheckPeakHeightWarnPicBox");
            this.aSystemCheckPeakHeightWarnPicBox.Name = "aSystemCheckPeakHeightWarnPicBox";
            this.aSystemCheckPeakHeightWarnPicBox.TabStop = false;
            this.aSystemCheckPeakHeightWarnPicBox.Tag = "A_SYSTEM_CHECK_PEAK_HEIGHT_WARNING";
            this.aSystemCheckPeakHeightWarnPicBox.MouseHover += new System.EventHandler(this.pictureBox_MouseHover);
            // 
            // aSystemCheckPeakAreaWarnPicBox
            // 
            resources.ApplyResources(this.aSystemCheckPeakAreaWarnPicBox, "aSystemCheckPeakAreaWarnPicBox");
            this.aSystemCheckPeakAreaWarnPicBox.Name = "aSystemCheckPeakAreaWarnPicBox";
            this.aSystemCheckPeakAreaWarnPicBox.TabStop = false;
            this.aSystemCheckPeakAreaWarnPicBox.Tag = "A_SYSTEM_CHECK_PEAK_AREA_WARNING";
            this.aSystemCheckPeakAreaWarnPicBox.MouseHover += new System.EventHandler(this.pictureBox_MouseHover);
            // 
            // aSystemCheckPeakHeightMinimumLabel
            // 
            resources.ApplyResources(this.aSystemCheckPeakHeightMinimumLabel, "aSystemCheckPeakHeightMinimumLabel");
            this.aSystemCheckPeakHeightMinimumLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSystemCheckPeakHeightMinimumLabel.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckPeakHeightMinimumLabel.ConsoleFontStyle = FontStyleType.Label;
            this.aSystemCheckPeakHeightMinimumLabel.DecimalPlaces = -1;
            this.aSystemCheckPeakHeightMinimumLabel.Exclusive = false;
            this.aSystemCheckPeakHeightMinimumLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSystemCheckPeakHeightMinimumLabel.Name = "aSystemCheckPeakHeightMinimumLabel";
            this.aSystemCheckPeakHeightMinimumLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.aSystemCheckPeakHeightMinimumLabel.Offline = false;
            this.aSystemCheckPeakHeightMinimumLabel.WordWrap = false;
            // 
            // aSystemCheckPeakAreaMinimumLabel
            // 
            resources.ApplyResources(this.aSystemCheckPeakAreaMinimumLabel, "aSystemCheckPeakAreaMinimumLabel");
            this.aSystemCheckPeakAreaMinimumLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSystemCheckPeakAreaMinimumLabel.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckPeakAreaMinimumLabel.ConsoleFontStyle = FontStyleType.Label;
            this.aSystemCheckPeakAreaMinimumLabel.DecimalPlaces = -1;
            this.aSystemCheckPeakAreaMinimumLabel.Exclusive = false;
            this.aSystemCheckPeakAreaMinimumLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSystemCheckPeakAreaMinimumLabel.Name = "aSystemCheckPeakAreaMinimumLabel";
            this.aSystemCheckPeakAreaMinimumLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.aSystemCheckPeakAreaMinimumLabel.Offline = false;
            this.aSystemCheckPeakAreaMinimumLabel.WordWrap = false;
            // 
            // aSystemCheckPeakHeightRSDLabel
            // 
            resources.ApplyResources(this.aSystemCheckPeakHeightRSDLabel, "aSystemCheckPeakHeightRSDLabel");
            this.aSystemCheckPeakHeightRSDLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSystemCheckPeakHeightRSDLabel.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckPeakHeightRSDLabel.ConsoleFontStyle = FontStyleType.Label;
            this.aSystemCheckPeakHeightRSDLabel.DecimalPlaces = -1;
            this.aSystemCheckPeakHeightRSDLabel.Exclusive = false;
            this.aSystemCheckPeakHeightRSDLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSystemCheckPeakHeightRSDLabel.Name = "aSystemCheckPeakHeightRSDLabel";
            this.aSystemCheckPeakHeightRSDLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.aSystemCheckPeakHeightRSDLabel.Offline = false;
            this.aSystemCheckPeakHeightRSDLabel.WordWrap = false;
            // 
            // aSystemCheckPeakAreaRSDLabel
            // 
            resources.ApplyResources(this.aSystemCheckPeakAreaRSDLabel, "aSystemCheckPeakAreaRSDLabel");
            this.aSystemCheckPeakAreaRSDLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSystemCheckPeakAreaRSDLabel.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckPeakAreaRSDLabel.ConsoleFontStyle = FontStyleType.Label;
            this.aSystemCheckPeakAreaRSDLabel.DecimalPlaces = -1;
            this.aSystemCheckPeakAreaRSDLabel.Exclusive = false;
            this.aSystemCheckPeakAreaRSDLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSystemCheckPeakAreaRSDLabel.Name = "aSystemCheckPeakAreaRSDLabel";
            this.aSystemCheckPeakAreaRSDLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.aSystemCheckPeakAreaRSDLabel.Offline = false;
            this.aSystemCheckPeakAreaRSDLabel.WordWrap = false;
            // 
            // aSystemCheckRTSDLabel
            // 
            resources.ApplyResources(this.aSystemCheckRTSDLabel, "aSystemCheckRTSDLabel");
            this.aSystemCheckRTSDLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSystemCheckRTSDLabel.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckRTSDLabel.ConsoleFontStyle = FontStyleType.Label;
            this.aSystemCheckRTSDLabel.DecimalPlaces = -1;
            this.aSystemCheckRTSDLabel.Exclusive = false;
            this.aSystemCheckRTSDLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSystemCheckRTSDLabel.Name = "aSystemCheckRTSDLabel";
            this.aSystemCheckRTSDLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.aSystemCheckRTSDLabel.Offline = false;
            this.aSystemCheckRTSDLabel.WordWrap = false;
            // 
            // aSystemCheckPeakHeightRSDEdit
            // 
            this.aSystemCheckPeakHeightRSDEdit.BackColor = System.Drawing.Color.White;
            this.aSystemCheckPeakHeightRSDEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.aSystemCheckPeakHeightRSDEdit.ConsoleBackStyle = BackgroundStyleType.EditBox;
            this.aSystemCheckPeakHeightRSDEdit.ConsoleFontStyle = FontStyleType.Edit;
            this.aSystemCheckPeakHeightRSDEdit.DecimalPlaces = 3;
            this.aSystemCheckPeakHeightRSDEdit.Exclusive = false;
            resources.ApplyResources(this.aSystemCheckPeakHeightRSDEdit, "aSystemCheckPeakHeightRSDEdit");
            this.aSystemCheckPeakHeightRSDEdit.ForeColor = System.Drawing.Color.Navy;
            this.aSystemCheckPeakHeightRSDEdit.HasError = false;
            this.aSystemCheckPeakHeightRSDEdit.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
            this.aSystemCheckPeakHeightRSDEdit.InvariantText = "0.001";
            this.aSystemCheckPeakHeightRSDEdit.Maximum = 100F;
            this.aSystemCheckPeakHeightRSDEdit.Minimum = 0.0009999F;
            this.aSystemCheckPeakHeightRSDEdit.Name = "aSystemCheckPeakHeightRSDEdit";
            this.aSystemCheckPeakHeightRSDEdit.OffIsZero = false;
            this.aSystemCheckPeakHeightRSDEdit.Offline = false;
            this.aSystemCheckPeakHeightRSDEdit.ToolTip = "";
            this.aSystemCheckPeakHeightRSDEdit.ValidationElement = null;
            this.aSystemCheckPeakHeightRSDEdit.ValidationSchema = null;
            this.aSystemCheckPeakHeightRSDEdit.ValidationXPath = null;
            this.aSystemCheckPeakHeightRSDEdit.Value = 0.001F;
            this.aSystemCheckPeakHeightRSDEdit.TextChanged += new System.EventHandler(this.InvalidateTypeOfSystemCheck_Handler);
            // 
            // aSystemCheckPeakAreaRSDEdit
            // 
            this.aSystemCheckPeakAreaRSDEdit.BackColor = System.Drawing.Color.White;
            this.aSystemCheckPeakAreaRSDEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.aSystemCheckPeakAreaRSDEdit.ConsoleBackStyle = BackgroundStyleType.EditBox;
            this.aSystemCheckPeakAreaRSDEdit.ConsoleFontStyle = FontStyleType.Edit;
            this.aSystemCheckPeakAreaRSDEdit.DecimalPlaces = 3;
            this.aSystemCheckPeakAreaRSDEdit.Exclusive = false;
            resources.ApplyResources(this.aSystemCheckPeakAreaRSDEdit, "aSystemCheckPeakAreaRSDEdit");
            this.aSystemCheckPeakAreaRSDEdit.ForeColor = System.Drawing.Color.Navy;
            this.aSystemCheckPeakAreaRSDEdit.HasError = false;
            this.aSystemCheckPeakAreaRSDEdit.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
            this.aSystemCheckPeakAreaRSDEdit.InvariantText = "0.001";
            this.aSystemCheckPeakAreaRSDEdit.Maximum = 100F;
            this.aSystemCheckPeakAreaRSDEdit.Minimum = 0.0009999F;
            this.aSystemCheckPeakAreaRSDEdit.Name = "aSystemCheckPeakAreaRSDEdit";
            this.aSystemCheckPeakAreaRSDEdit.OffIsZero = false;
            this.aSystemCheckPeakAreaRSDEdit.Offline = false;
            this.aSystemCheckPeakAreaRSDEdit.ToolTip = "";
            this.aSystemCheckPeakAreaRSDEdit.ValidationElement = null;
            this.aSystemCheckPeakAreaRSDEdit.ValidationSchema = null;
            this.aSystemCheckPeakAreaRSDEdit.ValidationXPath = null;
            this.aSystemCheckPeakAreaRSDEdit.Value = 0.001F;
            this.aSystemCheckPeakAreaRSDEdit.TextChanged += new System.EventHandler(this.InvalidateTypeOfSystemCheck_Handler);
            // 
            // aSystemCheckRetentionTimeSDEdit
            // 
            this.aSystemCheckRetentionTimeSDEdit.BackColor = System.Drawing.Color.White;
            this.aSystemCheckRetentionTimeSDEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.aSystemCheckRetentionTimeSDEdit.ConsoleBackStyle = BackgroundStyleType.EditBox;
            this.aSystemCheckRetentionTimeSDEdit.ConsoleFontStyle = FontStyleType.Edit;
            this.aSystemCheckRetentionTimeSDEdit.DecimalPlaces = 3;
            this.aSystemCheckRetentionTimeSDEdit.Exclusive = false;
            resources.ApplyResources(this.aSystemCheckRetentionTimeSDEdit, "aSystemCheckRetentionTimeSDEdit");
            this.aSystemCheckRetentionTimeSDEdit.ForeColor = System.Drawing.Color.Navy;
            this.aSystemCheckRetentionTimeSDEdit.HasError = false;
            this.aSystemCheckRetentionTimeSDEdit.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
            this.aSystemCheckRetentionTimeSDEdit.InvariantText = "0.001";
            this.aSystemCheckRetentionTimeSDEdit.Maximum = 1000F;
            this.aSystemCheckRetentionTimeSDEdit.Minimum = 0.0009999F;
            this.aSystemCheckRetentionTimeSDEdit.Name = "aSystemCheckRetentionTimeSDEdit";
            this.aSystemCheckRetentionTimeSDEdit.OffIsZero = false;
            this.aSystemCheckRetentionTimeSDEdit.Offline = false;
            this.aSystemCheckRetentionTimeSDEdit.ToolTip = "";
            this.aSystemCheckRetentionTimeSDEdit.ValidationElement = null;
            this.aSystemCheckRetentionTimeSDEdit.ValidationSchema = null;
            this.aSystemCheckRetentionTimeSDEdit.ValidationXPath = null;
            this.aSystemCheckRetentionTimeSDEdit.Value = 0.001F;
            this.aSystemCheckRetentionTimeSDEdit.TextChanged += new System.EventHandler(this.InvalidateTypeOfSystemCheck_Handler);
            // 
            // aSystemCheckPHRSDEnabledCheckBox
            // 
            this.aSystemCheckPHRSDEnabledCheckBox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            resources.ApplyResources(this.aSystemCheckPHRSDEnabledCheckBox, "aSystemCheckPHRSDEnabledCheckBox");
            this.aSystemCheckPHRSDEnabledCheckBox.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckPHRSDEnabledCheckBox.ConsoleFontStyle = FontStyleType.Label;
            this.aSystemCheckPHRSDEnabledCheckBox.Exclusive = false;
            this.aSystemCheckPHRSDEnabledCheckBox.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSystemCheckPHRSDEnabledCheckBox.HasError = false;
            this.aSystemCheckPHRSDEnabledCheckBox.Name = "aSystemCheckPHRSDEnabledCheckBox";
            this.aSystemCheckPHRSDEnabledCheckBox.Offline = false;
            this.aSystemCheckPHRSDEnabledCheckBox.ToolTip = "";
            this.aSystemCheckPHRSDEnabledCheckBox.UseVisualStyleBackColor = false;
            this.aSystemCheckPHRSDEnabledCheckBox.Click += new System.EventHandler(this.InvalidateTypeOfSystemCheck_Handler);
            // 
            // aSystemCheckPARSDEnabledCheckBox
            // 
            this.aSystemCheckPARSDEnabledCheckBox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            resources.ApplyResources(this.aSystemCheckPARSDEnabledCheckBox, "aSystemCheckPARSDEnabledCheckBox");
            this.aSystemCheckPARSDEnabledCheckBox.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckPARSDEnabledCheckBox.ConsoleFontStyle = FontStyleType.Label;
            this.aSystemCheckPARSDEnabledCheckBox.Exclusive = false;
            this.aSystemCheckPARSDEnabledCheckBox.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSystemCheckPARSDEnabledCheckBox.HasError = false;
            this.aSystemCheckPARSDEnabledCheckBox.Name = "aSystemCheckPARSDEnabledCheckBox";
            this.aSystemCheckPARSDEnabledCheckBox.Offline = false;
            this.aSystemCheckPARSDEnabledCheckBox.ToolTip = "";
            this.aSystemCheckPARSDEnabledCheckBox.UseVisualStyleBackColor = false;
            this.aSystemCheckPARSDEnabledCheckBox.Click += new System.EventHandler(this.InvalidateTypeOfSystemCheck_Handler);
            // 
            // aSystemCheckRTSDEnabledCheckBox
            // 
            this.aSystemCheckRTSDEnabledCheckBox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            resources.ApplyResources(this.aSystemCheckRTSDEnabledCheckBox, "aSystemCheckRTSDEnabledCheckBox");
            this.aSystemCheckRTSDEnabledCheckBox.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckRTSDEnabledCheckBox.ConsoleFontStyle = FontStyleType.Label;
            this.aSystemCheckRTSDEnabledCheckBox.Exclusive = false;
            this.aSystemCheckRTSDEnabledCheckBox.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSystemCheckRTSDEnabledCheckBox.HasError = false;
            this.aSystemCheckRTSDEnabledCheckBox.Name = "aSystemCheckRTSDEnabledCheckBox";
            this.aSystemCheckRTSDEnabledCheckBox.Offline = false;
            this.aSystemCheckRTSDEnabledCheckBox.ToolTip = "";
            this.aSystemCheckRTSDEnabledCheckBox.UseVisualStyleBackColor = false;
            this.aSystemCheckRTSDEnabledCheckBox.Click += new System.EventHandler(this.InvalidateTypeOfSystemCheck_Handler);
            // 
            // aSystemCheckNoiseRatioLabel
            // 
            resources.ApplyResources(this.aSystemCheckNoiseRatioLabel, "aSystemCheckNoiseRatioLabel");
            this.aSystemCheckNoiseRatioLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSystemCheckNoiseRatioLabel.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckNoiseRatioLabel.ConsoleFontStyle = FontStyleType.Label;
            this.aSystemCheckNoiseRatioLabel.DecimalPlaces = -1;
            this.aSystemCheckNoiseRatioLabel.Exclusive = false;
            this.aSystemCheckNoiseRatioLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSystemCheckNoiseRatioLabel.Name = "aSystemCheckNoiseRatioLabel";
            this.aSystemCheckNoiseRatioLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.aSystemCheckNoiseRatioLabel.Offline = false;
            this.aSystemCheckNoiseRatioLabel.WordWrap = false;
            // 
            // aSystemCheckNoiseEnd
            // 
            this.aSystemCheckNoiseEnd.BackColor = System.Drawing.Color.White;
            this.aSystemCheckNoiseEnd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.aSystemCheckNoiseEnd.ConsoleBackStyle = BackgroundStyleType.EditBox;
            this.aSystemCheckNoiseEnd.ConsoleFontStyle = FontStyleType.Edit;
            this.aSystemCheckNoiseEnd.DecimalPlaces = 3;
            this.aSystemCheckNoiseEnd.Exclusive = false;
            resources.ApplyResources(this.aSystemCheckNoiseEnd, "aSystemCheckNoiseEnd");
            this.aSystemCheckNoiseEnd.ForeColor = System.Drawing.Color.Navy;
            this.aSystemCheckNoiseEnd.HasError = false;
            this.aSystemCheckNoiseEnd.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
            this.aSystemCheckNoiseEnd.InvariantText = "0.001";
            this.aSystemCheckNoiseEnd.Maximum = 1000F;
            this.aSystemCheckNoiseEnd.Minimum = 0.0009999F;
            this.aSystemCheckNoiseEnd.Name = "aSystemCheckNoiseEnd";
            this.aSystemCheckNoiseEnd.OffIsZero = false;
            this.aSystemCheckNoiseEnd.Offline = false;
            this.aSystemCheckNoiseEnd.ToolTip = "";
            this.aSystemCheckNoiseEnd.ValidationElement = null;
            this.aSystemCheckNoiseEnd.ValidationSchema = null;
            this.aSystemCheckNoiseEnd.ValidationXPath = null;
            this.aSystemCheckNoiseEnd.Value = 0.001F;
            this.aSystemCheckNoiseEnd.TextChanged += new System.EventHandler(this.InvalidateTypeOfSystemCheck_Handler);
            // 
            // aSystemCheckPeakWidthTolerance
            // 
            this.aSystemCheckPeakWidthTolerance.BackColor = System.Drawing.Color.White;
            this.aSystemCheckPeakWidthTolerance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.aSystemCheckPeakWidthTolerance.ConsoleBackStyle = BackgroundStyleType.EditBox;
            this.aSystemCheckPeakWidthTolerance.ConsoleFontStyle = FontStyleType.Edit;
            this.aSystemCheckPeakWidthTolerance.DecimalPlaces = 3;
            this.aSystemCheckPeakWidthTolerance.Exclusive = false;
            resources.ApplyResources(this.aSystemCheckPeakWidthTolerance, "aSystemCheckPeakWidthTolerance");
            this.aSystemCheckPeakWidthTolerance.ForeColor = System.Drawing.Color.Navy;
            this.aSystemCheckPeakWidthTolerance.HasError = false;
            this.aSystemCheckPeakWidthTolerance.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
            this.aSystemCheckPeakWidthTolerance.InvariantText = "0.001";
            this.aSystemCheckPeakWidthTolerance.Maximum = 1000F;
            this.aSystemCheckPeakWidthTolerance.Minimum = 0.0009999F;
            this.aSystemCheckPeakWidthTolerance.Name = "aSystemCheckPeakWidthTolerance";
            this.aSystemCheckPeakWidthTolerance.OffIsZero = false;
            this.aSystemCheckPeakWidthTolerance.Offline = false;
            this.aSystemCheckPeakWidthTolerance.ToolTip = "";
            this.aSystemCheckPeakWidthTolerance.ValidationElement = null;
            this.aSystemCheckPeakWidthTolerance.ValidationSchema = null;
            this.aSystemCheckPeakWidthTolerance.ValidationXPath = null;
            this.aSystemCheckPeakWidthTolerance.Value = 0.001F;
            this.aSystemCheckPeakWidthTolerance.TextChanged += new System.EventHandler(this.InvalidateTypeOfSystemCheck_Handler);
            // 
            // aSystemCheckP2PNoiseRadioButton
            // 
            this.aSystemCheckP2PNoiseRadioButton.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSystemCheckP2PNoiseRadioButton.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckP2PNoiseRadioButton.ConsoleFontStyle = FontStyleType.Edit;
            this.aSystemCheckP2PNoiseRadioButton.Exclusive = false;
            resources.ApplyResources(this.aSystemCheckP2PNoiseRadioButton, "aSystemCheckP2PNoiseRadioButton");
            this.aSystemCheckP2PNoiseRadioButton.ForeColor = System.Drawing.Color.Navy;
            this.aSystemCheckP2PNoiseRadioButton.HasError = false;
            this.aSystemCheckP2PNoiseRadioButton.Name = "aSystemCheckP2PNoiseRadioButton";
            this.aSystemCheckP2PNoiseRadioButton.Offline = false;
            this.aSystemCheckP2PNoiseRadioButton.ToolTip = "";
            this.aSystemCheckP2PNoiseRadioButton.UseVisualStyleBackColor = false;
            this.aSystemCheckP2PNoiseRadioButton.Click += new System.EventHandler(this.InvalidateTypeOfSystemCheck_Handler);
            // 
            // aSystemCheckRMSNoiseRadioButton
            // 
            this.aSystemCheckRMSNoiseRadioButton.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSystemCheckRMSNoiseRadioButton.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckRMSNoiseRadioButton.ConsoleFontStyle = FontStyleType.Edit;
            this.aSystemCheckRMSNoiseRadioButton.Exclusive = false;
            resources.ApplyResources(this.aSystemCheckRMSNoiseRadioButton, "aSystemCheckRMSNoiseRadioButton");
            this.aSystemCheckRMSNoiseRadioButton.ForeColor = System.Drawing.Color.Navy;
            this.aSystemCheckRMSNoiseRadioButton.HasError = false;
            this.aSystemCheckRMSNoiseRadioButton.Name = "aSystemCheckRMSNoiseRadioButton";
            this.aSystemCheckRMSNoiseRadioButton.Offline = false;
            this.aSystemCheckRMSNoiseRadioButton.ToolTip = "";
            this.aSystemCheckRMSNoiseRadioButton.UseVisualStyleBackColor = false;
            this.aSystemCheckRMSNoiseRadioButton.Click += new System.EventHandler(this.InvalidateTypeOfSystemCheck_Handler);
            // 
            // aSystemCheckRetentionTimeTolerance
            // 
            this.aSystemCheckRetentionTimeTolerance.BackColor = System.Drawing.Color.White;
            this.aSystemCheckRetentionTimeTolerance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.aSystemCheckRetentionTimeTolerance.ConsoleBackStyle = BackgroundStyleType.EditBox;
            this.aSystemCheckRetentionTimeTolerance.ConsoleFontStyle = FontStyleType.Edit;
            this.aSystemCheckRetentionTimeTolerance.DecimalPlaces = 3;
            this.aSystemCheckRetentionTimeTolerance.Exclusive = false;
            resources.ApplyResources(this.aSystemCheckRetentionTimeTolerance, "aSystemCheckRetentionTimeTolerance");
            this.aSystemCheckRetentionTimeTolerance.ForeColor = System.Drawing.Color.Navy;
            this.aSystemCheckRetentionTimeTolerance.HasError = false;
            this.aSystemCheckRetentionTimeTolerance.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
            this.aSystemCheckRetentionTimeTolerance.InvariantText = "0.001";
            this.aSystemCheckRetentionTimeTolerance.Maximum = 1000F;
            this.aSystemCheckRetentionTimeTolerance.Minimum = 0.0009999F;
            this.aSystemCheckRetentionTimeTolerance.Name = "aSystemCheckRetentionTimeTolerance";
            this.aSystemCheckRetentionTimeTolerance.OffIsZero = false;
            this.aSystemCheckRetentionTimeTolerance.Offline = false;
            this.aSystemCheckRetentionTimeTolerance.ToolTip = "";
            this.aSystemCheckRetentionTimeTolerance.ValidationElement = null;
            this.aSystemCheckRetentionTimeTolerance.ValidationSchema = null;
            this.aSystemCheckRetentionTimeTolerance.ValidationXPath = null;
            this.aSystemCheckRetentionTimeTolerance.Value = 0.001F;
            this.aSystemCheckRetentionTimeTolerance.TextChanged += new System.EventHandler(this.InvalidateTypeOfSystemCheck_Handler);
            // 
            // aSystemCheckNoiseStart
            // 
            this.aSystemCheckNoiseStart.BackColor = System.Drawing.Color.White;
            this.aSystemCheckNoiseStart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.aSystemCheckNoiseStart.ConsoleBackStyle = BackgroundStyleType.EditBox;
            this.aSystemCheckNoiseStart.ConsoleFontStyle = FontStyleType.Edit;
            this.aSystemCheckNoiseStart.DecimalPlaces = 3;
            this.aSystemCheckNoiseStart.Exclusive = false;
            resources.ApplyResources(this.aSystemCheckNoiseStart, "aSystemCheckNoiseStart");
            this.aSystemCheckNoiseStart.ForeColor = System.Drawing.Color.Navy;
            this.aSystemCheckNoiseStart.HasError = false;
            this.aSystemCheckNoiseStart.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
            this.aSystemCheckNoiseStart.InvariantText = "0.001";
            this.aSystemCheckNoiseStart.Maximum = 1000F;
            this.aSystemCheckNoiseStart.Minimum = 0.0009999F;
            this.aSystemCheckNoiseStart.Name = "aSystemCheckNoiseStart";
            this.aSystemCheckNoiseStart.OffIsZero = false;
            this.aSystemCheckNoiseStart.Offline = false;
            this.aSystemCheckNoiseStart.ToolTip = "";
            this.aSystemCheckNoiseStart.ValidationElement = null;
            this.aSystemCheckNoiseStart.ValidationSchema = null;
            this.aSystemCheckNoiseStart.ValidationXPath = null;
            this.aSystemCheckNoiseStart.Value = 0.001F;
            this.aSystemCheckNoiseStart.TextChanged += new System.EventHandler(this.InvalidateTypeOfSystemCheck_Handler);
            // 
            // aSystemCheckSignalToNoise
            // 
            this.aSystemCheckSignalToNoise.BackColor = System.Drawing.Color.White;
            this.aSystemCheckSignalToNoise.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.aSystemCheckSignalToNoise.ConsoleBackStyle = BackgroundStyleType.EditBox;
            this.aSystemCheckSignalToNoise.ConsoleFontStyle = FontStyleType.Edit;
            this.aSystemCheckSignalToNoise.DecimalPlaces = 0;
            this.aSystemCheckSignalToNoise.Exclusive = false;
            resources.ApplyResources(this.aSystemCheckSignalToNoise, "aSystemCheckSignalToNoise");
            this.aSystemCheckSignalToNoise.ForeColor = System.Drawing.Color.Navy;
            this.aSystemCheckSignalToNoise.HasError = false;
            this.aSystemCheckSignalToNoise.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
            this.aSystemCheckSignalToNoise.InvariantText = "0";
            this.aSystemCheckSignalToNoise.Maximum = 1E+06F;
            this.aSystemCheckSignalToNoise.Minimum = 1F;
            this.aSystemCheckSignalToNoise.Name = "aSystemCheckSignalToNoise";
            this.aSystemCheckSignalToNoise.OffIsZero = false;
            this.aSystemCheckSignalToNoise.Offline = false;
            this.aSystemCheckSignalToNoise.ToolTip = "";
            this.aSystemCheckSignalToNoise.ValidationElement = null;
            this.aSystemCheckSignalToNoise.ValidationSchema = null;
            this.aSystemCheckSignalToNoise.ValidationXPath = null;
            this.aSystemCheckSignalToNoise.Value = 0F;
            this.aSystemCheckSignalToNoise.TextChanged += new System.EventHandler(this.InvalidateTypeOfSystemCheck_Handler);
            // 
            // aSystemCheckPeakWidthSetpoint
            // 
            this.aSystemCheckPeakWidthSetpoint.BackColor = System.Drawing.Color.White;
            this.aSystemCheckPeakWidthSetpoint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.aSystemCheckPeakWidthSetpoint.ConsoleBackStyle = BackgroundStyleType.EditBox;
            this.aSystemCheckPeakWidthSetpoint.ConsoleFontStyle = FontStyleType.Edit;
            this.aSystemCheckPeakWidthSetpoint.DecimalPlaces = 3;
            this.aSystemCheckPeakWidthSetpoint.Exclusive = false;
            resources.ApplyResources(this.aSystemCheckPeakWidthSetpoint, "aSystemCheckPeakWidthSetpoint");
            this.aSystemCheckPeakWidthSetpoint.ForeColor = System.Drawing.Color.Navy;
            this.aSystemCheckPeakWidthSetpoint.HasError = false;
            this.aSystemCheckPeakWidthSetpoint.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
            this.aSystemCheckPeakWidthSetpoint.InvariantText = "0.001";
            this.aSystemCheckPeakWidthSetpoint.Maximum = 1000F;
            this.aSystemCheckPeakWidthSetpoint.Minimum = 0.0009999F;
            this.aSystemCheckPeakWidthSetpoint.Name = "aSystemCheckPeakWidthSetpoint";
            this.aSystemCheckPeakWidthSetpoint.OffIsZero = false;
            this.aSystemCheckPeakWidthSetpoint.Offline = false;
            this.aSystemCheckPeakWidthSetpoint.ToolTip = "";
            this.aSystemCheckPeakWidthSetpoint.ValidationElement = null;
            this.aSystemCheckPeakWidthSetpoint.ValidationSchema = null;
            this.aSystemCheckPeakWidthSetpoint.ValidationXPath = null;
            this.aSystemCheckPeakWidthSetpoint.Value = 0.001F;
            this.aSystemCheckPeakWidthSetpoint.TextChanged += new System.EventHandler(this.InvalidateTypeOfSystemCheck_Handler);
            // 
            // aSystemCheckSignalToNoiseCheckBox
            // 
            this.aSystemCheckSignalToNoiseCheckBox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            resources.ApplyResources(this.aSystemCheckSignalToNoiseCheckBox, "aSystemCheckSignalToNoiseCheckBox");
            this.aSystemCheckSignalToNoiseCheckBox.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckSignalToNoiseCheckBox.ConsoleFontStyle = FontStyleType.Label;
            this.aSystemCheckSignalToNoiseCheckBox.Exclusive = false;
            this.aSystemCheckSignalToNoiseCheckBox.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSystemCheckSignalToNoiseCheckBox.HasError = false;
            this.aSystemCheckSignalToNoiseCheckBox.Name = "aSystemCheckSignalToNoiseCheckBox";
            this.aSystemCheckSignalToNoiseCheckBox.Offline = false;
            this.aSystemCheckSignalToNoiseCheckBox.ToolTip = "";
            this.aSystemCheckSignalToNoiseCheckBox.UseVisualStyleBackColor = false;
            this.aSystemCheckSignalToNoiseCheckBox.Click += new System.EventHandler(this.InvalidateTypeOfSystemCheck_Handler);
            // 
            // aSystemCheckPeakWidthCheckBox
            // 
            this.aSystemCheckPeakWidthCheckBox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            resources.ApplyResources(this.aSystemCheckPeakWidthCheckBox, "aSystemCheckPeakWidthCheckBox");
            this.aSystemCheckPeakWidthCheckBox.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckPeakWidthCheckBox.ConsoleFontStyle = FontStyleType.Label;
            this.aSystemCheckPeakWidthCheckBox.Exclusive = false;
            this.aSystemCheckPeakWidthCheckBox.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSystemCheckPeakWidthCheckBox.HasError = false;
            this.aSystemCheckPeakWidthCheckBox.Name = "aSystemCheckPeakWidthCheckBox";
            this.aSystemCheckPeakWidthCheckBox.Offline = false;
            this.aSystemCheckPeakWidthCheckBox.ToolTip = "";
            this.aSystemCheckPeakWidthCheckBox.UseVisualStyleBackColor = false;
            this.aSystemCheckPeakWidthCheckBox.Click += new System.EventHandler(this.InvalidateTypeOfSystemCheck_Handler);
            // 
            // aSystemCheckPeakHeightMinimum
            // 
            this.aSystemCheckPeakHeightMinimum.BackColor = System.Drawing.Color.White;
            this.aSystemCheckPeakHeightMinimum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.aSystemCheckPeakHeightMinimum.ConsoleBackStyle = BackgroundStyleType.EditBox;
            this.aSystemCheckPeakHeightMinimum.ConsoleFontStyle = FontStyleType.Edit;
            this.aSystemCheckPeakHeightMinimum.DecimalPlaces = 0;
            this.aSystemCheckPeakHeightMinimum.Exclusive = false;
            resources.ApplyResources(this.aSystemCheckPeakHeightMinimum, "aSystemCheckPeakHeightMinimum");
            this.aSystemCheckPeakHeightMinimum.ForeColor = System.Drawing.Color.Navy;
            this.aSystemCheckPeakHeightMinimum.HasError = false;
            this.aSystemCheckPeakHeightMinimum.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
            this.aSystemCheckPeakHeightMinimum.InvariantText = "0";
            this.aSystemCheckPeakHeightMinimum.Maximum = 1E+08F;
            this.aSystemCheckPeakHeightMinimum.Minimum = 1F;
            this.aSystemCheckPeakHeightMinimum.Name = "aSystemCheckPeakHeightMinimum";
            this.aSystemCheckPeakHeightMinimum.OffIsZero = false;
            this.aSystemCheckPeakHeightMinimum.Offline = false;
            this.aSystemCheckPeakHeightMinimum.ToolTip = "";
            this.aSystemCheckPeakHeightMinimum.ValidationElement = null;
            this.aSystemCheckPeakHeightMinimum.ValidationSchema = null;
            this.aSystemCheckPeakHeightMinimum.ValidationXPath = null;
            this.aSystemCheckPeakHeightMinimum.Value = 0F;
            this.aSystemCheckPeakHeightMinimum.TextChanged += new System.EventHandler(this.InvalidateTypeOfSystemCheck_Handler);
            // 
            // aSystemCheckPeakHeightCheckBox
            // 
            this.aSystemCheckPeakHeightCheckBox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            resources.ApplyResources(this.aSystemCheckPeakHeightCheckBox, "aSystemCheckPeakHeightCheckBox");
            this.aSystemCheckPeakHeightCheckBox.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckPeakHeightCheckBox.ConsoleFontStyle = FontStyleType.Label;
            this.aSystemCheckPeakHeightCheckBox.Exclusive = false;
            this.aSystemCheckPeakHeightCheckBox.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSystemCheckPeakHeightCheckBox.HasError = false;
            this.aSystemCheckPeakHeightCheckBox.Name = "aSystemCheckPeakHeightCheckBox";
            this.aSystemCheckPeakHeightCheckBox.Offline = false;
            this.aSystemCheckPeakHeightCheckBox.ToolTip = "";
            this.aSystemCheckPeakHeightCheckBox.UseVisualStyleBackColor = false;
            this.aSystemCheckPeakHeightCheckBox.Click += new System.EventHandler(this.InvalidateTypeOfSystemCheck_Handler);
            // 
            // aSystemCheckPeakAreaMinimum
            // 
            this.aSystemCheckPeakAreaMinimum.BackColor = System.Drawing.Color.White;
            this.aSystemCheckPeakAreaMinimum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.aSystemCheckPeakAreaMinimum.ConsoleBackStyle = BackgroundStyleType.EditBox;
            this.aSystemCheckPeakAreaMinimum.ConsoleFontStyle = FontStyleType.Edit;
            this.aSystemCheckPeakAreaMinimum.DecimalPlaces = 0;
            this.aSystemCheckPeakAreaMinimum.Exclusive = false;
            resources.ApplyResources(this.aSystemCheckPeakAreaMinimum, "aSystemCheckPeakAreaMinimum");
            this.aSystemCheckPeakAreaMinimum.ForeColor = System.Drawing.Color.Navy;
            this.aSystemCheckPeakAreaMinimum.HasError = false;
            this.aSystemCheckPeakAreaMinimum.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
            this.aSystemCheckPeakAreaMinimum.InvariantText = "0";
            this.aSystemCheckPeakAreaMinimum.Maximum = 1E+08F;
            this.aSystemCheckPeakAreaMinimum.Minimum = 1F;
            this.aSystemCheckPeakAreaMinimum.Name = "aSystemCheckPeakAreaMinimum";
            this.aSystemCheckPeakAreaMinimum.OffIsZero = false;
            this.aSystemCheckPeakAreaMinimum.Offline = false;
            this.aSystemCheckPeakAreaMinimum.ToolTip = "";
            this.aSystemCheckPeakAreaMinimum.ValidationElement = null;
            this.aSystemCheckPeakAreaMinimum.ValidationSchema = null;
            this.aSystemCheckPeakAreaMinimum.ValidationXPath = null;
            this.aSystemCheckPeakAreaMinimum.Value = 0F;
            this.aSystemCheckPeakAreaMinimum.TextChanged += new System.EventHandler(this.InvalidateTypeOfSystemCheck_Handler);
            // 
            // aSystemCheckNoiseRangeLabel
            // 
            this.aSystemCheckNoiseRangeLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSystemCheckNoiseRangeLabel.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckNoiseRangeLabel.ConsoleFontStyle = FontStyleType.Label;
            this.aSystemCheckNoiseRangeLabel.DecimalPlaces = -1;
            this.aSystemCheckNoiseRangeLabel.Exclusive = false;
            resources.ApplyResources(this.aSystemCheckNoiseRangeLabel, "aSystemCheckNoiseRangeLabel");
            this.aSystemCheckNoiseRangeLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSystemCheckNoiseRangeLabel.Name = "aSystemCheckNoiseRangeLabel";
            this.aSystemCheckNoiseRangeLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.aSystemCheckNoiseRangeLabel.Offline = false;
            this.aSystemCheckNoiseRangeLabel.WordWrap = false;
            // 
            // aSystemCheckNoiseRangeToLabel
            // 
            this.aSystemCheckNoiseRangeToLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSystemCheckNoiseRangeToLabel.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckNoiseRangeToLabel.ConsoleFontStyle = FontStyleType.Label;
            this.aSystemCheckNoiseRangeToLabel.DecimalPlaces = -1;
            this.aSystemCheckNoiseRangeToLabel.Exclusive = false;
            resources.ApplyResources(this.aSystemCheckNoiseRangeToLabel, "aSystemCheckNoiseRangeToLabel");
            this.aSystemCheckNoiseRangeToLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSystemCheckNoiseRangeToLabel.Name = "aSystemCheckNoiseRangeToLabel";
            this.aSystemCheckNoiseRangeToLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.aSystemCheckNoiseRangeToLabel.Offline = false;
            this.aSystemCheckNoiseRangeToLabel.WordWrap = false;
            // 
            // aSystemCheckPeakWidthUnitsLabel
            // 
            this.aSystemCheckPeakWidthUnitsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSystemCheckPeakWidthUnitsLabel.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckPeakWidthUnitsLabel.ConsoleFontStyle = FontStyleType.Label;
            this.aSystemCheckPeakWidthUnitsLabel.DecimalPlaces = -1;
            this.aSystemCheckPeakWidthUnitsLabel.Exclusive = false;
            resources.ApplyResources(this.aSystemCheckPeakWidthUnitsLabel, "aSystemCheckPeakWidthUnitsLabel");
            this.aSystemCheckPeakWidthUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSystemCheckPeakWidthUnitsLabel.Name = "aSystemCheckPeakWidthUnitsLabel";
            this.aSystemCheckPeakWidthUnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.aSystemCheckPeakWidthUnitsLabel.Offline = false;
            this.aSystemCheckPeakWidthUnitsLabel.WordWrap = false;
            // 
            // aSystemCheckPeakAreaCheckBox
            // 
            this.aSystemCheckPeakAreaCheckBox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            resources.ApplyResources(this.aSystemCheckPeakAreaCheckBox, "aSystemCheckPeakAreaCheckBox");
            this.aSystemCheckPeakAreaCheckBox.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckPeakAreaCheckBox.ConsoleFontStyle = FontStyleType.Label;
            this.aSystemCheckPeakAreaCheckBox.Exclusive = false;
            this.aSystemCheckPeakAreaCheckBox.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSystemCheckPeakAreaCheckBox.HasError = false;
            this.aSystemCheckPeakAreaCheckBox.Name = "aSystemCheckPeakAreaCheckBox";
            this.aSystemCheckPeakAreaCheckBox.Offline = false;
            this.aSystemCheckPeakAreaCheckBox.ToolTip = "";
            this.aSystemCheckPeakAreaCheckBox.UseVisualStyleBackColor = false;
            this.aSystemCheckPeakAreaCheckBox.Click += new System.EventHandler(this.InvalidateTypeOfSystemCheck_Handler);
            // 
            // aSystemCheckRetentionTimeSetpoint
            // 
            this.aSystemCheckRetentionTimeSetpoint.BackColor = System.Drawing.Color.White;
            this.aSystemCheckRetentionTimeSetpoint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.aSystemCheckRetentionTimeSetpoint.ConsoleBackStyle = BackgroundStyleType.EditBox;
            this.aSystemCheckRetentionTimeSetpoint.ConsoleFontStyle = FontStyleType.Edit;
            this.aSystemCheckRetentionTimeSetpoint.DecimalPlaces = 3;
            this.aSystemCheckRetentionTimeSetpoint.Exclusive = false;
            resources.ApplyResources(this.aSystemCheckRetentionTimeSetpoint, "aSystemCheckRetentionTimeSetpoint");
            this.aSystemCheckRetentionTimeSetpoint.ForeColor = System.Drawing.Color.Navy;
            this.aSystemCheckRetentionTimeSetpoint.HasError = false;
            this.aSystemCheckRetentionTimeSetpoint.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
            this.aSystemCheckRetentionTimeSetpoint.InvariantText = "0.001";
            this.aSystemCheckRetentionTimeSetpoint.Maximum = 1000F;
            this.aSystemCheckRetentionTimeSetpoint.Minimum = 0.0009999F;
            this.aSystemCheckRetentionTimeSetpoint.Name = "aSystemCheckRetentionTimeSetpoint";
            this.aSystemCheckRetentionTimeSetpoint.OffIsZero = false;
            this.aSystemCheckRetentionTimeSetpoint.Offline = false;
            this.aSystemCheckRetentionTimeSetpoint.ToolTip = "";
            this.aSystemCheckRetentionTimeSetpoint.ValidationElement = null;
            this.aSystemCheckRetentionTimeSetpoint.ValidationSchema = null;
            this.aSystemCheckRetentionTimeSetpoint.ValidationXPath = null;
            this.aSystemCheckRetentionTimeSetpoint.Value = 0.001F;
            this.aSystemCheckRetentionTimeSetpoint.TextChanged += new System.EventHandler(this.InvalidateTypeOfSystemCheck_Handler);
            // 
            // aSystemCheckRetentionTimeCheckBox
            // 
            this.aSystemCheckRetentionTimeCheckBox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            resources.ApplyResources(this.aSystemCheckRetentionTimeCheckBox, "aSystemCheckRetentionTimeCheckBox");
            this.aSystemCheckRetentionTimeCheckBox.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckRetentionTimeCheckBox.ConsoleFontStyle = FontStyleType.Label;
            this.aSystemCheckRetentionTimeCheckBox.Exclusive = false;
            this.aSystemCheckRetentionTimeCheckBox.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSystemCheckRetentionTimeCheckBox.HasError = false;
            this.aSystemCheckRetentionTimeCheckBox.Name = "aSystemCheckRetentionTimeCheckBox";
            this.aSystemCheckRetentionTimeCheckBox.Offline = false;
            this.aSystemCheckRetentionTimeCheckBox.ToolTip = "";
            this.aSystemCheckRetentionTimeCheckBox.UseVisualStyleBackColor = false;
            this.aSystemCheckRetentionTimeCheckBox.Click += new System.EventHandler(this.InvalidateTypeOfSystemCheck_Handler);
            // 
            // aSystemCheckRetentionTimeUnitsLabel
            // 
            this.aSystemCheckRetentionTimeUnitsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSystemCheckRetentionTimeUnitsLabel.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckRetentionTimeUnitsLabel.ConsoleFontStyle = FontStyleType.Label;
            this.aSystemCheckRetentionTimeUnitsLabel.DecimalPlaces = -1;
            this.aSystemCheckRetentionTimeUnitsLabel.Exclusive = false;
            resources.ApplyResources(this.aSystemCheckRetentionTimeUnitsLabel, "aSystemCheckRetentionTimeUnitsLabel");
            this.aSystemCheckRetentionTimeUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSystemCheckRetentionTimeUnitsLabel.Name = "aSystemCheckRetentionTimeUnitsLabel";
            this.aSystemCheckRetentionTimeUnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.aSystemCheckRetentionTimeUnitsLabel.Offline = false;
            this.aSystemCheckRetentionTimeUnitsLabel.WordWrap = false;
            // 
            // aSystemCheckToleranceLabel
            // 
            this.aSystemCheckToleranceLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSystemCheckToleranceLabel.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckToleranceLabel.ConsoleFontStyle = FontStyleType.Label;
            this.aSystemCheckToleranceLabel.DecimalPlaces = -1;
            this.aSystemCheckToleranceLabel.Exclusive = false;
            resources.ApplyResources(this.aSystemCheckToleranceLabel, "aSystemCheckToleranceLabel");
            this.aSystemCheckToleranceLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSystemCheckToleranceLabel.Name = "aSystemCheckToleranceLabel";
            this.aSystemCheckToleranceLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.aSystemCheckToleranceLabel.Offline = false;
            this.aSystemCheckToleranceLabel.WordWrap = false;
            // 
            // aSystemCheckSetpointLabel
            // 
            this.aSystemCheckSetpointLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSystemCheckSetpointLabel.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckSetpointLabel.ConsoleFontStyle = FontStyleType.Label;
            this.aSystemCheckSetpointLabel.DecimalPlaces = -1;
            this.aSystemCheckSetpointLabel.Exclusive = false;
            resources.ApplyResources(this.aSystemCheckSetpointLabel, "aSystemCheckSetpointLabel");
            this.aSystemCheckSetpointLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSystemCheckSetpointLabel.Name = "aSystemCheckSetpointLabel";
            this.aSystemCheckSetpointLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.aSystemCheckSetpointLabel.Offline = false;
            this.aSystemCheckSetpointLabel.WordWrap = false;
            // 
            // aSystemCheckMethodGroupBox
            // 
            this.aSystemCheckMethodGroupBox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSystemCheckMethodGroupBox.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckMethodGroupBox.ConsoleFontStyle = FontStyleType.Label;
            this.aSystemCheckMethodGroupBox.Controls.Add(this.aSystemCheckChannelLabel);
            this.aSystemCheckMethodGroupBox.Controls.Add(this.aSystemCheckFunctionLabel);
            this.aSystemCheckMethodGroupBox.Controls.Add(this.aSystemCheckChannelDropdown);
            this.aSystemCheckMethodGroupBox.Controls.Add(this.aSystemCheckFunctionDropdown);
            this.aSystemCheckMethodGroupBox.Controls.Add(this.aSystemCheckMassUnitsLabel);
            this.aSystemCheckMethodGroupBox.Controls.Add(this.aSystemCheckMass);
            this.aSystemCheckMethodGroupBox.Controls.Add(this.aSystemCheckMassLabel);
            this.aSystemCheckMethodGroupBox.Controls.Add(this.aSystemCheckScanning);
            this.aSystemCheckMethodGroupBox.Controls.Add(this.aSystemCheckSIRMRM);
            this.aSystemCheckMethodGroupBox.Controls.Add(this.aSystemCheckMSLabel);
            this.aSystemCheckMethodGroupBox.Controls.Add(this.aSystemCheckLCLabel);
            this.aSystemCheckMethodGroupBox.Controls.Add(this.aSystemCheckTuneLabel);
            this.aSystemCheckMethodGroupBox.Controls.Add(this.aSystemCheckMSMethod);
            this.aSystemCheckMethodGroupBox.Controls.Add(this.aSystemCheckMSMethodBrowseButton);
            this.aSystemCheckMethodGroupBox.Controls.Add(this.aSystemCheckLCMethod);
            this.aSystemCheckMethodGroupBox.Controls.Add(this.aSystemCheckLCMethodBrowseButton);
            this.aSystemCheckMethodGroupBox.Controls.Add(this.aSystemCheckTuneMethod);
            this.aSystemCheckMethodGroupBox.Controls.Add(this.aSystemCheckTuneMethodBrowseButton);
            this.aSystemCheckMethodGroupBox.Exclusive = false;
            resources.ApplyResources(this.aSystemCheckMethodGroupBox, "aSystemCheckMethodGroupBox");
            this.aSystemCheckMethodGroupBox.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSystemCheckMethodGroupBox.Name = "aSystemCheckMethodGroupBox";
            this.aSystemCheckMethodGroupBox.Offline = false;
            this.aSystemCheckMethodGroupBox.TabStop = false;
            this.aSystemCheckMethodGroupBox.ToolTip = "";
            // 
            // aSystemCheckChannelLabel
            // 
            resources.ApplyResources(this.aSystemCheckChannelLabel, "aSystemCheckChannelLabel");
            this.aSystemCheckChannelLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSystemCheckChannelLabel.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckChannelLabel.ConsoleFontStyle = FontStyleType.Label;
            this.aSystemCheckChannelLabel.DecimalPlaces = -1;
            this.aSystemCheckChannelLabel.Exclusive = false;
            this.aSystemCheckChannelLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSystemCheckChannelLabel.Name = "aSystemCheckChannelLabel";
            this.aSystemCheckChannelLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.aSystemCheckChannelLabel.Offline = false;
            this.aSystemCheckChannelLabel.WordWrap = false;
            // 
            // aSystemCheckFunctionLabel
            // 
            resources.ApplyResources(this.aSystemCheckFunctionLabel, "aSystemCheckFunctionLabel");
            this.aSystemCheckFunctionLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSystemCheckFunctionLabel.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckFunctionLabel.ConsoleFontStyle = FontStyleType.Label;
            this.aSystemCheckFunctionLabel.DecimalPlaces = -1;
            this.aSystemCheckFunctionLabel.Exclusive = false;
            this.aSystemCheckFunctionLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSystemCheckFunctionLabel.Name = "aSystemCheckFunctionLabel";
            this.aSystemCheckFunctionLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.aSystemCheckFunctionLabel.Offline = false;
            this.aSystemCheckFunctionLabel.WordWrap = false;
            // 
            // aSystemCheckChannelDropdown
            // 
            this.aSystemCheckChannelDropdown.BackColor = System.Drawing.Color.White;
            this.aSystemCheckChannelDropdown.ConsoleBackStyle = BackgroundStyleType.EditBox;
            this.aSystemCheckChannelDropdown.ConsoleFontStyle = FontStyleType.Edit;
            this.aSystemCheckChannelDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aSystemCheckChannelDropdown.Exclusive = false;
            resources.ApplyResources(this.aSystemCheckChannelDropdown, "aSystemCheckChannelDropdown");
            this.aSystemCheckChannelDropdown.ForeColor = System.Drawing.Color.Navy;
            this.aSystemCheckChannelDropdown.FormattingEnabled = true;
            this.aSystemCheckChannelDropdown.HasError = false;
            this.aSystemCheckChannelDropdown.Name = "aSystemCheckChannelDropdown";
            this.aSystemCheckChannelDropdown.Offline = false;
            this.aSystemCheckChannelDropdown.ToolTip = "";
            this.aSystemCheckChannelDropdown.Validating += new System.ComponentModel.CancelEventHandler(this.aSystemCheckChannel_Validating);
            this.aSystemCheckChannelDropdown.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.aSystemCheckChannelDropdown_DrawItem);
            this.aSystemCheckChannelDropdown.SelectedIndexChanged += new System.EventHandler(this.aSystemCheckChannelChanged);
            // 
            // aSystemCheckFunctionDropdown
            // 
            this.aSystemCheckFunctionDropdown.BackColor = System.Drawing.Color.White;
            this.aSystemCheckFunctionDropdown.ConsoleBackStyle = BackgroundStyleType.EditBox;
            this.aSystemCheckFunctionDropdown.ConsoleFontStyle = FontStyleType.Edit;
            this.aSystemCheckFunctionDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aSystemCheckFunctionDropdown.Exclusive = false;
            resources.ApplyResources(this.aSystemCheckFunctionDropdown, "aSystemCheckFunctionDropdown");
            this.aSystemCheckFunctionDropdown.ForeColor = System.Drawing.Color.Navy;
            this.aSystemCheckFunctionDropdown.FormattingEnabled = true;
            this.aSystemCheckFunctionDropdown.HasError = false;
            this.aSystemCheckFunctionDropdown.Name = "aSystemCheckFunctionDropdown";
            this.aSystemCheckFunctionDropdown.Offline = false;
            this.aSystemCheckFunctionDropdown.ToolTip = "";
            this.aSystemCheckFunctionDropdown.Validating += new System.ComponentModel.CancelEventHandler(this.aSystemCheckFunction_Validating);
            this.aSystemCheckFunctionDropdown.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.aSystemCheckFunctionDropdown_DrawItem);
            this.aSystemCheckFunctionDropdown.SelectedIndexChanged += new System.EventHandler(this.aSystemCheckFunctionChanged);
            // 
            // aSystemCheckMassUnitsLabel
            // 
            this.aSystemCheckMassUnitsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSystemCheckMassUnitsLabel.ConsoleBackStyle = BackgroundStyleType.GroupBox;
            this.aSystemCheckMassUnitsLabel.ConsoleFontStyle = FontStyleType.Label;
            this.aSystemCheckMassUnitsLabel.DecimalPlaces = -1;
            this.aSystemCheckMassUnitsLabel.Exclusive = false;
        }

        #endregion
    }
}
