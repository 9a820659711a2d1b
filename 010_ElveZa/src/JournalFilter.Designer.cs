
namespace ElveZa
{
    partial class JournalFilter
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
            this.okButton = new ElveZa.ConsoleButton();
            this.methodSetupNode = new ElveZa.ConsoleCheckBox();
            this.errorNode = new ElveZa.ConsoleCheckBox();
            this.infoNode = new ElveZa.ConsoleCheckBox();
            this.inspectAndPassNode = new ElveZa.ConsoleCheckBox();
            this.journalNode = new ElveZa.ConsoleCheckBox();
            this.runNode = new ElveZa.ConsoleCheckBox();
            this.selectAllButton = new ElveZa.ConsoleButton();
            this.inspectAndActNode = new ElveZa.ConsoleCheckBox();
            this.alarmNode = new ElveZa.ConsoleCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.methodSetupNode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorNode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoNode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inspectAndPassNode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.journalNode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runNode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectAllButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inspectAndActNode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmNode)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.None)));
            this.okButton.BackColor = System.Drawing.Color.White;
            this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.InverseAPanel;
            this.okButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonInactiveText;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Exclusive = false;
            this.okButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.okButton.ForeColor = System.Drawing.Color.Navy;
            this.okButton.HasError = false;
            this.okButton.Location = new System.Drawing.Point(356, 272);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 9;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = false;
            this.okButton.Offline = false;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // methodSetupNode
            // 
            this.methodSetupNode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.methodSetupNode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.methodSetupNode.ConsoleBackStyle = ElveZa.BackgroundStyleType.APanel;
            this.methodSetupNode.ConsoleFontStyle = ElveZa.FontStyleType.ListItemLook;
            this.methodSetupNode.Exclusive = false;
            this.methodSetupNode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.methodSetupNode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.methodSetupNode.HasError = false;
            this.methodSetupNode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.methodSetupNode.Location = new System.Drawing.Point(12, 12);
            this.methodSetupNode.Name = "methodSetupNode";
            this.methodSetupNode.Size = new System.Drawing.Size(419, 24);
            this.methodSetupNode.TabIndex = 0;
            this.methodSetupNode.Text = "Method received by instrument module";
            this.methodSetupNode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.methodSetupNode.UseVisualStyleBackColor = false;
            this.methodSetupNode.Offline = false;
            // 
            // errorNode
            // 
            this.errorNode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.errorNode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.errorNode.ConsoleBackStyle = ElveZa.BackgroundStyleType.APanel;
            this.errorNode.ConsoleFontStyle = ElveZa.FontStyleType.ListItemLook;
            this.errorNode.Exclusive = false;
            this.errorNode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.errorNode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.errorNode.HasError = false;
            this.errorNode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.errorNode.Location = new System.Drawing.Point(12, 42);
            this.errorNode.Name = "errorNode";
            this.errorNode.Size = new System.Drawing.Size(419, 24);
            this.errorNode.TabIndex = 1;
            this.errorNode.Text = "Automation error occurred";
            this.errorNode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.errorNode.UseVisualStyleBackColor = false;
            this.errorNode.Offline = false;
            // 
            // infoNode
            // 
            this.infoNode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.infoNode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.infoNode.ConsoleBackStyle = ElveZa.BackgroundStyleType.APanel;
            this.infoNode.ConsoleFontStyle = ElveZa.FontStyleType.ListItemLook;
            this.infoNode.Exclusive = false;
            this.infoNode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.infoNode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.infoNode.HasError = false;
            this.infoNode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.infoNode.Location = new System.Drawing.Point(12, 102);
            this.infoNode.Name = "infoNode";
            this.infoNode.Size = new System.Drawing.Size(419, 24);
            this.infoNode.TabIndex = 3;
            this.infoNode.Text = "Information";
            this.infoNode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.infoNode.UseVisualStyleBackColor = false;
            this.infoNode.Offline = false;
            // 
            // inspectAndPassNode
            // 
            this.inspectAndPassNode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.inspectAndPassNode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.inspectAndPassNode.ConsoleBackStyle = ElveZa.BackgroundStyleType.APanel;
            this.inspectAndPassNode.ConsoleFontStyle = ElveZa.FontStyleType.ListItemLook;
            this.inspectAndPassNode.Exclusive = false;
            this.inspectAndPassNode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.inspectAndPassNode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.inspectAndPassNode.HasError = false;
            this.inspectAndPassNode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.inspectAndPassNode.Location = new System.Drawing.Point(12, 132);
            this.inspectAndPassNode.Name = "inspectAndPassNode";
            this.inspectAndPassNode.Size = new System.Drawing.Size(419, 24);
            this.inspectAndPassNode.TabIndex = 4;
            this.inspectAndPassNode.Text = "Inspected the method transition, and found no action necessary";
            this.inspectAndPassNode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.inspectAndPassNode.UseVisualStyleBackColor = false;
            this.inspectAndPassNode.Offline = false;
            // 
            // journalNode
            // 
            this.journalNode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.journalNode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.journalNode.ConsoleBackStyle = ElveZa.BackgroundStyleType.APanel;
            this.journalNode.ConsoleFontStyle = ElveZa.FontStyleType.ListItemLook;
            this.journalNode.Exclusive = false;
            this.journalNode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.journalNode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.journalNode.HasError = false;
            this.journalNode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.journalNode.Location = new System.Drawing.Point(12, 192);
            this.journalNode.Name = "journalNode";
            this.journalNode.Size = new System.Drawing.Size(419, 24);
            this.journalNode.TabIndex = 6;
            this.journalNode.Text = "Record of automation activity";
            this.journalNode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.journalNode.UseVisualStyleBackColor = false;
            this.journalNode.CheckedChanged += new System.EventHandler(this.consoleCheckBox5_CheckedChanged);
            this.journalNode.Offline = false;
            // 
            // runNode
            // 
            this.runNode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.runNode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.runNode.ConsoleBackStyle = ElveZa.BackgroundStyleType.APanel;
            this.runNode.ConsoleFontStyle = ElveZa.FontStyleType.ListItemLook;
            this.runNode.Exclusive = false;
            this.runNode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.runNode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.runNode.HasError = false;
            this.runNode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.runNode.Location = new System.Drawing.Point(12, 222);
            this.runNode.Name = "runNode";
            this.runNode.Size = new System.Drawing.Size(419, 24);
            this.runNode.TabIndex = 7;
            this.runNode.Text = "Ran an automation action";
            this.runNode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.runNode.UseVisualStyleBackColor = false;
            this.runNode.Offline = false;
            // 
            // selectAllButton
            // 
            this.selectAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.selectAllButton.BackColor = System.Drawing.Color.White;
            this.selectAllButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.InverseAPanel;
            this.selectAllButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonLookout;
            this.selectAllButton.Exclusive = false;
            this.selectAllButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.selectAllButton.ForeColor = System.Drawing.Color.Black;
            this.selectAllButton.HasError = false;
            this.selectAllButton.Location = new System.Drawing.Point(266, 272);
            this.selectAllButton.Name = "selectAllButton";
            this.selectAllButton.Size = new System.Drawing.Size(75, 23);
            this.selectAllButton.TabIndex = 8;
            this.selectAllButton.Text = "Select All";
            this.selectAllButton.UseVisualStyleBackColor = false;
            this.selectAllButton.Offline = false;
            this.selectAllButton.Click += new System.EventHandler(this.selectAllButton_Click);
            // 
            // inspectAndActNode
            // 
            this.inspectAndActNode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.inspectAndActNode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.inspectAndActNode.ConsoleBackStyle = ElveZa.BackgroundStyleType.APanel;
            this.inspectAndActNode.ConsoleFontStyle = ElveZa.FontStyleType.ListItemLook;
            this.inspectAndActNode.Exclusive = false;
            this.inspectAndActNode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.inspectAndActNode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.inspectAndActNode.HasError = false;
            this.inspectAndActNode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.inspectAndActNode.Location = new System.Drawing.Point(12, 162);
            this.inspectAndActNode.Name = "inspectAndActNode";
            this.inspectAndActNode.Size = new System.Drawing.Size(419, 24);
            this.inspectAndActNode.TabIndex = 5;
            this.inspectAndActNode.Text = "Inspected the method transition, and committed to act";
            this.inspectAndActNode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.inspectAndActNode.UseVisualStyleBackColor = false;
            this.inspectAndActNode.Offline = false;
            // 
            // alarmNode
            // 
            this.alarmNode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.alarmNode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.alarmNode.ConsoleBackStyle = ElveZa.BackgroundStyleType.APanel;
            this.alarmNode.ConsoleFontStyle = ElveZa.FontStyleType.ListItemLook;
            this.alarmNode.Exclusive = false;
            this.alarmNode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.alarmNode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.alarmNode.HasError = false;
            this.alarmNode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.alarmNode.Location = new System.Drawing.Point(12, 72);
            this.alarmNode.Name = "alarmNode";
            this.alarmNode.Size = new System.Drawing.Size(419, 24);
            this.alarmNode.TabIndex = 2;
            this.alarmNode.Text = "Instrument error occurred";
            this.alarmNode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.alarmNode.UseVisualStyleBackColor = false;
            this.alarmNode.Offline = false;
            // 
            // JournalFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 307);
            this.ControlBox = false;
            this.Controls.Add(this.runNode);
            this.Controls.Add(this.journalNode);
            this.Controls.Add(this.inspectAndActNode);
            this.Controls.Add(this.inspectAndPassNode);
            this.Controls.Add(this.infoNode);
            this.Controls.Add(this.alarmNode);
            this.Controls.Add(this.errorNode);
            this.Controls.Add(this.methodSetupNode);
            this.Controls.Add(this.selectAllButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "JournalFilter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Journal Filter";
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.methodSetupNode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorNode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoNode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inspectAndPassNode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.journalNode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runNode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectAllButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inspectAndActNode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmNode)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ConsoleButton okButton;
        private ConsoleCheckBox methodSetupNode;
        private ConsoleCheckBox errorNode;
        private ConsoleCheckBox infoNode;
        private ConsoleCheckBox inspectAndPassNode;
        private ConsoleCheckBox journalNode;
        private ConsoleCheckBox runNode;
        private ConsoleButton selectAllButton;
        private ConsoleCheckBox inspectAndActNode;
        private ConsoleCheckBox alarmNode;
    }
}
