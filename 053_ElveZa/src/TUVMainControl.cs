using System.Windows.Forms;
using ElveZa.CompactUtilities;

namespace ElveZa
{
    #region Display
    public class TUVMainControl : CoreTUVControl
    {
        /// <summary>
        /// This is separate from the base class's private container. Each Dispose releases its own
        /// container and then chains to the base.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Dispose
        /// Clean up any resources being used.

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// Required method for Designer support - do not modify the contents of this method with the code editor.

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        }
        #endregion

        #region Constructor
        public TUVMainControl()
        {
            // The base constructor has already built the channel controls before this body runs.
            // Initialize follows this class's own setup.
            InitializeComponent();
            Initialize();
        }
        #endregion

    }
    #endregion
}
