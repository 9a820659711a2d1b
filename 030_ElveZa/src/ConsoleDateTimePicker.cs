/*
 * Gives a date-time picker the console styling: a font and back colour from ConsoleStyles, offline
 * and exclusive flags, a tooltip and deferred font setup during initialization. It adds an
 * ErrorProvider whose error text drives HasError. The constructor builds the container, tooltip
 * and error provider, then puts the error icon at the control's middle left. Font changes made
 * while the designer is between BeginInit and EndInit wait for EndInit, which rebuilds the font
 * once.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace ElveZa
{
    /// <summary>
    /// Summary description for ConsoleDateTimePicker.
    /// </summary>

    public class ConsoleDateTimePicker : 
        System.Windows.Forms.DateTimePicker, IConsoleControl, ISupportInitialize
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Public so callers can put error text on the picker with SetError; HasError reads that
        /// text back.
        /// </summary>
        public ErrorProvider errorProvider;
        private ToolTip toolTip;
        private bool initializing = false;

        private FontStyleType consoleFontStyle = FontStyleType.FontNotSet;
        private BackgroundStyleType consoleBackStyle = BackgroundStyleType.ColorNotSet;
        private bool offline = false;
        private bool exclusive = false;
        private string toolTipText = "";

        public enum InitializationTypeEnum
        {
            LastValue,
            Fixed,
            FromHardware
        }

        public ConsoleDateTimePicker()
        {
            // This call is required by the Windows.Forms Designer.
            try
            {
                InitializeComponent();
                // Must come after InitializeComponent, because errorProvider is null until then.
                // If anything here throws, the catch logs it and the control keeps the default
                // icon alignment.
                errorProvider.SetIconAlignment(this, ErrorIconAlignment.MiddleLeft);
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider = new System.Windows.Forms.ErrorProvider();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip.ShowAlways = true;
        }
        #endregion

        private void SetupFont()
        {
            // The font comes from the ConsoleStyles.Fonts entry at the enum's integer value, built
            // in points, and ForeColor comes from the same entry.
            this.Font = new Font(
                ConsoleStyles.Fonts[(int)this.consoleFontStyle].fontFamily,
                ConsoleStyles.Fonts[(int)this.consoleFontStyle].fontSize,
                ConsoleStyles.Fonts[(int)this.consoleFontStyle].fontStyle,
                System.Drawing.GraphicsUnit.Point);
            this.ForeColor = ConsoleStyles.Fonts[(int)this.consoleFontStyle].color;
        }

        [Category("AcQuity Style"),
        RefreshProperties(RefreshProperties.All),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public FontStyleType ConsoleFontStyle
        {
            get { return this.consoleFontStyle; }
            set
            {
                this.consoleFontStyle = value;
                // Deferred while initializing; EndInit applies the value that is stored here.
                if(!this.initializing) this.SetupFont();
            }
        }

        [Category("AcQuity Style"),
        RefreshProperties(RefreshProperties.All)]
        public BackgroundStyleType ConsoleBackStyle
        {
            get { return this.consoleBackStyle; }
            set
            {
                this.consoleBackStyle = value;
                // Unlike the font, the back colour is applied on every set, even during
                // initialization.
                this.BackColor = ConsoleStyles.GetColor(this.consoleBackStyle);
            }
        }

        public bool Offline
        {
            get { return offline; }
            set
            {
                offline = value;
                if(!this.initializing) this.SetupFont();
            }
        }

        public bool Exclusive
        {
            get { return exclusive; }
            set { exclusive = value; }
        }

        public string ToolTip
        {
            get { return this.toolTipText; }
            set { this.toolTipText = value; }
        }

        public bool HasError
        {
            // True whenever the provider holds non-empty text for this control. For example, after
            // SetError(picker, "Out of range") it returns true, and after SetError(picker, "") it
            // returns false.
            get { string err = errorProvider.GetError(this); return err.Length > 0; }
            // Setting false clears the error text. Setting true does nothing, since there is no
            // message to show.
            set { if(!value) errorProvider.SetError(this, ""); }
        }

        public void BeginInit()
        {
            this.initializing = true;
            if(this.DesignMode) Utilities.DemandLoad();
        }

        public void EndInit()
        {
            this.initializing = false;
            // Clears the flag before applying the font, so later ConsoleFontStyle or Offline sets
            // take effect at once.
            this.SetupFont();
        }
    }
}
