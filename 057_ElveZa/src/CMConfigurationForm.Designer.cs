using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElveZa.Remote;


namespace ElveZa
{
    partial class CMConfigurationForm
    {
        #region Windows Form Designer generated code



        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        /// 
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMConfigurationForm));
            _consoleButton_ok = new ConsoleButton();
            _consoleButton_cancel = new ConsoleButton();
            localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            _consoleLabel_modeGrouplabel = new ConsoleLabel();
            _groupBox_valveOptions = new System.Windows.Forms.GroupBox();
            consoleLabel5 = new ConsoleLabel();
            consoleLabel4 = new ConsoleLabel();
            _consoleCheckbox_exte3PosDropdown = new ConsoleCheckBox();
            _consoleCheckbox_ext2PosDropdown = new ConsoleCheckBox();
            _consoleCheckbox_ext1PosDropdown = new ConsoleCheckBox();
            rightPosDropdown = new ConsoleDropdown();
            leftPosDropdown = new ConsoleDropdown();
            ext3PosDropdown = new ConsoleDropdown();
            ext2PosDropdown = new ConsoleDropdown();
            consoleLabel3 = new ConsoleLabel();
            consoleLabel1 = new ConsoleLabel();
            ext1PosDropdown = new ConsoleDropdown();
            _consoleLabel_rightValve = new ConsoleLabel();
            _consoleLabel_leftValve = new ConsoleLabel();
            rightPortsDropdown = new ConsoleDropdown();
            leftPortsDropdown = new ConsoleDropdown();
            _consoleRadio_advanced = new System.Windows.Forms.RadioButton();
            _consoleRadio_select = new System.Windows.Forms.RadioButton();
            _consoleCheckbox_linked = new ConsoleCheckBox();
            _consoleCheckbox_bypass = new ConsoleCheckBox();
            _unLabledGroupBox = new System.Windows.Forms.GroupBox();
            _consoleCheckbox_waste = new ConsoleCheckBox();
            _consoleLabel_info = new ConsoleLabel();
            _consoleButton_help = new ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(_consoleButton_ok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_consoleButton_cancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_consoleLabel_modeGrouplabel)).BeginInit();
            _groupBox_valveOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(consoleLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(consoleLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_consoleCheckbox_exte3PosDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_consoleCheckbox_ext2PosDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_consoleCheckbox_ext1PosDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rightPosDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(leftPosDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ext3PosDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ext2PosDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(consoleLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ext1PosDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_consoleLabel_rightValve)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_consoleLabel_leftValve)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rightPortsDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(leftPortsDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_consoleCheckbox_linked)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_consoleCheckbox_bypass)).BeginInit();
            _unLabledGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_consoleCheckbox_waste)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_consoleLabel_info)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_consoleButton_help)).BeginInit();
            this.SuspendLayout();
            // 
            // _consoleButton_ok
            // 
            this._consoleButton_ok.BackColor = System.Drawing.Color.GreenYellow;
            this._consoleButton_ok.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
            this._consoleButton_ok.ConsoleFontStyle = ElveZa.FontStyleType.Button;
            this._consoleButton_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._consoleButton_ok.Exclusive = false;
            this._consoleButton_ok.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._consoleButton_ok.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._consoleButton_ok.ForeColor = System.Drawing.Color.Black;
            this._consoleButton_ok.HasError = false;
            this._consoleButton_ok.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this._consoleButton_ok, "okbutton");
            this._consoleButton_ok.Name = "okbutton";
            this._consoleButton_ok.Offline = false;
            this._consoleButton_ok.TabIndex = 0;
            this._consoleButton_ok.ToolTip = "";
            this._consoleButton_ok.UseVisualStyleBackColor = false;
            this._consoleButton_ok.Click += new System.EventHandler(this.okbutton_Click);
            // 
            // _consoleButton_cancel
            // 
            this._consoleButton_cancel.BackColor = System.Drawing.Color.GreenYellow;
            this._consoleButton_cancel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
            this._consoleButton_cancel.ConsoleFontStyle = ElveZa.FontStyleType.Button;
            this._consoleButton_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._consoleButton_cancel.Exclusive = false;
            this._consoleButton_cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._consoleButton_cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._consoleButton_cancel.ForeColor = System.Drawing.Color.Black;
            this._consoleButton_cancel.HasError = false;
            this._consoleButton_cancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this._consoleButton_cancel, "cancelButton");
            this._consoleButton_cancel.Name = "cancelButton";
            this._consoleButton_cancel.Offline = false;
            this._consoleButton_cancel.TabIndex = 1;
            this._consoleButton_cancel.ToolTip = "";
            this._consoleButton_cancel.UseVisualStyleBackColor = false;
            // 
            // _consoleLabel_modeGrouplabel
            // 
            this._consoleLabel_modeGrouplabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this._consoleLabel_modeGrouplabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Error;
            this._consoleLabel_modeGrouplabel.ConsoleFontStyle = ElveZa.FontStyleType.Header;
            this._consoleLabel_modeGrouplabel.DecimalPlaces = -1;
            this._consoleLabel_modeGrouplabel.Exclusive = false;
            this._consoleLabel_modeGrouplabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._consoleLabel_modeGrouplabel.ForeColor = System.Drawing.Color.Navy;
            this._consoleLabel_modeGrouplabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this._consoleLabel_modeGrouplabel, "label3");
            this._consoleLabel_modeGrouplabel.Name = "label3";
            this._consoleLabel_modeGrouplabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
            this._consoleLabel_modeGrouplabel.Offline = false;
            this._consoleLabel_modeGrouplabel.TabIndex = 8;
            this._consoleLabel_modeGrouplabel.WordWrap = false;
            // 
            // _groupBox_valveOptions
            // 
            this._groupBox_valveOptions.Controls.Add(this.consoleLabel5);
            this._groupBox_valveOptions.Controls.Add(this.consoleLabel4);
            this._groupBox_valveOptions.Controls.Add(this._consoleCheckbox_exte3PosDropdown);
            this._groupBox_valveOptions.Controls.Add(this._consoleCheckbox_ext2PosDropdown);
            this._groupBox_valveOptions.Controls.Add(this._consoleCheckbox_ext1PosDropdown);
            this._groupBox_valveOptions.Controls.Add(this.rightPosDropdown);
            this._groupBox_valveOptions.Controls.Add(this.leftPosDropdown);
            this._groupBox_valveOptions.Controls.Add(this.ext3PosDropdown);
            this._groupBox_valveOptions.Controls.Add(this.ext2PosDropdown);
            this._groupBox_valveOptions.Controls.Add(this.consoleLabel3);
            this._groupBox_valveOptions.Controls.Add(this.consoleLabel1);
            this._groupBox_valveOptions.Controls.Add(this.ext1PosDropdown);
            this._groupBox_valveOptions.Controls.Add(this._consoleLabel_rightValve);
            this._groupBox_valveOptions.Controls.Add(this._consoleLabel_leftValve);
            this._groupBox_valveOptions.Controls.Add(this.rightPortsDropdown);
            this._groupBox_valveOptions.Controls.Add(this.leftPortsDropdown);
            resources.ApplyResources(this._groupBox_valveOptions, "groupBox2");
            this._groupBox_valveOptions.Name = "groupBox2";
            this._groupBox_valveOptions.TabIndex = 12;
            this._groupBox_valveOptions.TabStop = false;
            // 
            // consoleLabel5
            // 
            this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel5.ConsoleBackStyle = ElveZa.BackgroundStyleType.Error;
            this.consoleLabel5.ConsoleFontStyle = ElveZa.FontStyleType.Header;
            this.consoleLabel5.DecimalPlaces = -1;
            this.consoleLabel5.Exclusive = false;
            this.consoleLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel5.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
            this.consoleLabel5.Name = "consoleLabel5";
            this.consoleLabel5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
            this.consoleLabel5.Offline = false;
            this.consoleLabel5.TabIndex = 47;
            this.consoleLabel5.WordWrap = false;
            // 
            // consoleLabel4
            // 
            this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Error;
            this.consoleLabel4.ConsoleFontStyle = ElveZa.FontStyleType.Header;
            this.consoleLabel4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.consoleLabel4.DecimalPlaces = -1;
            this.consoleLabel4.Exclusive = false;
            this.consoleLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel4.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
            this.consoleLabel4.Name = "consoleLabel4";
            this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
            this.consoleLabel4.Offline = false;
            this.consoleLabel4.TabIndex = 44;
            this.consoleLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.consoleLabel4.WordWrap = false;
            // 
            // _consoleCheckbox_exte3PosDropdown
            // 
            this._consoleCheckbox_exte3PosDropdown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this._consoleCheckbox_exte3PosDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.Error;
            this._consoleCheckbox_exte3PosDropdown.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this._consoleCheckbox_exte3PosDropdown.Exclusive = false;
            this._consoleCheckbox_exte3PosDropdown.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this._consoleCheckbox_exte3PosDropdown.ForeColor = System.Drawing.Color.Navy;
            this._consoleCheckbox_exte3PosDropdown.HasError = false;
            this._consoleCheckbox_exte3PosDropdown.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this._consoleCheckbox_exte3PosDropdown, "externalValve3");
            this._consoleCheckbox_exte3PosDropdown.Name = "externalValve3";
            this._consoleCheckbox_exte3PosDropdown.Offline = false;
            this._consoleCheckbox_exte3PosDropdown.TabIndex = 43;
            this._consoleCheckbox_exte3PosDropdown.ToolTip = "";
            this._consoleCheckbox_exte3PosDropdown.UseVisualStyleBackColor = false;
            this._consoleCheckbox_exte3PosDropdown.CheckedChanged += new System.EventHandler(this.externalValve_CheckedChanged);
            // 
            // _consoleCheckbox_ext2PosDropdown
            // 
            this._consoleCheckbox_ext2PosDropdown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this._consoleCheckbox_ext2PosDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.Error;
            this._consoleCheckbox_ext2PosDropdown.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this._consoleCheckbox_ext2PosDropdown.Exclusive = false;
            this._consoleCheckbox_ext2PosDropdown.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this._consoleCheckbox_ext2PosDropdown.ForeColor = System.Drawing.Color.Navy;
            this._consoleCheckbox_ext2PosDropdown.HasError = false;
            this._consoleCheckbox_ext2PosDropdown.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this._consoleCheckbox_ext2PosDropdown, "externalValve2");
            this._consoleCheckbox_ext2PosDropdown.Name = "externalValve2";
            this._consoleCheckbox_ext2PosDropdown.Offline = false;
            this._consoleCheckbox_ext2PosDropdown.TabIndex = 42;
            this._consoleCheckbox_ext2PosDropdown.ToolTip = "";
            this._consoleCheckbox_ext2PosDropdown.UseVisualStyleBackColor = false;
            this._consoleCheckbox_ext2PosDropdown.CheckedChanged += new System.EventHandler(this.externalValve_CheckedChanged);
            // 
            // _consoleCheckbox_ext1PosDropdown
            // 
            this._consoleCheckbox_ext1PosDropdown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this._consoleCheckbox_ext1PosDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.Error;
            this._consoleCheckbox_ext1PosDropdown.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this._consoleCheckbox_ext1PosDropdown.Exclusive = false;
            this._consoleCheckbox_ext1PosDropdown.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this._consoleCheckbox_ext1PosDropdown.ForeColor = System.Drawing.Color.Navy;
            this._consoleCheckbox_ext1PosDropdown.HasError = false;
            this._consoleCheckbox_ext1PosDropdown.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this._consoleCheckbox_ext1PosDropdown, "externalValve1");
            this._consoleCheckbox_ext1PosDropdown.Name = "externalValve1";
            this._consoleCheckbox_ext1PosDropdown.Offline = false;
            this._consoleCheckbox_ext1PosDropdown.TabIndex = 13;
            this._consoleCheckbox_ext1PosDropdown.ToolTip = "";
            this._consoleCheckbox_ext1PosDropdown.UseVisualStyleBackColor = false;
            this._consoleCheckbox_ext1PosDropdown.CheckedChanged += new System.EventHandler(this.externalValve_CheckedChanged);
            // 
            // rightPosDropdown
            // 
            this.rightPosDropdown.BackColor = System.Drawing.Color.White;
            this.rightPosDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.Input;
            this.rightPosDropdown.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.rightPosDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.rightPosDropdown.Exclusive = false;
            this.rightPosDropdown.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.rightPosDropdown.ForeColor = System.Drawing.Color.Navy;
            this.rightPosDropdown.HasError = false;
            this.rightPosDropdown.Images = null;
            this.rightPosDropdown.ItemHeight = 13;
            this.rightPosDropdown.Items.AddRange(new object[] {
            "0",
            "2",
            "4",
            "6",
            "8",
            "10"});
            resources.ApplyResources(this.rightPosDropdown, "rightPosDropdown");
            this.rightPosDropdown.Name = "rightPosDropdown";
            this.rightPosDropdown.Offline = false;
            this.rightPosDropdown.TabIndex = 41;
            this.rightPosDropdown.ToolTip = "";
            this.rightPosDropdown.SelectedIndexChanged += new System.EventHandler(this.valve_SelectedIndexChanged);
            // 
            // leftPosDropdown
            // 
            this.leftPosDropdown.BackColor = System.Drawing.Color.White;
            this.leftPosDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.Input;
            this.leftPosDropdown.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.leftPosDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.leftPosDropdown.Exclusive = false;
            this.leftPosDropdown.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.leftPosDropdown.ForeColor = System.Drawing.Color.Navy;
            this.leftPosDropdown.HasError = false;
            this.leftPosDropdown.Images = null;
            this.leftPosDropdown.ItemHeight = 13;
            this.leftPosDropdown.Items.AddRange(new object[] {
            "0",
            "2",
            "4",
            "6",
            "8",
            "10"});
            resources.ApplyResources(this.leftPosDropdown, "leftPosDropdown");
            this.leftPosDropdown.Name = "leftPosDropdown";
            this.leftPosDropdown.Offline = false;
            this.leftPosDropdown.TabIndex = 40;
            this.leftPosDropdown.ToolTip = "";
            this.leftPosDropdown.SelectedIndexChanged += new System.EventHandler(this.valve_SelectedIndexChanged);
            // 
            // ext3PosDropdown
            // 
            this.ext3PosDropdown.BackColor = System.Drawing.Color.White;
            this.ext3PosDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.Input;
            this.ext3PosDropdown.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.ext3PosDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ext3PosDropdown.Enabled = false;
            this.ext3PosDropdown.Exclusive = false;
            this.ext3PosDropdown.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ext3PosDropdown.ForeColor = System.Drawing.Color.Navy;
            this.ext3PosDropdown.HasError = false;
            this.ext3PosDropdown.Images = null;
            this.ext3PosDropdown.ItemHeight = 13;
            this.ext3PosDropdown.Items.AddRange(new object[] {
            "0",
            "2",
            "4",
            "6",
            "8",
            "10"});
            resources.ApplyResources(this.ext3PosDropdown, "ext3PosDropdown");
            this.ext3PosDropdown.Name = "ext3PosDropdown";
            this.ext3PosDropdown.Offline = false;
            this.ext3PosDropdown.TabIndex = 39;
            this.ext3PosDropdown.ToolTip = "";
            this.ext3PosDropdown.SelectedIndexChanged += new System.EventHandler(this.valve_SelectedIndexChanged);
            // 
            // ext2PosDropdown
            // 
            this.ext2PosDropdown.BackColor = System.Drawing.Color.White;
            this.ext2PosDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.Input;
            this.ext2PosDropdown.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.ext2PosDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ext2PosDropdown.Enabled = false;
            this.ext2PosDropdown.Exclusive = false;
            this.ext2PosDropdown.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ext2PosDropdown.ForeColor = System.Drawing.Color.Navy;
            this.ext2PosDropdown.HasError = false;
            this.ext2PosDropdown.Images = null;
            this.ext2PosDropdown.ItemHeight = 13;
            this.ext2PosDropdown.Items.AddRange(new object[] {
            "0",
            "2",
            "4",
            "6",
            "8",
            "10"});
            resources.ApplyResources(this.ext2PosDropdown, "ext2PosDropdown");
            this.ext2PosDropdown.Name = "ext2PosDropdown";
            this.ext2PosDropdown.Offline = false;
            this.ext2PosDropdown.TabIndex = 38;
            this.ext2PosDropdown.ToolTip = "";
            this.ext2PosDropdown.SelectedIndexChanged += new System.EventHandler(this.valve_SelectedIndexChanged);
            // 
            // consoleLabel3
            // 
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Error;
            this.consoleLabel3.ConsoleFontStyle = ElveZa.FontStyleType.Header;
            this.consoleLabel3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.consoleLabel3.DecimalPlaces = -1;
            this.consoleLabel3.Exclusive = false;
            this.consoleLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel3.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
            this.consoleLabel3.Name = "consoleLabel3";
            this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
            this.consoleLabel3.Offline = false;
            this.consoleLabel3.TabIndex = 37;
            this.consoleLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.consoleLabel3.WordWrap = false;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Error;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.Header;
            this.consoleLabel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            this.consoleLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel1.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.TabIndex = 36;
            this.consoleLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.consoleLabel1.WordWrap = false;
            // 
            // ext1PosDropdown
            // 
            this.ext1PosDropdown.BackColor = System.Drawing.Color.White;
            this.ext1PosDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.Input;
            this.ext1PosDropdown.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.ext1PosDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ext1PosDropdown.Enabled = false;
            this.ext1PosDropdown.Exclusive = false;
            this.ext1PosDropdown.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ext1PosDropdown.ForeColor = System.Drawing.Color.Navy;
            this.ext1PosDropdown.HasError = false;
            this.ext1PosDropdown.Images = null;
            this.ext1PosDropdown.ItemHeight = 13;
            this.ext1PosDropdown.Items.AddRange(new object[] {
            "0",
            "2",
            "4",
            "6",
            "8",
            "10"});
            resources.ApplyResources(this.ext1PosDropdown, "ext1PosDropdown");
            this.ext1PosDropdown.Name = "ext1PosDropdown";
            this.ext1PosDropdown.Offline = false;
            this.ext1PosDropdown.TabIndex = 33;
            this.ext1PosDropdown.ToolTip = "";
            this.ext1PosDropdown.SelectedIndexChanged += new System.EventHandler(this.valve_SelectedIndexChanged);
            // 
            // _consoleLabel_rightValve
            // 
            this._consoleLabel_rightValve.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this._consoleLabel_rightValve.ConsoleBackStyle = ElveZa.BackgroundStyleType.Error;
            this._consoleLabel_rightValve.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this._consoleLabel_rightValve.DecimalPlaces = -1;
            this._consoleLabel_rightValve.Exclusive = false;
            this._consoleLabel_rightValve.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this._consoleLabel_rightValve.ForeColor = System.Drawing.Color.Navy;
            this._consoleLabel_rightValve.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this._consoleLabel_rightValve, "rightValve");
            this._consoleLabel_rightValve.Name = "rightValve";
            this._consoleLabel_rightValve.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
            this._consoleLabel_rightValve.Offline = false;
            this._consoleLabel_rightValve.TabIndex = 31;
            this._consoleLabel_rightValve.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._consoleLabel_rightValve.WordWrap = false;
            // 
            // _consoleLabel_leftValve
            // 
            this._consoleLabel_leftValve.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this._consoleLabel_leftValve.ConsoleBackStyle = ElveZa.BackgroundStyleType.Error;
            this._consoleLabel_leftValve.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this._consoleLabel_leftValve.DecimalPlaces = -1;
            this._consoleLabel_leftValve.Exclusive = false;
            this._consoleLabel_leftValve.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this._consoleLabel_leftValve.ForeColor = System.Drawing.Color.Navy;
            this._consoleLabel_leftValve.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this._consoleLabel_leftValve, "leftValve");
            this._consoleLabel_leftValve.Name = "leftValve";
            this._consoleLabel_leftValve.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
            this._consoleLabel_leftValve.Offline = false;
            this._consoleLabel_leftValve.TabIndex = 30;
            this._consoleLabel_leftValve.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._consoleLabel_leftValve.WordWrap = false;
            // 
            // rightPortsDropdown
            // 
            this.rightPortsDropdown.BackColor = System.Drawing.Color.White;
            this.rightPortsDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.Input;
            this.rightPortsDropdown.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.rightPortsDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.rightPortsDropdown.Exclusive = false;
            this.rightPortsDropdown.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.rightPortsDropdown.ForeColor = System.Drawing.Color.Navy;
            this.rightPortsDropdown.HasError = false;
            this.rightPortsDropdown.Images = null;
            this.rightPortsDropdown.ItemHeight = 13;
            this.rightPortsDropdown.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            resources.ApplyResources(this.rightPortsDropdown, "rightPortsDropdown");
            this.rightPortsDropdown.Name = "rightPortsDropdown";
            this.rightPortsDropdown.Offline = false;
            this.rightPortsDropdown.TabIndex = 27;
            this.rightPortsDropdown.ToolTip = "";
            this.rightPortsDropdown.SelectedIndexChanged += new System.EventHandler(this.valve_SelectedIndexChanged);
            // 
            // leftPortsDropdown
            // 
            this.leftPortsDropdown.BackColor = System.Drawing.Color.White;
            this.leftPortsDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.Input;
            this.leftPortsDropdown.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this.leftPortsDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.leftPortsDropdown.Exclusive = false;
            this.leftPortsDropdown.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.leftPortsDropdown.ForeColor = System.Drawing.Color.Navy;
            this.leftPortsDropdown.HasError = false;
            this.leftPortsDropdown.Images = null;
            this.leftPortsDropdown.ItemHeight = 13;
            this.leftPortsDropdown.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            resources.ApplyResources(this.leftPortsDropdown, "leftPortsDropdown");
            this.leftPortsDropdown.Name = "leftPortsDropdown";
            this.leftPortsDropdown.Offline = false;
            this.leftPortsDropdown.TabIndex = 26;
            this.leftPortsDropdown.ToolTip = "";
            this.leftPortsDropdown.SelectedIndexChanged += new System.EventHandler(this.valve_SelectedIndexChanged);
            // 
            // _consoleRadio_advanced
            // 
            this._consoleRadio_advanced.AutoSize = true;
            this._consoleRadio_advanced.Font = new System.Drawing.Font("Tahoma", 8.25F);
            resources.ApplyResources(this._consoleRadio_advanced, "radioBtAdvanced");
            this._consoleRadio_advanced.Name = "radioBtAdvanced";
            this._consoleRadio_advanced.TabIndex = 11;
            this._consoleRadio_advanced.TabStop = true;
            this._consoleRadio_advanced.UseVisualStyleBackColor = true;
            // 
            // _consoleRadio_select
            // 
            this._consoleRadio_select.AutoSize = true;
            this._consoleRadio_select.Checked = true;
            this._consoleRadio_select.Font = new System.Drawing.Font("Tahoma", 8.25F);
            resources.ApplyResources(this._consoleRadio_select, "radioBtSelect");
            this._consoleRadio_select.Name = "radioBtSelect";
            this._consoleRadio_select.TabIndex = 10;
            this._consoleRadio_select.TabStop = true;
            this._consoleRadio_select.UseVisualStyleBackColor = true;
            this._consoleRadio_select.CheckedChanged += new System.EventHandler(this.radioBtSelect_CheckedChanged);
            // 
            // _consoleCheckbox_linked
            // 
            this._consoleCheckbox_linked.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this._consoleCheckbox_linked.ConsoleBackStyle = ElveZa.BackgroundStyleType.Error;
            this._consoleCheckbox_linked.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this._consoleCheckbox_linked.Exclusive = false;
            this._consoleCheckbox_linked.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this._consoleCheckbox_linked.ForeColor = System.Drawing.Color.Navy;
            this._consoleCheckbox_linked.HasError = false;
            this._consoleCheckbox_linked.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this._consoleCheckbox_linked, "linkedCheckBox");
            this._consoleCheckbox_linked.Name = "linkedCheckBox";
            this._consoleCheckbox_linked.Offline = false;
            this._consoleCheckbox_linked.TabIndex = 45;
            this._consoleCheckbox_linked.ToolTip = "";
            this._consoleCheckbox_linked.UseVisualStyleBackColor = false;
            this._consoleCheckbox_linked.CheckedChanged += new System.EventHandler(this.linked_CheckedChanged);
            // 
            // _consoleCheckbox_bypass
            // 
            this._consoleCheckbox_bypass.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this._consoleCheckbox_bypass.ConsoleBackStyle = ElveZa.BackgroundStyleType.Error;
            this._consoleCheckbox_bypass.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this._consoleCheckbox_bypass.Exclusive = false;
            this._consoleCheckbox_bypass.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this._consoleCheckbox_bypass.ForeColor = System.Drawing.Color.Navy;
            this._consoleCheckbox_bypass.HasError = false;
            this._consoleCheckbox_bypass.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this._consoleCheckbox_bypass, "bypassCheckbox");
            this._consoleCheckbox_bypass.Name = "bypassCheckbox";
            this._consoleCheckbox_bypass.Offline = false;
            this._consoleCheckbox_bypass.TabIndex = 46;
            this._consoleCheckbox_bypass.ToolTip = "";
            this._consoleCheckbox_bypass.UseVisualStyleBackColor = false;
            this._consoleCheckbox_bypass.CheckedChanged += new System.EventHandler(this.Bypass_CheckedChanged);
            // 
            // _unLabledGroupBox
            // 
            this._unLabledGroupBox.Controls.Add(this._consoleCheckbox_waste);
            this._unLabledGroupBox.Controls.Add(this._consoleRadio_select);
            this._unLabledGroupBox.Controls.Add(this._consoleCheckbox_bypass);
            this._unLabledGroupBox.Controls.Add(this._consoleRadio_advanced);
            this._unLabledGroupBox.Controls.Add(this._consoleLabel_modeGrouplabel);
            this._unLabledGroupBox.Controls.Add(this._consoleCheckbox_linked);
            resources.ApplyResources(this._unLabledGroupBox, "groupBox1");
            this._unLabledGroupBox.Name = "groupBox1";
            this._unLabledGroupBox.TabIndex = 47;
            this._unLabledGroupBox.TabStop = false;
            // 
            // _consoleCheckbox_waste
            // 
            this._consoleCheckbox_waste.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this._consoleCheckbox_waste.ConsoleBackStyle = ElveZa.BackgroundStyleType.Error;
            this._consoleCheckbox_waste.ConsoleFontStyle = ElveZa.FontStyleType.Default;
            this._consoleCheckbox_waste.Exclusive = false;
            this._consoleCheckbox_waste.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this._consoleCheckbox_waste.ForeColor = System.Drawing.Color.Navy;
            this._consoleCheckbox_waste.HasError = false;
            this._consoleCheckbox_waste.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this._consoleCheckbox_waste, "wasteCheckbox");
            this._consoleCheckbox_waste.Name = "wasteCheckbox";
            this._consoleCheckbox_waste.Offline = false;
            this._consoleCheckbox_waste.TabIndex = 47;
            this._consoleCheckbox_waste.ToolTip = "";
            this._consoleCheckbox_waste.UseVisualStyleBackColor = false;
            this._consoleCheckbox_waste.CheckedChanged += new System.EventHandler(this.Waste_CheckedChanged);
            // 
            // _consoleLabel_info
            // 
            this._consoleLabel_info.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this._consoleLabel_info.ConsoleBackStyle = ElveZa.BackgroundStyleType.Error;
            this._consoleLabel_info.ConsoleFontStyle = ElveZa.FontStyleType.Header;
            this._consoleLabel_info.DecimalPlaces = -1;
            this._consoleLabel_info.Exclusive = false;
            this._consoleLabel_info.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._consoleLabel_info.ForeColor = System.Drawing.Color.Navy;
            this._consoleLabel_info.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this._consoleLabel_info, "info");
            this._consoleLabel_info.Name = "info";
            this._consoleLabel_info.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Auto;
            this._consoleLabel_info.Offline = false;
            this._consoleLabel_info.TabIndex = 48;
            this._consoleLabel_info.WordWrap = false;
            // 
            // _consoleButton_help
            // 
            this._consoleButton_help.BackColor = System.Drawing.Color.GreenYellow;
            this._consoleButton_help.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
            this._consoleButton_help.ConsoleFontStyle = ElveZa.FontStyleType.Button;
            this._consoleButton_help.Exclusive = false;
            this._consoleButton_help.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._consoleButton_help.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._consoleButton_help.ForeColor = System.Drawing.Color.Black;
            this._consoleButton_help.HasError = false;
            this._consoleButton_help.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this._consoleButton_help, "helpButton");
            this._consoleButton_help.Name = "helpButton";
            this._consoleButton_help.Offline = false;
            this._consoleButton_help.TabIndex = 250;
            this._consoleButton_help.ToolTip = "";
            this._consoleButton_help.UseVisualStyleBackColor = false;
            this._consoleButton_help.Click += new System.EventHandler(this.helpButton_Click);
            this._consoleButton_help.Visible = false;
            // 
            // CMConfigurationForm
            // 
            this.AcceptButton = this._consoleButton_ok;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.CancelButton = this._consoleButton_cancel;
            this.ClientSize = new System.Drawing.Size(460, 314);
            this.ControlBox = false;
            this.Controls.Add(this._consoleButton_help);
            this.Controls.Add(this._consoleLabel_info);
            this.Controls.Add(this._unLabledGroupBox);
            this.Controls.Add(this._groupBox_valveOptions);
            this.Controls.Add(this._consoleButton_cancel);
            this.Controls.Add(this._consoleButton_ok);
            this.ForeColor = System.Drawing.Color.Navy;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CMConfigurationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Activated += new System.EventHandler(this.CMConfigurationForm_Activated);
            this.Deactivate += new System.EventHandler(this.CMConfigurationForm_Deactivated);
            this.Load += new System.EventHandler(this.CMConfigurationForm_Load);
            ((System.ComponentModel.ISupportInitialize)(_consoleButton_ok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_consoleButton_cancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_consoleLabel_modeGrouplabel)).EndInit();
            _groupBox_valveOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(consoleLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(consoleLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_consoleCheckbox_exte3PosDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_consoleCheckbox_ext2PosDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_consoleCheckbox_ext1PosDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rightPosDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(leftPosDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ext3PosDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ext2PosDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(consoleLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ext1PosDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_consoleLabel_rightValve)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_consoleLabel_leftValve)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rightPortsDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(leftPortsDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_consoleCheckbox_linked)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_consoleCheckbox_bypass)).EndInit();
            _unLabledGroupBox.ResumeLayout(false);
            _unLabledGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(_consoleCheckbox_waste)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_consoleLabel_info)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_consoleButton_help)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private ConsoleButton _consoleButton_ok;
        private ConsoleButton _consoleButton_cancel;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        private IRemoteCM iRemoteCM;
        private ConsoleLabel _consoleLabel_modeGrouplabel;
        private GroupBox _groupBox_valveOptions;
        private ConsoleLabel _consoleLabel_rightValve;
        private ConsoleLabel _consoleLabel_leftValve;
        public ConsoleDropdown rightPortsDropdown;
        public ConsoleDropdown leftPortsDropdown;
        public ConsoleDropdown ext1PosDropdown;
        private RadioButton _consoleRadio_advanced;
        private RadioButton _consoleRadio_select;
        private const int MAXINPUT = 60;
        private const int MAX_VALVES = 5;
        private System.ComponentModel.Container components = null;
        private int leftPosIndex;
        private int rightPosIndex;
        private int ext1PosIndex;
        private int ext2PosIndex;
        private int ext3PosIndex;
        private int leftPortsIndex;
        private int rightPortsIndex;
        private bool valveSelectionChanged = false;
        private bool modeChanged = false;
        private int numValves = 0;
        private bool isAdvanced = false;
        private bool isLinkedModeSupported = false;
        private bool isBypassSupported = false;
        private bool isWasteSupported = false;
        private bool isLinked = false;
        private bool isBypassEnabled = false;
        private bool isWasteEnabled = false;
        private bool linkedChanged = false;
        private bool bypassChanged = false;
        private bool wasteChanged = false;
        private int howManyColumnManagers = 0;
        private bool checkChanged = false;
        private ConsoleLabel consoleLabel3;
        private ConsoleLabel consoleLabel1;
        public ConsoleDropdown rightPosDropdown;
        public ConsoleDropdown leftPosDropdown;
        public ConsoleDropdown ext3PosDropdown;
        public ConsoleDropdown ext2PosDropdown;
        private bool isAdvancedModeSupported = true;
        private ConsoleLabel consoleLabel4;
        private ConsoleCheckBox _consoleCheckbox_exte3PosDropdown;
        private ConsoleCheckBox _consoleCheckbox_ext2PosDropdown;
        private ConsoleCheckBox _consoleCheckbox_ext1PosDropdown;
        private ConsoleCheckBox _consoleCheckbox_linked;
        private ConsoleCheckBox _consoleCheckbox_bypass;
        private GroupBox _unLabledGroupBox;
        private ConsoleLabel consoleLabel5;
        private ConsoleLabel _consoleLabel_info;
        private ConsoleCheckBox _consoleCheckbox_waste;
        private string instrumentID ="";
        private String filename;
        private String keyword;
        private ConsoleButton _consoleButton_help;
    }
}
