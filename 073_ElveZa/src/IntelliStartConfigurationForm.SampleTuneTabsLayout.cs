/*
 * Configures the form's tab controls: resource-driven layout, nesting into group boxes and event
 * handler wiring.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Xsl;
using ElveZa;


namespace ElveZa
{
    public partial class IntelliStartConfigurationForm : ConsoleForm
    {
        #region Methods

        /// <summary>
        /// ApplyResources loads each control's values from the form's resources, keyed by the
        /// control's name.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntelliStartConfigurationForm));

            // 
            // bSTDMDevelopSIRCheckBox
            // 
            this.bSTDMDevelopSIRCheckBox.Name = "bSTDMDevelopSIRCheckBox";
            this.bSTDMDevelopSIRCheckBox.Offline = false;
            this.bSTDMDevelopSIRCheckBox.ToolTip = "";
            this.bSTDMDevelopSIRCheckBox.UseVisualStyleBackColor = false;
            this.bSTDMDevelopSIRCheckBox.CheckedChanged += new System.EventHandler(this.bSTDMDevelopSIRCheckBox_CheckedChanged);

            // 
            // bSTDMPrintDevelopMethodReportCheckBox
            // 
            resources.ApplyResources(this.bSTDMPrintDevelopMethodReportCheckBox, "bSTDMPrintDevelopMethodReportCheckBox");
            this.bSTDMPrintDevelopMethodReportCheckBox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.bSTDMPrintDevelopMethodReportCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.bSTDMPrintDevelopMethodReportCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.bSTDMPrintDevelopMethodReportCheckBox.Exclusive = false;
            this.bSTDMPrintDevelopMethodReportCheckBox.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.bSTDMPrintDevelopMethodReportCheckBox.HasError = false;
            this.bSTDMPrintDevelopMethodReportCheckBox.Name = "bSTDMPrintDevelopMethodReportCheckBox";
            this.bSTDMPrintDevelopMethodReportCheckBox.Offline = false;
            this.bSTDMPrintDevelopMethodReportCheckBox.ToolTip = "";
            this.bSTDMPrintDevelopMethodReportCheckBox.UseVisualStyleBackColor = false;

            // 
            // bSTDMAppendToMethodCheckBox
            // 
            resources.ApplyResources(this.bSTDMAppendToMethodCheckBox, "bSTDMAppendToMethodCheckBox");
            this.bSTDMAppendToMethodCheckBox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.bSTDMAppendToMethodCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.bSTDMAppendToMethodCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.bSTDMAppendToMethodCheckBox.Exclusive = false;
            this.bSTDMAppendToMethodCheckBox.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.bSTDMAppendToMethodCheckBox.HasError = false;
            this.bSTDMAppendToMethodCheckBox.Name = "bSTDMAppendToMethodCheckBox";
            this.bSTDMAppendToMethodCheckBox.Offline = false;
            this.bSTDMAppendToMethodCheckBox.ToolTip = "";
            this.bSTDMAppendToMethodCheckBox.UseVisualStyleBackColor = false;
            this.bSTDMAppendToMethodCheckBox.CheckedChanged += new System.EventHandler(this.bSTDMAppendToMethodCheckBox_CheckedChanged);
            // 
            // bSTDMMRMMethodNameBrowseButton
            // 
            resources.ApplyResources(this.bSTDMMRMMethodNameBrowseButton, "bSTDMMRMMethodNameBrowseButton");
            this.bSTDMMRMMethodNameBrowseButton.BackColor = System.Drawing.Color.White;
            this.bSTDMMRMMethodNameBrowseButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Rectangle;
            this.bSTDMMRMMethodNameBrowseButton.ConsoleFontStyle = ElveZa.FontStyleType.Arial7;
            this.bSTDMMRMMethodNameBrowseButton.Exclusive = false;
            this.bSTDMMRMMethodNameBrowseButton.ForeColor = System.Drawing.Color.Black;
            this.bSTDMMRMMethodNameBrowseButton.HasError = false;
            this.bSTDMMRMMethodNameBrowseButton.Name = "bSTDMMRMMethodNameBrowseButton";
            this.bSTDMMRMMethodNameBrowseButton.Offline = false;
            this.bSTDMMRMMethodNameBrowseButton.ToolTip = "";
            this.bSTDMMRMMethodNameBrowseButton.UseVisualStyleBackColor = false;
            this.bSTDMMRMMethodNameBrowseButton.Click += new EventHandler(bSTDMMRMMethodNameBrowseButton_Click);

            // 
            // bSTDMSIRMethodNameBrowseButton
            // 
            resources.ApplyResources(this.bSTDMSIRMethodNameBrowseButton, "bSTDMSIRMethodNameBrowseButton");
            this.bSTDMSIRMethodNameBrowseButton.BackColor = System.Drawing.Color.White;
            this.bSTDMSIRMethodNameBrowseButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Rectangle;
            this.bSTDMSIRMethodNameBrowseButton.ConsoleFontStyle = ElveZa.FontStyleType.Arial7;
            this.bSTDMSIRMethodNameBrowseButton.Exclusive = false;
            this.bSTDMSIRMethodNameBrowseButton.ForeColor = System.Drawing.Color.Black;
            this.bSTDMSIRMethodNameBrowseButton.HasError = false;
            this.bSTDMSIRMethodNameBrowseButton.Name = "bSTDMSIRMethodNameBrowseButton";
            this.bSTDMSIRMethodNameBrowseButton.Offline = false;
            this.bSTDMSIRMethodNameBrowseButton.ToolTip = "";
            this.bSTDMSIRMethodNameBrowseButton.UseVisualStyleBackColor = false;
            this.bSTDMSIRMethodNameBrowseButton.Click += new EventHandler(bSTDMSIRMethodNameBrowseButton_Click);

            // 
            // bSTDMCompoundDetailsGroupBox
            // 
            resources.ApplyResources(this.bSTDMCompoundDetailsGroupBox, "bSTDMCompoundDetailsGroupBox");
            this.bSTDMCompoundDetailsGroupBox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.bSTDMCompoundDetailsGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.bSTDMCompoundDetailsGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.bSTDMCompoundDetailsGroupBox.Controls.Add(this.bEndMassLowPicBox);
            this.bSTDMCompoundDetailsGroupBox.Controls.Add(this.bCompoundDetailsHelpPicBox);
            this.bSTDMCompoundDetailsGroupBox.Controls.Add(this.bIllegalFormulaErrorPicBox);
            this.bSTDMCompoundDetailsGroupBox.Controls.Add(this.bSTDMMultplyChargedParentsCheckbox);
            this.bSTDMCompoundDetailsGroupBox.Controls.Add(this.bSTDMCompoundsDataGridView);
            this.bSTDMCompoundDetailsGroupBox.Exclusive = false;
            this.bSTDMCompoundDetailsGroupBox.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.bSTDMCompoundDetailsGroupBox.Name = "bSTDMCompoundDetailsGroupBox";
            this.bSTDMCompoundDetailsGroupBox.Offline = false;
            this.bSTDMCompoundDetailsGroupBox.TabStop = false;
            this.bSTDMCompoundDetailsGroupBox.ToolTip = "";
            // 
            // bEndMassLowPicBox
            // 
            resources.ApplyResources(this.bEndMassLowPicBox, "bEndMassLowPicBox");
            this.bEndMassLowPicBox.Name = "bEndMassLowPicBox";
            this.bEndMassLowPicBox.TabStop = false;
            this.bEndMassLowPicBox.Tag = "B_END_MASS_LOW_WARNING";
            this.bEndMassLowPicBox.MouseHover += new EventHandler(this.pictureBox_MouseHover);
            // 
            // bCompoundDetailsHelpPicBox
            // 
            resources.ApplyResources(this.bCompoundDetailsHelpPicBox, "bCompoundDetailsHelpPicBox");
            this.bCompoundDetailsHelpPicBox.Name = "bCompoundDetailsHelpPicBox";
            this.bCompoundDetailsHelpPicBox.TabStop = false;
            this.bCompoundDetailsHelpPicBox.Tag = "B_COMPOUND_DETAILS_HELP";
            this.bCompoundDetailsHelpPicBox.Click += new EventHandler(this.bCompoundDetailsHelpPicBox_Click);
            this.bCompoundDetailsHelpPicBox.MouseHover += new EventHandler(this.pictureBox_MouseHover);
            // 
            // bIllegalFormulaErrorPicBox
            // 
            resources.ApplyResources(this.bIllegalFormulaErrorPicBox, "bIllegalFormulaErrorPicBox");
            this.bIllegalFormulaErrorPicBox.Name = "bIllegalFormulaErrorPicBox";
            this.bIllegalFormulaErrorPicBox.TabStop = false;
            this.bIllegalFormulaErrorPicBox.Tag = "B_ILLEGAL_FORMULA_ERROR";
            this.bIllegalFormulaErrorPicBox.MouseHover += new EventHandler(this.pictureBox_MouseHover);
            // 
            // bSTDMMultplyChargedParentsCheckbox
            // 
            resources.ApplyResources(this.bSTDMMultplyChargedParentsCheckbox, "bSTDMMultplyChargedParentsCheckbox");
            this.bSTDMMultplyChargedParentsCheckbox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.bSTDMMultplyChargedParentsCheckbox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.bSTDMMultplyChargedParentsCheckbox.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.bSTDMMultplyChargedParentsCheckbox.Exclusive = false;
            this.bSTDMMultplyChargedParentsCheckbox.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.bSTDMMultplyChargedParentsCheckbox.HasError = false;
            this.bSTDMMultplyChargedParentsCheckbox.Name = "bSTDMMultplyChargedParentsCheckbox";
            this.bSTDMMultplyChargedParentsCheckbox.Offline = false;
            this.bSTDMMultplyChargedParentsCheckbox.ToolTip = "";
            this.bSTDMMultplyChargedParentsCheckbox.UseVisualStyleBackColor = false;
            this.bSTDMMultplyChargedParentsCheckbox.CheckedChanged += new System.EventHandler(this.bSTDMMultplyChargedParentsCheckbox_CheckedChanged);
            // 
            // bSTDMCompoundsDataGridView
            // 
            this.bSTDMCompoundsDataGridView.AllowUserToAddRows = false;
            this.bSTDMCompoundsDataGridView.AllowUserToDeleteRows = false;
            this.bSTDMCompoundsDataGridView.AllowUserToResizeColumns = false;
            this.bSTDMCompoundsDataGridView.AllowUserToResizeRows = false;
            this.bSTDMCompoundsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.bSTDMCompoundsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.bEnableRow,
            this.bCompoundName,
            this.bCompoundMass,
            this.bIonMode});
            this.bSTDMCompoundsDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            resources.ApplyResources(this.bSTDMCompoundsDataGridView, "bSTDMCompoundsDataGridView");
            this.bSTDMCompoundsDataGridView.Name = "bSTDMCompoundsDataGridView";
            this.bSTDMCompoundsDataGridView.RowHeadersVisible = false;
            this.bSTDMCompoundsDataGridView.RowTemplate.Height = 18;
            this.bSTDMCompoundsDataGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.bSTDMCompoundsDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellValueChanged);
            this.bSTDMCompoundsDataGridView.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellLeave);
            this.bSTDMCompoundsDataGridView.Leave += new System.EventHandler(this.DataGridView_Leave);
            this.bSTDMCompoundsDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DataGridView_CellFormatting);
            this.bSTDMCompoundsDataGridView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DataGridView_EditingControlShowing);
            this.bSTDMCompoundsDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DataGridView_DataError);
            // 
            // bEnableRow
            // 
            resources.ApplyResources(this.bEnableRow, "bEnableRow");
            this.bEnableRow.Name = "bEnableRow";
            // 
            // bCompoundName
            // 
            resources.ApplyResources(this.bCompoundName, "bCompoundName");
            this.bCompoundName.MaxInputLength = 255;
            this.bCompoundName.Name = "bCompoundName";
            this.bCompoundName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // bCompoundMass
            // 
            resources.ApplyResources(this.bCompoundMass, "bCompoundMass");
            this.bCompoundMass.MaxInputLength = 255;
            this.bCompoundMass.Name = "bCompoundMass";
            this.bCompoundMass.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // bIonMode
            // 
            resources.ApplyResources(this.bIonMode, "bIonMode");
            this.bIonMode.Name = "bIonMode";

            // advancedSampleTuneAndMethodDevelopTab
            this.advancedSampleTuneAndMethodDevelopTab.Controls.Add(this.aSTDMPanel);
            this.advancedSampleTuneAndMethodDevelopTab.InactiveBackColor = System.Drawing.Color.Empty;
            this.advancedSampleTuneAndMethodDevelopTab.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.advancedSampleTuneAndMethodDevelopTab.InactiveTextColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.advancedSampleTuneAndMethodDevelopTab, "advancedSampleTuneAndMethodDevelopTab");
            this.advancedSampleTuneAndMethodDevelopTab.Name = "advancedSampleTuneAndMethodDevelopTab";
            this.advancedSampleTuneAndMethodDevelopTab.SelectBackColor = System.Drawing.Color.Empty;
            this.advancedSampleTuneAndMethodDevelopTab.Selected = false;
            this.advancedSampleTuneAndMethodDevelopTab.SelectTextBackColor = System.Drawing.Color.Empty;
            this.advancedSampleTuneAndMethodDevelopTab.SelectTextColor = System.Drawing.Color.Empty;

            // aSTDMPanel
            resources.ApplyResources(this.aSTDMPanel, "aSTDMPanel");
            this.aSTDMPanel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSTDMPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.aSTDMPanel.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.aSTDMPanel.Controls.Add(this.aSTDMFluidicsGroupBox);
            this.aSTDMPanel.Controls.Add(this.aSTDMOptimisationDetailsGroupBox);
            this.aSTDMPanel.Controls.Add(this.aSTDMDaughterDetailsGroupBox);
            this.aSTDMPanel.Controls.Add(this.aSTDMMethodDetailsGroupBox);
            this.aSTDMPanel.Controls.Add(this.aSTDMCompoundDetailsGroupBox);
            this.aSTDMPanel.Exclusive = false;
            this.aSTDMPanel.ForeColor = System.Drawing.Color.SlateGray;
            this.aSTDMPanel.Name = "aSTDMPanel";
            this.aSTDMPanel.Offline = false;
            this.aSTDMPanel.RoundedCorners = true;

            // aSTDMFluidicsGroupBox
            resources.ApplyResources(this.aSTDMFluidicsGroupBox, "aSTDMFluidicsGroupBox");
            this.aSTDMFluidicsGroupBox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSTDMFluidicsGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.aSTDMFluidicsGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.aSTDMFluidicsGroupBox.Controls.Add(this.aSTDMFludicsSampleFlowRate);
            this.aSTDMFluidicsGroupBox.Controls.Add(this.aSTDMFluidicsFlowRateLabel);
            this.aSTDMFluidicsGroupBox.Controls.Add(this.aInletConfigureWarnPicBox);
            this.aSTDMFluidicsGroupBox.Controls.Add(this.aSTDMFluidicsFlowPathDropdown);
            this.aSTDMFluidicsGroupBox.Controls.Add(this.aSTDMFluidicsReservoirDropdown);
            this.aSTDMFluidicsGroupBox.Controls.Add(this.aSTDMFluidicsFlowPathLabel);
            this.aSTDMFluidicsGroupBox.Controls.Add(this.aSTDMFluidicsReservoirLabel);
            this.aSTDMFluidicsGroupBox.Controls.Add(this.aSTDMSampleFlowRateUnitLabel);
            this.aSTDMFluidicsGroupBox.Exclusive = false;
            this.aSTDMFluidicsGroupBox.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSTDMFluidicsGroupBox.Name = "aSTDMFluidicsGroupBox";
            this.aSTDMFluidicsGroupBox.Offline = false;
            this.aSTDMFluidicsGroupBox.TabStop = false;
            this.aSTDMFluidicsGroupBox.ToolTip = "";

            // aSTDMFludicsSampleFlowRate
            this.aSTDMFludicsSampleFlowRate.BackColor = System.Drawing.Color.White;
            this.aSTDMFludicsSampleFlowRate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.aSTDMFludicsSampleFlowRate.ConsoleBackStyle = ElveZa.BackgroundStyleType.Rectangle;
            this.aSTDMFludicsSampleFlowRate.ConsoleFontStyle = ElveZa.FontStyleType.Arial9;
            this.aSTDMFludicsSampleFlowRate.Exclusive = false;
            resources.ApplyResources(this.aSTDMFludicsSampleFlowRate, "aSTDMFludicsSampleFlowRate");
            this.aSTDMFludicsSampleFlowRate.ForeColor = System.Drawing.Color.Navy;
            this.aSTDMFludicsSampleFlowRate.HasError = false;
            this.aSTDMFludicsSampleFlowRate.InitializationType = ConsoleTextBox.InitializationTypeEnum.InitializeFromValue;
            this.aSTDMFludicsSampleFlowRate.InvariantText = "0.0";
            this.aSTDMFludicsSampleFlowRate.Maximum = 400F;
            this.aSTDMFludicsSampleFlowRate.Minimum = 0.2F;
            this.aSTDMFludicsSampleFlowRate.Name = "aSTDMFludicsSampleFlowRate";
            this.aSTDMFludicsSampleFlowRate.OffIsZero = false;
            this.aSTDMFludicsSampleFlowRate.Offline = false;
            this.aSTDMFludicsSampleFlowRate.ToolTip = "";
            this.aSTDMFludicsSampleFlowRate.ValidationElement = null;
            this.aSTDMFludicsSampleFlowRate.ValidationSchema = null;
            this.aSTDMFludicsSampleFlowRate.ValidationXPath = null;
            this.aSTDMFludicsSampleFlowRate.Value = 0F;

            // aSTDMFluidicsFlowRateLabel
            this.aSTDMFluidicsFlowRateLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSTDMFluidicsFlowRateLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.aSTDMFluidicsFlowRateLabel.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.aSTDMFluidicsFlowRateLabel.DecimalPlaces = -1;
            this.aSTDMFluidicsFlowRateLabel.Exclusive = false;
            resources.ApplyResources(this.aSTDMFluidicsFlowRateLabel, "aSTDMFluidicsFlowRateLabel");
            this.aSTDMFluidicsFlowRateLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSTDMFluidicsFlowRateLabel.Name = "aSTDMFluidicsFlowRateLabel";
            this.aSTDMFluidicsFlowRateLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.FixedPoint;
            this.aSTDMFluidicsFlowRateLabel.Offline = false;
            this.aSTDMFluidicsFlowRateLabel.WordWrap = false;

            // aInletConfigureWarnPicBox
            resources.ApplyResources(this.aInletConfigureWarnPicBox, "aInletConfigureWarnPicBox");
            this.aInletConfigureWarnPicBox.Name = "aInletConfigureWarnPicBox";
            this.aInletConfigureWarnPicBox.TabStop = false;
            this.aInletConfigureWarnPicBox.Tag = "A_INLET_CONFIG_WARNING";
            this.aInletConfigureWarnPicBox.MouseHover += new EventHandler(this.pictureBox_MouseHover);

            // aSTDMFluidicsFlowPathDropdown
            this.aSTDMFluidicsFlowPathDropdown.BackColor = System.Drawing.Color.White;
            this.aSTDMFluidicsFlowPathDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.Rectangle;
            this.aSTDMFluidicsFlowPathDropdown.ConsoleFontStyle = ElveZa.FontStyleType.Arial9;
            this.aSTDMFluidicsFlowPathDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aSTDMFluidicsFlowPathDropdown.Exclusive = false;
            resources.ApplyResources(this.aSTDMFluidicsFlowPathDropdown, "aSTDMFluidicsFlowPathDropdown");
            this.aSTDMFluidicsFlowPathDropdown.ForeColor = System.Drawing.Color.Navy;
            this.aSTDMFluidicsFlowPathDropdown.HasError = false;
            this.aSTDMFluidicsFlowPathDropdown.Items.AddRange(new object[] {
                resources.GetString("aSTDMFluidicsFlowPathDropdown.Items"),
                resources.GetString("aSTDMFluidicsFlowPathDropdown.Items1")});
            this.aSTDMFluidicsFlowPathDropdown.Name = "aSTDMFluidicsFlowPathDropdown";
            this.aSTDMFluidicsFlowPathDropdown.Offline = false;
            this.aSTDMFluidicsFlowPathDropdown.ToolTip = "";
            this.aSTDMFluidicsFlowPathDropdown.SelectedIndexChanged += new System.EventHandler(this.aSTDMFluidicsFlowPathDropdown_SelectedIndexChanged);

            // aSTDMFluidicsReservoirDropdown
            this.aSTDMFluidicsReservoirDropdown.BackColor = System.Drawing.Color.White;
            this.aSTDMFluidicsReservoirDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.Rectangle;
            this.aSTDMFluidicsReservoirDropdown.ConsoleFontStyle = ElveZa.FontStyleType.Arial9;
            this.aSTDMFluidicsReservoirDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aSTDMFluidicsReservoirDropdown.Exclusive = false;
            resources.ApplyResources(this.aSTDMFluidicsReservoirDropdown, "aSTDMFluidicsReservoirDropdown");
            this.aSTDMFluidicsReservoirDropdown.ForeColor = System.Drawing.Color.Navy;
            this.aSTDMFluidicsReservoirDropdown.HasError = false;
            this.aSTDMFluidicsReservoirDropdown.Items.AddRange(new object[] {
                resources.GetString("aSTDMFluidicsReservoirDropdown.Items"),
                resources.GetString("aSTDMFluidicsReservoirDropdown.Items1"),
                resources.GetString("aSTDMFluidicsReservoirDropdown.Items2")});
            this.aSTDMFluidicsReservoirDropdown.Name = "aSTDMFluidicsReservoirDropdown";
            this.aSTDMFluidicsReservoirDropdown.Offline = false;
            this.aSTDMFluidicsReservoirDropdown.ToolTip = "";

            // aSTDMFluidicsFlowPathLabel
            this.aSTDMFluidicsFlowPathLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSTDMFluidicsFlowPathLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.aSTDMFluidicsFlowPathLabel.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.aSTDMFluidicsFlowPathLabel.DecimalPlaces = -1;
            this.aSTDMFluidicsFlowPathLabel.Exclusive = false;
            resources.ApplyResources(this.aSTDMFluidicsFlowPathLabel, "aSTDMFluidicsFlowPathLabel");
            this.aSTDMFluidicsFlowPathLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSTDMFluidicsFlowPathLabel.Name = "aSTDMFluidicsFlowPathLabel";
            this.aSTDMFluidicsFlowPathLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.FixedPoint;
            this.aSTDMFluidicsFlowPathLabel.Offline = false;
            this.aSTDMFluidicsFlowPathLabel.WordWrap = false;

            // aSTDMFluidicsReservoirLabel
            this.aSTDMFluidicsReservoirLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSTDMFluidicsReservoirLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.aSTDMFluidicsReservoirLabel.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.aSTDMFluidicsReservoirLabel.DecimalPlaces = -1;
            this.aSTDMFluidicsReservoirLabel.Exclusive = false;
            resources.ApplyResources(this.aSTDMFluidicsReservoirLabel, "aSTDMFluidicsReservoirLabel");
            this.aSTDMFluidicsReservoirLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSTDMFluidicsReservoirLabel.Name = "aSTDMFluidicsReservoirLabel";
            this.aSTDMFluidicsReservoirLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.FixedPoint;
            this.aSTDMFluidicsReservoirLabel.Offline = false;
            this.aSTDMFluidicsReservoirLabel.WordWrap = false;

            // aSTDMSampleFlowRateUnitLabel
            this.aSTDMSampleFlowRateUnitLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSTDMSampleFlowRateUnitLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.aSTDMSampleFlowRateUnitLabel.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.aSTDMSampleFlowRateUnitLabel.DecimalPlaces = -1;
            this.aSTDMSampleFlowRateUnitLabel.Exclusive = false;
            resources.ApplyResources(this.aSTDMSampleFlowRateUnitLabel, "aSTDMSampleFlowRateUnitLabel");
            this.aSTDMSampleFlowRateUnitLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSTDMSampleFlowRateUnitLabel.Name = "aSTDMSampleFlowRateUnitLabel";
            this.aSTDMSampleFlowRateUnitLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.FixedPoint;
            this.aSTDMSampleFlowRateUnitLabel.Offline = false;
            this.aSTDMSampleFlowRateUnitLabel.WordWrap = false;

            // aSTDMOptimisationDetailsGroupBox
            resources.ApplyResources(this.aSTDMOptimisationDetailsGroupBox, "aSTDMOptimisationDetailsGroupBox");
            this.aSTDMOptimisationDetailsGroupBox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSTDMOptimisationDetailsGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.aSTDMOptimisationDetailsGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.aSTDMOptimisationDetailsGroupBox.Controls.Add(this.aSTDMConeVoltageRangeUnitsLabel);
            this.aSTDMOptimisationDetailsGroupBox.Controls.Add(this.aSTDMCollisionEnergyRangeUnitsLabel);
            this.aSTDMOptimisationDetailsGroupBox.Controls.Add(this.aSTDMCollisionEnergyRangeDropdown);
            this.aSTDMOptimisationDetailsGroupBox.Controls.Add(this.aSTDMConeVoltageRangeDropdown);
            this.aSTDMOptimisationDetailsGroupBox.Controls.Add(this.aSTDMCollisionEnergyRangeLabel);
            this.aSTDMOptimisationDetailsGroupBox.Controls.Add(this.aSTDMConeVoltageRangeLabel);
            this.aSTDMOptimisationDetailsGroupBox.Exclusive = false;
            this.aSTDMOptimisationDetailsGroupBox.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSTDMOptimisationDetailsGroupBox.Name = "aSTDMOptimisationDetailsGroupBox";
            this.aSTDMOptimisationDetailsGroupBox.Offline = false;
            this.aSTDMOptimisationDetailsGroupBox.TabStop = false;
            this.aSTDMOptimisationDetailsGroupBox.ToolTip = "";

            // aSTDMConeVoltageRangeUnitsLabel
            this.aSTDMConeVoltageRangeUnitsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSTDMConeVoltageRangeUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.aSTDMConeVoltageRangeUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.aSTDMConeVoltageRangeUnitsLabel.DecimalPlaces = -1;
            this.aSTDMConeVoltageRangeUnitsLabel.Exclusive = false;
            resources.ApplyResources(this.aSTDMConeVoltageRangeUnitsLabel, "aSTDMConeVoltageRangeUnitsLabel");
            this.aSTDMConeVoltageRangeUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSTDMConeVoltageRangeUnitsLabel.Name = "aSTDMConeVoltageRangeUnitsLabel";
            this.aSTDMConeVoltageRangeUnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.FixedPoint;
            this.aSTDMConeVoltageRangeUnitsLabel.Offline = false;
            this.aSTDMConeVoltageRangeUnitsLabel.WordWrap = false;

            // aSTDMCollisionEnergyRangeUnitsLabel
            this.aSTDMCollisionEnergyRangeUnitsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSTDMCollisionEnergyRangeUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.aSTDMCollisionEnergyRangeUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.aSTDMCollisionEnergyRangeUnitsLabel.DecimalPlaces = -1;
            this.aSTDMCollisionEnergyRangeUnitsLabel.Exclusive = false;
            resources.ApplyResources(this.aSTDMCollisionEnergyRangeUnitsLabel, "aSTDMCollisionEnergyRangeUnitsLabel");
            this.aSTDMCollisionEnergyRangeUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSTDMCollisionEnergyRangeUnitsLabel.Name = "aSTDMCollisionEnergyRangeUnitsLabel";
            this.aSTDMCollisionEnergyRangeUnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.FixedPoint;
            this.aSTDMCollisionEnergyRangeUnitsLabel.Offline = false;
            this.aSTDMCollisionEnergyRangeUnitsLabel.WordWrap = false;

            // aSTDMCollisionEnergyRangeDropdown
            this.aSTDMCollisionEnergyRangeDropdown.BackColor = System.Drawing.Color.White;
            this.aSTDMCollisionEnergyRangeDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.Rectangle;
            this.aSTDMCollisionEnergyRangeDropdown.ConsoleFontStyle = ElveZa.FontStyleType.Arial9;
            this.aSTDMCollisionEnergyRangeDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aSTDMCollisionEnergyRangeDropdown.Exclusive = false;
            resources.ApplyResources(this.aSTDMCollisionEnergyRangeDropdown, "aSTDMCollisionEnergyRangeDropdown");
            this.aSTDMCollisionEnergyRangeDropdown.ForeColor = System.Drawing.Color.Navy;
            this.aSTDMCollisionEnergyRangeDropdown.FormattingEnabled = true;
            this.aSTDMCollisionEnergyRangeDropdown.HasError = false;
            this.aSTDMCollisionEnergyRangeDropdown.Name = "aSTDMCollisionEnergyRangeDropdown";
            this.aSTDMCollisionEnergyRangeDropdown.Offline = false;
            this.aSTDMCollisionEnergyRangeDropdown.ToolTip = "";
            this.aSTDMCollisionEnergyRangeDropdown.MouseHover += new System.EventHandler(this.dropDown_MouseHover);
            this.aSTDMCollisionEnergyRangeDropdown.SelectedIndexChanged += new System.EventHandler(this.CollisionEnergyRangeDropdown_SelectedIndexChanged);
            this.aSTDMCollisionEnergyRangeDropdown.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.aSTDMCollisionEnergyRangeDropdown_Format);

            // aSTDMConeVoltageRangeDropdown
            this.aSTDMConeVoltageRangeDropdown.BackColor = System.Drawing.Color.White;
            this.aSTDMConeVoltageRangeDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.Rectangle;
            this.aSTDMConeVoltageRangeDropdown.ConsoleFontStyle = ElveZa.FontStyleType.Arial9;
            this.aSTDMConeVoltageRangeDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aSTDMConeVoltageRangeDropdown.Exclusive = false;
            resources.ApplyResources(this.aSTDMConeVoltageRangeDropdown, "aSTDMConeVoltageRangeDropdown");
            this.aSTDMConeVoltageRangeDropdown.ForeColor = System.Drawing.Color.Navy;
            this.aSTDMConeVoltageRangeDropdown.FormattingEnabled = true;
            this.aSTDMConeVoltageRangeDropdown.HasError = false;
            this.aSTDMConeVoltageRangeDropdown.Name = "aSTDMConeVoltageRangeDropdown";
            this.aSTDMConeVoltageRangeDropdown.Offline = false;
            this.aSTDMConeVoltageRangeDropdown.ToolTip = "";
            this.aSTDMConeVoltageRangeDropdown.MouseHover += new System.EventHandler(this.dropDown_MouseHover);
            this.aSTDMConeVoltageRangeDropdown.SelectedIndexChanged += new System.EventHandler(this.ConeVoltageRangeDropdown_SelectedIndexChanged);
            this.aSTDMConeVoltageRangeDropdown.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.aSTDMConeVoltageRangeDropdown_Format);

            // aSTDMCollisionEnergyRangeLabel
            resources.ApplyResources(this.aSTDMCollisionEnergyRangeLabel, "aSTDMCollisionEnergyRangeLabel");
            this.aSTDMCollisionEnergyRangeLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSTDMCollisionEnergyRangeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.aSTDMCollisionEnergyRangeLabel.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.aSTDMCollisionEnergyRangeLabel.DecimalPlaces = -1;
            this.aSTDMCollisionEnergyRangeLabel.Exclusive = false;
            this.aSTDMCollisionEnergyRangeLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSTDMCollisionEnergyRangeLabel.Name = "aSTDMCollisionEnergyRangeLabel";
            this.aSTDMCollisionEnergyRangeLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.FixedPoint;
            this.aSTDMCollisionEnergyRangeLabel.Offline = false;
            this.aSTDMCollisionEnergyRangeLabel.WordWrap = false;

            // aSTDMConeVoltageRangeLabel
            resources.ApplyResources(this.aSTDMConeVoltageRangeLabel, "aSTDMConeVoltageRangeLabel");
            this.aSTDMConeVoltageRangeLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSTDMConeVoltageRangeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.aSTDMConeVoltageRangeLabel.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.aSTDMConeVoltageRangeLabel.DecimalPlaces = -1;
            this.aSTDMConeVoltageRangeLabel.Exclusive = false;
            this.aSTDMConeVoltageRangeLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSTDMConeVoltageRangeLabel.Name = "aSTDMConeVoltageRangeLabel";
            this.aSTDMConeVoltageRangeLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.FixedPoint;
            this.aSTDMConeVoltageRangeLabel.Offline = false;
            this.aSTDMConeVoltageRangeLabel.WordWrap = false;

            // aSTDMDaughterDetailsGroupBox
            resources.ApplyResources(this.aSTDMDaughterDetailsGroupBox, "aSTDMDaughterDetailsGroupBox");
            this.aSTDMDaughterDetailsGroupBox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSTDMDaughterDetailsGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.aSTDMDaughterDetailsGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.aSTDMDaughterDetailsGroupBox.Controls.Add(this.aLowFragIonErrorPicBox);
            this.aSTDMDaughterDetailsGroupBox.Controls.Add(this.aLowFragIonWarnPicBox);
            this.aSTDMDaughterDetailsGroupBox.Controls.Add(this.aMRMtracesHelpPicBox);
            this.aSTDMDaughterDetailsGroupBox.Controls.Add(this.aSTDMLowestFragmentIon);
            this.aSTDMDaughterDetailsGroupBox.Controls.Add(this.aSTDMExcludeLossesButton);
            this.aSTDMDaughterDetailsGroupBox.Controls.Add(this.aSTDMLowestFragmentIonUnitsLabel);
            this.aSTDMDaughterDetailsGroupBox.Controls.Add(this.aSTDMNumberOfTracesDropdown);
            this.aSTDMDaughterDetailsGroupBox.Controls.Add(this.aSTDMLowestFragmentIonLabel);
            this.aSTDMDaughterDetailsGroupBox.Controls.Add(this.aSTDMNumberOfTracesLabel);
            this.aSTDMDaughterDetailsGroupBox.Exclusive = false;
            this.aSTDMDaughterDetailsGroupBox.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSTDMDaughterDetailsGroupBox.Name = "aSTDMDaughterDetailsGroupBox";
            this.aSTDMDaughterDetailsGroupBox.Offline = false;
            this.aSTDMDaughterDetailsGroupBox.TabStop = false;
            this.aSTDMDaughterDetailsGroupBox.ToolTip = "";

            // aLowFragIonErrorPicBox
            resources.ApplyResources(this.aLowFragIonErrorPicBox, "aLowFragIonErrorPicBox");
            this.aLowFragIonErrorPicBox.Name = "aLowFragIonErrorPicBox";
            this.aLowFragIonErrorPicBox.TabStop = false;
            this.aLowFragIonErrorPicBox.Tag = "A_LOW_FRAG_ION_ERROR";
            this.aLowFragIonErrorPicBox.MouseHover += new EventHandler(this.pictureBox_MouseHover);

            // aLowFragIonWarnPicBox
            resources.ApplyResources(this.aLowFragIonWarnPicBox, "aLowFragIonWarnPicBox");
            this.aLowFragIonWarnPicBox.Name = "aLowFragIonWarnPicBox";
            this.aLowFragIonWarnPicBox.TabStop = false;
            this.aLowFragIonWarnPicBox.Tag = "A_LOW_FRAG_ION_WARN";
            this.aLowFragIonWarnPicBox.MouseHover += new EventHandler(this.pictureBox_MouseHover);

            // aMRMtracesHelpPicBox
            resources.ApplyResources(this.aMRMtracesHelpPicBox, "aMRMtracesHelpPicBox");
            this.aMRMtracesHelpPicBox.Name = "aMRMtracesHelpPicBox";
            this.aMRMtracesHelpPicBox.TabStop = false;
            this.aMRMtracesHelpPicBox.Tag = "A_MRM_TRACES_HELP";
            this.aMRMtracesHelpPicBox.Click += new EventHandler(this.MRMtracesHelpPicBox_Click);
            this.aMRMtracesHelpPicBox.MouseHover += new EventHandler(this.pictureBox_MouseHover);

            // aSTDMLowestFragmentIon
            this.aSTDMLowestFragmentIon.BackColor = System.Drawing.Color.White;
            this.aSTDMLowestFragmentIon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.aSTDMLowestFragmentIon.ConsoleBackStyle = ElveZa.BackgroundStyleType.Rectangle;
            this.aSTDMLowestFragmentIon.ConsoleFontStyle = ElveZa.FontStyleType.Arial9;
            this.aSTDMLowestFragmentIon.Exclusive = false;
            resources.ApplyResources(this.aSTDMLowestFragmentIon, "aSTDMLowestFragmentIon");
            this.aSTDMLowestFragmentIon.ForeColor = System.Drawing.Color.Navy;
            this.aSTDMLowestFragmentIon.HasError = false;
            this.aSTDMLowestFragmentIon.InitializationType = ConsoleTextBox.InitializationTypeEnum.InitializeFromValue;
            this.aSTDMLowestFragmentIon.InvariantText = "70.0";
            this.aSTDMLowestFragmentIon.Maximum = 2048F;
            this.aSTDMLowestFragmentIon.Minimum = 2F;
            this.aSTDMLowestFragmentIon.Name = "aSTDMLowestFragmentIon";
            this.aSTDMLowestFragmentIon.OffIsZero = false;
            this.aSTDMLowestFragmentIon.Offline = false;
            this.aSTDMLowestFragmentIon.ToolTip = "";
            this.aSTDMLowestFragmentIon.ValidationElement = null;
            this.aSTDMLowestFragmentIon.ValidationSchema = null;
            this.aSTDMLowestFragmentIon.ValidationXPath = null;
            this.aSTDMLowestFragmentIon.Value = 70F;
            this.aSTDMLowestFragmentIon.TextChanged += new System.EventHandler(this.aSTDMLowestFragmentIon_TextChanged);

            // aSTDMExcludeLossesButton
            this.aSTDMExcludeLossesButton.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSTDMExcludeLossesButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.aSTDMExcludeLossesButton.ConsoleFontStyle = ElveZa.FontStyleType.Arial7;
            this.aSTDMExcludeLossesButton.Exclusive = false;
            resources.ApplyResources(this.aSTDMExcludeLossesButton, "aSTDMExcludeLossesButton");
            this.aSTDMExcludeLossesButton.ForeColor = System.Drawing.Color.Black;
            this.aSTDMExcludeLossesButton.HasError = false;
            this.aSTDMExcludeLossesButton.Name = "aSTDMExcludeLossesButton";
            this.aSTDMExcludeLossesButton.Offline = false;
            this.aSTDMExcludeLossesButton.ToolTip = "";
            this.aSTDMExcludeLossesButton.UseVisualStyleBackColor = false;
            this.aSTDMExcludeLossesButton.Click += new EventHandler(aSTDMExcludeLossesButton_Click);

            // aSTDMLowestFragmentIonUnitsLabel
            this.aSTDMLowestFragmentIonUnitsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSTDMLowestFragmentIonUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.aSTDMLowestFragmentIonUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.aSTDMLowestFragmentIonUnitsLabel.DecimalPlaces = -1;
            this.aSTDMLowestFragmentIonUnitsLabel.Exclusive = false;
            resources.ApplyResources(this.aSTDMLowestFragmentIonUnitsLabel, "aSTDMLowestFragmentIonUnitsLabel");
            this.aSTDMLowestFragmentIonUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSTDMLowestFragmentIonUnitsLabel.Name = "aSTDMLowestFragmentIonUnitsLabel";
            this.aSTDMLowestFragmentIonUnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.FixedPoint;
            this.aSTDMLowestFragmentIonUnitsLabel.Offline = false;
            this.aSTDMLowestFragmentIonUnitsLabel.WordWrap = false;

            // aSTDMNumberOfTracesDropdown
            this.aSTDMNumberOfTracesDropdown.BackColor = System.Drawing.Color.White;
            this.aSTDMNumberOfTracesDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.Rectangle;
            this.aSTDMNumberOfTracesDropdown.ConsoleFontStyle = ElveZa.FontStyleType.Arial9;
            this.aSTDMNumberOfTracesDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aSTDMNumberOfTracesDropdown.Exclusive = false;
            resources.ApplyResources(this.aSTDMNumberOfTracesDropdown, "aSTDMNumberOfTracesDropdown");
            this.aSTDMNumberOfTracesDropdown.ForeColor = System.Drawing.Color.Navy;
            this.aSTDMNumberOfTracesDropdown.FormattingEnabled = true;
            this.aSTDMNumberOfTracesDropdown.HasError = false;
            this.aSTDMNumberOfTracesDropdown.Items.AddRange(new object[] {
                resources.GetString("aSTDMNumberOfTracesDropdown.Items"),
                resources.GetString("aSTDMNumberOfTracesDropdown.Items1"),
                resources.GetString("aSTDMNumberOfTracesDropdown.Items2"),
                resources.GetString("aSTDMNumberOfTracesDropdown.Items3"),
                resources.GetString("aSTDMNumberOfTracesDropdown.Items4")});
            this.aSTDMNumberOfTracesDropdown.Name = "aSTDMNumberOfTracesDropdown";
            this.aSTDMNumberOfTracesDropdown.Offline = false;
            this.aSTDMNumberOfTracesDropdown.ToolTip = "";

            // aSTDMLowestFragmentIonLabel
            resources.ApplyResources(this.aSTDMLowestFragmentIonLabel, "aSTDMLowestFragmentIonLabel");
            this.aSTDMLowestFragmentIonLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSTDMLowestFragmentIonLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.aSTDMLowestFragmentIonLabel.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.aSTDMLowestFragmentIonLabel.DecimalPlaces = -1;
            this.aSTDMLowestFragmentIonLabel.Exclusive = false;
            this.aSTDMLowestFragmentIonLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSTDMLowestFragmentIonLabel.Name = "aSTDMLowestFragmentIonLabel";
            this.aSTDMLowestFragmentIonLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.FixedPoint;
            this.aSTDMLowestFragmentIonLabel.Offline = false;
            this.aSTDMLowestFragmentIonLabel.WordWrap = false;

            // aSTDMNumberOfTracesLabel
            resources.ApplyResources(this.aSTDMNumberOfTracesLabel, "aSTDMNumberOfTracesLabel");
            this.aSTDMNumberOfTracesLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSTDMNumberOfTracesLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.aSTDMNumberOfTracesLabel.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.aSTDMNumberOfTracesLabel.DecimalPlaces = -1;
            this.aSTDMNumberOfTracesLabel.Exclusive = false;
            this.aSTDMNumberOfTracesLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSTDMNumberOfTracesLabel.Name = "aSTDMNumberOfTracesLabel";
            this.aSTDMNumberOfTracesLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.FixedPoint;
            this.aSTDMNumberOfTracesLabel.Offline = false;
            this.aSTDMNumberOfTracesLabel.WordWrap = false;

            // aSTDMMethodDetailsGroupBox
            resources.ApplyResources(this.aSTDMMethodDetailsGroupBox, "aSTDMMethodDetailsGroupBox");
            this.aSTDMMethodDetailsGroupBox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSTDMMethodDetailsGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.aSTDMMethodDetailsGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.aSTDMMethodDetailsGroupBox.Controls.Add(this.aSTDMKeepHTMLDevelopMethodReportCheckBox);
            this.aSTDMMethodDetailsGroupBox.Controls.Add(this.aSTDMPrintPDFDevelopMethodReportCheckBox);
            this.aSTDMMethodDetailsGroupBox.Controls.Add(this.aSTDMExportLCMSWarnPicBox);
            this.aSTDMMethodDetailsGroupBox.Controls.Add(this.aSTDMExportLCMSCheckBox);
            this.aSTDMMethodDetailsGroupBox.Controls.Add(this.aInvokeMOPageCheckBox);
            this.aSTDMMethodDetailsGroupBox.Controls.Add(this.aNewSampleUnavailablePicBox);
            this.aSTDMMethodDetailsGroupBox.Controls.Add(this.aSTDMOverwriteMethodWarnPicBox);
            this.aSTDMMethodDetailsGroupBox.Controls.Add(this.aSTDMLoadSampleTune);
            this.aSTDMMethodDetailsGroupBox.Controls.Add(this.aSTDMCreateSampleTune);
            this.aSTDMMethodDetailsGroupBox.Controls.Add(this.aSTDMSaveReportAs);
            this.aSTDMMethodDetailsGroupBox.Controls.Add(this.aSTDMSaveTuneAs);
            this.aSTDMMethodDetailsGroupBox.Controls.Add(this.aSTDMSIRMethodName);
            this.aSTDMMethodDetailsGroupBox.Controls.Add(this.aSTDMMRMMethodName);
            this.aSTDMMethodDetailsGroupBox.Controls.Add(this.aSTDMSaveReportAsBrowseButton);
            this.aSTDMMethodDetailsGroupBox.Controls.Add(this.aSTDMSaveTuneAsBrowseButton);
            this.aSTDMMethodDetailsGroupBox.Controls.Add(this.aSTDMSaveReportAsLabel);
            this.aSTDMMethodDetailsGroupBox.Controls.Add(this.aSTDMSaveTuneAsLabel);
            this.aSTDMMethodDetailsGroupBox.Controls.Add(this.aSTDMDevelopMRMCheckBox);
            this.aSTDMMethodDetailsGroupBox.Controls.Add(this.aSTDMDevelopSIRCheckBox);
            this.aSTDMMethodDetailsGroupBox.Controls.Add(this.aSTDMPrintDevelopMethodReportCheckBox);
            this.aSTDMMethodDetailsGroupBox.Controls.Add(this.aSTDMAppendToMethodCheckBox);
            this.aSTDMMethodDetailsGroupBox.Controls.Add(this.aSTDMMRMMethodNameBrowseButton);
            this.aSTDMMethodDetailsGroupBox.Controls.Add(this.aSTDMSIRMethodNameBrowseButton);
            this.aSTDMMethodDetailsGroupBox.Exclusive = false;
            this.aSTDMMethodDetailsGroupBox.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSTDMMethodDetailsGroupBox.Name = "aSTDMMethodDetailsGroupBox";
            this.aSTDMMethodDetailsGroupBox.Offline = false;
            this.aSTDMMethodDetailsGroupBox.TabStop = false;
            this.aSTDMMethodDetailsGroupBox.ToolTip = "";

            // aSTDMKeepHTMLDevelopMethodReportCheckBox
            resources.ApplyResources(this.aSTDMKeepHTMLDevelopMethodReportCheckBox, "aSTDMKeepHTMLDevelopMethodReportCheckBox");
            this.aSTDMKeepHTMLDevelopMethodReportCheckBox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSTDMKeepHTMLDevelopMethodReportCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.aSTDMKeepHTMLDevelopMethodReportCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.aSTDMKeepHTMLDevelopMethodReportCheckBox.Exclusive = false;
            this.aSTDMKeepHTMLDevelopMethodReportCheckBox.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSTDMKeepHTMLDevelopMethodReportCheckBox.HasError = false;
            this.aSTDMKeepHTMLDevelopMethodReportCheckBox.Name = "aSTDMKeepHTMLDevelopMethodReportCheckBox";
            this.aSTDMKeepHTMLDevelopMethodReportCheckBox.Offline = false;
            this.aSTDMKeepHTMLDevelopMethodReportCheckBox.ToolTip = "";
            this.aSTDMKeepHTMLDevelopMethodReportCheckBox.UseVisualStyleBackColor = false;

            // aSTDMPrintPDFDevelopMethodReportCheckBox
            resources.ApplyResources(this.aSTDMPrintPDFDevelopMethodReportCheckBox, "aSTDMPrintPDFDevelopMethodReportCheckBox");
            this.aSTDMPrintPDFDevelopMethodReportCheckBox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSTDMPrintPDFDevelopMethodReportCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.aSTDMPrintPDFDevelopMethodReportCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.aSTDMPrintPDFDevelopMethodReportCheckBox.Exclusive = false;
            this.aSTDMPrintPDFDevelopMethodReportCheckBox.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSTDMPrintPDFDevelopMethodReportCheckBox.HasError = false;
            this.aSTDMPrintPDFDevelopMethodReportCheckBox.Name = "aSTDMPrintPDFDevelopMethodReportCheckBox";
            this.aSTDMPrintPDFDevelopMethodReportCheckBox.Offline = false;
            this.aSTDMPrintPDFDevelopMethodReportCheckBox.ToolTip = "";
            this.aSTDMPrintPDFDevelopMethodReportCheckBox.UseVisualStyleBackColor = false;

            // aSTDMExportLCMSWarnPicBox
            resources.ApplyResources(this.aSTDMExportLCMSWarnPicBox, "aSTDMExportLCMSWarnPicBox");
            this.aSTDMExportLCMSWarnPicBox.Name = "aSTDMExportLCMSWarnPicBox";
            this.aSTDMExportLCMSWarnPicBox.TabStop = false;
            this.aSTDMExportLCMSWarnPicBox.Tag = "EXPORT_LCMS_WARNING";
            this.aSTDMExportLCMSWarnPicBox.MouseHover += new EventHandler(this.pictureBox_MouseHover);

            // aSTDMExportLCMSCheckBox
            resources.ApplyResources(this.aSTDMExportLCMSCheckBox, "aSTDMExportLCMSCheckBox");
            this.aSTDMExportLCMSCheckBox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSTDMExportLCMSCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.aSTDMExportLCMSCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.aSTDMExportLCMSCheckBox.Exclusive = false;
            this.aSTDMExportLCMSCheckBox.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSTDMExportLCMSCheckBox.HasError = false;
            this.aSTDMExportLCMSCheckBox.Name = "aSTDMExportLCMSCheckBox";
            this.aSTDMExportLCMSCheckBox.Offline = false;
            this.aSTDMExportLCMSCheckBox.ToolTip = "";
            this.aSTDMExportLCMSCheckBox.UseVisualStyleBackColor = false;

            // aInvokeMOPageCheckBox
            resources.ApplyResources(this.aInvokeMOPageCheckBox, "aInvokeMOPageCheckBox");
            this.aInvokeMOPageCheckBox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aInvokeMOPageCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.aInvokeMOPageCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.aInvokeMOPageCheckBox.Exclusive = false;
            this.aInvokeMOPageCheckBox.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aInvokeMOPageCheckBox.HasError = false;
            this.aInvokeMOPageCheckBox.Name = "aInvokeMOPageCheckBox";
            this.aInvokeMOPageCheckBox.Offline = false;
            this.aInvokeMOPageCheckBox.ToolTip = "";
            this.aInvokeMOPageCheckBox.UseVisualStyleBackColor = false;

            // aNewSampleUnavailablePicBox
            resources.ApplyResources(this.aNewSampleUnavailablePicBox, "aNewSampleUnavailablePicBox");
            this.aNewSampleUnavailablePicBox.Name = "aNewSampleUnavailablePicBox";
            this.aNewSampleUnavailablePicBox.TabStop = false;
            this.aNewSampleUnavailablePicBox.Tag = "A_NEW_SAMPLE_UNAVAILABLE";
            this.aNewSampleUnavailablePicBox.Click += new EventHandler(this.aNewSampleUnavailablePicBox_Click);
            this.aNewSampleUnavailablePicBox.MouseHover += new EventHandler(this.pictureBox_MouseHover);

            // aSTDMOverwriteMethodWarnPicBox
            resources.ApplyResources(this.aSTDMOverwriteMethodWarnPicBox, "aSTDMOverwriteMethodWarnPicBox");
            this.aSTDMOverwriteMethodWarnPicBox.Name = "aSTDMOverwriteMethodWarnPicBox";
            this.aSTDMOverwriteMethodWarnPicBox.TabStop = false;
            this.aSTDMOverwriteMethodWarnPicBox.Tag = "A_STDM_OVERWRITE_METHOD_WARNING";
            this.aSTDMOverwriteMethodWarnPicBox.MouseHover += new EventHandler(this.pictureBox_MouseHover);

            // aSTDMLoadSampleTune
            resources.ApplyResources(this.aSTDMLoadSampleTune, "aSTDMLoadSampleTune");
            this.aSTDMLoadSampleTune.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSTDMLoadSampleTune.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.aSTDMLoadSampleTune.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.aSTDMLoadSampleTune.Exclusive = false;
            this.aSTDMLoadSampleTune.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSTDMLoadSampleTune.HasError = false;
            this.aSTDMLoadSampleTune.Name = "aSTDMLoadSampleTune";
            this.aSTDMLoadSampleTune.Offline = false;
            this.aSTDMLoadSampleTune.TabStop = true;
            this.aSTDMLoadSampleTune.ToolTip = "";
            this.aSTDMLoadSampleTune.UseVisualStyleBackColor = false;
            this.aSTDMLoadSampleTune.CheckedChanged += new System.EventHandler(this.aSTDMLoadSampleTune_CheckedChanged);

            // aSTDMCreateSampleTune
            resources.ApplyResources(this.aSTDMCreateSampleTune, "aSTDMCreateSampleTune");
            this.aSTDMCreateSampleTune.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aSTDMCreateSampleTune.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ellipse;
            this.aSTDMCreateSampleTune.ConsoleFontStyle = ElveZa.FontStyleType.Arial8Bold;
            this.aSTDMCreateSampleTune.Exclusive = false;
            this.aSTDMCreateSampleTune.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.aSTDMCreateSampleTune.HasError = false;
            this.aSTDMCreateSampleTune.Name = "aSTDMCreateSampleTune";
            this.aSTDMCreateSampleTune.Offline = false;
            this.aSTDMCreateSampleTune.TabStop = true;
            this.aSTDMCreateSampleTune.ToolTip = "";
            this.aSTDMCreateSampleTune.UseVisualStyleBackColor = false;
            this.aSTDMCreateSampleTune.CheckedChanged += new System.EventHandler(this.aSTDMCreateSampleTune_CheckedChanged);

            // aSTDMSaveReportAs
            this.aSTDMSaveReportAs.BackColor = System.Drawing.Color.White;
            this.aSTDMSaveReportAs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.aSTDMSaveReportAs.ConsoleBackStyle = ElveZa.BackgroundStyleType.Rectangle;
            this.aSTDMSaveReportAs.ConsoleFontStyle = ElveZa.FontStyleType.Arial9;
            this.aSTDMSaveReportAs.Exclusive = false;
            resources.ApplyResources(this.aSTDMSaveReportAs, "aSTDMSaveReportAs");
            this.aSTDMSaveReportAs.ForeColor = System.Drawing.Color.Navy;
            this.aSTDMSaveReportAs.HasError = false;
            this.aSTDMSaveReportAs.InitializationType = ConsoleTextBox.InitializationTypeEnum.InitializeFromValue;
            this.aSTDMSaveReportAs.InvariantText = "";
            this.aSTDMSaveReportAs.IsSimpleText = true;
            this.aSTDMSaveReportAs.Name = "aSTDMSaveReportAs";
            this.aSTDMSaveReportAs.OffIsZero = false;
            this.aSTDMSaveReportAs.Offline = false;
            this.aSTDMSaveReportAs.ToolTip = "";
            this.aSTDMSaveReportAs.ValidationElement = null;
            this.aSTDMSaveReportAs.ValidationSchema = null;
            this.aSTDMSaveReportAs.ValidationXPath = null;
            this.aSTDMSaveReportAs.Value = 0F;
            this.aSTDMSaveReportAs.Validating += new System.ComponentModel.CancelEventHandler(this.aSTDMSaveReportAs_Validating);

            // aSTDMSaveTuneAs
            this.aSTDMSaveTuneAs.BackColor = System.Drawing.Color.White;
            this.aSTDMSaveTuneAs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.aSTDMSaveTuneAs.ConsoleBackStyle = ElveZa.BackgroundStyleType.Rectangle;
            this.aSTDMSaveTuneAs.ConsoleFontStyle = ElveZa.FontStyleType.Arial9;
            this.aSTDMSaveTuneAs.Cursor = System.Windows.Forms.Cursors.No;
        }

        #endregion
    }
}
