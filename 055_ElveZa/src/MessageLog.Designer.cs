namespace ElveZa
{
    partial class MessageLog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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
            this.closeButton = new ElveZa.ConsoleButton();
            this.list = new System.Windows.Forms.ListBox();
            this.consoleButton1 = new ElveZa.ConsoleButton();
            this.helpButton = new ElveZa.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.BackColor = System.Drawing.Color.White;
            this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Base;
            this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.Small;
            this.closeButton.Exclusive = false;
            this.closeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.closeButton.ForeColor = System.Drawing.Color.Black;
            this.closeButton.HasError = false;
            this.closeButton.Location = new System.Drawing.Point(350, 260);
            this.closeButton.Name = "closeButton";
            this.closeButton.Offline = false;
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 1;
            this.closeButton.Text = "Close";
            this.closeButton.ToolTip = "";
            this.closeButton.UseVisualStyleBackColor = false;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // list
            // 
            this.list.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.list.FormattingEnabled = true;
            this.list.Location = new System.Drawing.Point(0, 0);
            this.list.Name = "list";
            this.list.Size = new System.Drawing.Size(437, 251);
            this.list.TabIndex = 2;
            // 
            // consoleButton1
            // 
            this.consoleButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.consoleButton1.BackColor = System.Drawing.Color.White;
            this.consoleButton1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Base;
            this.consoleButton1.ConsoleFontStyle = ElveZa.FontStyleType.Small;
            this.consoleButton1.Exclusive = false;
            this.consoleButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.consoleButton1.ForeColor = System.Drawing.Color.Black;
            this.consoleButton1.HasError = false;
            this.consoleButton1.Location = new System.Drawing.Point(269, 260);
            this.consoleButton1.Name = "consoleButton1";
            this.consoleButton1.Offline = false;
            this.consoleButton1.Size = new System.Drawing.Size(75, 23);
            this.consoleButton1.TabIndex = 3;
            this.consoleButton1.Text = "Clear";
            this.consoleButton1.ToolTip = "";
            this.consoleButton1.UseVisualStyleBackColor = false;
            this.consoleButton1.Click += new System.EventHandler(this.consoleButton1_Click);
            // 
            // helpButton
            // 
            this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.helpButton.BackColor = System.Drawing.Color.White;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Base;
            this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.Small;
            this.helpButton.Exclusive = false;
            this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.Location = new System.Drawing.Point(188, 260);
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.Size = new System.Drawing.Size(75, 23);
            this.helpButton.TabIndex = 4;
            this.helpButton.Text = "Help";
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            this.helpButton.Visible = false;
            // 
            // MessageLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(437, 295);
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.consoleButton1);
            this.Controls.Add(this.list);
            this.Controls.Add(this.closeButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageLog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Log";
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ConsoleButton closeButton;
        private System.Windows.Forms.ListBox list;
        private ConsoleButton consoleButton1;
        private ConsoleButton helpButton;
    }
}
