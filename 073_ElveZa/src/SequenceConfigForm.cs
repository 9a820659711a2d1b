/*
 * Shows a dialog of five sequence options, each bound to a check box and exposed as a bool
 * property, and stores them in the local-machine registry under a key built from a serial number.
 * The constructor loads the stored values, clears and hides the system QC option, then applies the
 * option rules. Every check box change reruns those rules. The sequence button writes all five
 * values back before returning OK; cancel returns without writing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

// documentation comments

#pragma warning disable 1591

namespace ElveZa
{
    /// <summary>
    /// Summary description for SequenceConfigForm.
    /// </summary>
    public class SequenceConfigForm : System.Windows.Forms.Form
    {
        private const string keyRoot = @"Software\Velrevel\IntelliStart\Configuration\";
        private System.ComponentModel.Container components = null;
        private ElveZa.ConsoleCheckBox calCheckBox;
        private ElveZa.ConsoleCheckBox tuneCheckCheckBox;
        private ElveZa.ConsoleCheckBox calCheckCheckBox;
        private ElveZa.ConsoleCheckBox tuneCheckBox;
        private ElveZa.PictureButtonControl cancelButton;
        private ElveZa.PictureButtonControl sequenceButton;
        private string keyName;
        private ElveZa.ConsoleCheckBox systemQCCheckBox;

        public SequenceConfigForm(string serialNumber)
        {
            // The key is keyRoot, then the serial number, then a Config segment with a trailing
            // backslash. LoadSettings and SaveSettings both need it set before they run.
            keyName = keyRoot + serialNumber + @"\Config\";
            InitializeComponent();
            LoadSettings();
            bool instrumentSupported = false;
            if (!instrumentSupported)
            {
                // not supported
                this.SysCheck = false;
                systemQCCheckBox.Visible = false;
            }

            // This runs last so the rules hold for whatever values loading and the QC reset left
            // behind.
            enforceValidOptions();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SequenceConfigForm));
            this.calCheckBox = new ElveZa.ConsoleCheckBox();
            this.tuneCheckCheckBox = new ElveZa.ConsoleCheckBox();
            this.calCheckCheckBox = new ElveZa.ConsoleCheckBox();
            this.tuneCheckBox = new ElveZa.ConsoleCheckBox();
            this.cancelButton = new ElveZa.PictureButtonControl();
            this.sequenceButton = new ElveZa.PictureButtonControl();
            this.systemQCCheckBox = new ElveZa.ConsoleCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.calCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuneCheckCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calCheckCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuneCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemQCCheckBox)).BeginInit();
            this.SuspendLayout();
            // 
            // calCheckBox
            // 
            this.calCheckBox.AccessibleDescription = resources.GetString("calCheckBox.AccessibleDescription");
            this.calCheckBox.AccessibleName = resources.GetString("calCheckBox.AccessibleName");
            this.calCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("calCheckBox.Anchor")));
            this.calCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("calCheckBox.Appearance")));
            this.calCheckBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.calCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("calCheckBox.BackgroundImage")));
            this.calCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("calCheckBox.CheckAlign")));
            this.calCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel3DNormal;
            this.calCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.Tiny;
            this.calCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("calCheckBox.Dock")));
            this.calCheckBox.Enabled = ((bool)(resources.GetObject("calCheckBox.Enabled")));
            this.calCheckBox.Exclusive = false;
            this.calCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("calCheckBox.FlatStyle")));
            this.calCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("calCheckBox.Font")));
            this.calCheckBox.ForeColor = System.Drawing.Color.SlateGray;
            this.calCheckBox.HasError = false;
            this.calCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("calCheckBox.Image")));
            this.calCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("calCheckBox.ImageAlign")));
            this.calCheckBox.ImageIndex = ((int)(resources.GetObject("calCheckBox.ImageIndex")));
            this.calCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("calCheckBox.ImeMode")));
            this.calCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("calCheckBox.Location")));
            this.calCheckBox.Name = "calCheckBox";
            this.calCheckBox.Offline = false;
            this.calCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("calCheckBox.RightToLeft")));
            this.calCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("calCheckBox.Size")));
            this.calCheckBox.TabIndex = ((int)(resources.GetObject("calCheckBox.TabIndex")));
            this.calCheckBox.TabStop = false;
            this.calCheckBox.Text = resources.GetString("calCheckBox.Text");
            this.calCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("calCheckBox.TextAlign")));
            this.calCheckBox.ToolTip = "";
            this.calCheckBox.Visible = ((bool)(resources.GetObject("calCheckBox.Visible")));
            this.calCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // tuneCheckCheckBox
            // 
            this.tuneCheckCheckBox.AccessibleDescription = resources.GetString("tuneCheckCheckBox.AccessibleDescription");
            this.tuneCheckCheckBox.AccessibleName = resources.GetString("tuneCheckCheckBox.AccessibleName");
            this.tuneCheckCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tuneCheckCheckBox.Anchor")));
            this.tuneCheckCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("tuneCheckCheckBox.Appearance")));
            this.tuneCheckCheckBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.tuneCheckCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tuneCheckCheckBox.BackgroundImage")));
            this.tuneCheckCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("tuneCheckCheckBox.CheckAlign")));
            this.tuneCheckCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel3DNormal;
            this.tuneCheckCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.Tiny;
            this.tuneCheckCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tuneCheckCheckBox.Dock")));
            this.tuneCheckCheckBox.Enabled = ((bool)(resources.GetObject("tuneCheckCheckBox.Enabled")));
            this.tuneCheckCheckBox.Exclusive = false;
            this.tuneCheckCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("tuneCheckCheckBox.FlatStyle")));
            this.tuneCheckCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("tuneCheckCheckBox.Font")));
            this.tuneCheckCheckBox.ForeColor = System.Drawing.Color.SlateGray;
            this.tuneCheckCheckBox.HasError = false;
            this.tuneCheckCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("tuneCheckCheckBox.Image")));
            this.tuneCheckCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("tuneCheckCheckBox.ImageAlign")));
            this.tuneCheckCheckBox.ImageIndex = ((int)(resources.GetObject("tuneCheckCheckBox.ImageIndex")));
            this.tuneCheckCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tuneCheckCheckBox.ImeMode")));
            this.tuneCheckCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("tuneCheckCheckBox.Location")));
            this.tuneCheckCheckBox.Name = "tuneCheckCheckBox";
            this.tuneCheckCheckBox.Offline = false;
            this.tuneCheckCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tuneCheckCheckBox.RightToLeft")));
            this.tuneCheckCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("tuneCheckCheckBox.Size")));
            this.tuneCheckCheckBox.TabIndex = ((int)(resources.GetObject("tuneCheckCheckBox.TabIndex")));
            this.tuneCheckCheckBox.TabStop = false;
            this.tuneCheckCheckBox.Text = resources.GetString("tuneCheckCheckBox.Text");
            this.tuneCheckCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("tuneCheckCheckBox.TextAlign")));
            this.tuneCheckCheckBox.ToolTip = "";
            this.tuneCheckCheckBox.Visible = ((bool)(resources.GetObject("tuneCheckCheckBox.Visible")));
            this.tuneCheckCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // calCheckCheckBox
            // 
            this.calCheckCheckBox.AccessibleDescription = resources.GetString("calCheckCheckBox.AccessibleDescription");
            this.calCheckCheckBox.AccessibleName = resources.GetString("calCheckCheckBox.AccessibleName");
            this.calCheckCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("calCheckCheckBox.Anchor")));
            this.calCheckCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("calCheckCheckBox.Appearance")));
            this.calCheckCheckBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.calCheckCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("calCheckCheckBox.BackgroundImage")));
            this.calCheckCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("calCheckCheckBox.CheckAlign")));
            this.calCheckCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel3DNormal;
            this.calCheckCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.Tiny;
            this.calCheckCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("calCheckCheckBox.Dock")));
            this.calCheckCheckBox.Enabled = ((bool)(resources.GetObject("calCheckCheckBox.Enabled")));
            this.calCheckCheckBox.Exclusive = false;
            this.calCheckCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("calCheckCheckBox.FlatStyle")));
            this.calCheckCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("calCheckCheckBox.Font")));
            this.calCheckCheckBox.ForeColor = System.Drawing.Color.SlateGray;
            this.calCheckCheckBox.HasError = false;
            this.calCheckCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("calCheckCheckBox.Image")));
            this.calCheckCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("calCheckCheckBox.ImageAlign")));
            this.calCheckCheckBox.ImageIndex = ((int)(resources.GetObject("calCheckCheckBox.ImageIndex")));
            this.calCheckCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("calCheckCheckBox.ImeMode")));
            this.calCheckCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("calCheckCheckBox.Location")));
            this.calCheckCheckBox.Name = "calCheckCheckBox";
            this.calCheckCheckBox.Offline = false;
            this.calCheckCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("calCheckCheckBox.RightToLeft")));
            this.calCheckCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("calCheckCheckBox.Size")));
            this.calCheckCheckBox.TabIndex = ((int)(resources.GetObject("calCheckCheckBox.TabIndex")));
            this.calCheckCheckBox.TabStop = false;
            this.calCheckCheckBox.Text = resources.GetString("calCheckCheckBox.Text");
            this.calCheckCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("calCheckCheckBox.TextAlign")));
            this.calCheckCheckBox.ToolTip = "";
            this.calCheckCheckBox.Visible = ((bool)(resources.GetObject("calCheckCheckBox.Visible")));
            this.calCheckCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // tuneCheckBox
            // 
            this.tuneCheckBox.AccessibleDescription = resources.GetString("tuneCheckBox.AccessibleDescription");
            this.tuneCheckBox.AccessibleName = resources.GetString("tuneCheckBox.AccessibleName");
            this.tuneCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tuneCheckBox.Anchor")));
            this.tuneCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("tuneCheckBox.Appearance")));
            this.tuneCheckBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.tuneCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tuneCheckBox.BackgroundImage")));
            this.tuneCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("tuneCheckBox.CheckAlign")));
            this.tuneCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel3DNormal;
            this.tuneCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.Tiny;
            this.tuneCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tuneCheckBox.Dock")));
            this.tuneCheckBox.Enabled = ((bool)(resources.GetObject("tuneCheckBox.Enabled")));
            this.tuneCheckBox.Exclusive = false;
            this.tuneCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("tuneCheckBox.FlatStyle")));
            this.tuneCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("tuneCheckBox.Font")));
            this.tuneCheckBox.ForeColor = System.Drawing.Color.SlateGray;
            this.tuneCheckBox.HasError = false;
            this.tuneCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("tuneCheckBox.Image")));
            this.tuneCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("tuneCheckBox.ImageAlign")));
            this.tuneCheckBox.ImageIndex = ((int)(resources.GetObject("tuneCheckBox.ImageIndex")));
            this.tuneCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tuneCheckBox.ImeMode")));
            this.tuneCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("tuneCheckBox.Location")));
            this.tuneCheckBox.Name = "tuneCheckBox";
            this.tuneCheckBox.Offline = false;
            this.tuneCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tuneCheckBox.RightToLeft")));
            this.tuneCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("tuneCheckBox.Size")));
            this.tuneCheckBox.TabIndex = ((int)(resources.GetObject("tuneCheckBox.TabIndex")));
            this.tuneCheckBox.TabStop = false;
            this.tuneCheckBox.Text = resources.GetString("tuneCheckBox.Text");
            this.tuneCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("tuneCheckBox.TextAlign")));
            this.tuneCheckBox.ToolTip = "";
            this.tuneCheckBox.Visible = ((bool)(resources.GetObject("tuneCheckBox.Visible")));
            this.tuneCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleDescription = resources.GetString("cancelButton.AccessibleDescription");
            this.cancelButton.AccessibleName = resources.GetString("cancelButton.AccessibleName");
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cancelButton.Anchor")));
            this.cancelButton.AutoScroll = ((bool)(resources.GetObject("cancelButton.AutoScroll")));
            this.cancelButton.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("cancelButton.AutoScrollMargin")));
            this.cancelButton.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("cancelButton.AutoScrollMinSize")));
            this.cancelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cancelButton.BackgroundImage")));
            this.cancelButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("cancelButton.DisabledImage")));
            this.cancelButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cancelButton.Dock")));
            this.cancelButton.EnableButton = true;
            this.cancelButton.Enabled = ((bool)(resources.GetObject("cancelButton.Enabled")));
            this.cancelButton.Font = ((System.Drawing.Font)(resources.GetObject("cancelButton.Font")));
            this.cancelButton.HotImage = ((System.Drawing.Image)(resources.GetObject("cancelButton.HotImage")));
            this.cancelButton.IdleImage = ((System.Drawing.Image)(resources.GetObject("cancelButton.IdleImage")));
            this.cancelButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cancelButton.ImeMode")));
            this.cancelButton.Location = ((System.Drawing.Point)(resources.GetObject("cancelButton.Location")));
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cancelButton.RightToLeft")));
            this.cancelButton.Size = ((System.Drawing.Size)(resources.GetObject("cancelButton.Size")));
            this.cancelButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.cancelButton.State = ElveZa.PictureButtonControl.ButtonState.Idle;
            this.cancelButton.TabIndex = ((int)(resources.GetObject("cancelButton.TabIndex")));
            this.cancelButton.Visible = ((bool)(resources.GetObject("cancelButton.Visible")));
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // sequenceButton
            // 
            this.sequenceButton.AccessibleDescription = resources.GetString("sequenceButton.AccessibleDescription");
            this.sequenceButton.AccessibleName = resources.GetString("sequenceButton.AccessibleName");
            this.sequenceButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("sequenceButton.Anchor")));
            this.sequenceButton.AutoScroll = ((bool)(resources.GetObject("sequenceButton.AutoScroll")));
            this.sequenceButton.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("sequenceButton.AutoScrollMargin")));
            this.sequenceButton.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("sequenceButton.AutoScrollMinSize")));
            this.sequenceButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sequenceButton.BackgroundImage")));
            this.sequenceButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("sequenceButton.DisabledImage")));
            this.sequenceButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sequenceButton.Dock")));
            this.sequenceButton.EnableButton = true;
            this.sequenceButton.Enabled = ((bool)(resources.GetObject("sequenceButton.Enabled")));
            this.sequenceButton.Font = ((System.Drawing.Font)(resources.GetObject("sequenceButton.Font")));
            this.sequenceButton.HotImage = ((System.Drawing.Image)(resources.GetObject("sequenceButton.HotImage")));
            this.sequenceButton.IdleImage = ((System.Drawing.Image)(resources.GetObject("sequenceButton.IdleImage")));
            this.sequenceButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sequenceButton.ImeMode")));
            this.sequenceButton.Location = ((System.Drawing.Point)(resources.GetObject("sequenceButton.Location")));
            this.sequenceButton.Name = "sequenceButton";
            this.sequenceButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("sequenceButton.RightToLeft")));
            this.sequenceButton.Size = ((System.Drawing.Size)(resources.GetObject("sequenceButton.Size")));
            this.sequenceButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.sequenceButton.State = ElveZa.PictureButtonControl.ButtonState.Idle;
            this.sequenceButton.TabIndex = ((int)(resources.GetObject("sequenceButton.TabIndex")));
            this.sequenceButton.Visible = ((bool)(resources.GetObject("sequenceButton.Visible")));
            this.sequenceButton.Click += new System.EventHandler(this.sequenceButton_Click);
            // 
            // systemQCCheckBox
            // 
            this.systemQCCheckBox.AccessibleDescription = resources.GetString("systemQCCheckBox.AccessibleDescription");
            this.systemQCCheckBox.AccessibleName = resources.GetString("systemQCCheckBox.AccessibleName");
            this.systemQCCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("systemQCCheckBox.Anchor")));
            this.systemQCCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("systemQCCheckBox.Appearance")));
            this.systemQCCheckBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.systemQCCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("systemQCCheckBox.BackgroundImage")));
            this.systemQCCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("systemQCCheckBox.CheckAlign")));
            this.systemQCCheckBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel3DNormal;
            this.systemQCCheckBox.ConsoleFontStyle = ElveZa.FontStyleType.Tiny;
            this.systemQCCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("systemQCCheckBox.Dock")));
            this.systemQCCheckBox.Enabled = ((bool)(resources.GetObject("systemQCCheckBox.Enabled")));
            this.systemQCCheckBox.Exclusive = false;
            this.systemQCCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("systemQCCheckBox.FlatStyle")));
            this.systemQCCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("systemQCCheckBox.Font")));
            this.systemQCCheckBox.ForeColor = System.Drawing.Color.SlateGray;
            this.systemQCCheckBox.HasError = false;
            this.systemQCCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("systemQCCheckBox.Image")));
            this.systemQCCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("systemQCCheckBox.ImageAlign")));
            this.systemQCCheckBox.ImageIndex = ((int)(resources.GetObject("systemQCCheckBox.ImageIndex")));
            this.systemQCCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("systemQCCheckBox.ImeMode")));
            this.systemQCCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("systemQCCheckBox.Location")));
            this.systemQCCheckBox.Name = "systemQCCheckBox";
            this.systemQCCheckBox.Offline = false;
            this.systemQCCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("systemQCCheckBox.RightToLeft")));
            this.systemQCCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("systemQCCheckBox.Size")));
            this.systemQCCheckBox.TabIndex = ((int)(resources.GetObject("systemQCCheckBox.TabIndex")));
            this.systemQCCheckBox.TabStop = false;
            this.systemQCCheckBox.Text = resources.GetString("systemQCCheckBox.Text");
            this.systemQCCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("systemQCCheckBox.TextAlign")));
            this.systemQCCheckBox.ToolTip = "";
            this.systemQCCheckBox.Visible = ((bool)(resources.GetObject("systemQCCheckBox.Visible")));
            this.systemQCCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // SequenceConfigForm
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.ControlBox = false;
            this.Controls.Add(this.systemQCCheckBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.sequenceButton);
            this.Controls.Add(this.tuneCheckCheckBox);
            this.Controls.Add(this.calCheckBox);
            this.Controls.Add(this.calCheckCheckBox);
            this.Controls.Add(this.tuneCheckBox);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "SequenceConfigForm";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            ((System.ComponentModel.ISupportInitialize)(this.calCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuneCheckCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calCheckCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuneCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemQCCheckBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Each property keeps no state of its own; it reads and writes the Checked value of one
        /// check box.
        /// </summary>
        public bool TuneCheck
        {
            get { return tuneCheckCheckBox.Checked; }
            set { tuneCheckCheckBox.Checked = value; }
        }
        public bool Tune
        {
            get { return tuneCheckBox.Checked; }
            set { tuneCheckBox.Checked = value; }
        }
        public bool CalCheck
        {
            get { return calCheckCheckBox.Checked; }
            set { calCheckCheckBox.Checked = value; }
        }
        public bool Cal
        {
            get { return calCheckBox.Checked; }
            set { calCheckBox.Checked = value; }
        }
        public bool SysCheck
        {
            get { return systemQCCheckBox.Checked; }
            set { systemQCCheckBox.Checked = value; }
        }

        /// <summary>
        /// These defaults are applied when reading the registry throws: the four tune and cal
        /// options on, system QC off.
        /// </summary>
        public void InitialiseSettings()
        {
            TuneCheck = true;
            Tune = true;
            CalCheck = true;
            Cal = true;
            SysCheck = false;
        }

        private void LoadSettings()
        {
            try
            {
                // A missing key gives null, which leaves the boxes as InitializeComponent set
                // them.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(this.keyName))
                {
                    if (key != null)
                    {
                        // SaveSettings stores booleans as the text "True" or "False", so only an
                        // exact "True" turns an option on. A missing value reads as off. A value
                        // of another type makes the cast throw, and InitialiseSettings then resets
                        // all five.
                        TuneCheck = ("True" == (string)key.GetValue("SequenceTuneCheck"));
                        Tune = ("True" == (string)key.GetValue("SequenceTune"));
                        CalCheck = ("True" == (string)key.GetValue("SequenceCalCheck"));
                        Cal = ("True" == (string)key.GetValue("SequenceCal"));
                        SysCheck = ("True" == (string)key.GetValue("SequenceSysCheck"));
                    }
                }
            }
            catch (Exception)
            {
                InitialiseSettings();
            }
        }

        private void SaveSettings()
        {
            try
            {
                // CreateSubKey builds the whole path if it is absent. The handle is closed and the
                // key reopened writable for the values.
                RegistryKey subKey = Registry.LocalMachine.CreateSubKey(this.keyName);
                subKey.Close();
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(this.keyName, true))
                {
                    if (key != null)
                    {
                        key.SetValue("SequenceTuneCheck", this.TuneCheck);
                        key.SetValue("SequenceTune", this.Tune);
                        key.SetValue("SequenceCalCheck", this.CalCheck);
                        key.SetValue("SequenceCal", this.Cal);
                        key.SetValue("SequenceSysCheck", this.SysCheck);
                    }
                }
            }
            catch (Exception ex)
            {
                // On any failure the on-screen choices are kept for this run, the user is told
                // they were not saved, and the dialog still closes with OK.
                MessageBox.Show(this, "The sequence settings could not be saved: " + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Nothing is written, but the check boxes keep any edits for a caller that reads the
        /// properties.
        /// </summary>
        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void sequenceButton_Click(object sender, System.EventArgs e)
        {
            // Saving happens before DialogResult is set because setting it closes a modal dialog.
            // A failed save still returns OK.
            this.SaveSettings();
            DialogResult = DialogResult.OK;
        }

        private void CheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            enforceValidOptions();
        }

        /// <summary>
        /// A check option forces its matching step on and locks it. With TuneCheck set, Tune is
        /// checked and disabled; clearing TuneCheck re-enables Tune but leaves it checked. CalCheck
        /// and Cal pair the same way.
        /// </summary>
        private void enforceValidOptions()
        {
            if (tuneCheckCheckBox.Checked)
                tuneCheckBox.Checked = true;
            tuneCheckBox.Enabled = !tuneCheckCheckBox.Checked;

            if (calCheckCheckBox.Checked)
                calCheckBox.Checked = true;
            calCheckBox.Enabled = !calCheckCheckBox.Checked;

            Console.WriteLine("{0} {1} {2} {3} {4}={5}", Tune, TuneCheck, Cal, CalCheck, SysCheck, (Tune || TuneCheck || Cal || CalCheck || SysCheck));
            // The sequence button is enabled only when at least one of the five options is set.
            // With all five clear, it cannot be pressed.
            sequenceButton.EnableButton = (Tune || TuneCheck || Cal || CalCheck || SysCheck);
        }
    }
}

#pragma warning restore 1591
