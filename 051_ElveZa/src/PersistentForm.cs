/*
 * A form that saves its location and size under its own Name with the key "Window" and restores
 * them later. EndInit gives most forms the panel background color from ConsoleStyles. A
 * FormPersistence helper is created for the form outside design mode.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
#endregion

namespace ElveZa
{
	public class PersistentForm : System.Windows.Forms.Form, IFormPersistence, ISupportInitialize
	{

		#region Member Variables
		private System.ComponentModel.IContainer components = null;
		private FormPersistence persistence;
		#endregion

		#region Constructor(s)


		public PersistentForm()
		{

            if (!DesignMode)
                this.persistence = new FormPersistence(this);
		}
		#endregion

		#region Persistence Implementations

		public virtual void LoadPersistentSettings()
		{
			if (!DesignMode)
			{
				string settings;

				//Load the window position settings
				settings = AcquitySettings.LoadPersistentSetting(this.Name,"Window");
				if (!String.IsNullOrEmpty(settings))
				{
					string[] pos = settings.Split(',');
					// Example: "100,50,640,480" gives Location (100,50) and Size 640x480; a value
					// with any other number of parts is ignored, and a non-numeric part makes
					// Convert.ToInt32 throw.
					if (pos.Length==4)
					{
						this.Location = new Point(Convert.ToInt32(pos[0]),Convert.ToInt32(pos[1]));
						this.Size = new Size(Convert.ToInt32(pos[2]),Convert.ToInt32(pos[3]));
					}
				}
			}
		}

		public virtual void StorePersistentSettings()
		{
			if (!DesignMode)
			{
				//Store the window position settings
				AcquitySettings.StorePersistentSetting(this.Name,"Window",String.Format("{0},{1},{2},{3}",this.Location.X,this.Location.Y,this.Size.Width,this.Size.Height));
			}
		}
		#endregion

		#region ISupportInitialize Implementation

		public void BeginInit()
		{
		}

		public void EndInit()
		{
            // Specific styles can be set prior to the form loading
            if (Name != "ParentForm"
                && Name != "SystemForm"
                && !Process.GetCurrentProcess().ProcessName.Equals("devenv"))
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.PanelColor);
		}
		#endregion

		#region Windows Form Designer Support

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			//
			// PersistentForm
			//
            this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new

            System.Drawing.Size(292, 266);
            this.Name = "PersistentForm";
            this.ResumeLayout(false);

		}
		#endregion Windows Form Designer Support
	}
}
