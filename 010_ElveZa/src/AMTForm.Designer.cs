namespace ElveZa
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Northwoods.Go;
    using Northwoods.Go.Xml;

    public partial class AMTForm : ConsoleForm
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMTForm));
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Solvents", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Columns", System.Windows.Forms.HorizontalAlignment.Left);
            this.progressBar3 = new System.Windows.Forms.ProgressBar();
            this.progressBar4 = new System.Windows.Forms.ProgressBar();
            this.automationEnabled = new System.Windows.Forms.PictureBox();
            this.ledImages = new System.Windows.Forms.ImageList(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.alarmHelp = new System.Windows.Forms.PictureBox();
            this.consolePanel3 = new ElveZa.ConsolePanel();
            this.columnSelector = new ElveZa.ColumnListViewDropdown();
            this.consoleLabel13 = new ElveZa.ConsoleLabel();
            this.scrollUpBtn = new System.Windows.Forms.PictureBox();
            this.scrollDownBtn = new System.Windows.Forms.PictureBox();
            this.solventSelector = new ElveZa.ConsoleDropdown();
            this.inventory = new ElveZa.ConsoleListView();
            this.id = new System.Windows.Forms.ColumnHeader();
            this.setting = new System.Windows.Forms.ColumnHeader();
            this.consolePanel1 = new ElveZa.ConsolePanel();
            this.actionsLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.equilLED = new ElveZa.FunctionLED();
            this.equilLabel = new ElveZa.ConsoleLabel();
            this.washColumnLED = new ElveZa.FunctionLED();
            this.washLabel = new ElveZa.ConsoleLabel();
            this.storeColumnLED = new ElveZa.FunctionLED();
            this.storeLabel = new ElveZa.ConsoleLabel();
            this.ssvLED = new ElveZa.FunctionLED();
            this.ssvLabel = new ElveZa.ConsoleLabel();
            this.consoleLabel1 = new ElveZa.ConsoleLabel();
            this.schematic = new System.Windows.Forms.PictureBox();
            this.consolePanel2 = new ElveZa.ConsolePanel();
            this.offlineColumn = new ElveZa.ConsoleLabel();
            this.onlineColumn = new ElveZa.ConsoleLabel();
            this.consoleLabel15 = new ElveZa.ConsoleLabel();
            this.flowRate = new ElveZa.ConsoleLabel();
            this.consoleLabel11 = new ElveZa.ConsoleLabel();
            this.consoleLabel10 = new ElveZa.ConsoleLabel();
            this.consoleLabel9 = new ElveZa.ConsoleLabel();
            this.loopSize = new ElveZa.ConsoleLabel();
            this.consoleLabel8 = new ElveZa.ConsoleLabel();
            this.consoleLabel7 = new ElveZa.ConsoleLabel();
            this.consoleLabel5 = new ElveZa.ConsoleLabel();
            this.consoleLabel4 = new ElveZa.ConsoleLabel();
            this.columnSelection = new ElveZa.ConsoleLabel();
            this.consoleLabel3 = new ElveZa.ConsoleLabel();
            this.consoleLabel2 = new ElveZa.ConsoleLabel();
            this.functionName = new ElveZa.ConsoleLabel();
            this.solventSelection = new ElveZa.ConsoleLabel();
            this.automationEnabledLabel = new ElveZa.ConsoleLabel();
            this.alarmText = new ElveZa.ConsoleLabel();
            this.stateText = new ElveZa.ConsoleLabel();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.inventoryToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.consolePanel4 = new ElveZa.ConsolePanel();
            this.goView1 = new Northwoods.Go.GoView();
            ((System.ComponentModel.ISupportInitialize)(this.automationEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel3)).BeginInit();
            this.consolePanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.columnSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scrollUpBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scrollDownBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.solventSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inventory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).BeginInit();
            this.consolePanel1.SuspendLayout();
            this.actionsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.equilLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.equilLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.washColumnLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.washLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.storeColumnLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.storeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssvLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssvLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.schematic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel2)).BeginInit();
            this.consolePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.offlineColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.onlineColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loopSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.solventSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.automationEnabledLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel4)).BeginInit();
            this.consolePanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar3
            // 
            this.progressBar3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.progressBar3, "progressBar3");
            this.progressBar3.Name = "progressBar3";
            this.progressBar3.TabIndex = 0;
            // 
            // progressBar4
            // 
            this.progressBar4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.progressBar4, "progressBar4");
            this.progressBar4.Name = "progressBar4";
            this.progressBar4.TabIndex = 0;
            // 
            // automationEnabled
            // 
            this.automationEnabled.Cursor = System.Windows.Forms.Cursors.Hand;
            this.automationEnabled.Image = ((System.Drawing.Image)(resources.GetObject("automationEnabled.Image")));
            resources.ApplyResources(this.automationEnabled, "automationEnabled");
            this.automationEnabled.Name = "automationEnabled";
            this.automationEnabled.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.automationEnabled.TabIndex = 6;
            this.automationEnabled.TabStop = false;
            this.automationEnabled.Click += new System.EventHandler(this.automationEnable_Click);
            // 
            // ledImages
            // 
            this.ledImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ledImages.ImageStream")));
            this.ledImages.TransparentColor = System.Drawing.Color.Transparent;
            this.ledImages.Images.SetKeyName(0, "redsquare.gif");
            this.ledImages.Images.SetKeyName(1, "greensquare.gif");
            this.ledImages.Images.SetKeyName(2, "greentriangle.gif");
            this.ledImages.Images.SetKeyName(3, "redsquare-down.gif");
            this.ledImages.Images.SetKeyName(4, "greensquare-down.gif");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "QSM.gif");
            // 
            // alarmHelp
            // 
            this.alarmHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.alarmHelp.Image = ((System.Drawing.Image)(resources.GetObject("alarmHelp.Image")));
            this.alarmHelp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.alarmHelp, "alarmHelp");
            this.alarmHelp.Name = "alarmHelp";
            this.alarmHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.alarmHelp.TabIndex = 176;
            this.alarmHelp.TabStop = false;
            this.alarmHelp.Visible = false;
            // 
            // consolePanel3
            // 
            this.consolePanel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.consolePanel3.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.consolePanel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.consolePanel3.ConsoleFontStyle = ElveZa.FontStyleType.Shifted;
            this.consolePanel3.Controls.Add(this.columnSelector);
            this.consolePanel3.Controls.Add(this.consoleLabel13);
            this.consolePanel3.Controls.Add(this.scrollUpBtn);
            this.consolePanel3.Controls.Add(this.scrollDownBtn);
            this.consolePanel3.Controls.Add(this.solventSelector);
            this.consolePanel3.Controls.Add(this.inventory);
            this.consolePanel3.Exclusive = false;
            this.consolePanel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consolePanel3.ForeColor = System.Drawing.Color.SlateGray;
            resources.ApplyResources(this.consolePanel3, "consolePanel3");
            this.consolePanel3.Name = "consolePanel3";
            this.consolePanel3.Offline = false;
            this.consolePanel3.RoundedCorners = true;
            this.consolePanel3.TabIndex = 177;
            // 
            // columnSelector
            // 
            this.columnSelector.BackColor = System.Drawing.Color.White;
            this.columnSelector.ConsoleBackStyle = ElveZa.BackgroundStyleType.DataEntry;
            this.columnSelector.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.Border3D | ElveZa.FontStyleType.Static) 
            | ElveZa.FontStyleType.FixedWidthFont) 
            | ElveZa.FontStyleType.Shifted)));
            this.columnSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.columnSelector.DropDownWidth = 280;
            this.columnSelector.Exclusive = false;
            this.columnSelector.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.columnSelector.ForeColor = System.Drawing.Color.Navy;
            this.columnSelector.FormattingEnabled = true;
            this.columnSelector.HasError = false;
            this.columnSelector.Images = null;
            resources.ApplyResources(this.columnSelector, "columnSelector");
            this.columnSelector.Margin = new System.Windows.Forms.Padding(0);
            this.columnSelector.Name = "columnSelector";
            this.columnSelector.Offline = false;
            this.columnSelector.TabIndex = 3;
            this.columnSelector.ToolTip = "";
            this.columnSelector.Visible = false;
            this.columnSelector.DropDownClosed += new System.EventHandler(this.selector_DropDownClosed);
            // 
            // consoleLabel13
            // 
            this.consoleLabel13.AutoSize = true;
            this.consoleLabel13.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.consoleLabel13.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.consoleLabel13.ConsoleFontStyle = ElveZa.FontStyleType.Shifted;
            this.consoleLabel13.DecimalPlaces = -1;
            this.consoleLabel13.Exclusive = false;
            this.consoleLabel13.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            resources.ApplyResources(this.consoleLabel13, "consoleLabel13");
            this.consoleLabel13.Name = "consoleLabel13";
            this.consoleLabel13.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.consoleLabel13.Offline = false;
            this.consoleLabel13.TabIndex = 0;
            this.consoleLabel13.WordWrap = false;
            // 
            // scrollUpBtn
            // 
            this.scrollUpBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scrollUpBtn.BackColor = System.Drawing.Color.Red;
            this.scrollUpBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.scrollUpBtn.Image = ((System.Drawing.Image)(resources.GetObject("scrollUpBtn.Image")));
            resources.ApplyResources(this.scrollUpBtn, "scrollUpBtn");
            this.scrollUpBtn.Name = "scrollUpBtn";
            this.scrollUpBtn.TabIndex = 4;
            this.scrollUpBtn.TabStop = false;
            this.scrollUpBtn.Click += new System.EventHandler(this.scrollUpBtn_Click);
            // 
            // scrollDownBtn
            // 
            this.scrollDownBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scrollDownBtn.BackColor = System.Drawing.Color.Red;
            this.scrollDownBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.scrollDownBtn.Image = ((System.Drawing.Image)(resources.GetObject("scrollDownBtn.Image")));
            resources.ApplyResources(this.scrollDownBtn, "scrollDownBtn");
            this.scrollDownBtn.Name = "scrollDownBtn";
            this.scrollDownBtn.TabIndex = 3;
            this.scrollDownBtn.TabStop = false;
            this.scrollDownBtn.Click += new System.EventHandler(this.scrollDownBtn_Click);
            // 
            // solventSelector
            // 
            this.solventSelector.BackColor = System.Drawing.Color.White;
            this.solventSelector.ConsoleBackStyle = ElveZa.BackgroundStyleType.DataEntry;
            this.solventSelector.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.Border3D | ElveZa.FontStyleType.Static) 
            | ElveZa.FontStyleType.FixedWidthFont) 
            | ElveZa.FontStyleType.Shifted)));
            this.solventSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.solventSelector.DropDownWidth = 280;
            this.solventSelector.Exclusive = false;
            this.solventSelector.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.solventSelector.ForeColor = System.Drawing.Color.Navy;
            this.solventSelector.FormattingEnabled = true;
            this.solventSelector.HasError = false;
            this.solventSelector.Images = null;
            resources.ApplyResources(this.solventSelector, "solventSelector");
            this.solventSelector.Margin = new System.Windows.Forms.Padding(0);
            this.solventSelector.Name = "solventSelector";
            this.solventSelector.Offline = false;
            this.solventSelector.TabIndex = 2;
            this.solventSelector.ToolTip = "";
            this.solventSelector.Visible = false;
            this.solventSelector.DropDownClosed += new System.EventHandler(this.selector_DropDownClosed);
            // 
            // inventory
            // 
            this.inventory.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.inventory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.inventory.AutoArrange = false;
            this.inventory.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.inventory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.inventory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.id,
            this.setting});
            this.inventory.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.inventory.ConsoleFontStyle = ((ElveZa.FontStyleType)((((ElveZa.FontStyleType.Border3D | ElveZa.FontStyleType.Static) 
            | ElveZa.FontStyleType.FixedWidthFont) 
            | ElveZa.FontStyleType.Shifted)));
            this.inventory.DefaultCustomDraw = false;
            this.inventory.Exclusive = false;
            this.inventory.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.inventory.ForeColor = System.Drawing.Color.Navy;
            this.inventory.FullRowSelect = true;
            this.inventory.FullyCustomHeader = false;
            this.inventory.GridLines = true;
            listViewGroup1.Header = "Solvents";
            listViewGroup1.Name = "solvents";
            listViewGroup2.Header = "Columns";
            listViewGroup2.Name = "columns";
            this.inventory.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
            this.inventory.HeaderHeight = 0;
            this.inventory.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.inventory.HoverSelection = true;
            this.inventory.IncreaseHeaderHeight = 0;
            this.inventory.LabelWrap = false;
            resources.ApplyResources(this.inventory, "inventory");
            this.inventory.Margin = new System.Windows.Forms.Padding(0);
            this.inventory.MultiSelect = false;
            this.inventory.Name = "inventory";
            this.inventory.Offline = false;
            this.inventory.OwnerDraw = true;
            this.inventory.ShowScrollBars = true;
            this.inventory.TabIndex = 1;
            this.inventory.UseCompatibleStateImageBehavior = false;
            this.inventory.View = System.Windows.Forms.View.Details;
            this.inventory.VScrollbar = null;
            this.inventory.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.inventory_DrawSubItem);
            this.inventory.MouseMove += new System.Windows.Forms.MouseEventHandler(this.inventory_MouseMove);
            this.inventory.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.inventory_ColumnClick);
            this.inventory.MouseEnter += new System.EventHandler(this.inventory_MouseEnter);
            this.inventory.SizeChanged += new System.EventHandler(this.inventory_SizeChanged);
            this.inventory.Leave += new System.EventHandler(this.inventory_Leave);
            this.inventory.MouseClick += new System.Windows.Forms.MouseEventHandler(this.inventory_MouseClick);
            this.inventory.Click += new System.EventHandler(this.inventory_Click);
            this.inventory.FontChanged += new System.EventHandler(this.inventory_FontChanged);
            this.inventory.MouseUp += new System.Windows.Forms.MouseEventHandler(this.inventory_MouseUp);
            this.inventory.MouseLeave += new System.EventHandler(this.inventory_MouseLeave);
            this.inventory.MouseHover += new System.EventHandler(this.inventory_MouseHover);
            this.inventory.SelectedIndexChanged += new System.EventHandler(this.inventory_SelectedIndexChanged);
            this.inventory.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.inventory_DrawItem);
            this.inventory.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.inventory_ItemMouseHover);
            // 
            // id
            // 
            resources.ApplyResources(this.id, "id");
            this.id.Width = 45;
            // 
            // setting
            // 
            resources.ApplyResources(this.setting, "setting");
            this.setting.Width = 150;
            // 
            // consolePanel1
            // 
            this.consolePanel1.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.consolePanel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.consolePanel1.ConsoleFontStyle = ElveZa.FontStyleType.Shifted;
            this.consolePanel1.Controls.Add(this.actionsLayout);
            this.consolePanel1.Controls.Add(this.consoleLabel1);
            this.consolePanel1.Exclusive = false;
            this.consolePanel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.consolePanel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.consolePanel1, "consolePanel1");
            this.consolePanel1.Name = "consolePanel1";
            this.consolePanel1.Offline = false;
            this.consolePanel1.RoundedCorners = true;
            this.consolePanel1.TabIndex = 2;
            // 
            // actionsLayout
            // 
            this.actionsLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.actionsLayout.Controls.Add(this.equilLED);
            this.actionsLayout.Controls.Add(this.equilLabel);
            this.actionsLayout.Controls.Add(this.washColumnLED);
            this.actionsLayout.Controls.Add(this.washLabel);
            this.actionsLayout.Controls.Add(this.storeColumnLED);
            this.actionsLayout.Controls.Add(this.storeLabel);
            this.actionsLayout.Controls.Add(this.ssvLED);
            this.actionsLayout.Controls.Add(this.ssvLabel);
            resources.ApplyResources(this.actionsLayout, "actionsLayout");
            this.actionsLayout.Name = "actionsLayout";
            this.actionsLayout.TabIndex = 1;
            // 
            // equilLED
            // 
            this.equilLED.Appearance = System.Windows.Forms.Appearance.Button;
            this.equilLED.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.equilLED.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.equilLED.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.equilLED.Enabled = false;
            this.equilLED.Exclusive = false;
            this.equilLED.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(223)), ((byte)(239)));
            this.equilLED.FlatAppearance.BorderSize = 0;
            this.equilLED.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.equilLED.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.equilLED.Font = new System.Drawing.Font("Courier New", 12F);
            this.equilLED.ForeColor = System.Drawing.Color.Red;
            this.equilLED.HasError = false;
            this.equilLED.ImageIndex = 0;
            this.equilLED.ImageList = this.ledImages;
            resources.ApplyResources(this.equilLED, "equilLED");
            this.equilLED.Margin = new System.Windows.Forms.Padding(8, 9, 4, 4);
            this.equilLED.Name = "equilLED";
            this.equilLED.Offline = false;
            this.equilLED.TabIndex = 0;
            this.equilLED.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.equilLED.ToolTip = "";
            this.equilLED.UseVisualStyleBackColor = false;
            this.equilLED.Visible = false;
            this.equilLED.CheckedChanged += new System.EventHandler(this.equilLED_CheckedChanged);
            // 
            // equilLabel
            // 
            this.equilLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.equilLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.equilLabel.ConsoleFontStyle = ((ElveZa.FontStyleType)(((ElveZa.FontStyleType.FixedWidthFont | ElveZa.FontStyleType.Shifted) 
            | ElveZa.FontStyleType.WordWrap)));
            this.equilLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.equilLabel.DecimalPlaces = -1;
            this.equilLabel.Exclusive = false;
            this.equilLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.equilLabel.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.equilLabel, "equilLabel");
            this.equilLabel.Margin = new System.Windows.Forms.Padding(0, 11, 0, 5);
            this.equilLabel.Name = "equilLabel";
            this.equilLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.equilLabel.Offline = false;
            this.equilLabel.TabIndex = 1;
            this.equilLabel.Visible = false;
            this.equilLabel.WordWrap = false;
            this.equilLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.equilLabel_Click);
            // 
            // washColumnLED
            // 
            this.washColumnLED.Appearance = System.Windows.Forms.Appearance.Button;
            this.washColumnLED.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.washColumnLED.Checked = true;
            this.washColumnLED.CheckState = System.Windows.Forms.CheckState.Checked;
            this.washColumnLED.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.washColumnLED.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.washColumnLED.Enabled = false;
            this.washColumnLED.Exclusive = false;
            this.washColumnLED.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(223)), ((byte)(239)));
            this.washColumnLED.FlatAppearance.BorderSize = 0;
            this.washColumnLED.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.washColumnLED.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.washColumnLED.Font = new System.Drawing.Font("Courier New", 12F);
            this.washColumnLED.ForeColor = System.Drawing.Color.Red;
            this.washColumnLED.HasError = false;
            this.washColumnLED.ImageIndex = 0;
            this.washColumnLED.ImageList = this.ledImages;
            resources.ApplyResources(this.washColumnLED, "washColumnLED");
            this.washColumnLED.Margin = new System.Windows.Forms.Padding(8, 9, 4, 4);
            this.washColumnLED.Name = "washColumnLED";
            this.washColumnLED.Offline = false;
            this.washColumnLED.TabIndex = 2;
            this.washColumnLED.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.washColumnLED.ToolTip = "";
            this.washColumnLED.UseVisualStyleBackColor = false;
            this.washColumnLED.Visible = false;
            this.washColumnLED.CheckedChanged += new System.EventHandler(this.washColumnLED_CheckedChanged);
            // 
            // washLabel
            // 
            this.washLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.washLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.washLabel.ConsoleFontStyle = ((ElveZa.FontStyleType)(((ElveZa.FontStyleType.FixedWidthFont | ElveZa.FontStyleType.Shifted) 
            | ElveZa.FontStyleType.WordWrap)));
            this.washLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.washLabel.DecimalPlaces = -1;
            this.washLabel.Exclusive = false;
            this.washLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.washLabel.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.washLabel, "washLabel");
            this.washLabel.Margin = new System.Windows.Forms.Padding(0, 11, 0, 5);
            this.washLabel.Name = "washLabel";
            this.washLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.washLabel.Offline = false;
            this.washLabel.TabIndex = 3;
            this.washLabel.Visible = false;
            this.washLabel.WordWrap = false;
            // 
            // storeColumnLED
            // 
            this.storeColumnLED.Appearance = System.Windows.Forms.Appearance.Button;
            this.storeColumnLED.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.storeColumnLED.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.storeColumnLED.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.storeColumnLED.Enabled = false;
            this.storeColumnLED.Exclusive = false;
            this.storeColumnLED.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(223)), ((byte)(239)));
            this.storeColumnLED.FlatAppearance.BorderSize = 0;
            this.storeColumnLED.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.storeColumnLED.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.storeColumnLED.Font = new System.Drawing.Font("Courier New", 12F);
            this.storeColumnLED.ForeColor = System.Drawing.Color.Red;
            this.storeColumnLED.HasError = false;
            this.storeColumnLED.ImageIndex = 0;
            this.storeColumnLED.ImageList = this.ledImages;
            resources.ApplyResources(this.storeColumnLED, "storeColumnLED");
            this.storeColumnLED.Margin = new System.Windows.Forms.Padding(8, 9, 4, 4);
            this.storeColumnLED.Name = "storeColumnLED";
            this.storeColumnLED.Offline = false;
            this.storeColumnLED.TabIndex = 4;
            this.storeColumnLED.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.storeColumnLED.ToolTip = "";
            this.storeColumnLED.UseVisualStyleBackColor = false;
            this.storeColumnLED.Visible = false;
            this.storeColumnLED.CheckedChanged += new System.EventHandler(this.storeColumnLED_CheckedChanged);
            // 
            // storeLabel
            // 
            this.storeLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.storeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.storeLabel.ConsoleFontStyle = ((ElveZa.FontStyleType)(((ElveZa.FontStyleType.FixedWidthFont | ElveZa.FontStyleType.Shifted) 
            | ElveZa.FontStyleType.WordWrap)));
            this.storeLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.storeLabel.DecimalPlaces = -1;
            this.storeLabel.Exclusive = false;
            this.storeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.storeLabel.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.storeLabel, "storeLabel");
            this.storeLabel.Margin = new System.Windows.Forms.Padding(0, 11, 0, 5);
            this.storeLabel.Name = "storeLabel";
            this.storeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.storeLabel.Offline = false;
            this.storeLabel.TabIndex = 5;
            this.storeLabel.Visible = false;
            this.storeLabel.WordWrap = false;
            // 
            // ssvLED
            // 
            this.ssvLED.Appearance = System.Windows.Forms.Appearance.Button;
            this.ssvLED.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.ssvLED.Checked = true;
            this.ssvLED.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ssvLED.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.ssvLED.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.ssvLED.Enabled = false;
            this.ssvLED.Exclusive = false;
            this.ssvLED.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((byte)(214)), ((byte)(223)), ((byte)(239)));
            this.ssvLED.FlatAppearance.BorderSize = 0;
            this.ssvLED.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.ssvLED.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ssvLED.Font = new System.Drawing.Font("Courier New", 12F);
            this.ssvLED.ForeColor = System.Drawing.Color.Red;
            this.ssvLED.HasError = false;
            this.ssvLED.ImageIndex = 0;
            this.ssvLED.ImageList = this.ledImages;
            resources.ApplyResources(this.ssvLED, "ssvLED");
            this.ssvLED.Margin = new System.Windows.Forms.Padding(8, 9, 4, 4);
            this.ssvLED.Name = "ssvLED";
            this.ssvLED.Offline = false;
            this.ssvLED.TabIndex = 6;
            this.ssvLED.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ssvLED.ToolTip = "";
            this.ssvLED.UseVisualStyleBackColor = false;
            this.ssvLED.Visible = false;
            this.ssvLED.CheckedChanged += new System.EventHandler(this.ssvLED_CheckedChanged);
            // 
            // ssvLabel
            // 
            this.ssvLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.ssvLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.ssvLabel.ConsoleFontStyle = ((ElveZa.FontStyleType)(((ElveZa.FontStyleType.FixedWidthFont | ElveZa.FontStyleType.Shifted) 
            | ElveZa.FontStyleType.WordWrap)));
            this.ssvLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.ssvLabel.DecimalPlaces = -1;
            this.ssvLabel.Exclusive = false;
            this.ssvLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ssvLabel.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.ssvLabel, "ssvLabel");
            this.ssvLabel.Margin = new System.Windows.Forms.Padding(0, 11, 0, 5);
            this.ssvLabel.Name = "ssvLabel";
            this.ssvLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.ssvLabel.Offline = false;
            this.ssvLabel.TabIndex = 7;
            this.ssvLabel.Visible = false;
            this.ssvLabel.WordWrap = false;
            this.ssvLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ssvLabel_Click);
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.AutoSize = true;
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.Shifted;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            this.consoleLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.TabIndex = 0;
            this.consoleLabel1.WordWrap = false;
            // 
            // schematic
            // 
            this.schematic.Image = ((System.Drawing.Image)(resources.GetObject("schematic.Image")));
            resources.ApplyResources(this.schematic, "schematic");
            this.schematic.Name = "schematic";
            this.schematic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.schematic.TabIndex = 0;
            this.schematic.TabStop = false;
            // 
            // consolePanel2
            // 
            this.consolePanel2.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.consolePanel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.consolePanel2.ConsoleFontStyle = ElveZa.FontStyleType.Shifted;
            this.consolePanel2.Controls.Add(this.offlineColumn);
            this.consolePanel2.Controls.Add(this.onlineColumn);
            this.consolePanel2.Controls.Add(this.consoleLabel15);
            this.consolePanel2.Controls.Add(this.schematic);
            this.consolePanel2.Controls.Add(this.flowRate);
            this.consolePanel2.Controls.Add(this.consoleLabel11);
            this.consolePanel2.Controls.Add(this.consoleLabel10);
            this.consolePanel2.Controls.Add(this.consoleLabel9);
            this.consolePanel2.Controls.Add(this.loopSize);
            this.consolePanel2.Controls.Add(this.consoleLabel8);
            this.consolePanel2.Controls.Add(this.consoleLabel7);
            this.consolePanel2.Controls.Add(this.consoleLabel5);
            this.consolePanel2.Controls.Add(this.consoleLabel4);
            this.consolePanel2.Controls.Add(this.columnSelection);
            this.consolePanel2.Controls.Add(this.consoleLabel3);
            this.consolePanel2.Controls.Add(this.consoleLabel2);
            this.consolePanel2.Controls.Add(this.functionName);
            this.consolePanel2.Controls.Add(this.solventSelection);
            this.consolePanel2.Exclusive = false;
            this.consolePanel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.consolePanel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.consolePanel2, "consolePanel2");
            this.consolePanel2.Name = "consolePanel2";
            this.consolePanel2.Offline = false;
            this.consolePanel2.Paint += new System.Windows.Forms.PaintEventHandler(this.consolePanel2_Paint);
            this.consolePanel2.RoundedCorners = true;
            this.consolePanel2.TabIndex = 3;
            this.consolePanel2.Visible = false;
            // 
            // offlineColumn
            // 
            this.offlineColumn.BackColor = System.Drawing.Color.FromArgb(((byte)(240)), ((byte)(255)), ((byte)(240)));
            this.offlineColumn.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.offlineColumn.ConsoleFontStyle = ((ElveZa.FontStyleType)(((ElveZa.FontStyleType.FixedWidthFont | ElveZa.FontStyleType.Shifted) 
            | ElveZa.FontStyleType.WordWrap)));
            this.offlineColumn.DecimalPlaces = 0;
            this.offlineColumn.Exclusive = false;
            this.offlineColumn.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.offlineColumn.ForeColor = System.Drawing.Color.Navy;
            this.offlineColumn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.offlineColumn, "offlineColumn");
            this.offlineColumn.Name = "offlineColumn";
            this.offlineColumn.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.offlineColumn.Offline = false;
            this.offlineColumn.TabIndex = 440;
            this.offlineColumn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.offlineColumn.WordWrap = false;
            // 
            // onlineColumn
            // 
            this.onlineColumn.BackColor = System.Drawing.Color.FromArgb(((byte)(240)), ((byte)(255)), ((byte)(240)));
            this.onlineColumn.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.onlineColumn.ConsoleFontStyle = ((ElveZa.FontStyleType)(((ElveZa.FontStyleType.FixedWidthFont | ElveZa.FontStyleType.Shifted) 
            | ElveZa.FontStyleType.WordWrap)));
            this.onlineColumn.DecimalPlaces = 0;
            this.onlineColumn.Exclusive = false;
            this.onlineColumn.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.onlineColumn.ForeColor = System.Drawing.Color.Navy;
            this.onlineColumn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.onlineColumn, "onlineColumn");
            this.onlineColumn.Name = "onlineColumn";
            this.onlineColumn.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.onlineColumn.Offline = false;
            this.onlineColumn.TabIndex = 440;
            this.onlineColumn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.onlineColumn.WordWrap = false;
            // 
            // consoleLabel15
            // 
            this.consoleLabel15.BackColor = System.Drawing.Color.FromArgb(((byte)(240)), ((byte)(255)), ((byte)(240)));
            this.consoleLabel15.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.consoleLabel15.ConsoleFontStyle = ((ElveZa.FontStyleType)(((ElveZa.FontStyleType.FixedWidthFont | ElveZa.FontStyleType.Shifted) 
            | ElveZa.FontStyleType.WordWrap)));
            this.consoleLabel15.DecimalPlaces = -1;
            this.consoleLabel15.Exclusive = false;
            this.consoleLabel15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel15.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel15, "consoleLabel15");
            this.consoleLabel15.Name = "consoleLabel15";
            this.consoleLabel15.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.consoleLabel15.Offline = false;
            this.consoleLabel15.TabIndex = 440;
            this.consoleLabel15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.consoleLabel15.WordWrap = false;
            // 
            // flowRate
            // 
            this.flowRate.BackColor = System.Drawing.Color.FromArgb(((byte)(240)), ((byte)(255)), ((byte)(240)));
            this.flowRate.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.flowRate.ConsoleFontStyle = ((ElveZa.FontStyleType)(((ElveZa.FontStyleType.FixedWidthFont | ElveZa.FontStyleType.Shifted) 
            | ElveZa.FontStyleType.WordWrap)));
            this.flowRate.DecimalPlaces = -1;
            this.flowRate.Exclusive = false;
            this.flowRate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.flowRate.ForeColor = System.Drawing.Color.Navy;
            this.flowRate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.flowRate, "flowRate");
            this.flowRate.Name = "flowRate";
            this.flowRate.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.flowRate.Offline = false;
            this.flowRate.TabIndex = 440;
            this.flowRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.flowRate.WordWrap = false;
            // 
            // consoleLabel11
            // 
            this.consoleLabel11.BackColor = System.Drawing.Color.FromArgb(((byte)(240)), ((byte)(255)), ((byte)(240)));
            this.consoleLabel11.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.consoleLabel11.ConsoleFontStyle = ((ElveZa.FontStyleType)(((ElveZa.FontStyleType.FixedWidthFont | ElveZa.FontStyleType.Shifted) 
            | ElveZa.FontStyleType.WordWrap)));
            this.consoleLabel11.DecimalPlaces = -1;
            this.consoleLabel11.Exclusive = false;
            this.consoleLabel11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel11.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel11, "consoleLabel11");
            this.consoleLabel11.Name = "consoleLabel11";
            this.consoleLabel11.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.consoleLabel11.Offline = false;
            this.consoleLabel11.TabIndex = 440;
            this.consoleLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.consoleLabel11.WordWrap = false;
            // 
            // consoleLabel10
            // 
            this.consoleLabel10.BackColor = System.Drawing.Color.FromArgb(((byte)(240)), ((byte)(255)), ((byte)(240)));
            this.consoleLabel10.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.consoleLabel10.ConsoleFontStyle = ((ElveZa.FontStyleType)(((ElveZa.FontStyleType.FixedWidthFont | ElveZa.FontStyleType.Shifted) 
            | ElveZa.FontStyleType.WordWrap)));
            this.consoleLabel10.DecimalPlaces = -1;
            this.consoleLabel10.Exclusive = false;
            this.consoleLabel10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel10.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel10, "consoleLabel10");
            this.consoleLabel10.Name = "consoleLabel10";
            this.consoleLabel10.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.consoleLabel10.Offline = false;
            this.consoleLabel10.TabIndex = 440;
            this.consoleLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.consoleLabel10.WordWrap = false;
            // 
            // consoleLabel9
            // 
            this.consoleLabel9.BackColor = System.Drawing.Color.FromArgb(((byte)(240)), ((byte)(255)), ((byte)(240)));
            this.consoleLabel9.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.consoleLabel9.ConsoleFontStyle = ((ElveZa.FontStyleType)(((ElveZa.FontStyleType.FixedWidthFont | ElveZa.FontStyleType.Shifted) 
            | ElveZa.FontStyleType.WordWrap)));
            this.consoleLabel9.DecimalPlaces = -1;
            this.consoleLabel9.Exclusive = false;
            this.consoleLabel9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel9.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel9, "consoleLabel9");
            this.consoleLabel9.Name = "consoleLabel9";
            this.consoleLabel9.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.consoleLabel9.Offline = false;
            this.consoleLabel9.TabIndex = 440;
            this.consoleLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.consoleLabel9.WordWrap = false;
            // 
            // loopSize
            // 
            this.loopSize.BackColor = System.Drawing.Color.FromArgb(((byte)(240)), ((byte)(255)), ((byte)(240)));
            this.loopSize.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.loopSize.ConsoleFontStyle = ((ElveZa.FontStyleType)(((ElveZa.FontStyleType.FixedWidthFont | ElveZa.FontStyleType.Shifted) 
            | ElveZa.FontStyleType.WordWrap)));
            this.loopSize.DecimalPlaces = -1;
            this.loopSize.Exclusive = false;
            this.loopSize.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.loopSize.ForeColor = System.Drawing.Color.Navy;
            this.loopSize.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.loopSize, "loopSize");
            this.loopSize.Name = "loopSize";
            this.loopSize.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.loopSize.Offline = false;
            this.loopSize.TabIndex = 440;
            this.loopSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.loopSize.WordWrap = false;
            // 
            // consoleLabel8
            // 
            this.consoleLabel8.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.consoleLabel8.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.consoleLabel8.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.FixedWidthFont | ElveZa.FontStyleType.WordWrap)));
            this.consoleLabel8.DecimalPlaces = -1;
            this.consoleLabel8.Exclusive = false;
            this.consoleLabel8.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.consoleLabel8.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.consoleLabel8, "consoleLabel8");
            this.consoleLabel8.Name = "consoleLabel8";
            this.consoleLabel8.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.consoleLabel8.Offline = false;
            this.consoleLabel8.TabIndex = 5;
            this.consoleLabel8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.consoleLabel8.WordWrap = false;
            // 
            // consoleLabel7
            // 
            this.consoleLabel7.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.consoleLabel7.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.consoleLabel7.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.FixedWidthFont | ElveZa.FontStyleType.WordWrap)));
            this.consoleLabel7.DecimalPlaces = -1;
            this.consoleLabel7.Exclusive = false;
            this.consoleLabel7.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.consoleLabel7.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.consoleLabel7, "consoleLabel7");
            this.consoleLabel7.Name = "consoleLabel7";
            this.consoleLabel7.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.consoleLabel7.Offline = false;
            this.consoleLabel7.TabIndex = 4;
            this.consoleLabel7.WordWrap = false;
            // 
            // consoleLabel5
            // 
            this.consoleLabel5.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.consoleLabel5.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.consoleLabel5.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.FixedWidthFont | ElveZa.FontStyleType.WordWrap)));
            this.consoleLabel5.DecimalPlaces = -1;
            this.consoleLabel5.Exclusive = false;
            this.consoleLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.consoleLabel5.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.consoleLabel5, "consoleLabel5");
            this.consoleLabel5.Name = "consoleLabel5";
            this.consoleLabel5.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.consoleLabel5.Offline = false;
            this.consoleLabel5.TabIndex = 2;
            this.consoleLabel5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.consoleLabel5.WordWrap = false;
            // 
            // consoleLabel4
            // 
            this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.consoleLabel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.consoleLabel4.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.FixedWidthFont | ElveZa.FontStyleType.WordWrap)));
            this.consoleLabel4.DecimalPlaces = -1;
            this.consoleLabel4.Exclusive = false;
            this.consoleLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.consoleLabel4.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
            this.consoleLabel4.Name = "consoleLabel4";
            this.consoleLabel4.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.consoleLabel4.Offline = false;
            this.consoleLabel4.TabIndex = 1;
            this.consoleLabel4.WordWrap = false;
            // 
            // columnSelection
            // 
            this.columnSelection.BackColor = System.Drawing.Color.FromArgb(((byte)(240)), ((byte)(255)), ((byte)(240)));
            this.columnSelection.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.columnSelection.ConsoleFontStyle = ((ElveZa.FontStyleType)(((ElveZa.FontStyleType.FixedWidthFont | ElveZa.FontStyleType.Shifted) 
            | ElveZa.FontStyleType.WordWrap)));
            this.columnSelection.DecimalPlaces = -1;
            this.columnSelection.Exclusive = false;
            this.columnSelection.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.columnSelection.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.columnSelection, "columnSelection");
            this.columnSelection.Name = "columnSelection";
            this.columnSelection.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.columnSelection.Offline = false;
            this.columnSelection.TabIndex = 1;
            this.columnSelection.WordWrap = false;
            // 
            // consoleLabel3
            // 
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.consoleLabel3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.consoleLabel3.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.FixedWidthFont | ElveZa.FontStyleType.WordWrap)));
            this.consoleLabel3.DecimalPlaces = -1;
            this.consoleLabel3.Exclusive = false;
            this.consoleLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.consoleLabel3.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
            this.consoleLabel3.Name = "consoleLabel3";
            this.consoleLabel3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.consoleLabel3.Offline = false;
            this.consoleLabel3.TabIndex = 1;
            this.consoleLabel3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.consoleLabel3.WordWrap = false;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.consoleLabel2.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.FixedWidthFont | ElveZa.FontStyleType.WordWrap)));
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            this.consoleLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.consoleLabel2.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.TabIndex = 1;
            this.consoleLabel2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.consoleLabel2.WordWrap = false;
            // 
            // functionName
            // 
            this.functionName.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.functionName.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.functionName.ConsoleFontStyle = ElveZa.FontStyleType.Shifted;
            this.functionName.DecimalPlaces = -1;
            this.functionName.Exclusive = false;
            this.functionName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.functionName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            resources.ApplyResources(this.functionName, "functionName");
            this.functionName.Name = "functionName";
            this.functionName.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.functionName.Offline = false;
            this.functionName.TabIndex = 0;
            this.functionName.WordWrap = false;
            // 
            // solventSelection
            // 
            this.solventSelection.BackColor = System.Drawing.Color.FromArgb(((byte)(240)), ((byte)(255)), ((byte)(240)));
            this.solventSelection.ConsoleBackStyle = ElveZa.BackgroundStyleType.Sunken;
            this.solventSelection.ConsoleFontStyle = ((ElveZa.FontStyleType)(((ElveZa.FontStyleType.FixedWidthFont | ElveZa.FontStyleType.Shifted) 
            | ElveZa.FontStyleType.WordWrap)));
            this.solventSelection.DecimalPlaces = -1;
            this.solventSelection.Exclusive = false;
            this.solventSelection.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.solventSelection.ForeColor = System.Drawing.Color.Navy;
            this.solventSelection.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.solventSelection, "solventSelection");
            this.solventSelection.Name = "solventSelection";
            this.solventSelection.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.solventSelection.Offline = false;
            this.solventSelection.TabIndex = 440;
            this.solventSelection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.solventSelection.WordWrap = false;
            // 
            // automationEnabledLabel
            // 
            this.automationEnabledLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
            this.automationEnabledLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Solid;
            this.automationEnabledLabel.ConsoleFontStyle = ((ElveZa.FontStyleType)(((ElveZa.FontStyleType.FixedWidthFont | ElveZa.FontStyleType.Shifted) 
            | ElveZa.FontStyleType.WordWrap)));
            this.automationEnabledLabel.DecimalPlaces = -1;
            this.automationEnabledLabel.Exclusive = false;
            this.automationEnabledLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.automationEnabledLabel.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.automationEnabledLabel, "automationEnabledLabel");
            this.automationEnabledLabel.Name = "automationEnabledLabel";
            this.automationEnabledLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.automationEnabledLabel.Offline = false;
            this.automationEnabledLabel.TabIndex = 0;
            this.automationEnabledLabel.WordWrap = false;
            // 
            // alarmText
            // 
            this.alarmText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.alarmText.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
            this.alarmText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Solid;
            this.alarmText.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.Dynamic | ElveZa.FontStyleType.WordWrap)));
            this.alarmText.DecimalPlaces = -1;
            this.alarmText.Exclusive = false;
            this.alarmText.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.alarmText.ForeColor = System.Drawing.Color.Red;
            this.alarmText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.alarmText, "alarmText");
            this.alarmText.Name = "alarmText";
            this.alarmText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.alarmText.Offline = false;
            this.alarmText.TabIndex = 1;
            this.alarmText.WordWrap = false;
            // 
            // stateText
            // 
            this.stateText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stateText.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
            this.stateText.ConsoleBackStyle = ElveZa.BackgroundStyleType.Solid;
            this.stateText.ConsoleFontStyle = ((ElveZa.FontStyleType)((ElveZa.FontStyleType.Dynamic | ElveZa.FontStyleType.Shifted)));
            this.stateText.DecimalPlaces = -1;
            this.stateText.Exclusive = false;
            this.stateText.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.stateText.ForeColor = System.Drawing.Color.Navy;
            this.stateText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.stateText, "stateText");
            this.stateText.Name = "stateText";
            this.stateText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Text;
            this.stateText.Offline = false;
            this.stateText.TabIndex = 0;
            this.stateText.WordWrap = false;
            this.stateText.Click += new System.EventHandler(this.stateText_Click);
            // 
            // inventoryToolTip
            // 
            this.inventoryToolTip.AutoPopDelay = 5000;
            this.inventoryToolTip.InitialDelay = 1500;
            this.inventoryToolTip.IsBalloon = true;
            this.inventoryToolTip.ReshowDelay = 500;
            this.inventoryToolTip.ShowAlways = true;
            this.inventoryToolTip.UseAnimation = false;
            this.inventoryToolTip.UseFading = false;
            // 
            // consolePanel4
            // 
            this.consolePanel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.consolePanel4.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.consolePanel4.ConsoleBackStyle = ElveZa.BackgroundStyleType.Gradient;
            this.consolePanel4.ConsoleFontStyle = ElveZa.FontStyleType.Shifted;
            this.consolePanel4.Controls.Add(this.goView1);
            this.consolePanel4.Exclusive = false;
            this.consolePanel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consolePanel4.ForeColor = System.Drawing.Color.FromArgb(((byte)(80)), ((byte)(95)), ((byte)(110)));
            resources.ApplyResources(this.consolePanel4, "consolePanel4");
            this.consolePanel4.Name = "consolePanel4";
            this.consolePanel4.Offline = false;
            this.consolePanel4.RoundedCorners = true;
            this.consolePanel4.TabIndex = 178;
            // 
            // goView1
            // 
            this.goView1.ArrowMoveLarge = 0F;
            this.goView1.ArrowMoveSmall = 0F;
            this.goView1.AutoPanRegion = new System.Drawing.Size(0, 0);
            this.goView1.AutoScrollRegion = new System.Drawing.Size(0, 0);
            this.goView1.BackColor = System.Drawing.Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
            this.goView1.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.goView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.goView1.DisableKeys = Northwoods.Go.GoViewDisableKeys.All;
            this.goView1.Dock = System.Windows.Forms.DockStyle.Fill;
            resources.ApplyResources(this.goView1, "goView1");
            this.goView1.Name = "goView1";
            this.goView1.ShowHorizontalScrollBar = Northwoods.Go.GoViewScrollBarVisibility.IfNeeded;
            this.goView1.ShowsNegativeCoordinates = false;
            this.goView1.ShowVerticalScrollBar = Northwoods.Go.GoViewScrollBarVisibility.IfNeeded;
            this.goView1.TabIndex = 0;
            this.goView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.goView1_KeyPress);
            this.goView1.Click += new System.EventHandler(this.goView1_Click);
            this.goView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.goView1_KeyDown);
            this.goView1.ObjectGotSelection += new Northwoods.Go.GoSelectionEventHandler(this.goView1_ObjectGotSelection);
            this.goView1.LinkCreated += new Northwoods.Go.GoSelectionEventHandler(this.goView1_LinkCreated);
            this.goView1.SelectionFinished += new System.EventHandler(this.goView1_SelectionFinished);
            this.goView1.SelectionDeleted += new System.EventHandler(this.goView1_SelectionDeleted);
            this.goView1.Resize += new System.EventHandler(this.goView1_Resize);
            this.goView1.ObjectSingleClicked += new Northwoods.Go.GoObjectEventHandler(this.goView1_ObjectSingleClicked);
            this.goView1.SelectionDeleting += new System.ComponentModel.CancelEventHandler(this.goView1_SelectionDeleting);
            this.goView1.SizeChanged += new System.EventHandler(this.goView1_SizeChanged);
            this.goView1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.goView1_KeyUp);
            this.goView1.ObjectEnterLeave += new Northwoods.Go.GoObjectEnterLeaveEventHandler(this.goView1_ObjectEnterLeave);
            // 
            // AMTForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.consolePanel3);
            this.Controls.Add(this.consolePanel4);
            this.Controls.Add(this.alarmHelp);
            this.Controls.Add(this.alarmText);
            this.Controls.Add(this.stateText);
            this.Controls.Add(this.consolePanel1);
            this.Controls.Add(this.automationEnabled);
            this.Controls.Add(this.automationEnabledLabel);
            this.Controls.Add(this.consolePanel2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "AMTForm";
            this.Deactivate += new System.EventHandler(this.AMTForm_Deactivate);
            this.Load += new System.EventHandler(this.CountersForm_Load);
            this.Activated += new System.EventHandler(this.AMTForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.automationEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel3)).EndInit();
            this.consolePanel3.ResumeLayout(false);
            this.consolePanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.columnSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scrollUpBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scrollDownBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.solventSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inventory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel1)).EndInit();
            this.consolePanel1.ResumeLayout(false);
            this.consolePanel1.PerformLayout();
            this.actionsLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.equilLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.equilLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.washColumnLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.washLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.storeColumnLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.storeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssvLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssvLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.schematic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel2)).EndInit();
            this.consolePanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.offlineColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.onlineColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loopSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnSelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.functionName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.solventSelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.automationEnabledLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consolePanel4)).EndInit();
            this.consolePanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
