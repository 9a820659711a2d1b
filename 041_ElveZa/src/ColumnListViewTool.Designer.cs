namespace ElveZa
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class ColumnListViewTool : Form
    {
        #region Members

        private bool blockRecursion = false;
        private Hashtable types;
        private SortedList<string, ColumnType> list;

        private ColumnListView clv;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton formatButton;
        private ConsoleDropdown filter;
        private System.Windows.Forms.ToolStripButton okButton;
        private System.Windows.Forms.ToolStripButton cancelButton;

        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructors
        public ColumnListViewTool()
        {
            InitializeComponent();

            this.InitializeFilter();

            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Blue);

            clv.Floating = true;
        }
        #endregion

        #region Overrides
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Events
        private void ColumnListViewTool_Activated(object sender, EventArgs e)
        {
            this.clv.Result = DialogResult.None;
            this.clv.Focus();
        }
        #endregion

        #region Properties
        public string SelectedColumnName
        {
            get
            {
                ColumnType val = this.clv.CurrentColumn;
                return val == null ? null : val.Name;
            }
            set
            {
                this.LoadColumnTypes();
                clv.FillColumnList(false, value);
            }
        }
        
        private static bool LoadColumnTypes_blockRecursion = false;
        private void LoadColumnTypes()
        {
            if (LoadColumnTypes_blockRecursion)
                return;
            LoadColumnTypes_blockRecursion = true;

            this.types = new Hashtable();
            this.list = clv.SetupGroups(this.types);
            this.InitializeFilter();
            foreach (string type in this.types.Keys)
                this.filter.Items.Add(type);

            int ndx = -1;
            if (!string.IsNullOrEmpty(clv.Filter))
                ndx = this.filter.FindStringExact(clv.Filter);
            if (ndx < 0)
                ndx = 0;
            this.filter.SelectedIndex = ndx;
            this.clv.ShowGroups = (ndx == 0);
            
            LoadColumnTypes_blockRecursion = false;
        }

        private void ColumnListViewTool_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
                this.SizeGripStyle = SizeGripStyle.Show;
            else
                DialogResult = this.clv.Result;
        }

        private void ColumnListViewTool_Deactivate(object sender, EventArgs e)
        {
            clv.Result = DialogResult.Cancel;
            this.Hide();
        }
        
        private void clv_MouseClick(object sender, MouseEventArgs e)
        {
        }
        
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            clv.ChangeViewMode(clv.View == View.List ? View.Details : View.List);
            clv.HeaderStyle = (clv.View == View.Details ? ColumnHeaderStyle.Clickable : ColumnHeaderStyle.None);
            this.RefreshColumnList();
        }

        private void InitializeFilter()
        {
            this.filter.Items.Clear();
            this.filter.Items.Add(ColumnListView.AllColumnTypes);
        }

        private void filter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.blockRecursion)
                return;
            this.blockRecursion = true;
            this.clv.LastIndex = -1;
            this.clv.Filter = (string)this.filter.SelectedItem;

            this.RefreshColumnList();

            this.blockRecursion = false;
        }
        
        public void RefreshColumnList()
        {
            this.LoadColumnTypes();
            clv.RefreshColumnList((string)filter.SelectedItem, 
                this.list, this.types, null);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (clv.SelectedItems.Count > 0)
                this.clv.CurrentColumn = (ColumnType)clv.SelectedItems[0].Tag;
            else
                this.clv.CurrentColumn = null;
            this.clv.Result = DialogResult.OK;
            this.Hide();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.clv.Result = DialogResult.Cancel;
            this.Hide();
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnListViewTool));
            this.clv = new ColumnListView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.formatButton = new System.Windows.Forms.ToolStripButton();
            this.okButton = new System.Windows.Forms.ToolStripButton();
            this.cancelButton = new System.Windows.Forms.ToolStripButton();
            this.filter = new ConsoleDropdown();
            ((System.ComponentModel.ISupportInitialize)(this.clv)).BeginInit();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filter)).BeginInit();
            this.SuspendLayout();
            // 
            // clv
            // 
            resources.ApplyResources(this.clv, "clv");
            this.clv.BackColor = System.Drawing.Color.White;
            this.clv.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clv.ConsoleBackStyle = ElveZa.BackgroundStyleType.BlueLight;
            this.clv.ConsoleFontStyle = ElveZa.FontStyleType.TitleSub;
            this.clv.DefaultCustomDraw = false;
            this.clv.Exclusive = false;
            this.clv.ForeColor = System.Drawing.Color.Navy;
            this.clv.FullyCustomHeader = false;
            this.clv.HeaderHeight = ((short)(0));
            this.clv.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.clv.IncreaseHeaderHeight = ((short)(0));
            this.clv.MultiSelect = false;
            this.clv.Name = "clv";
            this.clv.Offline = false;
            this.clv.ShowGroups = false;
            this.clv.ShowScrollBars = true;
            this.clv.UseCompatibleStateImageBehavior = false;
            this.clv.View = System.Windows.Forms.View.List;
            this.clv.VScrollbar = null;
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.formatButton,
            this.okButton,
            this.cancelButton});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // formatButton
            // 
            this.formatButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.formatButton, "formatButton");
            this.formatButton.Name = "formatButton";
            this.formatButton.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // okButton
            // 
            this.okButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // filter
            // 
            this.filter.BackColor = System.Drawing.Color.White;
            this.filter.ConsoleBackStyle = ElveZa.BackgroundStyleType.BlueLight;
            this.filter.ConsoleFontStyle = ElveZa.FontStyleType.TitleSub;
            this.filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.filter.Exclusive = false;
            resources.ApplyResources(this.filter, "filter");
            this.filter.ForeColor = System.Drawing.Color.Navy;
            this.filter.FormattingEnabled = true;
            this.filter.HasError = false;
            this.filter.Images = null;
            this.filter.Name = "filter";
            this.filter.Offline = false;
            this.filter.SelectedIndexChanged += new System.EventHandler(this.filter_SelectedIndexChanged);
            // 
            // ColumnListViewTool
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.filter);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.clv);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColumnListViewTool";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Deactivate += new System.EventHandler(this.ColumnListViewTool_Deactivate);
            this.Activated += new System.EventHandler(this.ColumnListViewTool_Activated);
            this.VisibleChanged += new System.EventHandler(this.ColumnListViewTool_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.clv)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
