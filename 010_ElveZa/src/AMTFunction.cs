/*
 * Shows a dialog with a function name label, an enable checkbox and three buttons that close it
 * with OK, Cancel or Yes as their DialogResult. Callers pass the name to the constructor and read
 * or set IsEnabled around showing the form.
 */
namespace ElveZa
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class AMTFunction : Form
    {
        private ElveZa.ConsoleButton cancelButton;
        private IContainer components = null;
        private ElveZa.ConsoleCheckBox enable;
        private ElveZa.ConsoleLabel functionName;
        private ElveZa.ConsoleButton okButton;
        private ElveZa.ConsoleButton startButton;

        public AMTFunction()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Styling and setting the caption must follow InitializeComponent, because the controls do
        /// not exist before it runs.
        /// </summary>
        public AMTFunction(string funcName)
        {
            this.InitializeComponent();
            ElveZa.ConsoleStyles.ChangeBackground(this, ElveZa.BackgroundStyleType.PanelStyle);
            this.functionName.Text = funcName;
        }

        /// <summary>
        /// The designer container is released only on an explicit Dispose, not from the finalizer
        /// path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AMTFunction));
            this.okButton = new ElveZa.ConsoleButton();
            this.cancelButton = new ElveZa.ConsoleButton();
            this.startButton = new ElveZa.ConsoleButton();
            this.enable = new ElveZa.ConsoleCheckBox();
            this.functionName = new ElveZa.ConsoleLabel();
            ((ISupportInitialize)this.okButton).BeginInit();
            ((ISupportInitialize)this.cancelButton).BeginInit();
            ((ISupportInitialize)this.startButton).BeginInit();
            ((ISupportInitialize)this.enable).BeginInit();
            ((ISupportInitialize)this.functionName).BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.BackColor = Color.White;
            this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonStyle;
            this.okButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Exclusive = false;
            this.okButton.ForeColor = Color.Black;
            this.okButton.HasError = false;
            this.okButton.Name = "okButton";
            this.okButton.Offline = false;
            this.okButton.ToolTip = "";
            this.okButton.UseVisualStyleBackColor = false;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.BackColor = Color.White;
            this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonStyle;
            this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            this.cancelButton.ForeColor = Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            resources.ApplyResources(this.startButton, "startButton");
            this.startButton.BackColor = Color.White;
            this.startButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonStyle;
            this.startButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
            this.startButton.DialogResult = DialogResult.Yes;
            this.startButton.Exclusive = false;
            this.startButton.ForeColor = Color.Black;
            this.startButton.HasError = false;
            this.startButton.Name = "startButton";
            this.startButton.Offline = false;
            this.startButton.ToolTip = "";
            this.startButton.UseVisualStyleBackColor = false;
            this.startButton.Click += new EventHandler(this.startButton_Click);
            resources.ApplyResources(this.enable, "enable");
            this.enable.BackColor = Color.FromArgb(0xe2, 0xea, 0xf3);
            this.enable.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelStyle;
            this.enable.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.enable.Exclusive = false;
            this.enable.ForeColor = Color.Navy;
            this.enable.HasError = false;
            this.enable.Name = "enable";
            this.enable.Offline = false;
            this.enable.ToolTip = "";
            this.enable.UseVisualStyleBackColor = false;
            this.functionName.BackColor = Color.FromArgb(0xe2, 0xea, 0xf3);
            this.functionName.ConsoleBackStyle = ElveZa.BackgroundStyleType.PanelStyle;
            this.functionName.ConsoleFontStyle = ElveZa.FontStyleType.ControlCaption;
            this.functionName.DecimalPlaces = -1;
            this.functionName.Exclusive = false;
            resources.ApplyResources(this.functionName, "functionName");
            this.functionName.ForeColor = Color.Navy;
            this.functionName.Name = "functionName";
            this.functionName.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ExponentialWithEngineeringPower;
            this.functionName.Offline = false;
            this.functionName.WordWrap = false;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ControlBox = false;
            base.Controls.Add(this.functionName);
            base.Controls.Add(this.enable);
            base.Controls.Add(this.startButton);
            base.Controls.Add(this.cancelButton);
            base.Controls.Add(this.okButton);
            base.Name = "AMTFunction";
            ((ISupportInitialize)this.okButton).EndInit();
            ((ISupportInitialize)this.cancelButton).EndInit();
            ((ISupportInitialize)this.startButton).EndInit();
            ((ISupportInitialize)this.enable).EndInit();
            ((ISupportInitialize)this.functionName).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void startButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Passes straight through to the checkbox, so setting this before showing the dialog
        /// pre-checks the box.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return this.enable.Checked;
            }
            set
            {
                this.enable.Checked = value;
            }
        }
    }
}
