/*
 * A clickable image control that shows a launch or warning icon with a tooltip and starts a
 * console client with stored arguments. The parameterized constructor sets the launch icon and
 * visibility, then attaches the control to the given parent. SetState chooses the icon, visibility
 * and tooltip from the warning text, the launch flag, the arguments and whether the running
 * process is a standalone console. It does nothing when the text equals the previous call's.
 * Clicks on the image, or the handlers exposed through the two EventHandler properties, pass
 * ConsoleArgs to Connection.LaunchConsoleClient.
 */
namespace ElveZa
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Diagnostics;
    using System.Windows.Forms;

    [ToolboxItem(false)]
    public partial class CPConsoleButton : UserControl
    {
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public CPConsoleButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Parameterized constructor
        /// </summary>
        public CPConsoleButton(UserControl parent, bool _allowLaunch)
        {
            // InitializeComponent has to run before the lines below, because it creates button and
            // imageList1.
            InitializeComponent();

            this.Location = new System.Drawing.Point(207, 31);
            allowLaunch = _allowLaunch;
            button.Visible = allowLaunch;
            // Index 0 is the image keyed ConsoleLaunch.png in the designer's list.
            button.Image = imageList1.Images[0];
            // The control adds itself to the parent, so callers need not add it.
            parent.Controls.Add(this);
        }
        bool allowLaunch = true;
        #endregion
        #region Public properties
        public bool AllowLaunch
        {
            get
            {
                return allowLaunch;
            }
            set
            {
                // Setting this does not touch the button. The change shows at the next SetState
                // call whose text differs from the last one, or at the next click.
                allowLaunch = value;
            }
        }

        public string ConsoleArgs
        {
            get
            {
                return theConsoleArgs;
            }
            set
            {
                theConsoleArgs = value;
            }
        }
        string theConsoleArgs = null;

        /// <summary>
        /// Default tooltip
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DefaultTooltip
        {
            get
            {
                return defaultTooltip;
            }
            set
            {
                defaultTooltip = value;
            }
        }
        string defaultTooltip = string.Empty;

        /// <summary>
        /// Returns true if ISM doesn't have a FluidicsConsole on the same PC
        /// </summary>
        public static bool IsStandaloneConsole
        {
            get
            {
                // Tests the current process name for a fixed prefix, ignoring case. It is
                // re-evaluated on every read.
                return Process.GetCurrentProcess().ProcessName.StartsWith("ACQUITYConsole", StringComparison.InvariantCultureIgnoreCase);
            }
        }
        #endregion
        #region Public methods
        /// <summary>
        /// Set the button state
        /// </summary>
        /// <param name="warningString"></param>
        public void SetState(string warningString)
        {
            // previousState starts as null, so a first call with null returns here. A repeated
            // string leaves the icon and tooltip unchanged, even if AllowLaunch or ConsoleArgs
            // changed since.
            if (warningString == previousState)
                return;
            previousState = warningString;

            bool hasWarning = warningString.Length > 0;
            bool standalone = IsStandaloneConsole;
            // Launch is offered only when it is allowed and arguments are set. button_Click uses
            // the same test.
            bool activeApp = allowLaunch && !string.IsNullOrEmpty(theConsoleArgs);
            string msg = warningString;

            // Example: warning "Low pressure" with launch active gives the tooltip "Low pressure",
            // a newline, then defaultTooltip. With no warning, the tooltip is just defaultTooltip.
            if (activeApp)
            {
                if (hasWarning)
                    msg += "\n";
                msg += defaultTooltip;
            }

            if (hasWarning)
            {
                button.Visible = true;
                // Index 1 (Warning.png) is used only when launch is active and the console is not
                // standalone. Otherwise index 2 (WarningStandalone.png) is used. A warning always
                // makes the button visible.
                button.Image = imageList1.Images[activeApp && !standalone ? 1 : 2];
            }
            else
            {
                button.Image = imageList1.Images[0];
                // Without a warning, the launch icon shows only when launch is active outside a
                // standalone console.
                button.Visible = !standalone && activeApp;
            }

            toolTip1.SetToolTip(button, msg);
        }
        /// <summary>
        /// Mouse click handler
        /// </summary>
        public EventHandler LaunchConsole
        {
            get {
                // Handler for outside controls; it keeps the allowLaunch check of the image click.
                return (button_Click);
            }
        }
        /// <summary>
        /// Launch console menu click event
        /// </summary>
        public EventHandler LaunchConsoleMenuEvent
        {
            get {
                // Unlike the image click, this handler ignores allowLaunch and needs only
                // non-empty ConsoleArgs.
                return (launchConsoleMenu_Click);
            }
        }
        #endregion
        #region Private Methods
        private void button_Click(object sender, EventArgs e)
        {
            if (allowLaunch && !string.IsNullOrEmpty(theConsoleArgs))
                Connection.LaunchConsoleClient(theConsoleArgs);
        }
        private void launchConsoleMenu_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(theConsoleArgs))
                Connection.LaunchConsoleClient(theConsoleArgs);
        }
        #endregion
        #region Attributes
        string previousState = null;
        #endregion
    }
}
