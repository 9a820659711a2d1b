/*
 * Gives a group box its font and back colour from ConsoleStyles, offline and exclusive flags, and
 * a tooltip. SetupFont is held back while BeginInit has set the initializing flag, and EndInit
 * runs it once. ConsoleBackStyle applies its colour immediately. The ToolTip setter stores the
 * text and passes it to the tooltip component when one was created.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace ElveZa
{
    /// <summary>
    /// Summary description for ConsoleGroupBox.
    /// </summary>
    public class ConsoleGroupBox :
        System.Windows.Forms.GroupBox, IConsoleControl, ISupportInitialize
    {
        private System.ComponentModel.IContainer components;
        private ToolTip toolTip;
        /// <summary>
        /// Set by BeginInit and cleared by EndInit. The font setters check it so the font is not
        /// rebuilt for each property the designer restores.
        /// </summary>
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

        public ConsoleGroupBox()
        {
            // This call is required by the Windows.Forms Designer.
            try
            {
                // A failure here is logged, not thrown. The group box then exists without its
                // tooltip component, and the ToolTip setter guards against that.
                InitializeComponent();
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
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip.ShowAlways = true;
        }
        #endregion

        private void SetupFont()
        {
            // Builds a point-sized font from the table entry at the enum's integer value, so every
            // FontStyleType value needs an entry there. The same entry supplies ForeColor.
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
                if (!this.initializing) this.SetupFont();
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
                this.BackColor = ConsoleStyles.GetColor(this.consoleBackStyle);
            }
        }

        public bool Offline
        {
            get { return offline; }
            set
            {
                offline = value;
                // Outside initialization, an Offline set rebuilds the font from the current
                // ConsoleFontStyle entry.
                if (!this.initializing) this.SetupFont();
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
            set
            {
                this.toolTipText = value;
                // toolTip stays null if InitializeComponent failed in the constructor; the text is
                // then only stored.
                if (this.toolTip != null) this.toolTip.SetToolTip(this, value);
            }
        }

        public void BeginInit()
        {
            this.initializing = true;
            // In the designer, Utilities.DemandLoad runs here before any properties are restored.
            if (this.DesignMode) Utilities.DemandLoad();
        }

        public void EndInit()
        {
            this.initializing = false;
            // The flag is cleared first so later sets apply at once. The font is then built in
            // every case from the final ConsoleFontStyle.
            this.SetupFont();
        }
    }
}
