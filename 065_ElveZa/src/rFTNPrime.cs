/*
 * Shows a fixed dialog that asks for two priming settings, a wash time and a syringe cycle count,
 * each switched on or off by its own checkbox. OK checks both text boxes, parses their text into
 * the washTime and syringeCycles fields and closes with DialogResult.OK. The caller then reads
 * WashTime and SyringeCycles, which give 0 for an unchecked setting. While active, the dialog
 * swaps in its own F1 help topic and restores the previous one when it loses focus.
 */
#pragma warning disable 1591

namespace ElveZa
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class rFTNPrime : ConsoleForm
    {
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        private System.Windows.Forms.CheckBox washTimeCb;
        private System.Windows.Forms.CheckBox syringeCyclesCb;
        private ConsoleTextBox washTimeTb;
        private ConsoleTextBox syringeCyclesTb;
        /// <summary>
        /// washTime and syringeCycles are written only by a successful OK and stay 0 before that.
        /// </summary>
        private float washTime;
        private float syringeCycles;
        private ConsoleLabel washLabel;
        private ConsoleLabel syringeCyclesLabel;
        private ConsoleLabel washUnitsLabel;
        private ConsoleLabel syringeCyclesUnitsLabel;
        private ConsoleButton cancelButton;
        private ConsoleButton oKButton;
        /// <summary>
        /// The help topic that was current before activation, kept so Deactivate can restore it.
        /// </summary>
        private string filename;
        private string keyword;
        private string chmfilename;
        private IdentityInfo identityInfo = Identity.Info();
        private ConsoleButton helpButton;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public rFTNPrime()
        {
            try
            {
                InitializeComponent();
                this.TopMost = true;
            }
            catch (System.Exception ex)
            {
                // Errors are logged and not rethrown, so the caller still receives the form.
                TraceLog.WriteException(ex);
            }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(rFTNPrime));
            this.cancelButton = new ElveZa.ConsoleButton();
            this.oKButton = new ElveZa.ConsoleButton();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.syringeCyclesCb = new System.Windows.Forms.CheckBox();
            this.washTimeCb = new System.Windows.Forms.CheckBox();
            this.syringeCyclesUnitsLabel = new ElveZa.ConsoleLabel();
            this.washUnitsLabel = new ElveZa.ConsoleLabel();
            this.washTimeTb = new ElveZa.ConsoleTextBox();
            this.washLabel = new ElveZa.ConsoleLabel();
            this.syringeCyclesTb = new ElveZa.ConsoleTextBox();
            this.syringeCyclesLabel = new ElveZa.ConsoleLabel();
            this.helpButton = new ElveZa.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oKButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringeCyclesUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.washUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.washTimeTb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.washLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringeCyclesTb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringeCyclesLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
            this.cancelButton.CausesValidation = false;
            this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.StaticButton;
            this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonBold;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.TabIndex = 4;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // oKButton
            // 
            this.oKButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.oKButton.BackColor = System.Drawing.Color.GreenYellow;
            this.oKButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.StaticButton;
            this.oKButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonBold;
            this.oKButton.Exclusive = false;
            this.oKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.oKButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.oKButton.ForeColor = System.Drawing.Color.Black;
            this.oKButton.HasError = false;
            this.oKButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.oKButton, "oKButton");
            this.oKButton.Name = "oKButton";
            this.oKButton.Offline = false;
            this.oKButton.TabIndex = 3;
            this.oKButton.ToolTip = "";
            this.oKButton.UseVisualStyleBackColor = false;
            this.oKButton.Click += new System.EventHandler(this.oKButton_Click);
            // 
            // syringeCyclesCb
            // 
            this.syringeCyclesCb.AutoSize = true;
            this.syringeCyclesCb.Checked = true;
            this.syringeCyclesCb.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.syringeCyclesCb, "syringeCyclesCb");
            this.syringeCyclesCb.Name = "syringeCyclesCb";
            this.syringeCyclesCb.TabIndex = 19;
            this.syringeCyclesCb.UseVisualStyleBackColor = true;
            this.syringeCyclesCb.CheckedChanged += new System.EventHandler(this.syringeCyclesCb_CheckedChanged);
            // 
            // washTimeCb
            // 
            this.washTimeCb.AutoSize = true;
            this.washTimeCb.Checked = true;
            this.washTimeCb.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.washTimeCb, "washTimeCb");
            this.washTimeCb.Name = "washTimeCb";
            this.washTimeCb.TabIndex = 18;
            this.washTimeCb.UseVisualStyleBackColor = true;
            this.washTimeCb.CheckedChanged += new System.EventHandler(this.washTimeCb_CheckedChanged);
            // 
            // syringeCyclesUnitsLabel
            // 
            this.syringeCyclesUnitsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.syringeCyclesUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.StaticLabel;
            this.syringeCyclesUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.StaticTableText;
            this.syringeCyclesUnitsLabel.DecimalPlaces = -1;
            this.syringeCyclesUnitsLabel.Exclusive = false;
            this.syringeCyclesUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
            this.syringeCyclesUnitsLabel.ForeColor = System.Drawing.Color.Navy;
            this.syringeCyclesUnitsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.syringeCyclesUnitsLabel, "syringeCyclesUnitsLabel");
            this.syringeCyclesUnitsLabel.Name = "syringeCyclesUnitsLabel";
            this.syringeCyclesUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.syringeCyclesUnitsLabel.Offline = false;
            this.syringeCyclesUnitsLabel.TabIndex = 17;
            this.syringeCyclesUnitsLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.syringeCyclesUnitsLabel.WordWrap = false;
            // 
            // washUnitsLabel
            // 
            this.washUnitsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.washUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.StaticLabel;
            this.washUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.StaticTableText;
            this.washUnitsLabel.DecimalPlaces = -1;
            this.washUnitsLabel.Exclusive = false;
            this.washUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
            this.washUnitsLabel.ForeColor = System.Drawing.Color.Navy;
            this.washUnitsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.washUnitsLabel, "washUnitsLabel");
            this.washUnitsLabel.Name = "washUnitsLabel";
            this.washUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.washUnitsLabel.Offline = false;
            this.washUnitsLabel.TabIndex = 16;
            this.washUnitsLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.washUnitsLabel.WordWrap = false;
            // 
            // washTimeTb
            // 
            this.washTimeTb.BackColor = System.Drawing.Color.White;
            this.washTimeTb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.washTimeTb.ConsoleBackStyle = ElveZa.BackgroundStyleType.NormalInput;
            this.washTimeTb.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.washTimeTb.DecimalPlaces = 0;
            this.washTimeTb.Exclusive = false;
            this.washTimeTb.Font = new System.Drawing.Font("Tahoma", 8.25f);
            this.washTimeTb.ForeColor = System.Drawing.Color.Navy;
            this.washTimeTb.HasError = false;
            this.washTimeTb.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Double;
            this.washTimeTb.InvariantText = "15";
            resources.ApplyResources(this.washTimeTb, "washTimeTb");
            this.washTimeTb.Maximum = 600F;
            this.washTimeTb.Minimum = 1F;
            this.washTimeTb.Name = "washTimeTb";
            this.washTimeTb.OffIsZero = false;
            this.washTimeTb.Offline = true;
            this.washTimeTb.TabIndex = 15;
            this.washTimeTb.ToolTip = "";
            this.washTimeTb.ValidationElement = null;
            this.washTimeTb.ValidationSchema = null;
            this.washTimeTb.ValidationXPath = null;
            this.washTimeTb.Value = 15F;
            // 
            // washLabel
            // 
            this.washLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.washLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.StaticLabel;
            this.washLabel.ConsoleFontStyle = ElveZa.FontStyleType.StaticTableText;
            this.washLabel.DecimalPlaces = -1;
            this.washLabel.Exclusive = false;
            this.washLabel.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
            this.washLabel.ForeColor = System.Drawing.Color.Navy;
            this.washLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.washLabel, "washLabel");
            this.washLabel.Name = "washLabel";
            this.washLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.washLabel.Offline = false;
            this.washLabel.TabIndex = 14;
            this.washLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.washLabel.WordWrap = false;
            // 
            // syringeCyclesTb
            // 
            this.syringeCyclesTb.BackColor = System.Drawing.Color.White;
            this.syringeCyclesTb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.syringeCyclesTb.ConsoleBackStyle = ElveZa.BackgroundStyleType.NormalInput;
            this.syringeCyclesTb.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.syringeCyclesTb.DecimalPlaces = 0;
            this.syringeCyclesTb.Exclusive = false;
            this.syringeCyclesTb.Font = new System.Drawing.Font("Tahoma", 8.25f);
            this.syringeCyclesTb.ForeColor = System.Drawing.Color.Navy;
            this.syringeCyclesTb.HasError = false;
            this.syringeCyclesTb.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Double;
            this.syringeCyclesTb.InvariantText = "5";
            resources.ApplyResources(this.syringeCyclesTb, "syringeCyclesTb");
            this.syringeCyclesTb.Maximum = 100F;
            this.syringeCyclesTb.Minimum = 1F;
            this.syringeCyclesTb.Name = "syringeCyclesTb";
            this.syringeCyclesTb.OffIsZero = false;
            this.syringeCyclesTb.Offline = true;
            this.syringeCyclesTb.TabIndex = 13;
            this.syringeCyclesTb.ToolTip = "";
            this.syringeCyclesTb.ValidationElement = null;
            this.syringeCyclesTb.ValidationSchema = null;
            this.syringeCyclesTb.ValidationXPath = null;
            this.syringeCyclesTb.Value = 5F;
            // 
            // syringeCyclesLabel
            // 
            this.syringeCyclesLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.syringeCyclesLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.StaticLabel;
            this.syringeCyclesLabel.ConsoleFontStyle = ElveZa.FontStyleType.StaticTableText;
            this.syringeCyclesLabel.DecimalPlaces = -1;
            this.syringeCyclesLabel.Exclusive = false;
            this.syringeCyclesLabel.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
            this.syringeCyclesLabel.ForeColor = System.Drawing.Color.Navy;
            this.syringeCyclesLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.syringeCyclesLabel, "syringeCyclesLabel");
            this.syringeCyclesLabel.Name = "syringeCyclesLabel";
            this.syringeCyclesLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.General;
            this.syringeCyclesLabel.Offline = false;
            this.syringeCyclesLabel.TabIndex = 12;
            this.syringeCyclesLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.syringeCyclesLabel.WordWrap = false;
            // 
            // helpButton
            // 
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.StaticButton;
            this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonBold;
            this.helpButton.Exclusive = false;
            this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.TabIndex = 252;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            this.helpButton.Visible = false;
            // 
            // rFTNPrime
            // 
            this.AcceptButton = this.oKButton;
            this.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(303, 144);
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.syringeCyclesCb);
            this.Controls.Add(this.washTimeCb);
            this.Controls.Add(this.syringeCyclesUnitsLabel);
            this.Controls.Add(this.washUnitsLabel);
            this.Controls.Add(this.washTimeTb);
            this.Controls.Add(this.washLabel);
            this.Controls.Add(this.syringeCyclesTb);
            this.Controls.Add(this.syringeCyclesLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.oKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "rFTNPrime";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Activated += new System.EventHandler(this.SMPrime_Activated);
            this.Deactivate += new System.EventHandler(this.SMPrime_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oKButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringeCyclesUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.washUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.washTimeTb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.washLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringeCyclesTb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringeCyclesLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void oKButton_Click(object sender, System.EventArgs e)
        {
            // Both boxes are checked even when their checkbox is cleared; clearing a checkbox
            // resets an errored box to its minimum, so it normally passes.
            if (this.syringeCyclesTb.HasError || this.syringeCyclesTb.IsBlank || this.washTimeTb.HasError || this.washTimeTb.IsBlank)
            {
                AcquityMessageBox.Show(Resources.GetString("SM_PleaseEnterValidValue"), Resources.GetString("SM_Error"), System.Windows.Forms.MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error);
            }
            else
            {
                // Convert.ToInt32 reads the text as a whole number, matching the zero decimal
                // places of both boxes; for example "15" is stored as 15f.
                this.syringeCycles = System.Convert.ToInt32(this.syringeCyclesTb.Text);
                this.washTime = System.Convert.ToInt32(this.washTimeTb.Text);
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// The button's DialogResult is Cancel, so closing here returns Cancel and leaves the
        /// stored values untouched.
        /// </summary>
        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void SMPrime_Activated(object sender, System.EventArgs e)
        {
            // The current topic must be saved before SetDriverHelp replaces it, or Deactivate
            // would have nothing to restore.
            F1HelpFilter.GetHelpID(ref this.filename, ref this.keyword, ref this.chmfilename);
            F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_Priming_NeeleSyringe");
        }

        private void SMPrime_Deactivate(object sender, System.EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(this.filename, this.keyword, this.chmfilename);
        }

        /// <summary>
        /// Gives 0 when the checkbox is cleared, else the value stored at OK; with this box cleared
        /// and wash time 30, SyringeCycles is 0 and WashTime is 30.
        /// </summary>
        public float SyringeCycles
        {
            get
            {
                if (this.syringeCyclesCb.Checked)
                    return this.syringeCycles;
                else
                    return 0f;
            }
        }

        public float WashTime
        {
            get
            {
                if (this.washTimeCb.Checked)
                    return this.washTime;
                else
                    return 0f;
            }
        }

        private void washTimeCb_CheckedChanged(object sender, System.EventArgs e)
        {
            this.washTimeTb.Enabled = this.washTimeCb.Checked;
            // An errored value is replaced by the minimum, here "1", so a box the user switched
            // off does not fail the OK check.
            this.washTimeTb.Text = this.washTimeTb.HasError ? this.washTimeTb.Minimum.ToString() : this.washTimeTb.Text;
            this.washTimeTb.HasError = false;
            // OK stays usable while at least one setting is on; clearing both checkboxes disables
            // it.
            this.oKButton.Enabled = this.washTimeCb.Checked || this.syringeCyclesCb.Checked;
        }

        private void syringeCyclesCb_CheckedChanged(object sender, System.EventArgs e)
        {
            this.syringeCyclesTb.Enabled = this.syringeCyclesCb.Checked;
            this.syringeCyclesTb.Text = this.syringeCyclesTb.HasError ? this.syringeCyclesTb.Minimum.ToString() : this.syringeCyclesTb.Text;
            this.syringeCyclesTb.HasError = false;
            this.oKButton.Enabled = this.washTimeCb.Checked || this.syringeCyclesCb.Checked;
        }

        /// <summary>
        /// The help button is hidden in the designer, so this runs only after its Visible is set to
        /// true.
        /// </summary>
        private void helpButton_Click(object sender, System.EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }
    }
}

#pragma warning restore 1591
