using System;
using System.Drawing;
using System.Windows.Forms;
namespace ElveZa
{
	partial class CustomCollisionEnergy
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.collisionEnergyRangeGroupbox = new ElveZa.ConsoleGroupBox();
            this.endMassUnitsLabel = new ElveZa.ConsoleLabel();
            this.startMassUnitsLabel = new ElveZa.ConsoleLabel();
            this.endCollisionEnergyLabel = new ElveZa.ConsoleLabel();
            this.startCollisionEnergyLabel = new ElveZa.ConsoleLabel();
            this.nameLabel = new ElveZa.ConsoleLabel();
            this.endCollisionEnergy = new ElveZa.ConsoleTextBox();
            this.startCollisionEnergy = new ElveZa.ConsoleTextBox();
            this.deleteButton = new ElveZa.ConsoleButton();
            this.saveButton = new ElveZa.ConsoleButton();
            this.nameDropdown = new ElveZa.ConsoleDropdown();
            ((System.ComponentModel.ISupportInitialize)(this.collisionEnergyRangeGroupbox)).BeginInit();
            this.collisionEnergyRangeGroupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.endMassUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startMassUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endCollisionEnergyLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startCollisionEnergyLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endCollisionEnergy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startCollisionEnergy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameDropdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // collisionEnergyRangeGroupbox
            // 
            this.collisionEnergyRangeGroupbox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.collisionEnergyRangeGroupbox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.collisionEnergyRangeGroupbox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.collisionEnergyRangeGroupbox.ConsoleFontStyle = ElveZa.FontStyleType.SystemBold;
            this.collisionEnergyRangeGroupbox.Controls.Add(this.endMassUnitsLabel);
            this.collisionEnergyRangeGroupbox.Controls.Add(this.startMassUnitsLabel);
            this.collisionEnergyRangeGroupbox.Controls.Add(this.endCollisionEnergyLabel);
            this.collisionEnergyRangeGroupbox.Controls.Add(this.startCollisionEnergyLabel);
            this.collisionEnergyRangeGroupbox.Controls.Add(this.nameLabel);
            this.collisionEnergyRangeGroupbox.Controls.Add(this.endCollisionEnergy);
            this.collisionEnergyRangeGroupbox.Controls.Add(this.startCollisionEnergy);
            this.collisionEnergyRangeGroupbox.Controls.Add(this.deleteButton);
            this.collisionEnergyRangeGroupbox.Controls.Add(this.saveButton);
            this.collisionEnergyRangeGroupbox.Controls.Add(this.nameDropdown);
            this.collisionEnergyRangeGroupbox.Exclusive = false;
            this.collisionEnergyRangeGroupbox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.collisionEnergyRangeGroupbox.ForeColor = System.Drawing.Color.SlateGray;
            this.collisionEnergyRangeGroupbox.Location = new System.Drawing.Point(12, 12);
            this.collisionEnergyRangeGroupbox.Name = "collisionEnergyRangeGroupbox";
            this.collisionEnergyRangeGroupbox.Offline = false;
            this.collisionEnergyRangeGroupbox.Size = new System.Drawing.Size(545, 132);
            this.collisionEnergyRangeGroupbox.TabIndex = 1;
            this.collisionEnergyRangeGroupbox.TabStop = false;
            this.collisionEnergyRangeGroupbox.Text = "Collision Energy Range";
            this.collisionEnergyRangeGroupbox.ToolTip = "";
            // 
            // endMassUnitsLabel
            // 
            this.endMassUnitsLabel.AutoSize = true;
            this.endMassUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.endMassUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.endMassUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.SystemBold;
            this.endMassUnitsLabel.DecimalPlaces = -1;
            this.endMassUnitsLabel.Exclusive = false;
            this.endMassUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.endMassUnitsLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.endMassUnitsLabel.Location = new System.Drawing.Point(193, 94);
            this.endMassUnitsLabel.Name = "endMassUnitsLabel";
            this.endMassUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Invariant;
            this.endMassUnitsLabel.Offline = false;
            this.endMassUnitsLabel.Size = new System.Drawing.Size(21, 13);
            this.endMassUnitsLabel.TabIndex = 9;
            this.endMassUnitsLabel.Text = "eV";
            this.endMassUnitsLabel.WordWrap = false;
            // 
            // startMassUnitsLabel
            // 
            this.startMassUnitsLabel.AutoSize = true;
            this.startMassUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.startMassUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.startMassUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.SystemBold;
            this.startMassUnitsLabel.DecimalPlaces = -1;
            this.startMassUnitsLabel.Exclusive = false;
            this.startMassUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.startMassUnitsLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.startMassUnitsLabel.Location = new System.Drawing.Point(193, 67);
            this.startMassUnitsLabel.Name = "startMassUnitsLabel";
            this.startMassUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Invariant;
            this.startMassUnitsLabel.Offline = false;
            this.startMassUnitsLabel.Size = new System.Drawing.Size(21, 13);
            this.startMassUnitsLabel.TabIndex = 6;
            this.startMassUnitsLabel.Text = "eV";
            this.startMassUnitsLabel.WordWrap = false;
            // 
            // endCollisionEnergyLabel
            // 
            this.endCollisionEnergyLabel.AutoSize = true;
            this.endCollisionEnergyLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.endCollisionEnergyLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.endCollisionEnergyLabel.ConsoleFontStyle = ElveZa.FontStyleType.SystemBold;
            this.endCollisionEnergyLabel.DecimalPlaces = -1;
            this.endCollisionEnergyLabel.Exclusive = false;
            this.endCollisionEnergyLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.endCollisionEnergyLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.endCollisionEnergyLabel.Location = new System.Drawing.Point(17, 94);
            this.endCollisionEnergyLabel.Name = "endCollisionEnergyLabel";
            this.endCollisionEnergyLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Invariant;
            this.endCollisionEnergyLabel.Offline = false;
            this.endCollisionEnergyLabel.Size = new System.Drawing.Size(72, 13);
            this.endCollisionEnergyLabel.TabIndex = 7;
            this.endCollisionEnergyLabel.Text = "End Energy:";
            this.endCollisionEnergyLabel.WordWrap = false;
            // 
            // startCollisionEnergyLabel
            // 
            this.startCollisionEnergyLabel.AutoSize = true;
            this.startCollisionEnergyLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.startCollisionEnergyLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.startCollisionEnergyLabel.ConsoleFontStyle = ElveZa.FontStyleType.SystemBold;
            this.startCollisionEnergyLabel.DecimalPlaces = -1;
            this.startCollisionEnergyLabel.Exclusive = false;
            this.startCollisionEnergyLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.startCollisionEnergyLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.startCollisionEnergyLabel.Location = new System.Drawing.Point(17, 67);
            this.startCollisionEnergyLabel.Name = "startCollisionEnergyLabel";
            this.startCollisionEnergyLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Invariant;
            this.startCollisionEnergyLabel.Offline = false;
            this.startCollisionEnergyLabel.Size = new System.Drawing.Size(81, 13);
            this.startCollisionEnergyLabel.TabIndex = 4;
            this.startCollisionEnergyLabel.Text = "Start Energy:";
            this.startCollisionEnergyLabel.WordWrap = false;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.nameLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.nameLabel.ConsoleFontStyle = ElveZa.FontStyleType.SystemBold;
            this.nameLabel.DecimalPlaces = -1;
            this.nameLabel.Exclusive = false;
            this.nameLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.nameLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.nameLabel.Location = new System.Drawing.Point(17, 34);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Invariant;
            this.nameLabel.Offline = false;
            this.nameLabel.Size = new System.Drawing.Size(42, 13);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "Name:";
            this.nameLabel.WordWrap = false;
            // 
            // endCollisionEnergy
            // 
            this.endCollisionEnergy.BackColor = System.Drawing.Color.White;
            this.endCollisionEnergy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.endCollisionEnergy.ConsoleBackStyle = ElveZa.BackgroundStyleType.InputError;
            this.endCollisionEnergy.ConsoleFontStyle = ElveZa.FontStyleType.SystemContentError;
            this.endCollisionEnergy.DecimalPlaces = 0;
            this.endCollisionEnergy.Exclusive = false;
            this.endCollisionEnergy.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.endCollisionEnergy.ForeColor = System.Drawing.Color.Navy;
            this.endCollisionEnergy.HasError = false;
            this.endCollisionEnergy.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Value;
            this.endCollisionEnergy.InvariantText = "2048";
            this.endCollisionEnergy.Location = new System.Drawing.Point(135, 90);
            this.endCollisionEnergy.Maximum = 120F;
            this.endCollisionEnergy.Minimum = 3F;
            this.endCollisionEnergy.Name = "endCollisionEnergy";
            this.endCollisionEnergy.OffIsZero = false;
            this.endCollisionEnergy.Offline = false;
            this.endCollisionEnergy.Size = new System.Drawing.Size(52, 21);
            this.endCollisionEnergy.TabIndex = 8;
            this.endCollisionEnergy.Text = "2048";
            this.endCollisionEnergy.ToolTip = "";
            this.endCollisionEnergy.ValidationElement = null;
            this.endCollisionEnergy.ValidationSchema = null;
            this.endCollisionEnergy.ValidationXPath = null;
            this.endCollisionEnergy.Value = 2048F;
            this.endCollisionEnergy.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ContentsChanged);
            // 
            // startCollisionEnergy
            // 
            this.startCollisionEnergy.BackColor = System.Drawing.Color.White;
            this.startCollisionEnergy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.startCollisionEnergy.ConsoleBackStyle = ElveZa.BackgroundStyleType.InputError;
            this.startCollisionEnergy.ConsoleFontStyle = ElveZa.FontStyleType.SystemContentError;
            this.startCollisionEnergy.DecimalPlaces = 0;
            this.startCollisionEnergy.Exclusive = false;
            this.startCollisionEnergy.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.startCollisionEnergy.ForeColor = System.Drawing.Color.Navy;
            this.startCollisionEnergy.HasError = false;
            this.startCollisionEnergy.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Value;
            this.startCollisionEnergy.InvariantText = "2";
            this.startCollisionEnergy.Location = new System.Drawing.Point(135, 63);
            this.startCollisionEnergy.Maximum = 118F;
            this.startCollisionEnergy.Minimum = 1F;
            this.startCollisionEnergy.Name = "startCollisionEnergy";
            this.startCollisionEnergy.OffIsZero = false;
            this.startCollisionEnergy.Offline = false;
            this.startCollisionEnergy.Size = new System.Drawing.Size(52, 21);
            this.startCollisionEnergy.TabIndex = 5;
            this.startCollisionEnergy.Text = "2";
            this.startCollisionEnergy.ToolTip = "";
            this.startCollisionEnergy.ValidationElement = null;
            this.startCollisionEnergy.ValidationSchema = null;
            this.startCollisionEnergy.ValidationXPath = null;
            this.startCollisionEnergy.Value = 2F;
            this.startCollisionEnergy.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ContentsChanged);
            // 
            // deleteButton
            // 
            this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.deleteButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.deleteButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonText;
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
            this.deleteButton.Click += new System.EventHandler(deleteButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.saveButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.saveButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonText;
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
            this.saveButton.Click += new System.EventHandler(saveButton_Click);
            // 
            // nameDropdown
            // 
            this.nameDropdown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameDropdown.BackColor = System.Drawing.Color.White;
            this.nameDropdown.ConsoleBackStyle = ElveZa.BackgroundStyleType.InputError;
            this.nameDropdown.ConsoleFontStyle = ElveZa.FontStyleType.SystemContentError;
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
            this.nameDropdown.SelectedIndexChanged += new System.EventHandler(nameDropdown_SelectedIndexChanged);
            this.nameDropdown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ContentsChanged);
            // 
            // CustomCollisionEnergy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ClientSize = new System.Drawing.Size(572, 156);
            this.Controls.Add(this.collisionEnergyRangeGroupbox);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1000, 190);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 190);
            this.Name = "CustomCollisionEnergy";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Custom Collision Energy";
            ((System.ComponentModel.ISupportInitialize)(this.collisionEnergyRangeGroupbox)).EndInit();
            this.collisionEnergyRangeGroupbox.ResumeLayout(false);
            this.collisionEnergyRangeGroupbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.endMassUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startMassUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endCollisionEnergyLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startCollisionEnergyLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endCollisionEnergy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startCollisionEnergy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameDropdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            
		}
		#endregion

        #region Generated Variables
		
        private ConsoleGroupBox collisionEnergyRangeGroupbox;
		private ConsoleLabel endMassUnitsLabel;
		private ConsoleLabel startMassUnitsLabel;
		private ConsoleLabel endCollisionEnergyLabel;
		private ConsoleLabel startCollisionEnergyLabel;
		private ConsoleLabel nameLabel;
		private ConsoleTextBox endCollisionEnergy;
		private ConsoleTextBox startCollisionEnergy;
		private ConsoleButton deleteButton;
		private ConsoleButton saveButton;
		private ConsoleDropdown nameDropdown;
		#endregion
	}
}
