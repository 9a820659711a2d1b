/*
 * Sets up the system-check controls (looks, resource layout, limits and event handlers), adds the
 * top-level controls to the form, then calls EndInit and ResumeLayout, so it must run after the
 * matching BeginInit and SuspendLayout calls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.XPath;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using ElveZa;

namespace ElveZa
{
    //===========================================================================================
	//=== IntelliStartConfigurationForm ==========================================================
	//===========================================================================================
	
	public partial class IntelliStartConfigurationForm : ConsoleForm
    {

        /// <summary>
        /// The mass, method and volume text boxes share InvalidateTypeOfSystemCheck_Handler for
        /// TextChanged, except aSystemCheckMSMethod, which has its own handler.
        /// </summary>
        private void InitializeComponentPart7()
        {
            /*
             * Miscellaneous Items
            */
            //=================================
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntelliStartConfigurationForm));

            resources.ApplyResources(aSystemCheckMassUnitsLabel, "aSystemCheckMassUnitsLabel");
            aSystemCheckMassUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            aSystemCheckMassUnitsLabel.Name = "aSystemCheckMassUnitsLabel";
            aSystemCheckMassUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            aSystemCheckMassUnitsLabel.Offline = false;
            aSystemCheckMassUnitsLabel.WordWrap = false;
            //=================================
            aSystemCheckMass.BackColor = System.Drawing.Color.White;
            aSystemCheckMass.BorderStyle = BorderStyle.FixedSingle;
            aSystemCheckMass.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextBox;
            aSystemCheckMass.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            aSystemCheckMass.DecimalPlaces = 2;
            aSystemCheckMass.Exclusive = false;
            resources.ApplyResources(aSystemCheckMass, "aSystemCheckMass");
            aSystemCheckMass.ForeColor = Color.Navy;
            aSystemCheckMass.HasError = false;
            aSystemCheckMass.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Minimum;
            aSystemCheckMass.InvariantText = "100.00";
            aSystemCheckMass.Maximum = 2040.0F;
            aSystemCheckMass.Minimum = 2.0F;
            aSystemCheckMass.Name = "aSystemCheckMass";
            aSystemCheckMass.OffIsZero = false;
            aSystemCheckMass.Offline = false;
            aSystemCheckMass.ToolTip = "";
            aSystemCheckMass.ValidationElement = null;
            aSystemCheckMass.ValidationSchema = null;
            aSystemCheckMass.ValidationXPath = null;
            aSystemCheckMass.Value = 100.0F;
            aSystemCheckMass.TextChanged += new EventHandler(InvalidateTypeOfSystemCheck_Handler);
            //=================================		
            aSystemCheckMassLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            aSystemCheckMassLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            aSystemCheckMassLabel.ConsoleFontStyle = ElveZa.FontStyleType.Group;
            aSystemCheckMassLabel.DecimalPlaces = -1;
            aSystemCheckMassLabel.Exclusive = false;
            resources.ApplyResources(aSystemCheckMassLabel, "aSystemCheckMassLabel");
            aSystemCheckMassLabel.ForeColor = Color.FromArgb(80, 95, 110);
            aSystemCheckMassLabel.Name = "aSystemCheckMassLabel";
            aSystemCheckMassLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            aSystemCheckMassLabel.Offline = false;
            aSystemCheckMassLabel.WordWrap = false;
            //=================================		
            aSystemCheckScanning.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            aSystemCheckScanning.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            aSystemCheckScanning.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            aSystemCheckScanning.Exclusive = false;
            resources.ApplyResources(aSystemCheckScanning, "aSystemCheckScanning");
            aSystemCheckScanning.ForeColor = Color.Navy;
            aSystemCheckScanning.HasError = false;
            aSystemCheckScanning.Name = "aSystemCheckScanning";
            aSystemCheckScanning.Offline = false;
            aSystemCheckScanning.ToolTip = "";
            aSystemCheckScanning.UseVisualStyleBackColor = false;
            aSystemCheckScanning.Click += new EventHandler(aSystemCheckScanningCheckChanged_Handler);
            //=================================		
            aSystemCheckSIRMRM.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            aSystemCheckSIRMRM.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            aSystemCheckSIRMRM.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            aSystemCheckSIRMRM.Exclusive = false;
            resources.ApplyResources(aSystemCheckSIRMRM, "aSystemCheckSIRMRM");
            aSystemCheckSIRMRM.ForeColor = Color.Navy;
            aSystemCheckSIRMRM.HasError = false;
            aSystemCheckSIRMRM.Name = "aSystemCheckSIRMRM";
            aSystemCheckSIRMRM.Offline = false;
            aSystemCheckSIRMRM.ToolTip = "";
            aSystemCheckSIRMRM.UseVisualStyleBackColor = false;
            aSystemCheckSIRMRM.Click += new EventHandler(aSystemCheckSIRMRMCheckChanged_Handler);
            //=================================		
            aSystemCheckMSLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            aSystemCheckMSLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            aSystemCheckMSLabel.ConsoleFontStyle = ElveZa.FontStyleType.Group;
            aSystemCheckMSLabel.DecimalPlaces = -1;
            aSystemCheckMSLabel.Exclusive = false;
            resources.ApplyResources(aSystemCheckMSLabel, "aSystemCheckMSLabel");
            aSystemCheckMSLabel.ForeColor = Color.FromArgb(80, 95, 110);
            aSystemCheckMSLabel.Name = "aSystemCheckMSLabel";
            aSystemCheckMSLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            aSystemCheckMSLabel.Offline = false;
            aSystemCheckMSLabel.WordWrap = false;
            //=================================		
            aSystemCheckLCLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            aSystemCheckLCLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            aSystemCheckLCLabel.ConsoleFontStyle = ElveZa.FontStyleType.Group;
            aSystemCheckLCLabel.DecimalPlaces = -1;
            aSystemCheckLCLabel.Exclusive = false;
            resources.ApplyResources(aSystemCheckLCLabel, "aSystemCheckLCLabel");
            aSystemCheckLCLabel.ForeColor = Color.FromArgb(80, 95, 110);
            aSystemCheckLCLabel.Name = "aSystemCheckLCLabel";
            aSystemCheckLCLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            aSystemCheckLCLabel.Offline = false;
            aSystemCheckLCLabel.WordWrap = false;
            //=================================		
            aSystemCheckTuneLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            aSystemCheckTuneLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            aSystemCheckTuneLabel.ConsoleFontStyle = ElveZa.FontStyleType.Group;
            aSystemCheckTuneLabel.DecimalPlaces = -1;
            aSystemCheckTuneLabel.Exclusive = false;
            resources.ApplyResources(aSystemCheckTuneLabel, "aSystemCheckTuneLabel");
            aSystemCheckTuneLabel.ForeColor = Color.FromArgb(80, 95, 110);
            aSystemCheckTuneLabel.Name = "aSystemCheckTuneLabel";
            aSystemCheckTuneLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            aSystemCheckTuneLabel.Offline = false;
            aSystemCheckTuneLabel.WordWrap = false;
            //=================================	
            aSystemCheckMSMethod.BackColor = System.Drawing.Color.White;
            aSystemCheckMSMethod.BorderStyle = BorderStyle.FixedSingle;
            aSystemCheckMSMethod.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextBox;
            aSystemCheckMSMethod.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            aSystemCheckMSMethod.DecimalPlaces = 0;
            aSystemCheckMSMethod.Exclusive = false;
            resources.ApplyResources(aSystemCheckMSMethod, "aSystemCheckMSMethod");
            aSystemCheckMSMethod.ForeColor = Color.Navy;
            aSystemCheckMSMethod.HasError = false;
            aSystemCheckMSMethod.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Minimum;
            aSystemCheckMSMethod.InvariantText = "";
            aSystemCheckMSMethod.IsSimpleText = true;
            aSystemCheckMSMethod.Name = "aSystemCheckMSMethod";
            aSystemCheckMSMethod.OffIsZero = false;
            aSystemCheckMSMethod.Offline = false;
            aSystemCheckMSMethod.ReadOnly = true;
            aSystemCheckMSMethod.ToolTip = "";
            aSystemCheckMSMethod.ValidationElement = null;
            aSystemCheckMSMethod.ValidationSchema = null;
            aSystemCheckMSMethod.ValidationXPath = null;
            aSystemCheckMSMethod.Value = 0;
            aSystemCheckMSMethod.TextChanged += new EventHandler(aSystemCheckMSMethodChanged);
            aSystemCheckMSMethod.Validating += new CancelEventHandler(aSystemCheckMSMethod_Validating);
            //=================================		
            aSystemCheckMSMethodBrowseButton.BackColor = System.Drawing.Color.GreenYellow;
            aSystemCheckMSMethodBrowseButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            aSystemCheckMSMethodBrowseButton.ConsoleFontStyle = ElveZa.FontStyleType.Item;
            aSystemCheckMSMethodBrowseButton.Exclusive = false;
            resources.ApplyResources(aSystemCheckMSMethodBrowseButton, "aSystemCheckMSMethodBrowseButton");
            aSystemCheckMSMethodBrowseButton.ForeColor = Color.Black;
            aSystemCheckMSMethodBrowseButton.HasError = false;
            aSystemCheckMSMethodBrowseButton.Name = "aSystemCheckMSMethodBrowseButton";
            aSystemCheckMSMethodBrowseButton.Offline = false;
            aSystemCheckMSMethodBrowseButton.Tag = "cal";
            aSystemCheckMSMethodBrowseButton.ToolTip = "";
            aSystemCheckMSMethodBrowseButton.UseVisualStyleBackColor = false;
            aSystemCheckMSMethodBrowseButton.Click += new EventHandler(aSystemCheckMSMethodBrowseButton_Click);
            //=================================		
            aSystemCheckLCMethod.BackColor = System.Drawing.Color.White;
            aSystemCheckLCMethod.BorderStyle = BorderStyle.FixedSingle;
            aSystemCheckLCMethod.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextBox;
            aSystemCheckLCMethod.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            aSystemCheckLCMethod.DecimalPlaces = 0;
            aSystemCheckLCMethod.Exclusive = false;
            resources.ApplyResources(aSystemCheckLCMethod, "aSystemCheckLCMethod");
            aSystemCheckLCMethod.ForeColor = Color.Navy;
            aSystemCheckLCMethod.HasError = false;
            aSystemCheckLCMethod.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Minimum;
            aSystemCheckLCMethod.InvariantText = "";
            aSystemCheckLCMethod.IsSimpleText = true;
            aSystemCheckLCMethod.Name = "aSystemCheckLCMethod";
            aSystemCheckLCMethod.OffIsZero = false;
            aSystemCheckLCMethod.Offline = false;
            aSystemCheckLCMethod.ReadOnly = true;
            aSystemCheckLCMethod.ToolTip = "";
            aSystemCheckLCMethod.ValidationElement = null;
            aSystemCheckLCMethod.ValidationSchema = null;
            aSystemCheckLCMethod.ValidationXPath = null;
            aSystemCheckLCMethod.Value = 0;
            aSystemCheckLCMethod.TextChanged += new EventHandler(InvalidateTypeOfSystemCheck_Handler);
            aSystemCheckLCMethod.Validating += new CancelEventHandler(aSystemCheckLCMethod_Validating);
            //=================================		
            aSystemCheckLCMethodBrowseButton.BackColor = System.Drawing.Color.GreenYellow;
            aSystemCheckLCMethodBrowseButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            aSystemCheckLCMethodBrowseButton.ConsoleFontStyle = ElveZa.FontStyleType.Item;
            aSystemCheckLCMethodBrowseButton.Exclusive = false;
            resources.ApplyResources(aSystemCheckLCMethodBrowseButton, "aSystemCheckLCMethodBrowseButton");
            aSystemCheckLCMethodBrowseButton.ForeColor = Color.Black;
            aSystemCheckLCMethodBrowseButton.HasError = false;
            aSystemCheckLCMethodBrowseButton.Name = "aSystemCheckLCMethodBrowseButton";
            aSystemCheckLCMethodBrowseButton.Offline = false;
            aSystemCheckLCMethodBrowseButton.Tag = "cal";
            aSystemCheckLCMethodBrowseButton.ToolTip = "";
            aSystemCheckLCMethodBrowseButton.UseVisualStyleBackColor = false;
            aSystemCheckLCMethodBrowseButton.Click += new EventHandler(aSystemCheckLCMethodBrowseButton_Click);
            //=================================		
            aSystemCheckTuneMethod.BackColor = System.Drawing.Color.White;
            aSystemCheckTuneMethod.BorderStyle = BorderStyle.FixedSingle;
            aSystemCheckTuneMethod.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextBox;
            aSystemCheckTuneMethod.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            aSystemCheckTuneMethod.DecimalPlaces = 0;
            aSystemCheckTuneMethod.Exclusive = false;
            resources.ApplyResources(aSystemCheckTuneMethod, "aSystemCheckTuneMethod");
            aSystemCheckTuneMethod.ForeColor = Color.Navy;
            aSystemCheckTuneMethod.HasError = false;
            aSystemCheckTuneMethod.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Minimum;
            aSystemCheckTuneMethod.InvariantText = "";
            aSystemCheckTuneMethod.IsSimpleText = true;
            aSystemCheckTuneMethod.Name = "aSystemCheckTuneMethod";
            aSystemCheckTuneMethod.OffIsZero = false;
            aSystemCheckTuneMethod.Offline = false;
            aSystemCheckTuneMethod.ReadOnly = true;
            aSystemCheckTuneMethod.ToolTip = "";
            aSystemCheckTuneMethod.ValidationElement = null;
            aSystemCheckTuneMethod.ValidationSchema = null;
            aSystemCheckTuneMethod.ValidationXPath = null;
            aSystemCheckTuneMethod.Value = 0;
            aSystemCheckTuneMethod.TextChanged += new EventHandler(InvalidateTypeOfSystemCheck_Handler);
            aSystemCheckTuneMethod.Validating += new CancelEventHandler(aSystemCheckTuneMethod_Validating);
            //=================================			
            aSystemCheckTuneMethodBrowseButton.BackColor = System.Drawing.Color.GreenYellow;
            aSystemCheckTuneMethodBrowseButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            aSystemCheckTuneMethodBrowseButton.ConsoleFontStyle = ElveZa.FontStyleType.Item;
            aSystemCheckTuneMethodBrowseButton.Exclusive = false;
            resources.ApplyResources(aSystemCheckTuneMethodBrowseButton, "aSystemCheckTuneMethodBrowseButton");
            aSystemCheckTuneMethodBrowseButton.ForeColor = Color.Black;
            aSystemCheckTuneMethodBrowseButton.HasError = false;
            aSystemCheckTuneMethodBrowseButton.Name = "aSystemCheckTuneMethodBrowseButton";
            aSystemCheckTuneMethodBrowseButton.Offline = false;
            aSystemCheckTuneMethodBrowseButton.Tag = "cal";
            aSystemCheckTuneMethodBrowseButton.ToolTip = "";
            aSystemCheckTuneMethodBrowseButton.UseVisualStyleBackColor = false;
            aSystemCheckTuneMethodBrowseButton.Click += new EventHandler(aSystemCheckTuneMethodBrowseButton_Click);
            //=================================
            aSystemCheckScheduleGroupBox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            aSystemCheckScheduleGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            aSystemCheckScheduleGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.Group;
            aSystemCheckScheduleGroupBox.Controls.Add(aSystemCheckSetScheduleButton);
            aSystemCheckScheduleGroupBox.Controls.Add(aSystemCheckCurrentSchedule);
            aSystemCheckScheduleGroupBox.Controls.Add(aSystemCheckCurrentScheduleLabel);
            aSystemCheckScheduleGroupBox.Exclusive = false;
            resources.ApplyResources(aSystemCheckScheduleGroupBox, "aSystemCheckScheduleGroupBox");
            aSystemCheckScheduleGroupBox.ForeColor = Color.FromArgb(80, 95, 110);
            aSystemCheckScheduleGroupBox.Name = "aSystemCheckScheduleGroupBox";
            aSystemCheckScheduleGroupBox.Offline = false;
            aSystemCheckScheduleGroupBox.TabStop = false;
            aSystemCheckScheduleGroupBox.ToolTip = "";
            //=================================
            aSystemCheckSetScheduleButton.BackColor = System.Drawing.Color.GreenYellow;
            aSystemCheckSetScheduleButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            aSystemCheckSetScheduleButton.ConsoleFontStyle = ElveZa.FontStyleType.Item;
            aSystemCheckSetScheduleButton.Exclusive = false;
            resources.ApplyResources(aSystemCheckSetScheduleButton, "aSystemCheckSetScheduleButton");
            aSystemCheckSetScheduleButton.ForeColor = Color.Black;
            aSystemCheckSetScheduleButton.HasError = false;
            aSystemCheckSetScheduleButton.Name = "aSystemCheckSetScheduleButton";
            aSystemCheckSetScheduleButton.Offline = false;
            aSystemCheckSetScheduleButton.ToolTip = "";
            aSystemCheckSetScheduleButton.UseVisualStyleBackColor = true;
            aSystemCheckSetScheduleButton.Click += new EventHandler(SystemCheckSetScheduleButton_Click);
            //=================================
            resources.ApplyResources(aSystemCheckCurrentSchedule, "aSystemCheckCurrentSchedule");
            aSystemCheckCurrentSchedule.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            aSystemCheckCurrentSchedule.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            aSystemCheckCurrentSchedule.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            aSystemCheckCurrentSchedule.DecimalPlaces = -1;
            aSystemCheckCurrentSchedule.Exclusive = false;
            aSystemCheckCurrentSchedule.ForeColor = Color.Navy;
            aSystemCheckCurrentSchedule.MaximumSize = new System.Drawing.Size(200, 27);
            aSystemCheckCurrentSchedule.Name = "aSystemCheckCurrentSchedule";
            aSystemCheckCurrentSchedule.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            aSystemCheckCurrentSchedule.Offline = false;
            aSystemCheckCurrentSchedule.WordWrap = true;
            //=================================
            resources.ApplyResources(aSystemCheckCurrentScheduleLabel, "aSystemCheckCurrentScheduleLabel");
            aSystemCheckCurrentScheduleLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            aSystemCheckCurrentScheduleLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            aSystemCheckCurrentScheduleLabel.ConsoleFontStyle = ElveZa.FontStyleType.Group;
            aSystemCheckCurrentScheduleLabel.DecimalPlaces = -1;
            aSystemCheckCurrentScheduleLabel.Exclusive = false;
            aSystemCheckCurrentScheduleLabel.ForeColor = Color.FromArgb(80, 95, 110);
            aSystemCheckCurrentScheduleLabel.Name = "aSystemCheckCurrentScheduleLabel";
            aSystemCheckCurrentScheduleLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            aSystemCheckCurrentScheduleLabel.Offline = false;
            aSystemCheckCurrentScheduleLabel.WordWrap = false;
            //=================================
            aSystemCheckInjectionsGroupBox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            aSystemCheckInjectionsGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            aSystemCheckInjectionsGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.Group;
            aSystemCheckInjectionsGroupBox.Controls.Add(aSystemCheckRunAdviceLabel);
            aSystemCheckInjectionsGroupBox.Controls.Add(aSystemCheckCompoundAdviceLabel);
            aSystemCheckInjectionsGroupBox.Controls.Add(aSystemCheckVolumeLabel);
            aSystemCheckInjectionsGroupBox.Controls.Add(aSystemCheckPreRunNumber);
            aSystemCheckInjectionsGroupBox.Controls.Add(aSystemCheckRunNumber);
            aSystemCheckInjectionsGroupBox.Controls.Add(aSystemCheckVialLabel);
            aSystemCheckInjectionsGroupBox.Controls.Add(aSystemCheckRunLabel);
            aSystemCheckInjectionsGroupBox.Controls.Add(aSystemCheckPreRunVial);
            aSystemCheckInjectionsGroupBox.Controls.Add(aSystemCheckNumberLabel);
            aSystemCheckInjectionsGroupBox.Controls.Add(aSystemCheckPreRunLabel);
            aSystemCheckInjectionsGroupBox.Controls.Add(aSystemCheckRunVial);
            aSystemCheckInjectionsGroupBox.Controls.Add(aSystemCheckRunVolume);
            aSystemCheckInjectionsGroupBox.Controls.Add(aSystemCheckPreRunVolume);
            aSystemCheckInjectionsGroupBox.Exclusive = false;
            resources.ApplyResources(aSystemCheckInjectionsGroupBox, "aSystemCheckInjectionsGroupBox");
            aSystemCheckInjectionsGroupBox.ForeColor = Color.FromArgb(80, 95, 110);
            aSystemCheckInjectionsGroupBox.Name = "aSystemCheckInjectionsGroupBox";
            aSystemCheckInjectionsGroupBox.Offline = false;
            aSystemCheckInjectionsGroupBox.TabStop = false;
            aSystemCheckInjectionsGroupBox.ToolTip = "";
            //=================================
            resources.ApplyResources(aSystemCheckRunAdviceLabel, "aSystemCheckRunAdviceLabel");
            aSystemCheckRunAdviceLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            aSystemCheckRunAdviceLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            aSystemCheckRunAdviceLabel.ConsoleFontStyle = ElveZa.FontStyleType.Group;
            aSystemCheckRunAdviceLabel.DecimalPlaces = -1;
            aSystemCheckRunAdviceLabel.Exclusive = false;
            aSystemCheckRunAdviceLabel.ForeColor = Color.FromArgb(80, 95, 110);
            aSystemCheckRunAdviceLabel.Name = "aSystemCheckRunAdviceLabel";
            aSystemCheckRunAdviceLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            aSystemCheckRunAdviceLabel.Offline = false;
            aSystemCheckRunAdviceLabel.WordWrap = false;
            //=================================		
            resources.ApplyResources(aSystemCheckCompoundAdviceLabel, "aSystemCheckCompoundAdviceLabel");
            aSystemCheckCompoundAdviceLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            aSystemCheckCompoundAdviceLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            aSystemCheckCompoundAdviceLabel.ConsoleFontStyle = ElveZa.FontStyleType.Group;
            aSystemCheckCompoundAdviceLabel.DecimalPlaces = -1;
            aSystemCheckCompoundAdviceLabel.Exclusive = false;
            aSystemCheckCompoundAdviceLabel.ForeColor = Color.FromArgb(80, 95, 110);
            aSystemCheckCompoundAdviceLabel.MaximumSize = new System.Drawing.Size(324, 27);
            aSystemCheckCompoundAdviceLabel.Name = "aSystemCheckCompoundAdviceLabel";
            aSystemCheckCompoundAdviceLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            aSystemCheckCompoundAdviceLabel.Offline = false;
            aSystemCheckCompoundAdviceLabel.WordWrap = true;
            //=================================
            aSystemCheckVolumeLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            aSystemCheckVolumeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            aSystemCheckVolumeLabel.ConsoleFontStyle = ElveZa.FontStyleType.Group;
            aSystemCheckVolumeLabel.DecimalPlaces = -1;
            aSystemCheckVolumeLabel.Exclusive = false;
            resources.ApplyResources(aSystemCheckVolumeLabel, "aSystemCheckVolumeLabel");
            aSystemCheckVolumeLabel.ForeColor = Color.FromArgb(80, 95, 110);
            aSystemCheckVolumeLabel.Name = "aSystemCheckVolumeLabel";
            aSystemCheckVolumeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            aSystemCheckVolumeLabel.Offline = false;
            aSystemCheckVolumeLabel.WordWrap = false;
            //=================================
            aSystemCheckPreRunNumber.BackColor = System.Drawing.Color.White;
            aSystemCheckPreRunNumber.BorderStyle = BorderStyle.FixedSingle;
            aSystemCheckPreRunNumber.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextBox;
            aSystemCheckPreRunNumber.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            aSystemCheckPreRunNumber.DecimalPlaces = 0;
            aSystemCheckPreRunNumber.Exclusive = false;
            resources.ApplyResources(aSystemCheckPreRunNumber, "aSystemCheckPreRunNumber");
            aSystemCheckPreRunNumber.ForeColor = Color.Navy;
            aSystemCheckPreRunNumber.HasError = false;
            aSystemCheckPreRunNumber.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Minimum;
            aSystemCheckPreRunNumber.InvariantText = "0";
            aSystemCheckPreRunNumber.Maximum = 100.0F;
            aSystemCheckPreRunNumber.Minimum = 0.0F;
            aSystemCheckPreRunNumber.Name = "aSystemCheckPreRunNumber";
            aSystemCheckPreRunNumber.OffIsZero = false;
            aSystemCheckPreRunNumber.Offline = false;
            aSystemCheckPreRunNumber.ToolTip = "";
            aSystemCheckPreRunNumber.ValidationElement = null;
            aSystemCheckPreRunNumber.ValidationSchema = null;
            aSystemCheckPreRunNumber.ValidationXPath = null;
            aSystemCheckPreRunNumber.Value = 0.0F;
            aSystemCheckPreRunNumber.TextChanged += new EventHandler(aSystemCheckPreRunNumber_TextChanged);
            //=================================
            aSystemCheckRunNumber.BackColor = System.Drawing.Color.White;
            aSystemCheckRunNumber.BorderStyle = BorderStyle.FixedSingle;
            aSystemCheckRunNumber.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextBox;
            aSystemCheckRunNumber.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            aSystemCheckRunNumber.DecimalPlaces = 0;
            aSystemCheckRunNumber.Exclusive = false;
            resources.ApplyResources(aSystemCheckRunNumber, "aSystemCheckRunNumber");
            aSystemCheckRunNumber.ForeColor = Color.Navy;
            aSystemCheckRunNumber.HasError = false;
            aSystemCheckRunNumber.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Minimum;
            aSystemCheckRunNumber.InvariantText = "2";
            aSystemCheckRunNumber.Maximum = 100.0F;
            aSystemCheckRunNumber.Minimum = 1.0F;
            aSystemCheckRunNumber.Name = "aSystemCheckRunNumber";
            aSystemCheckRunNumber.OffIsZero = false;
            aSystemCheckRunNumber.Offline = false;
            aSystemCheckRunNumber.ToolTip = "";
            aSystemCheckRunNumber.ValidationElement = null;
            aSystemCheckRunNumber.ValidationSchema = null;
            aSystemCheckRunNumber.ValidationXPath = null;
            aSystemCheckRunNumber.Value = 2.0F;
            aSystemCheckRunNumber.TextChanged += new EventHandler(aSystemCheckRunNumber_TextChanged);
            //=================================
            aSystemCheckVialLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            aSystemCheckVialLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            aSystemCheckVialLabel.ConsoleFontStyle = ElveZa.FontStyleType.Group;
            aSystemCheckVialLabel.DecimalPlaces = -1;
            aSystemCheckVialLabel.Exclusive = false;
            resources.ApplyResources(aSystemCheckVialLabel, "aSystemCheckVialLabel");
            aSystemCheckVialLabel.ForeColor = Color.FromArgb(80, 95, 110);
            aSystemCheckVialLabel.Name = "aSystemCheckVialLabel";
            aSystemCheckVialLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            aSystemCheckVialLabel.Offline = false;
            aSystemCheckVialLabel.WordWrap = false;
            //=================================
            aSystemCheckRunLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            aSystemCheckRunLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            aSystemCheckRunLabel.ConsoleFontStyle = ElveZa.FontStyleType.Group;
            aSystemCheckRunLabel.DecimalPlaces = -1;
            aSystemCheckRunLabel.Exclusive = false;
            resources.ApplyResources(aSystemCheckRunLabel, "aSystemCheckRunLabel");
            aSystemCheckRunLabel.ForeColor = Color.FromArgb(80, 95, 110);
            aSystemCheckRunLabel.Name = "aSystemCheckRunLabel";
            aSystemCheckRunLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            aSystemCheckRunLabel.Offline = false;
            aSystemCheckRunLabel.WordWrap = false;
            //=================================
            aSystemCheckPreRunVial.BackColor = System.Drawing.Color.White;
            aSystemCheckPreRunVial.BorderStyle = BorderStyle.FixedSingle;
            aSystemCheckPreRunVial.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextBox;
            aSystemCheckPreRunVial.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            aSystemCheckPreRunVial.DecimalPlaces = 0;
            aSystemCheckPreRunVial.Exclusive = false;
            resources.ApplyResources(aSystemCheckPreRunVial, "aSystemCheckPreRunVial");
            aSystemCheckPreRunVial.ForeColor = Color.Navy;
            aSystemCheckPreRunVial.HasError = false;
            aSystemCheckPreRunVial.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Minimum;
            aSystemCheckPreRunVial.InvariantText = "";
            aSystemCheckPreRunVial.IsSimpleText = true;
            aSystemCheckPreRunVial.Name = "aSystemCheckPreRunVial";
            aSystemCheckPreRunVial.OffIsZero = false;
            aSystemCheckPreRunVial.Offline = false;
            aSystemCheckPreRunVial.ToolTip = "";
            aSystemCheckPreRunVial.ValidationElement = null;
            aSystemCheckPreRunVial.ValidationSchema = null;
            aSystemCheckPreRunVial.ValidationXPath = null;
            aSystemCheckPreRunVial.Value = 0;
            //=============================================	
            aSystemCheckPreRunVial.Validating += new CancelEventHandler(SystemCheckVial_Validating);
            //=================================
            aSystemCheckNumberLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            aSystemCheckNumberLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            aSystemCheckNumberLabel.ConsoleFontStyle = ElveZa.FontStyleType.Group;
            aSystemCheckNumberLabel.DecimalPlaces = -1;
            aSystemCheckNumberLabel.Exclusive = false;
            resources.ApplyResources(aSystemCheckNumberLabel, "aSystemCheckNumberLabel");
            aSystemCheckNumberLabel.ForeColor = Color.FromArgb(80, 95, 110);
            aSystemCheckNumberLabel.Name = "aSystemCheckNumberLabel";
            aSystemCheckNumberLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            aSystemCheckNumberLabel.Offline = false;
            aSystemCheckNumberLabel.WordWrap = false;
            //=================================
            aSystemCheckPreRunLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            aSystemCheckPreRunLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            aSystemCheckPreRunLabel.ConsoleFontStyle = ElveZa.FontStyleType.Group;
            aSystemCheckPreRunLabel.DecimalPlaces = -1;
            aSystemCheckPreRunLabel.Exclusive = false;
            resources.ApplyResources(aSystemCheckPreRunLabel, "aSystemCheckPreRunLabel");
            aSystemCheckPreRunLabel.ForeColor = Color.FromArgb(80, 95, 110);
            aSystemCheckPreRunLabel.Name = "aSystemCheckPreRunLabel";
            aSystemCheckPreRunLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            aSystemCheckPreRunLabel.Offline = false;
            aSystemCheckPreRunLabel.WordWrap = false;
            //=================================
            aSystemCheckRunVial.BackColor = System.Drawing.Color.White;
            aSystemCheckRunVial.BorderStyle = BorderStyle.FixedSingle;
            aSystemCheckRunVial.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextBox;
            aSystemCheckRunVial.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            aSystemCheckRunVial.DecimalPlaces = 0;
            aSystemCheckRunVial.Exclusive = false;
            resources.ApplyResources(aSystemCheckRunVial, "aSystemCheckRunVial");
            aSystemCheckRunVial.ForeColor = Color.Navy;
            aSystemCheckRunVial.HasError = false;
            aSystemCheckRunVial.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Minimum;
            aSystemCheckRunVial.InvariantText = "";
            aSystemCheckRunVial.IsSimpleText = true;
            aSystemCheckRunVial.Name = "aSystemCheckRunVial";
            aSystemCheckRunVial.OffIsZero = false;
            aSystemCheckRunVial.Offline = false;
            aSystemCheckRunVial.ToolTip = "";
            aSystemCheckRunVial.ValidationElement = null;
            aSystemCheckRunVial.ValidationSchema = null;
            aSystemCheckRunVial.ValidationXPath = null;
            aSystemCheckRunVial.Value = 0;
            //=============================================	
            aSystemCheckRunVial.Validating += new CancelEventHandler(SystemCheckVial_Validating);
            //=================================
            aSystemCheckRunVolume.BackColor = System.Drawing.Color.White;
            aSystemCheckRunVolume.BorderStyle = BorderStyle.FixedSingle;
            aSystemCheckRunVolume.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextBox;
            aSystemCheckRunVolume.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            aSystemCheckRunVolume.DecimalPlaces = 3;
            aSystemCheckRunVolume.Exclusive = false;
            resources.ApplyResources(aSystemCheckRunVolume, "aSystemCheckRunVolume");
            aSystemCheckRunVolume.ForeColor = Color.Navy;
            aSystemCheckRunVolume.HasError = false;
            aSystemCheckRunVolume.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Minimum;
            aSystemCheckRunVolume.InvariantText = "10.000";
            aSystemCheckRunVolume.Maximum = 1000.0F;
            aSystemCheckRunVolume.Minimum = 1.0F;
            aSystemCheckRunVolume.Name = "aSystemCheckRunVolume";
            aSystemCheckRunVolume.OffIsZero = false;
            aSystemCheckRunVolume.Offline = false;
            aSystemCheckRunVolume.ToolTip = "";
            aSystemCheckRunVolume.ValidationElement = null;
            aSystemCheckRunVolume.ValidationSchema = null;
            aSystemCheckRunVolume.ValidationXPath = null;
            aSystemCheckRunVolume.Value = 10.0F;
            aSystemCheckRunVolume.TextChanged += new EventHandler(InvalidateTypeOfSystemCheck_Handler);
            //=================================		
            aSystemCheckPreRunVolume.BackColor = System.Drawing.Color.White;
            aSystemCheckPreRunVolume.BorderStyle = BorderStyle.FixedSingle;
            aSystemCheckPreRunVolume.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextBox;
            aSystemCheckPreRunVolume.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            aSystemCheckPreRunVolume.DecimalPlaces = 3;
            aSystemCheckPreRunVolume.Exclusive = false;
            resources.ApplyResources(aSystemCheckPreRunVolume, "aSystemCheckPreRunVolume");
            aSystemCheckPreRunVolume.ForeColor = Color.Navy;
            aSystemCheckPreRunVolume.HasError = false;
            aSystemCheckPreRunVolume.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Minimum;
            aSystemCheckPreRunVolume.InvariantText = "10.000";
            aSystemCheckPreRunVolume.Maximum = 1000.0F;
            aSystemCheckPreRunVolume.Minimum = 1.0F;
            aSystemCheckPreRunVolume.Name = "aSystemCheckPreRunVolume";
            aSystemCheckPreRunVolume.OffIsZero = false;
            aSystemCheckPreRunVolume.Offline = false;
            aSystemCheckPreRunVolume.ToolTip = "";
            aSystemCheckPreRunVolume.ValidationElement = null;
            aSystemCheckPreRunVolume.ValidationSchema = null;
            aSystemCheckPreRunVolume.ValidationXPath = null;
            aSystemCheckPreRunVolume.Value = 10.0F;
            aSystemCheckPreRunVolume.TextChanged += new EventHandler(InvalidateTypeOfSystemCheck_Handler);
            //=================================
            aSystemCheckTypeGroupBox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            aSystemCheckTypeGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            aSystemCheckTypeGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.Group;
            aSystemCheckTypeGroupBox.Controls.Add(aSystemCheckTypeDeleteButton);
            aSystemCheckTypeGroupBox.Controls.Add(aSystemCheckTypeSaveButton);
            aSystemCheckTypeGroupBox.Controls.Add(aSystemCheckTypeDropdown);
            aSystemCheckTypeGroupBox.Controls.Add(aSystemCheckTypeLabel);
            aSystemCheckTypeGroupBox.Exclusive = false;
            resources.ApplyResources(aSystemCheckTypeGroupBox, "aSystemCheckTypeGroupBox");
            aSystemCheckTypeGroupBox.ForeColor = Color.FromArgb(80, 95, 110);
            aSystemCheckTypeGroupBox.Name = "aSystemCheckTypeGroupBox";
            aSystemCheckTypeGroupBox.Offline = false;
            aSystemCheckTypeGroupBox.TabStop = false;
            aSystemCheckTypeGroupBox.ToolTip = "";
            //=================================
            aSystemCheckTypeDeleteButton.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            aSystemCheckTypeDeleteButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            aSystemCheckTypeDeleteButton.ConsoleFontStyle = ElveZa.FontStyleType.Item;
            resources.ApplyResources(aSystemCheckTypeDeleteButton, "aSystemCheckTypeDeleteButton");
            aSystemCheckTypeDeleteButton.Exclusive = false;
            aSystemCheckTypeDeleteButton.ForeColor = Color.Black;
            aSystemCheckTypeDeleteButton.HasError = false;
            aSystemCheckTypeDeleteButton.Name = "aSystemCheckTypeDeleteButton";
            aSystemCheckTypeDeleteButton.Offline = false;
            aSystemCheckTypeDeleteButton.ToolTip = "";
            aSystemCheckTypeDeleteButton.UseVisualStyleBackColor = false;
            aSystemCheckTypeDeleteButton.Click += new EventHandler(aSystemCheckTypeDeleteButton_Click);
            //=================================
            aSystemCheckTypeSaveButton.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            aSystemCheckTypeSaveButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            aSystemCheckTypeSaveButton.ConsoleFontStyle = ElveZa.FontStyleType.Item;
            aSystemCheckTypeSaveButton.Exclusive = false;
            resources.ApplyResources(aSystemCheckTypeSaveButton, "aSystemCheckTypeSaveButton");
            aSystemCheckTypeSaveButton.ForeColor = Color.Black;
            aSystemCheckTypeSaveButton.HasError = false;
            aSystemCheckTypeSaveButton.Name = "aSystemCheckTypeSaveButton";
            aSystemCheckTypeSaveButton.Offline = false;
            aSystemCheckTypeSaveButton.ToolTip = "";
            aSystemCheckTypeSaveButton.UseVisualStyleBackColor = false;
            aSystemCheckTypeSaveButton.Click += new EventHandler(aSystemCheckTypeSaveButton_Click);
            //=================================
            aSystemCheckTypeDropdown.BackColor = System.Drawing.Color.White;
            aSystemCheckTypeDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextBox;
            aSystemCheckTypeDropdown.ConsoleFontStyle = ElveZa.FontStyleType.Data;
            aSystemCheckTypeDropdown.DropDownStyle = ComboBoxStyle.DropDownList;
            aSystemCheckTypeDropdown.Exclusive = false;
            resources.ApplyResources(aSystemCheckTypeDropdown, "aSystemCheckTypeDropdown");
            aSystemCheckTypeDropdown.ForeColor = Color.Navy;
            aSystemCheckTypeDropdown.FormattingEnabled = true;
            aSystemCheckTypeDropdown.HasError = false;
            aSystemCheckTypeDropdown.Name = "aSystemCheckTypeDropdown";
            aSystemCheckTypeDropdown.Offline = false;
            aSystemCheckTypeDropdown.ToolTip = "";
            aSystemCheckTypeDropdown.SelectedIndexChanged += new EventHandler(SystemCheckTypeDropdown_SelectedIndexChanged);
            //=================================
            resources.ApplyResources(aSystemCheckTypeLabel, "aSystemCheckTypeLabel");
            aSystemCheckTypeLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            aSystemCheckTypeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            aSystemCheckTypeLabel.ConsoleFontStyle = ElveZa.FontStyleType.Group;
            aSystemCheckTypeLabel.DecimalPlaces = -1;
            aSystemCheckTypeLabel.Exclusive = false;
            aSystemCheckTypeLabel.ForeColor = Color.FromArgb(80, 95, 110);
            aSystemCheckTypeLabel.Name = "aSystemCheckTypeLabel";
            aSystemCheckTypeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            aSystemCheckTypeLabel.Offline = false;
            aSystemCheckTypeLabel.WordWrap = false;
            //=================================
            toolTip1.IsBalloon = true;
            //=================================
            resources.ApplyResources(this.aDifferentVersionWarnPicBox, "aDifferentVersionWarnPicBox");
            this.aDifferentVersionWarnPicBox.Name = "aDifferentVersionWarnPicBox";
            this.aDifferentVersionWarnPicBox.TabStop = false;
            this.aDifferentVersionWarnPicBox.Tag = "A_DIFFERENT_VERSION_WARNING";
            this.aDifferentVersionWarnPicBox.MouseHover += new EventHandler(pictureBox_MouseHover);
            //=================================
            resources.ApplyResources(this.aAcquityNotConfiguredWarnPicBox, "aAcquityNotConfiguredWarnPicBox");
            this.aAcquityNotConfiguredWarnPicBox.Name = "aAcquityNotConfiguredWarnPicBox";
            this.aAcquityNotConfiguredWarnPicBox.TabStop = false;
            this.aAcquityNotConfiguredWarnPicBox.Tag = "A_ACQUITY_NOT_CONFIGURED_WARNING";
            this.aAcquityNotConfiguredWarnPicBox.MouseHover += new EventHandler(pictureBox_MouseHover);
            //=================================
            //
            //IntelliStartConfigurationForm
            //
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.aAcquityNotConfiguredWarnPicBox);
            this.Controls.Add(this.aDifferentVersionWarnPicBox);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.advancedButton);
            this.Controls.Add(this.startButton);
            this.Controls.Add(this.logoPictureBox);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IntelliStartConfigurationForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            //=================================
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advancedButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startButton)).EndInit();
            //=================================
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            //=================================
            this.basicResolutionAndCalibrationTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bRCPanel)).EndInit();
            this.bRCPanel.ResumeLayout(false);
            this.bRCPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleGroupBox2)).EndInit();
            this.consoleGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bRCPrintPDFCalibrationCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bRCPrintCalibrationCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleGroupBox1)).EndInit();
            this.consoleGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bResolutionPrintPDFCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bResolutionKeepHTMLCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bResolutionPrintCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bResConsistencyWarnPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bResConsistencyLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bRCFluidicsGroupBox)).EndInit();
            this.bRCFluidicsGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bRCFluidicsCalibrationReservoirDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bRCFluidicsCalibrationNameLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bRCFluidicsCalibrationReservoirLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bRCFluidicsResolutionReservoirDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bRCFluidicsResolutionNameLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bRCFluidicsResolutionReservoirLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bRCTypeOfAnalysisGroupBox)).EndInit();
            this.bRCTypeOfAnalysisGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bRCTypeOfAnalysis_CalSpeedInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bRCTypeOfAnalysis_MassRangeInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bRCTypeOfAnalysisDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bRCTypeOfAnalysisLabel)).EndInit();
            //=================================
            this.advancedResolutionAndCalibrationTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aRCPanel)).EndInit();
            this.aRCPanel.ResumeLayout(false);
            this.aRCPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aRCSetupRangeGroupBox)).EndInit();
            this.aRCSetupRangeGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aCalibrationSpeedWarnPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCMassRangeDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCMassRangeUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCCalibrationSpeedUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCCalibrationSpeedLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCMassRangeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCCalibrationSpeedDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aResConsistencyWarnPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aResConsistencyLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCTypeOfAnalysisGroupBox)).EndInit();
            this.aRCTypeOfAnalysisGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aRCTypeOfAnalysisDeleteButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCTypeOfAnalysisSaveAsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCTypeOfAnalysisDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCTypeOfAnalysisLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCFluidicsGroupBox)).EndInit();
            this.aRCFluidicsGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aRCFluidicsCalibrationReservoirDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCFluidicsCalibrationNameLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCFluidicsCalibrationReservoirLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCFluidicsResolutionReservoirDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCFluidicsResolutionNameLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCFluidicsResolutionReservoirLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCTargetResolutionGroupBox)).EndInit();
            this.aRCTargetResolutionGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aSQD2HighResolutionWarnPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCMS2ResolutionUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCMS1ResolutionUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCMS2ResolutionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCMS1ResolutionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCMS2ResolutionDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCMS1ResolutionDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCSetupReferenceGroupBox)).EndInit();
            this.aRCSetupReferenceGroupBox.ResumeLayout(false);
            this.aRCSetupReferenceGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aResolutionPrintPDFCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aResolutionPrintCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aResolutionKeepHTMLCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCPrintCalibrationCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCPrintPDFCalibrationCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCPositiveCalibrationReferenceDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCNegativeResolutionReferenceDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCPositiveResolutionReferenceDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCNegativeReferenceLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aRCPositiveReferenceLabel)).EndInit();
            //=================================
            this.basicSampleTuneAndMethodDevelopTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bSTDMPanel)).EndInit();
            this.bSTDMPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bSTDMFluidicsGroupBox)).EndInit();
            this.bSTDMFluidicsGroupBox.ResumeLayout(false);
            this.bSTDMFluidicsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bSTDMFludicsSampleFlowRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bSTDMFluidicsFlowRateLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bInletConfigureWarnPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bSTDMFluidicsFlowPathDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bSTDMFluidicsReservoirDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bSTDMFluidicsFlowPathLabel)).EndInit();
        }

    }
}
