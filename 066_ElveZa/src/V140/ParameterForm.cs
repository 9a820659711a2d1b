/*
 * Shows a small always-on-top dialog that asks for one numeric setting, with a prompt, a units
 * label and the range and precision passed through to the entry box. The help-aware constructors
 * build the controls, place the form just below the mouse pointer within the primary screen's
 * working area, and register a help file and keyword for F1 help. The OK button, the Enter key and
 * the toolbar's "ok" tag all end in the same handler, which treats a blank entry as a cancel. Each
 * time the form is activated it re-reads and re-registers its help ID, and on deactivation it
 * passes that ID to SetPreviousHelpID.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElveZa.V140
{
    public class ParameterForm : Form
    {
        private ElveZa.ConsoleLabel prompt;
        private ElveZa.ConsoleLabel units;
        private Button cancelButton;
        private Button okButton;
        private ElveZa.ConsoleTextBox setting;
        private ElveZa.ParameterToolbar toolBar1;
        private ElveZa.Remote.IRemote iRemote = ElveZa.Globals.s_IRemote;
        /// <summary>
        /// Instrument is stored here for callers only; nothing else in the form reads it.
        /// </summary>
        private string instrument = "";
        /// <summary>
        /// filename and keyword stay empty unless a constructor finds a non-empty help keyword; the
        /// activate and deactivate handlers use them.
        /// </summary>
        private string filename = "";
        private string keyword = "";

        /// <summary>
        /// Skips positioning and help registration; any exception while building the controls is
        /// logged, not rethrown.
        /// </summary>
        public ParameterForm()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                ElveZa.TraceLog.WriteException(ex);
            }
        }

        public ParameterForm(string filename, string keyword)
        {
            try
            {
                InitializeComponent();
                SetFormBackgroundAndLocation();
                // A null keyword throws here, and the handler below logs it, so the form keeps its
                // position but gets no help ID.
                if (keyword.Length > 0)
                {
                    this.filename = filename;
                    this.keyword = keyword;
                    F1HelpFilter.SetHelpID(this, filename, keyword);
                }
            }
            catch (Exception ex)
            {
                ElveZa.TraceLog.WriteException(ex);
            }
        }

        public ParameterForm(IdentityInfo identInfo, string helpTopicIdentifier)
        {
            try
            {
                InitializeComponent();
                SetFormBackgroundAndLocation();
                // The && order means a null or invalid identInfo never reaches HelpKeyword.
                if (identInfo != null && identInfo.IsValid && identInfo.HelpKeyword(helpTopicIdentifier).Length > 0)
                {
                    filename = identInfo.HelpFileFullName(helpTopicIdentifier);
                    keyword = identInfo.HelpKeyword(helpTopicIdentifier);
                    F1HelpFilter.SetHelpID(this, filename, keyword);
                }
            }
            catch (Exception ex)
            {
                ElveZa.TraceLog.WriteException(ex);
            }
        }

        public float Maximum
        {
            get { return setting.Maximum; }
            set { setting.Maximum = value; }
        }

        public float Minimum
        {
            get { return setting.Minimum; }
            set { setting.Minimum = value; }
        }

        public string Setting
        {
            get { return setting.Text; }
            set { setting.Text = value; }
        }

        public string SettingInvariant
        {
            get { return setting.InvariantText; }
            set { setting.InvariantText = value; }
        }

        public float SettingValue
        {
            get { return setting.Value; }
            set { setting.Value = value; }
        }

        public string Prompt
        {
            get { return prompt.Text; }
            set { prompt.Text = value; }
        }

        public string Units
        {
            get { return units.Text; }
            set { units.Text = value; }
        }

        public bool OffIsZero
        {
            get { return setting.OffIsZero; }
            set { setting.OffIsZero = value; }
        }

        public int DecimalPlaces
        {
            get { return setting.DecimalPlaces; }
            set { setting.DecimalPlaces = value; }
        }

        public string Instrument
        {
            get { return instrument; }
            set { instrument = value; }
        }

        public void SetRange(float minval, float maxval)
        {
            Minimum = minval;
            Maximum = maxval;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cancel has CausesValidation off so it works while the entry is invalid; AcceptButton and
        /// CancelButton map Enter and Escape to the two buttons.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ParameterForm));
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.toolBar1 = new ElveZa.ParameterToolbar();
            this.prompt = new ElveZa.ConsoleLabel();
            this.setting = new ElveZa.ConsoleTextBox();
            this.units = new ElveZa.ConsoleLabel();
            ((ISupportInitialize)this.toolBar1).BeginInit();
            ((ISupportInitialize)this.prompt).BeginInit();
            ((ISupportInitialize)this.setting).BeginInit();
            ((ISupportInitialize)this.units).BeginInit();
            this.SuspendLayout();
            //
            // cancelButton
            //
            this.cancelButton.CausesValidation = false;
            this.cancelButton.Cursor = Cursors.Hand;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.ForeColor = Color.FromArgb(239, 239, 222);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabStop = false;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            //
            // okButton
            //
            this.okButton.Cursor = Cursors.Hand;
            this.okButton.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.ForeColor = Color.FromArgb(239, 239, 222);
            this.okButton.Name = "okButton";
            this.okButton.TabStop = false;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            //
            // toolBar1
            //
            this.toolBar1.AutoValidate = AutoValidate.Disable;
            this.toolBar1.BackColor = Color.FromArgb(213, 223, 238);
            resources.ApplyResources(this.toolBar1, "toolBar1");
            this.toolBar1.CausesValidation = false;
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.Click += new EventHandler(this.toolBar1_Click);
            //
            // prompt
            //
            this.prompt.BackColor = Color.FromArgb(213, 223, 238);
            this.prompt.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.prompt.ConsoleFontStyle = ElveZa.FontStyleType.Prompt;
            this.prompt.DecimalPlaces = -1;
            this.prompt.Exclusive = false;
            resources.ApplyResources(this.prompt, "prompt");
            this.prompt.ForeColor = Color.Navy;
            this.prompt.Name = "prompt";
            this.prompt.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
            this.prompt.Offline = false;
            this.prompt.WordWrap = false;
            //
            // setting
            //
            this.setting.BackColor = Color.White;
            this.setting.BorderStyle = BorderStyle.FixedSingle;
            this.setting.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextBox;
            this.setting.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.setting.Exclusive = false;
            resources.ApplyResources(this.setting, "setting");
            this.setting.ForeColor = Color.Navy;
            this.setting.HasError = false;
            this.setting.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.None;
            this.setting.InvariantText = "0.0";
            this.setting.Name = "setting";
            this.setting.OffIsZero = false;
            this.setting.Offline = false;
            this.setting.ToolTip = "";
            this.setting.ValidationElement = null;
            this.setting.ValidationSchema = null;
            this.setting.ValidationXPath = null;
            this.setting.Value = 0f;
            //
            // units
            //
            this.units.BackColor = Color.FromArgb(213, 223, 238);
            this.units.ConsoleBackStyle = ElveZa.BackgroundStyleType.Panel;
            this.units.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.units.DecimalPlaces = -1;
            this.units.Exclusive = false;
            resources.ApplyResources(this.units, "units");
            this.units.ForeColor = Color.Navy;
            this.units.Name = "units";
            this.units.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Fixed;
            this.units.Offline = false;
            this.units.WordWrap = false;
            //
            // ParameterForm
            //
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(213, 223, 238);
            this.CancelButton = this.cancelButton;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.toolBar1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.prompt);
            this.Controls.Add(this.setting);
            this.Controls.Add(this.units);
            this.ForeColor = Color.FromArgb(213, 223, 238);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParameterForm";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Deactivate += new EventHandler(this.ParameterForm_Deactivate);
            this.Shown += new EventHandler(this.ParameterForm_Shown);
            this.Activated += new EventHandler(this.ParameterForm_Activated);
            ((ISupportInitialize)this.toolBar1).EndInit();
            ((ISupportInitialize)this.prompt).EndInit();
            ((ISupportInitialize)this.setting).EndInit();
            ((ISupportInitialize)this.units).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Only when the entry has no error does this choose the result: blank text gives
            // Cancel, anything else gives OK.
            if (!setting.HasError)
            {
                DialogResult = setting.IsBlank ? DialogResult.Cancel : DialogResult.OK;
                Close();
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ParameterForm_Activated(object sender, EventArgs e)
        {
            // Selecting all the text lets typing replace the old value; GetHelpID may change
            // filename and keyword through ref before they are registered again.
            setting.Focus();
            setting.SelectAll();
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
            F1HelpFilter.SetHelpID(this, filename, keyword);
        }

        private void toolBar1_Click(object sender, EventArgs e)
        {
            ElveZa.ParameterToolbar toolbar = sender as ElveZa.ParameterToolbar;
            if (toolbar == null)
            {
                return;
            }

            // A Tag that is not a string throws InvalidCastException here, and unknown tags fall
            // through and do nothing.
            string tag = (string)toolbar.Tag;
            switch (tag)
            {
                case "ok":
                    // Moving focus to OK first makes the entry box lose focus, so any validation
                    // it runs when it loses focus can update HasError before the check.
                    okButton.Focus();
                    okButton_Click(sender, null);
                    break;
                case "cancel":
                    cancelButton_Click(sender, null);
                    break;
                case "help":
                    F1HelpFilter.ShowContextHelp();
                    break;
            }
        }

        private void ParameterForm_Deactivate(object sender, EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(filename, keyword);
        }

        private void ParameterForm_Shown(object sender, EventArgs e)
        {
            setting.Focus();
            setting.SelectAll();
        }

        private void SetFormBackgroundAndLocation()
        {
            ElveZa.ConsoleStyles.ChangeBackground(this, ElveZa.BackgroundStyleType.Panel);

            // Example: pointer (1900, 300), form 200x150, working area 1920x1040 at the origin: x
            // = 1800 is clamped to maxX = 1710 and y = 316 is kept. If the form is wider than the
            // area less 20, minX exceeds maxX and the first branch wins. The clamp always uses the
            // primary screen, even when the pointer is on another monitor.
            int x = Control.MousePosition.X - this.Width / 2;
            int y = Control.MousePosition.Y + 16;
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            int minX = workingArea.Left + 10;
            int maxX = workingArea.Right - this.Width - 10;
            int minY = workingArea.Top + 10;
            int maxY = workingArea.Bottom - this.Height - 10;

            if (x < minX)
            {
                x = minX;
            }
            else if (x > maxX)
            {
                x = maxX;
            }

            if (y < minY)
            {
                y = minY;
            }
            else if (y > maxY)
            {
                y = maxY;
            }

            this.Location = new Point(x, y);
        }
    }
}
