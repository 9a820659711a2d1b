using System.Windows.Forms;
namespace ElveZa
{
    partial class ThreadList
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
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Server", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Console", System.Windows.Forms.HorizontalAlignment.Left);
            this.stayOnTop = new ElveZa.ConsoleCheckBox();
            this.autoRefresh = new ElveZa.ConsoleCheckBox();
            this.refreshButton = new ElveZa.ConsoleButton();
            this.closeButton = new ElveZa.ConsoleButton();
            this.list = new ElveZa.ConsoleListView();
            this.id = new System.Windows.Forms.ColumnHeader();
            this.name = new System.Windows.Forms.ColumnHeader();
            this.state = new System.Windows.Forms.ColumnHeader();
            this.active = new System.Windows.Forms.ColumnHeader();
            this.time = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.stayOnTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.refreshButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.list)).BeginInit();
            this.SuspendLayout();
            // 
            // stayOnTop
            // 
            this.stayOnTop.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.stayOnTop.AutoSize = true;            
            this.stayOnTop.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.stayOnTop.ConsoleBackStyle = BackgroundStyleType.ConsoleMedium;
            this.stayOnTop.ConsoleFontStyle = FontStyleType.Label;
            this.stayOnTop.Exclusive = false;
            this.stayOnTop.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.stayOnTop.ForeColor = System.Drawing.Color.Navy;
            this.stayOnTop.HasError = false;
            this.stayOnTop.Location = new System.Drawing.Point(116, 256);
            this.stayOnTop.Name = "stayOnTop";
            this.stayOnTop.Offline = false;
            this.stayOnTop.Size = new System.Drawing.Size(82, 17);
            this.stayOnTop.TabIndex = 3;
            this.stayOnTop.Text = "Stay on top";
            this.stayOnTop.ToolTip = "";
            this.stayOnTop.UseVisualStyleBackColor = false;
            this.stayOnTop.Click += new System.EventHandler(this.stayOnTop_Click);
            // 
            // autoRefresh
            // 
            this.autoRefresh.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.autoRefresh.AutoSize = true;            
            this.autoRefresh.BackColor =System.Drawing.Color.FromArgb(213, 223, 238);
            this.autoRefresh.ConsoleBackStyle = BackgroundStyleType.ConsoleMedium;
            this.autoRefresh.ConsoleFontStyle = FontStyleType.Label;
            this.autoRefresh.Exclusive = false;
            this.autoRefresh.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.autoRefresh.ForeColor = System.Drawing.Color.Navy;
            this.autoRefresh.HasError = false;
            this.autoRefresh.Location = new System.Drawing.Point(13, 255);
            this.autoRefresh.Name = "autoRefresh";
            this.autoRefresh.Offline = false;
            this.autoRefresh.Size = new System.Drawing.Size(87, 17);
            this.autoRefresh.TabIndex = 3;
            this.autoRefresh.Text = "Auto refresh";
            this.autoRefresh.ToolTip = "";
            this.autoRefresh.UseVisualStyleBackColor = false;
            this.autoRefresh.Click += new System.EventHandler(this.autoRefresh_Click);
            // 
            // refreshButton
            // 
            this.refreshButton.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.refreshButton.BackColor = System.Drawing.Color.White;
            this.refreshButton.ConsoleBackStyle = BackgroundStyleType.Default;
            this.refreshButton.ConsoleFontStyle = FontStyleType.AlwaysEnabled;
            this.refreshButton.Exclusive = false;
            this.refreshButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.refreshButton.ForeColor = System.Drawing.Color.Black;
            this.refreshButton.HasError = false;
            this.refreshButton.Location = new System.Drawing.Point(359, 250);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Offline = false;
            this.refreshButton.Size = new System.Drawing.Size(75, 23);
            this.refreshButton.TabIndex = 2;
            this.refreshButton.Text = "Refresh";
            this.refreshButton.ToolTip = "";
            this.refreshButton.UseVisualStyleBackColor = false;
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.closeButton.BackColor = System.Drawing.Color.White;
            this.closeButton.ConsoleBackStyle = BackgroundStyleType.Default;
            this.closeButton.ConsoleFontStyle = FontStyleType.AlwaysEnabled;
            this.closeButton.Exclusive = false;
            this.closeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.closeButton.ForeColor = System.Drawing.Color.Black;
            this.closeButton.HasError = false;
            this.closeButton.Location = new System.Drawing.Point(440, 250);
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
            this.list.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;            
            this.list.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.id,
            this.name,
            this.state,
            this.active,
            this.time});
            this.list.ConsoleBackStyle = BackgroundStyleType.ConsoleLight;
            this.list.ConsoleFontStyle = FontStyleType.Label;
            this.list.Exclusive = false;
            this.list.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.list.ForeColor = System.Drawing.Color.Navy;
            listViewGroup1.Header = "Server";
            listViewGroup1.Name = "server";
            listViewGroup2.Header = "Console";
            listViewGroup2.Name = "client";
            this.list.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
            this.list.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.list.Location = new System.Drawing.Point(0, 0);
            this.list.Name = "list";
            this.list.Offline = false;
            this.list.Size = new System.Drawing.Size(527, 244);
            this.list.TabIndex = 0;
            this.list.ToolTip = "";
            this.list.UseCompatibleStateImageBehavior = false;
            this.list.View = System.Windows.Forms.View.Details;
            // 
            // id
            // 
            this.id.Text = "ID";
            this.id.Width = 40;
            // 
            // name
            // 
            this.name.Text = "Name";
            this.name.Width = 140;
            // 
            // state
            // 
            this.state.Text = "State";
            this.state.Width = 80;
            // 
            // active
            // 
            this.active.Text = "Active";
            // 
            // time
            // 
            this.time.Text = "Seconds";
            // 
            // ThreadList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(527, 284);
            this.ControlBox = false;
            this.Controls.Add(this.stayOnTop);
            this.Controls.Add(this.autoRefresh);
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.list);
            this.Name = "ThreadList";
            this.Text = "Threads";
            ((System.ComponentModel.ISupportInitialize)(this.stayOnTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.refreshButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.list)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ConsoleListView list;
        private ConsoleButton closeButton;
        private System.Windows.Forms.ColumnHeader id;
        private ConsoleButton refreshButton;
        private System.Windows.Forms.ColumnHeader name;
        private System.Windows.Forms.ColumnHeader state;
        private ConsoleCheckBox autoRefresh;        
        private ConsoleCheckBox stayOnTop;
        private ColumnHeader active;
        private System.Windows.Forms.ColumnHeader time;
    }
}
