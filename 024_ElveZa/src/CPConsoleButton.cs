using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// class to handle a launch console button
    /// </summary>
    [ToolboxItem(false)]
    public partial class CPConsoleButton : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// display the button
        /// </summary>
        private System.Windows.Forms.PictureBox button;
        /// <summary>
        /// tool tip
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// image list
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The images of imageList1, in their SetKeyName order.
		/// </summary>
		private enum Images { Launch, Warning, WarningStandalone }

		private bool allowLaunch = true;
		private string theConsoleArgs = null;
        private string defaultTooltip = string.Empty;
        /// <summary>
        /// Because this starts empty, a first SetState("") returns at once and keeps the image and
        /// visibility set in the constructor.
        /// </summary>
        private string previousState = string.Empty;
        /// <summary>
        /// constructor
        /// </summary>
        public CPConsoleButton()
        {
            InitializeComponent();
        }

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="_allowLaunch"></param>
		public CPConsoleButton(System.Windows.Forms.UserControl parent, bool _allowLaunch)
		{
			InitializeComponent();
			this.Location = new System.Drawing.Point(207, 31); //Bottom Right Corner
			allowLaunch = _allowLaunch;
			button.Visible = allowLaunch;
			// Images values must match the SetKeyName order: 0 launch, 1 warning, 2 standalone
			// warning.
			button.Image = imageList1.Images[(int)Images.Launch];
			parent.Controls.Add(this);

		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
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

		/// <summary>
		/// AllowLaunch property
		/// </summary>
		public bool AllowLaunch
		{
			get
			{
				return allowLaunch;
			}
			set
			{
				allowLaunch = value;
			}
		}
		/// <summary>
		/// ConsoleArg property
		/// </summary>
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

        /// <summary>
        /// Use this property to reset the tooltip after
        /// setting SetState("Some warning message").
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DefaultTooltip
        {
            get { return defaultTooltip; }
            set { defaultTooltip = value; }
        }

        public static bool IsStandaloneConsole
        {
            get
            {
                // This is a case-insensitive prefix match, so any process whose name starts with
                // ACQUITYConsole counts.
                return Process.GetCurrentProcess().ProcessName.StartsWith("ACQUITYConsole", StringComparison.InvariantCultureIgnoreCase);
            }
        }

		/// <summary>
		/// Sets the Console Launch button to the red warning icon and the supplied tool tip.
		/// </summary>
		/// <param name="warningString">The tool tip to display.</param>
		public void SetState(string warningString)
		{
            //Set the strings
            string theToolTip;
            bool toolTipExists;
            bool isStandalConsole;
            bool allowLaunchToConsole;

            // Repeating the same string changes nothing. warningString must not be null, because
            // the Length check below would throw.
            if (warningString == previousState)
                return;
            previousState = warningString;

            theToolTip = warningString;
            toolTipExists = (warningString.Length > 0);
            isStandalConsole = IsStandaloneConsole;
            // This is the same test button_Click uses before launching.
            allowLaunchToConsole = allowLaunch && !String.IsNullOrEmpty(theConsoleArgs);


            //update the default tool tip
            if(allowLaunchToConsole)
            {
                // Example: "Leak" with default "Click to launch" gives "Leak\nClick to launch".
                if (toolTipExists)
                    theToolTip += "\n";

                theToolTip += defaultTooltip;
            }
            //set the image and Visibility
            if (toolTipExists)
            {
                button.Visible = true;
                // Without launch rights, the standalone warning icon is used in any host.
                button.Image = imageList1.Images[allowLaunchToConsole ? (isStandalConsole ? (int)Images.WarningStandalone : (int)Images.Warning) : (int)Images.WarningStandalone];
            }
            else
            {
                button.Image = imageList1.Images[(int)Images.Launch];
                // With no warning, a standalone console hides the button entirely.
                if(isStandalConsole)
                    button.Visible = false;
                else
                    button.Visible = allowLaunchToConsole;

            }

            //set the tooltip regardless
			toolTip1.SetToolTip(button, theToolTip);
		}

        /// <summary>
		/// Call back when the console launch button is clicked (if it is active)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_Click(object sender, System.EventArgs e)
		{
			if(allowLaunch && !String.IsNullOrEmpty(theConsoleArgs))
				Connection.LaunchConsoleClient(theConsoleArgs);
		}

		/// <summary>
		/// event on the launch console menu item
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void launchConsoleMenu_Click(object sender, EventArgs e)
		{
			// Unlike button_Click, this path does not check allowLaunch.
			if (!String.IsNullOrEmpty(theConsoleArgs))
				Connection.LaunchConsoleClient(theConsoleArgs);
		}

		/// <summary>
		/// Return a stub for the button_Click event function
		/// </summary>
		public EventHandler LaunchConsole
		{
			get
			{
				// A new delegate is returned on each read. Removing a handler with a later copy
				// still works, because delegates compare equal by target and method.
				return new EventHandler(button_Click);
			}
		}

		/// <summary>
		/// return a stub for the function that is called when the user selects "Launch Console"
		/// from the right click menu
		/// </summary>
		public EventHandler LaunchConsoleMenuEvent
		{
			get
			{
				return new EventHandler(launchConsoleMenu_Click);
			}
		}
	}
}
