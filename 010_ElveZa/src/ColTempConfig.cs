/*
 * A fixed dialog for editing an equilibration setting: an enable checkbox, an increase-only
 * checkbox, and band and time number boxes. Callers set and read the values through the four
 * properties. The constructor hooks validation on the inner text box of both number boxes.
 * Validation puts a range error beside a blank or rejected box, and it withholds the OK button's
 * dialog result until the counted boxes are free of errors.
 */
namespace ElveZa
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ColTempConfig : Form
    {
        private ConsoleLabel consoleLabel1;
        private ConsoleLabel consoleLabel2;
        private ConsoleTextBox2 band;
        private ConsoleTextBox2 time;
        private ConsoleLabel consoleLabel3;
        private ConsoleLabel consoleLabel4;
        private ConsoleCheckBox increaseOnly;
        private ConsoleButton cancelButton;
        private ConsoleButton okButton;
        private ErrorProvider errorProvider1;
        private ConsoleCheckBox enable;
        private System.ComponentModel.IContainer components = null;

        public ColTempConfig()
        {
            this.InitializeComponent();
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.White);
            // InitializeComponent leaves both boxes read-only, so this must run after it.
            this.band.ReadOnly = this.time.ReadOnly = false;
            this.band.TextBox.Validating += new CancelEventHandler(this.value_Validating);
            this.time.TextBox.Validating += new CancelEventHandler(this.value_Validating);
        }

        private void ColTempConfig_Load(object sender, EventArgs e)
        {
        }

        public bool EnableEquilibration
        {
            get { return this.enable.Checked; }
            set { this.enable.Checked = value; }
        }

        public float Band
        {
            get { return this.band.Value; }
            set { this.band.Value = value; }
        }

        public float Time
        {
            get { return this.time.Value; }
            set { this.time.Value = value; }
        }
        public bool IncreaseOnly
        {
            get { return this.increaseOnly.Checked; }
            set { this.increaseOnly.Checked = value; }
        }

        private void value_Validating(object sender, CancelEventArgs e)
        {
            // Cleared first, so every early return and the error branch leave OK unable to close
            // the dialog; only the all-clear branch gives it back.
            this.okButton.DialogResult = DialogResult.None;
            ConsoleTextBox2 tb = null;
            // The event comes from the inner text box, and its parent ConsoleTextBox2 holds the
            // range and decimal places used below.
            if (sender is ConsoleTextBox)
                tb = ((ConsoleTextBox)sender).Parent as ConsoleTextBox2;
            else
                return;
            if (tb == null)
                return;
            if (e.Cancel || tb.IsBlank)
            {
                // A DecimalPlaces of 2 gives "F2", so both limits print with two decimals.
                string format = "F" + tb.DecimalPlaces.ToString();
                this.errorProvider1.SetError(tb, string.Format(
                                                     Resources.GetString("Message_OutOfRange"),
                                                     tb.Minimum.ToString(format, AcquityResources.NumericFormat),
                                                     tb.Maximum.ToString(format, AcquityResources.NumericFormat)));
            }
            else
            {
                this.errorProvider1.SetError(tb, string.Empty);
                // The other box's error still blocks OK; the time box counts only while enabled.
                if (string.IsNullOrEmpty(this.errorProvider1.GetError(this.band)) &&
                    (!this.time.Enabled || string.IsNullOrEmpty(this.errorProvider1.GetError(this.time))))
                    this.okButton.DialogResult = DialogResult.OK;
            }
        }

        private void enable_Click(object sender, EventArgs e)
        {
            // While time is disabled, value_Validating ignores its error when deciding whether OK
            // may close the dialog.
            this.increaseOnly.Enabled = this.enable.Checked;
            this.time.Enabled = this.enable.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Band allows 0.1 to 5 and time allows 0.1 to 600; both start at 0.1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ColTempConfig));
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.band = new ConsoleTextBox2();
            this.cancelButton = new ConsoleButton();
            this.okButton = new ConsoleButton();
            this.increaseOnly = new ConsoleCheckBox();
            this.time = new ConsoleTextBox2();
            this.consoleLabel2 = new ConsoleLabel();
            this.consoleLabel4 = new ConsoleLabel();
            this.consoleLabel3 = new ConsoleLabel();
            this.consoleLabel1 = new ConsoleLabel();
            this.enable = new ConsoleCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.band)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.increaseOnly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.time)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enable)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // band
            // 
            resources.ApplyResources(this.band, "band");
            this.band.BackColor = System.Drawing.Color.LightGray;
            this.band.Exclusive = false;
            this.band.ForeColor = System.Drawing.SystemColors.ControlText;
            this.band.HasError = false;
            this.errorProvider1.SetIconAlignment(this.band, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("band.IconAlignment"))));
            this.band.InvariantText = "0.1";
            this.band.Maximum = ((float)(5F));
            this.band.Minimum = ((float)(0.1F));
            this.band.Name = "band";
            this.band.OffIsZero = false;
            this.band.Offline = false;
            this.band.ReadOnly = true;
            this.band.ToolTip = "";
            this.band.Value = ((float)(0.1F));
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.BackColor = System.Drawing.Color.White;
            this.cancelButton.ConsoleBackStyle = BackgroundStyleType.GreyBorder;
            this.cancelButton.ConsoleFontStyle = FontStyleType.Button;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.BackColor = System.Drawing.Color.White;
            this.okButton.ConsoleBackStyle = BackgroundStyleType.GreyBorder;
            this.okButton.ConsoleFontStyle = FontStyleType.Button;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Exclusive = false;
            this.okButton.ForeColor = System.Drawing.Color.Black;
            this.okButton.HasError = false;
            this.okButton.Name = "okButton";
            this.okButton.Offline = false;
            this.okButton.ToolTip = "";
            this.okButton.UseVisualStyleBackColor = false;
            // 
            // increaseOnly
            // 
            resources.ApplyResources(this.increaseOnly, "increaseOnly");
            this.increaseOnly.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.increaseOnly.ConsoleBackStyle = BackgroundStyleType.White;
            this.increaseOnly.ConsoleFontStyle = FontStyleType.BoldText;
            this.increaseOnly.Exclusive = false;
            this.increaseOnly.ForeColor = System.Drawing.Color.Navy;
            this.increaseOnly.HasError = false;
            this.increaseOnly.Name = "increaseOnly";
            this.increaseOnly.Offline = false;
            this.increaseOnly.ToolTip = "";
            this.increaseOnly.UseVisualStyleBackColor = false;
            // 
            // time
            // 
            resources.ApplyResources(this.time, "time");
            this.time.BackColor = System.Drawing.Color.LightGray;
            this.time.Exclusive = false;
            this.time.ForeColor = System.Drawing.SystemColors.ControlText;
            this.time.HasError = false;
            this.time.InvariantText = "0.1";
            this.time.Maximum = ((float)(600F));
            this.time.Minimum = ((float)(0.1F));
            this.time.Name = "time";
            this.time.OffIsZero = false;
            this.time.Offline = false;
            this.time.ReadOnly = true;
            this.time.ToolTip = "";
            this.time.Value = ((float)(0.1F));
            // 
            // consoleLabel2
            // 
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.consoleLabel2.ConsoleBackStyle = BackgroundStyleType.White;
            this.consoleLabel2.ConsoleFontStyle = FontStyleType.BoldText;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            this.consoleLabel2.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.WordWrap = false;
            // 
            // consoleLabel4
            // 
            resources.ApplyResources(this.consoleLabel4, "consoleLabel4");
            this.consoleLabel4.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.consoleLabel4.ConsoleBackStyle = BackgroundStyleType.White;
            this.consoleLabel4.ConsoleFontStyle = FontStyleType.BoldText;
            this.consoleLabel4.DecimalPlaces = -1;
            this.consoleLabel4.Exclusive = false;
            this.consoleLabel4.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel4.Name = "consoleLabel4";
            this.consoleLabel4.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
            this.consoleLabel4.Offline = false;
            this.consoleLabel4.WordWrap = false;
            // 
            // consoleLabel3
            // 
            resources.ApplyResources(this.consoleLabel3, "consoleLabel3");
            this.consoleLabel3.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.consoleLabel3.ConsoleBackStyle = BackgroundStyleType.White;
            this.consoleLabel3.ConsoleFontStyle = FontStyleType.BoldText;
            this.consoleLabel3.DecimalPlaces = -1;
            this.consoleLabel3.Exclusive = false;
            this.consoleLabel3.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel3.Name = "consoleLabel3";
            this.consoleLabel3.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
            this.consoleLabel3.Offline = false;
            this.consoleLabel3.WordWrap = false;
            // 
            // consoleLabel1
            // 
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.consoleLabel1.ConsoleBackStyle = BackgroundStyleType.White;
            this.consoleLabel1.ConsoleFontStyle = FontStyleType.GroupBox;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            this.consoleLabel1.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            // 
            // enable
            // 
            resources.ApplyResources(this.enable, "enable");
            this.enable.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.enable.ConsoleBackStyle = BackgroundStyleType.White;
            this.enable.ConsoleFontStyle = FontStyleType.GroupBox;
            this.enable.Exclusive = false;
            this.enable.ForeColor = System.Drawing.Color.Navy;
            this.enable.HasError = false;
            this.enable.Name = "enable";
            this.enable.Offline = false;
            this.enable.ToolTip = "";
            this.enable.UseVisualStyleBackColor = false;
            this.enable.Click += new System.EventHandler(this.enable_Click);
            // 
            // ColTempConfig
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ControlBox = false;
            this.Controls.Add(this.enable);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.increaseOnly);
            this.Controls.Add(this.time);
            this.Controls.Add(this.band);
            this.Controls.Add(this.consoleLabel2);
            this.Controls.Add(this.consoleLabel4);
            this.Controls.Add(this.consoleLabel3);
            this.Controls.Add(this.consoleLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ColTempConfig";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ColTempConfig_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.band)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.increaseOnly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.time)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enable)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
