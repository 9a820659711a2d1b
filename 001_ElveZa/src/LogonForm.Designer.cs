using System.ComponentModel;
using System.Windows.Forms;

namespace ElveZa
{
    public class LogonForm : Form
    {
        private AcquityAAOConnection parent;

        private System.Windows.Forms.Label userNameLabel;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.Label domainNameLabel;
        private System.Windows.Forms.TextBox userNameText;
        private System.Windows.Forms.TextBox passwordText;
        private System.Windows.Forms.Button logonButton;
        private System.Windows.Forms.ComboBox domainNameCombo;

        private System.ComponentModel.IContainer components = null;

        public LogonForm()
        {
            InitializeComponent();
        }

        public void SetParent(AcquityAAOConnection inParent)
        {
            parent = inParent;
        }

        private void logonButton_Click(object sender, System.EventArgs e)
        {
            parent.UserName = userNameText.Text;
            parent.Password = passwordText.Text;
            parent.DomainName = domainNameCombo.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        public void setDomains(string[] domaineCache, string currentDomainName, string currentUserName)
        {
            domainNameCombo.Items.AddRange(domaineCache);
            domainNameCombo.Text = currentDomainName;
            userNameText.Text = currentUserName;
        }

        private void passwordText_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                logonButton_Click(null,null);
            }
        }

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
            this.userNameLabel = new System.Windows.Forms.Label();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.domainNameLabel = new System.Windows.Forms.Label();
            this.userNameText = new System.Windows.Forms.TextBox();
            this.passwordText = new System.Windows.Forms.TextBox();
            this.logonButton = new System.Windows.Forms.Button();
            this.domainNameCombo = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // userNameLabel
            // 
            this.userNameLabel.AutoSize = true;
            this.userNameLabel.Location = new System.Drawing.Point(32, 41);
            this.userNameLabel.Name = "userNameLabel";
            this.userNameLabel.Size = new System.Drawing.Size(60, 13);
            this.userNameLabel.TabIndex = 0;
            this.userNameLabel.Text = "User Name";
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(32, 83);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(53, 13);
            this.passwordLabel.TabIndex = 1;
            this.passwordLabel.Text = "Password";
            // 
            // domainNameLabel
            // 
            this.domainNameLabel.AutoSize = true;
            this.domainNameLabel.Location = new System.Drawing.Point(32, 125);
            this.domainNameLabel.Name = "domainNameLabel";
            this.domainNameLabel.Size = new System.Drawing.Size(74, 13);
            this.domainNameLabel.TabIndex = 3;
            this.domainNameLabel.Text = "Domain Name";
            // 
            // userNameText
            // 
            this.userNameText.Location = new System.Drawing.Point(159, 37);
            this.userNameText.Name = "userNameText";
            this.userNameText.Size = new System.Drawing.Size(125, 20);
            this.userNameText.TabIndex = 4;
            // 
            // passwordText
            // 
            this.passwordText.Location = new System.Drawing.Point(159, 79);
            this.passwordText.Name = "passwordText";
            this.passwordText.Size = new System.Drawing.Size(125, 20);
            this.passwordText.TabIndex = 5;
            this.passwordText.UseSystemPasswordChar = true;
            this.passwordText.KeyUp += new KeyEventHandler(passwordText_KeyUp);
            // 
            // logonButton
            // 
            this.logonButton.Location = new System.Drawing.Point(112, 184);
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
            this.domainNameCombo.Location = new System.Drawing.Point(159, 122);
            this.domainNameCombo.Name = "domainNameCombo";
            this.domainNameCombo.Size = new System.Drawing.Size(125, 21);
            this.domainNameCombo.TabIndex = 10;
            // 
            // LogonForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(316, 244);
            this.ControlBox = false;
            this.Controls.Add(this.domainNameCombo);
            this.Controls.Add(this.logonButton);
            this.Controls.Add(this.passwordText);
            this.Controls.Add(this.userNameText);
            this.Controls.Add(this.domainNameLabel);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.userNameLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximumSize = new System.Drawing.Size(322, 276);
            this.Name = "LogonForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Acquity UPLC Logon";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
