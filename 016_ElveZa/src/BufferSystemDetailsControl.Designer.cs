using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Schema;

namespace ElveZa
{
    #region Partial Class BufferSystemDetailsControl

    public partial class BufferSystemDetailsControl : System.Windows.Forms.UserControl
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
            // components owns the two context menu strips created with it; the child controls are
            // disposed through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BufferSystemDetailsControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.empiricalDataGridRowContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.InsertRowsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteRowsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SeparatorMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.CutRowsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyRowsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PasteRowsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.empiricalDataGridCellContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.RepeatFieldMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyFieldMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PasteFieldMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.organicRadioButton = new ConsoleRadioButton();
            this.saltRadioButton = new ConsoleRadioButton();
            this.aqueousDetailsButton = new ConsoleButton();
            this.commentTextBox = new ConsoleTextBox();
            this.aqueousDropDownBox = new ConsoleDropdown();
            this.commentLabel = new ConsoleLabel();
            this.saltOrOrganicDetailsButton = new ConsoleButton();
            this.saltOrOrganicConcentrationUnitsLabel = new ConsoleLabel();
            this.saltOrOrganicConcentrationTextBox = new ConsoleTextBox2();
            this.saltOrOrganicDropDownBox = new ConsoleDropdown();
            this.baseDetailsButton = new ConsoleButton();
            this.baseConcentrationUnitsLabel = new ConsoleLabel();
            this.baseConcentrationTextBox = new ConsoleTextBox2();
            this.baseDropDownBox = new ConsoleDropdown();
            this.acidDetailsButton = new ConsoleButton();
            this.acidConcentrationUnitsLabel = new ConsoleLabel();
            this.acidConcentrationTextBox = new ConsoleTextBox2();
            this.acidDropDownBox = new ConsoleDropdown();
            this.nameTextBox = new ConsoleTextBox();
            this.bufferConcentrationLabel = new ConsoleLabel();
            this.nameLabel = new ConsoleLabel();
            this.bufferConcentrationUnitsLabel = new ConsoleLabel();
            this.bufferConcentrationTextBox = new ConsoleTextBox();
            this.acidLabel = new ConsoleLabel();
            this.baseLabel = new ConsoleLabel();
            this.saltOrOrganicLabel = new ConsoleLabel();
            this.aqueousLabel = new ConsoleLabel();
            this.phCalibrationGroupBox = new ConsoleGroupBox();
            this.empiricalDataGrid = new System.Windows.Forms.DataGridView();
            this.PercentAcidColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PercentBaseColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PercentSaltColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PercentAqueousColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pkaTextBox = new ConsoleTextBox();
            this.empiricalDataRadioButton = new ConsoleRadioButton();
            this.pkaRadioButton = new ConsoleRadioButton();
            this.empiricalDataGridRowContextMenuStrip.SuspendLayout();
            this.empiricalDataGridCellContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.organicRadioButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saltRadioButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aqueousDetailsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aqueousDropDownBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saltOrOrganicDetailsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saltOrOrganicConcentrationUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saltOrOrganicConcentrationTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saltOrOrganicDropDownBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseDetailsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseConcentrationUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseConcentrationTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseDropDownBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.acidDetailsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.acidConcentrationUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.acidConcentrationTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.acidDropDownBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bufferConcentrationLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bufferConcentrationUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bufferConcentrationTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.acidLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saltOrOrganicLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aqueousLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.phCalibrationGroupBox)).BeginInit();
            this.phCalibrationGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.empiricalDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pkaTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.empiricalDataRadioButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pkaRadioButton)).BeginInit();
            this.SuspendLayout();
            // 
            // empiricalDataGridRowContextMenuStrip
            // 
            this.empiricalDataGridRowContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.InsertRowsMenuItem,
            this.DeleteRowsMenuItem,
            this.SeparatorMenuItem,
            this.CutRowsMenuItem,
            this.CopyRowsMenuItem,
            this.PasteRowsMenuItem});
            this.empiricalDataGridRowContextMenuStrip.Name = "contextMenuStrip1";
            this.empiricalDataGridRowContextMenuStrip.ShowImageMargin = false;
            resources.ApplyResources(this.empiricalDataGridRowContextMenuStrip, "empiricalDataGridRowContextMenuStrip");
            // 
            // InsertRowsMenuItem
            // 
            this.InsertRowsMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.InsertRowsMenuItem.Name = "InsertRowsMenuItem";
            resources.ApplyResources(this.InsertRowsMenuItem, "InsertRowsMenuItem");
            this.InsertRowsMenuItem.Click += new System.EventHandler(this.InsertRowsMenuItem_Click);
            // 
            // DeleteRowsMenuItem
            // 
            this.DeleteRowsMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.DeleteRowsMenuItem.Name = "DeleteRowsMenuItem";
            resources.ApplyResources(this.DeleteRowsMenuItem, "DeleteRowsMenuItem");
            this.DeleteRowsMenuItem.Click += new System.EventHandler(this.DeleteRowsMenuItem_Click);
            // 
            // SeparatorMenuItem
            // 
            this.SeparatorMenuItem.Name = "SeparatorMenuItem";
            resources.ApplyResources(this.SeparatorMenuItem, "SeparatorMenuItem");
            // 
            // CutRowsMenuItem
            // 
            this.CutRowsMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.CutRowsMenuItem.Name = "CutRowsMenuItem";
            resources.ApplyResources(this.CutRowsMenuItem, "CutRowsMenuItem");
            this.CutRowsMenuItem.Click += new System.EventHandler(this.CutRowsMenuItem_Click);
            // 
            // CopyRowsMenuItem
            // 
            this.CopyRowsMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.CopyRowsMenuItem.Name = "CopyRowsMenuItem";
            resources.ApplyResources(this.CopyRowsMenuItem, "CopyRowsMenuItem");
            this.CopyRowsMenuItem.Click += new System.EventHandler(this.CopyRowsMenuItem_Click);
            // 
            // PasteRowsMenuItem
            // 
            this.PasteRowsMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.PasteRowsMenuItem.Name = "PasteRowsMenuItem";
            resources.ApplyResources(this.PasteRowsMenuItem, "PasteRowsMenuItem");
            this.PasteRowsMenuItem.Click += new System.EventHandler(this.PasteRowsMenuItem_Click);
            // 
            // empiricalDataGridCellContextMenuStrip
            // 
            this.empiricalDataGridCellContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RepeatFieldMenuItem,
            this.CopyFieldMenuItem,
            this.PasteFieldMenuItem});
            this.empiricalDataGridCellContextMenuStrip.Name = "contextMenuStrip1";
            this.empiricalDataGridCellContextMenuStrip.ShowImageMargin = false;
            resources.ApplyResources(this.empiricalDataGridCellContextMenuStrip, "empiricalDataGridCellContextMenuStrip");
            // 
            // RepeatFieldMenuItem
            // 
            this.RepeatFieldMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.RepeatFieldMenuItem.Name = "RepeatFieldMenuItem";
            resources.ApplyResources(this.RepeatFieldMenuItem, "RepeatFieldMenuItem");
            this.RepeatFieldMenuItem.Click += new System.EventHandler(this.RepeatFieldMenuItem_Click);
            // 
            // CopyFieldMenuItem
            // 
            this.CopyFieldMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.CopyFieldMenuItem.Name = "CopyFieldMenuItem";
            resources.ApplyResources(this.CopyFieldMenuItem, "CopyFieldMenuItem");
            this.CopyFieldMenuItem.Click += new System.EventHandler(this.CopyFieldMenuItem_Click);
            // 
            // PasteFieldMenuItem
            // 
            this.PasteFieldMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.PasteFieldMenuItem.Name = "PasteFieldMenuItem";
            resources.ApplyResources(this.PasteFieldMenuItem, "PasteFieldMenuItem");
            this.PasteFieldMenuItem.Click += new System.EventHandler(this.PasteFieldMenuItem_Click);
            // 
            // organicRadioButton
            // 
            this.organicRadioButton.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.organicRadioButton.ConsoleBackStyle = BackgroundStyleType.Label;
            this.organicRadioButton.ConsoleFontStyle = FontStyleType.Label;
            this.organicRadioButton.Exclusive = false;
            resources.ApplyResources(this.organicRadioButton, "organicRadioButton");
            this.organicRadioButton.ForeColor = System.Drawing.Color.Navy;
            this.organicRadioButton.HasError = false;
            this.organicRadioButton.Name = "organicRadioButton";
            this.organicRadioButton.Offline = false;
            this.organicRadioButton.ToolTip = "";
            this.organicRadioButton.UseVisualStyleBackColor = false;
            this.organicRadioButton.CheckedChanged += new System.EventHandler(this.saltRadioButton_CheckedChanged);
            // 
            // saltRadioButton
            // 
            this.saltRadioButton.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.saltRadioButton.Checked = true;
            this.saltRadioButton.ConsoleBackStyle = BackgroundStyleType.Label;
            this.saltRadioButton.ConsoleFontStyle = FontStyleType.Label;
            this.saltRadioButton.Exclusive = false;
            resources.ApplyResources(this.saltRadioButton, "saltRadioButton");
            this.saltRadioButton.ForeColor = System.Drawing.Color.Navy;
            this.saltRadioButton.HasError = false;
            this.saltRadioButton.Name = "saltRadioButton";
            this.saltRadioButton.Offline = false;
            this.saltRadioButton.TabStop = true;
            this.saltRadioButton.ToolTip = "";
            this.saltRadioButton.UseVisualStyleBackColor = false;
            this.saltRadioButton.CheckedChanged += new System.EventHandler(this.saltRadioButton_CheckedChanged);
            // 
            // aqueousDetailsButton
            // 
            this.aqueousDetailsButton.BackColor = System.Drawing.Color.White;
            this.aqueousDetailsButton.ConsoleBackStyle = BackgroundStyleType.Control;
            this.aqueousDetailsButton.ConsoleFontStyle = FontStyleType.CommandButton;
            this.aqueousDetailsButton.Exclusive = false;
            resources.ApplyResources(this.aqueousDetailsButton, "aqueousDetailsButton");
            this.aqueousDetailsButton.ForeColor = System.Drawing.Color.Black;
            this.aqueousDetailsButton.HasError = false;
            this.aqueousDetailsButton.Name = "aqueousDetailsButton";
            this.aqueousDetailsButton.Offline = false;
            this.aqueousDetailsButton.ToolTip = "";
            this.aqueousDetailsButton.UseVisualStyleBackColor = false;
            this.aqueousDetailsButton.Paint += new System.Windows.Forms.PaintEventHandler(this.aqueousDetailsButton_Paint);
            this.aqueousDetailsButton.Click += new System.EventHandler(this.aqueousDetailsButton_Click);
            // 
            // commentTextBox
            // 
            this.commentTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.commentTextBox, "commentTextBox");
            this.commentTextBox.BackColor = System.Drawing.Color.White;
            this.commentTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.commentTextBox.ConsoleBackStyle = BackgroundStyleType.Control;
            this.commentTextBox.ConsoleFontStyle = FontStyleType.Label;
            this.commentTextBox.Exclusive = false;
            this.commentTextBox.ForeColor = System.Drawing.Color.Navy;
            this.commentTextBox.HasError = false;
            this.commentTextBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.Text;
            this.commentTextBox.InvariantText = "";
            this.commentTextBox.IsSimpleText = true;
            this.commentTextBox.Name = "commentTextBox";
            this.commentTextBox.OffIsZero = false;
            this.commentTextBox.Offline = false;
            this.commentTextBox.ToolTip = "";
            this.commentTextBox.ValidationElement = null;
            this.commentTextBox.ValidationSchema = null;
            this.commentTextBox.ValidationXPath = null;
            this.commentTextBox.Value = 0F;
            this.commentTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.commentTextBox_KeyPress);
            // 
            // aqueousDropDownBox
            // 
            this.aqueousDropDownBox.BackColor = System.Drawing.Color.White;
            this.aqueousDropDownBox.ConsoleBackStyle = BackgroundStyleType.Control;
            this.aqueousDropDownBox.ConsoleFontStyle = FontStyleType.Label;
            this.aqueousDropDownBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aqueousDropDownBox.Exclusive = false;
            resources.ApplyResources(this.aqueousDropDownBox, "aqueousDropDownBox");
            this.aqueousDropDownBox.ForeColor = System.Drawing.Color.Navy;
            this.aqueousDropDownBox.FormattingEnabled = true;
            this.aqueousDropDownBox.HasError = false;
            this.aqueousDropDownBox.Images = null;
            this.aqueousDropDownBox.Name = "aqueousDropDownBox";
            this.aqueousDropDownBox.Offline = false;
            this.aqueousDropDownBox.ToolTip = "";
            this.aqueousDropDownBox.DropDownClosed += new System.EventHandler(this.dropDownBox_DropDownClosed);
            this.aqueousDropDownBox.DropDown += new System.EventHandler(this.dropDownBox_DropDown);
            // 
            // commentLabel
            // 
            resources.ApplyResources(this.commentLabel, "commentLabel");
            this.commentLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.commentLabel.ConsoleBackStyle = BackgroundStyleType.Label;
            this.commentLabel.ConsoleFontStyle = FontStyleType.LabelUpper;
            this.commentLabel.DecimalPlaces = -1;
            this.commentLabel.Exclusive = false;
            this.commentLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.commentLabel.Name = "commentLabel";
            this.commentLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
            this.commentLabel.Offline = false;
            this.commentLabel.WordWrap = false;
            // 
            // saltOrOrganicDetailsButton
            // 
            this.saltOrOrganicDetailsButton.BackColor = System.Drawing.Color.White;
            this.saltOrOrganicDetailsButton.ConsoleBackStyle = BackgroundStyleType.Control;
            this.saltOrOrganicDetailsButton.ConsoleFontStyle = FontStyleType.CommandButton;
            this.saltOrOrganicDetailsButton.Exclusive = false;
            resources.ApplyResources(this.saltOrOrganicDetailsButton, "saltOrOrganicDetailsButton");
            this.saltOrOrganicDetailsButton.ForeColor = System.Drawing.Color.Black;
            this.saltOrOrganicDetailsButton.HasError = false;
            this.saltOrOrganicDetailsButton.Name = "saltOrOrganicDetailsButton";
            this.saltOrOrganicDetailsButton.Offline = false;
            this.saltOrOrganicDetailsButton.ToolTip = "";
            this.saltOrOrganicDetailsButton.UseVisualStyleBackColor = false;
            this.saltOrOrganicDetailsButton.Paint += new System.Windows.Forms.PaintEventHandler(this.saltDetailsButton_Paint);
            this.saltOrOrganicDetailsButton.Click += new System.EventHandler(this.saltDetailsButton_Click);
            // 
            // saltOrOrganicConcentrationUnitsLabel
            // 
            resources.ApplyResources(this.saltOrOrganicConcentrationUnitsLabel, "saltOrOrganicConcentrationUnitsLabel");
            this.saltOrOrganicConcentrationUnitsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.saltOrOrganicConcentrationUnitsLabel.ConsoleBackStyle = BackgroundStyleType.Label;
            this.saltOrOrganicConcentrationUnitsLabel.ConsoleFontStyle = FontStyleType.LabelUpper;
            this.saltOrOrganicConcentrationUnitsLabel.DecimalPlaces = -1;
            this.saltOrOrganicConcentrationUnitsLabel.Exclusive = false;
            this.saltOrOrganicConcentrationUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.saltOrOrganicConcentrationUnitsLabel.Name = "saltOrOrganicConcentrationUnitsLabel";
            this.saltOrOrganicConcentrationUnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
            this.saltOrOrganicConcentrationUnitsLabel.Offline = false;
            this.saltOrOrganicConcentrationUnitsLabel.WordWrap = false;
            // 
            // saltOrOrganicConcentrationTextBox
            // 
            this.saltOrOrganicConcentrationTextBox.BackColor = System.Drawing.Color.LightGray;
            this.saltOrOrganicConcentrationTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.saltOrOrganicConcentrationTextBox.DecimalPlaces = 0;
            this.saltOrOrganicConcentrationTextBox.Exclusive = false;
            resources.ApplyResources(this.saltOrOrganicConcentrationTextBox, "saltOrOrganicConcentrationTextBox");
            this.saltOrOrganicConcentrationTextBox.ForeColor = System.Drawing.Color.Navy;
            this.saltOrOrganicConcentrationTextBox.HasError = false;
            this.saltOrOrganicConcentrationTextBox.InvariantText = "0";
            this.saltOrOrganicConcentrationTextBox.Maximum = 10000;
            this.saltOrOrganicConcentrationTextBox.Minimum = 0;
            this.saltOrOrganicConcentrationTextBox.Name = "saltOrOrganicConcentrationTextBox";
            this.saltOrOrganicConcentrationTextBox.OffIsZero = false;
            this.saltOrOrganicConcentrationTextBox.Offline = false;
            this.saltOrOrganicConcentrationTextBox.ReadOnly = true;
            this.saltOrOrganicConcentrationTextBox.ToolTip = "";
            this.saltOrOrganicConcentrationTextBox.Value = 0F;
            // 
            // saltOrOrganicDropDownBox
            // 
            this.saltOrOrganicDropDownBox.BackColor = System.Drawing.Color.White;
            this.saltOrOrganicDropDownBox.ConsoleBackStyle = BackgroundStyleType.Control;
            this.saltOrOrganicDropDownBox.ConsoleFontStyle = FontStyleType.Label;
            this.saltOrOrganicDropDownBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.saltOrOrganicDropDownBox.Exclusive = false;
            resources.ApplyResources(this.saltOrOrganicDropDownBox, "saltOrOrganicDropDownBox");
            this.saltOrOrganicDropDownBox.ForeColor = System.Drawing.Color.Navy;
            this.saltOrOrganicDropDownBox.FormattingEnabled = true;
            this.saltOrOrganicDropDownBox.HasError = false;
            this.saltOrOrganicDropDownBox.Images = null;
            this.saltOrOrganicDropDownBox.Name = "saltOrOrganicDropDownBox";
            this.saltOrOrganicDropDownBox.Offline = false;
            this.saltOrOrganicDropDownBox.ToolTip = "";
            this.saltOrOrganicDropDownBox.DropDownClosed += new System.EventHandler(this.dropDownBox_DropDownClosed);
            this.saltOrOrganicDropDownBox.DropDown += new System.EventHandler(this.dropDownBox_DropDown);
            // 
            // baseDetailsButton
            // 
            this.baseDetailsButton.BackColor = System.Drawing.Color.White;
            this.baseDetailsButton.ConsoleBackStyle = BackgroundStyleType.Control;
            this.baseDetailsButton.ConsoleFontStyle = FontStyleType.CommandButton;
            this.baseDetailsButton.Exclusive = false;
            resources.ApplyResources(this.baseDetailsButton, "baseDetailsButton");
            this.baseDetailsButton.ForeColor = System.Drawing.Color.Black;
            this.baseDetailsButton.HasError = false;
            this.baseDetailsButton.Name = "baseDetailsButton";
            this.baseDetailsButton.Offline = false;
            this.baseDetailsButton.ToolTip = "";
            this.baseDetailsButton.UseVisualStyleBackColor = false;
            this.baseDetailsButton.Paint += new System.Windows.Forms.PaintEventHandler(this.baseDetailsButton_Paint);
            this.baseDetailsButton.Click += new System.EventHandler(this.baseDetailsButton_Click);
            // 
            // baseConcentrationUnitsLabel
            // 
            resources.ApplyResources(this.baseConcentrationUnitsLabel, "baseConcentrationUnitsLabel");
            this.baseConcentrationUnitsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.baseConcentrationUnitsLabel.ConsoleBackStyle = BackgroundStyleType.Label;
            this.baseConcentrationUnitsLabel.ConsoleFontStyle = FontStyleType.LabelUpper;
            this.baseConcentrationUnitsLabel.DecimalPlaces = -1;
            this.baseConcentrationUnitsLabel.Exclusive = false;
            this.baseConcentrationUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.baseConcentrationUnitsLabel.Name = "baseConcentrationUnitsLabel";
            this.baseConcentrationUnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
            this.baseConcentrationUnitsLabel.Offline = false;
            this.baseConcentrationUnitsLabel.WordWrap = false;
            // 
            // baseConcentrationTextBox
            // 
            this.baseConcentrationTextBox.BackColor = System.Drawing.Color.LightGray;
            this.baseConcentrationTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.baseConcentrationTextBox.DecimalPlaces = 0;
            this.baseConcentrationTextBox.Exclusive = false;
            resources.ApplyResources(this.baseConcentrationTextBox, "baseConcentrationTextBox");
            this.baseConcentrationTextBox.ForeColor = System.Drawing.Color.Navy;
            this.baseConcentrationTextBox.HasError = false;
            this.baseConcentrationTextBox.InvariantText = "0";
            this.baseConcentrationTextBox.Maximum = 10000;
            this.baseConcentrationTextBox.Minimum = 0;
            this.baseConcentrationTextBox.Name = "baseConcentrationTextBox";
            this.baseConcentrationTextBox.OffIsZero = false;
            this.baseConcentrationTextBox.Offline = false;
            this.baseConcentrationTextBox.ReadOnly = true;
            this.baseConcentrationTextBox.ToolTip = "";
            this.baseConcentrationTextBox.Value = 0F;
            // 
            // baseDropDownBox
            // 
            this.baseDropDownBox.BackColor = System.Drawing.Color.White;
            this.baseDropDownBox.ConsoleBackStyle = BackgroundStyleType.Control;
            this.baseDropDownBox.ConsoleFontStyle = FontStyleType.Label;
            this.baseDropDownBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.baseDropDownBox.Exclusive = false;
            resources.ApplyResources(this.baseDropDownBox, "baseDropDownBox");
            this.baseDropDownBox.ForeColor = System.Drawing.Color.Navy;
            this.baseDropDownBox.FormattingEnabled = true;
            this.baseDropDownBox.HasError = false;
            this.baseDropDownBox.Images = null;
            this.baseDropDownBox.Name = "baseDropDownBox";
            this.baseDropDownBox.Offline = false;
            this.baseDropDownBox.ToolTip = "";
            this.baseDropDownBox.DropDownClosed += new System.EventHandler(this.dropDownBox_DropDownClosed);
            this.baseDropDownBox.DropDown += new System.EventHandler(this.dropDownBox_DropDown);
            // 
            // acidDetailsButton
            // 
            this.acidDetailsButton.BackColor = System.Drawing.Color.White;
            this.acidDetailsButton.ConsoleBackStyle = BackgroundStyleType.Control;
            this.acidDetailsButton.ConsoleFontStyle = FontStyleType.CommandButton;
            this.acidDetailsButton.Exclusive = false;
            resources.ApplyResources(this.acidDetailsButton, "acidDetailsButton");
            this.acidDetailsButton.ForeColor = System.Drawing.Color.Black;
            this.acidDetailsButton.HasError = false;
            this.acidDetailsButton.Name = "acidDetailsButton";
            this.acidDetailsButton.Offline = false;
            this.acidDetailsButton.ToolTip = "";
            this.acidDetailsButton.UseVisualStyleBackColor = false;
            this.acidDetailsButton.Paint += new System.Windows.Forms.PaintEventHandler(this.acidDetailsButton_Paint);
            this.acidDetailsButton.Click += new System.EventHandler(this.acidDetailsButton_Click);
            // 
            // acidConcentrationUnitsLabel
            // 
            resources.ApplyResources(this.acidConcentrationUnitsLabel, "acidConcentrationUnitsLabel");
            this.acidConcentrationUnitsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.acidConcentrationUnitsLabel.ConsoleBackStyle = BackgroundStyleType.Label;
            this.acidConcentrationUnitsLabel.ConsoleFontStyle = FontStyleType.LabelUpper;
            this.acidConcentrationUnitsLabel.DecimalPlaces = -1;
            this.acidConcentrationUnitsLabel.Exclusive = false;
            this.acidConcentrationUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.acidConcentrationUnitsLabel.Name = "acidConcentrationUnitsLabel";
            this.acidConcentrationUnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
            this.acidConcentrationUnitsLabel.Offline = false;
            this.acidConcentrationUnitsLabel.WordWrap = false;
            // 
            // acidConcentrationTextBox
            // 
            this.acidConcentrationTextBox.BackColor = System.Drawing.Color.LightGray;
            this.acidConcentrationTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.acidConcentrationTextBox.DecimalPlaces = 0;
            this.acidConcentrationTextBox.Exclusive = false;
            resources.ApplyResources(this.acidConcentrationTextBox, "acidConcentrationTextBox");
            this.acidConcentrationTextBox.ForeColor = System.Drawing.Color.Navy;
            this.acidConcentrationTextBox.HasError = false;
            this.acidConcentrationTextBox.InvariantText = "0";
            this.acidConcentrationTextBox.Maximum = 10000;
            this.acidConcentrationTextBox.Minimum = 0;
            this.acidConcentrationTextBox.Name = "acidConcentrationTextBox";
            this.acidConcentrationTextBox.OffIsZero = false;
            this.acidConcentrationTextBox.Offline = false;
            this.acidConcentrationTextBox.ReadOnly = true;
            this.acidConcentrationTextBox.ToolTip = "";
            this.acidConcentrationTextBox.Value = 0F;
            // 
            // acidDropDownBox
            // 
            this.acidDropDownBox.BackColor = System.Drawing.Color.White;
            this.acidDropDownBox.ConsoleBackStyle = BackgroundStyleType.Control;
            this.acidDropDownBox.ConsoleFontStyle = FontStyleType.Label;
            this.acidDropDownBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.acidDropDownBox.Exclusive = false;
            resources.ApplyResources(this.acidDropDownBox, "acidDropDownBox");
            this.acidDropDownBox.ForeColor = System.Drawing.Color.Navy;
            this.acidDropDownBox.FormattingEnabled = true;
            this.acidDropDownBox.HasError = false;
            this.acidDropDownBox.Images = null;
            this.acidDropDownBox.Name = "acidDropDownBox";
            this.acidDropDownBox.Offline = false;
            this.acidDropDownBox.ToolTip = "";
            this.acidDropDownBox.DropDownClosed += new System.EventHandler(this.dropDownBox_DropDownClosed);
            this.acidDropDownBox.DropDown += new System.EventHandler(this.dropDownBox_DropDown);
            // 
            // nameTextBox
            // 
            this.nameTextBox.BackColor = System.Drawing.Color.White;
            this.nameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nameTextBox.ConsoleBackStyle = BackgroundStyleType.Control;
            this.nameTextBox.ConsoleFontStyle = FontStyleType.Label;
            this.nameTextBox.Exclusive = false;
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.ForeColor = System.Drawing.Color.Navy;
            this.nameTextBox.HasError = false;
            this.nameTextBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.Text;
            this.nameTextBox.InvariantText = "";
            this.nameTextBox.IsSimpleText = true;
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.OffIsZero = false;
            this.nameTextBox.Offline = false;
            this.nameTextBox.ToolTip = "";
            this.nameTextBox.ValidationElement = null;
            this.nameTextBox.ValidationSchema = null;
            this.nameTextBox.ValidationXPath = null;
            this.nameTextBox.Value = 0F;
            this.nameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nameTextBox_KeyPress);
            // 
            // bufferConcentrationLabel
            // 
            this.bufferConcentrationLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.bufferConcentrationLabel.ConsoleBackStyle = BackgroundStyleType.Label;
            this.bufferConcentrationLabel.ConsoleFontStyle = FontStyleType.LabelUpper;
            this.bufferConcentrationLabel.DecimalPlaces = -1;
            this.bufferConcentrationLabel.Exclusive = false;
            resources.ApplyResources(this.bufferConcentrationLabel, "bufferConcentrationLabel");
            this.bufferConcentrationLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.bufferConcentrationLabel.Name = "bufferConcentrationLabel";
            this.bufferConcentrationLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
            this.bufferConcentrationLabel.Offline = false;
            this.bufferConcentrationLabel.WordWrap = false;
            // 
            // nameLabel
            // 
            resources.ApplyResources(this.nameLabel, "nameLabel");
            this.nameLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.nameLabel.ConsoleBackStyle = BackgroundStyleType.Label;
            this.nameLabel.ConsoleFontStyle = FontStyleType.LabelUpper;
            this.nameLabel.DecimalPlaces = -1;
            this.nameLabel.Exclusive = false;
            this.nameLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
            this.nameLabel.Offline = false;
            this.nameLabel.WordWrap = false;
            // 
            // bufferConcentrationUnitsLabel
            // 
            resources.ApplyResources(this.bufferConcentrationUnitsLabel, "bufferConcentrationUnitsLabel");
            this.bufferConcentrationUnitsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.bufferConcentrationUnitsLabel.ConsoleBackStyle = BackgroundStyleType.Label;
            this.bufferConcentrationUnitsLabel.ConsoleFontStyle = FontStyleType.LabelUpper;
            this.bufferConcentrationUnitsLabel.DecimalPlaces = -1;
            this.bufferConcentrationUnitsLabel.Exclusive = false;
            this.bufferConcentrationUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.bufferConcentrationUnitsLabel.Name = "bufferConcentrationUnitsLabel";
            this.bufferConcentrationUnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
            this.bufferConcentrationUnitsLabel.Offline = false;
            this.bufferConcentrationUnitsLabel.WordWrap = false;
            // 
            // bufferConcentrationTextBox
            // 
            this.bufferConcentrationTextBox.BackColor = System.Drawing.Color.White;
            this.bufferConcentrationTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.bufferConcentrationTextBox.ConsoleBackStyle = BackgroundStyleType.Control;
            this.bufferConcentrationTextBox.ConsoleFontStyle = FontStyleType.Label;
            this.bufferConcentrationTextBox.DecimalPlaces = 0;
            this.bufferConcentrationTextBox.Exclusive = false;
            resources.ApplyResources(this.bufferConcentrationTextBox, "bufferConcentrationTextBox");
            this.bufferConcentrationTextBox.ForeColor = System.Drawing.Color.Navy;
            this.bufferConcentrationTextBox.HasError = false;
            this.bufferConcentrationTextBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.Text;
            this.bufferConcentrationTextBox.InvariantText = "20";
            this.bufferConcentrationTextBox.Maximum = 10000;
            this.bufferConcentrationTextBox.Minimum = 1;
            this.bufferConcentrationTextBox.Name = "bufferConcentrationTextBox";
            this.bufferConcentrationTextBox.OffIsZero = false;
            this.bufferConcentrationTextBox.Offline = false;
            this.bufferConcentrationTextBox.ToolTip = "";
            this.bufferConcentrationTextBox.ValidationElement = null;
            this.bufferConcentrationTextBox.ValidationSchema = null;
            this.bufferConcentrationTextBox.ValidationXPath = null;
            this.bufferConcentrationTextBox.Value = 20F;
            this.bufferConcentrationTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.bufferConcentrationTextBox_KeyPress);
            // 
            // acidLabel
            // 
            resources.ApplyResources(this.acidLabel, "acidLabel");
            this.acidLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.acidLabel.ConsoleBackStyle = BackgroundStyleType.Label;
            this.acidLabel.ConsoleFontStyle = FontStyleType.LabelUnderscore;
            this.acidLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.acidLabel.DecimalPlaces = -1;
            this.acidLabel.Exclusive = false;
            this.acidLabel.ForeColor = System.Drawing.Color.Blue;
            this.acidLabel.Name = "acidLabel";
            this.acidLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
            this.acidLabel.Offline = false;
            this.acidLabel.WordWrap = false;
            this.acidLabel.Click += new System.EventHandler(this.solventLabel_Click);
            // 
            // baseLabel
            // 
            resources.ApplyResources(this.baseLabel, "baseLabel");
            this.baseLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.baseLabel.ConsoleBackStyle = BackgroundStyleType.Label;
            this.baseLabel.ConsoleFontStyle = FontStyleType.LabelUnderscore;
            this.baseLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.baseLabel.DecimalPlaces = -1;
            this.baseLabel.Exclusive = false;
            this.baseLabel.ForeColor = System.Drawing.Color.Blue;
            this.baseLabel.Name = "baseLabel";
            this.baseLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
            this.baseLabel.Offline = false;
            this.baseLabel.WordWrap = false;
            this.baseLabel.Click += new System.EventHandler(this.solventLabel_Click);
            // 
            // saltOrOrganicLabel
            // 
            resources.ApplyResources(this.saltOrOrganicLabel, "saltOrOrganicLabel");
            this.saltOrOrganicLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.saltOrOrganicLabel.ConsoleBackStyle = BackgroundStyleType.Label;
            this.saltOrOrganicLabel.ConsoleFontStyle = FontStyleType.LabelUnderscore;
            this.saltOrOrganicLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.saltOrOrganicLabel.DecimalPlaces = -1;
            this.saltOrOrganicLabel.Exclusive = false;
            this.saltOrOrganicLabel.ForeColor = System.Drawing.Color.Blue;
            this.saltOrOrganicLabel.Name = "saltOrOrganicLabel";
            this.saltOrOrganicLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
            this.saltOrOrganicLabel.Offline = false;
            this.saltOrOrganicLabel.WordWrap = false;
            this.saltOrOrganicLabel.Click += new System.EventHandler(this.solventLabel_Click);
            // 
            // aqueousLabel
            // 
            resources.ApplyResources(this.aqueousLabel, "aqueousLabel");
            this.aqueousLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.aqueousLabel.ConsoleBackStyle = BackgroundStyleType.Label;
            this.aqueousLabel.ConsoleFontStyle = FontStyleType.LabelUnderscore;
            this.aqueousLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aqueousLabel.DecimalPlaces = -1;
            this.aqueousLabel.Exclusive = false;
            this.aqueousLabel.ForeColor = System.Drawing.Color.Blue;
            this.aqueousLabel.Name = "aqueousLabel";
            this.aqueousLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Integer;
            this.aqueousLabel.Offline = false;
            this.aqueousLabel.WordWrap = false;
            this.aqueousLabel.Click += new System.EventHandler(this.solventLabel_Click);
            // 
            // phCalibrationGroupBox
            // 
            resources.ApplyResources(this.phCalibrationGroupBox, "phCalibrationGroupBox");
            this.phCalibrationGroupBox.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.phCalibrationGroupBox.ConsoleBackStyle = BackgroundStyleType.Label;
            this.phCalibrationGroupBox.ConsoleFontStyle = FontStyleType.LabelUpper;
            this.phCalibrationGroupBox.Controls.Add(this.empiricalDataGrid);
            this.phCalibrationGroupBox.Controls.Add(this.pkaTextBox);
            this.phCalibrationGroupBox.Controls.Add(this.empiricalDataRadioButton);
            this.phCalibrationGroupBox.Controls.Add(this.pkaRadioButton);
            this.phCalibrationGroupBox.Exclusive = false;
            this.phCalibrationGroupBox.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.phCalibrationGroupBox.Name = "phCalibrationGroupBox";
            this.phCalibrationGroupBox.Offline = false;
            this.phCalibrationGroupBox.TabStop = false;
            this.phCalibrationGroupBox.ToolTip = "";
            // 
            // empiricalDataGrid
            // 
            this.empiricalDataGrid.AllowUserToResizeColumns = false;
            this.empiricalDataGrid.AllowUserToResizeRows = false;
            resources.ApplyResources(this.empiricalDataGrid, "empiricalDataGrid");
            this.empiricalDataGrid.BackgroundColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.empiricalDataGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle.ForeColor = System.Drawing.Color.SlateGray;
            dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.empiricalDataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
            this.empiricalDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.empiricalDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PercentAcidColumn,
            this.PercentBaseColumn,
            this.PercentSaltColumn,
            this.PercentAqueousColumn,
            this.PhColumn});
            this.empiricalDataGrid.Name = "empiricalDataGrid";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.SlateGray;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.empiricalDataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.empiricalDataGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.empiricalDataGrid.TabStop = false;
            this.empiricalDataGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.empiricalDataGrid_MouseDown);
            this.empiricalDataGrid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.empiricalDataGrid_CellBeginEdit);
            this.empiricalDataGrid.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.empiricalDataGrid_SortCompare);
            this.empiricalDataGrid.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.empiricalDataGrid_UserAddedRow);
            this.empiricalDataGrid.Leave += new System.EventHandler(this.empiricalDataGrid_Leave);
            this.empiricalDataGrid.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.empiricalDataGrid_UserDeletedRow);
            this.empiricalDataGrid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.empiricalDataGrid_CellValidating);
            this.empiricalDataGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.empiricalDataGrid_MouseUp);
            this.empiricalDataGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.empiricalDataGrid_CellEndEdit);
            this.empiricalDataGrid.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.empiricalDataGrid_EditingControlShowing);
            this.empiricalDataGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.empiricalDataGrid_KeyDown);
            // 
            // PercentAcidColumn
            // 
            dataGridViewCellStyle3.Format = "N1";
            this.PercentAcidColumn.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.PercentAcidColumn, "PercentAcidColumn");
            this.PercentAcidColumn.Name = "PercentAcidColumn";
            this.PercentAcidColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PercentAcidColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PercentBaseColumn
            // 
            dataGridViewCellStyle4.Format = "N1";
            this.PercentBaseColumn.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.PercentBaseColumn, "PercentBaseColumn");
            this.PercentBaseColumn.Name = "PercentBaseColumn";
            this.PercentBaseColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PercentBaseColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PercentSaltColumn
            // 
            dataGridViewCellStyle5.Format = "N1";
            this.PercentSaltColumn.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.PercentSaltColumn, "PercentSaltColumn");
            this.PercentSaltColumn.Name = "PercentSaltColumn";
            this.PercentSaltColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PercentSaltColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PercentAqueousColumn
            // 
            dataGridViewCellStyle6.Format = "N1";
            this.PercentAqueousColumn.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.PercentAqueousColumn, "PercentAqueousColumn");
            this.PercentAqueousColumn.Name = "PercentAqueousColumn";
            this.PercentAqueousColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PercentAqueousColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PhColumn
            // 
            dataGridViewCellStyle7.Format = "N1";
            this.PhColumn.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.PhColumn, "PhColumn");
            this.PhColumn.Name = "PhColumn";
            this.PhColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PhColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pkaTextBox
            // 
            this.pkaTextBox.BackColor = System.Drawing.Color.White;
            this.pkaTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pkaTextBox.ConsoleBackStyle = BackgroundStyleType.Control;
            this.pkaTextBox.ConsoleFontStyle = FontStyleType.Label;
            this.pkaTextBox.DecimalPlaces = 2;
            this.pkaTextBox.Exclusive = false;
            resources.ApplyResources(this.pkaTextBox, "pkaTextBox");
            this.pkaTextBox.ForeColor = System.Drawing.Color.Navy;
            this.pkaTextBox.HasError = false;
            this.pkaTextBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.Text;
            this.pkaTextBox.InvariantText = "7.00";
            this.pkaTextBox.Maximum = 12F;
            this.pkaTextBox.Minimum = 2F;
            this.pkaTextBox.Name = "pkaTextBox";
            this.pkaTextBox.OffIsZero = false;
            this.pkaTextBox.Offline = false;
            this.pkaTextBox.ToolTip = "";
            this.pkaTextBox.ValidationElement = null;
            this.pkaTextBox.ValidationSchema = null;
            this.pkaTextBox.ValidationXPath = null;
            this.pkaTextBox.Value = 7F;
            this.pkaTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pkaTextBox_KeyPress);
            // 
            // empiricalDataRadioButton
            // 
            resources.ApplyResources(this.empiricalDataRadioButton, "empiricalDataRadioButton");
            this.empiricalDataRadioButton.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.empiricalDataRadioButton.ConsoleBackStyle = BackgroundStyleType.Label;
            this.empiricalDataRadioButton.ConsoleFontStyle = FontStyleType.Label;
            this.empiricalDataRadioButton.Exclusive = false;
            this.empiricalDataRadioButton.ForeColor = System.Drawing.Color.Navy;
            this.empiricalDataRadioButton.HasError = false;
            this.empiricalDataRadioButton.Name = "empiricalDataRadioButton";
            this.empiricalDataRadioButton.Offline = false;
            this.empiricalDataRadioButton.TabStop = true;
            this.empiricalDataRadioButton.ToolTip = "";
            this.empiricalDataRadioButton.UseVisualStyleBackColor = false;
            this.empiricalDataRadioButton.Click += new System.EventHandler(this.empiricalDataRadioButton_Click);
            // 
            // pkaRadioButton
            // 
            resources.ApplyResources(this.pkaRadioButton, "pkaRadioButton");
            this.pkaRadioButton.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.pkaRadioButton.ConsoleBackStyle = BackgroundStyleType.Label;
            this.pkaRadioButton.ConsoleFontStyle = FontStyleType.Label;
            this.pkaRadioButton.Exclusive = false;
            this.pkaRadioButton.ForeColor = System.Drawing.Color.Navy;
            this.pkaRadioButton.HasError = false;
            this.pkaRadioButton.Name = "pkaRadioButton";
            this.pkaRadioButton.Offline = false;
            this.pkaRadioButton.TabStop = true;
            this.pkaRadioButton.ToolTip = "";
            this.pkaRadioButton.UseVisualStyleBackColor = false;
            this.pkaRadioButton.Click += new System.EventHandler(this.pkaRadioButton_Click);
            // 
            // BufferSystemDetailsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.organicRadioButton);
            this.Controls.Add(this.saltRadioButton);
            this.Controls.Add(this.aqueousDetailsButton);
            this.Controls.Add(this.commentTextBox);
            this.Controls.Add(this.aqueousDropDownBox);
            this.Controls.Add(this.commentLabel);
            this.Controls.Add(this.saltOrOrganicDetailsButton);
            this.Controls.Add(this.saltOrOrganicConcentrationUnitsLabel);
            this.Controls.Add(this.saltOrOrganicConcentrationTextBox);
            this.Controls.Add(this.saltOrOrganicDropDownBox);
            this.Controls.Add(this.baseDetailsButton);
            this.Controls.Add(this.baseConcentrationUnitsLabel);
            this.Controls.Add(this.baseConcentrationTextBox);
            this.Controls.Add(this.baseDropDownBox);
            this.Controls.Add(this.acidDetailsButton);
            this.Controls.Add(this.acidConcentrationUnitsLabel);
            this.Controls.Add(this.acidConcentrationTextBox);
            this.Controls.Add(this.acidDropDownBox);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.bufferConcentrationLabel);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.bufferConcentrationUnitsLabel);
            this.Controls.Add(this.bufferConcentrationTextBox);
            this.Controls.Add(this.acidLabel);
            this.Controls.Add(this.baseLabel);
            this.Controls.Add(this.saltOrOrganicLabel);
            this.Controls.Add(this.aqueousLabel);
            this.Controls.Add(this.phCalibrationGroupBox);
            this.MinimumSize = new System.Drawing.Size(858, 373);
            this.Name = "BufferSystemDetailsControl";
            this.empiricalDataGridRowContextMenuStrip.ResumeLayout(false);
            this.empiricalDataGridCellContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.organicRadioButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saltRadioButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aqueousDetailsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aqueousDropDownBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saltOrOrganicDetailsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saltOrOrganicConcentrationUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saltOrOrganicConcentrationTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saltOrOrganicDropDownBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseDetailsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseConcentrationUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseConcentrationTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseDropDownBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.acidDetailsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.acidConcentrationUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.acidConcentrationTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.acidDropDownBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bufferConcentrationLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bufferConcentrationUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bufferConcentrationTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.acidLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saltOrOrganicLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aqueousLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.phCalibrationGroupBox)).EndInit();
            this.phCalibrationGroupBox.ResumeLayout(false);
            this.phCalibrationGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.empiricalDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pkaTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.empiricalDataRadioButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pkaRadioButton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

    #endregion
}
