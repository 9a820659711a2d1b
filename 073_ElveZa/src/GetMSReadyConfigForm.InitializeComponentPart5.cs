namespace ElveZa
{
    public partial class GetMSReadyConfigForm : ConsoleForm
    {
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(GetMSReadyConfigForm));
            // 
            // masslynxSysCheckPeakWidthTolerance
            // 
            this.masslynxSysCheckPeakWidthTolerance.OffIsZero = false;
            this.masslynxSysCheckPeakWidthTolerance.Offline = false;
            this.masslynxSysCheckPeakWidthTolerance.ToolTip = "";
            this.masslynxSysCheckPeakWidthTolerance.ValidationElement = null;
            this.masslynxSysCheckPeakWidthTolerance.ValidationSchema = null;
            this.masslynxSysCheckPeakWidthTolerance.ValidationXPath = null;
            this.masslynxSysCheckPeakWidthTolerance.Value = 0.001F;
            this.masslynxSysCheckPeakWidthTolerance.Validating += new System.ComponentModel.CancelEventHandler(this.double_Validating);
            // 
            // masslynxSysCheckPeakWidthSetpoint
            // 
            this.masslynxSysCheckPeakWidthSetpoint.BackColor = System.Drawing.Color.White;
            this.masslynxSysCheckPeakWidthSetpoint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.masslynxSysCheckPeakWidthSetpoint.ConsoleBackStyle = BackgroundStyleType.TenPercent;
            this.masslynxSysCheckPeakWidthSetpoint.ConsoleFontStyle = FontStyleType.Blue;
            this.masslynxSysCheckPeakWidthSetpoint.DecimalPlaces = 3;
            this.masslynxSysCheckPeakWidthSetpoint.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckPeakWidthSetpoint, "masslynxSysCheckPeakWidthSetpoint");
            this.masslynxSysCheckPeakWidthSetpoint.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckPeakWidthSetpoint.HasError = false;
            this.masslynxSysCheckPeakWidthSetpoint.InitializationType = ConsoleTextBox.InitializationTypeEnum.Numeric;
            this.masslynxSysCheckPeakWidthSetpoint.InvariantText = "0.001";
            this.masslynxSysCheckPeakWidthSetpoint.Maximum = 1000F;
            this.masslynxSysCheckPeakWidthSetpoint.Minimum = 0.0009999F;
            this.masslynxSysCheckPeakWidthSetpoint.Name = "masslynxSysCheckPeakWidthSetpoint";
            this.masslynxSysCheckPeakWidthSetpoint.OffIsZero = false;
            this.masslynxSysCheckPeakWidthSetpoint.Offline = false;
            this.masslynxSysCheckPeakWidthSetpoint.ToolTip = "";
            this.masslynxSysCheckPeakWidthSetpoint.ValidationElement = null;
            this.masslynxSysCheckPeakWidthSetpoint.ValidationSchema = null;
            this.masslynxSysCheckPeakWidthSetpoint.ValidationXPath = null;
            this.masslynxSysCheckPeakWidthSetpoint.Value = 0.001F;
            this.masslynxSysCheckPeakWidthSetpoint.Validating += new System.ComponentModel.CancelEventHandler(this.double_Validating);
            // 
            // masslynxSysCheckPeakHeightUnitsLabel
            // 
            this.masslynxSysCheckPeakHeightUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.masslynxSysCheckPeakHeightUnitsLabel.ConsoleBackStyle = BackgroundStyleType.Ten;
            this.masslynxSysCheckPeakHeightUnitsLabel.ConsoleFontStyle = FontStyleType.Label;
            this.masslynxSysCheckPeakHeightUnitsLabel.DecimalPlaces = -1;
            this.masslynxSysCheckPeakHeightUnitsLabel.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckPeakHeightUnitsLabel, "masslynxSysCheckPeakHeightUnitsLabel");
            this.masslynxSysCheckPeakHeightUnitsLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckPeakHeightUnitsLabel.Name = "masslynxSysCheckPeakHeightUnitsLabel";
            this.masslynxSysCheckPeakHeightUnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.FormatNone;
            this.masslynxSysCheckPeakHeightUnitsLabel.Offline = false;
            this.masslynxSysCheckPeakHeightUnitsLabel.WordWrap = false;
            // 
            // masslynxSysCheckPeakHeight
            // 
            this.masslynxSysCheckPeakHeight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            componentResourceManager.ApplyResources(this.masslynxSysCheckPeakHeight, "masslynxSysCheckPeakHeight");
            this.masslynxSysCheckPeakHeight.ConsoleBackStyle = BackgroundStyleType.Ten;
            this.masslynxSysCheckPeakHeight.ConsoleFontStyle = FontStyleType.Label;
            this.masslynxSysCheckPeakHeight.Exclusive = false;
            this.masslynxSysCheckPeakHeight.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckPeakHeight.HasError = false;
            this.masslynxSysCheckPeakHeight.Name = "masslynxSysCheckPeakHeight";
            this.masslynxSysCheckPeakHeight.Offline = false;
            this.masslynxSysCheckPeakHeight.ToolTip = "";
            this.masslynxSysCheckPeakHeight.UseVisualStyleBackColor = false;
            // 
            // masslynxSysCheckPeakHeightTolerance
            // 
            this.masslynxSysCheckPeakHeightTolerance.BackColor = System.Drawing.Color.White;
            this.masslynxSysCheckPeakHeightTolerance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.masslynxSysCheckPeakHeightTolerance.ConsoleBackStyle = BackgroundStyleType.TenPercent;
            this.masslynxSysCheckPeakHeightTolerance.ConsoleFontStyle = FontStyleType.Blue;
            this.masslynxSysCheckPeakHeightTolerance.DecimalPlaces = 3;
            this.masslynxSysCheckPeakHeightTolerance.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckPeakHeightTolerance, "masslynxSysCheckPeakHeightTolerance");
            this.masslynxSysCheckPeakHeightTolerance.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckPeakHeightTolerance.HasError = false;
            this.masslynxSysCheckPeakHeightTolerance.InitializationType = ConsoleTextBox.InitializationTypeEnum.Numeric;
            this.masslynxSysCheckPeakHeightTolerance.InvariantText = "0.001";
            this.masslynxSysCheckPeakHeightTolerance.Maximum = 100F;
            this.masslynxSysCheckPeakHeightTolerance.Minimum = 0.000999F;
            this.masslynxSysCheckPeakHeightTolerance.Name = "masslynxSysCheckPeakHeightTolerance";
            this.masslynxSysCheckPeakHeightTolerance.OffIsZero = false;
            this.masslynxSysCheckPeakHeightTolerance.Offline = false;
            this.masslynxSysCheckPeakHeightTolerance.ToolTip = "";
            this.masslynxSysCheckPeakHeightTolerance.ValidationElement = null;
            this.masslynxSysCheckPeakHeightTolerance.ValidationSchema = null;
            this.masslynxSysCheckPeakHeightTolerance.ValidationXPath = null;
            this.masslynxSysCheckPeakHeightTolerance.Value = 0.001F;
            this.masslynxSysCheckPeakHeightTolerance.Validating += new System.ComponentModel.CancelEventHandler(this.double_Validating);
            // 
            // masslynxSysCheckPeakHeightSetpoint
            // 
            this.masslynxSysCheckPeakHeightSetpoint.BackColor = System.Drawing.Color.White;
            this.masslynxSysCheckPeakHeightSetpoint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.masslynxSysCheckPeakHeightSetpoint.ConsoleBackStyle = BackgroundStyleType.TenPercent;
            this.masslynxSysCheckPeakHeightSetpoint.ConsoleFontStyle = FontStyleType.Blue;
            this.masslynxSysCheckPeakHeightSetpoint.DecimalPlaces = 2;
            this.masslynxSysCheckPeakHeightSetpoint.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckPeakHeightSetpoint, "masslynxSysCheckPeakHeightSetpoint");
            this.masslynxSysCheckPeakHeightSetpoint.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckPeakHeightSetpoint.HasError = false;
            this.masslynxSysCheckPeakHeightSetpoint.InitializationType = ConsoleTextBox.InitializationTypeEnum.Numeric;
            this.masslynxSysCheckPeakHeightSetpoint.InvariantText = "0.00";
            this.masslynxSysCheckPeakHeightSetpoint.Maximum = 100F;
            this.masslynxSysCheckPeakHeightSetpoint.Minimum = 0F;
            this.masslynxSysCheckPeakHeightSetpoint.Name = "masslynxSysCheckPeakHeightSetpoint";
            this.masslynxSysCheckPeakHeightSetpoint.OffIsZero = false;
            this.masslynxSysCheckPeakHeightSetpoint.Offline = false;
            this.masslynxSysCheckPeakHeightSetpoint.ToolTip = "";
            this.masslynxSysCheckPeakHeightSetpoint.ValidationElement = null;
            this.masslynxSysCheckPeakHeightSetpoint.ValidationSchema = null;
            this.masslynxSysCheckPeakHeightSetpoint.ValidationXPath = null;
            this.masslynxSysCheckPeakHeightSetpoint.Value = 0F;
            this.masslynxSysCheckPeakHeightSetpoint.Validating += new System.ComponentModel.CancelEventHandler(this.double_Validating);
            // 
            // masslynxSysCheckPeakAreaUnitsLabel
            // 
            this.masslynxSysCheckPeakAreaUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.masslynxSysCheckPeakAreaUnitsLabel.ConsoleBackStyle = BackgroundStyleType.Ten;
            this.masslynxSysCheckPeakAreaUnitsLabel.ConsoleFontStyle = FontStyleType.Label;
            this.masslynxSysCheckPeakAreaUnitsLabel.DecimalPlaces = -1;
            this.masslynxSysCheckPeakAreaUnitsLabel.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckPeakAreaUnitsLabel, "masslynxSysCheckPeakAreaUnitsLabel");
            this.masslynxSysCheckPeakAreaUnitsLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckPeakAreaUnitsLabel.Name = "masslynxSysCheckPeakAreaUnitsLabel";
            this.masslynxSysCheckPeakAreaUnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.FormatNone;
            this.masslynxSysCheckPeakAreaUnitsLabel.Offline = false;
            this.masslynxSysCheckPeakAreaUnitsLabel.WordWrap = false;
            // 
            // masslynxSysCheckPeakArea
            // 
            this.masslynxSysCheckPeakArea.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            componentResourceManager.ApplyResources(this.masslynxSysCheckPeakArea, "masslynxSysCheckPeakArea");
            this.masslynxSysCheckPeakArea.ConsoleBackStyle = BackgroundStyleType.Ten;
            this.masslynxSysCheckPeakArea.ConsoleFontStyle = FontStyleType.Label;
            this.masslynxSysCheckPeakArea.Exclusive = false;
            this.masslynxSysCheckPeakArea.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckPeakArea.HasError = false;
            this.masslynxSysCheckPeakArea.Name = "masslynxSysCheckPeakArea";
            this.masslynxSysCheckPeakArea.Offline = false;
            this.masslynxSysCheckPeakArea.ToolTip = "";
            this.masslynxSysCheckPeakArea.UseVisualStyleBackColor = false;
            // 
            // masslynxSysCheckRetentionTime
            // 
            this.masslynxSysCheckRetentionTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            componentResourceManager.ApplyResources(this.masslynxSysCheckRetentionTime, "masslynxSysCheckRetentionTime");
            this.masslynxSysCheckRetentionTime.ConsoleBackStyle = BackgroundStyleType.Ten;
            this.masslynxSysCheckRetentionTime.ConsoleFontStyle = FontStyleType.Label;
            this.masslynxSysCheckRetentionTime.Exclusive = false;
            this.masslynxSysCheckRetentionTime.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckRetentionTime.HasError = false;
            this.masslynxSysCheckRetentionTime.Name = "masslynxSysCheckRetentionTime";
            this.masslynxSysCheckRetentionTime.Offline = false;
            this.masslynxSysCheckRetentionTime.ToolTip = "";
            this.masslynxSysCheckRetentionTime.UseVisualStyleBackColor = false;
            // 
            // masslynxSysCheckPeakAreaTolerance
            // 
            this.masslynxSysCheckPeakAreaTolerance.BackColor = System.Drawing.Color.White;
            this.masslynxSysCheckPeakAreaTolerance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.masslynxSysCheckPeakAreaTolerance.ConsoleBackStyle = BackgroundStyleType.TenPercent;
            this.masslynxSysCheckPeakAreaTolerance.ConsoleFontStyle = FontStyleType.Blue;
            this.masslynxSysCheckPeakAreaTolerance.DecimalPlaces = 3;
            this.masslynxSysCheckPeakAreaTolerance.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckPeakAreaTolerance, "masslynxSysCheckPeakAreaTolerance");
            this.masslynxSysCheckPeakAreaTolerance.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckPeakAreaTolerance.HasError = false;
            this.masslynxSysCheckPeakAreaTolerance.InitializationType = ConsoleTextBox.InitializationTypeEnum.Numeric;
            this.masslynxSysCheckPeakAreaTolerance.InvariantText = "0.001";
            this.masslynxSysCheckPeakAreaTolerance.Maximum = 100F;
            this.masslynxSysCheckPeakAreaTolerance.Minimum = 0.000999F;
            this.masslynxSysCheckPeakAreaTolerance.Name = "masslynxSysCheckPeakAreaTolerance";
            this.masslynxSysCheckPeakAreaTolerance.OffIsZero = false;
            this.masslynxSysCheckPeakAreaTolerance.Offline = false;
            this.masslynxSysCheckPeakAreaTolerance.ToolTip = "";
            this.masslynxSysCheckPeakAreaTolerance.ValidationElement = null;
            this.masslynxSysCheckPeakAreaTolerance.ValidationSchema = null;
            this.masslynxSysCheckPeakAreaTolerance.ValidationXPath = null;
            this.masslynxSysCheckPeakAreaTolerance.Value = 0.001F;
            this.masslynxSysCheckPeakAreaTolerance.Validating += new System.ComponentModel.CancelEventHandler(this.double_Validating);
            // 
            // masslynxSysCheckRetentionTimeTolerance
            // 
            this.masslynxSysCheckRetentionTimeTolerance.BackColor = System.Drawing.Color.White;
            this.masslynxSysCheckRetentionTimeTolerance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.masslynxSysCheckRetentionTimeTolerance.ConsoleBackStyle = BackgroundStyleType.TenPercent;
            this.masslynxSysCheckRetentionTimeTolerance.ConsoleFontStyle = FontStyleType.Blue;
            this.masslynxSysCheckRetentionTimeTolerance.DecimalPlaces = 3;
            this.masslynxSysCheckRetentionTimeTolerance.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckRetentionTimeTolerance, "masslynxSysCheckRetentionTimeTolerance");
            this.masslynxSysCheckRetentionTimeTolerance.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckRetentionTimeTolerance.HasError = false;
            this.masslynxSysCheckRetentionTimeTolerance.InitializationType = ConsoleTextBox.InitializationTypeEnum.Numeric;
            this.masslynxSysCheckRetentionTimeTolerance.InvariantText = "0.001";
            this.masslynxSysCheckRetentionTimeTolerance.Maximum = 1440F;
            this.masslynxSysCheckRetentionTimeTolerance.Minimum = 0.0009999F;
            this.masslynxSysCheckRetentionTimeTolerance.Name = "masslynxSysCheckRetentionTimeTolerance";
            this.masslynxSysCheckRetentionTimeTolerance.OffIsZero = false;
            this.masslynxSysCheckRetentionTimeTolerance.Offline = false;
            this.masslynxSysCheckRetentionTimeTolerance.ToolTip = "";
            this.masslynxSysCheckRetentionTimeTolerance.ValidationElement = null;
            this.masslynxSysCheckRetentionTimeTolerance.ValidationSchema = null;
            this.masslynxSysCheckRetentionTimeTolerance.ValidationXPath = null;
            this.masslynxSysCheckRetentionTimeTolerance.Value = 0.001F;
            this.masslynxSysCheckRetentionTimeTolerance.Validating += new System.ComponentModel.CancelEventHandler(this.double_Validating);
            // 
            // masslynxSysCheckPeakAreaSetpoint
            // 
            this.masslynxSysCheckPeakAreaSetpoint.BackColor = System.Drawing.Color.White;
            this.masslynxSysCheckPeakAreaSetpoint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.masslynxSysCheckPeakAreaSetpoint.ConsoleBackStyle = BackgroundStyleType.TenPercent;
            this.masslynxSysCheckPeakAreaSetpoint.ConsoleFontStyle = FontStyleType.Blue;
            this.masslynxSysCheckPeakAreaSetpoint.DecimalPlaces = 2;
            this.masslynxSysCheckPeakAreaSetpoint.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckPeakAreaSetpoint, "masslynxSysCheckPeakAreaSetpoint");
            this.masslynxSysCheckPeakAreaSetpoint.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckPeakAreaSetpoint.HasError = false;
            this.masslynxSysCheckPeakAreaSetpoint.InitializationType = ConsoleTextBox.InitializationTypeEnum.Numeric;
            this.masslynxSysCheckPeakAreaSetpoint.InvariantText = "0.00";
            this.masslynxSysCheckPeakAreaSetpoint.Maximum = 100F;
            this.masslynxSysCheckPeakAreaSetpoint.Minimum = 0F;
            this.masslynxSysCheckPeakAreaSetpoint.Name = "masslynxSysCheckPeakAreaSetpoint";
            this.masslynxSysCheckPeakAreaSetpoint.OffIsZero = false;
            this.masslynxSysCheckPeakAreaSetpoint.Offline = false;
            this.masslynxSysCheckPeakAreaSetpoint.ToolTip = "";
            this.masslynxSysCheckPeakAreaSetpoint.ValidationElement = null;
            this.masslynxSysCheckPeakAreaSetpoint.ValidationSchema = null;
            this.masslynxSysCheckPeakAreaSetpoint.ValidationXPath = null;
            this.masslynxSysCheckPeakAreaSetpoint.Value = 0F;
            this.masslynxSysCheckPeakAreaSetpoint.Validating += new System.ComponentModel.CancelEventHandler(this.double_Validating);
            // 
            // masslynxSysCheckRetentionTimeSetpoint
            // 
            this.masslynxSysCheckRetentionTimeSetpoint.BackColor = System.Drawing.Color.White;
            this.masslynxSysCheckRetentionTimeSetpoint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.masslynxSysCheckRetentionTimeSetpoint.ConsoleBackStyle = BackgroundStyleType.TenPercent;
            this.masslynxSysCheckRetentionTimeSetpoint.ConsoleFontStyle = FontStyleType.Blue;
            this.masslynxSysCheckRetentionTimeSetpoint.DecimalPlaces = 3;
            this.masslynxSysCheckRetentionTimeSetpoint.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckRetentionTimeSetpoint, "masslynxSysCheckRetentionTimeSetpoint");
            this.masslynxSysCheckRetentionTimeSetpoint.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckRetentionTimeSetpoint.HasError = false;
            this.masslynxSysCheckRetentionTimeSetpoint.InitializationType = ConsoleTextBox.InitializationTypeEnum.Numeric;
            this.masslynxSysCheckRetentionTimeSetpoint.InvariantText = "0.001";
            this.masslynxSysCheckRetentionTimeSetpoint.Maximum = 1440F;
            this.masslynxSysCheckRetentionTimeSetpoint.Minimum = 0.0009999F;
            this.masslynxSysCheckRetentionTimeSetpoint.Name = "masslynxSysCheckRetentionTimeSetpoint";
            this.masslynxSysCheckRetentionTimeSetpoint.OffIsZero = false;
            this.masslynxSysCheckRetentionTimeSetpoint.Offline = false;
            this.masslynxSysCheckRetentionTimeSetpoint.ToolTip = "";
            this.masslynxSysCheckRetentionTimeSetpoint.ValidationElement = null;
            this.masslynxSysCheckRetentionTimeSetpoint.ValidationSchema = null;
            this.masslynxSysCheckRetentionTimeSetpoint.ValidationXPath = null;
            this.masslynxSysCheckRetentionTimeSetpoint.Value = 0.001F;
            this.masslynxSysCheckRetentionTimeSetpoint.Validating += new System.ComponentModel.CancelEventHandler(this.double_Validating);
            // 
            // masslynxSysCheckRetentionTimeUnitsLabel
            // 
            this.masslynxSysCheckRetentionTimeUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.masslynxSysCheckRetentionTimeUnitsLabel.ConsoleBackStyle = BackgroundStyleType.Ten;
            this.masslynxSysCheckRetentionTimeUnitsLabel.ConsoleFontStyle = FontStyleType.Label;
            this.masslynxSysCheckRetentionTimeUnitsLabel.DecimalPlaces = -1;
            this.masslynxSysCheckRetentionTimeUnitsLabel.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckRetentionTimeUnitsLabel, "masslynxSysCheckRetentionTimeUnitsLabel");
            this.masslynxSysCheckRetentionTimeUnitsLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckRetentionTimeUnitsLabel.Name = "masslynxSysCheckRetentionTimeUnitsLabel";
            this.masslynxSysCheckRetentionTimeUnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.FormatNone;
            this.masslynxSysCheckRetentionTimeUnitsLabel.Offline = false;
            this.masslynxSysCheckRetentionTimeUnitsLabel.WordWrap = false;
            // 
            // masslynxSysCheckMethodGroup
            // 
            this.masslynxSysCheckMethodGroup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.masslynxSysCheckMethodGroup.ConsoleBackStyle = BackgroundStyleType.Ten;
            this.masslynxSysCheckMethodGroup.ConsoleFontStyle = FontStyleType.Label;
            this.masslynxSysCheckMethodGroup.Controls.Add(this.masslynxSysCheckMassUnitsLabel);
            this.masslynxSysCheckMethodGroup.Controls.Add(this.masslynxSysCheckMethodGroupCaption);
            this.masslynxSysCheckMethodGroup.Controls.Add(this.masslynxSysCheckMass);
            this.masslynxSysCheckMethodGroup.Controls.Add(this.masslynxSysCheckMassLabel);
            this.masslynxSysCheckMethodGroup.Controls.Add(this.masslynxSysCheckMSMethodBrowseButton);
            this.masslynxSysCheckMethodGroup.Controls.Add(this.masslynxSysCheckLCMethodBrowseButton);
            this.masslynxSysCheckMethodGroup.Controls.Add(this.masslynxSysCheckMSMethod);
            this.masslynxSysCheckMethodGroup.Controls.Add(this.masslynxSysCheckMSLabel);
            this.masslynxSysCheckMethodGroup.Controls.Add(this.masslynxSysCheckLCMethod);
            this.masslynxSysCheckMethodGroup.Controls.Add(this.masslynxSysCheckLCLabel);
            this.masslynxSysCheckMethodGroup.Controls.Add(this.masslynxSysCheckTuneMethod);
            this.masslynxSysCheckMethodGroup.Controls.Add(this.masslynxSysCheckTuneLabel);
            this.masslynxSysCheckMethodGroup.Controls.Add(this.masslynxSysCheckTuneMethodBrowseButton);
            this.masslynxSysCheckMethodGroup.Controls.Add(this.masslynxSysCheckMethodTypePanel);
            this.masslynxSysCheckMethodGroup.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckMethodGroup, "masslynxSysCheckMethodGroup");
            this.masslynxSysCheckMethodGroup.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckMethodGroup.Name = "masslynxSysCheckMethodGroup";
            this.masslynxSysCheckMethodGroup.Offline = false;
            this.masslynxSysCheckMethodGroup.RoundedCorners = true;
            // 
            // masslynxSysCheckMassUnitsLabel
            // 
            this.masslynxSysCheckMassUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.masslynxSysCheckMassUnitsLabel.ConsoleBackStyle = BackgroundStyleType.Ten;
            this.masslynxSysCheckMassUnitsLabel.ConsoleFontStyle = FontStyleType.Label;
            this.masslynxSysCheckMassUnitsLabel.DecimalPlaces = -1;
            this.masslynxSysCheckMassUnitsLabel.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckMassUnitsLabel, "masslynxSysCheckMassUnitsLabel");
            this.masslynxSysCheckMassUnitsLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckMassUnitsLabel.Name = "masslynxSysCheckMassUnitsLabel";
            this.masslynxSysCheckMassUnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.FormatNone;
            this.masslynxSysCheckMassUnitsLabel.Offline = false;
            this.masslynxSysCheckMassUnitsLabel.WordWrap = false;
            // 
            // masslynxSysCheckMethodGroupCaption
            // 
            this.masslynxSysCheckMethodGroupCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.masslynxSysCheckMethodGroupCaption.ConsoleBackStyle = BackgroundStyleType.Ten;
            this.masslynxSysCheckMethodGroupCaption.ConsoleFontStyle = FontStyleType.Label;
            this.masslynxSysCheckMethodGroupCaption.DecimalPlaces = -1;
            this.masslynxSysCheckMethodGroupCaption.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckMethodGroupCaption, "masslynxSysCheckMethodGroupCaption");
            this.masslynxSysCheckMethodGroupCaption.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckMethodGroupCaption.Name = "masslynxSysCheckMethodGroupCaption";
            this.masslynxSysCheckMethodGroupCaption.NumericFormat = ConsoleLabel.NumericFormatEnum.FormatNone;
            this.masslynxSysCheckMethodGroupCaption.Offline = false;
            this.masslynxSysCheckMethodGroupCaption.WordWrap = false;
            // 
            // masslynxSysCheckMass
            // 
            this.masslynxSysCheckMass.BackColor = System.Drawing.Color.White;
            this.masslynxSysCheckMass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.masslynxSysCheckMass.ConsoleBackStyle = BackgroundStyleType.TenPercent;
            this.masslynxSysCheckMass.ConsoleFontStyle = FontStyleType.Blue;
            this.masslynxSysCheckMass.DecimalPlaces = 2;
            this.masslynxSysCheckMass.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckMass, "masslynxSysCheckMass");
            this.masslynxSysCheckMass.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckMass.HasError = false;
            this.masslynxSysCheckMass.InitializationType = ConsoleTextBox.InitializationTypeEnum.Numeric;
            this.masslynxSysCheckMass.InvariantText = "100.00";
            this.masslynxSysCheckMass.Maximum = 2040F;
            this.masslynxSysCheckMass.Minimum = 2F;
            this.masslynxSysCheckMass.Name = "masslynxSysCheckMass";
            this.masslynxSysCheckMass.OffIsZero = false;
            this.masslynxSysCheckMass.Offline = false;
            this.masslynxSysCheckMass.ToolTip = "";
            this.masslynxSysCheckMass.ValidationElement = null;
            this.masslynxSysCheckMass.ValidationSchema = null;
            this.masslynxSysCheckMass.ValidationXPath = null;
            this.masslynxSysCheckMass.Value = 100F;
            this.masslynxSysCheckMass.Validating += new System.ComponentModel.CancelEventHandler(this.double_Validating);
            // 
            // masslynxSysCheckMassLabel
            // 
            this.masslynxSysCheckMassLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.masslynxSysCheckMassLabel.ConsoleBackStyle = BackgroundStyleType.Ten;
            this.masslynxSysCheckMassLabel.ConsoleFontStyle = FontStyleType.Label;
            this.masslynxSysCheckMassLabel.DecimalPlaces = -1;
            this.masslynxSysCheckMassLabel.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckMassLabel, "masslynxSysCheckMassLabel");
            this.masslynxSysCheckMassLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckMassLabel.Name = "masslynxSysCheckMassLabel";
            this.masslynxSysCheckMassLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.FormatNone;
            this.masslynxSysCheckMassLabel.Offline = false;
            this.masslynxSysCheckMassLabel.WordWrap = false;
            // 
            // masslynxSysCheckMSMethodBrowseButton
            // 
            this.masslynxSysCheckMSMethodBrowseButton.BackColor = System.Drawing.Color.GreenYellow;
            this.masslynxSysCheckMSMethodBrowseButton.ConsoleBackStyle = BackgroundStyleType.Zero;
            this.masslynxSysCheckMSMethodBrowseButton.ConsoleFontStyle = FontStyleType.Action;
            this.masslynxSysCheckMSMethodBrowseButton.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckMSMethodBrowseButton, "masslynxSysCheckMSMethodBrowseButton");
            this.masslynxSysCheckMSMethodBrowseButton.ForeColor = System.Drawing.Color.Black;
            this.masslynxSysCheckMSMethodBrowseButton.HasError = false;
            this.masslynxSysCheckMSMethodBrowseButton.Name = "masslynxSysCheckMSMethodBrowseButton";
            this.masslynxSysCheckMSMethodBrowseButton.Offline = false;
            this.masslynxSysCheckMSMethodBrowseButton.Tag = "cal";
            this.masslynxSysCheckMSMethodBrowseButton.ToolTip = "";
            this.masslynxSysCheckMSMethodBrowseButton.UseVisualStyleBackColor = false;
            this.masslynxSysCheckMSMethodBrowseButton.Click += new System.EventHandler(this.massLynxSysCheckMSMethodBrowseButton_Click);
            // 
            // masslynxSysCheckLCMethodBrowseButton
            // 
            this.masslynxSysCheckLCMethodBrowseButton.BackColor = System.Drawing.Color.GreenYellow;
            this.masslynxSysCheckLCMethodBrowseButton.ConsoleBackStyle = BackgroundStyleType.Zero;
            this.masslynxSysCheckLCMethodBrowseButton.ConsoleFontStyle = FontStyleType.Action;
            this.masslynxSysCheckLCMethodBrowseButton.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckLCMethodBrowseButton, "masslynxSysCheckLCMethodBrowseButton");
            this.masslynxSysCheckLCMethodBrowseButton.ForeColor = System.Drawing.Color.Black;
            this.masslynxSysCheckLCMethodBrowseButton.HasError = false;
            this.masslynxSysCheckLCMethodBrowseButton.Name = "masslynxSysCheckLCMethodBrowseButton";
            this.masslynxSysCheckLCMethodBrowseButton.Offline = false;
            this.masslynxSysCheckLCMethodBrowseButton.Tag = "cal";
            this.masslynxSysCheckLCMethodBrowseButton.ToolTip = "";
            this.masslynxSysCheckLCMethodBrowseButton.UseVisualStyleBackColor = false;
            this.masslynxSysCheckLCMethodBrowseButton.Click += new System.EventHandler(this.massLynxSysCheckLCMethodBrowseButton_Click);
            // 
            // masslynxSysCheckMSMethod
            // 
            this.masslynxSysCheckMSMethod.BackColor = System.Drawing.Color.White;
            this.masslynxSysCheckMSMethod.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.masslynxSysCheckMSMethod.ConsoleBackStyle = BackgroundStyleType.TenPercent;
            this.masslynxSysCheckMSMethod.ConsoleFontStyle = FontStyleType.Blue;
            this.masslynxSysCheckMSMethod.DecimalPlaces = 2;
            this.masslynxSysCheckMSMethod.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckMSMethod, "masslynxSysCheckMSMethod");
            this.masslynxSysCheckMSMethod.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckMSMethod.HasError = false;
            this.masslynxSysCheckMSMethod.InitializationType = ConsoleTextBox.InitializationTypeEnum.Numeric;
            this.masslynxSysCheckMSMethod.InvariantText = "";
            this.masslynxSysCheckMSMethod.IsSimpleText = true;
            this.masslynxSysCheckMSMethod.Name = "masslynxSysCheckMSMethod";
            this.masslynxSysCheckMSMethod.OffIsZero = false;
            this.masslynxSysCheckMSMethod.Offline = false;
            this.masslynxSysCheckMSMethod.ToolTip = "";
            this.masslynxSysCheckMSMethod.ValidationElement = null;
            this.masslynxSysCheckMSMethod.ValidationSchema = null;
            this.masslynxSysCheckMSMethod.ValidationXPath = null;
            this.masslynxSysCheckMSMethod.Value = 0F;
            this.masslynxSysCheckMSMethod.Validating += new System.ComponentModel.CancelEventHandler(this.experimentFile_Validating);
            // 
            // masslynxSysCheckMSLabel
            // 
            this.masslynxSysCheckMSLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.masslynxSysCheckMSLabel.ConsoleBackStyle = BackgroundStyleType.Ten;
            this.masslynxSysCheckMSLabel.ConsoleFontStyle = FontStyleType.Label;
            this.masslynxSysCheckMSLabel.DecimalPlaces = -1;
            this.masslynxSysCheckMSLabel.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckMSLabel, "masslynxSysCheckMSLabel");
            this.masslynxSysCheckMSLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckMSLabel.Name = "masslynxSysCheckMSLabel";
            this.masslynxSysCheckMSLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.FormatNone;
            this.masslynxSysCheckMSLabel.Offline = false;
            this.masslynxSysCheckMSLabel.WordWrap = false;
            // 
            // masslynxSysCheckLCMethod
            // 
            this.masslynxSysCheckLCMethod.BackColor = System.Drawing.Color.White;
            this.masslynxSysCheckLCMethod.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.masslynxSysCheckLCMethod.ConsoleBackStyle = BackgroundStyleType.TenPercent;
            this.masslynxSysCheckLCMethod.ConsoleFontStyle = FontStyleType.Blue;
            this.masslynxSysCheckLCMethod.DecimalPlaces = 2;
            this.masslynxSysCheckLCMethod.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckLCMethod, "masslynxSysCheckLCMethod");
            this.masslynxSysCheckLCMethod.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckLCMethod.HasError = false;
            this.masslynxSysCheckLCMethod.InitializationType = ConsoleTextBox.InitializationTypeEnum.Numeric;
            this.masslynxSysCheckLCMethod.InvariantText = "";
            this.masslynxSysCheckLCMethod.IsSimpleText = true;
            this.masslynxSysCheckLCMethod.Name = "masslynxSysCheckLCMethod";
            this.masslynxSysCheckLCMethod.OffIsZero = false;
            this.masslynxSysCheckLCMethod.Offline = false;
            this.masslynxSysCheckLCMethod.ToolTip = "";
            this.masslynxSysCheckLCMethod.ValidationElement = null;
            this.masslynxSysCheckLCMethod.ValidationSchema = null;
            this.masslynxSysCheckLCMethod.ValidationXPath = null;
            this.masslynxSysCheckLCMethod.Value = 0F;
            this.masslynxSysCheckLCMethod.Validating += new System.ComponentModel.CancelEventHandler(this.lcFile_Validating);
            // 
            // masslynxSysCheckLCLabel
            // 
            this.masslynxSysCheckLCLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.masslynxSysCheckLCLabel.ConsoleBackStyle = BackgroundStyleType.Ten;
            this.masslynxSysCheckLCLabel.ConsoleFontStyle = FontStyleType.Label;
            this.masslynxSysCheckLCLabel.DecimalPlaces = -1;
            this.masslynxSysCheckLCLabel.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckLCLabel, "masslynxSysCheckLCLabel");
            this.masslynxSysCheckLCLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckLCLabel.Name = "masslynxSysCheckLCLabel";
            this.masslynxSysCheckLCLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.FormatNone;
            this.masslynxSysCheckLCLabel.Offline = false;
            this.masslynxSysCheckLCLabel.WordWrap = false;
            // 
            // masslynxSysCheckTuneMethod
            // 
            this.masslynxSysCheckTuneMethod.BackColor = System.Drawing.Color.White;
            this.masslynxSysCheckTuneMethod.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.masslynxSysCheckTuneMethod.ConsoleBackStyle = BackgroundStyleType.TenPercent;
            this.masslynxSysCheckTuneMethod.ConsoleFontStyle = FontStyleType.Blue;
            this.masslynxSysCheckTuneMethod.DecimalPlaces = 0;
            this.masslynxSysCheckTuneMethod.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckTuneMethod, "masslynxSysCheckTuneMethod");
            this.masslynxSysCheckTuneMethod.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckTuneMethod.HasError = false;
            this.masslynxSysCheckTuneMethod.InitializationType = ConsoleTextBox.InitializationTypeEnum.Numeric;
            this.masslynxSysCheckTuneMethod.InvariantText = "";
            this.masslynxSysCheckTuneMethod.IsSimpleText = true;
            this.masslynxSysCheckTuneMethod.Name = "masslynxSysCheckTuneMethod";
            this.masslynxSysCheckTuneMethod.OffIsZero = false;
            this.masslynxSysCheckTuneMethod.Offline = false;
            this.masslynxSysCheckTuneMethod.ToolTip = "";
            this.masslynxSysCheckTuneMethod.ValidationElement = null;
            this.masslynxSysCheckTuneMethod.ValidationSchema = null;
            this.masslynxSysCheckTuneMethod.ValidationXPath = null;
            this.masslynxSysCheckTuneMethod.Value = 0F;
            this.masslynxSysCheckTuneMethod.Validating += new System.ComponentModel.CancelEventHandler(this.tuneFile_Validating);
            // 
            // masslynxSysCheckTuneLabel
            // 
            this.masslynxSysCheckTuneLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.masslynxSysCheckTuneLabel.ConsoleBackStyle = BackgroundStyleType.Ten;
            this.masslynxSysCheckTuneLabel.ConsoleFontStyle = FontStyleType.Label;
            this.masslynxSysCheckTuneLabel.DecimalPlaces = -1;
            this.masslynxSysCheckTuneLabel.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckTuneLabel, "masslynxSysCheckTuneLabel");
            this.masslynxSysCheckTuneLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckTuneLabel.Name = "masslynxSysCheckTuneLabel";
            this.masslynxSysCheckTuneLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.FormatNone;
            this.masslynxSysCheckTuneLabel.Offline = false;
            this.masslynxSysCheckTuneLabel.WordWrap = false;
            // 
            // masslynxSysCheckTuneMethodBrowseButton
            // 
            this.masslynxSysCheckTuneMethodBrowseButton.BackColor = System.Drawing.Color.GreenYellow;
            this.masslynxSysCheckTuneMethodBrowseButton.ConsoleBackStyle = BackgroundStyleType.Zero;
            this.masslynxSysCheckTuneMethodBrowseButton.ConsoleFontStyle = FontStyleType.Action;
            this.masslynxSysCheckTuneMethodBrowseButton.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckTuneMethodBrowseButton, "masslynxSysCheckTuneMethodBrowseButton");
            this.masslynxSysCheckTuneMethodBrowseButton.ForeColor = System.Drawing.Color.Black;
            this.masslynxSysCheckTuneMethodBrowseButton.HasError = false;
            this.masslynxSysCheckTuneMethodBrowseButton.Name = "masslynxSysCheckTuneMethodBrowseButton";
            this.masslynxSysCheckTuneMethodBrowseButton.Offline = false;
            this.masslynxSysCheckTuneMethodBrowseButton.Tag = "cal";
            this.masslynxSysCheckTuneMethodBrowseButton.ToolTip = "";
            this.masslynxSysCheckTuneMethodBrowseButton.UseVisualStyleBackColor = false;
            // 
            // masslynxSysCheckMethodTypePanel
            // 
            this.masslynxSysCheckMethodTypePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.masslynxSysCheckMethodTypePanel.ConsoleBackStyle = BackgroundStyleType.Ten;
            this.masslynxSysCheckMethodTypePanel.ConsoleFontStyle = FontStyleType.Label;
            this.masslynxSysCheckMethodTypePanel.Controls.Add(this.masslynxSysCheckScanning);
            this.masslynxSysCheckMethodTypePanel.Controls.Add(this.masslynxSysCheckSIRMRM);
            this.masslynxSysCheckMethodTypePanel.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckMethodTypePanel, "masslynxSysCheckMethodTypePanel");
            this.masslynxSysCheckMethodTypePanel.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckMethodTypePanel.Name = "masslynxSysCheckMethodTypePanel";
            this.masslynxSysCheckMethodTypePanel.Offline = false;
            this.masslynxSysCheckMethodTypePanel.TabStop = false;
            this.masslynxSysCheckMethodTypePanel.ToolTip = "";
            // 
            // masslynxSysCheckScanning
            // 
            this.masslynxSysCheckScanning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.masslynxSysCheckScanning.ConsoleBackStyle = BackgroundStyleType.Ten;
            this.masslynxSysCheckScanning.ConsoleFontStyle = FontStyleType.Blue;
            this.masslynxSysCheckScanning.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckScanning, "masslynxSysCheckScanning");
            this.masslynxSysCheckScanning.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckScanning.HasError = false;
            this.masslynxSysCheckScanning.Name = "masslynxSysCheckScanning";
            this.masslynxSysCheckScanning.Offline = false;
            this.masslynxSysCheckScanning.ToolTip = "";
            this.masslynxSysCheckScanning.UseVisualStyleBackColor = false;
            // 
            // masslynxSysCheckSIRMRM
            // 
            this.masslynxSysCheckSIRMRM.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.masslynxSysCheckSIRMRM.ConsoleBackStyle = BackgroundStyleType.Ten;
            this.masslynxSysCheckSIRMRM.ConsoleFontStyle = FontStyleType.Blue;
            this.masslynxSysCheckSIRMRM.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckSIRMRM, "masslynxSysCheckSIRMRM");
            this.masslynxSysCheckSIRMRM.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckSIRMRM.HasError = false;
            this.masslynxSysCheckSIRMRM.Name = "masslynxSysCheckSIRMRM";
            this.masslynxSysCheckSIRMRM.Offline = false;
            this.masslynxSysCheckSIRMRM.ToolTip = "";
            this.masslynxSysCheckSIRMRM.UseVisualStyleBackColor = false;
            // 
            // masslynxSysCheckInjectionsGroup
            // 
            this.masslynxSysCheckInjectionsGroup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.masslynxSysCheckInjectionsGroup.ConsoleBackStyle = BackgroundStyleType.Ten;
            this.masslynxSysCheckInjectionsGroup.ConsoleFontStyle = FontStyleType.Label;
            this.masslynxSysCheckInjectionsGroup.Controls.Add(this.masslynxSysCheckInjectionsGroupCaption);
            this.masslynxSysCheckInjectionsGroup.Controls.Add(this.masslynxSysCheckVolumeLabel);
            this.masslynxSysCheckInjectionsGroup.Controls.Add(this.masslynxSysCheckVialLabel);
            this.masslynxSysCheckInjectionsGroup.Controls.Add(this.masslynxSysCheckNumberLabel);
            this.masslynxSysCheckInjectionsGroup.Controls.Add(this.masslynxSysCheckRunVolume);
            this.masslynxSysCheckInjectionsGroup.Controls.Add(this.masslynxSysCheckPreRunVolume);
            this.masslynxSysCheckInjectionsGroup.Controls.Add(this.masslynxSysCheckRunVial);
            this.masslynxSysCheckInjectionsGroup.Controls.Add(this.masslynxSysCheckPreRunVial);
            this.masslynxSysCheckInjectionsGroup.Controls.Add(this.masslynxSysCheckRunNumber);
            this.masslynxSysCheckInjectionsGroup.Controls.Add(this.masslynxSysCheckPreRunNumber);
            this.masslynxSysCheckInjectionsGroup.Controls.Add(this.masslynxSysCheckRunLabel);
            this.masslynxSysCheckInjectionsGroup.Controls.Add(this.masslynxSysCheckPreRunLabel);
            this.masslynxSysCheckInjectionsGroup.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckInjectionsGroup, "masslynxSysCheckInjectionsGroup");
            this.masslynxSysCheckInjectionsGroup.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckInjectionsGroup.Name = "masslynxSysCheckInjectionsGroup";
            this.masslynxSysCheckInjectionsGroup.Offline = false;
            this.masslynxSysCheckInjectionsGroup.RoundedCorners = true;
            // 
            // masslynxSysCheckInjectionsGroupCaption
            // 
            this.masslynxSysCheckInjectionsGroupCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.masslynxSysCheckInjectionsGroupCaption.ConsoleBackStyle = BackgroundStyleType.Ten;
            this.masslynxSysCheckInjectionsGroupCaption.ConsoleFontStyle = FontStyleType.Label;
            this.masslynxSysCheckInjectionsGroupCaption.DecimalPlaces = -1;
            this.masslynxSysCheckInjectionsGroupCaption.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckInjectionsGroupCaption, "masslynxSysCheckInjectionsGroupCaption");
            this.masslynxSysCheckInjectionsGroupCaption.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckInjectionsGroupCaption.Name = "masslynxSysCheckInjectionsGroupCaption";
            this.masslynxSysCheckInjectionsGroupCaption.NumericFormat = ConsoleLabel.NumericFormatEnum.FormatNone;
            this.masslynxSysCheckInjectionsGroupCaption.Offline = false;
            this.masslynxSysCheckInjectionsGroupCaption.WordWrap = false;
            // 
            // masslynxSysCheckVolumeLabel
            // 
            this.masslynxSysCheckVolumeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.masslynxSysCheckVolumeLabel.ConsoleBackStyle = BackgroundStyleType.Ten;
            this.masslynxSysCheckVolumeLabel.ConsoleFontStyle = FontStyleType.Label;
            this.masslynxSysCheckVolumeLabel.DecimalPlaces = -1;
            this.masslynxSysCheckVolumeLabel.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckVolumeLabel, "masslynxSysCheckVolumeLabel");
            this.masslynxSysCheckVolumeLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckVolumeLabel.Name = "masslynxSysCheckVolumeLabel";
            this.masslynxSysCheckVolumeLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.FormatNone;
            this.masslynxSysCheckVolumeLabel.Offline = false;
            this.masslynxSysCheckVolumeLabel.WordWrap = false;
            // 
            // masslynxSysCheckVialLabel
            // 
            this.masslynxSysCheckVialLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.masslynxSysCheckVialLabel.ConsoleBackStyle = BackgroundStyleType.Ten;
            this.masslynxSysCheckVialLabel.ConsoleFontStyle = FontStyleType.Label;
            this.masslynxSysCheckVialLabel.DecimalPlaces = -1;
            this.masslynxSysCheckVialLabel.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckVialLabel, "masslynxSysCheckVialLabel");
            this.masslynxSysCheckVialLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckVialLabel.Name = "masslynxSysCheckVialLabel";
            this.masslynxSysCheckVialLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.FormatNone;
            this.masslynxSysCheckVialLabel.Offline = false;
            this.masslynxSysCheckVialLabel.WordWrap = false;
            // 
            // masslynxSysCheckNumberLabel
            // 
            this.masslynxSysCheckNumberLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.masslynxSysCheckNumberLabel.ConsoleBackStyle = BackgroundStyleType.Ten;
            this.masslynxSysCheckNumberLabel.ConsoleFontStyle = FontStyleType.Label;
            this.masslynxSysCheckNumberLabel.DecimalPlaces = -1;
            this.masslynxSysCheckNumberLabel.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckNumberLabel, "masslynxSysCheckNumberLabel");
            this.masslynxSysCheckNumberLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckNumberLabel.Name = "masslynxSysCheckNumberLabel";
            this.masslynxSysCheckNumberLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.FormatNone;
            this.masslynxSysCheckNumberLabel.Offline = false;
            this.masslynxSysCheckNumberLabel.WordWrap = false;
            // 
            // masslynxSysCheckRunVolume
            // 
            this.masslynxSysCheckRunVolume.BackColor = System.Drawing.Color.White;
            this.masslynxSysCheckRunVolume.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.masslynxSysCheckRunVolume.ConsoleBackStyle = BackgroundStyleType.TenPercent;
            this.masslynxSysCheckRunVolume.ConsoleFontStyle = FontStyleType.Blue;
            this.masslynxSysCheckRunVolume.DecimalPlaces = 3;
            this.masslynxSysCheckRunVolume.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckRunVolume, "masslynxSysCheckRunVolume");
            this.masslynxSysCheckRunVolume.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckRunVolume.HasError = false;
            this.masslynxSysCheckRunVolume.InitializationType = ConsoleTextBox.InitializationTypeEnum.Numeric;
            this.masslynxSysCheckRunVolume.InvariantText = "10.000";
            this.masslynxSysCheckRunVolume.Maximum = 1000F;
            this.masslynxSysCheckRunVolume.Minimum = 0F;
            this.masslynxSysCheckRunVolume.Name = "masslynxSysCheckRunVolume";
            this.masslynxSysCheckRunVolume.OffIsZero = false;
            this.masslynxSysCheckRunVolume.Offline = false;
            this.masslynxSysCheckRunVolume.ToolTip = "";
            this.masslynxSysCheckRunVolume.ValidationElement = null;
            this.masslynxSysCheckRunVolume.ValidationSchema = null;
            this.masslynxSysCheckRunVolume.ValidationXPath = null;
            this.masslynxSysCheckRunVolume.Value = 10F;
            this.masslynxSysCheckRunVolume.Validating += new System.ComponentModel.CancelEventHandler(this.double_Validating);
            // 
            // masslynxSysCheckPreRunVolume
            // 
            this.masslynxSysCheckPreRunVolume.BackColor = System.Drawing.Color.White;
            this.masslynxSysCheckPreRunVolume.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.masslynxSysCheckPreRunVolume.ConsoleBackStyle = BackgroundStyleType.TenPercent;
            this.masslynxSysCheckPreRunVolume.ConsoleFontStyle = FontStyleType.Blue;
            this.masslynxSysCheckPreRunVolume.DecimalPlaces = 3;
            this.masslynxSysCheckPreRunVolume.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckPreRunVolume, "masslynxSysCheckPreRunVolume");
            this.masslynxSysCheckPreRunVolume.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckPreRunVolume.HasError = false;
            this.masslynxSysCheckPreRunVolume.InitializationType = ConsoleTextBox.InitializationTypeEnum.Numeric;
            this.masslynxSysCheckPreRunVolume.InvariantText = "10.000";
            this.masslynxSysCheckPreRunVolume.Maximum = 1000F;
            this.masslynxSysCheckPreRunVolume.Minimum = 0F;
            this.masslynxSysCheckPreRunVolume.Name = "masslynxSysCheckPreRunVolume";
            this.masslynxSysCheckPreRunVolume.OffIsZero = false;
            this.masslynxSysCheckPreRunVolume.Offline = false;
            this.masslynxSysCheckPreRunVolume.ToolTip = "";
            this.masslynxSysCheckPreRunVolume.ValidationElement = null;
            this.masslynxSysCheckPreRunVolume.ValidationSchema = null;
            this.masslynxSysCheckPreRunVolume.ValidationXPath = null;
            this.masslynxSysCheckPreRunVolume.Value = 10F;
            this.masslynxSysCheckPreRunVolume.Validating += new System.ComponentModel.CancelEventHandler(this.double_Validating);
            // 
            // masslynxSysCheckRunVial
            // 
            this.masslynxSysCheckRunVial.BackColor = System.Drawing.Color.White;
            this.masslynxSysCheckRunVial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.masslynxSysCheckRunVial.ConsoleBackStyle = BackgroundStyleType.TenPercent;
            this.masslynxSysCheckRunVial.ConsoleFontStyle = FontStyleType.Blue;
            this.masslynxSysCheckRunVial.DecimalPlaces = 0;
            this.masslynxSysCheckRunVial.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckRunVial, "masslynxSysCheckRunVial");
            this.masslynxSysCheckRunVial.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckRunVial.HasError = false;
            this.masslynxSysCheckRunVial.InitializationType = ConsoleTextBox.InitializationTypeEnum.Numeric;
            this.masslynxSysCheckRunVial.InvariantText = "";
            this.masslynxSysCheckRunVial.IsSimpleText = true;
            this.masslynxSysCheckRunVial.Name = "masslynxSysCheckRunVial";
            this.masslynxSysCheckRunVial.OffIsZero = false;
            this.masslynxSysCheckRunVial.Offline = false;
            this.masslynxSysCheckRunVial.ToolTip = "";
            this.masslynxSysCheckRunVial.ValidationElement = null;
            this.masslynxSysCheckRunVial.ValidationSchema = null;
            this.masslynxSysCheckRunVial.ValidationXPath = null;
            this.masslynxSysCheckRunVial.Value = 0F;
            this.masslynxSysCheckRunVial.Validating += new System.ComponentModel.CancelEventHandler(this.vial_Validating);
            // 
            // masslynxSysCheckPreRunVial
            // 
            this.masslynxSysCheckPreRunVial.BackColor = System.Drawing.Color.White;
            this.masslynxSysCheckPreRunVial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.masslynxSysCheckPreRunVial.ConsoleBackStyle = BackgroundStyleType.TenPercent;
            this.masslynxSysCheckPreRunVial.ConsoleFontStyle = FontStyleType.Blue;
            this.masslynxSysCheckPreRunVial.DecimalPlaces = 0;
            this.masslynxSysCheckPreRunVial.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckPreRunVial, "masslynxSysCheckPreRunVial");
            this.masslynxSysCheckPreRunVial.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckPreRunVial.HasError = false;
            this.masslynxSysCheckPreRunVial.InitializationType = ConsoleTextBox.InitializationTypeEnum.Numeric;
            this.masslynxSysCheckPreRunVial.InvariantText = "";
            this.masslynxSysCheckPreRunVial.IsSimpleText = true;
            this.masslynxSysCheckPreRunVial.Name = "masslynxSysCheckPreRunVial";
            this.masslynxSysCheckPreRunVial.OffIsZero = false;
            this.masslynxSysCheckPreRunVial.Offline = false;
            this.masslynxSysCheckPreRunVial.ToolTip = "";
            this.masslynxSysCheckPreRunVial.ValidationElement = null;
            this.masslynxSysCheckPreRunVial.ValidationSchema = null;
            this.masslynxSysCheckPreRunVial.ValidationXPath = null;
            this.masslynxSysCheckPreRunVial.Value = 0F;
            this.masslynxSysCheckPreRunVial.Validating += new System.ComponentModel.CancelEventHandler(this.vial_Validating);
            // 
            // masslynxSysCheckRunNumber
            // 
            this.masslynxSysCheckRunNumber.BackColor = System.Drawing.Color.White;
            this.masslynxSysCheckRunNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.masslynxSysCheckRunNumber.ConsoleBackStyle = BackgroundStyleType.TenPercent;
            this.masslynxSysCheckRunNumber.ConsoleFontStyle = FontStyleType.Blue;
            this.masslynxSysCheckRunNumber.DecimalPlaces = 0;
            this.masslynxSysCheckRunNumber.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckRunNumber, "masslynxSysCheckRunNumber");
            this.masslynxSysCheckRunNumber.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckRunNumber.HasError = false;
            this.masslynxSysCheckRunNumber.InitializationType = ConsoleTextBox.InitializationTypeEnum.Numeric;
            this.masslynxSysCheckRunNumber.InvariantText = "2";
            this.masslynxSysCheckRunNumber.Maximum = 100F;
            this.masslynxSysCheckRunNumber.Minimum = 2F;
            this.masslynxSysCheckRunNumber.Name = "masslynxSysCheckRunNumber";
            this.masslynxSysCheckRunNumber.OffIsZero = false;
            this.masslynxSysCheckRunNumber.Offline = false;
            this.masslynxSysCheckRunNumber.ToolTip = "";
            this.masslynxSysCheckRunNumber.ValidationElement = null;
            this.masslynxSysCheckRunNumber.ValidationSchema = null;
            this.masslynxSysCheckRunNumber.ValidationXPath = null;
            this.masslynxSysCheckRunNumber.Value = 2F;
            this.masslynxSysCheckRunNumber.Validating += new System.ComponentModel.CancelEventHandler(this.integer_Validating);
            // 
            // masslynxSysCheckPreRunNumber
            // 
            this.masslynxSysCheckPreRunNumber.BackColor = System.Drawing.Color.White;
            this.masslynxSysCheckPreRunNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.masslynxSysCheckPreRunNumber.ConsoleBackStyle = BackgroundStyleType.TenPercent;
            this.masslynxSysCheckPreRunNumber.ConsoleFontStyle = FontStyleType.Blue;
            this.masslynxSysCheckPreRunNumber.DecimalPlaces = 0;
            this.masslynxSysCheckPreRunNumber.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckPreRunNumber, "masslynxSysCheckPreRunNumber");
            this.masslynxSysCheckPreRunNumber.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckPreRunNumber.HasError = false;
            this.masslynxSysCheckPreRunNumber.InitializationType = ConsoleTextBox.InitializationTypeEnum.Numeric;
            this.masslynxSysCheckPreRunNumber.InvariantText = "0";
            this.masslynxSysCheckPreRunNumber.Maximum = 100F;
            this.masslynxSysCheckPreRunNumber.Minimum = 0F;
            this.masslynxSysCheckPreRunNumber.Name = "masslynxSysCheckPreRunNumber";
            this.masslynxSysCheckPreRunNumber.OffIsZero = false;
            this.masslynxSysCheckPreRunNumber.Offline = false;
            this.masslynxSysCheckPreRunNumber.ToolTip = "";
            this.masslynxSysCheckPreRunNumber.ValidationElement = null;
            this.masslynxSysCheckPreRunNumber.ValidationSchema = null;
            this.masslynxSysCheckPreRunNumber.ValidationXPath = null;
            this.masslynxSysCheckPreRunNumber.Value = 0F;
            this.masslynxSysCheckPreRunNumber.Validating += new System.ComponentModel.CancelEventHandler(this.integer_Validating);
            // 
            // masslynxSysCheckRunLabel
            // 
            this.masslynxSysCheckRunLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.masslynxSysCheckRunLabel.ConsoleBackStyle = BackgroundStyleType.Ten;
            this.masslynxSysCheckRunLabel.ConsoleFontStyle = FontStyleType.Label;
            this.masslynxSysCheckRunLabel.DecimalPlaces = -1;
            this.masslynxSysCheckRunLabel.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckRunLabel, "masslynxSysCheckRunLabel");
            this.masslynxSysCheckRunLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckRunLabel.Name = "masslynxSysCheckRunLabel";
            this.masslynxSysCheckRunLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.FormatNone;
            this.masslynxSysCheckRunLabel.Offline = false;
            this.masslynxSysCheckRunLabel.WordWrap = false;
            // 
            // masslynxSysCheckPreRunLabel
            // 
            this.masslynxSysCheckPreRunLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.masslynxSysCheckPreRunLabel.ConsoleBackStyle = BackgroundStyleType.Ten;
            this.masslynxSysCheckPreRunLabel.ConsoleFontStyle = FontStyleType.Label;
            this.masslynxSysCheckPreRunLabel.DecimalPlaces = -1;
            this.masslynxSysCheckPreRunLabel.Exclusive = false;
            componentResourceManager.ApplyResources(this.masslynxSysCheckPreRunLabel, "masslynxSysCheckPreRunLabel");
            this.masslynxSysCheckPreRunLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckPreRunLabel.Name = "masslynxSysCheckPreRunLabel";
            this.masslynxSysCheckPreRunLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.FormatNone;
            this.masslynxSysCheckPreRunLabel.Offline = false;
            this.masslynxSysCheckPreRunLabel.WordWrap = false;
            // 
            // logoPictureBox
            // 
            componentResourceManager.ApplyResources(this.logoPictureBox, "logoPictureBox");
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.TabStop = false;
            // 
            // startButton
            // 
            componentResourceManager.ApplyResources(this.startButton, "startButton");
            this.startButton.BackColor = System.Drawing.Color.GreenYellow;
            this.startButton.ConsoleBackStyle = BackgroundStyleType.Zero;
            this.startButton.ConsoleFontStyle = FontStyleType.Action;
            this.startButton.Exclusive = false;
            this.startButton.ForeColor = System.Drawing.Color.Black;
            this.startButton.HasError = false;
            this.startButton.Name = "startButton";
            this.startButton.Offline = false;
        }
    }
}
