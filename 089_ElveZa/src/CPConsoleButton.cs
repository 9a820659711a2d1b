using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Simple window containing a console launch button and a text that related to it state condition. Also tooltip support
    /// for a dynamic message and a defaulted constant tooltip that describes that the button launches the diag console
    /// </summary>
    [ToolboxItem(false)]
    public class CPConsoleButton : System.Windows.Forms.UserControl
    {
        #region Control members
        private System.Windows.Forms.PictureBox button ;
        private ToolTip toolTip1;
        private ImageList imageList1;
        private bool allowLaunch = true;
        private System.ComponentModel.IContainer components = null;
        private string theConsoleArgs = null;
        private string defaultTooltip = string.Empty;
        private string previousState = string.Empty;

        /// <summary>
        /// Default constructor
        /// </summary>
        public CPConsoleButton()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent window to attach button group</param>
        /// <param name="_allowLaunch">Allowable to launch the console (property is normal writable)</param>
        public CPConsoleButton(UserControl parent, bool _allowLaunch)
        {
            this.InitializeComponent();
            Location = new Point(207, 31);

            this.allowLaunch = _allowLaunch;
            this.button.Visible = this.allowLaunch;
            // Index 0 is the plain launch icon; the list must keep the three images in the order
            // set in InitializeComponent.
            this.button.Image = imageList1.Images[0];

            // The parent owns the control once it is added, and disposes it with its own controls.
            parent.Controls.Add(this);
        }

        /// <summary>
        /// Allow Launch property (R/W)
        /// </summary>
        public bool AllowLaunch
        {
            get { return this.allowLaunch; }
            set { this.allowLaunch = value; }
        }

        /// <summary>
        /// Console arguments property (R/W)
        /// </summary>
        public string ConsoleArgs
        {
            get { return this.theConsoleArgs; }
            set { this.theConsoleArgs = value; }
        }

        /// <summary>
        /// Default tool-tip message property (R/W)
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DefaultTooltip
        {
            get { return this.defaultTooltip; }
            set { this.defaultTooltip = value; }
        }

        /// <summary>
        /// Determine whether the calling process is the actual Console client or the Diagnostic client embedded into Instrument Parameters
        /// </summary>
        public static bool IsStandaloneConsole
        {
            // Relies on the host executable name; renaming the process changes which image is
            // shown and whether the button hides.
            get { return Process.GetCurrentProcess().ProcessName.StartsWith("ACQUITYConsole", StringComparison.InvariantCultureIgnoreCase); }
        }

        /// <summary>
        /// Set/modify state (condition warning) and use tooltip to show mouse-over event
        /// </summary>
        /// <param name="warningString">The state warning string</param>
        public void SetState(string warningString)
        {
            //Avoid using resources while handling the instrument status updates
            if (warningString == this.previousState) return;
            // The cache is updated before any other work, so a repeated call with the same string
            // returns early and does no tooltip or image work; a null argument throws on the
            // Length check below on its first call.
            this.previousState = warningString;
            string toolTip = warningString;

            bool hasWarning = warningString.Length > 0;
            bool isStandalone = IsStandaloneConsole;
            // Both conditions are needed: the click handler checks the same pair, so the icon and
            // tooltip promise launching only when a click will actually launch.
            bool canLaunch = this.allowLaunch && !string.IsNullOrEmpty(this.theConsoleArgs);

            if (canLaunch)
            {
                //Add "Diagnostics" instructions
                if (hasWarning)
                    toolTip += "\n";
                toolTip += this.defaultTooltip;
            }
            if (hasWarning)
            {
                this.button.Visible = true;
                // Image index 1 is the launchable warning; index 2 is used when a click cannot
                // launch or when running inside the standalone console, where launching another
                // console is not wanted.
                this.button.Image = imageList1.Images[!canLaunch || isStandalone ? 2 : 1];
            }
            else
            {
                this.button.Image = imageList1.Images[0];
                // With no warning, the launch icon shows only inside the embedded diagnostics and
                // only when launching is possible; in the standalone console the button is hidden.
                this.button.Visible = !isStandalone && canLaunch;
            }

            this.toolTip1.SetToolTip(this.button, toolTip);
        }

        /// <summary>
        /// Mouse click on PictureBox launching diagnostic console client
        /// </summary>
        /// <param name="sender">PictureBox control</param>
        /// <param name="e">EventArgs</param>
        private void button_Click(object sender, EventArgs e)
        {
            if (this.allowLaunch && !string.IsNullOrEmpty(this.theConsoleArgs))
                Connection.LaunchConsoleClient(this.theConsoleArgs);
        }

        /// <summary>
        /// Pop-up menu launch console click
        /// </summary>
        /// <param name="sender">MenuItem control</param>
        /// <param name="e">EventArgs</param>
        private void launchConsoleMenu_Click(object sender, EventArgs e)
        {
            // Unlike the button click, the menu path ignores AllowLaunch and needs only non-empty
            // arguments.
            if (!string.IsNullOrEmpty(this.theConsoleArgs))
                Connection.LaunchConsoleClient(this.theConsoleArgs);
        }

        /// <summary>
        /// Get the ability to launch the console
        /// </summary>
        public EventHandler LaunchConsole
        {
            // Each access returns a new delegate, so unsubscribing with a second read of this
            // property still removes the handler, since delegates compare by target and method.
            get { return new EventHandler(button_Click); }
        }

        /// <summary>
        /// Get the event for launch pop-up menu console launch
        /// </summary>
        public EventHandler LaunchConsoleMenuEvent
        {
            get { return new EventHandler(launchConsoleMenu_Click); }
        }

        /// <summary>
        /// Overridden Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Windows Form
        /// </summary>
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
            // The list's pictures are not in the tree: blank placeholders.
            while (this.imageList1.Images.Count < 3) this.imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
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
    };
}
