using System.ComponentModel;
using System.Windows.Forms;
namespace ElveZa
{
	public partial class CustomConeVoltage
	{
		private System.ComponentModel.IContainer components = null;

		private ConsoleGroupBox coneVoltageRangeGroupbox = new ConsoleGroupBox();
		private ConsoleLabel endMassUnitsLabel = new ConsoleLabel();
		private ConsoleLabel startMassUnitsLabel = new ConsoleLabel();
		private ConsoleLabel endConeVoltageLabel = new ConsoleLabel();
		private ConsoleLabel startConeVoltageLabel = new ConsoleLabel();
		private ConsoleLabel nameLabel = new ConsoleLabel();
		private ConsoleTextBox endConeVoltage = new ConsoleTextBox();
		private ConsoleTextBox startConeVoltage = new ConsoleTextBox();
		private ConsoleButton deleteButton = new ConsoleButton();
		private ConsoleButton saveButton = new ConsoleButton();
		private ConsoleDropdown nameDropdown = new ConsoleDropdown();

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this.coneVoltageRangeGroupbox)).BeginInit();
			this.coneVoltageRangeGroupbox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.endMassUnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.startMassUnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.endConeVoltageLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.startConeVoltageLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nameLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.endConeVoltage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.startConeVoltage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deleteButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.saveButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nameDropdown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// coneVoltageRangeGroupbox
			// 
			this.coneVoltageRangeGroupbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
			this.coneVoltageRangeGroupbox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.coneVoltageRangeGroupbox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
			this.coneVoltageRangeGroupbox.ConsoleFontStyle = ElveZa.FontStyleType.MacBold;
			this.coneVoltageRangeGroupbox.Controls.Add(this.endMassUnitsLabel);
			this.coneVoltageRangeGroupbox.Controls.Add(this.startMassUnitsLabel);
			this.coneVoltageRangeGroupbox.Controls.Add(this.endConeVoltageLabel);
			this.coneVoltageRangeGroupbox.Controls.Add(this.startConeVoltageLabel);
			this.coneVoltageRangeGroupbox.Controls.Add(this.nameLabel);
			this.coneVoltageRangeGroupbox.Controls.Add(this.endConeVoltage);
			this.coneVoltageRangeGroupbox.Controls.Add(this.startConeVoltage);
			this.coneVoltageRangeGroupbox.Controls.Add(this.deleteButton);
			this.coneVoltageRangeGroupbox.Controls.Add(this.saveButton);
			this.coneVoltageRangeGroupbox.Controls.Add(this.nameDropdown);
			this.coneVoltageRangeGroupbox.Exclusive = false;
			this.coneVoltageRangeGroupbox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.coneVoltageRangeGroupbox.ForeColor = System.Drawing.Color.SlateGray;
			this.coneVoltageRangeGroupbox.Location = new System.Drawing.Point(12, 12);
			this.coneVoltageRangeGroupbox.Name = "coneVoltageRangeGroupbox";
			this.coneVoltageRangeGroupbox.Offline = false;
			this.coneVoltageRangeGroupbox.Size = new System.Drawing.Size(545, 132);
			this.coneVoltageRangeGroupbox.TabIndex = 1;
			this.coneVoltageRangeGroupbox.TabStop = false;
			this.coneVoltageRangeGroupbox.Text = "Cone Voltage Range";
			this.coneVoltageRangeGroupbox.ToolTip = "";
			// 
			// endMassUnitsLabel
			// 
			this.endMassUnitsLabel.AutoSize = true;
			this.endMassUnitsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.endMassUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
			this.endMassUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.MacBold;
			this.endMassUnitsLabel.DecimalPlaces = -1;
			this.endMassUnitsLabel.Exclusive = false;
			this.endMassUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.endMassUnitsLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.endMassUnitsLabel.Location = new System.Drawing.Point(193, 94);
			this.endMassUnitsLabel.Name = "endMassUnitsLabel";
			this.endMassUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
			this.endMassUnitsLabel.Offline = false;
			this.endMassUnitsLabel.Size = new System.Drawing.Size(14, 13);
			this.endMassUnitsLabel.TabIndex = 9;
			this.endMassUnitsLabel.Text = "V";
			this.endMassUnitsLabel.WordWrap = false;
			// 
			// startMassUnitsLabel
			// 
			this.startMassUnitsLabel.AutoSize = true;
			this.startMassUnitsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.startMassUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
			this.startMassUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.MacBold;
			this.startMassUnitsLabel.DecimalPlaces = -1;
			this.startMassUnitsLabel.Exclusive = false;
			this.startMassUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.startMassUnitsLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.startMassUnitsLabel.Location = new System.Drawing.Point(193, 67);
			this.startMassUnitsLabel.Name = "startMassUnitsLabel";
			this.startMassUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
			this.startMassUnitsLabel.Offline = false;
			this.startMassUnitsLabel.Size = new System.Drawing.Size(14, 13);
			this.startMassUnitsLabel.TabIndex = 6;
			this.startMassUnitsLabel.Text = "V";
			this.startMassUnitsLabel.WordWrap = false;
			// 
			// endConeVoltageLabel
			// 
			this.endConeVoltageLabel.AutoSize = true;
			this.endConeVoltageLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.endConeVoltageLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
			this.endConeVoltageLabel.ConsoleFontStyle = ElveZa.FontStyleType.MacBold;
			this.endConeVoltageLabel.DecimalPlaces = -1;
			this.endConeVoltageLabel.Exclusive = false;
			this.endConeVoltageLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.endConeVoltageLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.endConeVoltageLabel.Location = new System.Drawing.Point(17, 94);
			this.endConeVoltageLabel.Name = "endConeVoltageLabel";
			this.endConeVoltageLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
			this.endConeVoltageLabel.Offline = false;
			this.endConeVoltageLabel.Size = new System.Drawing.Size(107, 13);
			this.endConeVoltageLabel.TabIndex = 7;
			this.endConeVoltageLabel.Text = "End Cone Voltage:";
			this.endConeVoltageLabel.WordWrap = false;
			// 
			// startConeVoltageLabel
			// 
			this.startConeVoltageLabel.AutoSize = true;
			this.startConeVoltageLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.startConeVoltageLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
			this.startConeVoltageLabel.ConsoleFontStyle = ElveZa.FontStyleType.MacBold;
			this.startConeVoltageLabel.DecimalPlaces = -1;
			this.startConeVoltageLabel.Exclusive = false;
			this.startConeVoltageLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.startConeVoltageLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.startConeVoltageLabel.Location = new System.Drawing.Point(17, 67);
			this.startConeVoltageLabel.Name = "startConeVoltageLabel";
			this.startConeVoltageLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
			this.startConeVoltageLabel.Offline = false;
			this.startConeVoltageLabel.Size = new System.Drawing.Size(116, 13);
			this.startConeVoltageLabel.TabIndex = 4;
			this.startConeVoltageLabel.Text = "Start Cone Voltage:";
			this.startConeVoltageLabel.WordWrap = false;
			// 
			// nameLabel
			// 
			this.nameLabel.AutoSize = true;
			this.nameLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.nameLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
			this.nameLabel.ConsoleFontStyle = ElveZa.FontStyleType.MacBold;
			this.nameLabel.DecimalPlaces = -1;
			this.nameLabel.Exclusive = false;
			this.nameLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.nameLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.nameLabel.Location = new System.Drawing.Point(17, 34);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Automatic;
			this.nameLabel.Offline = false;
			this.nameLabel.Size = new System.Drawing.Size(42, 13);
			this.nameLabel.TabIndex = 0;
			this.nameLabel.Text = "Name:";
			this.nameLabel.WordWrap = false;
			// 
			// endConeVoltage
			// 
			this.endConeVoltage.BackColor = System.Drawing.Color.White;
			this.endConeVoltage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.endConeVoltage.ConsoleBackStyle = ElveZa.BackgroundStyleType.Solid;
			this.endConeVoltage.ConsoleFontStyle = ElveZa.FontStyleType.MacSmallPlain;
			this.endConeVoltage.DecimalPlaces = 0;
			this.endConeVoltage.Exclusive = false;
			this.endConeVoltage.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.endConeVoltage.ForeColor = System.Drawing.Color.Navy;
			this.endConeVoltage.HasError = false;
			this.endConeVoltage.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.EventBased;
			this.endConeVoltage.InvariantText = "100";
			this.endConeVoltage.Location = new System.Drawing.Point(135, 90);
			this.endConeVoltage.Maximum = 200F;
			this.endConeVoltage.Minimum = 3F;
			this.endConeVoltage.Name = "endConeVoltage";
			this.endConeVoltage.OffIsZero = false;
			this.endConeVoltage.Offline = false;
			this.endConeVoltage.Size = new System.Drawing.Size(52, 21);
			this.endConeVoltage.TabIndex = 8;
			this.endConeVoltage.Text = "100";
			this.endConeVoltage.ToolTip = "";
			this.endConeVoltage.ValidationElement = null;
			this.endConeVoltage.ValidationSchema = null;
			this.endConeVoltage.ValidationXPath = null;
			this.endConeVoltage.Value = 100F;
			this.endConeVoltage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ContentsChanged);
			// 
			// startConeVoltage
			// 
			this.startConeVoltage.BackColor = System.Drawing.Color.White;
			this.startConeVoltage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.startConeVoltage.ConsoleBackStyle = ElveZa.BackgroundStyleType.Solid;
			this.startConeVoltage.ConsoleFontStyle = ElveZa.FontStyleType.MacSmallPlain;
			this.startConeVoltage.DecimalPlaces = 0;
			this.startConeVoltage.Exclusive = false;
			this.startConeVoltage.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.startConeVoltage.ForeColor = System.Drawing.Color.Navy;
			this.startConeVoltage.HasError = false;
			this.startConeVoltage.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.EventBased;
			this.startConeVoltage.InvariantText = "2";
			this.startConeVoltage.Location = new System.Drawing.Point(135, 63);
			this.startConeVoltage.Maximum = 198F;
			this.startConeVoltage.Minimum = 1F;
			this.startConeVoltage.Name = "startConeVoltage";
			this.startConeVoltage.OffIsZero = false;
			this.startConeVoltage.Offline = false;
			this.startConeVoltage.Size = new System.Drawing.Size(52, 21);
			this.startConeVoltage.TabIndex = 5;
			this.startConeVoltage.Text = "2";
			this.startConeVoltage.ToolTip = "";
			this.startConeVoltage.ValidationElement = null;
			this.startConeVoltage.ValidationSchema = null;
			this.startConeVoltage.ValidationXPath = null;
			this.startConeVoltage.Value = 2F;
			this.startConeVoltage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ContentsChanged);
			// 
			// deleteButton
			// 
			this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.deleteButton.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.deleteButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
			this.deleteButton.ConsoleFontStyle = ElveZa.FontStyleType.MacPlain;
			this.deleteButton.Enabled = false;
			this.deleteButton.Exclusive = false;
			this.deleteButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.deleteButton.ForeColor = System.Drawing.Color.Black;
			this.deleteButton.HasError = false;
			this.deleteButton.Location = new System.Drawing.Point(451, 29);
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Offline = false;
			this.deleteButton.Size = new System.Drawing.Size(75, 23);
			this.deleteButton.TabIndex = 3;
			this.deleteButton.Text = "Delete";
			this.deleteButton.ToolTip = "";
			this.deleteButton.UseVisualStyleBackColor = false;
			this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// saveButton
			// 
			this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.saveButton.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
			this.saveButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
			this.saveButton.ConsoleFontStyle = ElveZa.FontStyleType.MacPlain;
			this.saveButton.Enabled = false;
			this.saveButton.Exclusive = false;
			this.saveButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.saveButton.ForeColor = System.Drawing.Color.Black;
			this.saveButton.HasError = false;
			this.saveButton.Location = new System.Drawing.Point(370, 29);
			this.saveButton.Name = "saveButton";
			this.saveButton.Offline = false;
			this.saveButton.Size = new System.Drawing.Size(75, 23);
			this.saveButton.TabIndex = 2;
			this.saveButton.Text = "Save";
			this.saveButton.ToolTip = "";
			this.saveButton.UseVisualStyleBackColor = false;
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// nameDropdown
			// 
			this.nameDropdown.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
						| AnchorStyles.Right)));
			this.nameDropdown.BackColor = System.Drawing.Color.White;
			this.nameDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.Solid;
			this.nameDropdown.ConsoleFontStyle = ElveZa.FontStyleType.MacSmallPlain;
			this.nameDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.nameDropdown.Exclusive = false;
			this.nameDropdown.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.nameDropdown.ForeColor = System.Drawing.Color.Navy;
			this.nameDropdown.FormattingEnabled = true;
			this.nameDropdown.HasError = false;
			this.nameDropdown.Location = new System.Drawing.Point(135, 30);
			this.nameDropdown.Name = "nameDropdown";
			this.nameDropdown.Offline = false;
			this.nameDropdown.Size = new System.Drawing.Size(229, 21);
			this.nameDropdown.TabIndex = 1;
			this.nameDropdown.ToolTip = "";
			this.nameDropdown.SelectedIndexChanged += new System.EventHandler(this.nameDropdown_SelectedIndexChanged);
			this.nameDropdown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ContentsChanged);
			// 
			// CustomConeVoltage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
			this.ClientSize = new System.Drawing.Size(572, 156);
			this.Controls.Add(this.coneVoltageRangeGroupbox);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(1000, 190);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 190);
			this.Name = "CustomConeVoltage";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Custom Cone Voltage";
			((System.ComponentModel.ISupportInitialize)(this.coneVoltageRangeGroupbox)).EndInit();
			this.coneVoltageRangeGroupbox.ResumeLayout(false);
			this.coneVoltageRangeGroupbox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.endMassUnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.startMassUnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.endConeVoltageLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.startConeVoltageLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nameLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.endConeVoltage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.startConeVoltage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deleteButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.saveButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nameDropdown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
