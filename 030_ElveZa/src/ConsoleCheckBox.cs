/*
 * Check box styled from the ConsoleStyles tables. Its font family, size, style and text colour
 * come from the font style, and its back colour from the background style. It implements
 * ISupportInitialize so designer code can set properties between BeginInit and EndInit; font
 * updates are deferred during that window and applied in EndInit. It also has a tooltip, and a
 * public error provider whose message drives HasError.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace ElveZa
{
	/// <summary>
	/// Check box styled for the console.
	/// </summary>
	public class ConsoleCheckBox : System.Windows.Forms.CheckBox, IConsoleControl, System.ComponentModel.ISupportInitialize
	{
        #region enumerations

        public enum InitializationTypeEnum
        {
            LastValue,
            Fixed,
            FromHardware
        }
        #endregion
        #region Member Variables
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Callers set error messages on this directly; the constructor puts its icon to the left
        /// of the check box.
        /// </summary>
        public System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.ToolTip toolTip;


        /// <summary>
        /// Set by BeginInit and cleared by EndInit; while set, ConsoleFontStyle and Offline only
        /// store their values.
        /// </summary>
        private bool initializing = false;

        /// <summary>
        /// EndInit indexes ConsoleStyles.Fonts with this value even if it was never changed, so
        /// that table needs an entry for FontNotSet.
        /// </summary>
        private FontStyleType consoleFontStyle = FontStyleType.FontNotSet;
        private BackgroundStyleType consoleBackStyle = BackgroundStyleType.ColorNotSet;

        private bool offline = false;
        private bool exclusive = false;

        private string toolTipText = "";

        #endregion
        #region Constructors

        public ConsoleCheckBox()
		{
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                errorProvider.SetIconAlignment(this, ErrorIconAlignment.MiddleLeft);
            }
            catch (Exception e) {
                // Exceptions are logged and swallowed, so a failure leaves a usable but partly set
                // up check box.
                TraceLog.WriteException(e);
            }
        }
        #endregion
        #region Disposal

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
        #endregion

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider = new System.Windows.Forms.ErrorProvider();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip.ShowAlways = true;
        }
        #region Initialization

        /// <summary>
        /// Read from console description string and initialize control font appropriately
        /// </summary>
        private void SetupFont()
        {

            // Each call builds a fresh Font from the table entry at the style's integer value, in
            // points.
            this.Font = new Font(
                ConsoleStyles.Fonts[(int)consoleFontStyle].fontFamily,
                ConsoleStyles.Fonts[(int)consoleFontStyle].fontSize,
                ConsoleStyles.Fonts[(int)consoleFontStyle].fontStyle,
                GraphicsUnit.Point);
            this.ForeColor = ConsoleStyles.Fonts[(int)consoleFontStyle].color;      // control font color

        }
        #endregion
        #region Public Properties

        [CategoryAttribute("AcQuity Style"),
        RefreshPropertiesAttribute(RefreshProperties.All),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public FontStyleType ConsoleFontStyle
        {
            get
            {
                return consoleFontStyle;
            }
            set
            {
                consoleFontStyle = value;
                if (!initializing)
                    SetupFont();
            }
        }

        [CategoryAttribute("AcQuity Style"),
        RefreshPropertiesAttribute(RefreshProperties.All)]
        public BackgroundStyleType ConsoleBackStyle
        {
            get
            {
                return consoleBackStyle;
            }
            set
            {
                consoleBackStyle = value;
                // No deferral here: the back colour changes as soon as the style is set, even
                // between BeginInit and EndInit.
                this.BackColor = ConsoleStyles.GetColor(consoleBackStyle);
            }
        }

        public bool Offline
        {
            get
            {
                return offline;
            }
            set
            {
                offline = value;
                // SetupFont does not read offline, so this only re-applies the font and colour of
                // the current style.
                if (!initializing)
                    SetupFont();
            }
        }

        public bool Exclusive
        {
            get
            {
                return exclusive;
            }
            set { exclusive = value; }
        }

        public string ToolTip
        {
            get
            {
                return toolTipText;
            }
            // Registers the text with the ToolTip component, which is owned by components and
            // disposed with the check box.
            set { toolTipText = value; toolTip.SetToolTip(this, value); }
        }

        public bool HasError
        {
            get
            {
                string s = this.errorProvider.GetError(this);
                // Any non-empty message on the provider counts as an error.
                return s.Length > 0;
            }
            set
            {
                // Only clearing is supported; assigning true leaves any existing message as it is.
                if (!value)
                    this.errorProvider.SetError(this, "");
            }
        }
        #endregion
        #region ISupportInitialize Members

        public void BeginInit()
        {
            initializing = true;
            // Utilities.DemandLoad runs only when the designer is hosting the control.
            if(this.DesignMode)
                Utilities.DemandLoad();
        }

        public void EndInit()
        {
            initializing = false;

            // Font and colour are set here once for all values stored during initialization.
            SetupFont();
        }
        #endregion

    }
}
