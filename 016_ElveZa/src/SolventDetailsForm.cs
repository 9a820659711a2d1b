/*
 * Modal dialog for viewing and editing one solvent. A caller passes a solvent to SetSolvent, which
 * hands it to the embedded details control. OK reads the edited solvent back from that control,
 * records whether its name changed, and closes with DialogResult.OK so the caller can read
 * GetSolvent and Renamed. Save to Library writes the edited solvent to the solvent manager, asking
 * before it replaces a stored solvent of the same name, and leaves the dialog open. Static helpers
 * build bracketed names such as "[New]" in localized or literal form.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Microsoft.Win32;
using ElveZa;
using ElveZa.Sol;

namespace ElveZa
{
    public class SolventDetailsForm : Form, ISolventDetail
    {
        private ConsoleButton okButton;
        private ConsoleButton cancelButton;
        private SolventDetailsControl solventDetailsControl;
        private ConsoleButton saveToLibraryButton;
        private ConsoleButton helpButton;
        /// <summary>
        /// Holds what GetSolvent returns; stays null until SetSolvent succeeds or OK or Save to
        /// Library reads a non-null result from the control.
        /// </summary>
        protected Solvent solvent = null;
        protected SolventManager solventManager = new SolventManager();
        /// <summary>
        /// Stays false when the dialog opened without a solvent or with an empty name.
        /// </summary>
        private bool renamed = false;
        private IContainer components = null;

        public SolventDetailsForm()
        {
            InitializeComponent();
            //Setup the colors for this form
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Dialog);
        }

        /// <summary>
        /// Returns true only when a non-null solvent was stored and passed to the control; null
        /// input leaves the current solvent unchanged.
        /// </summary>
        public bool SetSolvent(Solvent _solvent)
        {
            try
            {
                if (_solvent == null)
                {
                    return false;
                }
                else
                {
                    solvent = _solvent;
                    solventDetailsControl.SetSolvent(solvent);
                    return true;
                }
            }
            catch (Exception)
            { }
            return false;
        }

        protected void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                string currentSolventName = null;
                if (solvent != null) currentSolventName = solvent.Name;
                Solvent resultSolvent = solventDetailsControl.GetSolvent();
                // A null result from the control keeps the dialog open and the stored solvent
                // unchanged.
                if (resultSolvent == null) return;
                solvent = resultSolvent;
                if (!string.IsNullOrEmpty(currentSolventName)) renamed = currentSolventName != solvent.Name;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception)
            {
                // Any exception is reported as a generic error, and the dialog stays open.
                SolMessageBox.Show(2f, Resources.GetString("Error_Unknown"), Resources.GetString("SolventDetails"),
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
            Solvent resultSolvent = solventDetailsControl.GetSolvent();
            if (resultSolvent == null) return;
            solvent = resultSolvent;
            // Answering No skips the save, but the field already holds the edited solvent, so a
            // later GetSolvent returns it.
            if (solventManager.GetSolventByName(solvent.Name) != null)
            {
                DialogResult dialogRes = SolMessageBox.Show(2f, Resources.GetString("Question_OverwriteSolvent"), Resources.GetString("SolventDetails"),
                    MessageBoxButtons.YesNo, SolMessageBox.MessageType.Ask, this.BackColor);
                if (dialogRes == DialogResult.Yes) solventManager.AddSolvent(solvent, true);
                else return;
            }
            else
            {
                solventManager.AddSolvent(solvent, true);
            }
        }

        public Solvent GetSolvent()
        {
            return solvent;
        }

        /// <summary>
        /// For example, "New" becomes "[New]".
        /// </summary>
        public static string BracketedName(string name)
        {
            return string.Format("[{0}]", name);
        }

        public static string DefaultSolventName
        {
            get { return BracketedName(Resources.GetString("Default")); }
        }
        public static string NewSolventName
        {
            get { return BracketedName(Resources.GetString("New")); }
        }

        /// <summary>
        /// Uses the literal word instead of the resource lookup, so the result does not follow the
        /// localized string.
        /// </summary>
        public static string DefaultSolventNameInvariant
        {
            get { return BracketedName("Default"); }
        }
        public static string NewSolventNameInvariant
        {
            get { return BracketedName("New"); }
        }

        /// <summary>
        /// The embedded control needs its own call because InitializeComponent gave it a fixed
        /// color.
        /// </summary>
        public void SetBackgroundColor(Color color)
        {
            this.BackColor = color;
            solventDetailsControl.SetBackgroundColor(color);
        }

        /// <summary>
        /// True if the solvent was renamed during dialog editing
        /// </summary>
        public bool Renamed
        {
            get { return this.renamed; }
        }
        

        private void helpButton_Click(object sender, EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended and the buttons are wrapped in BeginInit and EndInit so their
        /// properties are applied together; the help button is created hidden.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SolventDetailsForm));
            this.saveToLibraryButton = new ConsoleButton();
            this.cancelButton = new ConsoleButton();
            this.okButton = new ConsoleButton();
            this.solventDetailsControl = new SolventDetailsControl();
            this.helpButton = new ConsoleButton();
            ((ISupportInitialize)(this.saveToLibraryButton)).BeginInit();
            ((ISupportInitialize)(this.cancelButton)).BeginInit();
            ((ISupportInitialize)(this.okButton)).BeginInit();
            ((ISupportInitialize)(this.helpButton)).BeginInit();
            this.SuspendLayout();
            // 
            // saveToLibraryButton
            // 
            resources.ApplyResources(this.saveToLibraryButton, "saveToLibraryButton");
            this.saveToLibraryButton.BackColor = Color.White;
            this.saveToLibraryButton.ConsoleBackStyle = BackgroundStyleType.Button;
            this.saveToLibraryButton.ConsoleFontStyle = FontStyleType.Button;
            this.saveToLibraryButton.Exclusive = false;
            this.saveToLibraryButton.ForeColor = Color.Black;
            this.saveToLibraryButton.HasError = false;
            this.saveToLibraryButton.Name = "saveToLibraryButton";
            this.saveToLibraryButton.Offline = false;
            this.saveToLibraryButton.ToolTip = "";
            this.saveToLibraryButton.UseVisualStyleBackColor = false;
            this.saveToLibraryButton.Click += new EventHandler(this.saveToLibraryButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.BackColor = Color.White;
            this.cancelButton.ConsoleBackStyle = BackgroundStyleType.Button;
            this.cancelButton.ConsoleFontStyle = FontStyleType.Button;
            this.cancelButton.Exclusive = false;
            this.cancelButton.ForeColor = Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.BackColor = Color.White;
            this.okButton.ConsoleBackStyle = BackgroundStyleType.Button;
            this.okButton.ConsoleFontStyle = FontStyleType.Button;
            this.okButton.Exclusive = false;
            this.okButton.ForeColor = Color.Black;
            this.okButton.HasError = false;
            this.okButton.Name = "okButton";
            this.okButton.Offline = false;
            this.okButton.ToolTip = "";
            this.okButton.UseVisualStyleBackColor = false;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // solventDetailsControl
            // 
            resources.ApplyResources(this.solventDetailsControl, "solventDetailsControl");
            this.solventDetailsControl.BackColor = Color.FromArgb(226, 234, 243);
            this.solventDetailsControl.IsSolventModified = false;
            this.solventDetailsControl.Name = "solventDetailsControl";
            this.solventDetailsControl.ShowViscosity = false;
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.BackColor = Color.White;
            this.helpButton.ConsoleBackStyle = BackgroundStyleType.Button;
            this.helpButton.ConsoleFontStyle = FontStyleType.Button;
            this.helpButton.DialogResult = DialogResult.None;
            this.helpButton.Exclusive = false;
            this.helpButton.ForeColor = Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new EventHandler(this.helpButton_Click);
            this.helpButton.Visible = false;
            // 
            // SolventDetailsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.saveToLibraryButton);
            this.Controls.Add(this.solventDetailsControl);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolventDetailsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((ISupportInitialize)(this.saveToLibraryButton)).EndInit();
            ((ISupportInitialize)(this.cancelButton)).EndInit();
            ((ISupportInitialize)(this.okButton)).EndInit();
            ((ISupportInitialize)(this.helpButton)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
