using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace ElveZa
{
    /// <summary>
    /// 
    /// Talrelor AcQuity Standard ConsolePanel Control.
    /// </summary>
    /// <remarks>
    /// 
    ///     Summary: Provides the functionality of a Windows Form Panel with its own color and font.
    /// 		        AcQuity colors and fonts are standardized in the class <see cref="ConsoleStyles" />.
    ///             Rounded corners are available through the RoundedCorners property.
    /// 
    /// </remarks>
    [ElveZa.TraceOnly()]
    public class ConsolePanel : Panel, IConsoleControl, ISupportInitialize
    {
        #region Fields

        /// <summary>An integer indicating the font style to use from the <see cref="ConsoleStyles" /> class.</summary>
        private FontStyleType consoleFontStyle;

        /// <summary>An integer indicating the background color to use from the <see cref="ConsoleStyles" /> class.</summary>
        private BackgroundStyleType consoleBackStyle;

        /// <summary>A boolean indicating whether the instrument is offline.</summary>
        private bool offline = false;

        /// <summary>A boolean indicating whether the control is disabled because of a pending exclusive hardware operation.</summary>
        private bool exclusive = false;

        private bool roundedCorners = true;
        private bool rounded = false;

        #endregion

        #region Constructor

        /// <summary>Initializes a new instance of the ConsolePanel class.</summary>
        public ConsolePanel()
            : base()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Predefined color and size of font to apply to the control.
        /// </summary>
        [Category("AcQuity Style"),
        MergableProperty(true),
        ParenthesizePropertyName(true),
        RefreshProperties(RefreshProperties.All)]
        public FontStyleType ConsoleFontStyle
        {
            get { return consoleFontStyle; }
            set
            {
                consoleFontStyle = value;
                // The enum value indexes ConsoleStyles.Fonts directly, so every value must have an
                // entry there. A new Font is built on each set, and ForeColor comes from the same
                // entry.
                Font = new Font(ConsoleStyles.Fonts[(int)consoleFontStyle].fontFamily,
                    ConsoleStyles.Fonts[(int)consoleFontStyle].fontSize,
                    ConsoleStyles.Fonts[(int)consoleFontStyle].fontStyle,
                    GraphicsUnit.Point);
                ForeColor = ConsoleStyles.Fonts[(int)consoleFontStyle].color;
            }
        }

        /// <summary>
        /// Predefined color to apply to the control.
        /// </summary>
        [Category("AcQuity Style"),
        MergableProperty(true),
        ParenthesizePropertyName(true),
        RefreshProperties(RefreshProperties.All)]
        public BackgroundStyleType ConsoleBackStyle
        {
            get { return consoleBackStyle; }
            set
            {
                this.consoleBackStyle = value;
                this.BackColor = ConsoleStyles.GetColor(consoleBackStyle);
            }
        }

        /// <summary>Gets or sets the boolean value representing the online/offline status of the hardware.</summary>
        /// <remarks>
        /// A true value indicates offline.  False indicates online.
        /// </remarks>
        public bool Offline
        {
            get
            {
                return offline;
            }
            set
            {
                // Only stores the state; the panel's look and behaviour do not change here.
                offline = value;
            }
        }

        /// <summary>Gets or sets the boolean value representing whether an exclusive operation is pending.</summary>
        public bool Exclusive
        {
            get { return exclusive; }
            // Like Offline, this is only stored.
            set { exclusive = value; }
        }

        /// <summary>
        /// Create or destroy region of rounded corners.
        /// </summary>
        protected override void OnResize(EventArgs eventargs)
        {
            // While rounded corners are on, the region is rebuilt on every resize so the rounded
            // outline follows the new size.
            if (roundedCorners)
                ConsoleStyles.MakeRoundedCorners(this);
            base.OnResize(eventargs);
        }

        /// <summary>
        /// Create or destroy region of rounded corners.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            // The first layout applies the rounded region once; later size changes are handled by
            // OnResize.
            if (roundedCorners && !rounded)
            {
                ConsoleStyles.MakeRoundedCorners(this);
                rounded = true;
            }
            base.OnLayout(levent);
        }

        /// <summary>
        /// Return or set the boolean indicating whether the control has rounded corners.  Default is true.
        /// </summary>
        public bool RoundedCorners
        {
            get
            {
                return roundedCorners;
            }
            set
            {
                // Only stores the flag. It takes effect at the next resize or first layout.
                roundedCorners = value;
            }
        }

        #endregion

        #region BeginInit and EndInit to suspend and resume layout during initializing

        /// <summary>
        /// Begin init.
        /// </summary>
        public void BeginInit()
        {
            // Must be paired with EndInit, which resumes the layout held back during designer
            // initialization.
            this.SuspendLayout();
        }

        /// <summary>
        /// End init.
        /// </summary>
        public void EndInit()
        {
            this.ResumeLayout();
        }

        #endregion

    }
}
