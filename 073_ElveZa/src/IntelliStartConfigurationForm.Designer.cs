namespace ElveZa
{
    using System;
    using Label = System.Windows.Forms.Label;
    using Button = System.Windows.Forms.Button;
    using GroupBox = System.Windows.Forms.GroupBox;
    using CheckBox = System.Windows.Forms.CheckBox;
    using TextBox = System.Windows.Forms.TextBox;
    using RadioButton = System.Windows.Forms.RadioButton;
    using ComboBox = System.Windows.Forms.ComboBox;
    using PictureBox = System.Windows.Forms.PictureBox;
    using System.ComponentModel;

    /// <summary>
    /// Console Form, together with several helper functions, that is used to implement the IntelliStart Gating, Method Development and Restore Defaults functions.
    /// </summary>
    public partial class IntelliStartConfigurationForm
    {
        /// <summary>
        /// Part 3 of the InitializeComponent() function.
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntelliStartConfigurationForm));

            // 
            // aRCMS2ResolutionDropdown
            // 
            aRCMS2ResolutionDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            aRCMS2ResolutionDropdown.Exclusive = false;
            resources.ApplyResources(this.aRCMS2ResolutionDropdown, "aRCMS2ResolutionDropdown");
            aRCMS2ResolutionDropdown.ForeColor = System.Drawing.Color.Navy;
            aRCMS2ResolutionDropdown.FormattingEnabled = true;
            aRCMS2ResolutionDropdown.HasError = false;
            aRCMS2ResolutionDropdown.Name = "aRCMS2ResolutionDropdown";
            aRCMS2ResolutionDropdown.Offline = false;
            aRCMS2ResolutionDropdown.ToolTip = "";
            aRCMS2ResolutionDropdown.SelectedIndexChanged += new System.EventHandler(this.ResolutionDropdown_SelectedIndexChanged);
            aRCMS2ResolutionDropdown.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.FormatCustomResolutionDropdown);
            // 
            // aRCMS1ResolutionDropdown
            // 
            aRCMS1ResolutionDropdown.BackColor = System.Drawing.Color.White;
            aRCMS1ResolutionDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
            aRCMS1ResolutionDropdown.ConsoleFontStyle = ElveZa.FontStyleType.Solid;
            aRCMS1ResolutionDropdown.DropDownHeight = 200;
            aRCMS1ResolutionDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            aRCMS1ResolutionDropdown.Exclusive = false;
            resources.ApplyResources(this.aRCMS1ResolutionDropdown, "aRCMS1ResolutionDropdown");
            aRCMS1ResolutionDropdown.ForeColor = System.Drawing.Color.Navy;
            aRCMS1ResolutionDropdown.FormattingEnabled = true;
            aRCMS1ResolutionDropdown.HasError = false;
            aRCMS1ResolutionDropdown.Name = "aRCMS1ResolutionDropdown";
            aRCMS1ResolutionDropdown.Offline = false;
            aRCMS1ResolutionDropdown.ToolTip = "";
            aRCMS1ResolutionDropdown.SelectedIndexChanged += new System.EventHandler(this.ResolutionDropdown_SelectedIndexChanged);
            aRCMS1ResolutionDropdown.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.FormatCustomResolutionDropdown);
            // 
            // aRCSetupReferenceGroupBox
            // 
            aRCSetupReferenceGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            aRCSetupReferenceGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            aRCSetupReferenceGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            aRCSetupReferenceGroupBox.Controls.Add(this.consoleLabel1);
            aRCSetupReferenceGroupBox.Controls.Add(this.aResolutionPrintPDFCheckBox);
            aRCSetupReferenceGroupBox.Controls.Add(this.aResolutionPrintCheckBox);
            aRCSetupReferenceGroupBox.Controls.Add(this.aResolutionKeepHTMLCheckBox);
            aRCSetupReferenceGroupBox.Controls.Add(this.aRCPrintCalibrationCheckBox);
            aRCSetupReferenceGroupBox.Controls.Add(this.aRCPrintPDFCalibrationCheckBox);
            aRCSetupReferenceGroupBox.Controls.Add(this.aRCPositiveCalibrationReferenceDropdown);
            aRCSetupReferenceGroupBox.Controls.Add(this.aRCCalibrationReferenceLabel);
            aRCSetupReferenceGroupBox.Controls.Add(this.aRCResolutionReferenceLabel);
            aRCSetupReferenceGroupBox.Controls.Add(this.aRCNegativeResolutionReferenceDropdown);
            aRCSetupReferenceGroupBox.Controls.Add(this.aRCPositiveResolutionReferenceDropdown);
            aRCSetupReferenceGroupBox.Controls.Add(this.aRCNegativeReferenceLabel);
            aRCSetupReferenceGroupBox.Controls.Add(this.aRCPositiveReferenceLabel);
            aRCSetupReferenceGroupBox.Exclusive = false;
            resources.ApplyResources(this.aRCSetupReferenceGroupBox, "aRCSetupReferenceGroupBox");
            aRCSetupReferenceGroupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            aRCSetupReferenceGroupBox.Name = "aRCSetupReferenceGroupBox";
            aRCSetupReferenceGroupBox.Offline = false;
            aRCSetupReferenceGroupBox.TabStop = false;
            aRCSetupReferenceGroupBox.ToolTip = "";
            // 
            // consoleLabel1
            // 
            consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            consoleLabel1.DecimalPlaces = -1;
            consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            consoleLabel1.Name = "consoleLabel1";
            consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Commas;
            consoleLabel1.Offline = false;
            consoleLabel1.WordWrap = false;
            // 
            // aResolutionPrintPDFCheckBox
            // 
            aResolutionPrintPDFCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            aResolutionPrintPDFCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            aResolutionPrintPDFCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            aResolutionPrintPDFCheckBox.Exclusive = false;
            resources.ApplyResources(this.aResolutionPrintPDFCheckBox, "aResolutionPrintPDFCheckBox");
            aResolutionPrintPDFCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            aResolutionPrintPDFCheckBox.HasError = false;
            aResolutionPrintPDFCheckBox.Name = "aResolutionPrintPDFCheckBox";
            aResolutionPrintPDFCheckBox.Offline = false;
            aResolutionPrintPDFCheckBox.ToolTip = "";
            aResolutionPrintPDFCheckBox.UseVisualStyleBackColor = false;
            // 
            // aResolutionPrintCheckBox
            // 
            aResolutionPrintCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            aResolutionPrintCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            aResolutionPrintCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            aResolutionPrintCheckBox.Exclusive = false;
            resources.ApplyResources(this.aResolutionPrintCheckBox, "aResolutionPrintCheckBox");
            aResolutionPrintCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            aResolutionPrintCheckBox.HasError = false;
            aResolutionPrintCheckBox.Name = "aResolutionPrintCheckBox";
            aResolutionPrintCheckBox.Offline = false;
            aResolutionPrintCheckBox.ToolTip = "";
            aResolutionPrintCheckBox.UseVisualStyleBackColor = false;
            // 
            // aResolutionKeepHTMLCheckBox
            // 
            aResolutionKeepHTMLCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            aResolutionKeepHTMLCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            aResolutionKeepHTMLCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            aResolutionKeepHTMLCheckBox.Exclusive = false;
            resources.ApplyResources(this.aResolutionKeepHTMLCheckBox, "aResolutionKeepHTMLCheckBox");
            aResolutionKeepHTMLCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            aResolutionKeepHTMLCheckBox.HasError = false;
            aResolutionKeepHTMLCheckBox.Name = "aResolutionKeepHTMLCheckBox";
            aResolutionKeepHTMLCheckBox.Offline = false;
            aResolutionKeepHTMLCheckBox.ToolTip = "";
            aResolutionKeepHTMLCheckBox.UseVisualStyleBackColor = false;
            // 
            // aRCPrintCalibrationCheckBox
            // 
            aRCPrintCalibrationCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            aRCPrintCalibrationCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            aRCPrintCalibrationCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            aRCPrintCalibrationCheckBox.Exclusive = false;
            resources.ApplyResources(this.aRCPrintCalibrationCheckBox, "aRCPrintCalibrationCheckBox");
            aRCPrintCalibrationCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            aRCPrintCalibrationCheckBox.HasError = false;
            aRCPrintCalibrationCheckBox.Name = "aRCPrintCalibrationCheckBox";
            aRCPrintCalibrationCheckBox.Offline = false;
            aRCPrintCalibrationCheckBox.ToolTip = "";
            aRCPrintCalibrationCheckBox.UseVisualStyleBackColor = false;
            // 
            // aRCPrintPDFCalibrationCheckBox
            // 
            aRCPrintPDFCalibrationCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            aRCPrintPDFCalibrationCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            aRCPrintPDFCalibrationCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            aRCPrintPDFCalibrationCheckBox.Exclusive = false;
            resources.ApplyResources(this.aRCPrintPDFCalibrationCheckBox, "aRCPrintPDFCalibrationCheckBox");
            aRCPrintPDFCalibrationCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            aRCPrintPDFCalibrationCheckBox.HasError = false;
            aRCPrintPDFCalibrationCheckBox.Name = "aRCPrintPDFCalibrationCheckBox";
            aRCPrintPDFCalibrationCheckBox.Offline = false;
            aRCPrintPDFCalibrationCheckBox.ToolTip = "";
            aRCPrintPDFCalibrationCheckBox.UseVisualStyleBackColor = false;
            // 
            // aRCPositiveCalibrationReferenceDropdown
            // 
            aRCPositiveCalibrationReferenceDropdown.BackColor = System.Drawing.Color.White;
            aRCPositiveCalibrationReferenceDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
            aRCPositiveCalibrationReferenceDropdown.ConsoleFontStyle = ElveZa.FontStyleType.Solid;
            aRCPositiveCalibrationReferenceDropdown.DropDownHeight = 200;
            aRCPositiveCalibrationReferenceDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            aRCPositiveCalibrationReferenceDropdown.Exclusive = false;
            resources.ApplyResources(this.aRCPositiveCalibrationReferenceDropdown, "aRCPositiveCalibrationReferenceDropdown");
            aRCPositiveCalibrationReferenceDropdown.ForeColor = System.Drawing.Color.Navy;
            aRCPositiveCalibrationReferenceDropdown.HasError = false;
            aRCPositiveCalibrationReferenceDropdown.Name = "aRCPositiveCalibrationReferenceDropdown";
            aRCPositiveCalibrationReferenceDropdown.Offline = false;
            aRCPositiveCalibrationReferenceDropdown.ToolTip = "";
            aRCPositiveCalibrationReferenceDropdown.SelectedIndexChanged += new System.EventHandler(this.CalibrationReferenceDropdown_SelectedIndexChanged);
            // 
            // aRCCalibrationReferenceLabel
            // 
            resources.ApplyResources(this.aRCCalibrationReferenceLabel, "aRCCalibrationReferenceLabel");
            this.aRCCalibrationReferenceLabel.Name = "aRCCalibrationReferenceLabel";
            // 
            // aRCResolutionReferenceLabel
            // 
            resources.ApplyResources(this.aRCResolutionReferenceLabel, "aRCResolutionReferenceLabel");
            this.aRCResolutionReferenceLabel.Name = "aRCResolutionReferenceLabel";
            // 
            // aRCNegativeResolutionReferenceDropdown
            // 
            aRCNegativeResolutionReferenceDropdown.BackColor = System.Drawing.Color.White;
            aRCNegativeResolutionReferenceDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
            aRCNegativeResolutionReferenceDropdown.ConsoleFontStyle = ElveZa.FontStyleType.Solid;
            aRCNegativeResolutionReferenceDropdown.DropDownHeight = 200;
            aRCNegativeResolutionReferenceDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            aRCNegativeResolutionReferenceDropdown.Exclusive = false;
            resources.ApplyResources(this.aRCNegativeResolutionReferenceDropdown, "aRCNegativeResolutionReferenceDropdown");
            aRCNegativeResolutionReferenceDropdown.ForeColor = System.Drawing.Color.Navy;
            aRCNegativeResolutionReferenceDropdown.HasError = false;
            aRCNegativeResolutionReferenceDropdown.Name = "aRCNegativeResolutionReferenceDropdown";
            aRCNegativeResolutionReferenceDropdown.Offline = false;
            aRCNegativeResolutionReferenceDropdown.ToolTip = "";
            aRCNegativeResolutionReferenceDropdown.SelectedIndexChanged += new System.EventHandler(this.CalibrationReferenceDropdown_SelectedIndexChanged);
            // 
            // aRCPositiveResolutionReferenceDropdown
            // 
            aRCPositiveResolutionReferenceDropdown.BackColor = System.Drawing.Color.White;
            aRCPositiveResolutionReferenceDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
            aRCPositiveResolutionReferenceDropdown.ConsoleFontStyle = ElveZa.FontStyleType.Solid;
            aRCPositiveResolutionReferenceDropdown.DropDownHeight = 200;
            aRCPositiveResolutionReferenceDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            aRCPositiveResolutionReferenceDropdown.Exclusive = false;
            resources.ApplyResources(this.aRCPositiveResolutionReferenceDropdown, "aRCPositiveResolutionReferenceDropdown");
            aRCPositiveResolutionReferenceDropdown.ForeColor = System.Drawing.Color.Navy;
            aRCPositiveResolutionReferenceDropdown.HasError = false;
            aRCPositiveResolutionReferenceDropdown.Name = "aRCPositiveResolutionReferenceDropdown";
            aRCPositiveResolutionReferenceDropdown.Offline = false;
            aRCPositiveResolutionReferenceDropdown.ToolTip = "";
            aRCPositiveResolutionReferenceDropdown.SelectedIndexChanged += new System.EventHandler(this.CalibrationReferenceDropdown_SelectedIndexChanged);
            // 
            // aRCNegativeReferenceLabel
            // 
            aRCNegativeReferenceLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            aRCNegativeReferenceLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            aRCNegativeReferenceLabel.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            aRCNegativeReferenceLabel.DecimalPlaces = -1;
            aRCNegativeReferenceLabel.Exclusive = false;
            resources.ApplyResources(this.aRCNegativeReferenceLabel, "aRCNegativeReferenceLabel");
            aRCNegativeReferenceLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            aRCNegativeReferenceLabel.Name = "aRCNegativeReferenceLabel";
            aRCNegativeReferenceLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Commas;
            aRCNegativeReferenceLabel.Offline = false;
            aRCNegativeReferenceLabel.WordWrap = false;
            // 
            // aRCPositiveReferenceLabel
            // 
            aRCPositiveReferenceLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            aRCPositiveReferenceLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            aRCPositiveReferenceLabel.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            aRCPositiveReferenceLabel.DecimalPlaces = -1;
            aRCPositiveReferenceLabel.Exclusive = false;
            resources.ApplyResources(this.aRCPositiveReferenceLabel, "aRCPositiveReferenceLabel");
            aRCPositiveReferenceLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            aRCPositiveReferenceLabel.Name = "aRCPositiveReferenceLabel";
            aRCPositiveReferenceLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Commas;
            aRCPositiveReferenceLabel.Offline = false;
            aRCPositiveReferenceLabel.WordWrap = false;
            // 
            // basicSampleTuneAndMethodDevelopTab
            // 
            basicSampleTuneAndMethodDevelopTab.Controls.Add(this.bSTDMPanel);
            basicSampleTuneAndMethodDevelopTab.InactiveBackColor = System.Drawing.Color.Empty;
            basicSampleTuneAndMethodDevelopTab.InactiveTextBackColor = System.Drawing.Color.Empty;
            basicSampleTuneAndMethodDevelopTab.InactiveTextColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.basicSampleTuneAndMethodDevelopTab, "basicSampleTuneAndMethodDevelopTab");
            basicSampleTuneAndMethodDevelopTab.Name = "basicSampleTuneAndMethodDevelopTab";
            basicSampleTuneAndMethodDevelopTab.SelectBackColor = System.Drawing.Color.Empty;
            basicSampleTuneAndMethodDevelopTab.Selected = false;
            basicSampleTuneAndMethodDevelopTab.SelectTextBackColor = System.Drawing.Color.Empty;
            basicSampleTuneAndMethodDevelopTab.SelectTextColor = System.Drawing.Color.Empty;
            // 
            // bSTDMPanel
            // 
            resources.ApplyResources(this.bSTDMPanel, "bSTDMPanel");
            bSTDMPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            bSTDMPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            bSTDMPanel.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            bSTDMPanel.Controls.Add(this.bSTDMFluidicsGroupBox);
            bSTDMPanel.Controls.Add(this.bSTDMDaughterDetailsGroupBox);
            bSTDMPanel.Controls.Add(this.bSTDMMethodDetailsGroupBox);
            bSTDMPanel.Controls.Add(this.bSTDMCompoundDetailsGroupBox);
            bSTDMPanel.Exclusive = false;
            bSTDMPanel.ForeColor = System.Drawing.Color.SlateGray;
            bSTDMPanel.Name = "bSTDMPanel";
            bSTDMPanel.Offline = false;
            bSTDMPanel.RoundedCorners = true;
            // 
            // bSTDMFluidicsGroupBox
            // 
            resources.ApplyResources(this.bSTDMFluidicsGroupBox, "bSTDMFluidicsGroupBox");
            bSTDMFluidicsGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            bSTDMFluidicsGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            bSTDMFluidicsGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            bSTDMFluidicsGroupBox.Controls.Add(this.bSTDMFludicsSampleFlowRate);
            bSTDMFluidicsGroupBox.Controls.Add(this.bSTDMFluidicsFlowRateLabel);
            bSTDMFluidicsGroupBox.Controls.Add(this.bInletConfigureWarnPicBox);
            bSTDMFluidicsGroupBox.Controls.Add(this.bSTDMFluidicsFlowPathDropdown);
            bSTDMFluidicsGroupBox.Controls.Add(this.bSTDMFluidicsReservoirDropdown);
            bSTDMFluidicsGroupBox.Controls.Add(this.bSTDMFluidicsFlowPathLabel);
            bSTDMFluidicsGroupBox.Controls.Add(this.bSTDMFluidicsReservoirLabel);
            bSTDMFluidicsGroupBox.Controls.Add(this.bSTDMSampleFlowRateUnitLabel);
            bSTDMFluidicsGroupBox.Exclusive = false;
            bSTDMFluidicsGroupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            bSTDMFluidicsGroupBox.Name = "bSTDMFluidicsGroupBox";
            bSTDMFluidicsGroupBox.Offline = false;
            bSTDMFluidicsGroupBox.TabStop = false;
            bSTDMFluidicsGroupBox.ToolTip = "";
            // 
            // bSTDMFludicsSampleFlowRate
            // 
            bSTDMFludicsSampleFlowRate.BackColor = System.Drawing.Color.White;
            bSTDMFludicsSampleFlowRate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            bSTDMFludicsSampleFlowRate.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
            bSTDMFludicsSampleFlowRate.ConsoleFontStyle = ElveZa.FontStyleType.Solid;
            bSTDMFludicsSampleFlowRate.Exclusive = false;
            resources.ApplyResources(this.bSTDMFludicsSampleFlowRate, "bSTDMFludicsSampleFlowRate");
            bSTDMFludicsSampleFlowRate.ForeColor = System.Drawing.Color.Navy;
            bSTDMFludicsSampleFlowRate.HasError = false;
            bSTDMFludicsSampleFlowRate.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Default;
            bSTDMFludicsSampleFlowRate.InvariantText = "0.0";
            bSTDMFludicsSampleFlowRate.Maximum = 400F;
            bSTDMFludicsSampleFlowRate.Minimum = 0.2F;
            bSTDMFludicsSampleFlowRate.Name = "bSTDMFludicsSampleFlowRate";
            bSTDMFludicsSampleFlowRate.OffIsZero = false;
            bSTDMFludicsSampleFlowRate.Offline = false;
            bSTDMFludicsSampleFlowRate.ToolTip = "";
            bSTDMFludicsSampleFlowRate.ValidationElement = null;
            bSTDMFludicsSampleFlowRate.ValidationSchema = null;
            bSTDMFludicsSampleFlowRate.ValidationXPath = null;
            bSTDMFludicsSampleFlowRate.Value = 0F;
            // 
            // bSTDMFluidicsFlowRateLabel
            // 
            bSTDMFluidicsFlowRateLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            bSTDMFluidicsFlowRateLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            bSTDMFluidicsFlowRateLabel.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            bSTDMFluidicsFlowRateLabel.DecimalPlaces = -1;
            bSTDMFluidicsFlowRateLabel.Exclusive = false;
            resources.ApplyResources(this.bSTDMFluidicsFlowRateLabel, "bSTDMFluidicsFlowRateLabel");
            bSTDMFluidicsFlowRateLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            bSTDMFluidicsFlowRateLabel.Name = "bSTDMFluidicsFlowRateLabel";
            bSTDMFluidicsFlowRateLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Commas;
            bSTDMFluidicsFlowRateLabel.Offline = false;
            bSTDMFluidicsFlowRateLabel.WordWrap = false;
            // 
            // bInletConfigureWarnPicBox
            // 
            resources.ApplyResources(this.bInletConfigureWarnPicBox, "bInletConfigureWarnPicBox");
            bInletConfigureWarnPicBox.Name = "bInletConfigureWarnPicBox";
            bInletConfigureWarnPicBox.TabStop = false;
            bInletConfigureWarnPicBox.Tag = "B_INLET_CONFIG_WARNING";
            bInletConfigureWarnPicBox.MouseHover += new System.EventHandler(this.pictureBox_MouseHover);
            // 
            // bSTDMFluidicsFlowPathDropdown
            // 
            bSTDMFluidicsFlowPathDropdown.BackColor = System.Drawing.Color.White;
            bSTDMFluidicsFlowPathDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
            bSTDMFluidicsFlowPathDropdown.ConsoleFontStyle = ElveZa.FontStyleType.Solid;
            bSTDMFluidicsFlowPathDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            bSTDMFluidicsFlowPathDropdown.Exclusive = false;
            resources.ApplyResources(this.bSTDMFluidicsFlowPathDropdown, "bSTDMFluidicsFlowPathDropdown");
            bSTDMFluidicsFlowPathDropdown.ForeColor = System.Drawing.Color.Navy;
            bSTDMFluidicsFlowPathDropdown.HasError = false;
            bSTDMFluidicsFlowPathDropdown.Items.AddRange(new object[] {
            resources.GetString("bSTDMFluidicsFlowPathDropdown.Items"),
            resources.GetString("bSTDMFluidicsFlowPathDropdown.Items1")});
            bSTDMFluidicsFlowPathDropdown.Name = "bSTDMFluidicsFlowPathDropdown";
            bSTDMFluidicsFlowPathDropdown.Offline = false;
            bSTDMFluidicsFlowPathDropdown.ToolTip = "";
            bSTDMFluidicsFlowPathDropdown.SelectedIndexChanged += new System.EventHandler(this.bSTDMFluidicsFlowPathDropdown_SelectedIndexChanged);
            // 
            // bSTDMFluidicsReservoirDropdown
            // 
            bSTDMFluidicsReservoirDropdown.BackColor = System.Drawing.Color.White;
            bSTDMFluidicsReservoirDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
            bSTDMFluidicsReservoirDropdown.ConsoleFontStyle = ElveZa.FontStyleType.Solid;
            bSTDMFluidicsReservoirDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            bSTDMFluidicsReservoirDropdown.Exclusive = false;
            resources.ApplyResources(this.bSTDMFluidicsReservoirDropdown, "bSTDMFluidicsReservoirDropdown");
            bSTDMFluidicsReservoirDropdown.ForeColor = System.Drawing.Color.Navy;
            bSTDMFluidicsReservoirDropdown.HasError = false;
            bSTDMFluidicsReservoirDropdown.Items.AddRange(new object[] {
            resources.GetString("bSTDMFluidicsReservoirDropdown.Items"),
            resources.GetString("bSTDMFluidicsReservoirDropdown.Items1"),
            resources.GetString("bSTDMFluidicsReservoirDropdown.Items2")});
            bSTDMFluidicsReservoirDropdown.Name = "bSTDMFluidicsReservoirDropdown";
            bSTDMFluidicsReservoirDropdown.Offline = false;
            bSTDMFluidicsReservoirDropdown.ToolTip = "";
            // 
            // bSTDMFluidicsFlowPathLabel
            // 
            bSTDMFluidicsFlowPathLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            bSTDMFluidicsFlowPathLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            bSTDMFluidicsFlowPathLabel.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            bSTDMFluidicsFlowPathLabel.DecimalPlaces = -1;
            bSTDMFluidicsFlowPathLabel.Exclusive = false;
            resources.ApplyResources(this.bSTDMFluidicsFlowPathLabel, "bSTDMFluidicsFlowPathLabel");
            bSTDMFluidicsFlowPathLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            bSTDMFluidicsFlowPathLabel.Name = "bSTDMFluidicsFlowPathLabel";
            bSTDMFluidicsFlowPathLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Commas;
            bSTDMFluidicsFlowPathLabel.Offline = false;
            bSTDMFluidicsFlowPathLabel.WordWrap = false;
            // 
            // bSTDMFluidicsReservoirLabel
            // 
            bSTDMFluidicsReservoirLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            bSTDMFluidicsReservoirLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            bSTDMFluidicsReservoirLabel.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            bSTDMFluidicsReservoirLabel.DecimalPlaces = -1;
            bSTDMFluidicsReservoirLabel.Exclusive = false;
            resources.ApplyResources(this.bSTDMFluidicsReservoirLabel, "bSTDMFluidicsReservoirLabel");
            bSTDMFluidicsReservoirLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            bSTDMFluidicsReservoirLabel.Name = "bSTDMFluidicsReservoirLabel";
            bSTDMFluidicsReservoirLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Commas;
            bSTDMFluidicsReservoirLabel.Offline = false;
            bSTDMFluidicsReservoirLabel.WordWrap = false;
            // 
            // bSTDMSampleFlowRateUnitLabel
            // 
            bSTDMSampleFlowRateUnitLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            bSTDMSampleFlowRateUnitLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            bSTDMSampleFlowRateUnitLabel.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            bSTDMSampleFlowRateUnitLabel.DecimalPlaces = -1;
            bSTDMSampleFlowRateUnitLabel.Exclusive = false;
            resources.ApplyResources(this.bSTDMSampleFlowRateUnitLabel, "bSTDMSampleFlowRateUnitLabel");
            bSTDMSampleFlowRateUnitLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            bSTDMSampleFlowRateUnitLabel.Name = "bSTDMSampleFlowRateUnitLabel";
            bSTDMSampleFlowRateUnitLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Commas;
            bSTDMSampleFlowRateUnitLabel.Offline = false;
            bSTDMSampleFlowRateUnitLabel.WordWrap = false;
            // 
            // bSTDMDaughterDetailsGroupBox
            // 
            resources.ApplyResources(this.bSTDMDaughterDetailsGroupBox, "bSTDMDaughterDetailsGroupBox");
            bSTDMDaughterDetailsGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            bSTDMDaughterDetailsGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            bSTDMDaughterDetailsGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            bSTDMDaughterDetailsGroupBox.Controls.Add(this.bMRMtracesHelpPicBox);
            bSTDMDaughterDetailsGroupBox.Controls.Add(this.bSTDMNumberOfTracesDropdown);
            bSTDMDaughterDetailsGroupBox.Controls.Add(this.bSTDMNumberOfTracesLabel);
            bSTDMDaughterDetailsGroupBox.Exclusive = false;
            bSTDMDaughterDetailsGroupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            bSTDMDaughterDetailsGroupBox.Name = "bSTDMDaughterDetailsGroupBox";
            bSTDMDaughterDetailsGroupBox.Offline = false;
            bSTDMDaughterDetailsGroupBox.TabStop = false;
            bSTDMDaughterDetailsGroupBox.ToolTip = "";
            // 
            // bMRMtracesHelpPicBox
            // 
            resources.ApplyResources(this.bMRMtracesHelpPicBox, "bMRMtracesHelpPicBox");
            bMRMtracesHelpPicBox.Name = "bMRMtracesHelpPicBox";
            bMRMtracesHelpPicBox.TabStop = false;
            bMRMtracesHelpPicBox.Tag = "B_MRM_TRACES_HELP";
            bMRMtracesHelpPicBox.Click += new System.EventHandler(this.MRMtracesHelpPicBox_Click);
            bMRMtracesHelpPicBox.MouseHover += new System.EventHandler(this.pictureBox_MouseHover);
            // 
            // bSTDMNumberOfTracesDropdown
            // 
            bSTDMNumberOfTracesDropdown.BackColor = System.Drawing.Color.White;
            bSTDMNumberOfTracesDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
            bSTDMNumberOfTracesDropdown.ConsoleFontStyle = ElveZa.FontStyleType.Solid;
            bSTDMNumberOfTracesDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            bSTDMNumberOfTracesDropdown.Exclusive = false;
            resources.ApplyResources(this.bSTDMNumberOfTracesDropdown, "bSTDMNumberOfTracesDropdown");
            bSTDMNumberOfTracesDropdown.ForeColor = System.Drawing.Color.Navy;
            bSTDMNumberOfTracesDropdown.FormattingEnabled = true;
            bSTDMNumberOfTracesDropdown.HasError = false;
            bSTDMNumberOfTracesDropdown.Items.AddRange(new object[] {
            resources.GetString("bSTDMNumberOfTracesDropdown.Items"),
            resources.GetString("bSTDMNumberOfTracesDropdown.Items1"),
            resources.GetString("bSTDMNumberOfTracesDropdown.Items2"),
            resources.GetString("bSTDMNumberOfTracesDropdown.Items3"),
            resources.GetString("bSTDMNumberOfTracesDropdown.Items4")});
            bSTDMNumberOfTracesDropdown.Name = "bSTDMNumberOfTracesDropdown";
            bSTDMNumberOfTracesDropdown.Offline = false;
            bSTDMNumberOfTracesDropdown.ToolTip = "";
            // 
            // bSTDMNumberOfTracesLabel
            // 
            resources.ApplyResources(this.bSTDMNumberOfTracesLabel, "bSTDMNumberOfTracesLabel");
            bSTDMNumberOfTracesLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            bSTDMNumberOfTracesLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            bSTDMNumberOfTracesLabel.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            bSTDMNumberOfTracesLabel.DecimalPlaces = -1;
            bSTDMNumberOfTracesLabel.Exclusive = false;
            bSTDMNumberOfTracesLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            bSTDMNumberOfTracesLabel.Name = "bSTDMNumberOfTracesLabel";
            bSTDMNumberOfTracesLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Commas;
            bSTDMNumberOfTracesLabel.Offline = false;
            bSTDMNumberOfTracesLabel.WordWrap = false;
            // 
            // bSTDMMethodDetailsGroupBox
            // 
            resources.ApplyResources(this.bSTDMMethodDetailsGroupBox, "bSTDMMethodDetailsGroupBox");
            bSTDMMethodDetailsGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            bSTDMMethodDetailsGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            bSTDMMethodDetailsGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            bSTDMMethodDetailsGroupBox.Controls.Add(this.bSTDMKeepHTMLDevelopMethodReportCheckBox);
            bSTDMMethodDetailsGroupBox.Controls.Add(this.bSTDMPrintPDFDevelopMethodReportCheckBox);
            bSTDMMethodDetailsGroupBox.Controls.Add(this.bSTDMExportLCMSWarnPicBox);
            bSTDMMethodDetailsGroupBox.Controls.Add(this.bSTDMExportLCMSCheckBox);
            bSTDMMethodDetailsGroupBox.Controls.Add(this.bInvokeMOPageCheckBox);
            bSTDMMethodDetailsGroupBox.Controls.Add(this.bNewSampleUnavailablePicBox);
            bSTDMMethodDetailsGroupBox.Controls.Add(this.bSTDMOverwriteMethodWarnPicBox);
            bSTDMMethodDetailsGroupBox.Controls.Add(this.bSTDMLoadSampleTune);
            bSTDMMethodDetailsGroupBox.Controls.Add(this.bSTDMCreateSampleTune);
            bSTDMMethodDetailsGroupBox.Controls.Add(this.bSTDMSaveReportAs);
            bSTDMMethodDetailsGroupBox.Controls.Add(this.bSTDMSaveTuneAs);
            bSTDMMethodDetailsGroupBox.Controls.Add(this.bSTDMSIRMethodName);
            bSTDMMethodDetailsGroupBox.Controls.Add(this.bSTDMMRMMethodName);
            bSTDMMethodDetailsGroupBox.Controls.Add(this.bSTDMSaveReportAsBrowseButton);
            bSTDMMethodDetailsGroupBox.Controls.Add(this.bSTDMSaveTuneAsBrowseButton);
            bSTDMMethodDetailsGroupBox.Controls.Add(this.bSTDMSaveReportAsLabel);
            bSTDMMethodDetailsGroupBox.Controls.Add(this.bSTDMSaveTuneAsLabel);
            bSTDMMethodDetailsGroupBox.Controls.Add(this.bSTDMDevelopMRMCheckBox);
            bSTDMMethodDetailsGroupBox.Controls.Add(this.bSTDMDevelopSIRCheckBox);
            bSTDMMethodDetailsGroupBox.Controls.Add(this.bSTDMPrintDevelopMethodReportCheckBox);
            bSTDMMethodDetailsGroupBox.Controls.Add(this.bSTDMAppendToMethodCheckBox);
            bSTDMMethodDetailsGroupBox.Controls.Add(this.bSTDMMRMMethodNameBrowseButton);
            bSTDMMethodDetailsGroupBox.Controls.Add(this.bSTDMSIRMethodNameBrowseButton);
            bSTDMMethodDetailsGroupBox.Exclusive = false;
            bSTDMMethodDetailsGroupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            bSTDMMethodDetailsGroupBox.Name = "bSTDMMethodDetailsGroupBox";
            bSTDMMethodDetailsGroupBox.Offline = false;
            bSTDMMethodDetailsGroupBox.TabStop = false;
            bSTDMMethodDetailsGroupBox.ToolTip = "";
            // 
            // bSTDMKeepHTMLDevelopMethodReportCheckBox
            // 
            resources.ApplyResources(this.bSTDMKeepHTMLDevelopMethodReportCheckBox, "bSTDMKeepHTMLDevelopMethodReportCheckBox");
            bSTDMKeepHTMLDevelopMethodReportCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            bSTDMKeepHTMLDevelopMethodReportCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            bSTDMKeepHTMLDevelopMethodReportCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            bSTDMKeepHTMLDevelopMethodReportCheckBox.Exclusive = false;
            bSTDMKeepHTMLDevelopMethodReportCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            bSTDMKeepHTMLDevelopMethodReportCheckBox.HasError = false;
            bSTDMKeepHTMLDevelopMethodReportCheckBox.Name = "bSTDMKeepHTMLDevelopMethodReportCheckBox";
            bSTDMKeepHTMLDevelopMethodReportCheckBox.Offline = false;
            bSTDMKeepHTMLDevelopMethodReportCheckBox.ToolTip = "";
            bSTDMKeepHTMLDevelopMethodReportCheckBox.UseVisualStyleBackColor = false;
            // 
            // bSTDMPrintPDFDevelopMethodReportCheckBox
            // 
            resources.ApplyResources(this.bSTDMPrintPDFDevelopMethodReportCheckBox, "bSTDMPrintPDFDevelopMethodReportCheckBox");
            bSTDMPrintPDFDevelopMethodReportCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            bSTDMPrintPDFDevelopMethodReportCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            bSTDMPrintPDFDevelopMethodReportCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            bSTDMPrintPDFDevelopMethodReportCheckBox.Exclusive = false;
            bSTDMPrintPDFDevelopMethodReportCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            bSTDMPrintPDFDevelopMethodReportCheckBox.HasError = false;
            bSTDMPrintPDFDevelopMethodReportCheckBox.Name = "bSTDMPrintPDFDevelopMethodReportCheckBox";
            bSTDMPrintPDFDevelopMethodReportCheckBox.Offline = false;
            bSTDMPrintPDFDevelopMethodReportCheckBox.ToolTip = "";
            bSTDMPrintPDFDevelopMethodReportCheckBox.UseVisualStyleBackColor = false;
            // 
            // bSTDMExportLCMSWarnPicBox
            // 
            resources.ApplyResources(this.bSTDMExportLCMSWarnPicBox, "bSTDMExportLCMSWarnPicBox");
            bSTDMExportLCMSWarnPicBox.Name = "bSTDMExportLCMSWarnPicBox";
            bSTDMExportLCMSWarnPicBox.TabStop = false;
            bSTDMExportLCMSWarnPicBox.Tag = "EXPORT_LCMS_WARNING";
            bSTDMExportLCMSWarnPicBox.MouseHover += new System.EventHandler(this.pictureBox_MouseHover);
            // 
            // bSTDMExportLCMSCheckBox
            // 
            resources.ApplyResources(this.bSTDMExportLCMSCheckBox, "bSTDMExportLCMSCheckBox");
            bSTDMExportLCMSCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            bSTDMExportLCMSCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            bSTDMExportLCMSCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            bSTDMExportLCMSCheckBox.Exclusive = false;
            bSTDMExportLCMSCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            bSTDMExportLCMSCheckBox.HasError = false;
            bSTDMExportLCMSCheckBox.Name = "bSTDMExportLCMSCheckBox";
            bSTDMExportLCMSCheckBox.Offline = false;
            bSTDMExportLCMSCheckBox.Tag = "";
            bSTDMExportLCMSCheckBox.ToolTip = "";
            bSTDMExportLCMSCheckBox.UseVisualStyleBackColor = false;
            // 
            // bInvokeMOPageCheckBox
            // 
            resources.ApplyResources(this.bInvokeMOPageCheckBox, "bInvokeMOPageCheckBox");
            bInvokeMOPageCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            bInvokeMOPageCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            bInvokeMOPageCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            bInvokeMOPageCheckBox.Exclusive = false;
            bInvokeMOPageCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            bInvokeMOPageCheckBox.HasError = false;
            bInvokeMOPageCheckBox.Name = "bInvokeMOPageCheckBox";
            bInvokeMOPageCheckBox.Offline = false;
            bInvokeMOPageCheckBox.ToolTip = "Invoke manual Optimisation after completion of Intellistart";
            bInvokeMOPageCheckBox.UseVisualStyleBackColor = false;
            // 
            // bNewSampleUnavailablePicBox
            // 
            resources.ApplyResources(this.bNewSampleUnavailablePicBox, "bNewSampleUnavailablePicBox");
            bNewSampleUnavailablePicBox.Name = "bNewSampleUnavailablePicBox";
            bNewSampleUnavailablePicBox.TabStop = false;
            bNewSampleUnavailablePicBox.Tag = "B_NEW_SAMPLE_UNAVAILABLE";
            bNewSampleUnavailablePicBox.MouseHover += new System.EventHandler(this.pictureBox_MouseHover);
            // 
            // bSTDMOverwriteMethodWarnPicBox
            // 
            resources.ApplyResources(this.bSTDMOverwriteMethodWarnPicBox, "bSTDMOverwriteMethodWarnPicBox");
            bSTDMOverwriteMethodWarnPicBox.Name = "bSTDMOverwriteMethodWarnPicBox";
            bSTDMOverwriteMethodWarnPicBox.TabStop = false;
            bSTDMOverwriteMethodWarnPicBox.Tag = "B_STDM_OVERWRITE_METHOD_WARNING";
            bSTDMOverwriteMethodWarnPicBox.MouseHover += new System.EventHandler(this.pictureBox_MouseHover);
            // 
            // bSTDMLoadSampleTune
            // 
            resources.ApplyResources(this.bSTDMLoadSampleTune, "bSTDMLoadSampleTune");
            bSTDMLoadSampleTune.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            bSTDMLoadSampleTune.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            bSTDMLoadSampleTune.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            bSTDMLoadSampleTune.Exclusive = false;
            bSTDMLoadSampleTune.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            bSTDMLoadSampleTune.HasError = false;
            bSTDMLoadSampleTune.Name = "bSTDMLoadSampleTune";
            bSTDMLoadSampleTune.Offline = false;
            bSTDMLoadSampleTune.TabStop = true;
            bSTDMLoadSampleTune.ToolTip = "";
            bSTDMLoadSampleTune.UseVisualStyleBackColor = false;
            bSTDMLoadSampleTune.CheckedChanged += new System.EventHandler(this.bSTDMLoadSampleTune_CheckedChanged);
            // 
            // bSTDMCreateSampleTune
            // 
            resources.ApplyResources(this.bSTDMCreateSampleTune, "bSTDMCreateSampleTune");
            bSTDMCreateSampleTune.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            bSTDMCreateSampleTune.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            bSTDMCreateSampleTune.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            bSTDMCreateSampleTune.Exclusive = false;
            bSTDMCreateSampleTune.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            bSTDMCreateSampleTune.HasError = false;
            bSTDMCreateSampleTune.Name = "bSTDMCreateSampleTune";
            bSTDMCreateSampleTune.Offline = false;
            bSTDMCreateSampleTune.TabStop = true;
            bSTDMCreateSampleTune.ToolTip = "";
            bSTDMCreateSampleTune.UseVisualStyleBackColor = false;
            bSTDMCreateSampleTune.CheckedChanged += new System.EventHandler(this.bSTDMCreateSampleTune_CheckedChanged);
            // 
            // bSTDMSaveReportAs
            // 
            bSTDMSaveReportAs.BackColor = System.Drawing.Color.White;
            bSTDMSaveReportAs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            bSTDMSaveReportAs.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
            bSTDMSaveReportAs.ConsoleFontStyle = ElveZa.FontStyleType.Solid;
            bSTDMSaveReportAs.Exclusive = false;
            resources.ApplyResources(this.bSTDMSaveReportAs, "bSTDMSaveReportAs");
            bSTDMSaveReportAs.ForeColor = System.Drawing.Color.Navy;
            bSTDMSaveReportAs.HasError = false;
            bSTDMSaveReportAs.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Default;
            bSTDMSaveReportAs.InvariantText = "";
            bSTDMSaveReportAs.IsSimpleText = true;
            bSTDMSaveReportAs.Name = "bSTDMSaveReportAs";
            bSTDMSaveReportAs.OffIsZero = false;
            bSTDMSaveReportAs.Offline = false;
            bSTDMSaveReportAs.ToolTip = "";
            bSTDMSaveReportAs.ValidationElement = null;
            bSTDMSaveReportAs.ValidationSchema = null;
            bSTDMSaveReportAs.ValidationXPath = null;
            bSTDMSaveReportAs.Value = 0F;
            bSTDMSaveReportAs.Validating += new System.ComponentModel.CancelEventHandler(this.bSTDMSaveReportAs_Validating);
            // 
            // bSTDMSaveTuneAs
            // 
            bSTDMSaveTuneAs.BackColor = System.Drawing.Color.White;
            bSTDMSaveTuneAs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            bSTDMSaveTuneAs.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
            bSTDMSaveTuneAs.ConsoleFontStyle = ElveZa.FontStyleType.Solid;
            bSTDMSaveTuneAs.Cursor = System.Windows.Forms.Cursors.No;
            bSTDMSaveTuneAs.Exclusive = false;
            resources.ApplyResources(this.bSTDMSaveTuneAs, "bSTDMSaveTuneAs");
            bSTDMSaveTuneAs.ForeColor = System.Drawing.Color.Navy;
            bSTDMSaveTuneAs.HasError = false;
            bSTDMSaveTuneAs.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Default;
            bSTDMSaveTuneAs.InvariantText = "";
            bSTDMSaveTuneAs.IsSimpleText = true;
            bSTDMSaveTuneAs.Name = "bSTDMSaveTuneAs";
            bSTDMSaveTuneAs.OffIsZero = false;
            bSTDMSaveTuneAs.Offline = false;
            bSTDMSaveTuneAs.ToolTip = "";
            bSTDMSaveTuneAs.ValidationElement = null;
            bSTDMSaveTuneAs.ValidationSchema = null;
            bSTDMSaveTuneAs.ValidationXPath = null;
            bSTDMSaveTuneAs.Value = 0F;
            bSTDMSaveTuneAs.Validating += new System.ComponentModel.CancelEventHandler(this.bSTDMSaveTuneAs_Validating);
            // 
            // bSTDMSIRMethodName
            // 
            bSTDMSIRMethodName.BackColor = System.Drawing.Color.White;
            bSTDMSIRMethodName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            bSTDMSIRMethodName.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
            bSTDMSIRMethodName.ConsoleFontStyle = ElveZa.FontStyleType.Solid;
            bSTDMSIRMethodName.Exclusive = false;
            resources.ApplyResources(this.bSTDMSIRMethodName, "bSTDMSIRMethodName");
            bSTDMSIRMethodName.ForeColor = System.Drawing.Color.Navy;
            bSTDMSIRMethodName.HasError = false;
            bSTDMSIRMethodName.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Default;
            bSTDMSIRMethodName.InvariantText = "";
            bSTDMSIRMethodName.IsSimpleText = true;
            bSTDMSIRMethodName.Name = "bSTDMSIRMethodName";
            bSTDMSIRMethodName.OffIsZero = false;
            bSTDMSIRMethodName.Offline = false;
            bSTDMSIRMethodName.ToolTip = "";
            bSTDMSIRMethodName.ValidationElement = null;
            bSTDMSIRMethodName.ValidationSchema = null;
            bSTDMSIRMethodName.ValidationXPath = null;
            bSTDMSIRMethodName.Value = 0F;
            bSTDMSIRMethodName.TextChanged += new System.EventHandler(this.bSTDMSIRMethodName_TextChanged);
            bSTDMSIRMethodName.Validating += new System.ComponentModel.CancelEventHandler(this.bSTDMSIRMethodName_Validating);
            // 
            // bSTDMMRMMethodName
            // 
            bSTDMMRMMethodName.BackColor = System.Drawing.Color.White;
            bSTDMMRMMethodName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            bSTDMMRMMethodName.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
            bSTDMMRMMethodName.ConsoleFontStyle = ElveZa.FontStyleType.Solid;
            bSTDMMRMMethodName.Exclusive = false;
            resources.ApplyResources(this.bSTDMMRMMethodName, "bSTDMMRMMethodName");
            bSTDMMRMMethodName.ForeColor = System.Drawing.Color.Navy;
            bSTDMMRMMethodName.HasError = false;
            bSTDMMRMMethodName.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Default;
            bSTDMMRMMethodName.InvariantText = "";
            bSTDMMRMMethodName.IsSimpleText = true;
            bSTDMMRMMethodName.Name = "bSTDMMRMMethodName";
            bSTDMMRMMethodName.OffIsZero = false;
            bSTDMMRMMethodName.Offline = false;
            bSTDMMRMMethodName.ToolTip = "";
            bSTDMMRMMethodName.ValidationElement = null;
            bSTDMMRMMethodName.ValidationSchema = null;
            bSTDMMRMMethodName.ValidationXPath = null;
            bSTDMMRMMethodName.Value = 0F;
            bSTDMMRMMethodName.TextChanged += new System.EventHandler(this.bSTDMMRMMethodName_TextChanged);
            bSTDMMRMMethodName.Validating += new System.ComponentModel.CancelEventHandler(this.bSTDMMRMMethodName_Validating);
            // 
            // bSTDMSaveReportAsBrowseButton
            // 
            resources.ApplyResources(this.bSTDMSaveReportAsBrowseButton, "bSTDMSaveReportAsBrowseButton");
            bSTDMSaveReportAsBrowseButton.BackColor = System.Drawing.Color.White;
            bSTDMSaveReportAsBrowseButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
            bSTDMSaveReportAsBrowseButton.ConsoleFontStyle = ElveZa.FontStyleType.Outline;
            bSTDMSaveReportAsBrowseButton.Exclusive = false;
            bSTDMSaveReportAsBrowseButton.ForeColor = System.Drawing.Color.Black;
            bSTDMSaveReportAsBrowseButton.HasError = false;
            bSTDMSaveReportAsBrowseButton.Name = "bSTDMSaveReportAsBrowseButton";
            bSTDMSaveReportAsBrowseButton.Offline = false;
            bSTDMSaveReportAsBrowseButton.ToolTip = "";
            bSTDMSaveReportAsBrowseButton.UseVisualStyleBackColor = false;
            bSTDMSaveReportAsBrowseButton.Click += new System.EventHandler(this.bSTDMSaveReportAsBrowseButton_Click);
            // 
            // bSTDMSaveTuneAsBrowseButton
            // 
            resources.ApplyResources(this.bSTDMSaveTuneAsBrowseButton, "bSTDMSaveTuneAsBrowseButton");
            bSTDMSaveTuneAsBrowseButton.BackColor = System.Drawing.Color.White;
            bSTDMSaveTuneAsBrowseButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.White;
            bSTDMSaveTuneAsBrowseButton.ConsoleFontStyle = ElveZa.FontStyleType.Outline;
            bSTDMSaveTuneAsBrowseButton.Exclusive = false;
            bSTDMSaveTuneAsBrowseButton.ForeColor = System.Drawing.Color.Black;
            bSTDMSaveTuneAsBrowseButton.HasError = false;
            bSTDMSaveTuneAsBrowseButton.Name = "bSTDMSaveTuneAsBrowseButton";
            bSTDMSaveTuneAsBrowseButton.Offline = false;
            bSTDMSaveTuneAsBrowseButton.ToolTip = "";
            bSTDMSaveTuneAsBrowseButton.UseVisualStyleBackColor = false;
            bSTDMSaveTuneAsBrowseButton.Click += new System.EventHandler(this.bSTDMSaveTuneAsBrowseButton_Click);
            // 
            // bSTDMSaveReportAsLabel
            // 
            resources.ApplyResources(this.bSTDMSaveReportAsLabel, "bSTDMSaveReportAsLabel");
            bSTDMSaveReportAsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            bSTDMSaveReportAsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            bSTDMSaveReportAsLabel.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            bSTDMSaveReportAsLabel.DecimalPlaces = -1;
            bSTDMSaveReportAsLabel.Exclusive = false;
            bSTDMSaveReportAsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            bSTDMSaveReportAsLabel.Name = "bSTDMSaveReportAsLabel";
            bSTDMSaveReportAsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Commas;
            bSTDMSaveReportAsLabel.Offline = false;
            bSTDMSaveReportAsLabel.WordWrap = false;
            // 
            // bSTDMSaveTuneAsLabel
            // 
            resources.ApplyResources(this.bSTDMSaveTuneAsLabel, "bSTDMSaveTuneAsLabel");
            bSTDMSaveTuneAsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            bSTDMSaveTuneAsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            bSTDMSaveTuneAsLabel.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            bSTDMSaveTuneAsLabel.DecimalPlaces = -1;
            bSTDMSaveTuneAsLabel.Exclusive = false;
            bSTDMSaveTuneAsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            bSTDMSaveTuneAsLabel.Name = "bSTDMSaveTuneAsLabel";
            bSTDMSaveTuneAsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Commas;
            bSTDMSaveTuneAsLabel.Offline = false;
            bSTDMSaveTuneAsLabel.WordWrap = false;
            // 
            // bSTDMDevelopMRMCheckBox
            // 
            resources.ApplyResources(this.bSTDMDevelopMRMCheckBox, "bSTDMDevelopMRMCheckBox");
            bSTDMDevelopMRMCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            bSTDMDevelopMRMCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            bSTDMDevelopMRMCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            bSTDMDevelopMRMCheckBox.Exclusive = false;
            bSTDMDevelopMRMCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            bSTDMDevelopMRMCheckBox.HasError = false;
            bSTDMDevelopMRMCheckBox.Name = "bSTDMDevelopMRMCheckBox";
            bSTDMDevelopMRMCheckBox.Offline = false;
            bSTDMDevelopMRMCheckBox.ToolTip = "";
            bSTDMDevelopMRMCheckBox.UseVisualStyleBackColor = false;
            bSTDMDevelopMRMCheckBox.CheckedChanged += new System.EventHandler(this.bSTDMDevelopMRMCheckBox_CheckedChanged);
            // 
            // bSTDMDevelopSIRCheckBox
            // 
            resources.ApplyResources(this.bSTDMDevelopSIRCheckBox, "bSTDMDevelopSIRCheckBox");
            bSTDMDevelopSIRCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            bSTDMDevelopSIRCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.FlatLight2DarkBlue;
            bSTDMDevelopSIRCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.SolidLight1;
            bSTDMDevelopSIRCheckBox.Exclusive = false;
            bSTDMDevelopSIRCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            bSTDMDevelopSIRCheckBox.HasError = false;
        }
    }
}
