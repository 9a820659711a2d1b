/*
 * A fixed-size dialog that shows one diagnostic item's settings read-only and, when the item is
 * configurable, lets the user edit its configured value. The constructor fills every control once
 * from the item, using translated text looked up by the item's translation id and yes/no strings
 * for its flags. OK and Cancel close the dialog through their DialogResult values. OK's click
 * handler first validates the edited value and keeps the dialog open when that fails.
 */
using System;
using System.Drawing;
using System.Text;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;
using ElveZa;

namespace ElveZa
{
	public class DiagnosticProperties : ConsoleForm 
	{
		private System.ComponentModel.Container components;
		private ConsoleLabel periodLabel;
		private ConsoleTextBox periodTextBox;
		private ConsoleLabel actionOnStartLabel;
		private ConsoleTextBox actionOnErrorTextBox;
		private ConsoleLabel actionOnErrorLabel;
		private ConsoleTextBox actionOnStartErrorTextBox;
		private ConsoleLabel testLabel;
		private ConsoleLabel titleLabel;
		private ConsoleTextBox valueTextBox;
		private ConsoleLabel unitsLabel;
		private ConsoleTextBox nameTextBox;
		private ConsoleLabel nameLabel;
		private ConsoleLabel messageLabel;
		private ConsoleLabel consoleTextLabel;
		private ConsoleTextBox messageTextBox;
		private ConsoleTextBox consoleTextTextBox;
		private ConsoleButton okButton;
		private ConsoleButton cancelButton;
		private ConsoleLabel mandatoryLabel;
		private ConsoleLabel mandatorySettingLabel;
		private ConsoleLabel logOnErrorLabel;
		private ConsoleLabel logOnErrorSettingLabel;
		private ConsoleLabel serviceOnlySettingLabel;
		private ConsoleLabel serviceOnlyLabel;
		/// <summary>
		/// The item being shown; controls are filled from it only in the constructor, so replacing
		/// it through DiagnosticItem changes later validation and ItemTranslationId but not the
		/// displayed text.
		/// </summary>
		private DiagItem diagItem;

