// Written for the TUV plug-in from its caller (TUVFormManager.EquilControl, Apply/Retrieve of the startup
// parameters), after the PDA's equilibration control: the system startup page's TUV part (lamp on).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElveZa
{
	/// <summary>
	/// The TUV's part of the system startup (equilibration) page.
	/// </summary>
	public class TUVEquilControl : UserControl
	{
		private ConsoleCheckBox lampOn;
		private IContainer components = null;

		public TUVEquilControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the settings.
		/// </summary>
		public void Apply(TUVStartupParameters settings)
		{
			lampOn.Checked = settings.lampOn;
		}

		/// <summary>
		/// Takes the settings from the page.
		/// </summary>
		public void Retrieve(TUVStartupParameters settings)
		{
			settings.lampOn = lampOn.Checked;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lampOn = new ConsoleCheckBox();
			((ISupportInitialize)this.lampOn).BeginInit();
			this.SuspendLayout();
			this.lampOn.BackColor = Color.FromArgb(0xd5, 0xdf, 0xee);
			this.lampOn.ConsoleBackStyle = BackgroundStyleType.Never;
			this.lampOn.ConsoleFontStyle = FontStyleType.Bold | FontStyleType.Italic;
			this.lampOn.ForeColor = Color.Navy;
			this.lampOn.Location = new Point(8, 8);
			this.lampOn.Size = new Size(200, 24);
			this.lampOn.Name = "lampOn";
			this.lampOn.Text = Resources.GetString("TUVEquilControl_LampOn");
			this.lampOn.UseVisualStyleBackColor = false;
			this.Controls.Add(this.lampOn);
			this.Name = "TUVEquilControl";
			this.Size = new Size(220, 40);
			((ISupportInitialize)this.lampOn).EndInit();
			this.ResumeLayout(false);
		}
	}
}
