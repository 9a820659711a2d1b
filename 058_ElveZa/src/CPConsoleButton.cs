/*
 * A clickable picture control that shows either a launch icon or one of two warning icons, with a
 * matching tooltip. SetState picks the image, visibility and tooltip from the warning text,
 * whether launching is allowed with non-empty console arguments, and whether the current process
 * name starts with a fixed prefix. The click and menu handlers pass the stored arguments to
 * Connection.LaunchConsoleClient.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;

namespace ElveZa
{
	/// <summary>
	/// Summary description for CPconsoleButton.
	/// </summary>
	[ToolboxItem(false)]
	public class CPConsoleButton : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.PictureBox button;
		private System.Windows.Forms.ToolTip toolTip1;
		private bool allowLaunch = true;
		private string theConsoleArgs = null;
		private string defaultTooltip = string.Empty;
		/// <summary>
		/// Starts empty, so a first SetState("") returns at once and leaves the constructor's image
		/// and visibility in place.
		/// </summary>
		private string previousState = string.Empty;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ImageList imageList1;

		public CPConsoleButton()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		/// <summary>
		/// Places the control at a fixed point, starts on image 0, shows it only when launching is
		/// allowed, and adds it to the parent.
		/// </summary>
		public CPConsoleButton(System.Windows.Forms.UserControl parent, bool _allowLaunch)
		{
			// This call is required by the Windows.Forms Designer.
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

		public static bool IsStandaloneConsole
		{
			get { return Process.GetCurrentProcess().ProcessName.StartsWith("DALLENORConsole", StringComparison.InvariantCultureIgnoreCase); }
		}

		/// <summary>
		/// Expects a non-null string, since its Length is read after the repeat check.
		/// </summary>
		public void SetState(string warningString)
		{
			if (warningString == previousState)
				return;

			previousState = warningString;

			string tip = warningString;

			bool ws = (warningString.Length > 0);

			bool isStandalone = IsStandaloneConsole;

			bool isUsingConsoleClient = (allowLaunch && !string.IsNullOrEmpty(theConsoleArgs));

			// The default tooltip is added only when a launch is possible, on a new line after any
			// warning text.
			if (isUsingConsoleClient)
			{
				if (ws)
					tip += "\n";
				tip += defaultTooltip;
			}

			if (ws)
			{
				button.Visible = true;

				// Example: a warning with a usable console client in a non-standalone process
				// picks image 1; the same warning in the standalone process or without a client
				// picks image 2.
				button.Image = imageList1.Images[(!isUsingConsoleClient || isStandalone) ? 2 : 1];
			}
			else
			{
				button.Image = imageList1.Images[0];
				// With no warning, the launch icon shows only when a launch is possible and the
				// process is not standalone.
				button.Visible = !isStandalone & isUsingConsoleClient;
			}

			toolTip1.SetToolTip(button, tip);
		}

		private void button_Click(object sender, System.EventArgs e)
		{
			if (allowLaunch && !string.IsNullOrEmpty(theConsoleArgs))
				Connection.LaunchConsoleClient(theConsoleArgs);
		}

		/// <summary>
		/// Unlike button_Click, this handler ignores allowLaunch.
		/// </summary>
		private void launchConsoleMenu_Click(object sender, System.EventArgs e)
		{
			if (!string.IsNullOrEmpty(theConsoleArgs))
				Connection.LaunchConsoleClient(theConsoleArgs);
		}

		/// <summary>
		/// Each read returns a new delegate bound to this instance, so callers can hook it to their
		/// own events.
		/// </summary>
		public System.EventHandler LaunchConsole
		{
			get { return new EventHandler(button_Click); }
		}

		public System.EventHandler LaunchConsoleMenuEvent
		{
			get { return new EventHandler(launchConsoleMenu_Click); }
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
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
		#endregion
	}
}
