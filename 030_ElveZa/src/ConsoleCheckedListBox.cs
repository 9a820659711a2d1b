/*
 * Gives a checked list box its font, text colour and back colour from the shared ConsoleStyles
 * tables, and lets it carry the offline, exclusive and tooltip state that console forms set on
 * tagged controls. SetupFont rebuilds the font from the table entry that ConsoleFontStyle picks.
 * While the designer restores properties between BeginInit and EndInit, the rebuild is held back,
 * and EndInit then does it once. A ConsoleBackStyle set applies its colour at once, without
 * waiting for EndInit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Design = System.ComponentModel.Design;

namespace ElveZa
{
    /// <summary>
    /// Summary description for ConsoleCheckedListBox.
    /// </summary>
    
    public class ConsoleCheckedListBox : 
        System.Windows.Forms.CheckedListBox, IConsoleControl, ISupportInitialize
    {
        private System.ComponentModel.IContainer components;
        private ToolTip toolTip;
        /// <summary>
        /// True only between BeginInit and EndInit. The ConsoleFontStyle and Offline setters check
        /// it, so the font is built once from the final values and not again for each property the
        /// designer restores.
        /// </summary>
        private bool initializing = false;

        private FontStyleType consoleFontStyle = FontStyleType.FontNotSet;
        private BackgroundStyleType consoleBackStyle = BackgroundStyleType.ColorNotSet;
        private bool offline = false;
        private bool exclusive = false;
        private string toolTipText = "";

        public ConsoleCheckedListBox()
        {
            // This call is required by the Windows.Forms Designer.
            try
            {
                // An exception from building the container and tooltip is logged and swallowed.
                // The control is still constructed, but toolTip may be left null.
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
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip.ShowAlways = true;
        }
        #endregion

        /// <summary>
        /// Indexes the style table by the enum's integer value, so each FontStyleType value needs
        /// an entry at that position. The entry's family and size, read in points, and its style
        /// make the new Font, and its colour becomes ForeColor.
        /// </summary>
        private void SetupFont()
        {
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
                this.BackColor = ConsoleStyles.GetColor(this.consoleBackStyle);
            }
        }

        public bool Offline
        {
            get { return offline; }
            set
            {
                offline = value;
                // Outside initialization, each Offline set rebuilds the font from the current
                // ConsoleFontStyle entry.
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
            // Only stores the text; nothing here passes it to the toolTip component.
            set { this.toolTipText = value; }
        }

        public void BeginInit()
        {
            this.initializing = true;
            if(this.DesignMode) Utilities.DemandLoad();
        }

        public void EndInit()
        {
            // Clears the flag first so that later property sets take effect at once. It then
            // applies the font in every case, even when ConsoleFontStyle was never set.
            this.initializing = false;
            this.SetupFont();
        }
    }
}
