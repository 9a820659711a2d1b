namespace ElveZa
{
    partial class AutomationSystem
    {
        private ConsoleButton consoleButton2;
        private ConsoleButton consoleButton1;
        private ConsoleListView list;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutomationSystem));
            this.consoleButton2 = new ConsoleButton();
            this.consoleButton1 = new ConsoleButton();
            this.list = new ConsoleListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.consoleButton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.list)).BeginInit();
            this.SuspendLayout();
            // 
            // consoleButton2
            // 
            resources.ApplyResources(this.consoleButton2, "consoleButton2");
            this.consoleButton2.BackColor = System.Drawing.Color.White;
            this.consoleButton2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.consoleButton2.ConsoleFontStyle = ElveZa.FontStyleType.UIButton;
            this.consoleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.consoleButton2.Exclusive = false;
            this.consoleButton2.ForeColor = System.Drawing.Color.Black;
            this.consoleButton2.HasError = false;
            this.consoleButton2.Name = "consoleButton2";
            this.consoleButton2.Offline = false;
            this.consoleButton2.ToolTip = "";
            this.consoleButton2.UseVisualStyleBackColor = false;
            this.consoleButton2.Click += new System.EventHandler(this.consoleButton2_Click);
            // 
            // consoleButton1
            // 
            resources.ApplyResources(this.consoleButton1, "consoleButton1");
            this.consoleButton1.BackColor = System.Drawing.Color.White;
            this.consoleButton1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Button;
            this.consoleButton1.ConsoleFontStyle = ElveZa.FontStyleType.UIButton;
            this.consoleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.consoleButton1.Exclusive = false;
            this.consoleButton1.ForeColor = System.Drawing.Color.Black;
            this.consoleButton1.HasError = false;
            this.consoleButton1.Name = "consoleButton1";
            this.consoleButton1.Offline = false;
            this.consoleButton1.ToolTip = "";
            this.consoleButton1.UseVisualStyleBackColor = false;
            this.consoleButton1.Click += new System.EventHandler(this.consoleButton1_Click);
            // 
            // list
            // 
            resources.ApplyResources(this.list, "list");
            this.list.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.list.ConsoleBackStyle = ElveZa.BackgroundStyleType.List;
            this.list.ConsoleFontStyle = ElveZa.FontStyleType.UIText;
            this.list.Exclusive = false;
            this.list.ForeColor = System.Drawing.Color.Navy;
            this.list.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.list.Name = "list";
            this.list.Offline = false;
            this.list.ToolTip = "";
            this.list.UseCompatibleStateImageBehavior = false;
            this.list.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.list);
            this.Controls.Add(this.consoleButton2);
            this.Controls.Add(this.consoleButton1);
            this.Name = "AutomationSystem";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.AutomationSystem_Load);
            ((System.ComponentModel.ISupportInitialize)(this.consoleButton2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.list)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
