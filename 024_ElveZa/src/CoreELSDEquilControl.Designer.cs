namespace ElveZa
{
    using System;
    using System.Windows.Forms;
    
    
    /// <summary />
    public partial class CoreElsdEquilControl : System.Windows.Forms.UserControl
    {
        
        /// <summary />
        private System.ComponentModel.IContainer components = null;

        private ConsoleCheckBox lampOn;

        private ConsoleTextBox GasPressure;

        private Label GasPressureUnits;

        private ConsoleTextBox DriftTubeTemperature;

        private Label DriftTubePlusMinus;

        private ConsoleTextBox ColumnHeaterTemperature;

        private Label ColumnHeaterPlusMinus;

        private ConsoleLabel NebulizerModeLabel;

        private System.Windows.Forms.ComboBox NebulizerMode;

        private ConsoleCheckBox GasPressureOn;

        private ConsoleCheckBox DriftTubeOn;

        private ConsoleCheckBox ColumnHeaterOn;

        private ConsoleLabel PowerLevelLabel;

        private ConsoleTextBox PowerLevel;

        private Label PowerLevelUnits;

        private ConsoleLabel SetpointLabel;

        private ConsoleTextBox DriftTubeAlarmLimit;

        private ConsoleTextBox ColumnHeaterAlarmLimit;

        private ConsoleLabel AlarmLimitLabel;

        private Label DriftTubeUnits;

        private Label ColumnHeaterUnits;
        
        /// <summary />
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary />
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(CoreElsdEquilControl));
            this.lampOn = new ConsoleCheckBox();
            this.GasPressure = new ConsoleTextBox();
            this.GasPressureUnits = new System.Windows.Forms.Label();
            this.DriftTubeTemperature = new ConsoleTextBox();
            this.DriftTubePlusMinus = new System.Windows.Forms.Label();
            this.ColumnHeaterTemperature = new ConsoleTextBox();
            this.ColumnHeaterPlusMinus = new System.Windows.Forms.Label();
            this.NebulizerModeLabel = new ConsoleLabel();
            this.NebulizerMode = new System.Windows.Forms.ComboBox();
            this.GasPressureOn = new ConsoleCheckBox();
            this.DriftTubeOn = new ConsoleCheckBox();
            this.ColumnHeaterOn = new ConsoleCheckBox();
            this.PowerLevelLabel = new ConsoleLabel();
            this.PowerLevel = new ConsoleTextBox();
            this.PowerLevelUnits = new System.Windows.Forms.Label();
            this.SetpointLabel = new ConsoleLabel();
            this.DriftTubeAlarmLimit = new ConsoleTextBox();
            this.ColumnHeaterAlarmLimit = new ConsoleTextBox();
            this.AlarmLimitLabel = new ConsoleLabel();
            this.DriftTubeUnits = new System.Windows.Forms.Label();
            this.ColumnHeaterUnits = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.lampOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GasPressure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DriftTubeTemperature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnHeaterTemperature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NebulizerModeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GasPressureOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DriftTubeOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnHeaterOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PowerLevelLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PowerLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SetpointLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DriftTubeAlarmLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnHeaterAlarmLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlarmLimitLabel)).BeginInit();
            this.SuspendLayout();
            // lampOn
            resources.ApplyResources(this.lampOn, "lampOn");
            this.lampOn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.lampOn.Checked = true;
            this.lampOn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.lampOn.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.lampOn.ConsoleFontStyle = FontStyleType.Console;
            this.lampOn.Exclusive = false;
            this.lampOn.ForeColor = System.Drawing.Color.Navy;
            this.lampOn.HasError = false;
            this.lampOn.Name = "lampOn";
            this.lampOn.Offline = false;
            this.lampOn.ToolTip = "";
            this.lampOn.UseVisualStyleBackColor = false;
            // GasPressure
            this.GasPressure.BackColor = System.Drawing.Color.White;
            this.GasPressure.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GasPressure.ConsoleBackStyle = BackgroundStyleType.LoggedParameter;
            this.GasPressure.ConsoleFontStyle = FontStyleType.Console;
            this.GasPressure.Exclusive = false;
            resources.ApplyResources(this.GasPressure, "GasPressure");
            this.GasPressure.ForeColor = System.Drawing.Color.Navy;
            this.GasPressure.HasError = false;
            this.GasPressure.InitializationType = ConsoleTextBox.InitializationTypeEnum.Minimum;
            this.GasPressure.InvariantText = "0.0";
            this.GasPressure.Name = "GasPressure";
            this.GasPressure.OffIsZero = false;
            this.GasPressure.Offline = false;
            this.GasPressure.ToolTip = "";
            this.GasPressure.ValidationElement = null;
            this.GasPressure.ValidationSchema = null;
            this.GasPressure.ValidationXPath = null;
            this.GasPressure.Value = 0F;
            // GasPressureUnits
            resources.ApplyResources(this.GasPressureUnits, "GasPressureUnits");
            this.GasPressureUnits.Name = "GasPressureUnits";
            // DriftTubeTemperature
            this.DriftTubeTemperature.BackColor = System.Drawing.Color.White;
            this.DriftTubeTemperature.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DriftTubeTemperature.ConsoleBackStyle = BackgroundStyleType.LoggedParameter;
            this.DriftTubeTemperature.ConsoleFontStyle = FontStyleType.Console;
            this.DriftTubeTemperature.Exclusive = false;
            resources.ApplyResources(this.DriftTubeTemperature, "DriftTubeTemperature");
            this.DriftTubeTemperature.ForeColor = System.Drawing.Color.Navy;
            this.DriftTubeTemperature.HasError = false;
            this.DriftTubeTemperature.InitializationType = ConsoleTextBox.InitializationTypeEnum.Minimum;
            this.DriftTubeTemperature.InvariantText = "0.0";
            this.DriftTubeTemperature.Name = "DriftTubeTemperature";
            this.DriftTubeTemperature.OffIsZero = false;
            this.DriftTubeTemperature.Offline = false;
            this.DriftTubeTemperature.ToolTip = "";
            this.DriftTubeTemperature.ValidationElement = null;
            this.DriftTubeTemperature.ValidationSchema = null;
            this.DriftTubeTemperature.ValidationXPath = null;
            this.DriftTubeTemperature.Value = 0F;
            // DriftTubePlusMinus
            resources.ApplyResources(this.DriftTubePlusMinus, "DriftTubePlusMinus");
            this.DriftTubePlusMinus.Name = "DriftTubePlusMinus";
            // ColumnHeaterTemperature
            this.ColumnHeaterTemperature.BackColor = System.Drawing.Color.White;
            this.ColumnHeaterTemperature.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ColumnHeaterTemperature.ConsoleBackStyle = BackgroundStyleType.LoggedParameter;
            this.ColumnHeaterTemperature.ConsoleFontStyle = FontStyleType.Console;
            this.ColumnHeaterTemperature.Exclusive = false;
            resources.ApplyResources(this.ColumnHeaterTemperature, "ColumnHeaterTemperature");
            this.ColumnHeaterTemperature.ForeColor = System.Drawing.Color.Navy;
            this.ColumnHeaterTemperature.HasError = false;
            this.ColumnHeaterTemperature.InitializationType = ConsoleTextBox.InitializationTypeEnum.Minimum;
            this.ColumnHeaterTemperature.InvariantText = "0.0";
            this.ColumnHeaterTemperature.Name = "ColumnHeaterTemperature";
            this.ColumnHeaterTemperature.OffIsZero = false;
            this.ColumnHeaterTemperature.Offline = false;
            this.ColumnHeaterTemperature.ToolTip = "";
            this.ColumnHeaterTemperature.ValidationElement = null;
            this.ColumnHeaterTemperature.ValidationSchema = null;
            this.ColumnHeaterTemperature.ValidationXPath = null;
            this.ColumnHeaterTemperature.Value = 0F;
            // ColumnHeaterPlusMinus
            resources.ApplyResources(this.ColumnHeaterPlusMinus, "ColumnHeaterPlusMinus");
            this.ColumnHeaterPlusMinus.Name = "ColumnHeaterPlusMinus";
            // NebulizerModeLabel
            resources.ApplyResources(this.NebulizerModeLabel, "NebulizerModeLabel");
            this.NebulizerModeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.NebulizerModeLabel.ConsoleBackStyle = BackgroundStyleType.Static;
            this.NebulizerModeLabel.ConsoleFontStyle = FontStyleType.Console;
            this.NebulizerModeLabel.DecimalPlaces = -1;
            this.NebulizerModeLabel.Exclusive = false;
            this.NebulizerModeLabel.ForeColor = System.Drawing.Color.Navy;
            this.NebulizerModeLabel.Name = "NebulizerModeLabel";
            this.NebulizerModeLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Invariant;
            this.NebulizerModeLabel.Offline = false;
            this.NebulizerModeLabel.WordWrap = false;
            // NebulizerMode
            this.NebulizerMode.FormattingEnabled = true;
            this.NebulizerMode.Items.AddRange(new object[] {
            resources.GetString("NebulizerMode.Items"),
            resources.GetString("NebulizerMode.Items1"),
            resources.GetString("NebulizerMode.Items2")});
            resources.ApplyResources(this.NebulizerMode, "NebulizerMode");
            this.NebulizerMode.Name = "NebulizerMode";
            this.NebulizerMode.SelectedIndexChanged += new System.EventHandler(this.NebulizerMode_SelectedIndexChanged);
            // GasPressureOn
            resources.ApplyResources(this.GasPressureOn, "GasPressureOn");
            this.GasPressureOn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.GasPressureOn.Checked = true;
            this.GasPressureOn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.GasPressureOn.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.GasPressureOn.ConsoleFontStyle = FontStyleType.Console;
            this.GasPressureOn.Exclusive = false;
            this.GasPressureOn.ForeColor = System.Drawing.Color.Navy;
            this.GasPressureOn.HasError = false;
            this.GasPressureOn.Name = "GasPressureOn";
            this.GasPressureOn.Offline = false;
            this.GasPressureOn.ToolTip = "";
            this.GasPressureOn.UseVisualStyleBackColor = false;
            this.GasPressureOn.CheckedChanged += new System.EventHandler(this.GasPressureOn_CheckedChanged);
            // DriftTubeOn
            resources.ApplyResources(this.DriftTubeOn, "DriftTubeOn");
            this.DriftTubeOn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.DriftTubeOn.Checked = true;
            this.DriftTubeOn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DriftTubeOn.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.DriftTubeOn.ConsoleFontStyle = FontStyleType.Console;
            this.DriftTubeOn.Exclusive = false;
            this.DriftTubeOn.ForeColor = System.Drawing.Color.Navy;
            this.DriftTubeOn.HasError = false;
            this.DriftTubeOn.Name = "DriftTubeOn";
            this.DriftTubeOn.Offline = false;
            this.DriftTubeOn.ToolTip = "";
            this.DriftTubeOn.UseVisualStyleBackColor = false;
            this.DriftTubeOn.CheckedChanged += new System.EventHandler(this.DriftTubeTemperatureOn_CheckedChanged);
            // ColumnHeaterOn
            resources.ApplyResources(this.ColumnHeaterOn, "ColumnHeaterOn");
            this.ColumnHeaterOn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.ColumnHeaterOn.Checked = true;
            this.ColumnHeaterOn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ColumnHeaterOn.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.ColumnHeaterOn.ConsoleFontStyle = FontStyleType.Console;
            this.ColumnHeaterOn.Exclusive = false;
            this.ColumnHeaterOn.ForeColor = System.Drawing.Color.Navy;
            this.ColumnHeaterOn.HasError = false;
            this.ColumnHeaterOn.Name = "ColumnHeaterOn";
            this.ColumnHeaterOn.Offline = false;
            this.ColumnHeaterOn.ToolTip = "";
            this.ColumnHeaterOn.UseVisualStyleBackColor = false;
            this.ColumnHeaterOn.CheckedChanged += new System.EventHandler(this.ColumnHeaterTemperatureOn_CheckedChanged);
            // PowerLevelLabel
            resources.ApplyResources(this.PowerLevelLabel, "PowerLevelLabel");
            this.PowerLevelLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.PowerLevelLabel.ConsoleBackStyle = BackgroundStyleType.Static;
            this.PowerLevelLabel.ConsoleFontStyle = FontStyleType.Console;
            this.PowerLevelLabel.DecimalPlaces = -1;
            this.PowerLevelLabel.Exclusive = false;
            this.PowerLevelLabel.ForeColor = System.Drawing.Color.Navy;
            this.PowerLevelLabel.Name = "PowerLevelLabel";
            this.PowerLevelLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Invariant;
            this.PowerLevelLabel.Offline = false;
            this.PowerLevelLabel.WordWrap = false;
            // PowerLevel
            this.PowerLevel.BackColor = System.Drawing.Color.White;
            this.PowerLevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PowerLevel.ConsoleBackStyle = BackgroundStyleType.LoggedParameter;
            this.PowerLevel.ConsoleFontStyle = FontStyleType.Console;
            this.PowerLevel.Exclusive = false;
            resources.ApplyResources(this.PowerLevel, "PowerLevel");
            this.PowerLevel.ForeColor = System.Drawing.Color.Navy;
            this.PowerLevel.HasError = false;
            this.PowerLevel.InitializationType = ConsoleTextBox.InitializationTypeEnum.Minimum;
            this.PowerLevel.InvariantText = "0.0";
            this.PowerLevel.Name = "PowerLevel";
            this.PowerLevel.OffIsZero = false;
            this.PowerLevel.Offline = false;
            this.PowerLevel.ToolTip = "";
            this.PowerLevel.ValidationElement = null;
            this.PowerLevel.ValidationSchema = null;
            this.PowerLevel.ValidationXPath = null;
            this.PowerLevel.Value = 0F;
            // PowerLevelUnits
            resources.ApplyResources(this.PowerLevelUnits, "PowerLevelUnits");
            this.PowerLevelUnits.Name = "PowerLevelUnits";
            // SetpointLabel
            resources.ApplyResources(this.SetpointLabel, "SetpointLabel");
            this.SetpointLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.SetpointLabel.ConsoleBackStyle = BackgroundStyleType.Static;
            this.SetpointLabel.ConsoleFontStyle = FontStyleType.Console;
            this.SetpointLabel.DecimalPlaces = -1;
            this.SetpointLabel.Exclusive = false;
            this.SetpointLabel.ForeColor = System.Drawing.Color.Navy;
            this.SetpointLabel.Name = "SetpointLabel";
            this.SetpointLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Invariant;
            this.SetpointLabel.Offline = false;
            this.SetpointLabel.WordWrap = false;
            // DriftTubeAlarmLimit
            this.DriftTubeAlarmLimit.BackColor = System.Drawing.Color.White;
            this.DriftTubeAlarmLimit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DriftTubeAlarmLimit.ConsoleBackStyle = BackgroundStyleType.LoggedParameter;
            this.DriftTubeAlarmLimit.ConsoleFontStyle = FontStyleType.Console;
            this.DriftTubeAlarmLimit.Exclusive = false;
            resources.ApplyResources(this.DriftTubeAlarmLimit, "DriftTubeAlarmLimit");
            this.DriftTubeAlarmLimit.ForeColor = System.Drawing.Color.Navy;
            this.DriftTubeAlarmLimit.HasError = false;
            this.DriftTubeAlarmLimit.InitializationType = ConsoleTextBox.InitializationTypeEnum.Minimum;
            this.DriftTubeAlarmLimit.InvariantText = "0.0";
            this.DriftTubeAlarmLimit.Name = "DriftTubeAlarmLimit";
            this.DriftTubeAlarmLimit.OffIsZero = false;
            this.DriftTubeAlarmLimit.Offline = false;
            this.DriftTubeAlarmLimit.ToolTip = "";
            this.DriftTubeAlarmLimit.ValidationElement = null;
            this.DriftTubeAlarmLimit.ValidationSchema = null;
            this.DriftTubeAlarmLimit.ValidationXPath = null;
            this.DriftTubeAlarmLimit.Value = 0F;
            // ColumnHeaterAlarmLimit
            this.ColumnHeaterAlarmLimit.BackColor = System.Drawing.Color.White;
            this.ColumnHeaterAlarmLimit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ColumnHeaterAlarmLimit.ConsoleBackStyle = BackgroundStyleType.LoggedParameter;
            this.ColumnHeaterAlarmLimit.ConsoleFontStyle = FontStyleType.Console;
            this.ColumnHeaterAlarmLimit.Exclusive = false;
            resources.ApplyResources(this.ColumnHeaterAlarmLimit, "ColumnHeaterAlarmLimit");
            this.ColumnHeaterAlarmLimit.ForeColor = System.Drawing.Color.Navy;
            this.ColumnHeaterAlarmLimit.HasError = false;
            this.ColumnHeaterAlarmLimit.InitializationType = ConsoleTextBox.InitializationTypeEnum.Minimum;
            this.ColumnHeaterAlarmLimit.InvariantText = "0.0";
            this.ColumnHeaterAlarmLimit.Name = "ColumnHeaterAlarmLimit";
            this.ColumnHeaterAlarmLimit.OffIsZero = false;
            this.ColumnHeaterAlarmLimit.Offline = false;
            this.ColumnHeaterAlarmLimit.ToolTip = "";
            this.ColumnHeaterAlarmLimit.ValidationElement = null;
            this.ColumnHeaterAlarmLimit.ValidationSchema = null;
            this.ColumnHeaterAlarmLimit.ValidationXPath = null;
            this.ColumnHeaterAlarmLimit.Value = 0F;
            // AlarmLimitLabel
            resources.ApplyResources(this.AlarmLimitLabel, "AlarmLimitLabel");
            this.AlarmLimitLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.AlarmLimitLabel.ConsoleBackStyle = BackgroundStyleType.Static;
            this.AlarmLimitLabel.ConsoleFontStyle = FontStyleType.Console;
            this.AlarmLimitLabel.DecimalPlaces = -1;
            this.AlarmLimitLabel.Exclusive = false;
            this.AlarmLimitLabel.ForeColor = System.Drawing.Color.Navy;
            this.AlarmLimitLabel.Name = "AlarmLimitLabel";
            this.AlarmLimitLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Invariant;
            this.AlarmLimitLabel.Offline = false;
            this.AlarmLimitLabel.WordWrap = false;
            // DriftTubeUnits
            resources.ApplyResources(this.DriftTubeUnits, "DriftTubeUnits");
            this.DriftTubeUnits.Name = "DriftTubeUnits";
            // ColumnHeaterUnits
            resources.ApplyResources(this.ColumnHeaterUnits, "ColumnHeaterUnits");
            this.ColumnHeaterUnits.Name = "ColumnHeaterUnits";
            // $this
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DriftTubeAlarmLimit);
            this.Controls.Add(this.DriftTubeTemperature);
            this.Controls.Add(this.ColumnHeaterAlarmLimit);
            this.Controls.Add(this.ColumnHeaterTemperature);
            this.Controls.Add(this.DriftTubeUnits);
            this.Controls.Add(this.DriftTubePlusMinus);
            this.Controls.Add(this.NebulizerMode);
            this.Controls.Add(this.ColumnHeaterUnits);
            this.Controls.Add(this.ColumnHeaterPlusMinus);
            this.Controls.Add(this.PowerLevelUnits);
            this.Controls.Add(this.AlarmLimitLabel);
            this.Controls.Add(this.SetpointLabel);
            this.Controls.Add(this.PowerLevelLabel);
            this.Controls.Add(this.GasPressureUnits);
            this.Controls.Add(this.NebulizerModeLabel);
            this.Controls.Add(this.PowerLevel);
            this.Controls.Add(this.GasPressure);
            this.Controls.Add(this.ColumnHeaterOn);
            this.Controls.Add(this.DriftTubeOn);
            this.Controls.Add(this.GasPressureOn);
            this.Controls.Add(this.lampOn);
            this.Name = "CoreElsdEquilControl";
            ((System.ComponentModel.ISupportInitialize)(this.lampOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GasPressure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DriftTubeTemperature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnHeaterTemperature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NebulizerModeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GasPressureOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DriftTubeOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnHeaterOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PowerLevelLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PowerLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SetpointLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DriftTubeAlarmLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnHeaterAlarmLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlarmLimitLabel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
