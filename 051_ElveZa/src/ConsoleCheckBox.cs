/*
 * A check box that takes its font, text color and background from shared console style tables, and
 * can show a tooltip and an error icon. The constructor builds the tooltip and error provider and
 * puts the error icon at the left. If that setup throws, the exception is logged and not rethrown.
 * Between BeginInit and EndInit, font changes only store the style, so designer code that sets
 * several properties in a row builds the font once, when EndInit runs. The background style is
 * applied as soon as it is set, even during initialization.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace ElveZa
{
	/// <summary>
	/// Summary description for ConsoleCheckBox.
	/// </summary>
	public class ConsoleCheckBox : CheckBox, IConsoleControl, ISupportInitialize
	{
		#region windows/DotNet

        /// <summary>
        /// Owns the tooltip, so disposing this container in Dispose also disposes the tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Public, so owning forms can call SetError on it directly; HasError reads back the
        /// message it holds for this control.
        /// </summary>
        public System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.ToolTip toolTip;

        public ConsoleCheckBox()
		{
            try
            {
                // This call is required by the Windows.Forms Designer.
                InitializeComponent();

                // Moves the error icon from the default right side to the left of the check box.
                errorProvider.SetIconAlignment(this, ErrorIconAlignment.MiddleLeft);
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider = new System.Windows.Forms.ErrorProvider();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
        }
        #endregion
        #endregion

        #region Implementation
        /// <summary>
        /// True between BeginInit and EndInit; while it is set, the font and offline setters store
        /// their values but skip SetupFont.
        /// </summary>
        private bool initializing = false;

        public enum InitializationTypeEnum
        {
            LastValue,
            Fixed,
            FromHardware
        }

        void SetupFont()
        {
            // Looks up the style entry by the enum's integer value, so each FontStyleType used
            // must be a valid index into ConsoleStyles.Fonts.
            this.Font = new System.Drawing.Font(ConsoleStyles.Fonts[(int)consoleFontStyle].fontFamily,
                                         ConsoleStyles.Fonts[(int)consoleFontStyle].fontSize,
                                         ConsoleStyles.Fonts[(int)consoleFontStyle].fontStyle);
            this.ForeColor = ConsoleStyles.Fonts[(int)consoleFontStyle].color;
        }
        #endregion

        #region Control Properties
        FontStyleType consoleFontStyle = FontStyleType.FontNotSet;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [RefreshProperties(RefreshProperties.All)]
        [Category("AcQuity Style")]
        public FontStyleType ConsoleFontStyle
        {
            get { return consoleFontStyle; }
            set
            {
                consoleFontStyle = value;
                if (!initializing)
                   SetupFont();
            }
        }

        BackgroundStyleType consoleBackStyle = BackgroundStyleType.ColorNotSet;

        [RefreshProperties(RefreshProperties.All)]
        [Category("AcQuity Style")]
        public BackgroundStyleType ConsoleBackStyle
        {
            get { return consoleBackStyle; }
            set
            {
                consoleBackStyle = value;
                // Takes effect at once, unlike the font style, because it does not check the
                // initializing flag.
                BackColor = ConsoleStyles.GetColor(consoleBackStyle);
            }
        }

        bool offline = false;
		public bool Offline
		{
			get { return offline; }
            set {
                offline = value;
                if (!initializing)
                    SetupFont();
            }
		}

        bool exclusive = false;
        public bool Exclusive
        {
            get { return exclusive; }
            set { 
                exclusive = value; 
            }
        }

        string toolTipText = "";
        public string ToolTip
        {
            get { return toolTipText; }
            set
            {
                toolTipText = value;
                // Registers the text with the tooltip right away, so the new text shows on the
                // next hover.
                toolTip.SetToolTip(this, toolTipText);
            }
        }
        #endregion

        #region Private and Protected
        public bool HasError
        {
            get
            {
                string error = errorProvider.GetError(this);
                return (error.Length > 0);
            }
            set
            {
                // Only false has an effect, clearing the message; setting true leaves the error
                // state unchanged.
                if (!value) // Clear error
                    errorProvider.SetError(this, "");
            }
        }
        #endregion

        #region ISupportInitialize Members

        public void BeginInit()
        {
            initializing = true;
            if (DesignMode) Utilities.DemandLoad();

        }

        public void EndInit()
        {
            initializing = false;
            // Builds the font once from the style that was stored during initialization.
            SetupFont();
        }

        #endregion
    }
}
