namespace ElveZa
{
    partial class LogonForm2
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
            this.userNameLabel = new System.Windows.Forms.Label();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.domainNameLabel = new System.Windows.Forms.Label();
            this.userNameText = new System.Windows.Forms.TextBox();
            this.passwordText = new System.Windows.Forms.TextBox();
            this.logonButton = new System.Windows.Forms.Button();
            this.domainNameCombo = new System.Windows.Forms.ComboBox();
            this.logoffButton = new System.Windows.Forms.Button();
            this.statusLabel = new System.Windows.Forms.Label();
            this.lbl_info = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.bt_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // userNameLabel
            // 
            this.userNameLabel.AutoSize = true;
            this.userNameLabel.Location = new System.Drawing.Point(32, 197);
            this.userNameLabel.Name = "userNameLabel";
            this.userNameLabel.Size = new System.Drawing.Size(60, 13);
            this.userNameLabel.TabIndex = 0;
            this.userNameLabel.Text = "User Name";
            this.userNameLabel.Visible = false;
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(12, 63);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(53, 13);
            this.passwordLabel.TabIndex = 1;
            this.passwordLabel.Text = "Password";
            // 
            // domainNameLabel
            // 
            this.domainNameLabel.AutoSize = true;
            this.domainNameLabel.Location = new System.Drawing.Point(32, 224);
            this.domainNameLabel.Name = "domainNameLabel";
            this.domainNameLabel.Size = new System.Drawing.Size(74, 13);
            this.domainNameLabel.TabIndex = 3;
            this.domainNameLabel.Text = "Domain Name";
            this.domainNameLabel.Visible = false;
            // 
            // userNameText
            // 
            this.userNameText.Location = new System.Drawing.Point(159, 193);
            this.userNameText.Name = "userNameText";
            this.userNameText.Size = new System.Drawing.Size(125, 20);
            this.userNameText.TabIndex = 4;
            this.userNameText.Visible = false;
            // 
            // passwordText
            // 
            this.passwordText.Location = new System.Drawing.Point(71, 60);
            this.passwordText.Name = "passwordText";
            this.passwordText.Size = new System.Drawing.Size(157, 20);
            this.passwordText.TabIndex = 5;
            this.passwordText.UseSystemPasswordChar = true;
            this.passwordText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.passwordText_KeyUp);
            // 
            // logonButton
            // 
            this.logonButton.Location = new System.Drawing.Point(12, 90);
            this.logonButton.Name = "logonButton";
            this.logonButton.Size = new System.Drawing.Size(100, 22);
            this.logonButton.TabIndex = 8;
            this.logonButton.Text = "Logon";
            this.logonButton.UseVisualStyleBackColor = true;
            this.logonButton.Click += new System.EventHandler(this.logonButton_Click);
            // 
            // domainNameCombo
            // 
            this.domainNameCombo.FormattingEnabled = true;
            this.domainNameCombo.Location = new System.Drawing.Point(159, 221);
            this.domainNameCombo.Name = "domainNameCombo";
            this.domainNameCombo.Size = new System.Drawing.Size(125, 21);
            this.domainNameCombo.TabIndex = 10;
            this.domainNameCombo.Visible = false;
            // 
            // logoffButton
            // 
            this.logoffButton.Location = new System.Drawing.Point(53, 213);
            this.logoffButton.Name = "logoffButton";
            this.logoffButton.Size = new System.Drawing.Size(100, 22);
            this.logoffButton.TabIndex = 11;
            this.logoffButton.Text = "Log off";
            this.logoffButton.UseVisualStyleBackColor = true;
            this.logoffButton.Visible = false;
            this.logoffButton.Click += new System.EventHandler(this.logoffButton_Click);
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(22, 170);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(104, 13);
            this.statusLabel.TabIndex = 12;
            this.statusLabel.Text = "Currently Logged On";
            // 
            // lbl_info
            // 
            this.lbl_info.AutoSize = true;
            this.lbl_info.Location = new System.Drawing.Point(12, 33);
            this.lbl_info.Name = "lbl_info";
            this.lbl_info.Size = new System.Drawing.Size(126, 13);
            this.lbl_info.TabIndex = 13;
            this.lbl_info.Text = "THISCOMPUTER\\Guest";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(147, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Please enter the password for";
            // 
            // bt_Cancel
            // 
            this.bt_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_Cancel.Location = new System.Drawing.Point(128, 90);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new System.Drawing.Size(100, 22);
            this.bt_Cancel.TabIndex = 15;
            this.bt_Cancel.Text = "Cancel";
            this.bt_Cancel.UseVisualStyleBackColor = true;
            // 
            // LogonForm2
            // 
            this.AcceptButton = this.logonButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bt_Cancel;
            this.ClientSize = new System.Drawing.Size(240, 124);
            this.Controls.Add(this.bt_Cancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbl_info);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.logoffButton);
            this.Controls.Add(this.domainNameCombo);
            this.Controls.Add(this.logonButton);
            this.Controls.Add(this.passwordText);
            this.Controls.Add(this.userNameText);
            this.Controls.Add(this.domainNameLabel);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.userNameLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(322, 276);
            this.MinimizeBox = false;
            this.Name = "LogonForm2";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Acquity UPLC Logon";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label userNameLabel;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.Label domainNameLabel;
        private System.Windows.Forms.TextBox userNameText;
        private System.Windows.Forms.TextBox passwordText;
        private System.Windows.Forms.Button logonButton;
        private System.Windows.Forms.ComboBox domainNameCombo;
        private System.Windows.Forms.Button logoffButton;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Label lbl_info;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bt_Cancel;
    }
}
