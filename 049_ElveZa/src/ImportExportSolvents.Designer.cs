namespace ElveZa
{
    partial class ImportExportSolvents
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportExportSolvents));
            this.cancelButton = new ConsoleButton();
            this.solventList = new ConsoleListView();
            this.name = new System.Windows.Forms.ColumnHeader();
            this.type = new System.Windows.Forms.ColumnHeader();
            this.info = new System.Windows.Forms.ColumnHeader();
            this.comment = new System.Windows.Forms.ColumnHeader();
            this.filePath = new ConsoleLabel();
            this.goButton = new ConsoleButton();
            this.exportLink = new ConsoleLabel();
            this.importLink = new ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.solventList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filePath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.goButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.importLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.BackColor = System.Drawing.Color.White;
            this.cancelButton.ConsoleBackStyle = BackgroundStyleType.White;
            this.cancelButton.ConsoleFontStyle = FontStyleType.ButtonText;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            // 
            // solventList
            // 
            resources.ApplyResources(this.solventList, "solventList");
            this.solventList.BackColor = System.Drawing.Color.White;
            this.solventList.CheckBoxes = true;
            this.solventList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.name,
            this.type,
            this.info,
            this.comment});
            this.solventList.ConsoleBackStyle = BackgroundStyleType.White;
            this.solventList.ConsoleFontStyle = FontStyleType.ListText;
            this.solventList.DefaultCustomDraw = false;
            this.solventList.Exclusive = false;
            this.solventList.ForeColor = System.Drawing.Color.Navy;
            this.solventList.FullyCustomHeader = false;
            this.solventList.HeaderHeight = 0;
            this.solventList.IncreaseHeaderHeight = 0;
            this.solventList.Name = "solventList";
            this.solventList.Offline = false;
            this.solventList.ShowScrollBars = true;
            this.solventList.UseCompatibleStateImageBehavior = false;
            this.solventList.View = System.Windows.Forms.View.Details;
            this.solventList.VScrollbar = null;
            this.solventList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.solventList_ItemCheck);
            // 
            // name
            // 
            resources.ApplyResources(this.name, "name");
            // 
            // type
            // 
            resources.ApplyResources(this.type, "type");
            // 
            // info
            // 
            resources.ApplyResources(this.info, "info");
            // 
            // comment
            // 
            resources.ApplyResources(this.comment, "comment");
            // 
            // filePath
            // 
            resources.ApplyResources(this.filePath, "filePath");
            this.filePath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.filePath.ConsoleBackStyle = BackgroundStyleType.GradientBlueTop;
            this.filePath.ConsoleFontStyle = FontStyleType.LabelText;
            this.filePath.DecimalPlaces = -1;
            this.filePath.Exclusive = false;
            this.filePath.ForeColor = System.Drawing.Color.Navy;
            this.filePath.Name = "filePath";
            this.filePath.NumericFormat = ConsoleLabel.NumericFormatEnum.Text;
            this.filePath.Offline = false;
            this.filePath.WordWrap = false;
            // 
            // goButton
            // 
            resources.ApplyResources(this.goButton, "goButton");
            this.goButton.BackColor = System.Drawing.Color.White;
            this.goButton.ConsoleBackStyle = BackgroundStyleType.White;
            this.goButton.ConsoleFontStyle = FontStyleType.ButtonText;
            this.goButton.Exclusive = false;
            this.goButton.ForeColor = System.Drawing.Color.Black;
            this.goButton.HasError = false;
            this.goButton.Name = "goButton";
            this.goButton.Offline = false;
            this.goButton.ToolTip = "";
            this.goButton.UseVisualStyleBackColor = false;
            this.goButton.Click += new System.EventHandler(this.goButton_Click);
            // 
            // exportLink
            // 
            this.exportLink.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.exportLink.ConsoleBackStyle = BackgroundStyleType.GradientBlueTop;
            this.exportLink.ConsoleFontStyle = FontStyleType.LinkText;
            this.exportLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.exportLink.DecimalPlaces = -1;
            this.exportLink.Exclusive = false;
            resources.ApplyResources(this.exportLink, "exportLink");
            this.exportLink.ForeColor = System.Drawing.Color.Blue;
            this.exportLink.Name = "exportLink";
            this.exportLink.NumericFormat = ConsoleLabel.NumericFormatEnum.Text;
            this.exportLink.Offline = false;
            this.exportLink.WordWrap = false;
            this.exportLink.Click += new System.EventHandler(this.exportLink_Click);
            // 
            // importLink
            // 
            this.importLink.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.importLink.ConsoleBackStyle = BackgroundStyleType.GradientBlueTop;
            this.importLink.ConsoleFontStyle = FontStyleType.LinkText;
            this.importLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.importLink.DecimalPlaces = -1;
            this.importLink.Exclusive = false;
            resources.ApplyResources(this.importLink, "importLink");
            this.importLink.ForeColor = System.Drawing.Color.Blue;
            this.importLink.Name = "importLink";
            this.importLink.NumericFormat = ConsoleLabel.NumericFormatEnum.Text;
            this.importLink.Offline = false;
            this.importLink.WordWrap = false;
            this.importLink.Click += new System.EventHandler(this.importLink_Click);
            // 
            // ImportExportSolvents
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.importLink);
            this.Controls.Add(this.exportLink);
            this.Controls.Add(this.filePath);
            this.Controls.Add(this.solventList);
            this.Controls.Add(this.goButton);
            this.Controls.Add(this.cancelButton);
            this.Name = "ImportExportSolvents";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.solventList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filePath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.goButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.importLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ConsoleButton cancelButton;
        private ConsoleListView solventList;
        private System.Windows.Forms.ColumnHeader name;
        private System.Windows.Forms.ColumnHeader type;
        private System.Windows.Forms.ColumnHeader info;
        private System.Windows.Forms.ColumnHeader comment;
        private ConsoleLabel filePath;
        private ConsoleButton goButton;
        private ConsoleLabel exportLink;
        private ConsoleLabel importLink;
    }
}
