/*
 * A WinForms user control for editing a buffer system. It holds a name, a buffer concentration,
 * four component solvents (acid, base, salt or organic modifier, aqueous) picked from library
 * drop-downs, a comment, and a pH model given either as one pKa or as an empirical table of
 * mixture percentages and measured pH. SetSolvents stores the objects in fields and fills the
 * controls. Drop-down, label and details-button handlers swap those fields for library or edited
 * solvents through SolventManager, asking before unsaved edits are lost. GetSolvents validates the
 * controls and the table, then writes the values back into the same buffer-system object and
 * returns the field instances. Edits set IsSolventModified, which marks the parent form's title,
 * and IsOrganicGradient decides whether the third component is a salt or an organic modifier.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace ElveZa
{
    /// <summary>
    /// Almost every member is protected, so a subclass can reuse the loading, validation and
    /// grid-editing steps.
    /// </summary>
    public class BufferSystemDetailsControl : UserControl
    {
        protected const float minimumPh = 2f;
        /// <summary>
        /// Upper pH limit used by the pKa text box maximum, by cell validation of the pH column and
        /// by the table check in AreControlValuesValid; the lower limit of 2 is written as a
        /// literal at those places.
        /// </summary>
        protected const float maximumPh = 12f;

        /// <summary>
        /// Backing field for IsSolventModified; assign it through the property so the parent form's
        /// title follows.
        /// </summary>
        protected bool isSolventModified = false;
        /// <summary>
        /// Backing field for IsOrganicGradient: false means the third component is a salt, true an
        /// organic modifier. Assign it through the property so the radio buttons, labels and third
        /// drop-down follow.
        /// </summary>
        protected bool isOrganicGradient = false;
        #region Dispose Method

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on managed disposal; the base call runs in
            // both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BufferSystemDetailsControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle percentAcidColumnCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle percentBaseColumnCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle percentSaltColumnCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle percentAqueousColumnCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle phColumnCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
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
            this.organicRadioButton = new ElveZa.ConsoleRadioButton();
            this.saltRadioButton = new ElveZa.ConsoleRadioButton();
            this.aqueousDetailsButton = new ElveZa.ConsoleButton();
            this.commentTextBox = new ElveZa.ConsoleTextBox();
            this.aqueousDropDownBox = new ElveZa.ConsoleDropdown();
            this.commentLabel = new ElveZa.ConsoleLabel();
            this.saltOrOrganicDetailsButton = new ElveZa.ConsoleButton();
            this.saltOrOrganicConcentrationUnitsLabel = new ElveZa.ConsoleLabel();
            this.saltOrOrganicConcentrationTextBox = new ElveZa.ConsoleTextBox2();
            this.saltOrOrganicDropDownBox = new ElveZa.ConsoleDropdown();
            this.baseDetailsButton = new ElveZa.ConsoleButton();
            this.baseConcentrationUnitsLabel = new ElveZa.ConsoleLabel();
            this.baseConcentrationTextBox = new ElveZa.ConsoleTextBox2();
            this.baseDropDownBox = new ElveZa.ConsoleDropdown();
            this.acidDetailsButton = new ElveZa.ConsoleButton();
            this.acidConcentrationUnitsLabel = new ElveZa.ConsoleLabel();
            this.acidConcentrationTextBox = new ElveZa.ConsoleTextBox2();
            this.acidDropDownBox = new ElveZa.ConsoleDropdown();
            this.nameTextBox = new ElveZa.ConsoleTextBox();
            this.bufferConcentrationLabel = new ElveZa.ConsoleLabel();
            this.nameLabel = new ElveZa.ConsoleLabel();
            this.bufferConcentrationUnitsLabel = new ElveZa.ConsoleLabel();
            this.bufferConcentrationTextBox = new ElveZa.ConsoleTextBox();
            this.acidLabel = new ElveZa.ConsoleLabel();
            this.baseLabel = new ElveZa.ConsoleLabel();
            this.saltOrOrganicLabel = new ElveZa.ConsoleLabel();
            this.aqueousLabel = new ElveZa.ConsoleLabel();
            this.phCalibrationGroupBox = new ElveZa.ConsoleGroupBox();
            this.empiricalDataGrid = new System.Windows.Forms.DataGridView();
            this.PercentAcidColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PercentBaseColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PercentSaltColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PercentAqueousColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pkaTextBox = new ElveZa.ConsoleTextBox();
            this.empiricalDataRadioButton = new ElveZa.ConsoleRadioButton();
            this.pkaRadioButton = new ElveZa.ConsoleRadioButton();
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
            this.organicRadioButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.organicRadioButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.organicRadioButton.ConsoleFontStyle = ElveZa.FontStyleType.LabelText;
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
            this.saltRadioButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.saltRadioButton.Checked = true;
            this.saltRadioButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.saltRadioButton.ConsoleFontStyle = ElveZa.FontStyleType.LabelText;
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
            this.aqueousDetailsButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Dark;
            this.aqueousDetailsButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonText;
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
            this.commentTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Dark;
            this.commentTextBox.ConsoleFontStyle = ElveZa.FontStyleType.LabelText;
            this.commentTextBox.Exclusive = false;
            this.commentTextBox.ForeColor = System.Drawing.Color.Navy;
            this.commentTextBox.HasError = false;
            this.commentTextBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Empty;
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
            this.aqueousDropDownBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Dark;
            this.aqueousDropDownBox.ConsoleFontStyle = ElveZa.FontStyleType.LabelText;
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
            this.commentLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.commentLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.commentLabel.ConsoleFontStyle = ElveZa.FontStyleType.PromptText;
            this.commentLabel.DecimalPlaces = -1;
            this.commentLabel.Exclusive = false;
            this.commentLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.commentLabel.Name = "commentLabel";
            this.commentLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Invariant;
            this.commentLabel.Offline = false;
            this.commentLabel.WordWrap = false;
            // 
            // saltOrOrganicDetailsButton
            // 
            this.saltOrOrganicDetailsButton.BackColor = System.Drawing.Color.White;
            this.saltOrOrganicDetailsButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Dark;
            this.saltOrOrganicDetailsButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonText;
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
            this.saltOrOrganicConcentrationUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.saltOrOrganicConcentrationUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.saltOrOrganicConcentrationUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.PromptText;
            this.saltOrOrganicConcentrationUnitsLabel.DecimalPlaces = -1;
            this.saltOrOrganicConcentrationUnitsLabel.Exclusive = false;
            this.saltOrOrganicConcentrationUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.saltOrOrganicConcentrationUnitsLabel.Name = "saltOrOrganicConcentrationUnitsLabel";
            this.saltOrOrganicConcentrationUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Invariant;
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
            this.saltOrOrganicConcentrationTextBox.Maximum = 10000F;
            this.saltOrOrganicConcentrationTextBox.Minimum = 0F;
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
            this.saltOrOrganicDropDownBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Dark;
            this.saltOrOrganicDropDownBox.ConsoleFontStyle = ElveZa.FontStyleType.LabelText;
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
            this.baseDetailsButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Dark;
            this.baseDetailsButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonText;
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
            this.baseConcentrationUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.baseConcentrationUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.baseConcentrationUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.PromptText;
            this.baseConcentrationUnitsLabel.DecimalPlaces = -1;
            this.baseConcentrationUnitsLabel.Exclusive = false;
            this.baseConcentrationUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.baseConcentrationUnitsLabel.Name = "baseConcentrationUnitsLabel";
            this.baseConcentrationUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Invariant;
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
            this.baseConcentrationTextBox.Maximum = 10000F;
            this.baseConcentrationTextBox.Minimum = 0F;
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
            this.baseDropDownBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Dark;
            this.baseDropDownBox.ConsoleFontStyle = ElveZa.FontStyleType.LabelText;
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
            this.acidDetailsButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Dark;
            this.acidDetailsButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonText;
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
            this.acidConcentrationUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.acidConcentrationUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.acidConcentrationUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.PromptText;
            this.acidConcentrationUnitsLabel.DecimalPlaces = -1;
            this.acidConcentrationUnitsLabel.Exclusive = false;
            this.acidConcentrationUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.acidConcentrationUnitsLabel.Name = "acidConcentrationUnitsLabel";
            this.acidConcentrationUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Invariant;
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
            this.acidConcentrationTextBox.Maximum = 10000F;
            this.acidConcentrationTextBox.Minimum = 0F;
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
            this.acidDropDownBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Dark;
            this.acidDropDownBox.ConsoleFontStyle = ElveZa.FontStyleType.LabelText;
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
            this.nameTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Dark;
            this.nameTextBox.ConsoleFontStyle = ElveZa.FontStyleType.LabelText;
            this.nameTextBox.Exclusive = false;
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.ForeColor = System.Drawing.Color.Navy;
            this.nameTextBox.HasError = false;
            this.nameTextBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Empty;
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
            this.bufferConcentrationLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.bufferConcentrationLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.bufferConcentrationLabel.ConsoleFontStyle = ElveZa.FontStyleType.PromptText;
            this.bufferConcentrationLabel.DecimalPlaces = -1;
            this.bufferConcentrationLabel.Exclusive = false;
            resources.ApplyResources(this.bufferConcentrationLabel, "bufferConcentrationLabel");
            this.bufferConcentrationLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.bufferConcentrationLabel.Name = "bufferConcentrationLabel";
            this.bufferConcentrationLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Invariant;
            this.bufferConcentrationLabel.Offline = false;
            this.bufferConcentrationLabel.WordWrap = false;
            // 
            // nameLabel
            // 
            resources.ApplyResources(this.nameLabel, "nameLabel");
            this.nameLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.nameLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.nameLabel.ConsoleFontStyle = ElveZa.FontStyleType.PromptText;
            this.nameLabel.DecimalPlaces = -1;
            this.nameLabel.Exclusive = false;
            this.nameLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Invariant;
            this.nameLabel.Offline = false;
            this.nameLabel.WordWrap = false;
            // 
            // bufferConcentrationUnitsLabel
            // 
            resources.ApplyResources(this.bufferConcentrationUnitsLabel, "bufferConcentrationUnitsLabel");
            this.bufferConcentrationUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.bufferConcentrationUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.bufferConcentrationUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.PromptText;
            this.bufferConcentrationUnitsLabel.DecimalPlaces = -1;
            this.bufferConcentrationUnitsLabel.Exclusive = false;
            this.bufferConcentrationUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.bufferConcentrationUnitsLabel.Name = "bufferConcentrationUnitsLabel";
            this.bufferConcentrationUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Invariant;
            this.bufferConcentrationUnitsLabel.Offline = false;
            this.bufferConcentrationUnitsLabel.WordWrap = false;
            // 
            // bufferConcentrationTextBox
            // 
            this.bufferConcentrationTextBox.BackColor = System.Drawing.Color.White;
            this.bufferConcentrationTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.bufferConcentrationTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Dark;
            this.bufferConcentrationTextBox.ConsoleFontStyle = ElveZa.FontStyleType.LabelText;
            this.bufferConcentrationTextBox.DecimalPlaces = 0;
            this.bufferConcentrationTextBox.Exclusive = false;
            resources.ApplyResources(this.bufferConcentrationTextBox, "bufferConcentrationTextBox");
            this.bufferConcentrationTextBox.ForeColor = System.Drawing.Color.Navy;
            this.bufferConcentrationTextBox.HasError = false;
            this.bufferConcentrationTextBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Empty;
            this.bufferConcentrationTextBox.InvariantText = "20";
            this.bufferConcentrationTextBox.Maximum = 10000F;
            this.bufferConcentrationTextBox.Minimum = 1F;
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
            this.acidLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.acidLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.acidLabel.ConsoleFontStyle = ElveZa.FontStyleType.LabelLink;
            this.acidLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.acidLabel.DecimalPlaces = -1;
            this.acidLabel.Exclusive = false;
            this.acidLabel.ForeColor = System.Drawing.Color.Blue;
            this.acidLabel.Name = "acidLabel";
            this.acidLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Invariant;
            this.acidLabel.Offline = false;
            this.acidLabel.WordWrap = false;
            this.acidLabel.Click += new System.EventHandler(this.solventLabel_Click);
            // 
            // baseLabel
            // 
            resources.ApplyResources(this.baseLabel, "baseLabel");
            this.baseLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.baseLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.baseLabel.ConsoleFontStyle = ElveZa.FontStyleType.LabelLink;
            this.baseLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.baseLabel.DecimalPlaces = -1;
            this.baseLabel.Exclusive = false;
            this.baseLabel.ForeColor = System.Drawing.Color.Blue;
            this.baseLabel.Name = "baseLabel";
            this.baseLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Invariant;
            this.baseLabel.Offline = false;
            this.baseLabel.WordWrap = false;
            this.baseLabel.Click += new System.EventHandler(this.solventLabel_Click);
            // 
            // saltOrOrganicLabel
            // 
            resources.ApplyResources(this.saltOrOrganicLabel, "saltOrOrganicLabel");
            this.saltOrOrganicLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.saltOrOrganicLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.saltOrOrganicLabel.ConsoleFontStyle = ElveZa.FontStyleType.LabelLink;
            this.saltOrOrganicLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.saltOrOrganicLabel.DecimalPlaces = -1;
            this.saltOrOrganicLabel.Exclusive = false;
            this.saltOrOrganicLabel.ForeColor = System.Drawing.Color.Blue;
            this.saltOrOrganicLabel.Name = "saltOrOrganicLabel";
            this.saltOrOrganicLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Invariant;
            this.saltOrOrganicLabel.Offline = false;
            this.saltOrOrganicLabel.WordWrap = false;
            this.saltOrOrganicLabel.Click += new System.EventHandler(this.solventLabel_Click);
            // 
            // aqueousLabel
            // 
            resources.ApplyResources(this.aqueousLabel, "aqueousLabel");
            this.aqueousLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.aqueousLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.aqueousLabel.ConsoleFontStyle = ElveZa.FontStyleType.LabelLink;
            this.aqueousLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aqueousLabel.DecimalPlaces = -1;
            this.aqueousLabel.Exclusive = false;
            this.aqueousLabel.ForeColor = System.Drawing.Color.Blue;
            this.aqueousLabel.Name = "aqueousLabel";
            this.aqueousLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Invariant;
            this.aqueousLabel.Offline = false;
            this.aqueousLabel.WordWrap = false;
            this.aqueousLabel.Click += new System.EventHandler(this.solventLabel_Click);
            // 
            // phCalibrationGroupBox
            // 
            resources.ApplyResources(this.phCalibrationGroupBox, "phCalibrationGroupBox");
            this.phCalibrationGroupBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.phCalibrationGroupBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.phCalibrationGroupBox.ConsoleFontStyle = ElveZa.FontStyleType.PromptText;
            this.phCalibrationGroupBox.Controls.Add(this.empiricalDataGrid);
            this.phCalibrationGroupBox.Controls.Add(this.pkaTextBox);
            this.phCalibrationGroupBox.Controls.Add(this.empiricalDataRadioButton);
            this.phCalibrationGroupBox.Controls.Add(this.pkaRadioButton);
            this.phCalibrationGroupBox.Exclusive = false;
            this.phCalibrationGroupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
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
            this.empiricalDataGrid.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.empiricalDataGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.SlateGray;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.empiricalDataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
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
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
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
            percentAcidColumnCellStyle.Format = "N1";
            this.PercentAcidColumn.DefaultCellStyle = percentAcidColumnCellStyle;
            resources.ApplyResources(this.PercentAcidColumn, "PercentAcidColumn");
            this.PercentAcidColumn.Name = "PercentAcidColumn";
            this.PercentAcidColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PercentAcidColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PercentBaseColumn
            // 
            percentBaseColumnCellStyle.Format = "N1";
            this.PercentBaseColumn.DefaultCellStyle = percentBaseColumnCellStyle;
            resources.ApplyResources(this.PercentBaseColumn, "PercentBaseColumn");
            this.PercentBaseColumn.Name = "PercentBaseColumn";
            this.PercentBaseColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PercentBaseColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PercentSaltColumn
            // 
            percentSaltColumnCellStyle.Format = "N1";
            this.PercentSaltColumn.DefaultCellStyle = percentSaltColumnCellStyle;
            resources.ApplyResources(this.PercentSaltColumn, "PercentSaltColumn");
            this.PercentSaltColumn.Name = "PercentSaltColumn";
            this.PercentSaltColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PercentSaltColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PercentAqueousColumn
            // 
            percentAqueousColumnCellStyle.Format = "N1";
            this.PercentAqueousColumn.DefaultCellStyle = percentAqueousColumnCellStyle;
            resources.ApplyResources(this.PercentAqueousColumn, "PercentAqueousColumn");
            this.PercentAqueousColumn.Name = "PercentAqueousColumn";
            this.PercentAqueousColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PercentAqueousColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PhColumn
            // 
            phColumnCellStyle.Format = "N1";
            this.PhColumn.DefaultCellStyle = phColumnCellStyle;
            resources.ApplyResources(this.PhColumn, "PhColumn");
            this.PhColumn.Name = "PhColumn";
            this.PhColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PhColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pkaTextBox
            // 
            this.pkaTextBox.BackColor = System.Drawing.Color.White;
            this.pkaTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pkaTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Dark;
            this.pkaTextBox.ConsoleFontStyle = ElveZa.FontStyleType.LabelText;
            this.pkaTextBox.DecimalPlaces = 2;
            this.pkaTextBox.Exclusive = false;
            resources.ApplyResources(this.pkaTextBox, "pkaTextBox");
            this.pkaTextBox.ForeColor = System.Drawing.Color.Navy;
            this.pkaTextBox.HasError = false;
            this.pkaTextBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Empty;
            this.pkaTextBox.InvariantText = "7.00";
            this.pkaTextBox.Maximum = maximumPh;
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
            this.empiricalDataRadioButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.empiricalDataRadioButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.empiricalDataRadioButton.ConsoleFontStyle = ElveZa.FontStyleType.LabelText;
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
            this.pkaRadioButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.pkaRadioButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.pkaRadioButton.ConsoleFontStyle = ElveZa.FontStyleType.LabelText;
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

        #region Controls

        private ConsoleTextBox nameTextBox;
        private ConsoleLabel nameLabel;
        private ConsoleLabel bufferConcentrationUnitsLabel;
        private ConsoleTextBox bufferConcentrationTextBox;
        private ConsoleDropdown acidDropDownBox;
        private ConsoleLabel bufferConcentrationLabel;
        private ConsoleLabel acidLabel;
        private ConsoleLabel acidConcentrationUnitsLabel;
        /// <summary>
        /// The three concentration boxes are read-only and show the chosen solvent's Concentration;
        /// ConcentrationBoxFromDropDown also resets their range and decimals each time it is
        /// called.
        /// </summary>
        private ConsoleTextBox2 acidConcentrationTextBox;
        private ConsoleButton acidDetailsButton;
        private ConsoleButton baseDetailsButton;
        private ConsoleLabel baseConcentrationUnitsLabel;
        private ConsoleTextBox2 baseConcentrationTextBox;
        private ConsoleLabel baseLabel;
        private ConsoleDropdown baseDropDownBox;
        private ConsoleButton saltOrOrganicDetailsButton;
        private ConsoleLabel saltOrOrganicConcentrationUnitsLabel;
        private ConsoleTextBox2 saltOrOrganicConcentrationTextBox;
        private ConsoleLabel saltOrOrganicLabel;
        private ConsoleDropdown saltOrOrganicDropDownBox;
        private ConsoleButton aqueousDetailsButton;
        private ConsoleLabel aqueousLabel;
        private ConsoleDropdown aqueousDropDownBox;
        private ConsoleTextBox commentTextBox;
        private ConsoleLabel commentLabel;
        private ConsoleRadioButton pkaRadioButton;
        private ConsoleRadioButton empiricalDataRadioButton;
        private ConsoleGroupBox phCalibrationGroupBox;
        private ConsoleTextBox pkaTextBox;
        /// <summary>
        /// Code throughout addresses the columns by index: 0 acid %, 1 base %, 2 salt or organic %,
        /// 3 aqueous %, 4 pH.
        /// </summary>
        private System.Windows.Forms.DataGridView empiricalDataGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn PercentAcidColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PercentBaseColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PercentSaltColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PercentAqueousColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhColumn;
        /// <summary>
        /// Row menu, shown by empiricalDataGrid_MouseUp for row-header clicks; its items act on
        /// SelectedRows.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip empiricalDataGridRowContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem CutRowsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CopyRowsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PasteRowsMenuItem;
        private System.Windows.Forms.ToolStripSeparator SeparatorMenuItem;
        private System.Windows.Forms.ToolStripMenuItem InsertRowsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteRowsMenuItem;
        /// <summary>
        /// Cell menu, shown for right-clicks on data cells and attached to the cell editing text
        /// box; its items act on CurrentCell.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip empiricalDataGridCellContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem CopyFieldMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PasteFieldMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RepeatFieldMenuItem;
        /// <summary>
        /// Both radio buttons are wired to saltRadioButton_CheckedChanged, which drives
        /// IsOrganicGradient.
        /// </summary>
        private ConsoleRadioButton saltRadioButton;
        private ConsoleRadioButton organicRadioButton;

        #endregion

        #region Private Member Variables

        /// <summary>
        /// Designer container that the two context menus are created in; released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// True when the text in nameTextBox differs from the loaded buffer system's name;
        /// recomputed by AreControlValuesValid and CopyDataFromControlsToSolvents and exposed
        /// through Renamed.
        /// </summary>
        bool renamed = false;

        /// <summary>
        /// The buffer system being edited. GetSolvents writes the control values back into this
        /// same object, and while it is null the IsSolventModified setter leaves the form title
        /// alone.
        /// </summary>
        protected BufferSystemSolvent bufferSystemSolvent = null;
        /// <summary>
        /// Current component solvents. Each may be a library entry, a solvent returned by the
        /// details form, or null. ReplaceSolvent and SolventFromDropDown reassign these fields, so
        /// code that needs the current solvent reads the field again after calling them.
        /// </summary>
        protected Solvent acidSolvent = null;
        protected Solvent baseSolvent = null;
        protected Solvent saltOrOrganicSolvent = null;
        protected Solvent aqueousSolvent = null;
        /// <summary>
        /// Displayed text of the last cell copied with the cell menu or Ctrl+C; while it is empty,
        /// pasting does nothing.
        /// </summary>
        protected String empiricalDataGridCopiedCell = "";
        /// <summary>
        /// Detached rows holding the formatted values of the last cut or copied rows; the Paste
        /// rows item is enabled only while this list has entries.
        /// </summary>
        protected List<DataGridViewRow> empiricalDataGridCopiedRows = new List<DataGridViewRow>();

        /// <summary>
        /// Gets and sets a value indicating whether the solvents have been modified since being set.
        /// </summary>
        public bool IsSolventModified
        {
            get
            {
                return isSolventModified;
            }
            set
            {
                isSolventModified = value;

                // Before SetSolvents has stored a buffer system the flag is still kept, but the
                // title is not touched.
                if (bufferSystemSolvent == null)
                    return;

                // The title is the localized dialog name, with the localized "Modified" word
                // appended while there are unsaved changes; it is written only when it differs
                // from the current title.
                String text = Resources.GetString("BufferSystemDetails");
                if (isSolventModified)
                    text += " " + Resources.GetString("Modified");
                if (ParentForm.Text != text)
                    ParentForm.Text = text;
            }
        } 

        /// <summary>
        /// Library access shared by every lookup, add and library-form call in this control.
        /// </summary>
        protected SolventManager solventManager = new SolventManager();
        /// <summary>
        /// Re-entrancy guard, true while a drop-down is being refilled, so
        /// dropDownBox_SelectedIndexChanged skips its own refill if it runs during a fill.
        /// </summary>
        protected bool inPopulateSolventDropDownBoxes = false;

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes the class.
        /// </summary>
        public BufferSystemDetailsControl()
        {
            // Must run first, since every line below reads controls it creates.
            InitializeComponent();

            // Applies the shared console background style to the whole control tree.
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Control);

            // Right-aligns the label so its right edge sits at x = 265 whatever its localized
            // width; a label 120 pixels wide lands at x = 145.
            bufferConcentrationLabel.Location = new Point(265 - bufferConcentrationLabel.Size.Width, bufferConcentrationLabel.Location.Y);

            // Each details button image is read back as a Bitmap; pixels of exactly RGB(255, 0,
            // 255) are made transparent and the image is assigned back to the button.
            Bitmap detailsButtonImage = (Bitmap)acidDetailsButton.Image;
            detailsButtonImage.MakeTransparent(System.Drawing.Color.FromArgb(255, 0, 255));
            acidDetailsButton.Image = detailsButtonImage;

            detailsButtonImage = (Bitmap)baseDetailsButton.Image;
            detailsButtonImage.MakeTransparent(System.Drawing.Color.FromArgb(255, 0, 255));
            baseDetailsButton.Image = detailsButtonImage;

            detailsButtonImage = (Bitmap)saltOrOrganicDetailsButton.Image;
            detailsButtonImage.MakeTransparent(System.Drawing.Color.FromArgb(255, 0, 255));
            saltOrOrganicDetailsButton.Image = detailsButtonImage;

            detailsButtonImage = (Bitmap)aqueousDetailsButton.Image;
            detailsButtonImage.MakeTransparent(System.Drawing.Color.FromArgb(255, 0, 255));
            aqueousDetailsButton.Image = detailsButtonImage;

            // Fixed 24 x 22 size; the custom Paint handlers center the image inside this area.
            acidDetailsButton.Size = new Size(24, 22);
            baseDetailsButton.Size = new Size(24, 22);
            saltOrOrganicDetailsButton.Size = new Size(24, 22);
            aqueousDetailsButton.Size = new Size(24, 22);

            // The Tag links each clickable label to its drop-down, which solventLabel_Click reads
            // to open the matching details form.
            acidLabel.Tag = acidDropDownBox;
            baseLabel.Tag = baseDropDownBox;
            saltOrOrganicLabel.Tag = saltOrOrganicDropDownBox;
            aqueousLabel.Tag = aqueousDropDownBox;
        }

        /// <summary>
        /// Sets the solvents to be modified.
        /// </summary>
        /// <returns>True if sucessful, false if an error occurred.</returns>
        public bool SetSolvents(BufferSystemSolvent _bufferSystemSolvent, Solvent _acidSolvent, Solvent _baseSolvent, Solvent _saltOrOrganicSolvent, Solvent _aqueousSolvent)
        {
            try
            {
                // A null buffer system fails at once without changing any field.
                if (_bufferSystemSolvent == null)
                    return false;

                // The objects are stored by reference; later edits and GetSolvents work on these
                // same instances.
                bufferSystemSolvent = _bufferSystemSolvent;
                acidSolvent = _acidSolvent;
                baseSolvent = _baseSolvent;
                saltOrOrganicSolvent = _saltOrOrganicSolvent;
                aqueousSolvent = _aqueousSolvent;

                // The mode is set before the drop-downs are filled so the third box lists the
                // matching library type; only a Type of exactly "Modifier" selects organic mode.
                if (_saltOrOrganicSolvent != null)
                    IsOrganicGradient = (_saltOrOrganicSolvent.Type == "Modifier");

                // Order matters: boxes must be filled and selected before
                // CopyDataFromSolventsToControls, which reads SelectedIndex to decide whether a
                // component has no listed entry.
                if (!PopulateSolventDropDownBoxes(true))
                    return false;

                if (!CopyDataFromSolventsToControls())
                    return false;

                if (!ConfigureControlsBasedOnSolvents())
                    return false;

                // A permanent buffer system keeps its name fixed.
                nameTextBox.Enabled = !bufferSystemSolvent.Permanent;
                // A buffer system still carrying the localized default new name has never been
                // saved. It starts out marked modified and is the only case where salt versus
                // organic may be switched. This assignment also replaces the modified flag that
                // the loading steps above set as a side effect.
                bool needToCreate = (bufferSystemSolvent.Name == Resources.GetString("NewBufferSystemName"));
                IsSolventModified = needToCreate;
                saltRadioButton.Enabled = needToCreate;
                organicRadioButton.Enabled = needToCreate;

                return true;
            }
            catch (Exception)
            {
            }
            // Any exception while loading is swallowed and reported as false.
            return false;
        }

        #endregion

        #region Solvent Routines

        /// <summary>
        /// Populates the solvent drop down boxes with solvents from the database.
        /// </summary>
        /// <returns>True if sucessful, false if an error occurred.</returns>
        protected bool PopulateSolventDropDownBoxes(bool withAsterisk)
        {
            // Every box is attempted even after one fails, and the result is false if any fill
            // failed. The third box goes through the drop-down overload, which picks Salt or
            // Modifier from the current mode.
            bool result = true;
            if (!PopulateSolventDropDownBox("Acid", withAsterisk)) result = false;
            if (!PopulateSolventDropDownBox("Base", withAsterisk)) result = false;
            if (!PopulateSolventDropDownBox(saltOrOrganicDropDownBox, withAsterisk)) result = false;
            if (!PopulateSolventDropDownBox("Aqueous", withAsterisk)) result = false;
            return result;
        }

        /// <summary>
        /// Populates the solvent 'type' drop down boxes with solvents from the database.
        /// </summary>
        /// <param name="solventType">Acid, Base, Salt, or Aqueous</param>
        /// <param name="withAsterisk">Whether to mark the solvent with an asterisk if it has been modified.</param>
        /// <returns>True if sucessful, false if an error occurred.</returns>
        protected bool PopulateSolventDropDownBox(String solventType, bool withAsterisk)
        {
            // Maps a type name to its box and solvent field; an unknown name returns false before
            // any box is touched.
            ConsoleDropdown dropDownBox = null;
            Solvent solvent = null;
            try
            {
                switch (solventType)
                {
                    case "Acid":
                        dropDownBox = acidDropDownBox;
                        solvent = acidSolvent;
                        break;
                    case "Base":
                        dropDownBox = baseDropDownBox;
                        solvent = baseSolvent;
                        break;
                    // This overload passes the literal "Salt" as the library type for the third
                    // box; the drop-down overload chooses between "Salt" and "Modifier" itself.
                    case "Salt":
                        dropDownBox = saltOrOrganicDropDownBox;
                        solvent = saltOrOrganicSolvent;
                        break;
                    case "Aqueous":
                        dropDownBox = aqueousDropDownBox;
                        solvent = aqueousSolvent;
                        break;
                    default:
                        return false;
                }
            }
            catch (Exception) { }

            return PopulateSolventDropDownBox(solventType, dropDownBox, solvent, withAsterisk);
        }

        /// <summary>
        /// Populates the solvent drop down box with solvents from the database.
        /// </summary>
        /// <param name="dropDownBox">The solvent drop down box to populate.</param>
        /// <returns>True if sucessful, false if an error occurred.</returns>
        protected bool PopulateSolventDropDownBox(ConsoleDropdown dropDownBox, bool withAsterisk)
        {
            // Reverse of the string overload: identifies the box by reference and, for the third
            // box, asks the library for Modifier or Salt according to IsOrganicGradient. A control
            // that is none of the four boxes returns false.
            String solventType = null;
            Solvent solvent = null;
            try
            {
                if (dropDownBox == acidDropDownBox)
                {
                    solventType = "Acid";
                    solvent = acidSolvent;
                }
                else if (dropDownBox == baseDropDownBox)
                {
                    solventType = "Base";
                    solvent = baseSolvent;
                }
                else if (dropDownBox == saltOrOrganicDropDownBox)
                {
                    solventType = IsOrganicGradient ? "Modifier" : "Salt";
                    solvent = saltOrOrganicSolvent;
                }
                else if (dropDownBox == aqueousDropDownBox)
                {
                    solventType = "Aqueous";
                    solvent = aqueousSolvent;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
            }
            return PopulateSolventDropDownBox(solventType, dropDownBox, solvent, withAsterisk);
        }

        protected bool PopulateSolventDropDownBox(String solventType, ConsoleDropdown dropDownBox, Solvent solvent, bool withAsterisk)
        {
            try
            {
                // Raised for the whole fill and lowered on both the success and the failure path.
                inPopulateSolventDropDownBoxes = true;
                dropDownBox.Items.Clear();

                // Sorting is on only while the library names are added and is turned off
                // afterwards, so entries inserted at index 0 later stay at the top instead of
                // being sorted in.
                dropDownBox.Sorted = true;

                List<Solvent> solvents = solventManager.GetSolventsByType(solventType);
                foreach (Solvent solventTemp in solvents)
                {
                    // Disabled library solvents are left out of the list.
                    if (solventTemp.Enabled)
                        dropDownBox.Items.Add(solventTemp.Name);
                }
                dropDownBox.Sorted = false;

                // The localized New... entry goes in ahead of the library names.
                dropDownBox.Items.Insert(0, Resources.GetString("NewDotDotDot"));

                String star = Resources.GetString("AsteriskSpace");

                // Three outcomes. With no solvent or no name, nothing is selected. A solvent that
                // is missing from the library or differs from it gets an asterisk-prefixed entry
                // at the top, selected, but only when withAsterisk is true; otherwise the box
                // stays with no selection. An unchanged library solvent is selected by exact name,
                // which gives -1 when the name is not listed, for example when it is disabled.
                if (solvent == null || string.IsNullOrEmpty(solvent.Name))
                {
                    dropDownBox.SelectedIndex = -1;
                }
                else if (StarSolventName(solvent))
                {
                    if (withAsterisk)
                    {
                        dropDownBox.Items.Insert(0, star + solvent.Name);
                        dropDownBox.SelectedIndex = 0;
                    }
                }
                else
                {
                    dropDownBox.SelectedIndex = dropDownBox.FindStringExact(solvent.Name);
                }

                inPopulateSolventDropDownBoxes = false;

                return true;
            }
            catch (Exception)
            {
            }
            inPopulateSolventDropDownBoxes = false;

            return false;
        }

        /// <summary>
        /// Determines whether to star a solvent in drop down box based on the solvent differing
        /// from the one in the library.
        /// </summary>
        /// <param name="solvent">Solvent to check.</param>
        /// <returns>True to add the star, false not to.</returns>
        protected bool StarSolventName(Solvent solvent)
        {
            // A solvent is starred when no library entry has its name, or when the entry with that
            // name is not IsEquivalent to it.
            Solvent solventTemp = solventManager.GetSolventByName(solvent.Name);
            if (solventTemp == null)
                return true;
            return (!solventTemp.IsEquivalent(solvent));
        }

        /// <summary>
        /// Copies the information from the Solvent objects to the GUI controls.
        /// </summary>
        /// <returns>True if sucessful, false if an error occurred.</returns>
        protected bool CopyDataFromSolventsToControls()
        {
            try
            {
                // Copies the stored objects into the controls; the drop-downs must already be
                // filled.
                nameTextBox.Text = bufferSystemSolvent.Name;
                bufferConcentrationTextBox.Value = (float)bufferSystemSolvent.Concentration;
                // No selection means the component has no listed entry: the concentration shows 0
                // and the selection handler runs once with a null event argument to settle the
                // field and refill the box. Otherwise the concentration comes from the stored
                // solvent.
                if (acidDropDownBox.SelectedIndex == -1)
                {
                    acidConcentrationTextBox.Value = 0;
                    dropDownBox_SelectedIndexChanged(acidDropDownBox, null);
                }
                else
                    acidConcentrationTextBox.Value = (float)acidSolvent.Concentration;

                if (baseDropDownBox.SelectedIndex == -1)
                {
                    baseConcentrationTextBox.Value = 0;
                    dropDownBox_SelectedIndexChanged(baseDropDownBox, null);
                }
                else
                    baseConcentrationTextBox.Value = (float)baseSolvent.Concentration;

                if (saltOrOrganicDropDownBox.SelectedIndex == -1)
                {
                    saltOrOrganicConcentrationTextBox.Value = 0;
                    dropDownBox_SelectedIndexChanged(saltOrOrganicDropDownBox, null);
                }
                else
                    saltOrOrganicConcentrationTextBox.Value = (float)saltOrOrganicSolvent.Concentration;

                // The aqueous component has no concentration box, so only the handler runs.
                if (aqueousDropDownBox.SelectedIndex == -1)
                    dropDownBox_SelectedIndexChanged(aqueousDropDownBox, null);

                // The multi-line box needs CRLF breaks, so a '\r' is inserted before each bare
                // '\n' and an existing "\r\n" is left alone. Example: "a\nb" becomes "a\r\nb",
                // while "a\r\nb" is unchanged. pc starts at Char.MaxValue, so a leading '\n' also
                // gets its '\r'.
                String commentSubstr = String.Empty;
                for (int i = 0; i < bufferSystemSolvent.Comment.Length; i++)
                {
                    char c = bufferSystemSolvent.Comment[i];
                    char pc = Char.MaxValue;
                    if (i > 0)
                        pc = bufferSystemSolvent.Comment[i - 1];
                    if (c == '\n' && pc != '\r')
                        commentSubstr += '\r';
                    commentSubstr += c;
                }

                commentTextBox.Text = commentSubstr;

                // Both radio buttons are set from the same flag, so one of them ends up checked.
                pkaRadioButton.Checked = bufferSystemSolvent.UsePka;
                pkaTextBox.Value = bufferSystemSolvent.Pka;

                empiricalDataRadioButton.Checked = !bufferSystemSolvent.UsePka;

                // The grid is rebuilt from the stored table. Percentages are written as F1 text
                // and pH as F2, and a negative pH shows as an empty cell that must be filled
                // before saving.
                empiricalDataGrid.Rows.Clear();

                foreach (BufferSystemSolvent.PhCalibrationTableRow rowTemp in bufferSystemSolvent.PhCalibrationTable)
                {
                    empiricalDataGrid.Rows.Add(rowTemp.percentAcid.ToString("F1", AcquityResources.NumericFormat), rowTemp.percentBase.ToString("F1", AcquityResources.NumericFormat),
                        rowTemp.percentSalt.ToString("F1", AcquityResources.NumericFormat), rowTemp.percentAqueous.ToString("F1", AcquityResources.NumericFormat), rowTemp.ph < 0 ? "" : rowTemp.ph.ToString("F2", AcquityResources.NumericFormat));
                }
                UpdatePhCalibrationTableRowNumbers();
                empiricalDataGrid.ClearSelection();
                // Past 100 rows the user can no longer add rows; empiricalDataGrid_UserDeletedRow
                // turns adding back on.
                if (empiricalDataGrid.Rows.Count > 100)
                    empiricalDataGrid.AllowUserToAddRows = false;

                // The stored mode takes precedence over the one inferred from the third solvent's
                // type in SetSolvents. Its setter refills the third box with withAsterisk false.
                IsOrganicGradient = bufferSystemSolvent.UseOrganic;

                return true;
            }
            catch (Exception)
            { 
            }
            return false;
        }

        /// <summary>
        /// Writes 1-based numbers into the headers of the data rows only, so the placeholder row
        /// below them stays unnumbered; called after inserts, deletes, pastes and added rows.
        /// </summary>
        protected void UpdatePhCalibrationTableRowNumbers()
        {
            for (int i = 0; i <= GetPhCalibrationTableLastRowIndex(); i++)
                empiricalDataGrid.Rows[i].HeaderCell.Value = String.Format("{0:D}", i + 1);
        }

        /// <summary>
        /// Index of the last row holding data. While adding is allowed the grid keeps a blank
        /// placeholder row at the end, and that last row counts as data only if one of its five
        /// cells has formatted text. Example: three data rows plus an empty placeholder give Count
        /// 4 and a result of 2. A grid with only the placeholder, or with no rows, gives -1.
        /// </summary>
        protected int GetPhCalibrationTableLastRowIndex()
        {
            if (empiricalDataGrid.Rows.Count <= 0)
                return -1;

            for (int i = 0; i < 5; i++)
            {
                if (empiricalDataGrid.Rows[empiricalDataGrid.Rows.Count - 1].Cells[i].FormattedValue.ToString().Length > 0)
                    return empiricalDataGrid.Rows.Count - 1;
            }
            return empiricalDataGrid.Rows.Count - 2;
        }

        /// <summary>
        /// Either enables or disables GUI controls based on the type of solvent.
        /// </summary>
        /// <returns>True if sucessful, false if an error occurred.</returns>
        protected bool ConfigureControlsBasedOnSolvents()
        {
            try
            {
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        #endregion

        #region Control Events

        protected void nameTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The listed punctuation is swallowed and never reaches the name. Any other key,
            // including Backspace, marks the buffer system modified.
            switch (e.KeyChar)
            {
                case '"':
                case '&':
                case '\'':
                case '*':
                case '<':
                case '>':
                case '[':
                case ']':
                    e.Handled = true;
                    break;
                default:
                    IsSolventModified = true;
                    break;
            }
        }

        protected void bufferConcentrationTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any key press counts as a change, whether or not the text ends up different.
            IsSolventModified = true;
        }

        protected string SolventTypeFromDropDown(ConsoleDropdown dropDownBox)
        {
            // Library type for a box. For the third box it follows IsOrganicGradient, and for any
            // other control it is null.
            string theType = null;
            if (dropDownBox == acidDropDownBox) theType = "Acid";
            else if (dropDownBox == baseDropDownBox) theType = "Base";
            else if (dropDownBox == saltOrOrganicDropDownBox) theType = IsOrganicGradient ? "Modifier" : "Salt";
            else if (dropDownBox == aqueousDropDownBox) theType = "Aqueous";
            return theType;
        }

        protected Solvent SolventFromDropDown(ConsoleDropdown dropDownBox)
        {
            // Returns the box's solvent field or, when that field is null, a new Solvent with the
            // box's type that is not stored in any field.
            Solvent theSolvent = null;
            Solvent tempSolvent = null;
            if (dropDownBox == acidDropDownBox)
            {
                if (acidSolvent == null)
                    tempSolvent = new Solvent();
                else
                    theSolvent = acidSolvent;
            }
            else if (dropDownBox == baseDropDownBox)
            {
                if (baseSolvent == null)
                    tempSolvent = new Solvent();
                else
                    theSolvent = baseSolvent;
            }
            else if (dropDownBox == saltOrOrganicDropDownBox)
            {
                // Side effect: a third solvent of the wrong kind for the radio buttons is dropped
                // from its field. With salt checked, any Type other than "Salt" is dropped. With
                // organic checked, a "Salt" solvent is dropped, and a new solvent of the right
                // type is returned instead.
                if (saltOrOrganicSolvent != null)
                {
                    if ((saltRadioButton.Checked && String.Compare(saltOrOrganicSolvent.Type, "Salt") != 0) ||
                        (!saltRadioButton.Checked && String.Compare(saltOrOrganicSolvent.Type, "Salt") == 0))
                        saltOrOrganicSolvent = null;
                }

                if (saltOrOrganicSolvent == null)
                    tempSolvent = new Solvent();
                else
                    theSolvent = saltOrOrganicSolvent;
            }
            else if (dropDownBox == aqueousDropDownBox)
            {
                if (aqueousSolvent == null)
                    tempSolvent = new Solvent();
                else
                    theSolvent = aqueousSolvent;
            }
            if (tempSolvent != null)
            {
                tempSolvent.Type = SolventTypeFromDropDown(dropDownBox);
                theSolvent = tempSolvent;
            }
            return theSolvent;
        }

        protected Solvent ReplaceSolvent(ConsoleDropdown dropDownBox, Solvent newSolvent)
        {
            // Stores the solvent in the field for the box and returns it, so callers can write
            // solvent = ReplaceSolvent(...). The value is null when a library lookup by name finds
            // nothing.
            if (dropDownBox == acidDropDownBox) acidSolvent = newSolvent;
            else if (dropDownBox == baseDropDownBox) baseSolvent = newSolvent;
            else if (dropDownBox == saltOrOrganicDropDownBox) saltOrOrganicSolvent = newSolvent;
            else if (dropDownBox == aqueousDropDownBox) aqueousSolvent = newSolvent;
            return newSolvent;
        }

        protected ConsoleTextBox2 ConcentrationBoxFromDropDown(ConsoleDropdown dropDownBox)
        {
            // Returns the concentration box for a drop-down; the aqueous box has none and yields
            // null.
            ConsoleTextBox2 theBox = null;
            if (dropDownBox == acidDropDownBox) theBox = acidConcentrationTextBox;
            else if (dropDownBox == baseDropDownBox) theBox = baseConcentrationTextBox;
            else if (dropDownBox == saltOrOrganicDropDownBox) theBox = saltOrOrganicConcentrationTextBox;

            if (theBox != null)
            {
                // In organic mode the third component is a percentage with one decimal in 0 to
                // 100. Everything else is a whole number in 0 to 10000.
                bool organicGradientPercentage = (theBox == saltOrOrganicConcentrationTextBox && IsOrganicGradient);
                theBox.DecimalPlaces = (organicGradientPercentage ? 1 : 0);
                theBox.Minimum = 0;
                theBox.Maximum = (organicGradientPercentage ? 100 : 10000);
            }

            return theBox;
        }

        protected void dropDownBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs from DropDownClosed and from CopyDataFromSolventsToControls, not from an
            // index-change event.
            ConsoleDropdown dropDownBox = sender as ConsoleDropdown;
            if (dropDownBox == null) return;
            // For the four boxes this is never null, since a missing field gives a new typed
            // solvent.
            Solvent solvent = SolventFromDropDown(dropDownBox);
            if (solvent == null) return;
            string star = Resources.GetString("AsteriskSpace");
            // Choosing New... opens the details form for a new solvent. If the current solvent is
            // unsaved or differs from the library, the user is asked first, and answering No
            // abandons the action.
            if (dropDownBox.Text == Resources.GetString("NewDotDotDot"))
            {
                if (!NeedToSaveToLibrary(solvent) || AskToSaveSolventToLibrary(solvent, false, true))
                    ShowSolventDetailsForm(dropDownBox, solvent);
            }
            else
            {
                // Text equal to the asterisk entry means the edited solvent is kept as it is.
                if (dropDownBox.Text != star + solvent.Name)
                {
                    if (dropDownBox.Text == solvent.Name)
                    {
                        // Picking the plain name of the current solvent reverts to the library
                        // copy, after a revert prompt if it has unsaved edits. Any other non-empty
                        // text is a different solvent and asks the save-differing question first.
                        // Both paths replace the field with the library entry of the chosen name,
                        // and empty text changes nothing.
                        if (!NeedToSaveToLibrary(solvent) || AskToSaveSolventToLibrary(solvent, true, false))
                            solvent = ReplaceSolvent(dropDownBox, solventManager.GetSolventByName(dropDownBox.Text));
                    }
                    else
                        if (dropDownBox.Text.Length > 0 && (!NeedToSaveToLibrary(solvent) || AskToSaveSolventToLibrary(solvent, false, true)))
                            solvent = ReplaceSolvent(dropDownBox, solventManager.GetSolventByName(dropDownBox.Text));
                }
            }
            // The refill restores the asterisk entry and the selection for the solvent that may
            // have been replaced; it is skipped while a fill is in progress.
            if (!inPopulateSolventDropDownBoxes) PopulateSolventDropDownBox(dropDownBox, true);

            // Read again, because ReplaceSolvent or the details form may have swapped the field.
            solvent = SolventFromDropDown(dropDownBox);
            ConsoleTextBox2 concentrationBox = ConcentrationBoxFromDropDown(dropDownBox);
            // An empty name shows 0 instead of the solvent's concentration.
            if (concentrationBox != null)
                concentrationBox.Value = (solvent.Name.Length > 0 ? solvent.Concentration : 0);

            // Marks the buffer system modified on every call, even when the user kept the same
            // choice.
            IsSolventModified = true;
        }

        protected void acidDetailsButton_Click(object sender, EventArgs e)
        {
            // A save offer appears only for a named solvent that is missing from the library or
            // differs from its entry, and Yes adds it with true as the second argument. The
            // library form then opens filtered to acids, and afterwards every box is refilled to
            // pick up changes made there.
            if (acidSolvent != null && acidSolvent.Name.Length > 0 && !(solventManager.GetSolventByName(acidSolvent.Name) != null && !solventManager.SolventExistsInDatabaseButDiffers(acidSolvent)))
	            if (AskToSaveSolventToLibrary(acidSolvent, false, false))
	                solventManager.AddSolvent(acidSolvent, true);
            ShowSolventLibraryForm("ACID");
            PopulateSolventDropDownBoxes(true);
        }

        protected void baseDetailsButton_Click(object sender, EventArgs e)
        {
            // Same sequence as the acid button, with the library form filtered to bases.
            if (baseSolvent != null && baseSolvent.Name.Length > 0 && !(solventManager.GetSolventByName(baseSolvent.Name) != null && !solventManager.SolventExistsInDatabaseButDiffers(baseSolvent)))
	            if (AskToSaveSolventToLibrary(baseSolvent, false, false))
	                solventManager.AddSolvent(baseSolvent, true);
            ShowSolventLibraryForm("BASE");
            PopulateSolventDropDownBoxes(true);
        }

        protected void saltDetailsButton_Click(object sender, EventArgs e)
        {
            if (saltOrOrganicSolvent != null && saltOrOrganicSolvent.Name.Length > 0 && !(solventManager.GetSolventByName(saltOrOrganicSolvent.Name) != null && !solventManager.SolventExistsInDatabaseButDiffers(saltOrOrganicSolvent)))
	            if (AskToSaveSolventToLibrary(saltOrOrganicSolvent, false, false))
	                solventManager.AddSolvent(saltOrOrganicSolvent, true);
            // The library filter follows the mode: ORGANIC or SALT.
            ShowSolventLibraryForm(IsOrganicGradient ? "ORGANIC" : "SALT");
            PopulateSolventDropDownBoxes(true);
        }

        protected void aqueousDetailsButton_Click(object sender, EventArgs e)
        {
            // Same sequence as the acid button, with the library form filtered to aqueous
            // solvents.
            if (aqueousSolvent != null && aqueousSolvent.Name.Length > 0 && !(solventManager.GetSolventByName(aqueousSolvent.Name) != null && !solventManager.SolventExistsInDatabaseButDiffers(aqueousSolvent)))
                if (AskToSaveSolventToLibrary(aqueousSolvent, false, false))
                    solventManager.AddSolvent(aqueousSolvent, true);
            ShowSolventLibraryForm("AQUEOUS");
            PopulateSolventDropDownBoxes(true);
        }

        protected void commentTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A shorter blocked set than the name box: '*', '[' and ']' are allowed in comments.
            switch (e.KeyChar)
            {
                case '"':
                case '&':
                case '\'':
                case '<':
                case '>':
                    e.Handled = true;
                    break;

                default:
                    IsSolventModified = true;
                    break;
            }
        }

        protected void pkaRadioButton_Click(object sender, EventArgs e)
        {
            // Counts as a change only when the stored buffer system does not already use pKa; it
            // compares against the stored flag, not the other radio button.
            if (!bufferSystemSolvent.UsePka)
            {
                IsSolventModified = true;
            }
        }

        protected void pkaTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            IsSolventModified = true;
        }

        protected void empiricalDataRadioButton_Click(object sender, EventArgs e)
        {
            // Counts as a change only when the stored buffer system uses pKa.
            if (bufferSystemSolvent.UsePka)
            {
                IsSolventModified = true;
            }

            // When the table has no data rows, the user is offered nine starter rows.
            if (GetPhCalibrationTableLastRowIndex() == -1)
            {
                if (ElveZa.Sol.SolMessageBox.Show(1.5f, Resources.GetString("Question_FillEmpiricalDataTable"), Resources.GetString("BufferSystemDetails"), MessageBoxButtons.YesNo, ElveZa.Sol.SolMessageBox.MessageType.Ask, BackColor) == DialogResult.Yes)
                {
                    // Starter grid: acid/base percentages 2/18, 10/10 and 18/2, each at 0, 25 and
                    // 50 percent salt, with aqueous making up the rest so each row sums to 100
                    // (for example 2 + 18 + 25 + 55). Every pH is -1, which the grid shows as an
                    // empty cell for the user to fill in.
                    List<BufferSystemSolvent.PhCalibrationTableRow> phCalibrationTable = new List<BufferSystemSolvent.PhCalibrationTableRow>();
                    BufferSystemSolvent.PhCalibrationTableRow rowTemp = null;
                    rowTemp = new BufferSystemSolvent.PhCalibrationTableRow();
                    rowTemp.percentAcid = 2;
                    rowTemp.percentBase = 18;
                    rowTemp.percentSalt = 0;
                    rowTemp.percentAqueous = 80;
                    rowTemp.ph = -1;
                    phCalibrationTable.Add(rowTemp);
                    rowTemp = new BufferSystemSolvent.PhCalibrationTableRow();
                    rowTemp.percentAcid = 10;
                    rowTemp.percentBase = 10;
                    rowTemp.percentSalt = 0;
                    rowTemp.percentAqueous = 80;
                    rowTemp.ph = -1;
                    phCalibrationTable.Add(rowTemp);
                    rowTemp = new BufferSystemSolvent.PhCalibrationTableRow();
                    rowTemp.percentAcid = 18;
                    rowTemp.percentBase = 2;
                    rowTemp.percentSalt = 0;
                    rowTemp.percentAqueous = 80;
                    rowTemp.ph = -1;
                    phCalibrationTable.Add(rowTemp);
                    rowTemp = new BufferSystemSolvent.PhCalibrationTableRow();
                    rowTemp.percentAcid = 2;
                    rowTemp.percentBase = 18;
                    rowTemp.percentSalt = 25;
                    rowTemp.percentAqueous = 55;
                    rowTemp.ph = -1;
                    phCalibrationTable.Add(rowTemp);
                    rowTemp = new BufferSystemSolvent.PhCalibrationTableRow();
                    rowTemp.percentAcid = 10;
                    rowTemp.percentBase = 10;
                    rowTemp.percentSalt = 25;
                    rowTemp.percentAqueous = 55;
                    rowTemp.ph = -1;
                    phCalibrationTable.Add(rowTemp);
                    rowTemp = new BufferSystemSolvent.PhCalibrationTableRow();
                    rowTemp.percentAcid = 18;
                    rowTemp.percentBase = 2;
                    rowTemp.percentSalt = 25;
                    rowTemp.percentAqueous = 55;
                    rowTemp.ph = -1;
                    phCalibrationTable.Add(rowTemp);
                    rowTemp = new BufferSystemSolvent.PhCalibrationTableRow();
                    rowTemp.percentAcid = 2;
                    rowTemp.percentBase = 18;
                    rowTemp.percentSalt = 50;
                    rowTemp.percentAqueous = 30;
                    rowTemp.ph = -1;
                    phCalibrationTable.Add(rowTemp);
                    rowTemp = new BufferSystemSolvent.PhCalibrationTableRow();
                    rowTemp.percentAcid = 10;
                    rowTemp.percentBase = 10;
                    rowTemp.percentSalt = 50;
                    rowTemp.percentAqueous = 30;
                    rowTemp.ph = -1;
                    phCalibrationTable.Add(rowTemp);
                    rowTemp = new BufferSystemSolvent.PhCalibrationTableRow();
                    rowTemp.percentAcid = 18;
                    rowTemp.percentBase = 2;
                    rowTemp.percentSalt = 50;
                    rowTemp.percentAqueous = 30;
                    rowTemp.ph = -1;
                    phCalibrationTable.Add(rowTemp);

                    // The rows go straight into the grid; the pH cells stay empty because each
                    // row's pH is negative.
                    for (int i = 0; i < phCalibrationTable.Count; i++)
                    {
                        empiricalDataGrid.Rows.Add(phCalibrationTable[i].percentAcid.ToString("F1", AcquityResources.NumericFormat), phCalibrationTable[i].percentBase.ToString("F1", AcquityResources.NumericFormat),
                            phCalibrationTable[i].percentSalt.ToString("F1", AcquityResources.NumericFormat), phCalibrationTable[i].percentAqueous.ToString("F1", AcquityResources.NumericFormat),
                            phCalibrationTable[i].ph < 0 ? "" : rowTemp.ph.ToString("F2", AcquityResources.NumericFormat));
                    }
                }
            }
        }

        protected void empiricalDataGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl shortcuts: D repeats the current cell down its column, C copies it and V pastes
            // into it. EndEdit first commits text still being typed so the commands see it, and
            // they act only when the current cell is a data cell in columns 0 to 4.
            if(e.Control)
            {
                empiricalDataGrid.EndEdit();
                if (empiricalDataGrid.CurrentCell.RowIndex >= 0 && empiricalDataGrid.CurrentCell.RowIndex <= GetPhCalibrationTableLastRowIndex() && empiricalDataGrid.CurrentCell.ColumnIndex >= 0 && empiricalDataGrid.CurrentCell.ColumnIndex <= 4)
                {
                    if (e.KeyCode == Keys.D)
                        RepeatFieldMenuItem_Click(null, null);
                    else if (e.KeyCode == Keys.C)
                        CopyFieldMenuItem_Click(null, null);
                    else if (e.KeyCode == Keys.V)
                        PasteFieldMenuItem_Click(null, null);
                }
            }
        }

        protected void empiricalDataGrid_EditingControlShowing(Object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // All columns are text box columns, so the editing control is a TextBox. Hooking its
            // KeyDown lets the Ctrl shortcuts work during editing, and the cell menu replaces the
            // text box's own context menu.
            TextBox textBox = (TextBox)e.Control;
            textBox.KeyDown += new KeyEventHandler(empiricalDataGrid_KeyDown);
            textBox.ContextMenuStrip = empiricalDataGridCellContextMenuStrip;
        }

        protected void empiricalDataGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Autofill happens only when editing starts in the placeholder row below the data.
            if (e.RowIndex <= GetPhCalibrationTableLastRowIndex())
                return;

            // This is just a nicity that autofills in the next row when you start editing
            // so you don't have to retype the % acid/base/salt/aqueous
            for (int i = 0; i < 5; i++)
            {
                if (i != e.ColumnIndex)
                {
                    // Rows 0 and 1 get fixed defaults of 100 % acid, 0 % for the next three
                    // columns and pH 7. From row 2 on, each cell copies the one above it. The cell
                    // being edited is left for the user.
                    if (e.RowIndex <= 1)
                    {
                        if (i == 0)
                            empiricalDataGrid.Rows[e.RowIndex].Cells[i].Value = Convert.ToString(100.0f, AcquityResources.NumericFormat);
                        else if (i >= 1 && i <= 3)
                            empiricalDataGrid.Rows[e.RowIndex].Cells[i].Value = Convert.ToString(0.0f, AcquityResources.NumericFormat);
                        else
                            empiricalDataGrid.Rows[e.RowIndex].Cells[i].Value = Convert.ToString(7.0f, AcquityResources.NumericFormat);
                    }
                    else
                    {
                        empiricalDataGrid.Rows[e.RowIndex].Cells[i].Value = empiricalDataGrid.Rows[e.RowIndex - 1].Cells[i].FormattedValue.ToString();
                    }
                    // Reformats each filled cell to F1 or F2.
                    FormatEmpiricalDataGridCellConents(e.RowIndex, i);
                }
            }
            IsSolventModified = true;
        }

        protected void empiricalDataGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // Only data rows are checked, and only a cell actually in edit mode; the
                // placeholder row is skipped.
                if (e.RowIndex > GetPhCalibrationTableLastRowIndex())
                    return;

                if (!empiricalDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].IsInEditMode)
                    return;

                // Unparseable text leaves -1, which is outside both ranges and so gets an error.
                float cellValue = -1;
                try
                {
                    cellValue = Convert.ToSingle(e.FormattedValue.ToString(), AcquityResources.numericFormat);
                }
                catch (Exception) { }

                // Percent columns accept 0 to 100 and the pH column 2 to maximumPh. The error text
                // is only shown, and the edit is not cancelled.
                if (e.ColumnIndex >= 0 && e.ColumnIndex <= 3)
                {
                    if (cellValue < 0 || cellValue > 100)
                        empiricalDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = String.Format(AcquityResources.NumericFormat, "{0} {1:F1} to {2:F1}", Resources.GetString("TheValidRangeIs"), 0f, 100f);
                    else
                        empiricalDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = String.Empty;
                }
                else
                {
                    if (cellValue < 2 || cellValue > maximumPh)
                        empiricalDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = String.Format(AcquityResources.NumericFormat, "{0} {1:F2} to {2:F2}", Resources.GetString("TheValidRangeIs"), 2f, maximumPh);
                    else
                        empiricalDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = String.Empty;
                }

                // Whatever set a row error, it is cleared once the four percentages sum to 100
                // within 0.05, using the new value for the edited cell. Example: 10 + 10 + 25 + 55
                // = 100 clears it, while 10 + 10 + 25 + 54.9 = 99.9 does not. A parse failure on
                // another cell drops to the outer catch and leaves the error in place.
                if (empiricalDataGrid.Rows[e.RowIndex].ErrorText != String.Empty)
                {
                    float totalSum = 0;
                    for (int i = 0; i < 4; i++)
                    {
                        if (i == e.ColumnIndex)
                            totalSum += cellValue;
                        else
                        {
                            totalSum += Convert.ToSingle((string)empiricalDataGrid.Rows[e.RowIndex].Cells[i].FormattedValue, AcquityResources.numericFormat);
                        }
                    }
                    if (Math.Abs(totalSum - 100) < 0.05f)
                        empiricalDataGrid.Rows[e.RowIndex].ErrorText = String.Empty;
                }
            }
            catch (Exception) { }
            // Reached even after an exception above.
            IsSolventModified = true;
        }
        
        protected void empiricalDataGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Normalizes the committed text; for example "5" becomes "5.0" in a percent column.
            FormatEmpiricalDataGridCellConents(e.RowIndex, e.ColumnIndex);
            IsSolventModified = true;
        }

        protected void empiricalDataGrid_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // Once the count passes 100, the placeholder row is removed so no more rows can be
            // added.
            if (empiricalDataGrid.Rows.Count > 100)
                empiricalDataGrid.AllowUserToAddRows = false;
            UpdatePhCalibrationTableRowNumbers();
        }


        protected void empiricalDataGrid_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            empiricalDataGrid.AllowUserToAddRows = true;
            UpdatePhCalibrationTableRowNumbers();
        }

        protected void empiricalDataGrid_MouseDown(object sender, MouseEventArgs e)
        {
            // Clears the menu left by the last right-click, so the grid shows none unless MouseUp
            // picks one for the spot clicked.
            empiricalDataGrid.ContextMenuStrip = null;
        }

        protected void empiricalDataGrid_MouseUp(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right)
            {
                // The row menu is reset on each right-click, and Paste needs copied rows.
                InsertRowsMenuItem.Enabled = true;
                DeleteRowsMenuItem.Enabled = true;
                CutRowsMenuItem.Enabled = true;
                CopyRowsMenuItem.Enabled = true;
                PasteRowsMenuItem.Enabled = empiricalDataGridCopiedRows.Count > 0;

                // Three targets. A data cell opens the cell menu for that cell. A data row header
                // opens the row menu, keeping a multi-row selection if the clicked row is part of
                // it. The placeholder's header opens the row menu with only Paste possibly
                // enabled. Clicks anywhere else show no menu.
                DataGridView.HitTestInfo hitTest = empiricalDataGrid.HitTest(e.X, e.Y);
                if (hitTest.Type == DataGridViewHitTestType.Cell && hitTest.RowIndex >= 0 && hitTest.RowIndex <= GetPhCalibrationTableLastRowIndex())
                {
                    empiricalDataGrid.EndEdit();
                    empiricalDataGrid.ClearSelection();
                    empiricalDataGrid.CurrentCell = empiricalDataGrid.Rows[hitTest.RowIndex].Cells[hitTest.ColumnIndex];
                    empiricalDataGrid.ContextMenuStrip = empiricalDataGridCellContextMenuStrip;
                    empiricalDataGrid.ContextMenuStrip.Show(empiricalDataGrid, new Point(e.X, e.Y));
                }
                else if (hitTest.Type == DataGridViewHitTestType.RowHeader && hitTest.RowIndex >= 0 && hitTest.RowIndex <= GetPhCalibrationTableLastRowIndex())
                {
                    empiricalDataGrid.EndEdit();
                    if (!empiricalDataGrid.Rows[hitTest.RowIndex].Selected)
                    {
                        empiricalDataGrid.ClearSelection();
                        empiricalDataGrid.Rows[hitTest.RowIndex].Selected = true;
                    }
                    else
                    {
                        // The placeholder row must not take part in row commands, so it is
                        // deselected when it is in the selection.
                        if (empiricalDataGrid.Rows[empiricalDataGrid.Rows.Count - 1].Selected && empiricalDataGrid.Rows.Count - 1 > GetPhCalibrationTableLastRowIndex())
                            empiricalDataGrid.Rows[empiricalDataGrid.Rows.Count - 1].Selected = false;
                    }
                    empiricalDataGrid.ContextMenuStrip = empiricalDataGridRowContextMenuStrip;
                    empiricalDataGrid.ContextMenuStrip.Show(empiricalDataGrid, new Point(e.X, e.Y));
                }
                else if (hitTest.Type == DataGridViewHitTestType.RowHeader && hitTest.RowIndex > GetPhCalibrationTableLastRowIndex())
                {
                    InsertRowsMenuItem.Enabled = false;
                    DeleteRowsMenuItem.Enabled = false;
                    CutRowsMenuItem.Enabled = false;
                    CopyRowsMenuItem.Enabled = false;

                    empiricalDataGrid.EndEdit();
                    empiricalDataGrid.ClearSelection();
                    // Selecting the placeholder makes it the paste position, so
                    // PasteRowsMenuItem_Click inserts rows just after the last data row.
                    empiricalDataGrid.Rows[empiricalDataGrid.Rows.Count - 1].Selected = true;
                    empiricalDataGrid.ContextMenuStrip = empiricalDataGridRowContextMenuStrip;
                    empiricalDataGrid.ContextMenuStrip.Show(empiricalDataGrid, new Point(e.X, e.Y));
                }
            }
        }

        protected void RepeatFieldMenuItem_Click(object sender, EventArgs e)
        {
            // Copies the current cell's displayed text into the same column of every data row from
            // the current one down to the last; rows above are untouched.
            string text = empiricalDataGrid.CurrentCell.FormattedValue.ToString();
            int rowIndex = empiricalDataGrid.CurrentCell.RowIndex;
            int columnIndex = empiricalDataGrid.CurrentCell.ColumnIndex;
            for(int i = rowIndex; i <= GetPhCalibrationTableLastRowIndex(); i++)
                empiricalDataGrid.Rows[i].Cells[columnIndex].Value = text;
        }

        protected void CopyFieldMenuItem_Click(object sender, EventArgs e)
        {
            empiricalDataGridCopiedCell = empiricalDataGrid.CurrentCell.FormattedValue.ToString();
        }

        protected void PasteFieldMenuItem_Click(object sender, EventArgs e)
        {
            // An empty copy buffer pastes nothing.
            if(empiricalDataGridCopiedCell.Length > 0)
            {
                empiricalDataGrid.CurrentCell.Value = empiricalDataGridCopiedCell;
                FormatEmpiricalDataGridCellConents(empiricalDataGrid.CurrentCell.RowIndex, empiricalDataGrid.CurrentCell.ColumnIndex);
            }
        }

        protected void InsertRowsMenuItem_Click(object sender, EventArgs e)
        {
             // Uses the highest selected row index, or 0 when nothing is selected. The new row
             // copies that row's five formatted values and goes in at that index, directly above
             // the row it copies.
             int firstIndex = 0;
             foreach (DataGridViewRow selectedRow in empiricalDataGrid.SelectedRows)
             {
                 if (selectedRow.Index > firstIndex)
                     firstIndex = selectedRow.Index;
             }
             DataGridViewRow newRow = new DataGridViewRow();
             newRow.CreateCells(empiricalDataGrid);
             for (int i = 0; i < 5; i++)
                 newRow.Cells[i].Value = empiricalDataGrid.Rows[firstIndex].Cells[i].FormattedValue;
             empiricalDataGrid.Rows.Insert(firstIndex, newRow);
             UpdatePhCalibrationTableRowNumbers();
             empiricalDataGrid.ClearSelection();
        }

        protected void DeleteRowsMenuItem_Click(object sender, EventArgs e)
        {
            // Removes every selected row. Data rows are the only ones selected when Delete is
            // enabled, because MouseUp deselects the placeholder or disables Delete.
            foreach (DataGridViewRow selectedRow in empiricalDataGrid.SelectedRows)
                empiricalDataGrid.Rows.Remove(selectedRow);
            UpdatePhCalibrationTableRowNumbers();
        }

        protected void CutRowsMenuItem_Click(object sender, EventArgs e)
        {
            // Same snapshot as CopyRowsMenuItem_Click, followed by removal of the selected rows.
            // Values go into new rows built against the grid's columns, so the snapshot outlives
            // the removed rows.
            empiricalDataGridCopiedRows.Clear();
            foreach (DataGridViewRow selectedRow in empiricalDataGrid.SelectedRows)
            {
                DataGridViewRow newRow = new DataGridViewRow();
                newRow.CreateCells(empiricalDataGrid);
                for (int i = 0; i < 5; i++)
                    newRow.Cells[i].Value = selectedRow.Cells[i].FormattedValue;
                empiricalDataGridCopiedRows.Add(newRow);
            }
            foreach (DataGridViewRow selectedRow in empiricalDataGrid.SelectedRows)
                empiricalDataGrid.Rows.Remove(selectedRow);
            UpdatePhCalibrationTableRowNumbers();
        }

        protected void CopyRowsMenuItem_Click(object sender, EventArgs e)
        {
            // Replaces the buffer with detached copies of the selected rows, in SelectedRows
            // order.
            empiricalDataGridCopiedRows.Clear();
            foreach (DataGridViewRow selectedRow in empiricalDataGrid.SelectedRows)
            {
                DataGridViewRow newRow = new DataGridViewRow();
                newRow.CreateCells(empiricalDataGrid);
                for (int i = 0; i < 5; i++)
                    newRow.Cells[i].Value = selectedRow.Cells[i].FormattedValue;
                empiricalDataGridCopiedRows.Add(newRow);
            }
            empiricalDataGrid.ClearSelection();
        }

        protected void PasteRowsMenuItem_Click(object sender, EventArgs e)
        {
            // The insert position is the highest selected row index, or 0 with no selection.
            int firstIndex = 0;
            foreach (DataGridViewRow selectedRow in empiricalDataGrid.SelectedRows)
            {
                if (selectedRow.Index > firstIndex)
                    firstIndex = selectedRow.Index;
            }

            foreach (DataGridViewRow copiedRow in empiricalDataGridCopiedRows)
            {
                // Clone gives the row's shape and the values are set explicitly. Each paste
                // inserts new rows, so the same buffer can be pasted again.
                DataGridViewRow newRow = (DataGridViewRow)copiedRow.Clone();
                for (int i = 0; i < 5; i++)
                    newRow.Cells[i].Value = copiedRow.Cells[i].Value;
                empiricalDataGrid.Rows.Insert(firstIndex, newRow);
            }

            UpdatePhCalibrationTableRowNumbers();
            empiricalDataGrid.ClearSelection();
        }


        protected void empiricalDataGrid_Leave(object sender, EventArgs e)
        {
            // Leaving the grid drops the selection, so row commands start fresh next time.
            empiricalDataGrid.ClearSelection();
        }

        protected void empiricalDataGrid_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Custom ordering applies to column 2 only: rows are compared by the salt/organic
            // percentage as numbers, then by column 1 on ties. Example: rows (25, 10) and (25, 2)
            // put the second first. Other columns keep the default comparison.
            if (e.Column.Index != 2)
                return;

            float valueSalt1 = Convert.ToSingle((string)empiricalDataGrid.Rows[e.RowIndex1].Cells[2].FormattedValue, AcquityResources.numericFormat);
            float valueSalt2 = Convert.ToSingle((string)empiricalDataGrid.Rows[e.RowIndex2].Cells[2].FormattedValue, AcquityResources.numericFormat);

            if (valueSalt1 < valueSalt2)
                e.SortResult = -1;
            else if (valueSalt1 > valueSalt2)
                e.SortResult = 1;
            else
                e.SortResult = 0;

            if (e.SortResult == 0)
            {
                float valueAcid1 = Convert.ToSingle((string)empiricalDataGrid.Rows[e.RowIndex1].Cells[1].FormattedValue, AcquityResources.numericFormat);
                float valueAcid2 = Convert.ToSingle((string)empiricalDataGrid.Rows[e.RowIndex2].Cells[1].FormattedValue, AcquityResources.numericFormat);

                if (valueAcid1 < valueAcid2)
                    e.SortResult = -1;
                else if (valueAcid1 > valueAcid2)
                    e.SortResult = 1;
                else
                    e.SortResult = 0;
            }

            e.Handled = true;
        }

        #endregion

        #region Helper Routines

        /// <summary>
        /// Checks to see if the control values are necessary to save the solvents to the library.
        /// </summary>
        /// <returns>True if the control values are necessary to save the solvents to the library.</returns>
        protected bool AreControlValuesValid()
        {
            // Checks run in a fixed order and stop at the first failure, which shows a message,
            // focuses the offending control and returns false.
            try
            {
                if ((nameTextBox.Text == null) || (nameTextBox.Text.Length == 0))
                {
                    ElveZa.Sol.SolMessageBox.Show(1, Resources.GetString("Error_NameMissing"), Resources.GetString("BufferSystemDetails"), MessageBoxButtons.OK, ElveZa.Sol.SolMessageBox.MessageType.Error, BackColor);
                    nameTextBox.Focus();
                    return false;
                }
                else
                {
                    // A renamed buffer system may not take a name already held by a library
                    // solvent; an unchanged name skips the lookup.
                    renamed = bufferSystemSolvent.Name != nameTextBox.Text;
                    if (renamed)
                    {
                        SolventManager solventManager = new SolventManager();
                        Solvent solvent = solventManager.GetSolventByName(nameTextBox.Text);
                        if (solvent != null)
                        {
                            ElveZa.Sol.SolMessageBox.Show(1, Resources.GetString("Error_NameExists"), Resources.GetString("SolventDetails"), MessageBoxButtons.OK, ElveZa.Sol.SolMessageBox.MessageType.Error, BackColor);
                            nameTextBox.Focus();
                            return false;
                        }
                    }
                    // The localized default new name is reserved and cannot be saved.
                    if (nameTextBox.Text == Resources.GetString("NewBufferSystemName"))
                    {
                        ElveZa.Sol.SolMessageBox.Show(1, Resources.GetString("Error_NameInvalid"), Resources.GetString("BufferSystemDetails"), MessageBoxButtons.OK, ElveZa.Sol.SolMessageBox.MessageType.Error, BackColor);
                        nameTextBox.Focus();
                        return false;
                    }
                }

                if ((bufferConcentrationTextBox.Text == null) || (bufferConcentrationTextBox.Text.Length == 0))
                {
                    ElveZa.Sol.SolMessageBox.Show(1, Resources.GetString("Error_ConcentrationMissing"), Resources.GetString("BufferSystemDetails"), MessageBoxButtons.OK, ElveZa.Sol.SolMessageBox.MessageType.Error, BackColor);
                    bufferConcentrationTextBox.Focus();
                    return false;
                }

                if ((acidDropDownBox.Text == null) || (acidDropDownBox.Text.Length == 0))
                {
                    ElveZa.Sol.SolMessageBox.Show(1, Resources.GetString("Error_AcidMissing"), Resources.GetString("BufferSystemDetails"), MessageBoxButtons.OK, ElveZa.Sol.SolMessageBox.MessageType.Error, BackColor);
                    acidDropDownBox.Focus();
                    return false;
                }

                if ((baseDropDownBox.Text == null) || (baseDropDownBox.Text.Length == 0))
                {
                    ElveZa.Sol.SolMessageBox.Show(1, Resources.GetString("Error_BaseMissing"), Resources.GetString("BufferSystemDetails"), MessageBoxButtons.OK, ElveZa.Sol.SolMessageBox.MessageType.Error, BackColor);
                    baseDropDownBox.Focus();
                    return false;
                }

                if ((saltOrOrganicDropDownBox.Text == null) || (saltOrOrganicDropDownBox.Text.Length == 0))
                {
                    String message = Resources.GetString(IsOrganicGradient ? "Error_OrganicMissing" : "Error_SaltMissing");
                    ElveZa.Sol.SolMessageBox.Show(1, message, Resources.GetString("BufferSystemDetails"), MessageBoxButtons.OK, ElveZa.Sol.SolMessageBox.MessageType.Error, BackColor);
                    saltOrOrganicDropDownBox.Focus();
                    return false;
                }

                if ((aqueousDropDownBox.Text == null) || (aqueousDropDownBox.Text.Length == 0))
                {
                    ElveZa.Sol.SolMessageBox.Show(1, Resources.GetString("Error_AqueousMissing"), Resources.GetString("BufferSystemDetails"), MessageBoxButtons.OK, ElveZa.Sol.SolMessageBox.MessageType.Error, BackColor);
                    aqueousDropDownBox.Focus();
                    return false;
                }

                // The buffer concentration may not exceed either the acid or the base
                // concentration. Example: acid 100 and base 50 allow a buffer of at most 50.
                if (bufferConcentrationTextBox.Value > acidConcentrationTextBox.Value || bufferConcentrationTextBox.Value > baseConcentrationTextBox.Value)
                {
                    ElveZa.Sol.SolMessageBox.Show(1.5f, Resources.GetString("Error_ConcentrationInvalid"), Resources.GetString("BufferSystemDetails"), MessageBoxButtons.OK, ElveZa.Sol.SolMessageBox.MessageType.Error, BackColor);
                    bufferConcentrationTextBox.Focus();
                    return false;
                }

                if ((pkaTextBox.Text == null) || (pkaTextBox.Text.Length == 0))
                {
                    ElveZa.Sol.SolMessageBox.Show(1, Resources.GetString("Error_PkaMissing"), Resources.GetString("BufferSystemDetails"), MessageBoxButtons.OK, ElveZa.Sol.SolMessageBox.MessageType.Error, BackColor);
                    pkaTextBox.Focus();
                    return false;
                }

                // An empty table is an error only in empirical mode, but any rows present are
                // validated below in both modes.
                if (empiricalDataRadioButton.Checked && GetPhCalibrationTableLastRowIndex() < 0)
                {
                    ElveZa.Sol.SolMessageBox.Show(1, Resources.GetString("Error_PhCalibrationTableEmpty"), Resources.GetString("BufferSystemDetails"), MessageBoxButtons.OK, ElveZa.Sol.SolMessageBox.MessageType.Error, BackColor);
                    empiricalDataGrid.Focus();
                    return false;
                }

                for (int i = 0; i <= GetPhCalibrationTableLastRowIndex(); i++)
                {
                    // Flags start true, so a cell that fails to parse leaves every later flag set.
                    // The first flag in order decides which cell is highlighted.
                    bool percentAcidInvalid = true;
                    bool percentBaseInvalid = true;
                    bool percentSaltInvalid = true;
                    bool percentAqueousInvalid = true;
                    bool phInvalid = true;
                    bool totalPercentsInvalid = true;
                    bool concentrationsInvalid = true;
                    try
                    {
                        float percentAcid = Convert.ToSingle((string)empiricalDataGrid.Rows[i].Cells[0].FormattedValue, AcquityResources.numericFormat);
                        percentAcidInvalid = (percentAcid < 0 || percentAcid > 100);

                        float percentBase = Convert.ToSingle((string)empiricalDataGrid.Rows[i].Cells[1].FormattedValue, AcquityResources.numericFormat);
                        percentBaseInvalid = (percentBase < 0 || percentBase > 100);

                        float percentSalt = Convert.ToSingle((string)empiricalDataGrid.Rows[i].Cells[2].FormattedValue, AcquityResources.numericFormat);
                        percentSaltInvalid = (percentSalt < 0 || percentSalt > 100);

                        float percentAqueous = Convert.ToSingle((string)empiricalDataGrid.Rows[i].Cells[3].FormattedValue, AcquityResources.numericFormat);
                        percentAqueousInvalid = (percentAqueous < 0 || percentAqueous > 100);

                        float ph = Convert.ToSingle((string)empiricalDataGrid.Rows[i].Cells[4].FormattedValue, AcquityResources.numericFormat);
                        phInvalid = (ph < 2 || ph > maximumPh);
                        
                        // The four percentages must sum to 100 within 0.05.
                        totalPercentsInvalid = (Math.Abs(percentAcid + percentBase + percentSalt + percentAqueous - 100) >= 0.05f);
                        
                        // Acid and base contributions must add up to the buffer concentration
                        // within 0.01: acid concentration × acid % / 100 + base concentration ×
                        // base % / 100. Example: acid 100, base 100 and buffer 20 accept 2/18 and
                        // 10/10 (each gives 20) but reject 5/10, which gives 15.
                        concentrationsInvalid = (Math.Abs((float)acidConcentrationTextBox.Value * (percentAcid / 100f) + (float)baseConcentrationTextBox.Value * (percentBase / 100f) - (float)bufferConcentrationTextBox.Value) >= 0.01);
                    }
                    catch (Exception) { }

                    if (percentAcidInvalid || percentBaseInvalid || percentSaltInvalid || percentAqueousInvalid || phInvalid || totalPercentsInvalid || concentrationsInvalid)
                    {
                        // Scrolls the offending row into view before marking it.
                        empiricalDataGrid.FirstDisplayedScrollingRowIndex = i;
                        empiricalDataGrid.Refresh();
                        if (percentAcidInvalid)
                        {
                            empiricalDataGrid.CurrentCell = empiricalDataGrid.Rows[i].Cells[0];
                            empiricalDataGrid.Rows[i].Cells[0].Selected = true;
                        }
                        else if (percentBaseInvalid)
                        {
                            empiricalDataGrid.CurrentCell = empiricalDataGrid.Rows[i].Cells[1];
                            empiricalDataGrid.Rows[i].Cells[1].Selected = true;
                        }
                        else if (percentSaltInvalid)
                        {
                            empiricalDataGrid.CurrentCell = empiricalDataGrid.Rows[i].Cells[2];
                            empiricalDataGrid.Rows[i].Cells[2].Selected = true;
                        }
                        else if (percentAqueousInvalid)
                        {
                            empiricalDataGrid.CurrentCell = empiricalDataGrid.Rows[i].Cells[3];
                            empiricalDataGrid.Rows[i].Cells[3].Selected = true;
                        }
                        else if (phInvalid)
                        {
                            empiricalDataGrid.CurrentCell = empiricalDataGrid.Rows[i].Cells[4];
                            empiricalDataGrid.Rows[i].Cells[4].Selected = true;
                        }
                        else if (totalPercentsInvalid)
                        {
                            // Sum and concentration problems mark the whole row with an error text
                            // that empiricalDataGrid_CellValidating clears once the percentages
                            // sum to 100.
                            empiricalDataGrid.CurrentCell = empiricalDataGrid.Rows[i].Cells[0];
                            empiricalDataGrid.Rows[i].Selected = true;
                            empiricalDataGrid.Rows[i].ErrorText = Resources.GetString("Error_PercentagesSum");
                        }
                        else if (concentrationsInvalid)
                        {
                            empiricalDataGrid.CurrentCell = empiricalDataGrid.Rows[i].Cells[0];
                            empiricalDataGrid.Rows[i].Selected = true;
                            empiricalDataGrid.Rows[i].ErrorText = Resources.GetString("Error_ConcentrationsSum");
                        }
                        ElveZa.Sol.SolMessageBox.Show(1, Resources.GetString("Error_PhCalibrationTable"), Resources.GetString("BufferSystemDetails"), MessageBoxButtons.OK, ElveZa.Sol.SolMessageBox.MessageType.Error, BackColor);
                        empiricalDataGrid.Focus();
                        return false;
                    }
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Gets the current solvents from the GUI controls.
        /// </summary>
        /// <param name="_bufferSystemSolvent">One of the library buffer system solvents from GetSolvents, from the Buffer System drop down, then replaced by edited and unsaved solvent information in the GUI controls.  Is null if an error occured.</param>
        /// <param name="_acidSolvent">One of the library acid solvents from GetSolvents, from the Acid drop down, then replaced by edited and unsaved solvent information in the GUI controls.  Is null if an error occured.</param>
        /// <param name="_baseSolvent">One of the library base solvents from GetSolvents, from the Base drop down, then replaced by edited and unsaved solvent information in the GUI controls.  Is null if an error occured.</param>
        /// <param name="_saltOrOrganicSolvent">One of the library salt or organic solvents from GetSolvents, from the Salt drop down, then replaced by edited and unsaved solvent information in the GUI controls.  Is null if an error occured.</param>
        /// <param name="_aqueousSolvent">One of the library aqueous solvents from GetSolvents, from the Aqueous drop down, then replaced by edited and unsaved solvent information in the GUI controls.  Is null if an error occured.</param>
        public void GetSolvents(out BufferSystemSolvent _bufferSystemSolvent, out Solvent _acidSolvent, out Solvent _baseSolvent, out Solvent _saltOrOrganicSolvent, out Solvent _aqueousSolvent)
        {
            // The outputs stay null unless validation and the write-back both succeed. On success
            // the caller gets the same objects this control holds.
            _bufferSystemSolvent = null;
            _acidSolvent = null;
            _baseSolvent = null;
            _saltOrOrganicSolvent = null;
            _aqueousSolvent = null;
            try
            {
                bool success = AreControlValuesValid();
                if (!success)
                    return;

                success = CopyDataFromControlsToSolvents();
                if (!success)
                    return;

                _bufferSystemSolvent = bufferSystemSolvent;
                _acidSolvent = acidSolvent;
                _baseSolvent = baseSolvent;
                _saltOrOrganicSolvent = saltOrOrganicSolvent;
                _aqueousSolvent = aqueousSolvent;
            }
            catch (Exception)
            {
            }
        }

        protected bool CopyDataFromControlsToSolvents()
        {
            try
            {
                // Writes into the existing buffer-system object. A failure part way, such as a
                // null component or an unparseable cell, returns false and keeps the assignments
                // already made.
                renamed = bufferSystemSolvent.Name != nameTextBox.Text;
                bufferSystemSolvent.Name = nameTextBox.Text;
                // The cast truncates, so 20.7 would be stored as 20.
                bufferSystemSolvent.Concentration = (int)bufferConcentrationTextBox.Value;
                // Only the component names are stored on the buffer system, taken from the current
                // solvent fields.
                bufferSystemSolvent.AcidName = acidSolvent.Name;
                bufferSystemSolvent.BaseName = baseSolvent.Name;
                bufferSystemSolvent.SaltOrOrganicName = saltOrOrganicSolvent.Name;
                bufferSystemSolvent.AqueousName = aqueousSolvent.Name;

                bufferSystemSolvent.Comment = commentTextBox.Text;

                bufferSystemSolvent.UsePka = pkaRadioButton.Checked;
                // The pKa is parsed from the displayed text with AcquityResources.numericFormat
                // rather than read from Value.
                bufferSystemSolvent.Pka = Convert.ToSingle(pkaTextBox.Text, AcquityResources.numericFormat);

                List<BufferSystemSolvent.PhCalibrationTableRow> phCalibrationTable = new List<BufferSystemSolvent.PhCalibrationTableRow>();

                // Only rows up to GetPhCalibrationTableLastRowIndex are saved. A blank pH cell
                // fails to parse and makes the whole call return false.
                int rowsCount = GetPhCalibrationTableLastRowIndex() + 1;
                for (int i = 0; i < rowsCount; i++)
                {
                    BufferSystemSolvent.PhCalibrationTableRow rowTemp = new BufferSystemSolvent.PhCalibrationTableRow();
                    rowTemp.percentAcid = Convert.ToSingle((string)empiricalDataGrid.Rows[i].Cells[0].FormattedValue, AcquityResources.numericFormat);
                    rowTemp.percentBase = Convert.ToSingle((string)empiricalDataGrid.Rows[i].Cells[1].FormattedValue, AcquityResources.numericFormat);
                    rowTemp.percentSalt = Convert.ToSingle((string)empiricalDataGrid.Rows[i].Cells[2].FormattedValue, AcquityResources.numericFormat);
                    rowTemp.percentAqueous = Convert.ToSingle((string)empiricalDataGrid.Rows[i].Cells[3].FormattedValue, AcquityResources.numericFormat);
                    rowTemp.ph = Convert.ToSingle((string)empiricalDataGrid.Rows[i].Cells[4].FormattedValue, AcquityResources.numericFormat);
                    phCalibrationTable.Add(rowTemp);
                }
                bufferSystemSolvent.PhCalibrationTable = phCalibrationTable;

                // The mode is taken from the organic radio button.
                bufferSystemSolvent.UseOrganic = organicRadioButton.Checked;

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Refreshes the solvent drop down boxes from the library.
        /// </summary>
        public void RefreshSolventDropDownBoxes()
        {
            PopulateSolventDropDownBoxes(true);
        }

        /// <summary>
        /// Sets the background color of all our controls.
        /// </summary>
        /// <param name="color">The color to use.</param>
        public void SetBackgroundColor(Color color)
        {
            // Recolors the control and walks its children.
            BackColor = color;
            foreach (Control control in Controls)
                SetControlBackgroundColor(control, color);
        }

        protected void SetControlBackgroundColor(Control control, Color color)
        {
            // Buttons, labels and radio buttons are recolored and not descended into. A group box
            // is recolored and its children visited, and a grid gets only its empty-area
            // background. Any other control keeps its own color while its children are visited.
            if (control is ConsoleButton || control is ConsoleLabel || control is ConsoleRadioButton)
            {
                control.BackColor = color;
                return;
            }
            else if (control is ConsoleGroupBox)
            {
                control.BackColor = color;
            }
            else if (control is DataGridView)
            {
                ((DataGridView)control).BackgroundColor = color;
                return;
            }
            foreach (Control subControl in control.Controls)
                SetControlBackgroundColor(subControl, color);
        }

        /// <summary>
        /// Read-only. It reflects the last AreControlValuesValid or CopyDataFromControlsToSolvents
        /// call, so it has a value after GetSolvents.
        /// </summary>
        public bool Renamed
        {
            get
            {
                return renamed;
            }
        }

        #endregion

        #region Detail Buttons' Images
        private void acidDetailsButton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Paints over the button face inside a 2-pixel border and draws the image centered,
            // shifted one pixel up and left. Example: a 24 x 22 button with a 16 x 16 image draws
            // it at (3, 2).
            SolidBrush brush = new SolidBrush(acidDetailsButton.BackColor);  
            Rectangle rectangle = new Rectangle(2, 2, acidDetailsButton.Width - 4, acidDetailsButton.Height - 4);  
            e.Graphics.FillRectangle(brush, rectangle);
            int left = (acidDetailsButton.Width - acidDetailsButton.Image.Width) / 2 - 1;
            int top = (acidDetailsButton.Height - acidDetailsButton.Image.Height) / 2 - 1;
            e.Graphics.DrawImage(acidDetailsButton.Image, left, top);
        }

        private void baseDetailsButton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Same drawing as acidDetailsButton_Paint, for the base button.
            SolidBrush brush = new SolidBrush(baseDetailsButton.BackColor);  
            Rectangle rectangle = new Rectangle(2, 2, baseDetailsButton.Width - 4, baseDetailsButton.Height - 4);  
            e.Graphics.FillRectangle(brush, rectangle);
            int left = (baseDetailsButton.Width - baseDetailsButton.Image.Width) / 2 - 1;
            int top = (baseDetailsButton.Height - baseDetailsButton.Image.Height) / 2 - 1;
            e.Graphics.DrawImage(baseDetailsButton.Image, left, top);
        }

        private void saltDetailsButton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Same drawing as acidDetailsButton_Paint, for the third component's button.
            SolidBrush brush = new SolidBrush(saltOrOrganicDetailsButton.BackColor);  
            Rectangle rectangle = new Rectangle(2, 2, saltOrOrganicDetailsButton.Width - 4, saltOrOrganicDetailsButton.Height - 4);  
            e.Graphics.FillRectangle(brush, rectangle);
            int left = (saltOrOrganicDetailsButton.Width - saltOrOrganicDetailsButton.Image.Width) / 2 - 1;
            int top = (saltOrOrganicDetailsButton.Height - saltOrOrganicDetailsButton.Image.Height) / 2 - 1;
            e.Graphics.DrawImage(saltOrOrganicDetailsButton.Image, left, top);
        }

        private void aqueousDetailsButton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Same drawing as acidDetailsButton_Paint, for the aqueous button.
            SolidBrush brush = new SolidBrush(aqueousDetailsButton.BackColor);  
            Rectangle rectangle = new Rectangle(2, 2, aqueousDetailsButton.Width - 4, aqueousDetailsButton.Height - 4);  
            e.Graphics.FillRectangle(brush, rectangle);
            int left = (aqueousDetailsButton.Width - aqueousDetailsButton.Image.Width) / 2 - 1;
            int top = (aqueousDetailsButton.Height - aqueousDetailsButton.Image.Height) / 2 - 1;
            e.Graphics.DrawImage(aqueousDetailsButton.Image, left, top);
        }
        #endregion

        #region Label Link Routines
        private void solventLabel_Click(object sender, System.EventArgs e)
        {
            // Opens the details form for the solvent behind the label's drop-down, found through
            // the Tag set in the constructor.
            if (sender is ConsoleLabel && ((ConsoleLabel)sender).Tag is ConsoleDropdown)
            {
                ConsoleDropdown dropDownBox = (ConsoleDropdown)((ConsoleLabel)sender).Tag;
                Solvent solvent = SolventFromDropDown(dropDownBox);
                if (solvent != null)
                    ShowSolventDetailsForm(dropDownBox, solvent);
            }
        }

        protected bool NeedToSaveToLibrary(Solvent solvent)
        {
            // An unnamed solvent never needs saving. A named one does when the library has no
            // entry of that name or the entry differs.
            if (solvent.Name.Length == 0) return false;
            if (solventManager.GetSolventByName(solvent.Name) == null) return true;
            if (solventManager.SolventExistsInDatabaseButDiffers(solvent)) return true;
            return false;
        }

        protected bool AskToSaveSolventToLibrary(Solvent solvent, bool reverting, bool selectingDifferent)
        {
            // An unnamed solvent needs no question and counts as Yes.
            if (solvent.Name.Length == 0) return true;
            String question_Revert;
            String question_SaveDiffering;
            String question_SaveNew;
            // The prompt keys are chosen by which field holds this exact object; a solvent held by
            // no field returns false without asking.
            if (solvent == acidSolvent)
            {
                question_Revert = "Question_RevertAcid";
                question_SaveDiffering = "Question_SaveDifferingAcid";
                question_SaveNew = "Question_SaveNewAcid";
            }
            else if (solvent == baseSolvent)
            {
                question_Revert = "Question_RevertBase";
                question_SaveDiffering = "Question_SaveDifferingBase";
                question_SaveNew = "Question_SaveNewBase";
            }
            else if (solvent == saltOrOrganicSolvent)
            {
                if (IsOrganicGradient)
                {
                    question_Revert = "Question_RevertOrganic";
                    question_SaveDiffering = "Question_SaveDifferingOrganic";
                    question_SaveNew = "Question_SaveNewOrganic";
                }
                else
                {
                    question_Revert = "Question_RevertSalt";
                    question_SaveDiffering = "Question_SaveDifferingSalt";
                    question_SaveNew = "Question_SaveNewSalt";
                }
            }
            else if (solvent == aqueousSolvent)
            {
                question_Revert = "Question_RevertAqueous";
                question_SaveDiffering = "Question_SaveDifferingAqueous";
                question_SaveNew = "Question_SaveNewAqueous";
            }
            else
                return false;
            DialogResult result;
            // reverting takes precedence over selectingDifferent, and with neither set the
            // save-new question is asked. Only Yes returns true.
            if (reverting)
            {
                result = ElveZa.Sol.SolMessageBox.Show(1.5f, Resources.GetString(question_Revert), Resources.GetString("BufferSystemDetails"), MessageBoxButtons.YesNo, ElveZa.Sol.SolMessageBox.MessageType.Ask, BackColor);
            }
            else
            {
                if (selectingDifferent)
                {
                    result = ElveZa.Sol.SolMessageBox.Show(1.5f, Resources.GetString(question_SaveDiffering), Resources.GetString("BufferSystemDetails"), MessageBoxButtons.YesNo, ElveZa.Sol.SolMessageBox.MessageType.Ask, BackColor);
                }
                else
                {
                    result = ElveZa.Sol.SolMessageBox.Show(1.5f, Resources.GetString(question_SaveNew), Resources.GetString("BufferSystemDetails"), MessageBoxButtons.YesNo, ElveZa.Sol.SolMessageBox.MessageType.Ask, BackColor);
                }
            }
            if (result == DialogResult.Yes) return true;
            return false;
        }

        protected bool ShowSolventDetailsForm(ConsoleDropdown dropDownBox, Solvent solvent)
        {
            try
            {
                // Display a form that lets the users view and/or change the solvent details.
                SolventDetailsForm solventDetailsForm = new SolventDetailsForm();
                solventDetailsForm.SetBackgroundColor(BackColor);
                // An empty box or New... starts a blank solvent of the box's type with the
                // localized default name. Otherwise the form is given solvent.Clone() rather than
                // the field, and the field is replaced only on OK.
                if (dropDownBox.Text == String.Empty || dropDownBox.Text == Resources.GetString("NewDotDotDot"))
                {
                    Solvent tempSolvent = new Solvent();
                    tempSolvent.Type = SolventTypeFromDropDown(dropDownBox);
                    String name = null;
                    if (dropDownBox == acidDropDownBox) name = "NewAcidName";
                    else if (dropDownBox == baseDropDownBox) name = "NewBaseName";
                    else if (dropDownBox == saltOrOrganicDropDownBox) name = IsOrganicGradient ? "NewOrganicName" : "NewSaltName";
                    else if (dropDownBox == aqueousDropDownBox) name = "NewAqueousName";
                    if (name != null)
                    {
                        tempSolvent.Name = Resources.GetString(name);
                        solventDetailsForm.SetSolvent(tempSolvent);
                    }
                    else
                        return false;
                }
                else
                    solventDetailsForm.SetSolvent((Solvent)solvent.Clone());

                // If there were any modifications, process them.
                DialogResult result = solventDetailsForm.ShowDialog();
                // On OK the returned solvent replaces the field and is added to the library, with
                // false as the second argument, only if no entry has its name. A returned solvent
                // whose name already exists is not written to the library here, so it shows
                // starred when it differs.
                if (result == DialogResult.OK)
                {
                    Solvent tempSolvent = solventDetailsForm.GetSolvent();
                    if (tempSolvent != null)
                    {
                        solvent = ReplaceSolvent(dropDownBox, tempSolvent);

                        if (solventManager.GetSolventByName(solvent.Name) == null)
                            solventManager.AddSolvent(solvent, false);
                    }
                }
                // Runs whatever the dialog result, then refills the box with the asterisk entry.
                ConsoleTextBox2 concentrationBox = ConcentrationBoxFromDropDown(dropDownBox);
                if (concentrationBox != null)
                    concentrationBox.Value = (solvent.Name.Length > 0 ? solvent.Concentration : 0);
                PopulateSolventDropDownBox(dropDownBox, true);
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        protected void ShowSolventLibraryForm(String filter)
        {
            solventManager.ShowSolventLibraryForm(filter);
        }

        #endregion

        /// <summary>
        /// Parses the cell's displayed text and rewrites it as F1 in the four percent columns or F2
        /// for pH. Text that does not parse is left as typed and false is returned. Example: "7" in
        /// the pH column becomes "7.00".
        /// </summary>
        protected bool FormatEmpiricalDataGridCellConents(int rowIndex, int columnIndex)
        {
            try
            {
                DataGridViewRow rowTemp = empiricalDataGrid.Rows[rowIndex];
                float value = Convert.ToSingle((string)rowTemp.Cells[columnIndex].FormattedValue, AcquityResources.numericFormat);
                if (columnIndex >= 0 && columnIndex <= 3)
                    rowTemp.Cells[columnIndex].Value = value.ToString("F1", AcquityResources.NumericFormat);
                else
                    rowTemp.Cells[columnIndex].Value = value.ToString("F2", AcquityResources.NumericFormat);

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        private void dropDownBox_DropDown(object sender, EventArgs e)
        {
            // Refills the list without the asterisk entry as it opens, so the user chooses among
            // library names and New...; DropDownClosed then applies the choice.
            if (sender is ConsoleDropdown) PopulateSolventDropDownBox((ConsoleDropdown)sender, false);
        }

        private void dropDownBox_DropDownClosed(object sender, EventArgs e)
        {
            // The choice is applied when the list closes. If nothing was picked, the text is
            // empty, nothing is replaced, and the handler's refill puts the asterisk entry back.
            dropDownBox_SelectedIndexChanged(sender, e);
        }


        public bool ShowLibraryButtons
        {
            set
            {
                // Write-only; shows or hides all four details buttons together.
                acidDetailsButton.Visible = value;
                baseDetailsButton.Visible = value;
                saltOrOrganicDetailsButton.Visible = value;
                aqueousDetailsButton.Visible = value;
            }
        }

        private void saltRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to both radio buttons, so the mode follows whether the salt button is checked.
            IsOrganicGradient = !saltRadioButton.Checked;
        }

        private void SetupGradientType(bool useOrganic)
        {
            // Relabels the third component and its units, refills its box for the new type without
            // the asterisk entry, and renames table column 2. The percentages already in the grid
            // are left unchanged.
            saltOrOrganicLabel.Text = Resources.GetString(useOrganic ? "BufferSystem_Label_Organic" : "BufferSystem_Label_Salt");
            saltOrOrganicConcentrationUnitsLabel.Text = Resources.GetString(useOrganic ? "BufferSystem_Units_Organic" : "BufferSystem_Units_Salt");
            saltOrOrganicDropDownBox.Items.Clear();
            PopulateSolventDropDownBox(saltOrOrganicDropDownBox, false);
            empiricalDataGrid.Columns[2].HeaderText = Resources.GetString(useOrganic ? "TableHeader_Organic" : "TableHeader_Salt");
        }

        public bool IsOrganicGradient
        {
            get
            {
                return isOrganicGradient;
            }
            set
            {
                // The value is stored first because the population of the third box reads the mode
                // back through the property.
                isOrganicGradient = value;
                organicRadioButton.Checked = isOrganicGradient;
                saltRadioButton.Checked = !isOrganicGradient;
                SetupGradientType(IsOrganicGradient);
            }
        }
    }
}
