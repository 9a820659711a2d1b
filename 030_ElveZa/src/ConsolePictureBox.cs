using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// 
    /// Talrelor AcQuity Standard ConsolePictureBox Control.
    /// 
    /// </summary>
    /// <remarks>
    /// 
    ///     Summary: Provides the functionality of a Windows Form PictureBox with this prebuilt cursor type.
    /// 
    ///     Additional properties are provided for custom behaviors required by the AcQuity application.
    /// 
    /// </remarks>
    [ElveZa.TraceOnly()]
    public class ConsolePictureBox : System.Windows.Forms.PictureBox, IConsoleControl, ISupportInitialize
    {
        #region Fields

        private System.Windows.Forms.ToolTip toolTip1;
        private FontStyleType consoleFontStyle = FontStyleType.FontNotSet;
        private BackgroundStyleType consoleBackStyle = BackgroundStyleType.ColorNotSet;
        private bool offline = false;
        private bool exclusive = false;
        private bool initializing = false;
        private string toolTipText = "";
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructor

        /// <summary>Initializes a new instance of the ConsolePictureBox class.</summary>
        public ConsolePictureBox() 
        {
            toolTip1 = new System.Windows.Forms.ToolTip();
        }

        #endregion

        #region Override methods

        /// <summary>
        /// Ignore mouse click if box is offline or in exclusive mode.
        /// </summary>
        /// <param name="e">EventArgs for a mouse click.</param>
        protected override void OnClick(EventArgs e)
        {
            // Clicks are swallowed while offline or exclusive; the cursor chosen in setCursor
            // follows the same rule.
            if (!offline && !exclusive)
            {
                base.OnClick(e);
            }
        }

        #endregion

        #region Additional Properties

        /// <summary>
        /// Predefined color and size of font to apply to the control.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        public FontStyleType ConsoleFontStyle
        {
            get
            {
                return consoleFontStyle;
            }
            set
            {
                consoleFontStyle = value;
                // During BeginInit/EndInit the cursor update waits for EndInit, so the order in
                // which designer code sets properties does not matter.
                if (initializing == false)
                {
                    setCursor();
                }
            }
        }

        /// <summary>
        /// Predefined color to apply to the control.  Changing this to CustomColor will cause the 
        /// BackColor property to ask for a custom color choice.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        public BackgroundStyleType ConsoleBackStyle
        {
            get
            {
                return consoleBackStyle;
            }
            set
            {
                consoleBackStyle = value;
                // CustomColor leaves BackColor as it is, so a colour chosen by hand is kept.
                if (consoleBackStyle != BackgroundStyleType.CustomColor)
                {
                    BackColor = ConsoleStyles.GetColor(consoleBackStyle);
                }
            }
        }

        /// <summary>Gets or sets the boolean value representing the online/offline status of the hardware.</summary>
        [RefreshProperties(RefreshProperties.All)]
        public bool Offline
        {
            get
            {
                return offline;
            }
            set
            {
                offline = value;
                if (initializing == false)
                {
                    setCursor();
                }
            }
        }

        /// <summary>Gets or sets the boolean value representing whether an exclusive operation is pending.</summary>
        [RefreshProperties(RefreshProperties.All)]
        public bool Exclusive
        {
            get
            {
                return exclusive;
            }
            set
            {
                exclusive = value;
                if (initializing == false)
                {
                    setCursor();
                }
            }
        }

        /// <summary>
        /// For compatibility with other controls in this assembly.
        /// </summary>
        public string ToolTipText
        {
            get
            {
                return toolTipText;
            }
            set
            {
                // Only stored; nothing in this control shows it.
                toolTipText = value;
            }
        }

        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip1.AutomaticDelay = 0;
            this.toolTip1.AutoPopDelay = 10000;
            this.toolTip1.InitialDelay = 0;
            this.toolTip1.ReshowDelay = 0;
            this.toolTip1.ShowAlways = true;
        }

        #region Initialization for use in designer

        /// <summary>
        /// Initialize this control.
        /// </summary>
        public void BeginInit()
        {
            // Defers cursor updates from the property setters until EndInit.
            initializing = true;
            if (DesignMode)
            {
                // This is loaded only in the designer, before the designer code sets properties.
                ElveZa.Utilities.DemandLoad();
            }
        }

        /// <summary>
        /// Initialization complete.
        /// </summary>
        public void EndInit()
        {
            // The cursor is applied once here from the final Offline and Exclusive values.
            initializing = false;
            setCursor();
        }

        /// <summary>
        /// Set cursor type.
        /// </summary>
        private void setCursor()
        {
            if (DesignMode)
            {
                ConsoleStyles.Initialize();
            }
            if (!offline && !exclusive)
            {
                // Hand marks the box as clickable, matching the check in OnClick.
                Cursor = Cursors.Hand;
            }
            else
            {
                Cursor = Cursors.Arrow;
            }
        }

        #endregion

    }
}
