namespace MisaFen
{
    partial class I145_ConsoleTextBox2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.label = new ElveZa.ConsoleLabel();
            this.textBox = new ElveZa.ConsoleTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.label)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox)).BeginInit();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label.ConsoleBackStyle = ElveZa.BackgroundStyleType.ReadOnlyValue;
            this.label.ConsoleFontStyle = ElveZa.FontStyleType.ReadOnlyValue;
            this.label.DecimalPlaces = 1;
            this.label.Exclusive = false;
            this.label.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label.ForeColor = System.Drawing.Color.Gray;
            this.label.Location = new System.Drawing.Point(1, 1);
            this.label.Name = "label";
            this.label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
            this.label.Offline = false;
            this.label.Size = new System.Drawing.Size(73, 18);
            this.label.TabIndex = 1;
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label.WordWrap = false;
            // 
            // textBox
            // 
            this.textBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox.BackColor = System.Drawing.Color.White;
            this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.EditableValue;
            this.textBox.ConsoleFontStyle = ElveZa.FontStyleType.EditableValue;
            this.textBox.Exclusive = false;
            this.textBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.textBox.ForeColor = System.Drawing.Color.Black;
            this.textBox.HasError = false;
            this.textBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.None;
            this.textBox.InvariantText = "0.0";
            this.textBox.Location = new System.Drawing.Point(0, 0);
            this.textBox.Margin = new System.Windows.Forms.Padding(5);
            this.textBox.Name = "textBox";
            this.textBox.OffIsZero = false;
            this.textBox.Offline = false;
            this.textBox.Size = new System.Drawing.Size(75, 20);
            this.textBox.TabIndex = 0;
            this.textBox.Text = "0.0";
            this.textBox.ValidationElement = null;
            this.textBox.ValidationSchema = null;
            this.textBox.ValidationXPath = null;
            this.textBox.Value = 0F;
            this.textBox.Visible = false;
            this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // ConsoleTextBox2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.label);
            this.Controls.Add(this.textBox);
            this.Name = "ConsoleTextBox2";
            this.Size = new System.Drawing.Size(75, 20);
            this.EnabledChanged += new System.EventHandler(this.ConsoleTextBox2_EnabledChanged);
            ((System.ComponentModel.ISupportInitialize)(this.label)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ElveZa.ConsoleTextBox textBox;
        private ElveZa.ConsoleLabel label;
    }
}
