namespace ElveZa
{
	partial class LampOpticsAdjustForm
	{
		private ConsoleLabel diodeAUnitsLabel;
		private ConsoleLabel diodeAValue;
		private ConsoleLabel diodeBValue;
		private ConsoleLabel AMinusBValue;
		private ConsoleLabel APlusBValue;
		private ConsoleLabel diodeALabel;
		private ConsoleLabel currentUnitsLabel;
		private ConsoleLabel currentValue;
		private ConsoleLabel currentLabel;
		private ConsoleLabel diodeBUnitsLabel;
		private ConsoleLabel diodeBLabel;
		private ConsoleLabel AMinusBUnitsLabel;
		private ConsoleLabel AMinusBLabel;
		private ConsoleLabel APlusBUnitsLabel;
		private ConsoleLabel APlusBLabel;
		private System.Windows.Forms.NumericUpDown gainSpinner;
		private ConsoleLabel potPositionLabel;
		private System.Windows.Forms.ToolTip toolTip1;
		private ConsoleButton okButton;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LampOpticsAdjustForm));
			this.diodeAUnitsLabel = new ConsoleLabel();
			this.diodeALabel = new ConsoleLabel();
			this.currentUnitsLabel = new ConsoleLabel();
			this.currentValue = new ConsoleLabel();
			this.currentLabel = new ConsoleLabel();
			this.diodeBUnitsLabel = new ConsoleLabel();
			this.diodeBLabel = new ConsoleLabel();
			this.AMinusBUnitsLabel = new ConsoleLabel();
			this.AMinusBLabel = new ConsoleLabel();
			this.APlusBUnitsLabel = new ConsoleLabel();
			this.APlusBLabel = new ConsoleLabel();
			this.gainSpinner = new System.Windows.Forms.NumericUpDown();
			this.potPositionLabel = new ConsoleLabel();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.okButton = new ConsoleButton();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.AMinusBValue = new ConsoleLabel();
			this.APlusBValue = new ConsoleLabel();
			this.diodeAValue = new ConsoleLabel();
			this.diodeBValue = new ConsoleLabel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.diodeAUnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.diodeALabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.currentUnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.currentValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.currentLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.diodeBUnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.diodeBLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AMinusBUnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AMinusBLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.APlusBUnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.APlusBLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gainSpinner)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.potPositionLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AMinusBValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.APlusBValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.diodeAValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.diodeBValue)).BeginInit();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// diodeAUnitsLabel
			// 
			this.diodeAUnitsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.diodeAUnitsLabel.ConsoleBackStyle = BackgroundStyleType.Inverse;
			this.diodeAUnitsLabel.ConsoleFontStyle = FontStyleType.Units;
			this.diodeAUnitsLabel.DecimalPlaces = 1;
			resources.ApplyResources(this.diodeAUnitsLabel, "diodeAUnitsLabel");
			this.diodeAUnitsLabel.Exclusive = false;
			this.diodeAUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
			this.diodeAUnitsLabel.Name = "diodeAUnitsLabel";
			this.diodeAUnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.diodeAUnitsLabel.Offline = false;
			this.diodeAUnitsLabel.WordWrap = false;
			// 
			// diodeALabel
			// 
			this.diodeALabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.diodeALabel.ConsoleBackStyle = BackgroundStyleType.Inverse;
			this.diodeALabel.ConsoleFontStyle = FontStyleType.Label;
			this.diodeALabel.DecimalPlaces = 1;
			resources.ApplyResources(this.diodeALabel, "diodeALabel");
			this.diodeALabel.Exclusive = false;
			this.diodeALabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
			this.diodeALabel.Name = "diodeALabel";
			this.diodeALabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.diodeALabel.Offline = false;
			this.diodeALabel.WordWrap = false;
			// 
			// currentUnitsLabel
			// 
			this.currentUnitsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.currentUnitsLabel.ConsoleBackStyle = BackgroundStyleType.Inverse;
			this.currentUnitsLabel.ConsoleFontStyle = FontStyleType.Units;
			this.currentUnitsLabel.DecimalPlaces = 1;
			resources.ApplyResources(this.currentUnitsLabel, "currentUnitsLabel");
			this.currentUnitsLabel.Exclusive = false;
			this.currentUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
			this.currentUnitsLabel.Name = "currentUnitsLabel";
			this.currentUnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.currentUnitsLabel.Offline = false;
			this.currentUnitsLabel.WordWrap = false;
			// 
			// currentValue
			// 
			this.currentValue.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.currentValue.ConsoleBackStyle = BackgroundStyleType.Inverse;
			this.currentValue.ConsoleFontStyle = FontStyleType.Value;
			this.currentValue.DecimalPlaces = 1;
			resources.ApplyResources(this.currentValue, "currentValue");
			this.currentValue.Exclusive = false;
			this.currentValue.ForeColor = System.Drawing.Color.Navy;
			this.currentValue.Name = "currentValue";
			this.currentValue.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.currentValue.Offline = false;
			this.currentValue.WordWrap = false;
			// 
			// currentLabel
			// 
			this.currentLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.currentLabel.ConsoleBackStyle = BackgroundStyleType.Inverse;
			this.currentLabel.ConsoleFontStyle = FontStyleType.Label;
			this.currentLabel.DecimalPlaces = 1;
			resources.ApplyResources(this.currentLabel, "currentLabel");
			this.currentLabel.Exclusive = false;
			this.currentLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
			this.currentLabel.Name = "currentLabel";
			this.currentLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.currentLabel.Offline = false;
			this.currentLabel.WordWrap = false;
			// 
			// diodeBUnitsLabel
			// 
			this.diodeBUnitsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.diodeBUnitsLabel.ConsoleBackStyle = BackgroundStyleType.Inverse;
			this.diodeBUnitsLabel.ConsoleFontStyle = FontStyleType.Units;
			this.diodeBUnitsLabel.DecimalPlaces = 1;
			resources.ApplyResources(this.diodeBUnitsLabel, "diodeBUnitsLabel");
			this.diodeBUnitsLabel.Exclusive = false;
			this.diodeBUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
			this.diodeBUnitsLabel.Name = "diodeBUnitsLabel";
			this.diodeBUnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.diodeBUnitsLabel.Offline = false;
			this.diodeBUnitsLabel.WordWrap = false;
			// 
			// diodeBLabel
			// 
			this.diodeBLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.diodeBLabel.ConsoleBackStyle = BackgroundStyleType.Inverse;
			this.diodeBLabel.ConsoleFontStyle = FontStyleType.Label;
			this.diodeBLabel.DecimalPlaces = 1;
			resources.ApplyResources(this.diodeBLabel, "diodeBLabel");
			this.diodeBLabel.Exclusive = false;
			this.diodeBLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
			this.diodeBLabel.Name = "diodeBLabel";
			this.diodeBLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.diodeBLabel.Offline = false;
			this.diodeBLabel.WordWrap = false;
			// 
			// AMinusBUnitsLabel
			// 
			this.AMinusBUnitsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.AMinusBUnitsLabel.ConsoleBackStyle = BackgroundStyleType.Inverse;
			this.AMinusBUnitsLabel.ConsoleFontStyle = FontStyleType.Units;
			this.AMinusBUnitsLabel.DecimalPlaces = 1;
			resources.ApplyResources(this.AMinusBUnitsLabel, "AMinusBUnitsLabel");
			this.AMinusBUnitsLabel.Exclusive = false;
			this.AMinusBUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
			this.AMinusBUnitsLabel.Name = "AMinusBUnitsLabel";
			this.AMinusBUnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.AMinusBUnitsLabel.Offline = false;
			this.AMinusBUnitsLabel.WordWrap = false;
			// 
			// AMinusBLabel
			// 
			this.AMinusBLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.AMinusBLabel.ConsoleBackStyle = BackgroundStyleType.Inverse;
			this.AMinusBLabel.ConsoleFontStyle = FontStyleType.Label;
			this.AMinusBLabel.DecimalPlaces = 1;
			resources.ApplyResources(this.AMinusBLabel, "AMinusBLabel");
			this.AMinusBLabel.Exclusive = false;
			this.AMinusBLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
			this.AMinusBLabel.Name = "AMinusBLabel";
			this.AMinusBLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.AMinusBLabel.Offline = false;
			this.AMinusBLabel.WordWrap = false;
			// 
			// APlusBUnitsLabel
			// 
			this.APlusBUnitsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.APlusBUnitsLabel.ConsoleBackStyle = BackgroundStyleType.Inverse;
			this.APlusBUnitsLabel.ConsoleFontStyle = FontStyleType.Units;
			this.APlusBUnitsLabel.DecimalPlaces = 1;
			resources.ApplyResources(this.APlusBUnitsLabel, "APlusBUnitsLabel");
			this.APlusBUnitsLabel.Exclusive = false;
			this.APlusBUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
			this.APlusBUnitsLabel.Name = "APlusBUnitsLabel";
			this.APlusBUnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.APlusBUnitsLabel.Offline = false;
			this.APlusBUnitsLabel.WordWrap = false;
			// 
			// APlusBLabel
			// 
			this.APlusBLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.APlusBLabel.ConsoleBackStyle = BackgroundStyleType.Inverse;
			this.APlusBLabel.ConsoleFontStyle = FontStyleType.Label;
			this.APlusBLabel.DecimalPlaces = 1;
			resources.ApplyResources(this.APlusBLabel, "APlusBLabel");
			this.APlusBLabel.Exclusive = false;
			this.APlusBLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
			this.APlusBLabel.Name = "APlusBLabel";
			this.APlusBLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.APlusBLabel.Offline = false;
			this.APlusBLabel.WordWrap = false;
			// 
			// gainSpinner
			// 
			resources.ApplyResources(this.gainSpinner, "gainSpinner");
			this.gainSpinner.Maximum = new decimal(new int[] {
			128,
			0,
			0,
			0});
			this.gainSpinner.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.gainSpinner.Name = "gainSpinner";
			this.toolTip1.SetToolTip(this.gainSpinner, resources.GetString("gainSpinner.ToolTip"));
			this.gainSpinner.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.gainSpinner.ValueChanged += new System.EventHandler(this.potPositionValue_ValueChanged);
			// 
			// potPositionLabel
			// 
			this.potPositionLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.potPositionLabel.ConsoleBackStyle = BackgroundStyleType.Inverse;
			this.potPositionLabel.ConsoleFontStyle = FontStyleType.Label;
			this.potPositionLabel.DecimalPlaces = 1;
			resources.ApplyResources(this.potPositionLabel, "potPositionLabel");
			this.potPositionLabel.Exclusive = false;
			this.potPositionLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
			this.potPositionLabel.Name = "potPositionLabel";
			this.potPositionLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.potPositionLabel.Offline = false;
			this.potPositionLabel.WordWrap = false;
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.BackColor = System.Drawing.Color.GreenYellow;
			this.okButton.ConsoleBackStyle = BackgroundStyleType.Standard;
			this.okButton.ConsoleFontStyle = FontStyleType.Button;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Exclusive = false;
			this.okButton.ForeColor = System.Drawing.Color.Black;
			this.okButton.HasError = false;
			this.okButton.Name = "okButton";
			this.okButton.Offline = false;
			this.okButton.ToolTip = "";
			this.okButton.UseVisualStyleBackColor = false;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.currentLabel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.AMinusBUnitsLabel, 2, 4);
			this.tableLayoutPanel1.Controls.Add(this.APlusBUnitsLabel, 2, 3);
			this.tableLayoutPanel1.Controls.Add(this.AMinusBValue, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.currentValue, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.AMinusBLabel, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.APlusBValue, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.currentUnitsLabel, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.APlusBLabel, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.diodeALabel, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.diodeAValue, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.diodeAUnitsLabel, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.diodeBLabel, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.diodeBUnitsLabel, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.diodeBValue, 1, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// AMinusBValue
			// 
			this.AMinusBValue.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.AMinusBValue.ConsoleBackStyle = BackgroundStyleType.Inverse;
			this.AMinusBValue.ConsoleFontStyle = FontStyleType.Value;
			this.AMinusBValue.DecimalPlaces = 0;
			resources.ApplyResources(this.AMinusBValue, "AMinusBValue");
			this.AMinusBValue.Exclusive = false;
			this.AMinusBValue.ForeColor = System.Drawing.Color.Navy;
			this.AMinusBValue.Name = "AMinusBValue";
			this.AMinusBValue.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
			this.AMinusBValue.Offline = false;
			this.AMinusBValue.WordWrap = false;
			// 
			// APlusBValue
			// 
			this.APlusBValue.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.APlusBValue.ConsoleBackStyle = BackgroundStyleType.Inverse;
			this.APlusBValue.ConsoleFontStyle = FontStyleType.Value;
			this.APlusBValue.DecimalPlaces = 0;
			resources.ApplyResources(this.APlusBValue, "APlusBValue");
			this.APlusBValue.Exclusive = false;
			this.APlusBValue.ForeColor = System.Drawing.Color.Navy;
			this.APlusBValue.Name = "APlusBValue";
			this.APlusBValue.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
			this.APlusBValue.Offline = false;
			this.APlusBValue.WordWrap = false;
			// 
			// diodeAValue
			// 
			this.diodeAValue.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.diodeAValue.ConsoleBackStyle = BackgroundStyleType.Inverse;
			this.diodeAValue.ConsoleFontStyle = FontStyleType.Value;
			this.diodeAValue.DecimalPlaces = 0;
			resources.ApplyResources(this.diodeAValue, "diodeAValue");
			this.diodeAValue.Exclusive = false;
			this.diodeAValue.ForeColor = System.Drawing.Color.Navy;
			this.diodeAValue.Name = "diodeAValue";
			this.diodeAValue.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
			this.diodeAValue.Offline = false;
			this.diodeAValue.WordWrap = false;
			// 
			// diodeBValue
			// 
			this.diodeBValue.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.diodeBValue.ConsoleBackStyle = BackgroundStyleType.Inverse;
			this.diodeBValue.ConsoleFontStyle = FontStyleType.Value;
			this.diodeBValue.DecimalPlaces = 0;
			resources.ApplyResources(this.diodeBValue, "diodeBValue");
			this.diodeBValue.Exclusive = false;
			this.diodeBValue.ForeColor = System.Drawing.Color.Navy;
			this.diodeBValue.Name = "diodeBValue";
			this.diodeBValue.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
			this.diodeBValue.Offline = false;
			this.diodeBValue.WordWrap = false;
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.potPositionLabel, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.gainSpinner, 1, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// LampOpticsAdjustForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.ControlBox = false;
			this.Controls.Add(this.tableLayoutPanel2);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LampOpticsAdjustForm";
			this.ShowInTaskbar = false;
			this.Deactivate += new System.EventHandler(this.LampOpticsAdjustForm_Deactivate);
			this.Activated += new System.EventHandler(this.LampOpticsAdjustForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.diodeAUnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.diodeALabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.currentUnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.currentValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.currentLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.diodeBUnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.diodeBLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AMinusBUnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AMinusBLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.APlusBUnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.APlusBLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gainSpinner)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.potPositionLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.AMinusBValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.APlusBValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.diodeAValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.diodeBValue)).EndInit();
			this.tableLayoutPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
