using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace ElveZa
{
    /// <summary>
    /// An equilibration dialog for the instrument
    /// </summary>
    public class PDAEquilControl : UserControl
    {
        #region Private Data

        private ConsoleCheckBox lampOn;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #endregion

        #region Construction
        /// <summary>
        /// Called to construct the dialog
        /// </summary>
        public PDAEquilControl()
        {
            // Creates lampOn, so Apply and Retrieve only work after construction.
            InitializeComponent();
        }
        #endregion

        #region Settings
        /// <summary>
        /// Called to update the UI to reflect the current settings.
        /// </summary>
        /// <param name="settings">All of the controls settings</param>
        public void Apply(PDAStartupParameters settings)
        {
            // Only the lamp flag is shown here; other settings are ignored.
            lampOn.Checked = settings.lampOn;
        }
        /// <summary>
        /// Called to update the member settings to those of the UI.
        /// </summary>
        /// <param name="settings">All of the controls settings</param>
        public void Retrieve(PDAStartupParameters settings)
        {
            // Writes only the lamp flag and leaves every other field of settings as it was, so the
            // caller's other startup values survive.
            settings.lampOn = lampOn.Checked;
        }
        #endregion

        #region Clean up
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed members are released only on an explicit Dispose.
            if (disposing)
            {
                // InitializeComponent never assigns components, so it stays null unless something
                // else sets it.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PDAEquilControl));
            this.lampOn = new ConsoleCheckBox();
            ((ISupportInitialize)this.lampOn).BeginInit();
            base.SuspendLayout();
            this.lampOn.BackColor = Color.FromArgb(0xd5, 0xdf, 0xee);
            this.lampOn.ConsoleBackStyle = BackgroundStyleType.Never;
            this.lampOn.ConsoleFontStyle = FontStyleType.Bold | FontStyleType.Italic;
            this.lampOn.Exclusive = false;
            resources.ApplyResources(this.lampOn, "lampOn");
            this.lampOn.ForeColor = Color.Navy;
            this.lampOn.HasError = false;
            this.lampOn.Name = "lampOn";
            this.lampOn.Offline = false;
            this.lampOn.ToolTip = "";
            this.lampOn.UseVisualStyleBackColor = false;
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.lampOn);
            base.Name = "PDAEquilControl";
            ((ISupportInitialize)this.lampOn).EndInit();
            base.ResumeLayout(false);
        }
        #endregion
    }
}
