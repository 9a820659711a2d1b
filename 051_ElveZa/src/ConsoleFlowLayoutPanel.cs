/*
 * A flow layout panel whose font, text color and background follow the shared console style
 * tables. Unlike the other console controls, it applies every style as soon as it is set, and its
 * BeginInit and EndInit do nothing. If RoundedCorners is on, the corners are rounded the first
 * time the panel lays itself out. After that a flag stops it from happening again.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace ElveZa
{
    public class ConsoleFlowLayoutPanel : FlowLayoutPanel, IConsoleControl, ISupportInitialize
    {
        /// <summary>
        /// Has no initializer, so it starts at the enum's zero value until the setter runs.
        /// </summary>
        FontStyleType consoleFontStyle;

        [RefreshProperties(RefreshProperties.All)]
        [Category("AcQuity Style")]
        [MergableProperty(true)]
        [ParenthesizePropertyName(true)]
        public FontStyleType ConsoleFontStyle
        {
            get { return consoleFontStyle; }
            set
            {
                consoleFontStyle = value;
                // Rebuilds the font on every assignment, because this class has no initializing
                // flag to defer it.
                this.Font = new System.Drawing.Font(ConsoleStyles.Fonts[(int)consoleFontStyle].fontFamily,
                                             ConsoleStyles.Fonts[(int)consoleFontStyle].fontSize,
                                             ConsoleStyles.Fonts[(int)consoleFontStyle].fontStyle);
                this.ForeColor = ConsoleStyles.Fonts[(int)consoleFontStyle].color;
            }
        }

        BackgroundStyleType consoleBackStyle;

        [RefreshProperties(RefreshProperties.All)]
        [Category("AcQuity Style")]
        [MergableProperty(true)]
        [ParenthesizePropertyName(true)]
        public BackgroundStyleType ConsoleBackStyle
        {
            get { return consoleBackStyle; }
            set
            {
                consoleBackStyle = value;
                BackColor = ConsoleStyles.GetColor(consoleBackStyle);
            }
        }

        bool offline = false;

        public bool Offline
        {
            get { return offline; }
            set
            {
                offline = value;
            }
        }

        bool exclusive = false;
        public bool Exclusive
        {
            get { return exclusive; }
            set
            {
                exclusive = value;
            }
        }

        bool roundedCorners = false;
        /// <summary>
        /// Set after the first rounding, so later layout passes do not round the corners again.
        /// </summary>
        bool rounded = false;
        protected override void OnLayout(LayoutEventArgs levent)
        {
            // Turning RoundedCorners off after the corners were rounded does not undo the
            // rounding.
            if (roundedCorners && !rounded)
            {
                ConsoleStyles.MakeRoundedCorners(this);
                rounded = true;
            }
            base.OnLayout(levent);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ConsoleFlowLayoutPanel
            // 
            this.ResumeLayout(false);

        }

        public bool RoundedCorners
        {
            get { return roundedCorners; }
            set { roundedCorners = value; }
        }
    }
}
