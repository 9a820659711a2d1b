/*
 * Edits one buffer system and its four component solvents by handing them to the embedded details
 * control and reading them back when the user confirms. A caller must call SetSolvents before
 * showing the dialog. After a DialogResult of OK it reads the values through GetSolvents and
 * checks Renamed. The protected fields are the shared state: SetSolvents fills them, and
 * ReadSolventsFromControl replaces them on OK or on save-to-library. Save-to-library writes the
 * components and then the buffer system into a SolventManager without closing the dialog.
 * LaunchedByLibraryForm hides that button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElveZa.Sol;

namespace ElveZa
{
    /// <summary>
    /// Edits one buffer system and its four component solvents (the dialog around
    /// BufferSystemDetailsControl); after OK, callers read the result through GetSolvents and Renamed.
    /// </summary>
    public class BufferSystemDetailsForm : Form, ISolventDetail
    {
        private ConsoleButton okButton;
        private ConsoleButton cancelButton;
        private BufferSystemDetailsControl bufferSystemDetailsControl;
        private ConsoleButton saveToLibraryButton;
        /// <summary>
        /// Null until SetSolvents receives a non-null buffer system; later replaced only by a
        /// complete read of the control.
        /// </summary>
        protected BufferSystemSolvent bufferSystem = null;
        protected Solvent acid = null;
        protected Solvent baseSolvent = null;
        protected Solvent saltOrOrganic = null;
        protected Solvent aqueous = null;
        protected SolventManager solventManager = new SolventManager();
        /// <summary>
        /// Changed only by ReadSolventsFromControl, and never when the buffer system had no name
        /// before the read.
        /// </summary>
        private bool renamed = false;
        private bool launchedByLibraryForm = false;
        private IContainer components = null;

        public BufferSystemDetailsForm()
        {
            InitializeComponent();
            //Setup the colors for this form
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Dialog);
        }

        /// <summary>
        /// Returns false without storing anything when _bufferSystem is null. The fields are stored
        /// before the control is called, so they keep these values even when the control returns
        /// false or throws, which also yields false. The component solvents go to the control as
        /// given, null included.
        /// </summary>
        public bool SetSolvents(BufferSystemSolvent _bufferSystem, Solvent _acid, Solvent _base, Solvent _saltOrOrganic, Solvent _aqueous)
        {
            try
            {
                if (_bufferSystem == null)
                    return false;
                bufferSystem = _bufferSystem;
                acid = _acid;
                baseSolvent = _base;
                saltOrOrganic = _saltOrOrganic;
                aqueous = _aqueous;
                return bufferSystemDetailsControl.SetSolvents(bufferSystem, acid, baseSolvent, saltOrOrganic, aqueous);
            }
            catch (Exception)
            { }
            return false;
        }

        /// <summary>
        /// Copies the fields as last stored; nothing is read from the control here, so before OK
        /// this returns what SetSolvents received.
        /// </summary>
        public void GetSolvents(out BufferSystemSolvent _bufferSystem, out Solvent _acid, out Solvent _base, out Solvent _saltOrOrganic, out Solvent _aqueous)
        {
            _bufferSystem = bufferSystem;
            _acid = acid;
            _base = baseSolvent;
            _saltOrOrganic = saltOrOrganic;
            _aqueous = aqueous;
        }

        /// <summary>
        /// Opened from the library form, which saves the result itself: the form then offers no
        /// "save to library" of its own.
        /// </summary>
        public bool LaunchedByLibraryForm
        {
            get { return launchedByLibraryForm; }
            set
            {
                launchedByLibraryForm = value;
                // The setter touches the button, which exists once the constructor's
                // InitializeComponent has run.
                saveToLibraryButton.Visible = !value;
            }
        }

        /// <summary>
        /// Reads the edited solvents from the control; null outputs mean a control value is invalid.
        /// </summary>
        private bool ReadSolventsFromControl()
        {
            // The name is captured before the fields are replaced, so the comparison below sees
            // the name from before this read.
            string oldName = (bufferSystem != null) ? bufferSystem.Name : null;
            BufferSystemSolvent bs;
            Solvent a, b, s, aq;
            bufferSystemDetailsControl.GetSolvents(out bs, out a, out b, out s, out aq);
            // All five values must be non-null; if any is null, every field and the renamed flag
            // stay as they were.
            if (bs == null || a == null || b == null || s == null || aq == null)
                return false;
            bufferSystem = bs;
            acid = a;
            baseSolvent = b;
            saltOrOrganic = s;
            aqueous = aq;
            // Recomputed on each successful read: opened as "Phosphate" and read as "Phosphate 2"
            // gives true, and a later read back as "Phosphate" gives false again.
            if (!string.IsNullOrEmpty(oldName)) renamed = oldName != bufferSystem.Name;
            return true;
        }

        protected void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Invalid values leave the dialog open with no DialogResult set.
                if (!ReadSolventsFromControl()) return;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception)
            {
                SolMessageBox.Show(2f, Resources.GetString("Error_Unknown"), Resources.GetString("BufferSystemDetails"),
                    MessageBoxButtons.OK, SolMessageBox.MessageType.Error, this.BackColor);
            }
        }

        protected void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected void saveToLibraryButton_Click(object sender, EventArgs e)
        {
            if (!ReadSolventsFromControl()) return;
            // Only the buffer system's name is checked; the four components are added without a
            // question, and answering No saves nothing.
            if (solventManager.GetSolventByName(bufferSystem.Name) != null)
            {
                DialogResult dialogRes = SolMessageBox.Show(2f, Resources.GetString("Question_OverwriteBufferSystem"), Resources.GetString("BufferSystemDetails"),
                    MessageBoxButtons.YesNo, SolMessageBox.MessageType.Ask, this.BackColor);
                if (dialogRes != DialogResult.Yes) return;
            }
            // The save does not close the dialog, but the fields now hold the control's values, so
            // even Cancel leaves GetSolvents returning the edited solvents.
            solventManager.AddSolvent(acid, true);
            solventManager.AddSolvent(baseSolvent, true);
            solventManager.AddSolvent(saltOrOrganic, true);
            solventManager.AddSolvent(aqueous, true);
            solventManager.AddSolvent(bufferSystem, true);
        }

        public void SetBackgroundColor(Color color)
        {
            this.BackColor = color;
            // The control gets the same color so its panel matches the form.
            bufferSystemDetailsControl.SetBackgroundColor(color);
        }

        /// <summary>
        /// True if the buffer system was renamed during dialog editing
        /// </summary>
        public bool Renamed
        {
            get { return this.renamed; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.saveToLibraryButton = new ConsoleButton();
            this.cancelButton = new ConsoleButton();
            this.okButton = new ConsoleButton();
            this.bufferSystemDetailsControl = new BufferSystemDetailsControl();
            ((ISupportInitialize)(this.saveToLibraryButton)).BeginInit();
            ((ISupportInitialize)(this.cancelButton)).BeginInit();
            ((ISupportInitialize)(this.okButton)).BeginInit();
            this.SuspendLayout();
            // 
            // bufferSystemDetailsControl
            // 
            this.bufferSystemDetailsControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bufferSystemDetailsControl.Location = new Point(8, 8);
            this.bufferSystemDetailsControl.Size = new Size(858, 373);
            this.bufferSystemDetailsControl.Name = "bufferSystemDetailsControl";
            this.bufferSystemDetailsControl.TabIndex = 0;
            // 
            // saveToLibraryButton
            // 
            this.saveToLibraryButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.saveToLibraryButton.Location = new Point(8, 392);
            this.saveToLibraryButton.Size = new Size(120, 26);
            this.saveToLibraryButton.Text = Resources.GetString("LibraryDotDotDot");
            this.saveToLibraryButton.ConsoleBackStyle = BackgroundStyleType.Button;
            this.saveToLibraryButton.ConsoleFontStyle = FontStyleType.Button;
            this.saveToLibraryButton.Name = "saveToLibraryButton";
            this.saveToLibraryButton.TabIndex = 1;
            this.saveToLibraryButton.Click += new EventHandler(this.saveToLibraryButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.Location = new Point(680, 392);
            this.okButton.Size = new Size(88, 26);
            this.okButton.Text = Resources.GetString("DallenorMessageBox_OK");
            this.okButton.ConsoleBackStyle = BackgroundStyleType.Button;
            this.okButton.ConsoleFontStyle = FontStyleType.Button;
            this.okButton.Name = "okButton";
            this.okButton.TabIndex = 2;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.Location = new Point(778, 392);
            this.cancelButton.Size = new Size(88, 26);
            this.cancelButton.Text = Resources.GetString("DallenorMessageBox_Cancel");
            this.cancelButton.ConsoleBackStyle = BackgroundStyleType.Button;
            this.cancelButton.ConsoleFontStyle = FontStyleType.Button;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // BufferSystemDetailsForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(874, 428);
            this.ControlBox = false;
            this.Controls.Add(this.saveToLibraryButton);
            this.Controls.Add(this.bufferSystemDetailsControl);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BufferSystemDetailsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Resources.GetString("BufferSystemDetails");
            ((ISupportInitialize)(this.saveToLibraryButton)).EndInit();
            ((ISupportInitialize)(this.cancelButton)).EndInit();
            ((ISupportInitialize)(this.okButton)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
