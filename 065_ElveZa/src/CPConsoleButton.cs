/*
 * Shows a clickable picture that reflects a warning string and, when launching is allowed and
 * console arguments are set, starts the console client through Connection.LaunchConsoleClient.
 * SetState picks one of three images from imageList1, sets visibility and builds the tooltip. The
 * click handlers and the delegates that expose them perform the launch. AllowLaunch, ConsoleArgs
 * and DefaultTooltip feed both paths and should be set before SetState.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ElveZa.Remote;

namespace ElveZa
{
    [ToolboxItem(false)]
    public partial class CPConsoleButton : UserControl
    {
        private bool allowLaunch = true;
        private String theConsoleArgs = null;
        private String defaultTooltip = String.Empty;
        /// <summary>
        /// Starts null, so a first SetState with an empty string still sets the image, visibility
        /// and tooltip.
        /// </summary>
        private String previousState = null;

        public CPConsoleButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Places the control at a fixed point, shows the button only when launching is allowed,
        /// starts with image 0 (ConsoleLaunch.png) and adds itself to the parent's controls.
        /// </summary>
        public CPConsoleButton(UserControl parent, bool _allowLaunch)
        {
            InitializeComponent();
            this.Location = new System.Drawing.Point(207, 31);
            allowLaunch = _allowLaunch;
            button.Visible = allowLaunch;
            button.Image = imageList1.Images[0];
            parent.Controls.Add(this);
        }

        public bool AllowLaunch
        {
            get { return allowLaunch; }
            set { allowLaunch = value; }
        }

        public String ConsoleArgs
        {
            get { return theConsoleArgs; }
            set { theConsoleArgs = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public String DefaultTooltip
        {
            get { return defaultTooltip; }
            set { defaultTooltip = value; }
        }

        /// <summary>
        /// True when the current process name begins with "DALLENORConsole", ignoring case; it is
        /// looked up again on every read.
        /// </summary>
        public static bool IsStandaloneConsole
        {
            get
            {
                return System.Diagnostics.Process.GetCurrentProcess().ProcessName.StartsWith(
                    "DALLENORConsole", 
                    System.StringComparison.InvariantCultureIgnoreCase);
            }
        }
        public void SetState(String warningString)
        {
            // A repeated string returns here, so later changes to AllowLaunch, ConsoleArgs or
            // DefaultTooltip appear only once the warning string changes.
            if (warningString == previousState)
                return;

            previousState = warningString;
            
            String buttonToolTip = warningString;
            bool warningIsSet = warningString.Length > 0;
            bool isStandaloneConsole = IsStandaloneConsole;
            bool enableLaunch = allowLaunch && !String.IsNullOrEmpty(theConsoleArgs);
                   
            // Example: warning "Low", launch enabled, not standalone gives the tooltip "Low\n"
            // plus the default tooltip, image 1 (Warning.png) and a visible button; in a
            // standalone console image 2 is used instead.
            if (enableLaunch)
            {
                if (warningIsSet)
                    buttonToolTip += "\n";
                buttonToolTip += defaultTooltip;
            }
            
            if (warningIsSet)
            {
                button.Visible = true;
                button.Image = imageList1.Images[(!enableLaunch || isStandaloneConsole) ? 2 : 1];
            }
            else
            {
                button.Image = imageList1.Images[0];
                button.Visible = !isStandaloneConsole && enableLaunch;
            }

            toolTip1.SetToolTip(button, buttonToolTip);
        }

        private void button_Click(object sender, EventArgs e)
        {
            if ( allowLaunch && !String.IsNullOrEmpty(theConsoleArgs) )
              Connection.LaunchConsoleClient(theConsoleArgs);
        }

        /// <summary>
        /// Unlike button_Click, ignores AllowLaunch and checks only that console arguments are set.
        /// </summary>
        private void launchConsoleMenu_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(theConsoleArgs))
                Connection.LaunchConsoleClient(theConsoleArgs);
        }

        public EventHandler LaunchConsole
        {
            get { return button_Click; }
        }

        public EventHandler LaunchConsoleMenuEvent
        {
            get { return launchConsoleMenu_Click; }
        }
    }
}
