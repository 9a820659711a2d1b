/*
 * Gives a flow layout panel the console font and back-colour style properties, offline and
 * exclusive flags, and an option to round its corners. It has no deferred initialization:
 * BeginInit and EndInit are empty, and ConsoleFontStyle rebuilds the font on every set. Rounding
 * happens in OnLayout, once, on the first layout that runs after RoundedCorners becomes true.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Design = System.ComponentModel.Design;


namespace ElveZa {
    /// <summary>
    /// Summary description for ConsoleFlowLayoutPanel.
    /// </summary>

    public class ConsoleFlowLayoutPanel : System.Windows.Forms.FlowLayoutPanel, IConsoleControl, ISupportInitialize {
        /// <summary>
        /// With no initializer, both style fields hold their enum's zero value until a setter runs.
        /// </summary>
        private FontStyleType consoleFontStyle;
        private BackgroundStyleType consoleBackStyle;
        private bool offline = false;
        private bool exclusive = false;
        private bool roundedCorners = false;
        private bool rounded = false;

        public ConsoleFlowLayoutPanel() {
        }

        [Category("AcQuity Style"),
        RefreshProperties(RefreshProperties.All),
        MergableProperty(true),
        ParenthesizePropertyName(true)]
        public FontStyleType ConsoleFontStyle {
            get { return this.consoleFontStyle; }
            set {
                this.consoleFontStyle = value;
                // Applied at once on every set, including during designer loading. It builds a
                // point-sized font from the ConsoleStyles.Fonts entry at the enum's integer value.
                this.Font = new Font(
                    ConsoleStyles.Fonts[(int)this.consoleFontStyle].fontFamily,
                    ConsoleStyles.Fonts[(int)this.consoleFontStyle].fontSize,
                    ConsoleStyles.Fonts[(int)this.consoleFontStyle].fontStyle,
                    System.Drawing.GraphicsUnit.Point);
                this.ForeColor = ConsoleStyles.Fonts[(int)this.consoleFontStyle].color;
            }
        }

        [Category("AcQuity Style"),
        RefreshProperties(RefreshProperties.All),
        MergableProperty(true),
        ParenthesizePropertyName(true)]
        public BackgroundStyleType ConsoleBackStyle {
            get { return this.consoleBackStyle; }
            set {
                this.consoleBackStyle = value;
                this.BackColor = ConsoleStyles.GetColor(this.consoleBackStyle);
            }
        }

        public bool Offline {
            get { return offline; }
            // Only stores the flag; this panel's font is not rebuilt when it changes.
            set { offline = value; }
        }

        public bool Exclusive {
            get { return exclusive; }
            set { exclusive = value; }
        }

        protected override void OnLayout(LayoutEventArgs levent) {
            // The rounded flag limits MakeRoundedCorners to one call. Setting RoundedCorners to
            // false later does not undo the shape.
            if (roundedCorners && !rounded)
            {
                ConsoleStyles.MakeRoundedCorners(this);
                rounded = true;
            }
            // The base layout still runs every time, so the child controls flow as usual.
            base.OnLayout(levent);
        }

        public void BeginInit() {
        }

        public void EndInit() {
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);

        }
        #endregion

        public bool RoundedCorners
        {
            get { return roundedCorners; }
            set { roundedCorners = value; }
        }
  }
}
