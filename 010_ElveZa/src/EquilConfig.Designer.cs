using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElveZa
{
    public partial class EquilConfig
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        ConsoleTextBox2 equilTime;
        private ConsoleLabel consoleLabel1;
        private ConsoleLabel consoleLabel2;
        private ConsoleButton okButton;
        private ConsoleButton cancelButton;
        private ConsoleGroupBox consoleGroupBox1;
        private ConsoleLabel consoleLabel4;
        private ConsoleRadioButton volumeButton;
        private ConsoleRadioButton timeButton;
        private ConsoleLabel consoleLabel3;
        private ConsoleLabel timeEstimate;
        private ConsoleLabel columnVolume;
        private ConsoleLabel flowEstimate;
        private ConsoleLabel flowUnits;
        private ConsoleLabel consoleLabel5;
        private ConsoleTextBox2 systemVolumes;
        private ConsoleTextBox2 systemVolume;
        private ConsoleTextBox2 columnVolumes;
        private ErrorProvider errorProvider1;

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EquilConfig));

            this.equilTime = new ConsoleTextBox2();
            this.timeButton = new ConsoleRadioButton();
            this.consoleLabel3 = new ConsoleLabel();
            this.volumeButton = new ConsoleRadioButton();
            this.consoleGroupBox1 = new ConsoleGroupBox();
            this.columnVolumes = new ConsoleTextBox2();
            this.systemVolume = new ConsoleTextBox2();
            this.systemVolumes = new ConsoleTextBox2();
            this.flowEstimate = new ConsoleLabel();
            this.timeEstimate = new ConsoleLabel();
            this.columnVolume = new ConsoleLabel();
            this.flowUnits = new ConsoleLabel();
            this.consoleLabel2 = new ConsoleLabel();
            this.consoleLabel5 = new ConsoleLabel();
            this.consoleLabel4 = new ConsoleLabel();
            this.consoleLabel1 = new ConsoleLabel();
            this.cancelButton = new ConsoleButton();
            this.okButton = new ConsoleButton();
            this.errorProvider1 = new ErrorProvider(this.components);
            ((ISupportInitialize)(this.timeButton)).BeginInit();
            ((ISupportInitialize)(this.consoleLabel3)).BeginInit();
            ((ISupportInitialize)(this.volumeButton)).BeginInit();
            ((ISupportInitialize)(this.consoleGroupBox1)).BeginInit();
            this.consoleGroupBox1.SuspendLayout();
            ((ISupportInitialize)(this.flowEstimate)).BeginInit();
            ((ISupportInitialize)(this.timeEstimate)).BeginInit();
            ((ISupportInitialize)(this.columnVolume)).BeginInit();
            ((ISupportInitialize)(this.flowUnits)).BeginInit();
            ((ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((ISupportInitialize)(this.consoleLabel5)).BeginInit();
            ((ISupportInitialize)(this.consoleLabel4)).BeginInit();
            ((ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((ISupportInitialize)(this.cancelButton)).BeginInit();
            ((ISupportInitialize)(this.okButton)).BeginInit();
            ((ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();

            // 
            // equilTime
            // 
            this.equilTime.BackColor = System.Drawing.Color.Black;
            this.equilTime.DecimalPlaces = 2;
            this.equilTime.Exclusive = false;
            this.equilTime.HasError = false;
            this.errorProvider1.SetIconAlignment(this.equilTime, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("equilTime.IconAlignment"))));
            this.equilTime.InvariantText = "0.10";
            resources.ApplyResources(this.equilTime, "equilTime");
            this.equilTime.Maximum = 9999.99F;
            this.equilTime.Minimum = 0.1F;
            this.equilTime.Name = "equilTime";
            this.equilTime.OffIsZero = false;
            this.equilTime.Offline = false;
            this.equilTime.ReadOnly = false;
            this.equilTime.Value = 0.1F;
            // 
            // timeButton
            // 
            this.timeButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.timeButton.Checked = true;
            this.timeButton.ConsoleBackStyle = BackgroundStyleType.Light;
            this.timeButton.ConsoleFontStyle = FontStyleType.Plain;
            this.timeButton.Exclusive = false;
            resources.ApplyResources(this.timeButton, "timeButton");
            this.timeButton.ForeColor = System.Drawing.Color.Navy;
            this.timeButton.HasError = false;
            this.timeButton.Name = "timeButton";
            this.timeButton.Offline = false;
            this.timeButton.TabStop = true;
            this.timeButton.UseVisualStyleBackColor = false;
            this.timeButton.CheckedChanged += new System.EventHandler(this.timeButton_CheckedChanged);
            // 
            // consoleLabel3
            // 
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel3.ConsoleBackStyle = BackgroundStyleType.Light;
            this.consoleLabel3.ConsoleFontStyle = FontStyleType.Bold;
            this.consoleLabel3.DecimalPlaces = -1;
            this.consoleLabel3.Exclusive = false;
            resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
            this.consoleLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel3.Name = "consoleLabel3";
            this.consoleLabel3.NumericFormat = ConsoleLabel.NumericFormatEnum.Invariant;
            this.consoleLabel3.Offline = false;
            this.consoleLabel3.WordWrap = false;
            // 
            // volumeButton
            // 
            this.volumeButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.volumeButton.ConsoleBackStyle = BackgroundStyleType.Light;
            this.volumeButton.ConsoleFontStyle = FontStyleType.Plain;
            this.volumeButton.Exclusive = false;
            resources.ApplyResources(this.volumeButton, "volumeButton");
            this.volumeButton.ForeColor = System.Drawing.Color.Navy;
            this.volumeButton.HasError = false;
            this.volumeButton.Name = "volumeButton";
            this.volumeButton.Offline = false;
            this.volumeButton.UseVisualStyleBackColor = false;
            this.volumeButton.CheckedChanged += new System.EventHandler(this.timeButton_CheckedChanged);
            // 
            // consoleGroupBox1
            // 
            this.consoleGroupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleGroupBox1.ConsoleBackStyle = BackgroundStyleType.Light;
            this.consoleGroupBox1.ConsoleFontStyle = FontStyleType.Bold;
            this.consoleGroupBox1.Controls.Add(this.columnVolumes);
            this.consoleGroupBox1.Controls.Add(this.systemVolume);
            this.consoleGroupBox1.Controls.Add(this.systemVolumes);
            this.consoleGroupBox1.Controls.Add(this.flowEstimate);
            this.consoleGroupBox1.Controls.Add(this.timeEstimate);
            this.consoleGroupBox1.Controls.Add(this.columnVolume);
            this.consoleGroupBox1.Controls.Add(this.flowUnits);
            this.consoleGroupBox1.Controls.Add(this.consoleLabel2);
            this.consoleGroupBox1.Controls.Add(this.consoleLabel5);
            this.consoleGroupBox1.Controls.Add(this.consoleLabel4);
            this.consoleGroupBox1.Controls.Add(this.consoleLabel1);
            this.consoleGroupBox1.Exclusive = false;
            resources.ApplyResources(this.consoleGroupBox1, "consoleGroupBox1");
            this.consoleGroupBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleGroupBox1.Name = "consoleGroupBox1";
            this.consoleGroupBox1.Offline = false;
            this.consoleGroupBox1.TabStop = false;
            // 
            // columnVolumes
            // 
            this.columnVolumes.BackColor = System.Drawing.SystemColors.Control;
            this.columnVolumes.DecimalPlaces = 0;
            this.columnVolumes.Exclusive = false;
            resources.ApplyResources(this.columnVolumes, "columnVolumes");
            this.columnVolumes.ForeColor = System.Drawing.SystemColors.ControlText;
            this.columnVolumes.HasError = false;
            this.errorProvider1.SetIconAlignment(this.columnVolumes, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("columnVolumes.IconAlignment"))));
            this.columnVolumes.InvariantText = "5";
            this.columnVolumes.Maximum = 999F;
            this.columnVolumes.Minimum = 1F;
            this.columnVolumes.Name = "columnVolumes";
            this.columnVolumes.OffIsZero = false;
            this.columnVolumes.Offline = false;
            this.columnVolumes.ReadOnly = false;
            this.columnVolumes.Value = 5F;
            // 
            // systemVolume
            // 
            this.systemVolume.BackColor = System.Drawing.SystemColors.Control;
            this.systemVolume.DecimalPlaces = 2;
            this.systemVolume.Exclusive = false;
            resources.ApplyResources(this.systemVolume, "systemVolume");
            this.systemVolume.ForeColor = System.Drawing.SystemColors.ControlText;
            this.systemVolume.HasError = false;
            this.errorProvider1.SetIconAlignment(this.systemVolume, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("systemVolume.IconAlignment"))));
            this.systemVolume.InvariantText = "0.10";
            this.systemVolume.Maximum = 9.99F;
            this.systemVolume.Minimum = 0.1F;
            this.systemVolume.Name = "systemVolume";
            this.systemVolume.OffIsZero = false;
            this.systemVolume.Offline = false;
            this.systemVolume.ReadOnly = false;
            this.systemVolume.Value = 0.1F;
            // 
            // systemVolumes
            // 
            this.systemVolumes.BackColor = System.Drawing.SystemColors.Control;
            this.systemVolumes.DecimalPlaces = 0;
            this.systemVolumes.Exclusive = false;
            resources.ApplyResources(this.systemVolumes, "systemVolumes");
            this.systemVolumes.ForeColor = System.Drawing.SystemColors.ControlText;
            this.systemVolumes.HasError = false;
            this.errorProvider1.SetIconAlignment(this.systemVolumes, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("systemVolumes.IconAlignment"))));
            this.systemVolumes.InvariantText = "3";
            this.systemVolumes.Maximum = 999F;
            this.systemVolumes.Minimum = 1F;
            this.systemVolumes.Name = "systemVolumes";
            this.systemVolumes.OffIsZero = false;
            this.systemVolumes.Offline = false;
            this.systemVolumes.ReadOnly = false;
            this.systemVolumes.Value = 3F;
            // 
            // flowEstimate
            // 
            this.flowEstimate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.flowEstimate.ConsoleBackStyle = BackgroundStyleType.Light;
            this.flowEstimate.ConsoleFontStyle = FontStyleType.Italic | FontStyleType.Underline;
            this.flowEstimate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flowEstimate.DecimalPlaces = 2;
            this.flowEstimate.Exclusive = false;
            resources.ApplyResources(this.flowEstimate, "flowEstimate");
            this.flowEstimate.ForeColor = System.Drawing.Color.Blue;
            this.flowEstimate.Name = "flowEstimate";
            this.flowEstimate.NumericFormat = ConsoleLabel.NumericFormatEnum.Invariant;
            this.flowEstimate.Offline = false;
            this.flowEstimate.WordWrap = false;
            this.flowEstimate.Click += new System.EventHandler(this.flowEstimate_Click);
            // 
            // timeEstimate
            // 
            this.timeEstimate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.timeEstimate.ConsoleBackStyle = BackgroundStyleType.Light;
            this.timeEstimate.ConsoleFontStyle = FontStyleType.Italic | FontStyleType.Bold;
            this.timeEstimate.DecimalPlaces = -1;
            this.timeEstimate.Exclusive = false;
            resources.ApplyResources(this.timeEstimate, "timeEstimate");
            this.timeEstimate.ForeColor = System.Drawing.Color.Navy;
            this.timeEstimate.Name = "timeEstimate";
            this.timeEstimate.NumericFormat = ConsoleLabel.NumericFormatEnum.Invariant;
            this.timeEstimate.Offline = false;
            this.timeEstimate.WordWrap = false;
            // 
            // columnVolume
            // 
            this.columnVolume.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.columnVolume.ConsoleBackStyle = BackgroundStyleType.Light;
            this.columnVolume.ConsoleFontStyle = FontStyleType.Italic | FontStyleType.Underline;
            this.columnVolume.Cursor = System.Windows.Forms.Cursors.Hand;
            this.columnVolume.DecimalPlaces = 4;
            this.columnVolume.Exclusive = false;
            resources.ApplyResources(this.columnVolume, "columnVolume");
            this.columnVolume.ForeColor = System.Drawing.Color.Blue;
            this.columnVolume.Name = "columnVolume";
            this.columnVolume.NumericFormat = ConsoleLabel.NumericFormatEnum.Invariant;
            this.columnVolume.Offline = false;
            this.columnVolume.WordWrap = false;
            this.columnVolume.Click += new System.EventHandler(this.columnVolume_Click);
            // 
            // flowUnits
            // 
            this.flowUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.flowUnits.ConsoleBackStyle = BackgroundStyleType.Light;
            this.flowUnits.ConsoleFontStyle = FontStyleType.Italic | FontStyleType.Bold;
            this.flowUnits.DecimalPlaces = -1;
            this.flowUnits.Exclusive = false;
            resources.ApplyResources(this.flowUnits, "flowUnits");
            this.flowUnits.ForeColor = System.Drawing.Color.Navy;
            this.flowUnits.Name = "flowUnits";
            this.flowUnits.NumericFormat = ConsoleLabel.NumericFormatEnum.Invariant;
            this.flowUnits.Offline = false;
            this.flowUnits.WordWrap = false;
            this.flowUnits.Click += new System.EventHandler(this.consoleLabel2_Click);
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = BackgroundStyleType.Light;
            this.consoleLabel2.ConsoleFontStyle = FontStyleType.Bold;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ConsoleLabel.NumericFormatEnum.Invariant;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.WordWrap = false;
            this.consoleLabel2.Click += new System.EventHandler(this.consoleLabel2_Click);
            // 
            // consoleLabel5
            // 
            this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel5.ConsoleBackStyle = BackgroundStyleType.Light;
            this.consoleLabel5.ConsoleFontStyle = FontStyleType.Bold;
            this.consoleLabel5.DecimalPlaces = -1;
            this.consoleLabel5.Exclusive = false;
            resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
            this.consoleLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel5.Name = "consoleLabel5";
            this.consoleLabel5.NumericFormat = ConsoleLabel.NumericFormatEnum.Invariant;
            this.consoleLabel5.Offline = false;
            this.consoleLabel5.WordWrap = false;
            // 
            // consoleLabel4
            // 
            this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel4.ConsoleBackStyle = BackgroundStyleType.Light;
            this.consoleLabel4.ConsoleFontStyle = FontStyleType.Bold;
            this.consoleLabel4.DecimalPlaces = -1;
            this.consoleLabel4.Exclusive = false;
            resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
            this.consoleLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel4.Name = "consoleLabel4";
            this.consoleLabel4.NumericFormat = ConsoleLabel.NumericFormatEnum.Invariant;
            this.consoleLabel4.Offline = false;
            this.consoleLabel4.WordWrap = false;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = BackgroundStyleType.Light;
            this.consoleLabel1.ConsoleFontStyle = FontStyleType.Bold;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ConsoleLabel.NumericFormatEnum.Invariant;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.BackColor = System.Drawing.Color.White;
            this.cancelButton.ConsoleBackStyle = BackgroundStyleType.ButtonSurface;
            this.cancelButton.ConsoleFontStyle = FontStyleType.Bold | FontStyleType.Italic;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.UseVisualStyleBackColor = false;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.BackColor = System.Drawing.Color.White;
            this.okButton.ConsoleBackStyle = BackgroundStyleType.ButtonSurface;
            this.okButton.ConsoleFontStyle = FontStyleType.Bold | FontStyleType.Italic;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Exclusive = false;
            this.okButton.ForeColor = System.Drawing.Color.Black;
            this.okButton.HasError = false;
            this.okButton.Name = "okButton";
            this.okButton.Offline = false;
            this.okButton.UseVisualStyleBackColor = false;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // EquilConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.equilTime);
            this.Controls.Add(this.timeButton);
            this.Controls.Add(this.consoleLabel3);
            this.Controls.Add(this.volumeButton);
            this.Controls.Add(this.consoleGroupBox1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "EquilConfig";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.EquilConfig_Load);
            ((ISupportInitialize)(this.timeButton)).EndInit();
            ((ISupportInitialize)(this.consoleLabel3)).EndInit();
            ((ISupportInitialize)(this.volumeButton)).EndInit();
            ((ISupportInitialize)(this.consoleGroupBox1)).EndInit();
            this.consoleGroupBox1.ResumeLayout(false);
            ((ISupportInitialize)(this.flowEstimate)).EndInit();
            ((ISupportInitialize)(this.timeEstimate)).EndInit();
            ((ISupportInitialize)(this.columnVolume)).EndInit();
            ((ISupportInitialize)(this.flowUnits)).EndInit();
            ((ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((ISupportInitialize)(this.consoleLabel5)).EndInit();
            ((ISupportInitialize)(this.consoleLabel4)).EndInit();
            ((ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((ISupportInitialize)(this.cancelButton)).EndInit();
            ((ISupportInitialize)(this.okButton)).EndInit();
            ((ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
