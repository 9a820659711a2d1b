using System;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Collections.Generic;






namespace ElveZa
{
    /// <summary>
    /// GetMSReadyConfigForm class.
    /// </summary>
    public partial class GetMSReadyConfigForm : ConsoleForm
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart4()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GetMSReadyConfigForm));
            this.consoleLabel11.NumericFormat = ConsoleLabel.NumericFormatEnum.Double;
            this.consoleLabel11.Offline = false;
            this.consoleLabel11.WordWrap = false;
            this.collisionEnergyRampGroup.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.collisionEnergyRampGroup.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.collisionEnergyRampGroup.ConsoleFontStyle = FontStyleType.Bold;
            this.collisionEnergyRampGroup.Controls.Add(this.consoleLabel38);
            this.collisionEnergyRampGroup.Controls.Add(this.consoleLabel37);
            this.collisionEnergyRampGroup.Controls.Add(this.consoleLabel36);
            this.collisionEnergyRampGroup.Controls.Add(this.collisionStepEnergyRampLabel);
            this.collisionEnergyRampGroup.Controls.Add(this.collisionStartEnergyRampLabel);
            this.collisionEnergyRampGroup.Controls.Add(this.collisionEndEnergyRampLabel);
            this.collisionEnergyRampGroup.Controls.Add(this.collisionEnergyRampStart);
            this.collisionEnergyRampGroup.Controls.Add(this.collisionEnergyRampStep);
            this.collisionEnergyRampGroup.Controls.Add(this.collisionEnergyRampEnd);
            this.collisionEnergyRampGroup.Exclusive = false;
            resources.ApplyResources(this.collisionEnergyRampGroup, "collisionEnergyRampGroup");
            this.collisionEnergyRampGroup.ForeColor = System.Drawing.Color.SlateGray;
            this.collisionEnergyRampGroup.Name = "collisionEnergyRampGroup";
            this.collisionEnergyRampGroup.Offline = false;
            this.collisionEnergyRampGroup.TabStop = false;
            this.collisionEnergyRampGroup.ToolTip = "";
            // 
            // consoleLabel38
            // 
            this.consoleLabel38.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.consoleLabel38.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.consoleLabel38.ConsoleFontStyle = FontStyleType.Bold;
            this.consoleLabel38.DecimalPlaces = -1;
            this.consoleLabel38.Exclusive = false;
            resources.ApplyResources(this.consoleLabel38, "consoleLabel38");
            this.consoleLabel38.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel38.Name = "consoleLabel38";
            this.consoleLabel38.NumericFormat = ConsoleLabel.NumericFormatEnum.Double;
            this.consoleLabel38.Offline = false;
            this.consoleLabel38.WordWrap = false;
            // 
            // consoleLabel37
            // 
            this.consoleLabel37.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.consoleLabel37.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.consoleLabel37.ConsoleFontStyle = FontStyleType.Bold;
            this.consoleLabel37.DecimalPlaces = -1;
            this.consoleLabel37.Exclusive = false;
            resources.ApplyResources(this.consoleLabel37, "consoleLabel37");
            this.consoleLabel37.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel37.Name = "consoleLabel37";
            this.consoleLabel37.NumericFormat = ConsoleLabel.NumericFormatEnum.Double;
            this.consoleLabel37.Offline = false;
            this.consoleLabel37.WordWrap = false;
            // 
            // consoleLabel36
            // 
            this.consoleLabel36.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.consoleLabel36.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.consoleLabel36.ConsoleFontStyle = FontStyleType.Bold;
            this.consoleLabel36.DecimalPlaces = -1;
            this.consoleLabel36.Exclusive = false;
            resources.ApplyResources(this.consoleLabel36, "consoleLabel36");
            this.consoleLabel36.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel36.Name = "consoleLabel36";
            this.consoleLabel36.NumericFormat = ConsoleLabel.NumericFormatEnum.Double;
            this.consoleLabel36.Offline = false;
            this.consoleLabel36.WordWrap = false;
            // 
            // collisionStepEnergyRampLabel
            // 
            this.collisionStepEnergyRampLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.collisionStepEnergyRampLabel.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.collisionStepEnergyRampLabel.ConsoleFontStyle = FontStyleType.Bold;
            this.collisionStepEnergyRampLabel.DecimalPlaces = -1;
            this.collisionStepEnergyRampLabel.Exclusive = false;
            resources.ApplyResources(this.collisionStepEnergyRampLabel, "collisionStepEnergyRampLabel");
            this.collisionStepEnergyRampLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.collisionStepEnergyRampLabel.Name = "collisionStepEnergyRampLabel";
            this.collisionStepEnergyRampLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Double;
            this.collisionStepEnergyRampLabel.Offline = false;
            this.collisionStepEnergyRampLabel.WordWrap = false;
            // 
            // collisionStartEnergyRampLabel
            // 
            this.collisionStartEnergyRampLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.collisionStartEnergyRampLabel.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.collisionStartEnergyRampLabel.ConsoleFontStyle = FontStyleType.Bold;
            this.collisionStartEnergyRampLabel.DecimalPlaces = -1;
            this.collisionStartEnergyRampLabel.Exclusive = false;
            resources.ApplyResources(this.collisionStartEnergyRampLabel, "collisionStartEnergyRampLabel");
            this.collisionStartEnergyRampLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.collisionStartEnergyRampLabel.Name = "collisionStartEnergyRampLabel";
            this.collisionStartEnergyRampLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Double;
            this.collisionStartEnergyRampLabel.Offline = false;
            this.collisionStartEnergyRampLabel.WordWrap = false;
            // 
            // collisionEndEnergyRampLabel
            // 
            this.collisionEndEnergyRampLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.collisionEndEnergyRampLabel.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.collisionEndEnergyRampLabel.ConsoleFontStyle = FontStyleType.Bold;
            this.collisionEndEnergyRampLabel.DecimalPlaces = -1;
            this.collisionEndEnergyRampLabel.Exclusive = false;
            resources.ApplyResources(this.collisionEndEnergyRampLabel, "collisionEndEnergyRampLabel");
            this.collisionEndEnergyRampLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.collisionEndEnergyRampLabel.Name = "collisionEndEnergyRampLabel";
            this.collisionEndEnergyRampLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Double;
            this.collisionEndEnergyRampLabel.Offline = false;
            this.collisionEndEnergyRampLabel.WordWrap = false;
            // 
            // collisionEnergyRampStart
            // 
            this.collisionEnergyRampStart.BackColor = System.Drawing.Color.White;
            this.collisionEnergyRampStart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.collisionEnergyRampStart.ConsoleBackStyle = BackgroundStyleType.WhiteInputRangeCheck;
            this.collisionEnergyRampStart.ConsoleFontStyle = FontStyleType.BoldItalic;
            this.collisionEnergyRampStart.DecimalPlaces = 2;
            this.collisionEnergyRampStart.Exclusive = false;
            resources.ApplyResources(this.collisionEnergyRampStart, "collisionEnergyRampStart");
            this.collisionEnergyRampStart.ForeColor = System.Drawing.Color.Navy;
            this.collisionEnergyRampStart.HasError = false;
            this.collisionEnergyRampStart.InitializationType = ConsoleTextBox.InitializationTypeEnum.Value;
            this.collisionEnergyRampStart.InvariantText = "50.00";
            this.collisionEnergyRampStart.Maximum = 200F;
            this.collisionEnergyRampStart.Minimum = 0F;
            this.collisionEnergyRampStart.Name = "collisionEnergyRampStart";
            this.collisionEnergyRampStart.OffIsZero = false;
            this.collisionEnergyRampStart.Offline = false;
            this.collisionEnergyRampStart.Tag = "coll_enegry_start";
            this.collisionEnergyRampStart.ToolTip = "";
            this.collisionEnergyRampStart.ValidationElement = null;
            this.collisionEnergyRampStart.ValidationSchema = null;
            this.collisionEnergyRampStart.ValidationXPath = null;
            this.collisionEnergyRampStart.Value = 50F;
            this.collisionEnergyRampStart.Validating += new CancelEventHandler(this.double_Validating);
            // 
            // collisionEnergyRampStep
            // 
            this.collisionEnergyRampStep.BackColor = System.Drawing.Color.White;
            this.collisionEnergyRampStep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.collisionEnergyRampStep.ConsoleBackStyle = BackgroundStyleType.WhiteInputRangeCheck;
            this.collisionEnergyRampStep.ConsoleFontStyle = FontStyleType.BoldItalic;
            this.collisionEnergyRampStep.DecimalPlaces = 2;
            this.collisionEnergyRampStep.Exclusive = false;
            resources.ApplyResources(this.collisionEnergyRampStep, "collisionEnergyRampStep");
            this.collisionEnergyRampStep.ForeColor = System.Drawing.Color.Navy;
            this.collisionEnergyRampStep.HasError = false;
            this.collisionEnergyRampStep.InitializationType = ConsoleTextBox.InitializationTypeEnum.Value;
            this.collisionEnergyRampStep.InvariantText = "2.00";
            this.collisionEnergyRampStep.Maximum = 200F;
            this.collisionEnergyRampStep.Minimum = 0.1F;
            this.collisionEnergyRampStep.Name = "collisionEnergyRampStep";
            this.collisionEnergyRampStep.OffIsZero = false;
            this.collisionEnergyRampStep.Offline = false;
            this.collisionEnergyRampStep.Tag = "coll_energy_step";
            this.collisionEnergyRampStep.ToolTip = "";
            this.collisionEnergyRampStep.ValidationElement = null;
            this.collisionEnergyRampStep.ValidationSchema = null;
            this.collisionEnergyRampStep.ValidationXPath = null;
            this.collisionEnergyRampStep.Value = 2F;
            this.collisionEnergyRampStep.Validating += new CancelEventHandler(this.double_Validating);
            // 
            // collisionEnergyRampEnd
            // 
            this.collisionEnergyRampEnd.BackColor = System.Drawing.Color.White;
            this.collisionEnergyRampEnd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.collisionEnergyRampEnd.ConsoleBackStyle = BackgroundStyleType.WhiteInputRangeCheck;
            this.collisionEnergyRampEnd.ConsoleFontStyle = FontStyleType.BoldItalic;
            this.collisionEnergyRampEnd.DecimalPlaces = 2;
            this.collisionEnergyRampEnd.Exclusive = false;
            resources.ApplyResources(this.collisionEnergyRampEnd, "collisionEnergyRampEnd");
            this.collisionEnergyRampEnd.ForeColor = System.Drawing.Color.Navy;
            this.collisionEnergyRampEnd.HasError = false;
            this.collisionEnergyRampEnd.InitializationType = ConsoleTextBox.InitializationTypeEnum.Value;
            this.collisionEnergyRampEnd.InvariantText = "50.00";
            this.collisionEnergyRampEnd.Maximum = 200F;
            this.collisionEnergyRampEnd.Minimum = 0F;
            this.collisionEnergyRampEnd.Name = "collisionEnergyRampEnd";
            this.collisionEnergyRampEnd.OffIsZero = false;
            this.collisionEnergyRampEnd.Offline = false;
            this.collisionEnergyRampEnd.Tag = "coll_energy_end";
            this.collisionEnergyRampEnd.ToolTip = "";
            this.collisionEnergyRampEnd.ValidationElement = null;
            this.collisionEnergyRampEnd.ValidationSchema = null;
            this.collisionEnergyRampEnd.ValidationXPath = null;
            this.collisionEnergyRampEnd.Value = 50F;
            this.collisionEnergyRampEnd.Validating += new CancelEventHandler(this.double_Validating);
            // 
            // optimisationRampsGroup
            // 
            this.optimisationRampsGroup.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.optimisationRampsGroup.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.optimisationRampsGroup.ConsoleFontStyle = FontStyleType.Bold;
            this.optimisationRampsGroup.Controls.Add(this.consoleLabel35);
            this.optimisationRampsGroup.Controls.Add(this.consoleLabel29);
            this.optimisationRampsGroup.Controls.Add(this.consoleLabel25);
            this.optimisationRampsGroup.Controls.Add(this.coneStepRampLabel);
            this.optimisationRampsGroup.Controls.Add(this.coneVoltageRampStep);
            this.optimisationRampsGroup.Controls.Add(this.coneVoltageRampEnd);
            this.optimisationRampsGroup.Controls.Add(this.coneEndRampLabel);
            this.optimisationRampsGroup.Controls.Add(this.coneVoltageRampStart);
            this.optimisationRampsGroup.Controls.Add(this.coneStartRampLabel);
            this.optimisationRampsGroup.Exclusive = false;
            resources.ApplyResources(this.optimisationRampsGroup, "optimisationRampsGroup");
            this.optimisationRampsGroup.ForeColor = System.Drawing.Color.SlateGray;
            this.optimisationRampsGroup.Name = "optimisationRampsGroup";
            this.optimisationRampsGroup.Offline = false;
            this.optimisationRampsGroup.TabStop = false;
            this.optimisationRampsGroup.ToolTip = "";
            // 
            // consoleLabel35
            // 
            this.consoleLabel35.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.consoleLabel35.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.consoleLabel35.ConsoleFontStyle = FontStyleType.Bold;
            this.consoleLabel35.DecimalPlaces = -1;
            this.consoleLabel35.Exclusive = false;
            resources.ApplyResources(this.consoleLabel35, "consoleLabel35");
            this.consoleLabel35.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel35.Name = "consoleLabel35";
            this.consoleLabel35.NumericFormat = ConsoleLabel.NumericFormatEnum.Double;
            this.consoleLabel35.Offline = false;
            this.consoleLabel35.WordWrap = false;
            // 
            // consoleLabel29
            // 
            this.consoleLabel29.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.consoleLabel29.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.consoleLabel29.ConsoleFontStyle = FontStyleType.Bold;
            this.consoleLabel29.DecimalPlaces = -1;
            this.consoleLabel29.Exclusive = false;
            resources.ApplyResources(this.consoleLabel29, "consoleLabel29");
            this.consoleLabel29.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel29.Name = "consoleLabel29";
            this.consoleLabel29.NumericFormat = ConsoleLabel.NumericFormatEnum.Double;
            this.consoleLabel29.Offline = false;
            this.consoleLabel29.WordWrap = false;
            // 
            // consoleLabel25
            // 
            this.consoleLabel25.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.consoleLabel25.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.consoleLabel25.ConsoleFontStyle = FontStyleType.Bold;
            this.consoleLabel25.DecimalPlaces = -1;
            this.consoleLabel25.Exclusive = false;
            resources.ApplyResources(this.consoleLabel25, "consoleLabel25");
            this.consoleLabel25.ForeColor = System.Drawing.Color.SlateGray;
            this.consoleLabel25.Name = "consoleLabel25";
            this.consoleLabel25.NumericFormat = ConsoleLabel.NumericFormatEnum.Double;
            this.consoleLabel25.Offline = false;
            this.consoleLabel25.WordWrap = false;
            // 
            // coneStepRampLabel
            // 
            this.coneStepRampLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.coneStepRampLabel.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.coneStepRampLabel.ConsoleFontStyle = FontStyleType.Bold;
            this.coneStepRampLabel.DecimalPlaces = -1;
            this.coneStepRampLabel.Exclusive = false;
            resources.ApplyResources(this.coneStepRampLabel, "coneStepRampLabel");
            this.coneStepRampLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.coneStepRampLabel.Name = "coneStepRampLabel";
            this.coneStepRampLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Double;
            this.coneStepRampLabel.Offline = false;
            this.coneStepRampLabel.WordWrap = false;
            // 
            // coneVoltageRampStep
            // 
            this.coneVoltageRampStep.BackColor = System.Drawing.Color.White;
            this.coneVoltageRampStep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.coneVoltageRampStep.ConsoleBackStyle = BackgroundStyleType.WhiteInputRangeCheck;
            this.coneVoltageRampStep.ConsoleFontStyle = FontStyleType.BoldItalic;
            this.coneVoltageRampStep.DecimalPlaces = 2;
            this.coneVoltageRampStep.Exclusive = false;
            resources.ApplyResources(this.coneVoltageRampStep, "coneVoltageRampStep");
            this.coneVoltageRampStep.ForeColor = System.Drawing.Color.Navy;
            this.coneVoltageRampStep.HasError = false;
            this.coneVoltageRampStep.InitializationType = ConsoleTextBox.InitializationTypeEnum.Value;
            this.coneVoltageRampStep.InvariantText = "5.00";
            this.coneVoltageRampStep.Maximum = 100F;
            this.coneVoltageRampStep.Minimum = 0.1F;
            this.coneVoltageRampStep.Name = "coneVoltageRampStep";
            this.coneVoltageRampStep.OffIsZero = false;
            this.coneVoltageRampStep.Offline = false;
            this.coneVoltageRampStep.Tag = "cone_volt_step";
            this.coneVoltageRampStep.ToolTip = "";
            this.coneVoltageRampStep.ValidationElement = null;
            this.coneVoltageRampStep.ValidationSchema = null;
            this.coneVoltageRampStep.ValidationXPath = null;
            this.coneVoltageRampStep.Value = 5F;
            this.coneVoltageRampStep.Validating += new CancelEventHandler(this.double_Validating);
            // 
            // coneVoltageRampEnd
            // 
            this.coneVoltageRampEnd.BackColor = System.Drawing.Color.White;
            this.coneVoltageRampEnd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.coneVoltageRampEnd.ConsoleBackStyle = BackgroundStyleType.WhiteInputRangeCheck;
            this.coneVoltageRampEnd.ConsoleFontStyle = FontStyleType.BoldItalic;
            this.coneVoltageRampEnd.DecimalPlaces = 2;
            this.coneVoltageRampEnd.Exclusive = false;
            resources.ApplyResources(this.coneVoltageRampEnd, "coneVoltageRampEnd");
            this.coneVoltageRampEnd.ForeColor = System.Drawing.Color.Navy;
            this.coneVoltageRampEnd.HasError = false;
            this.coneVoltageRampEnd.InitializationType = ConsoleTextBox.InitializationTypeEnum.Value;
            this.coneVoltageRampEnd.InvariantText = "100.00";
            this.coneVoltageRampEnd.Maximum = 350F;
            this.coneVoltageRampEnd.Minimum = 0F;
            this.coneVoltageRampEnd.Name = "coneVoltageRampEnd";
            this.coneVoltageRampEnd.OffIsZero = false;
            this.coneVoltageRampEnd.Offline = false;
            this.coneVoltageRampEnd.Tag = "cone_volt_end";
            this.coneVoltageRampEnd.ToolTip = "";
            this.coneVoltageRampEnd.ValidationElement = null;
            this.coneVoltageRampEnd.ValidationSchema = null;
            this.coneVoltageRampEnd.ValidationXPath = null;
            this.coneVoltageRampEnd.Value = 100F;
            this.coneVoltageRampEnd.Validating += new CancelEventHandler(this.double_Validating);
            // 
            // coneEndRampLabel
            // 
            this.coneEndRampLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.coneEndRampLabel.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.coneEndRampLabel.ConsoleFontStyle = FontStyleType.Bold;
            this.coneEndRampLabel.DecimalPlaces = -1;
            this.coneEndRampLabel.Exclusive = false;
            resources.ApplyResources(this.coneEndRampLabel, "coneEndRampLabel");
            this.coneEndRampLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.coneEndRampLabel.Name = "coneEndRampLabel";
            this.coneEndRampLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Double;
            this.coneEndRampLabel.Offline = false;
            this.coneEndRampLabel.WordWrap = false;
            // 
            // coneVoltageRampStart
            // 
            this.coneVoltageRampStart.BackColor = System.Drawing.Color.White;
            this.coneVoltageRampStart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.coneVoltageRampStart.ConsoleBackStyle = BackgroundStyleType.WhiteInputRangeCheck;
            this.coneVoltageRampStart.ConsoleFontStyle = FontStyleType.BoldItalic;
            this.coneVoltageRampStart.DecimalPlaces = 2;
            this.coneVoltageRampStart.Exclusive = false;
            resources.ApplyResources(this.coneVoltageRampStart, "coneVoltageRampStart");
            this.coneVoltageRampStart.ForeColor = System.Drawing.Color.Navy;
            this.coneVoltageRampStart.HasError = false;
            this.coneVoltageRampStart.InitializationType = ConsoleTextBox.InitializationTypeEnum.Value;
            this.coneVoltageRampStart.InvariantText = "100.00";
            this.coneVoltageRampStart.Maximum = 350F;
            this.coneVoltageRampStart.Minimum = 0F;
            this.coneVoltageRampStart.Name = "coneVoltageRampStart";
            this.coneVoltageRampStart.OffIsZero = false;
            this.coneVoltageRampStart.Offline = false;
            this.coneVoltageRampStart.Tag = "cone_volt_start";
            this.coneVoltageRampStart.ToolTip = "";
            this.coneVoltageRampStart.ValidationElement = null;
            this.coneVoltageRampStart.ValidationSchema = null;
            this.coneVoltageRampStart.ValidationXPath = null;
            this.coneVoltageRampStart.Value = 100F;
            this.coneVoltageRampStart.Validating += new CancelEventHandler(this.double_Validating);
            // 
            // coneStartRampLabel
            // 
            this.coneStartRampLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.coneStartRampLabel.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.coneStartRampLabel.ConsoleFontStyle = FontStyleType.Bold;
            this.coneStartRampLabel.DecimalPlaces = -1;
            this.coneStartRampLabel.Exclusive = false;
            resources.ApplyResources(this.coneStartRampLabel, "coneStartRampLabel");
            this.coneStartRampLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.coneStartRampLabel.Name = "coneStartRampLabel";
            this.coneStartRampLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Double;
            this.coneStartRampLabel.Offline = false;
            this.coneStartRampLabel.WordWrap = false;
            // 
            // produceAutoTuneReport
            // 
            this.produceAutoTuneReport.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.produceAutoTuneReport.ConsoleBackStyle = BackgroundStyleType.Tab;
            this.produceAutoTuneReport.ConsoleFontStyle = FontStyleType.BoldItalic;
            this.produceAutoTuneReport.Exclusive = false;
            resources.ApplyResources(this.produceAutoTuneReport, "produceAutoTuneReport");
            this.produceAutoTuneReport.ForeColor = System.Drawing.Color.Navy;
            this.produceAutoTuneReport.HasError = false;
            this.produceAutoTuneReport.Name = "produceAutoTuneReport";
            this.produceAutoTuneReport.Offline = false;
            this.produceAutoTuneReport.ToolTip = "";
            this.produceAutoTuneReport.UseVisualStyleBackColor = false;
            this.produceAutoTuneReport.Click += new System.EventHandler(this.methodDevelopOptionChange);
            // 
            // empowerSysCheckTab
            // 
            this.empowerSysCheckTab.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.empowerSysCheckTab.Controls.Add(this.empowerSysCheckPanel);
            this.empowerSysCheckTab.InactiveBackColor = System.Drawing.Color.Empty;
            this.empowerSysCheckTab.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.empowerSysCheckTab.InactiveTextColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.empowerSysCheckTab, "empowerSysCheckTab");
            this.empowerSysCheckTab.Name = "empowerSysCheckTab";
            this.empowerSysCheckTab.SelectBackColor = System.Drawing.Color.Empty;
            this.empowerSysCheckTab.Selected = false;
            this.empowerSysCheckTab.SelectTextBackColor = System.Drawing.Color.Empty;
            this.empowerSysCheckTab.SelectTextColor = System.Drawing.Color.Empty;
            // 
            // empowerSysCheckPanel
            // 
            this.empowerSysCheckPanel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.empowerSysCheckPanel.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.empowerSysCheckPanel.ConsoleFontStyle = FontStyleType.Normal;
            this.empowerSysCheckPanel.Controls.Add(this.empowerSysCheckSampleSetDropDown);
            this.empowerSysCheckPanel.Controls.Add(this.empowerSysCheckPanelCaption);
            this.empowerSysCheckPanel.Controls.Add(this.empowerSysCheckSampleSetLabel);
            this.empowerSysCheckPanel.Exclusive = false;
            resources.ApplyResources(this.empowerSysCheckPanel, "empowerSysCheckPanel");
            this.empowerSysCheckPanel.ForeColor = System.Drawing.Color.Red;
            this.empowerSysCheckPanel.Name = "empowerSysCheckPanel";
            this.empowerSysCheckPanel.Offline = false;
            this.empowerSysCheckPanel.RoundedCorners = true;
            // 
            // empowerSysCheckSampleSetDropDown
            // 
            this.empowerSysCheckSampleSetDropDown.BackColor = System.Drawing.Color.White;
            this.empowerSysCheckSampleSetDropDown.ConsoleBackStyle = BackgroundStyleType.WhiteInputRangeCheck;
            this.empowerSysCheckSampleSetDropDown.ConsoleFontStyle = FontStyleType.BoldItalic;
            this.empowerSysCheckSampleSetDropDown.DropDownHeight = 200;
            this.empowerSysCheckSampleSetDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.empowerSysCheckSampleSetDropDown.Exclusive = false;
            resources.ApplyResources(this.empowerSysCheckSampleSetDropDown, "empowerSysCheckSampleSetDropDown");
            this.empowerSysCheckSampleSetDropDown.ForeColor = System.Drawing.Color.Navy;
            this.empowerSysCheckSampleSetDropDown.HasError = false;
            this.empowerSysCheckSampleSetDropDown.Items.AddRange(new object[] {
            resources.GetString("empowerSysCheckSampleSetDropDown.Items")});
            this.empowerSysCheckSampleSetDropDown.Name = "empowerSysCheckSampleSetDropDown";
            this.empowerSysCheckSampleSetDropDown.Offline = false;
            this.empowerSysCheckSampleSetDropDown.Sorted = true;
            this.empowerSysCheckSampleSetDropDown.ToolTip = "";
            this.empowerSysCheckSampleSetDropDown.Validating += new CancelEventHandler(this.sampleSetDropDown_Validating);
            this.empowerSysCheckSampleSetDropDown.DropDown += new System.EventHandler(this.sampleSets_DropDown);
            // 
            // empowerSysCheckPanelCaption
            // 
            this.empowerSysCheckPanelCaption.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.empowerSysCheckPanelCaption.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.empowerSysCheckPanelCaption.ConsoleFontStyle = FontStyleType.Bold;
            this.empowerSysCheckPanelCaption.DecimalPlaces = -1;
            this.empowerSysCheckPanelCaption.Exclusive = false;
            resources.ApplyResources(this.empowerSysCheckPanelCaption, "empowerSysCheckPanelCaption");
            this.empowerSysCheckPanelCaption.ForeColor = System.Drawing.Color.SlateGray;
            this.empowerSysCheckPanelCaption.Name = "empowerSysCheckPanelCaption";
            this.empowerSysCheckPanelCaption.NumericFormat = ConsoleLabel.NumericFormatEnum.Double;
            this.empowerSysCheckPanelCaption.Offline = false;
            this.empowerSysCheckPanelCaption.WordWrap = false;
            // 
            // empowerSysCheckSampleSetLabel
            // 
            this.empowerSysCheckSampleSetLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.empowerSysCheckSampleSetLabel.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.empowerSysCheckSampleSetLabel.ConsoleFontStyle = FontStyleType.Bold;
            this.empowerSysCheckSampleSetLabel.DecimalPlaces = -1;
            this.empowerSysCheckSampleSetLabel.Exclusive = false;
            resources.ApplyResources(this.empowerSysCheckSampleSetLabel, "empowerSysCheckSampleSetLabel");
            this.empowerSysCheckSampleSetLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.empowerSysCheckSampleSetLabel.Name = "empowerSysCheckSampleSetLabel";
            this.empowerSysCheckSampleSetLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Double;
            this.empowerSysCheckSampleSetLabel.Offline = false;
            this.empowerSysCheckSampleSetLabel.WordWrap = false;
            // 
            // masslynxSysCheckTab
            // 
            this.masslynxSysCheckTab.Controls.Add(this.masslynxSysCheckSetScheduleButton);
            this.masslynxSysCheckTab.Controls.Add(this.masslynxSysCheckScheduleLabel);
            this.masslynxSysCheckTab.Controls.Add(this.masslynxSysCheckCurrentSchedule);
            this.masslynxSysCheckTab.Controls.Add(this.masslynxSysCheckPrintReportLabel);
            this.masslynxSysCheckTab.Controls.Add(this.masslynxSysCheckPrintReport);
            this.masslynxSysCheckTab.Controls.Add(this.masslynxSysCheckValidityGroup);
            this.masslynxSysCheckTab.Controls.Add(this.masslynxSysCheckMethodGroup);
            this.masslynxSysCheckTab.Controls.Add(this.masslynxSysCheckInjectionsGroup);
            this.masslynxSysCheckTab.InactiveBackColor = System.Drawing.Color.Empty;
            this.masslynxSysCheckTab.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.masslynxSysCheckTab.InactiveTextColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.masslynxSysCheckTab, "masslynxSysCheckTab");
            this.masslynxSysCheckTab.Name = "masslynxSysCheckTab";
            this.masslynxSysCheckTab.SelectBackColor = System.Drawing.Color.Empty;
            this.masslynxSysCheckTab.Selected = false;
            this.masslynxSysCheckTab.SelectTextBackColor = System.Drawing.Color.Empty;
            this.masslynxSysCheckTab.SelectTextColor = System.Drawing.Color.Empty;
            // 
            // masslynxSysCheckSetScheduleButton
            // 
            this.masslynxSysCheckSetScheduleButton.BackColor = System.Drawing.Color.GreenYellow;
            this.masslynxSysCheckSetScheduleButton.ConsoleBackStyle = BackgroundStyleType.Plain;
            this.masslynxSysCheckSetScheduleButton.ConsoleFontStyle = FontStyleType.Underline;
            this.masslynxSysCheckSetScheduleButton.Exclusive = false;
            resources.ApplyResources(this.masslynxSysCheckSetScheduleButton, "masslynxSysCheckSetScheduleButton");
            this.masslynxSysCheckSetScheduleButton.ForeColor = System.Drawing.Color.Black;
            this.masslynxSysCheckSetScheduleButton.HasError = false;
            this.masslynxSysCheckSetScheduleButton.Name = "masslynxSysCheckSetScheduleButton";
            this.masslynxSysCheckSetScheduleButton.Offline = false;
            this.masslynxSysCheckSetScheduleButton.ToolTip = "";
            this.masslynxSysCheckSetScheduleButton.UseVisualStyleBackColor = false;
            // 
            // masslynxSysCheckScheduleLabel
            // 
            this.masslynxSysCheckScheduleLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.masslynxSysCheckScheduleLabel.ConsoleBackStyle = BackgroundStyleType.Tab;
            this.masslynxSysCheckScheduleLabel.ConsoleFontStyle = FontStyleType.Bold;
            this.masslynxSysCheckScheduleLabel.DecimalPlaces = -1;
            this.masslynxSysCheckScheduleLabel.Exclusive = false;
            resources.ApplyResources(this.masslynxSysCheckScheduleLabel, "masslynxSysCheckScheduleLabel");
            this.masslynxSysCheckScheduleLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckScheduleLabel.Name = "masslynxSysCheckScheduleLabel";
            this.masslynxSysCheckScheduleLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Double;
            this.masslynxSysCheckScheduleLabel.Offline = false;
            this.masslynxSysCheckScheduleLabel.WordWrap = false;
            // 
            // masslynxSysCheckCurrentSchedule
            // 
            this.masslynxSysCheckCurrentSchedule.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.masslynxSysCheckCurrentSchedule.ConsoleBackStyle = BackgroundStyleType.Tab;
            this.masslynxSysCheckCurrentSchedule.ConsoleFontStyle = FontStyleType.BoldItalic;
            this.masslynxSysCheckCurrentSchedule.DecimalPlaces = -1;
            this.masslynxSysCheckCurrentSchedule.Exclusive = false;
            resources.ApplyResources(this.masslynxSysCheckCurrentSchedule, "masslynxSysCheckCurrentSchedule");
            this.masslynxSysCheckCurrentSchedule.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckCurrentSchedule.Name = "masslynxSysCheckCurrentSchedule";
            this.masslynxSysCheckCurrentSchedule.NumericFormat = ConsoleLabel.NumericFormatEnum.Double;
            this.masslynxSysCheckCurrentSchedule.Offline = false;
            this.masslynxSysCheckCurrentSchedule.WordWrap = false;
            // 
            // masslynxSysCheckPrintReportLabel
            // 
            this.masslynxSysCheckPrintReportLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.masslynxSysCheckPrintReportLabel.ConsoleBackStyle = BackgroundStyleType.Tab;
            this.masslynxSysCheckPrintReportLabel.ConsoleFontStyle = FontStyleType.BoldItalic;
            this.masslynxSysCheckPrintReportLabel.DecimalPlaces = -1;
            this.masslynxSysCheckPrintReportLabel.Exclusive = false;
            resources.ApplyResources(this.masslynxSysCheckPrintReportLabel, "masslynxSysCheckPrintReportLabel");
            this.masslynxSysCheckPrintReportLabel.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckPrintReportLabel.Name = "masslynxSysCheckPrintReportLabel";
            this.masslynxSysCheckPrintReportLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Double;
            this.masslynxSysCheckPrintReportLabel.Offline = false;
            this.masslynxSysCheckPrintReportLabel.WordWrap = false;
            // 
            // masslynxSysCheckPrintReport
            // 
            resources.ApplyResources(this.masslynxSysCheckPrintReport, "masslynxSysCheckPrintReport");
            this.masslynxSysCheckPrintReport.Name = "masslynxSysCheckPrintReport";
            // 
            // masslynxSysCheckValidityGroup
            // 
            this.masslynxSysCheckValidityGroup.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.masslynxSysCheckValidityGroup.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.masslynxSysCheckValidityGroup.ConsoleFontStyle = FontStyleType.Bold;
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckPeakWidthToleranceLabel);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckRetentionTimeToleranceLabel);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckValidityGroupCaption);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckNoiseMethodTypePanel);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckNoiseRangeLabel);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckNoiseEnd);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckNoiseRangeToLabel);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckNoiseStart);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckSignalToNoiseUnitsLabel);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckSignalToNoise);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckSignalToNoiseSetpoint);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckPeakWidthUnitsLabel);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckPeakWidth);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckPeakWidthTolerance);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckPeakWidthSetpoint);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckPeakHeightUnitsLabel);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckPeakHeight);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckPeakHeightTolerance);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckPeakHeightSetpoint);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckPeakAreaUnitsLabel);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckPeakArea);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckRetentionTime);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckPeakAreaTolerance);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckRetentionTimeTolerance);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckPeakAreaSetpoint);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckRetentionTimeSetpoint);
            this.masslynxSysCheckValidityGroup.Controls.Add(this.masslynxSysCheckRetentionTimeUnitsLabel);
            this.masslynxSysCheckValidityGroup.Exclusive = false;
            resources.ApplyResources(this.masslynxSysCheckValidityGroup, "masslynxSysCheckValidityGroup");
            this.masslynxSysCheckValidityGroup.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckValidityGroup.Name = "masslynxSysCheckValidityGroup";
            this.masslynxSysCheckValidityGroup.Offline = false;
            this.masslynxSysCheckValidityGroup.RoundedCorners = true;
            // 
            // masslynxSysCheckPeakWidthToleranceLabel
            // 
            this.masslynxSysCheckPeakWidthToleranceLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.masslynxSysCheckPeakWidthToleranceLabel.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.masslynxSysCheckPeakWidthToleranceLabel.ConsoleFontStyle = FontStyleType.Bold;
            this.masslynxSysCheckPeakWidthToleranceLabel.DecimalPlaces = -1;
            this.masslynxSysCheckPeakWidthToleranceLabel.Exclusive = false;
            resources.ApplyResources(this.masslynxSysCheckPeakWidthToleranceLabel, "masslynxSysCheckPeakWidthToleranceLabel");
            this.masslynxSysCheckPeakWidthToleranceLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckPeakWidthToleranceLabel.Name = "masslynxSysCheckPeakWidthToleranceLabel";
            this.masslynxSysCheckPeakWidthToleranceLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Double;
            this.masslynxSysCheckPeakWidthToleranceLabel.Offline = false;
            this.masslynxSysCheckPeakWidthToleranceLabel.WordWrap = false;
            // 
            // masslynxSysCheckRetentionTimeToleranceLabel
            // 
            this.masslynxSysCheckRetentionTimeToleranceLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.masslynxSysCheckRetentionTimeToleranceLabel.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.masslynxSysCheckRetentionTimeToleranceLabel.ConsoleFontStyle = FontStyleType.Bold;
            this.masslynxSysCheckRetentionTimeToleranceLabel.DecimalPlaces = -1;
            this.masslynxSysCheckRetentionTimeToleranceLabel.Exclusive = false;
            resources.ApplyResources(this.masslynxSysCheckRetentionTimeToleranceLabel, "masslynxSysCheckRetentionTimeToleranceLabel");
            this.masslynxSysCheckRetentionTimeToleranceLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckRetentionTimeToleranceLabel.Name = "masslynxSysCheckRetentionTimeToleranceLabel";
            this.masslynxSysCheckRetentionTimeToleranceLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Double;
            this.masslynxSysCheckRetentionTimeToleranceLabel.Offline = false;
            this.masslynxSysCheckRetentionTimeToleranceLabel.WordWrap = false;
            // 
            // masslynxSysCheckValidityGroupCaption
            // 
            this.masslynxSysCheckValidityGroupCaption.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.masslynxSysCheckValidityGroupCaption.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.masslynxSysCheckValidityGroupCaption.ConsoleFontStyle = FontStyleType.Bold;
            this.masslynxSysCheckValidityGroupCaption.DecimalPlaces = -1;
            this.masslynxSysCheckValidityGroupCaption.Exclusive = false;
            resources.ApplyResources(this.masslynxSysCheckValidityGroupCaption, "masslynxSysCheckValidityGroupCaption");
            this.masslynxSysCheckValidityGroupCaption.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckValidityGroupCaption.Name = "masslynxSysCheckValidityGroupCaption";
            this.masslynxSysCheckValidityGroupCaption.NumericFormat = ConsoleLabel.NumericFormatEnum.Double;
            this.masslynxSysCheckValidityGroupCaption.Offline = false;
            this.masslynxSysCheckValidityGroupCaption.WordWrap = false;
            // 
            // masslynxSysCheckNoiseMethodTypePanel
            // 
            this.masslynxSysCheckNoiseMethodTypePanel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.masslynxSysCheckNoiseMethodTypePanel.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.masslynxSysCheckNoiseMethodTypePanel.ConsoleFontStyle = FontStyleType.Bold;
            this.masslynxSysCheckNoiseMethodTypePanel.Controls.Add(this.masslynxSysCheckNoiseMethodPeakToPeak);
            this.masslynxSysCheckNoiseMethodTypePanel.Controls.Add(this.masslynxSysCheckNoiseMethodRMS);
            this.masslynxSysCheckNoiseMethodTypePanel.Exclusive = false;
            resources.ApplyResources(this.masslynxSysCheckNoiseMethodTypePanel, "masslynxSysCheckNoiseMethodTypePanel");
            this.masslynxSysCheckNoiseMethodTypePanel.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckNoiseMethodTypePanel.Name = "masslynxSysCheckNoiseMethodTypePanel";
            this.masslynxSysCheckNoiseMethodTypePanel.Offline = false;
            this.masslynxSysCheckNoiseMethodTypePanel.TabStop = false;
            this.masslynxSysCheckNoiseMethodTypePanel.ToolTip = "";
            // 
            // masslynxSysCheckNoiseMethodPeakToPeak
            // 
            this.masslynxSysCheckNoiseMethodPeakToPeak.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.masslynxSysCheckNoiseMethodPeakToPeak.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.masslynxSysCheckNoiseMethodPeakToPeak.ConsoleFontStyle = FontStyleType.BoldItalic;
            this.masslynxSysCheckNoiseMethodPeakToPeak.Exclusive = false;
            resources.ApplyResources(this.masslynxSysCheckNoiseMethodPeakToPeak, "masslynxSysCheckNoiseMethodPeakToPeak");
            this.masslynxSysCheckNoiseMethodPeakToPeak.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckNoiseMethodPeakToPeak.HasError = false;
            this.masslynxSysCheckNoiseMethodPeakToPeak.Name = "masslynxSysCheckNoiseMethodPeakToPeak";
            this.masslynxSysCheckNoiseMethodPeakToPeak.Offline = false;
            this.masslynxSysCheckNoiseMethodPeakToPeak.ToolTip = "";
            this.masslynxSysCheckNoiseMethodPeakToPeak.UseVisualStyleBackColor = false;
            // 
            // masslynxSysCheckNoiseMethodRMS
            // 
            this.masslynxSysCheckNoiseMethodRMS.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.masslynxSysCheckNoiseMethodRMS.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.masslynxSysCheckNoiseMethodRMS.ConsoleFontStyle = FontStyleType.BoldItalic;
            this.masslynxSysCheckNoiseMethodRMS.Exclusive = false;
            resources.ApplyResources(this.masslynxSysCheckNoiseMethodRMS, "masslynxSysCheckNoiseMethodRMS");
            this.masslynxSysCheckNoiseMethodRMS.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckNoiseMethodRMS.HasError = false;
            this.masslynxSysCheckNoiseMethodRMS.Name = "masslynxSysCheckNoiseMethodRMS";
            this.masslynxSysCheckNoiseMethodRMS.Offline = false;
            this.masslynxSysCheckNoiseMethodRMS.ToolTip = "";
            this.masslynxSysCheckNoiseMethodRMS.UseVisualStyleBackColor = false;
            // 
            // masslynxSysCheckNoiseRangeLabel
            // 
            this.masslynxSysCheckNoiseRangeLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.masslynxSysCheckNoiseRangeLabel.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.masslynxSysCheckNoiseRangeLabel.ConsoleFontStyle = FontStyleType.Bold;
            this.masslynxSysCheckNoiseRangeLabel.DecimalPlaces = -1;
            this.masslynxSysCheckNoiseRangeLabel.Exclusive = false;
            resources.ApplyResources(this.masslynxSysCheckNoiseRangeLabel, "masslynxSysCheckNoiseRangeLabel");
            this.masslynxSysCheckNoiseRangeLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckNoiseRangeLabel.Name = "masslynxSysCheckNoiseRangeLabel";
            this.masslynxSysCheckNoiseRangeLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Double;
            this.masslynxSysCheckNoiseRangeLabel.Offline = false;
            this.masslynxSysCheckNoiseRangeLabel.WordWrap = false;
            // 
            // masslynxSysCheckNoiseEnd
            // 
            this.masslynxSysCheckNoiseEnd.BackColor = System.Drawing.Color.White;
            this.masslynxSysCheckNoiseEnd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.masslynxSysCheckNoiseEnd.ConsoleBackStyle = BackgroundStyleType.WhiteInputRangeCheck;
            this.masslynxSysCheckNoiseEnd.ConsoleFontStyle = FontStyleType.BoldItalic;
            this.masslynxSysCheckNoiseEnd.DecimalPlaces = 3;
            this.masslynxSysCheckNoiseEnd.Exclusive = false;
            resources.ApplyResources(this.masslynxSysCheckNoiseEnd, "masslynxSysCheckNoiseEnd");
            this.masslynxSysCheckNoiseEnd.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckNoiseEnd.HasError = false;
            this.masslynxSysCheckNoiseEnd.InitializationType = ConsoleTextBox.InitializationTypeEnum.Value;
            this.masslynxSysCheckNoiseEnd.InvariantText = "0.001";
            this.masslynxSysCheckNoiseEnd.Maximum = 1000F;
            this.masslynxSysCheckNoiseEnd.Minimum = 0.000999F;
            this.masslynxSysCheckNoiseEnd.Name = "masslynxSysCheckNoiseEnd";
            this.masslynxSysCheckNoiseEnd.OffIsZero = false;
            this.masslynxSysCheckNoiseEnd.Offline = false;
            this.masslynxSysCheckNoiseEnd.ToolTip = "";
            this.masslynxSysCheckNoiseEnd.ValidationElement = null;
            this.masslynxSysCheckNoiseEnd.ValidationSchema = null;
            this.masslynxSysCheckNoiseEnd.ValidationXPath = null;
            this.masslynxSysCheckNoiseEnd.Value = 0.001F;
            this.masslynxSysCheckNoiseEnd.Validating += new CancelEventHandler(this.double_Validating);
            // 
            // masslynxSysCheckNoiseRangeToLabel
            // 
            this.masslynxSysCheckNoiseRangeToLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.masslynxSysCheckNoiseRangeToLabel.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.masslynxSysCheckNoiseRangeToLabel.ConsoleFontStyle = FontStyleType.Bold;
            this.masslynxSysCheckNoiseRangeToLabel.DecimalPlaces = -1;
            this.masslynxSysCheckNoiseRangeToLabel.Exclusive = false;
            resources.ApplyResources(this.masslynxSysCheckNoiseRangeToLabel, "masslynxSysCheckNoiseRangeToLabel");
            this.masslynxSysCheckNoiseRangeToLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckNoiseRangeToLabel.Name = "masslynxSysCheckNoiseRangeToLabel";
            this.masslynxSysCheckNoiseRangeToLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Double;
            this.masslynxSysCheckNoiseRangeToLabel.Offline = false;
            this.masslynxSysCheckNoiseRangeToLabel.WordWrap = false;
            // 
            // masslynxSysCheckNoiseStart
            // 
            this.masslynxSysCheckNoiseStart.BackColor = System.Drawing.Color.White;
            this.masslynxSysCheckNoiseStart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.masslynxSysCheckNoiseStart.ConsoleBackStyle = BackgroundStyleType.WhiteInputRangeCheck;
            this.masslynxSysCheckNoiseStart.ConsoleFontStyle = FontStyleType.BoldItalic;
            this.masslynxSysCheckNoiseStart.DecimalPlaces = 3;
            this.masslynxSysCheckNoiseStart.Exclusive = false;
            resources.ApplyResources(this.masslynxSysCheckNoiseStart, "masslynxSysCheckNoiseStart");
            this.masslynxSysCheckNoiseStart.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckNoiseStart.HasError = false;
            this.masslynxSysCheckNoiseStart.InitializationType = ConsoleTextBox.InitializationTypeEnum.Value;
            this.masslynxSysCheckNoiseStart.InvariantText = "0.000";
            this.masslynxSysCheckNoiseStart.Maximum = 1000F;
            this.masslynxSysCheckNoiseStart.Minimum = 0F;
            this.masslynxSysCheckNoiseStart.Name = "masslynxSysCheckNoiseStart";
            this.masslynxSysCheckNoiseStart.OffIsZero = false;
            this.masslynxSysCheckNoiseStart.Offline = false;
            this.masslynxSysCheckNoiseStart.ToolTip = "";
            this.masslynxSysCheckNoiseStart.ValidationElement = null;
            this.masslynxSysCheckNoiseStart.ValidationSchema = null;
            this.masslynxSysCheckNoiseStart.ValidationXPath = null;
            this.masslynxSysCheckNoiseStart.Value = 0F;
            this.masslynxSysCheckNoiseStart.Validating += new CancelEventHandler(this.double_Validating);
            // 
            // masslynxSysCheckSignalToNoiseUnitsLabel
            // 
            this.masslynxSysCheckSignalToNoiseUnitsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.masslynxSysCheckSignalToNoiseUnitsLabel.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.masslynxSysCheckSignalToNoiseUnitsLabel.ConsoleFontStyle = FontStyleType.Bold;
            this.masslynxSysCheckSignalToNoiseUnitsLabel.DecimalPlaces = -1;
            this.masslynxSysCheckSignalToNoiseUnitsLabel.Exclusive = false;
            resources.ApplyResources(this.masslynxSysCheckSignalToNoiseUnitsLabel, "masslynxSysCheckSignalToNoiseUnitsLabel");
            this.masslynxSysCheckSignalToNoiseUnitsLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckSignalToNoiseUnitsLabel.Name = "masslynxSysCheckSignalToNoiseUnitsLabel";
            this.masslynxSysCheckSignalToNoiseUnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Double;
            this.masslynxSysCheckSignalToNoiseUnitsLabel.Offline = false;
            this.masslynxSysCheckSignalToNoiseUnitsLabel.WordWrap = false;
            // 
            // masslynxSysCheckSignalToNoise
            // 
            this.masslynxSysCheckSignalToNoise.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.masslynxSysCheckSignalToNoise.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.masslynxSysCheckSignalToNoise.ConsoleFontStyle = FontStyleType.Bold;
            this.masslynxSysCheckSignalToNoise.Exclusive = false;
            resources.ApplyResources(this.masslynxSysCheckSignalToNoise, "masslynxSysCheckSignalToNoise");
            this.masslynxSysCheckSignalToNoise.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckSignalToNoise.HasError = false;
            this.masslynxSysCheckSignalToNoise.Name = "masslynxSysCheckSignalToNoise";
            this.masslynxSysCheckSignalToNoise.Offline = false;
            this.masslynxSysCheckSignalToNoise.ToolTip = "";
            this.masslynxSysCheckSignalToNoise.UseVisualStyleBackColor = false;
            // 
            // masslynxSysCheckSignalToNoiseSetpoint
            // 
            this.masslynxSysCheckSignalToNoiseSetpoint.BackColor = System.Drawing.Color.White;
            this.masslynxSysCheckSignalToNoiseSetpoint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.masslynxSysCheckSignalToNoiseSetpoint.ConsoleBackStyle = BackgroundStyleType.WhiteInputRangeCheck;
            this.masslynxSysCheckSignalToNoiseSetpoint.ConsoleFontStyle = FontStyleType.BoldItalic;
            this.masslynxSysCheckSignalToNoiseSetpoint.DecimalPlaces = 0;
            this.masslynxSysCheckSignalToNoiseSetpoint.Exclusive = false;
            resources.ApplyResources(this.masslynxSysCheckSignalToNoiseSetpoint, "masslynxSysCheckSignalToNoiseSetpoint");
            this.masslynxSysCheckSignalToNoiseSetpoint.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckSignalToNoiseSetpoint.HasError = false;
            this.masslynxSysCheckSignalToNoiseSetpoint.InitializationType = ConsoleTextBox.InitializationTypeEnum.Value;
            this.masslynxSysCheckSignalToNoiseSetpoint.InvariantText = "10";
            this.masslynxSysCheckSignalToNoiseSetpoint.Maximum = 1000000F;
            this.masslynxSysCheckSignalToNoiseSetpoint.Minimum = 2F;
            this.masslynxSysCheckSignalToNoiseSetpoint.Name = "masslynxSysCheckSignalToNoiseSetpoint";
            this.masslynxSysCheckSignalToNoiseSetpoint.OffIsZero = false;
            this.masslynxSysCheckSignalToNoiseSetpoint.Offline = false;
            this.masslynxSysCheckSignalToNoiseSetpoint.ToolTip = "";
            this.masslynxSysCheckSignalToNoiseSetpoint.ValidationElement = null;
            this.masslynxSysCheckSignalToNoiseSetpoint.ValidationSchema = null;
            this.masslynxSysCheckSignalToNoiseSetpoint.ValidationXPath = null;
            this.masslynxSysCheckSignalToNoiseSetpoint.Value = 10F;
            this.masslynxSysCheckSignalToNoiseSetpoint.Validating += new CancelEventHandler(this.double_Validating);
            // 
            // masslynxSysCheckPeakWidthUnitsLabel
            // 
            this.masslynxSysCheckPeakWidthUnitsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.masslynxSysCheckPeakWidthUnitsLabel.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.masslynxSysCheckPeakWidthUnitsLabel.ConsoleFontStyle = FontStyleType.Bold;
            this.masslynxSysCheckPeakWidthUnitsLabel.DecimalPlaces = -1;
            this.masslynxSysCheckPeakWidthUnitsLabel.Exclusive = false;
            resources.ApplyResources(this.masslynxSysCheckPeakWidthUnitsLabel, "masslynxSysCheckPeakWidthUnitsLabel");
            this.masslynxSysCheckPeakWidthUnitsLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckPeakWidthUnitsLabel.Name = "masslynxSysCheckPeakWidthUnitsLabel";
            this.masslynxSysCheckPeakWidthUnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Double;
            this.masslynxSysCheckPeakWidthUnitsLabel.Offline = false;
            this.masslynxSysCheckPeakWidthUnitsLabel.WordWrap = false;
            // 
            // masslynxSysCheckPeakWidth
            // 
            this.masslynxSysCheckPeakWidth.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            resources.ApplyResources(this.masslynxSysCheckPeakWidth, "masslynxSysCheckPeakWidth");
            this.masslynxSysCheckPeakWidth.ConsoleBackStyle = BackgroundStyleType.Gray;
            this.masslynxSysCheckPeakWidth.ConsoleFontStyle = FontStyleType.Bold;
            this.masslynxSysCheckPeakWidth.Exclusive = false;
            this.masslynxSysCheckPeakWidth.ForeColor = System.Drawing.Color.SlateGray;
            this.masslynxSysCheckPeakWidth.HasError = false;
            this.masslynxSysCheckPeakWidth.Name = "masslynxSysCheckPeakWidth";
            this.masslynxSysCheckPeakWidth.Offline = false;
            this.masslynxSysCheckPeakWidth.ToolTip = "";
            this.masslynxSysCheckPeakWidth.UseVisualStyleBackColor = false;
            // 
            // masslynxSysCheckPeakWidthTolerance
            // 
            this.masslynxSysCheckPeakWidthTolerance.BackColor = System.Drawing.Color.White;
            this.masslynxSysCheckPeakWidthTolerance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.masslynxSysCheckPeakWidthTolerance.ConsoleBackStyle = BackgroundStyleType.WhiteInputRangeCheck;
            this.masslynxSysCheckPeakWidthTolerance.ConsoleFontStyle = FontStyleType.BoldItalic;
            this.masslynxSysCheckPeakWidthTolerance.DecimalPlaces = 3;
            this.masslynxSysCheckPeakWidthTolerance.Exclusive = false;
            resources.ApplyResources(this.masslynxSysCheckPeakWidthTolerance, "masslynxSysCheckPeakWidthTolerance");
            this.masslynxSysCheckPeakWidthTolerance.ForeColor = System.Drawing.Color.Navy;
            this.masslynxSysCheckPeakWidthTolerance.HasError = false;
            this.masslynxSysCheckPeakWidthTolerance.InitializationType = ConsoleTextBox.InitializationTypeEnum.Value;
            this.masslynxSysCheckPeakWidthTolerance.InvariantText = "0.001";
            this.masslynxSysCheckPeakWidthTolerance.Maximum = 1000F;
            this.masslynxSysCheckPeakWidthTolerance.Minimum = 0.0009999F;
            this.masslynxSysCheckPeakWidthTolerance.Name = "masslynxSysCheckPeakWidthTolerance";
        }
    }
}
