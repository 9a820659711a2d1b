/*
 * Shows a fixed dialog with an instruction label and OK and Cancel buttons. The buttons close it
 * through DialogResult, AcceptButton and CancelButton, so it has no click handlers. On activation
 * it saves the current help ID and sets its own topic, and on deactivation it restores the saved
 * ID.
 */
namespace ElveZa
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    public class ELSDNormalizeLampSetupForm : Form
    {
        private static IdentityInfo identityInfo = Identity.Info();
        private ConsoleLabel calibratePmtInstructions;
        private Button cancel;
        private Container components = null;
        /// <summary>
        /// Set by the second constructor; nothing in this form reads it.
        /// </summary>
        private string elsdType = string.Empty;
        private string filename;
        private string keyword;
        private Button ok;

        public ELSDNormalizeLampSetupForm()
        {
            try
            {
                this.InitializeComponent();
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        /// <summary>
        /// Replaces the designer's label text with the resource string for LampNormalizationSetup.
        /// Exceptions here are swallowed without logging, unlike the parameterless constructor.
        /// </summary>
        public ELSDNormalizeLampSetupForm(string instrumentType)
        {
            try
            {
                this.InitializeComponent();
                this.elsdType = instrumentType;
                this.calibratePmtInstructions.Text = Resources.GetString("LampNormalizationSetup");
            }
            catch (Exception)
            {
            }
        }

        private void ELSDNormalizeLampSetupForm_Activated(object sender, EventArgs e)
        {
            // The saved filename and keyword are what Deactivate restores.
            F1HelpFilter.GetHelpID(ref this.filename, ref this.keyword);
            F1HelpFilter.SetHelpID(identityInfo, this, "Calibrate_PMT_and_Lamp");
        }

        private void ELSDNormalizeLampSetupForm_Deactivate(object sender, EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(this.filename, this.keyword);
        }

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
            ResourceManager manager = new ResourceManager(typeof(ELSDNormalizeLampSetupForm));
            this.calibratePmtInstructions = new ConsoleLabel();
            this.cancel = new Button();
            this.ok = new Button();
            this.calibratePmtInstructions.BeginInit();
            base.SuspendLayout();
            this.calibratePmtInstructions.AccessibleDescription = manager.GetString("calibratePmtInstructions.AccessibleDescription");
            this.calibratePmtInstructions.AccessibleName = manager.GetString("calibratePmtInstructions.AccessibleName");
            this.calibratePmtInstructions.Anchor = (AnchorStyles) manager.GetObject("calibratePmtInstructions.Anchor");
            this.calibratePmtInstructions.AutoSize = (bool) manager.GetObject("calibratePmtInstructions.AutoSize");
            this.calibratePmtInstructions.BackColor = ColorTranslator.FromOle(0xeedfd5);
            this.calibratePmtInstructions.ConsoleBackStyle = BackgroundStyleType.Transparent;
            this.calibratePmtInstructions.ConsoleFontStyle = FontStyleType.DataLabel;
            this.calibratePmtInstructions.DecimalPlaces = -1;
            this.calibratePmtInstructions.Dock = (DockStyle) manager.GetObject("calibratePmtInstructions.Dock");
            this.calibratePmtInstructions.Enabled = (bool) manager.GetObject("calibratePmtInstructions.Enabled");
            this.calibratePmtInstructions.Exclusive = false;
            this.calibratePmtInstructions.Font = (Font) manager.GetObject("calibratePmtInstructions.Font");
            this.calibratePmtInstructions.ForeColor = Color.Navy;
            this.calibratePmtInstructions.Image = (Image) manager.GetObject("calibratePmtInstructions.Image");
            this.calibratePmtInstructions.ImageAlign = (ContentAlignment) manager.GetObject("calibratePmtInstructions.ImageAlign");
            this.calibratePmtInstructions.ImageIndex = (int) manager.GetObject("calibratePmtInstructions.ImageIndex");
            this.calibratePmtInstructions.ImeMode = (ImeMode) manager.GetObject("calibratePmtInstructions.ImeMode");
            this.calibratePmtInstructions.Location = (Point) manager.GetObject("calibratePmtInstructions.Location");
            this.calibratePmtInstructions.Name = "calibratePmtInstructions";
            this.calibratePmtInstructions.Offline = false;
            this.calibratePmtInstructions.RightToLeft = (RightToLeft) manager.GetObject("calibratePmtInstructions.RightToLeft");
            this.calibratePmtInstructions.Size = (Size) manager.GetObject("calibratePmtInstructions.Size");
            this.calibratePmtInstructions.TabIndex = (int) manager.GetObject("calibratePmtInstructions.TabIndex");
            this.calibratePmtInstructions.Text = manager.GetString("calibratePmtInstructions.Text");
            this.calibratePmtInstructions.TextAlign = (ContentAlignment) manager.GetObject("calibratePmtInstructions.TextAlign");
            this.calibratePmtInstructions.Visible = (bool) manager.GetObject("calibratePmtInstructions.Visible");
            this.calibratePmtInstructions.WordWrap = false;
            this.cancel.AccessibleDescription = manager.GetString("cancel.AccessibleDescription");
            this.cancel.AccessibleName = manager.GetString("cancel.AccessibleName");
            this.cancel.Anchor = (AnchorStyles) manager.GetObject("cancel.Anchor");
            this.cancel.BackColor = SystemColors.Control;
            this.cancel.BackgroundImage = (Image) manager.GetObject("cancel.BackgroundImage");
            this.cancel.DialogResult = DialogResult.Cancel;
            this.cancel.Dock = (DockStyle) manager.GetObject("cancel.Dock");
            this.cancel.Enabled = (bool) manager.GetObject("cancel.Enabled");
            this.cancel.FlatStyle = (FlatStyle) manager.GetObject("cancel.FlatStyle");
            this.cancel.Font = (Font) manager.GetObject("cancel.Font");
            this.cancel.Image = (Image) manager.GetObject("cancel.Image");
            this.cancel.ImageAlign = (ContentAlignment) manager.GetObject("cancel.ImageAlign");
            this.cancel.ImageIndex = (int) manager.GetObject("cancel.ImageIndex");
            this.cancel.ImeMode = (ImeMode) manager.GetObject("cancel.ImeMode");
            this.cancel.Location = (Point) manager.GetObject("cancel.Location");
            this.cancel.Name = "cancel";
            this.cancel.RightToLeft = (RightToLeft) manager.GetObject("cancel.RightToLeft");
            this.cancel.Size = (Size) manager.GetObject("cancel.Size");
            this.cancel.TabIndex = (int) manager.GetObject("cancel.TabIndex");
            this.cancel.Text = manager.GetString("cancel.Text");
            this.cancel.TextAlign = (ContentAlignment) manager.GetObject("cancel.TextAlign");
            this.cancel.Visible = (bool) manager.GetObject("cancel.Visible");
            this.ok.AccessibleDescription = manager.GetString("ok.AccessibleDescription");
            this.ok.AccessibleName = manager.GetString("ok.AccessibleName");
            this.ok.Anchor = (AnchorStyles) manager.GetObject("ok.Anchor");
            this.ok.BackColor = SystemColors.Control;
            this.ok.BackgroundImage = (Image) manager.GetObject("ok.BackgroundImage");
            this.ok.DialogResult = DialogResult.OK;
            this.ok.Dock = (DockStyle) manager.GetObject("ok.Dock");
            this.ok.Enabled = (bool) manager.GetObject("ok.Enabled");
            this.ok.FlatStyle = (FlatStyle) manager.GetObject("ok.FlatStyle");
            this.ok.Font = (Font) manager.GetObject("ok.Font");
            this.ok.Image = (Image) manager.GetObject("ok.Image");
            this.ok.ImageAlign = (ContentAlignment) manager.GetObject("ok.ImageAlign");
            this.ok.ImageIndex = (int) manager.GetObject("ok.ImageIndex");
            this.ok.ImeMode = (ImeMode) manager.GetObject("ok.ImeMode");
            this.ok.Location = (Point) manager.GetObject("ok.Location");
            this.ok.Name = "ok";
            this.ok.RightToLeft = (RightToLeft) manager.GetObject("ok.RightToLeft");
            this.ok.Size = (Size) manager.GetObject("ok.Size");
            this.ok.TabIndex = (int) manager.GetObject("ok.TabIndex");
            this.ok.Text = manager.GetString("ok.Text");
            this.ok.TextAlign = (ContentAlignment) manager.GetObject("ok.TextAlign");
            this.ok.Visible = (bool) manager.GetObject("ok.Visible");
            base.AcceptButton = this.ok;
            this.AccessibleDescription = manager.GetString("$this.AccessibleDescription");
            this.AccessibleName = manager.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = (Size) manager.GetObject("$this.AutoScaleBaseSize");
            this.AutoScroll = (bool) manager.GetObject("$this.AutoScroll");
            this.AutoScrollMargin = (Size) manager.GetObject("$this.AutoScrollMargin");
            this.AutoScrollMinSize = (Size) manager.GetObject("$this.AutoScrollMinSize");
            this.BackColor = ColorTranslator.FromOle(0xeedfd5);
            this.BackgroundImage = (Image) manager.GetObject("$this.BackgroundImage");
            this.CancelButton = this.cancel;
            this.ClientSize = (Size) manager.GetObject("$this.ClientSize");
            this.ControlBox = false;
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.calibratePmtInstructions);
            this.Enabled = (bool) manager.GetObject("$this.Enabled");
            this.Font = (Font) manager.GetObject("$this.Font");
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon) manager.GetObject("$this.Icon");
            this.ImeMode = (ImeMode) manager.GetObject("$this.ImeMode");
            this.Location = (Point) manager.GetObject("$this.Location");
            this.MaximumSize = (Size) manager.GetObject("$this.MaximumSize");
            this.MinimumSize = (Size) manager.GetObject("$this.MinimumSize");
            this.Name = "ELSDNormalizeLampSetupForm";
            this.RightToLeft = (RightToLeft) manager.GetObject("$this.RightToLeft");
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = (FormStartPosition) manager.GetObject("$this.StartPosition");
            this.Text = manager.GetString("$this.Text");
            this.Activated += new EventHandler(this.ELSDNormalizeLampSetupForm_Activated);
            this.Deactivate += new EventHandler(this.ELSDNormalizeLampSetupForm_Deactivate);
            this.calibratePmtInstructions.EndInit();
            base.ResumeLayout(false);
        }
    }
}