		public DiagnosticProperties(DiagItem diagItem)
		{
			InitializeComponent();
			ConsoleStyles.ChangeBackground(this, ElveZa.BackgroundStyleType.Default);

			this.diagItem = diagItem;

			nameTextBox.Text = Resources.GetICSEnumeration(diagItem.translation_id,"name");
			messageTextBox.Text = Resources.GetICSEnumeration(diagItem.translation_id ,"message");
			consoleTextTextBox.Text = Resources.GetICSEnumeration(diagItem.translation_id ,"consoletext");
			periodTextBox.Text = Convert.ToString(diagItem.period);
			// The resource key is "DiagProp_" followed by the action field's string form, so each
			// possible action value needs a matching resource entry.
			actionOnStartErrorTextBox.Text = Resources.GetString("DiagProp_" +diagItem.slStartErrorAction);
			actionOnErrorTextBox.Text = Resources.GetString("DiagProp_" +diagItem.slErrorAction);
			if (diagItem.mandatory)
			{
				mandatorySettingLabel.Text = Resources.GetString("DiagPropYes");
			}
			else
			{
				mandatorySettingLabel.Text = Resources.GetString("DiagPropNo");
			}
			if (diagItem.service_only)
			{
				serviceOnlySettingLabel.Text = Resources.GetString("DiagPropYes");
			}
			else
			{
				serviceOnlySettingLabel.Text = Resources.GetString("DiagPropNo");
			}
			if (diagItem.log)
			{
				logOnErrorSettingLabel.Text = Resources.GetString("DiagPropYes");
			}
			else
			{
				logOnErrorSettingLabel.Text = Resources.GetString("DiagPropNo");
			}

			// Non-configurable items hide the whole value row, and okButton_Click then skips
			// validation.
			if (diagItem.configurable)
			{
				titleLabel.Text = Resources.GetICSEnumeration(diagItem.translation_id ,"configurabletext");
				valueTextBox.Text = diagItem.confVal;
				unitsLabel.Text = Resources.GetICSEnumeration(diagItem.translation_id ,"units");
			}
			else
			{
				testLabel.Visible = false;
				titleLabel.Visible = false;
				valueTextBox.Visible = false;
				unitsLabel.Visible = false;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagnosticProperties));
			this.periodLabel = new ConsoleLabel();
			this.periodTextBox = new ConsoleTextBox();
			this.actionOnStartErrorTextBox = new ConsoleTextBox();
			this.actionOnStartLabel = new ConsoleLabel();
			this.actionOnErrorTextBox = new ConsoleTextBox();
			this.actionOnErrorLabel = new ConsoleLabel();
			this.testLabel = new ConsoleLabel();
			this.titleLabel = new ConsoleLabel();
			this.valueTextBox = new ConsoleTextBox();
			this.unitsLabel = new ConsoleLabel();
			this.nameTextBox = new ConsoleTextBox();
			this.nameLabel = new ConsoleLabel();
			this.messageLabel = new ConsoleLabel();
			this.consoleTextLabel = new ConsoleLabel();
			this.messageTextBox = new ConsoleTextBox();
			this.consoleTextTextBox = new ConsoleTextBox();
			this.okButton = new ConsoleButton();
			this.cancelButton = new ConsoleButton();
			this.mandatoryLabel = new ConsoleLabel();
			this.mandatorySettingLabel = new ConsoleLabel();
			this.logOnErrorLabel = new ConsoleLabel();
			this.logOnErrorSettingLabel = new ConsoleLabel();
			this.serviceOnlySettingLabel = new ConsoleLabel();
			this.serviceOnlyLabel = new ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.periodLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.periodTextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.actionOnStartErrorTextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.actionOnStartLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.actionOnErrorTextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.actionOnErrorLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.testLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.titleLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.valueTextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.unitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nameLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.messageLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleTextLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.messageTextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleTextTextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mandatoryLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mandatorySettingLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.logOnErrorLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.logOnErrorSettingLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.serviceOnlySettingLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.serviceOnlyLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// periodLabel
			// 
			this.periodLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.periodLabel.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(1));
			this.periodLabel.ConsoleFontStyle = ((ElveZa.FontStyleType)(11));
			this.periodLabel.DecimalPlaces = -1;
			this.periodLabel.Exclusive = false;
			resources.ApplyResources(this.periodLabel, "periodLabel");
			this.periodLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.periodLabel.Name = "periodLabel";
			this.periodLabel.NumericFormat = ((ElveZa.ConsoleLabel.NumericFormatEnum)(1));
			this.periodLabel.Offline = false;
			this.periodLabel.WordWrap = false;
			// 
			// periodTextBox
			// 
			this.periodTextBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.periodTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.periodTextBox.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(1));
			this.periodTextBox.ConsoleFontStyle = ((ElveZa.FontStyleType)(11));
			this.periodTextBox.Exclusive = false;
			resources.ApplyResources(this.periodTextBox, "periodTextBox");
			this.periodTextBox.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.periodTextBox.HasError = false;
			this.periodTextBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Sample;
			this.periodTextBox.InvariantText = "0.0";
			this.periodTextBox.Name = "periodTextBox";
			this.periodTextBox.OffIsZero = false;
			this.periodTextBox.Offline = false;
			this.periodTextBox.ReadOnly = true;
			this.periodTextBox.TabStop = false;
			this.periodTextBox.ToolTip = global::ElveZa.MSDetector.MSState_Ready;
			this.periodTextBox.ValidationElement = null;
			this.periodTextBox.ValidationSchema = null;
			this.periodTextBox.ValidationXPath = null;
			this.periodTextBox.Value = 0F;
			// 
			// actionOnStartErrorTextBox
			// 
			this.actionOnStartErrorTextBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.actionOnStartErrorTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.actionOnStartErrorTextBox.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(1));
			this.actionOnStartErrorTextBox.ConsoleFontStyle = ((ElveZa.FontStyleType)(11));
			this.actionOnStartErrorTextBox.DecimalPlaces = -1;
			this.actionOnStartErrorTextBox.Exclusive = false;
			resources.ApplyResources(this.actionOnStartErrorTextBox, "actionOnStartErrorTextBox");
			this.actionOnStartErrorTextBox.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.actionOnStartErrorTextBox.HasError = false;
			this.actionOnStartErrorTextBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Sample;
			this.actionOnStartErrorTextBox.InvariantText = "";
			this.actionOnStartErrorTextBox.IsSimpleText = true;
			this.actionOnStartErrorTextBox.Name = "actionOnStartErrorTextBox";
			this.actionOnStartErrorTextBox.OffIsZero = false;
			this.actionOnStartErrorTextBox.Offline = false;
			this.actionOnStartErrorTextBox.ReadOnly = true;
			this.actionOnStartErrorTextBox.TabStop = false;
			this.actionOnStartErrorTextBox.ToolTip = global::ElveZa.MSDetector.MSState_Ready;
			this.actionOnStartErrorTextBox.ValidationElement = null;
			this.actionOnStartErrorTextBox.ValidationSchema = null;
			this.actionOnStartErrorTextBox.ValidationXPath = null;
			this.actionOnStartErrorTextBox.Value = 0F;
			// 
			// actionOnStartLabel
			// 
			this.actionOnStartLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.actionOnStartLabel.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(1));
			this.actionOnStartLabel.ConsoleFontStyle = ((ElveZa.FontStyleType)(11));
			this.actionOnStartLabel.DecimalPlaces = -1;
			this.actionOnStartLabel.Exclusive = false;
			resources.ApplyResources(this.actionOnStartLabel, "actionOnStartLabel");
			this.actionOnStartLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.actionOnStartLabel.Name = "actionOnStartLabel";
			this.actionOnStartLabel.NumericFormat = ((ElveZa.ConsoleLabel.NumericFormatEnum)(1));
			this.actionOnStartLabel.Offline = false;
			this.actionOnStartLabel.WordWrap = false;
			// 
			// actionOnErrorTextBox
			// 
			this.actionOnErrorTextBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.actionOnErrorTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.actionOnErrorTextBox.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(1));
			this.actionOnErrorTextBox.ConsoleFontStyle = ((ElveZa.FontStyleType)(11));
			this.actionOnErrorTextBox.DecimalPlaces = -1;
			this.actionOnErrorTextBox.Exclusive = false;
			resources.ApplyResources(this.actionOnErrorTextBox, "actionOnErrorTextBox");
			this.actionOnErrorTextBox.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.actionOnErrorTextBox.HasError = false;
			this.actionOnErrorTextBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Sample;
			this.actionOnErrorTextBox.InvariantText = "";
			this.actionOnErrorTextBox.IsSimpleText = true;
			this.actionOnErrorTextBox.Name = "actionOnErrorTextBox";
			this.actionOnErrorTextBox.OffIsZero = false;
			this.actionOnErrorTextBox.Offline = false;
			this.actionOnErrorTextBox.ReadOnly = true;
			this.actionOnErrorTextBox.TabStop = false;
			this.actionOnErrorTextBox.ToolTip = global::ElveZa.MSDetector.MSState_Ready;
			this.actionOnErrorTextBox.ValidationElement = null;
			this.actionOnErrorTextBox.ValidationSchema = null;
			this.actionOnErrorTextBox.ValidationXPath = null;
			this.actionOnErrorTextBox.Value = 0F;
			// 
			// actionOnErrorLabel
			// 
			this.actionOnErrorLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.actionOnErrorLabel.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(1));
			this.actionOnErrorLabel.ConsoleFontStyle = ((ElveZa.FontStyleType)(11));
			this.actionOnErrorLabel.DecimalPlaces = -1;
			this.actionOnErrorLabel.Exclusive = false;
			resources.ApplyResources(this.actionOnErrorLabel, "actionOnErrorLabel");
			this.actionOnErrorLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.actionOnErrorLabel.Name = "actionOnErrorLabel";
			this.actionOnErrorLabel.NumericFormat = ((ElveZa.ConsoleLabel.NumericFormatEnum)(1));
			this.actionOnErrorLabel.Offline = false;
			this.actionOnErrorLabel.WordWrap = false;
			// 
			// testLabel
			// 
			this.testLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.testLabel.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(1));
			this.testLabel.ConsoleFontStyle = ((ElveZa.FontStyleType)(11));
			this.testLabel.DecimalPlaces = -1;
			this.testLabel.Exclusive = false;
			resources.ApplyResources(this.testLabel, "testLabel");
			this.testLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.testLabel.Name = "testLabel";
			this.testLabel.NumericFormat = ((ElveZa.ConsoleLabel.NumericFormatEnum)(1));
			this.testLabel.Offline = false;
			this.testLabel.WordWrap = false;
			// 
			// titleLabel
			// 
			this.titleLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.titleLabel.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(1));
			this.titleLabel.ConsoleFontStyle = ((ElveZa.FontStyleType)(11));
			this.titleLabel.DecimalPlaces = -1;
			this.titleLabel.Exclusive = false;
			resources.ApplyResources(this.titleLabel, "titleLabel");
			this.titleLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.NumericFormat = ((ElveZa.ConsoleLabel.NumericFormatEnum)(1));
			this.titleLabel.Offline = false;
			this.titleLabel.WordWrap = false;
			// 
			// valueTextBox
			// 
			this.valueTextBox.BackColor = System.Drawing.Color.White;
			this.valueTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.valueTextBox.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(3));
			this.valueTextBox.ConsoleFontStyle = ((ElveZa.FontStyleType)(13));
			this.valueTextBox.Exclusive = false;
			resources.ApplyResources(this.valueTextBox, "valueTextBox");
			this.valueTextBox.ForeColor = System.Drawing.Color.Black;
			this.valueTextBox.HasError = false;
			this.valueTextBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Sample;
			this.valueTextBox.InvariantText = "";
			this.valueTextBox.IsSimpleText = true;
			this.valueTextBox.Name = "valueTextBox";
			this.valueTextBox.OffIsZero = false;
			this.valueTextBox.Offline = false;
			this.valueTextBox.TabStop = false;
			this.valueTextBox.ToolTip = global::ElveZa.MSDetector.MSState_Ready;
			this.valueTextBox.ValidationElement = null;
			this.valueTextBox.ValidationSchema = null;
			this.valueTextBox.ValidationXPath = null;
			this.valueTextBox.Value = 0F;
			// 
			// unitsLabel
			// 
			this.unitsLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.unitsLabel.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(1));
			this.unitsLabel.ConsoleFontStyle = ((ElveZa.FontStyleType)(11));
			this.unitsLabel.DecimalPlaces = -1;
			this.unitsLabel.Exclusive = false;
			resources.ApplyResources(this.unitsLabel, "unitsLabel");
			this.unitsLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.unitsLabel.Name = "unitsLabel";
			this.unitsLabel.NumericFormat = ((ElveZa.ConsoleLabel.NumericFormatEnum)(1));
			this.unitsLabel.Offline = false;
			this.unitsLabel.WordWrap = false;
			// 
			// nameTextBox
			// 
			this.nameTextBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.nameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.nameTextBox.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(1));
			this.nameTextBox.ConsoleFontStyle = ((ElveZa.FontStyleType)(11));
			this.nameTextBox.DecimalPlaces = -1;
			this.nameTextBox.Exclusive = false;
			resources.ApplyResources(this.nameTextBox, "nameTextBox");
			this.nameTextBox.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.nameTextBox.HasError = false;
			this.nameTextBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Sample;
			this.nameTextBox.InvariantText = "";
			this.nameTextBox.IsSimpleText = true;
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.OffIsZero = false;
			this.nameTextBox.Offline = false;
			this.nameTextBox.ReadOnly = true;
			this.nameTextBox.TabStop = false;
			this.nameTextBox.ToolTip = global::ElveZa.MSDetector.MSState_Ready;
			this.nameTextBox.ValidationElement = null;
			this.nameTextBox.ValidationSchema = null;
			this.nameTextBox.ValidationXPath = null;
			this.nameTextBox.Value = 0F;
			// 
			// nameLabel
			// 
			this.nameLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.nameLabel.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(1));
			this.nameLabel.ConsoleFontStyle = ((ElveZa.FontStyleType)(11));
			this.nameLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.nameLabel.DecimalPlaces = -1;
			this.nameLabel.Exclusive = false;
			resources.ApplyResources(this.nameLabel, "nameLabel");
			this.nameLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.NumericFormat = ((ElveZa.ConsoleLabel.NumericFormatEnum)(1));
			this.nameLabel.Offline = false;
			this.nameLabel.WordWrap = false;
			// 
			// messageLabel
			// 
			this.messageLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.messageLabel.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(1));
			this.messageLabel.ConsoleFontStyle = ((ElveZa.FontStyleType)(11));
			this.messageLabel.DecimalPlaces = -1;
			this.messageLabel.Exclusive = false;
			resources.ApplyResources(this.messageLabel, "messageLabel");
			this.messageLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.NumericFormat = ((ElveZa.ConsoleLabel.NumericFormatEnum)(1));
			this.messageLabel.Offline = false;
			this.messageLabel.WordWrap = false;
			// 
			// consoleTextLabel
			// 
			this.consoleTextLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleTextLabel.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(1));
			this.consoleTextLabel.ConsoleFontStyle = ((ElveZa.FontStyleType)(11));
			this.consoleTextLabel.DecimalPlaces = -1;
			this.consoleTextLabel.Exclusive = false;
			resources.ApplyResources(this.consoleTextLabel, "consoleTextLabel");
			this.consoleTextLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.consoleTextLabel.Name = "consoleTextLabel";
			this.consoleTextLabel.NumericFormat = ((ElveZa.ConsoleLabel.NumericFormatEnum)(1));
			this.consoleTextLabel.Offline = false;
			this.consoleTextLabel.WordWrap = false;
			// 
			// messageTextBox
			// 
			this.messageTextBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.messageTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.messageTextBox.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(1));
			this.messageTextBox.ConsoleFontStyle = ((ElveZa.FontStyleType)(11));
			this.messageTextBox.DecimalPlaces = -1;
			this.messageTextBox.Exclusive = false;
			resources.ApplyResources(this.messageTextBox, "messageTextBox");
			this.messageTextBox.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.messageTextBox.HasError = false;
			this.messageTextBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Sample;
			this.messageTextBox.InvariantText = "";
			this.messageTextBox.IsSimpleText = true;
			this.messageTextBox.Name = "messageTextBox";
			this.messageTextBox.OffIsZero = false;
			this.messageTextBox.Offline = false;
			this.messageTextBox.ReadOnly = true;
			this.messageTextBox.TabStop = false;
			this.messageTextBox.ToolTip = global::ElveZa.MSDetector.MSState_Ready;
			this.messageTextBox.ValidationElement = null;
			this.messageTextBox.ValidationSchema = null;
			this.messageTextBox.ValidationXPath = null;
			this.messageTextBox.Value = 0F;
			// 
			// consoleTextTextBox
			// 
			this.consoleTextTextBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.consoleTextTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.consoleTextTextBox.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(1));
			this.consoleTextTextBox.ConsoleFontStyle = ((ElveZa.FontStyleType)(11));
			this.consoleTextTextBox.DecimalPlaces = -1;
			this.consoleTextTextBox.Exclusive = false;
			resources.ApplyResources(this.consoleTextTextBox, "consoleTextTextBox");
			this.consoleTextTextBox.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.consoleTextTextBox.HasError = false;
			this.consoleTextTextBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Sample;
			this.consoleTextTextBox.InvariantText = "";
			this.consoleTextTextBox.IsSimpleText = true;
			this.consoleTextTextBox.Name = "consoleTextTextBox";
			this.consoleTextTextBox.OffIsZero = false;
			this.consoleTextTextBox.Offline = false;
			this.consoleTextTextBox.ReadOnly = true;
			this.consoleTextTextBox.TabStop = false;
			this.consoleTextTextBox.ToolTip = global::ElveZa.MSDetector.MSState_Ready;
			this.consoleTextTextBox.ValidationElement = null;
			this.consoleTextTextBox.ValidationSchema = null;
			this.consoleTextTextBox.ValidationXPath = null;
			this.consoleTextTextBox.Value = 0F;
			// 
			// okButton
			// 
			this.okButton.BackColor = System.Drawing.Color.GreenYellow;
			this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.System;
			this.okButton.ConsoleFontStyle = ElveZa.FontStyleType.Requested;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Exclusive = false;
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.ForeColor = System.Drawing.Color.Black;
			this.okButton.HasError = false;
			this.okButton.Name = "okButton";
			this.okButton.Offline = false;
			this.okButton.ToolTip = global::ElveZa.MSDetector.MSState_Ready;
			this.okButton.UseVisualStyleBackColor = false;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
			this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.System;
			this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.Requested;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Exclusive = false;
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.ForeColor = System.Drawing.Color.Black;
			this.cancelButton.HasError = false;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Offline = false;
			this.cancelButton.ToolTip = global::ElveZa.MSDetector.MSState_Ready;
			this.cancelButton.UseVisualStyleBackColor = false;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// mandatoryLabel
			// 
			this.mandatoryLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.mandatoryLabel.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(1));
			this.mandatoryLabel.ConsoleFontStyle = ((ElveZa.FontStyleType)(11));
			this.mandatoryLabel.DecimalPlaces = -1;
			this.mandatoryLabel.Exclusive = false;
			resources.ApplyResources(this.mandatoryLabel, "mandatoryLabel");
			this.mandatoryLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.mandatoryLabel.Name = "mandatoryLabel";
			this.mandatoryLabel.NumericFormat = ((ElveZa.ConsoleLabel.NumericFormatEnum)(1));
			this.mandatoryLabel.Offline = false;
			this.mandatoryLabel.WordWrap = false;
			// 
			// mandatorySettingLabel
			// 
			this.mandatorySettingLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.mandatorySettingLabel.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(1));
			this.mandatorySettingLabel.ConsoleFontStyle = ((ElveZa.FontStyleType)(11));
			this.mandatorySettingLabel.DecimalPlaces = -1;
			this.mandatorySettingLabel.Exclusive = false;
			resources.ApplyResources(this.mandatorySettingLabel, "mandatorySettingLabel");
			this.mandatorySettingLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.mandatorySettingLabel.Name = "mandatorySettingLabel";
			this.mandatorySettingLabel.NumericFormat = ((ElveZa.ConsoleLabel.NumericFormatEnum)(1));
			this.mandatorySettingLabel.Offline = false;
			this.mandatorySettingLabel.WordWrap = false;
			// 
			// logOnErrorLabel
			// 
			this.logOnErrorLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.logOnErrorLabel.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(1));
			this.logOnErrorLabel.ConsoleFontStyle = ((ElveZa.FontStyleType)(11));
			this.logOnErrorLabel.DecimalPlaces = -1;
			this.logOnErrorLabel.Exclusive = false;
			resources.ApplyResources(this.logOnErrorLabel, "logOnErrorLabel");
			this.logOnErrorLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.logOnErrorLabel.Name = "logOnErrorLabel";
			this.logOnErrorLabel.NumericFormat = ((ElveZa.ConsoleLabel.NumericFormatEnum)(1));
			this.logOnErrorLabel.Offline = false;
			this.logOnErrorLabel.WordWrap = false;
			// 
			// logOnErrorSettingLabel
			// 
			this.logOnErrorSettingLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.logOnErrorSettingLabel.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(1));
			this.logOnErrorSettingLabel.ConsoleFontStyle = ((ElveZa.FontStyleType)(11));
			this.logOnErrorSettingLabel.DecimalPlaces = -1;
			this.logOnErrorSettingLabel.Exclusive = false;
			resources.ApplyResources(this.logOnErrorSettingLabel, "logOnErrorSettingLabel");
			this.logOnErrorSettingLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.logOnErrorSettingLabel.Name = "logOnErrorSettingLabel";
			this.logOnErrorSettingLabel.NumericFormat = ((ElveZa.ConsoleLabel.NumericFormatEnum)(1));
			this.logOnErrorSettingLabel.Offline = false;
			this.logOnErrorSettingLabel.WordWrap = false;
			// 
			// serviceOnlySettingLabel
			// 
			this.serviceOnlySettingLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.serviceOnlySettingLabel.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(1));
			this.serviceOnlySettingLabel.ConsoleFontStyle = ((ElveZa.FontStyleType)(11));
			this.serviceOnlySettingLabel.DecimalPlaces = -1;
			this.serviceOnlySettingLabel.Exclusive = false;
			resources.ApplyResources(this.serviceOnlySettingLabel, "serviceOnlySettingLabel");
			this.serviceOnlySettingLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.serviceOnlySettingLabel.Name = "serviceOnlySettingLabel";
			this.serviceOnlySettingLabel.NumericFormat = ((ElveZa.ConsoleLabel.NumericFormatEnum)(1));
			this.serviceOnlySettingLabel.Offline = false;
			this.serviceOnlySettingLabel.WordWrap = false;
			// 
			// serviceOnlyLabel
			// 
			this.serviceOnlyLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.serviceOnlyLabel.ConsoleBackStyle = ((ElveZa.BackgroundStyleType)(1));
			this.serviceOnlyLabel.ConsoleFontStyle = ((ElveZa.FontStyleType)(11));
			this.serviceOnlyLabel.DecimalPlaces = -1;
			this.serviceOnlyLabel.Exclusive = false;
			resources.ApplyResources(this.serviceOnlyLabel, "serviceOnlyLabel");
			this.serviceOnlyLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.serviceOnlyLabel.Name = "serviceOnlyLabel";
			this.serviceOnlyLabel.NumericFormat = ((ElveZa.ConsoleLabel.NumericFormatEnum)(1));
			this.serviceOnlyLabel.Offline = false;
			this.serviceOnlyLabel.WordWrap = false;
			// 
			// DiagnosticProperties
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.ControlBox = false;
			this.Controls.Add(this.serviceOnlySettingLabel);
			this.Controls.Add(this.serviceOnlyLabel);
			this.Controls.Add(this.logOnErrorSettingLabel);
			this.Controls.Add(this.logOnErrorLabel);
			this.Controls.Add(this.mandatorySettingLabel);
			this.Controls.Add(this.mandatoryLabel);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.consoleTextTextBox);
			this.Controls.Add(this.messageTextBox);
			this.Controls.Add(this.nameTextBox);
			this.Controls.Add(this.valueTextBox);
			this.Controls.Add(this.actionOnErrorTextBox);
			this.Controls.Add(this.actionOnStartErrorTextBox);
			this.Controls.Add(this.periodTextBox);
			this.Controls.Add(this.consoleTextLabel);
			this.Controls.Add(this.messageLabel);
			this.Controls.Add(this.nameLabel);
			this.Controls.Add(this.unitsLabel);
			this.Controls.Add(this.titleLabel);
			this.Controls.Add(this.testLabel);
			this.Controls.Add(this.actionOnErrorLabel);
			this.Controls.Add(this.actionOnStartLabel);
			this.Controls.Add(this.periodLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DiagnosticProperties";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			((System.ComponentModel.ISupportInitialize)(this.periodLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.periodTextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.actionOnStartErrorTextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.actionOnStartLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.actionOnErrorTextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.actionOnErrorLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.testLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.titleLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valueTextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.unitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nameLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.messageLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleTextLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.messageTextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleTextTextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mandatoryLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mandatorySettingLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.logOnErrorLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.logOnErrorSettingLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.serviceOnlySettingLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.serviceOnlyLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public DiagItem DiagnosticItem
		{
			get
			{
				return diagItem;
			}
			set
			{
				diagItem = value;
			}
		}
		/// <summary>
		/// Returns the raw typed text; validate only checks that it parses and does not store the
		/// parsed numbers.
		/// </summary>
		public string ConfVal
		{
			get
			{
				return valueTextBox.Text;
			}
		}

		public string ItemTranslationId
		{
			get
			{
				return diagItem.translation_id;
			}
		}
		/// <summary>
		/// Nothing to do here: the button's DialogResult of Cancel closes the dialog.
		/// </summary>
		private void cancelButton_Click(object sender, EventArgs e)
		{
		}

		private bool validate()
		{
			// Range logic needs two comma-separated numbers: "1.5,3" passes, "5" fails because
			// values[1] is out of bounds and the catch treats that as invalid, and "1,2,3" passes
			// since parts after the second are ignored.
			if ("range" == diagItem.confLogic)
			{
				try
				{
					String[] values = valueTextBox.Text.Split(',');
					double moo = Convert.ToDouble(values[0]);
					double bar = Convert.ToDouble(values[1]);
				}
				catch
				{
					MessageBox.Show(Resources.GetString ("Error_validation"), this.Text);
					return false;
				}
			}
			else
			{
				// Any other logic requires the whole text to parse as one double in the current
				// culture.
				try
				{
					double moo = Convert.ToDouble(valueTextBox.Text);
				}
				catch
				{
					MessageBox.Show(Resources.GetString ("Error_validation"), this.Text);
					return false;
				}
			}
				return true;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			
			if (diagItem.configurable && !validate())
			{
				// The OK button's DialogResult would close the form after this handler; resetting
				// it to None keeps the dialog open so the user can correct the value.
				DialogResult=DialogResult.None;
			}
		}
	}
}
