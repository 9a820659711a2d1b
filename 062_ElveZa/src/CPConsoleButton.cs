/*
 * Shows a small clickable image that reports a control's warnings and, when allowed, lets the user
 * launch a console client. A parent control passes warning text to SetState. SetState picks one of
 * three images from the image list, along with the visibility and the tooltip, using that text
 * together with AllowLaunch, ConsoleArgs, DefaultTooltip and whether the current process is the
 * standalone console. A click on the image, or a parent menu wired through the EventHandler
 * properties, passes ConsoleArgs to Connection.LaunchConsoleClient.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace ElveZa
{
    [ToolboxItem(false)]
    public class CPConsoleButton : System.Windows.Forms.UserControl
    {
        private string theConsoleArgs;
        private System.ComponentModel.IContainer components;
        private PictureBox button;
        private ToolTip toolTip1;
        private ImageList imageList1;
        private bool allowLaunch = true;
        private string defaultTooltip = string.Empty;
        /// <summary>
        /// Starts null, so the first call with any non-null string is processed, while a null
        /// argument matches it and returns early.
        /// </summary>
        private string previousState = null;

        public CPConsoleButton()
        {
            this.InitializeComponent();            
        }

        /// <summary>
        /// Puts the control at a fixed spot inside the parent and adds it to the parent's controls.
        /// The launch image is shown only when launching is allowed.
        /// </summary>
        public CPConsoleButton(System.Windows.Forms.UserControl parent, bool _allowLaunch)
        {
            this.InitializeComponent();

            this.Location = new System.Drawing.Point(207, 31);
            this.allowLaunch = _allowLaunch;
            this.button.Visible = allowLaunch;

            button.Image = imageList1.Images[0];
            parent.Controls.Add(this);
        }

        public bool AllowLaunch
        {
            get { return allowLaunch; }
            set { allowLaunch = value; }
        }

        public string ConsoleArgs
        {
            get { return theConsoleArgs; }
            set { theConsoleArgs = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DefaultTooltip
        {
            get { return defaultTooltip; }
            set { defaultTooltip = value; }
        }

        /// <summary>
        /// Does the Console run as its own process?
        /// </summary>
        public static bool IsStandaloneConsole
        {
            get
            {
                // Compares only the start of the current process name, ignoring case.
                return Process.GetCurrentProcess().ProcessName.StartsWith("DALLENORConsole", System.StringComparison.InvariantCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Used by each control to alert the button it contains warnings or errors.
        /// </summary>
        public void SetState(string warningString)
        {
            // A repeated call with the same text would change nothing, so it returns before
            // touching the image or tooltip.
            if (warningString == previousState)
            {
                return;
            }
            previousState = warningString;
            
            string tooltip = warningString;
            bool warning = warningString.Length > 0;
            bool isStandaloneConsole = IsStandaloneConsole;

            bool allowLaunchConsole = allowLaunch && !string.IsNullOrEmpty(theConsoleArgs);
            // The default text is appended only when launching is allowed and arguments exist. For
            // warning "Lamp low" and default "Click to open", the tooltip becomes "Lamp low\nClick
            // to open".
            if (allowLaunchConsole)
            {
                if (warning)
                {
                    tooltip += "\n";
                }
                tooltip += defaultTooltip;              
            }

            if (warning)
            {
                this.button.Visible = true;
                // Index 2 is the warning image used when a click cannot launch the console from
                // here or this is the standalone console. Index 1 is used when a click will launch
                // it.
                button.Image = imageList1.Images[!allowLaunchConsole || isStandaloneConsole ? 2 : 1];
            }
            else
            {
                button.Image = imageList1.Images[0];
                // With no warning, the button is shown only as a launch button, so it stays hidden
                // in the standalone console or when launching is unavailable.
                this.button.Visible = !isStandaloneConsole & allowLaunchConsole;
            }
            
            // Make sure the tooltip is ready in case the control requires one
            this.toolTip1.SetToolTip(this.button, tooltip);
        }
        #region Handlers

        /// <summary>
        /// We need either this version or the one that follows to be called 
        /// from a parent control in order for the launch console button to be used.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            if (allowLaunch && !string.IsNullOrEmpty(theConsoleArgs))
            {
                Connection.LaunchConsoleClient(theConsoleArgs);
            }
        }

        private void launchConsoleMenu_Click(object sender, EventArgs e)
        {
            // Unlike the button's own click, this checks only ConsoleArgs and not AllowLaunch.
            if (!string.IsNullOrEmpty(theConsoleArgs))
            {
                Connection.LaunchConsoleClient(theConsoleArgs);
            }
        }

        /// <summary>
        /// Each get wraps the private handler in a new delegate, so a parent control can attach it
        /// to its own events.
        /// </summary>
        public EventHandler LaunchConsole
        {
            get { return new System.EventHandler(this.button_Click); }
        }

        public EventHandler LaunchConsoleMenuEvent
        {
            get { return new EventHandler(this.launchConsoleMenu_Click); }
        }

        #endregion

        #region Designer Code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CPConsoleButton));
            this.button = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.button)).BeginInit();
            this.SuspendLayout();
            // 
            // button
            // 
            this.button.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button, "button");
            this.button.Name = "button";
            this.button.TabStop = false;
            this.button.Click += new System.EventHandler(this.button_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "ConsoleLaunch.png");
            this.imageList1.Images.SetKeyName(1, "Warning.png");
            this.imageList1.Images.SetKeyName(2, "WarningStandalone.png");
            // 
            // CPConsoleButton
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button);
            this.Name = "CPConsoleButton";
            ((System.ComponentModel.ISupportInitialize)(this.button)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        
    }
}
