namespace ElveZa
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    
    /// <summary>
    /// Extends the .NET NumericUpDown control to make it a light "ClearView" type (clean and lite) control.
    /// </summary>
    public class ConsoleNumericUpDown : NumericUpDown, IConsoleControl, ISupportInitialize
    {
        public enum InitializationTypeEnum
        {
            LastValue = 0,
            Fixed,
            FromHardware,
        };

        #region Private Fields

        /// <summary>
        /// While this is true, font changes wait for EndInit, so the order in which the designer
        /// sets properties does not matter.
        /// </summary>
        private bool initializing = false;
        private FontStyleType consoleFontStyle = FontStyleType.FontNotSet;
        private BackgroundStyleType consoleBackStyle = BackgroundStyleType.ColorNotSet;
        private bool offline = false;
        private bool exclusive = false;

        private System.ComponentModel.IContainer components;
        public ErrorProvider errorProvider;
        private string toolTipText = "";
        private ToolTip toolTip;
        #endregion Private Fields

        #region ctor & dtor

        public ConsoleNumericUpDown()
        {
            // Construction failures are logged rather than thrown, and errorProvider may then be
            // null.
            try
            {
                InitializeComponent();
                errorProvider.SetIconAlignment(this, ErrorIconAlignment.MiddleLeft);
            }
            catch (Exception exc)
            {
                TraceLog.WriteException(exc);
            }
        }

        /// <summary>
        /// Clean up control's resources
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            errorProvider = new System.Windows.Forms.ErrorProvider();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip.ShowAlways = true;
        }

        #endregion ctor & dtor

        /// <summary>
        /// Setup the control's font
        /// </summary>
        private void SetupFont()
        {
            // Fonts is indexed by the enum value, so every FontStyleType, including FontNotSet,
            // needs an entry. Font and color come from the same entry.
            this.Font = new Font(ConsoleStyles.Fonts[(int)consoleFontStyle].fontFamily,
                ConsoleStyles.Fonts[(int)consoleFontStyle].fontSize,
                ConsoleStyles.Fonts[(int)consoleFontStyle].fontStyle, GraphicsUnit.Point);

            this.ForeColor = ConsoleStyles.Fonts[(int)consoleFontStyle].color;
        }

        #region Public Properties

        /// <summary>
        /// Set or get the console object's font style
        /// </summary>
        [Category("AcQuity Style")]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public FontStyleType ConsoleFontStyle
        {
            get { return consoleFontStyle; }
            set
            {
                consoleFontStyle = value;
                // Outside initialization the font is applied at once.
                if (!initializing)
                    SetupFont();
            }
        }

        /// <summary>
        /// Set or get the console object's background style
        /// </summary>
        [Category("AcQuity Style")]
        [RefreshProperties(RefreshProperties.All)]
        public BackgroundStyleType ConsoleBackStyle
        {
            get { return consoleBackStyle; }
            set
            {
                consoleBackStyle = value;
                // Unlike the font, the background color is applied even during initialization.
                this.BackColor = ConsoleStyles.GetColor(consoleBackStyle);
            }
        }

        /// <summary>
        /// Set or get wether the control is offline
        /// </summary>
        public bool Offline
        {
            get { return offline; }
            set
            {
                offline = value;
                if (!initializing)
                    SetupFont();
            }
        }

        /// <summary>
        /// Set or get wether the control can be controlled by hardware
        /// </summary>
        public bool Exclusive { get { return exclusive; } set { exclusive = value; } }

        /// <summary>
        /// Set or get the tooltip for this control
        /// </summary>
        public string ToolTip { get { return toolTipText; } set { toolTipText = value; toolTip.SetToolTip(this, toolTipText); } }

        /// <summary>
        /// Set or get a value indicating whether the control has an error
        /// </summary>
        public bool HasError
        {
            get
            {
                string error = errorProvider.GetError(this);
                // Any non-empty error text counts as an error.
                return (error.Length > 0);
            }
            set
            {
                // Only false has an effect, which is to clear the error. Errors are raised by
                // calling SetError on errorProvider.
                if (!value) 
                    errorProvider.SetError(this, "");
            }
        }

        #endregion Public Properties

        #region ISupportInitialize

        /// <summary>
        /// Called when the cutomer code is initializing the control
        /// </summary>
        new public void BeginInit()
        {
            // The class lists ISupportInitialize itself, so designer calls through the interface
            // reach these hiding methods and not only NumericUpDown's.
            base.BeginInit();
            initializing = true;

            if (this.DesignMode)
                Utilities.DemandLoad();
        }

        /// <summary>
        /// Called when the customer code is done initializing the control
        /// </summary>
        new public void EndInit()
        {
            base.EndInit();
            initializing = false;

            // Applies the font once, after all designer-set properties are in place.
            SetupFont();
        }

        #endregion ISupportInitialize
    }
}
