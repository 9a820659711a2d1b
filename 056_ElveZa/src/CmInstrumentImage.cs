/*
 * Shows an instrument picture with two LED indicators, each laid out from the control's resources.
 * The module-name constructor loads normal and highlighted bitmaps, from the UI assembly or else
 * from this assembly's embedded resources, records the LEDs and their designed positions, then
 * calls InitializeBase.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace ElveZa
{
	/// <summary>
	/// Summary description for CmInstrumentImage.
	/// </summary>
	public class CmInstrumentImage : InstrumentImage
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox cmPictureBox;
		private System.Windows.Forms.PictureBox ledPictureBox1;
		private System.Windows.Forms.PictureBox ledPictureBox2;

		protected override void Dispose( bool disposing )
		{
			try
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
			catch (Exception)
			{
			}
		}


		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = 
				new System.ComponentModel.ComponentResourceManager(typeof(CmInstrumentImage));

			this.cmPictureBox = new System.Windows.Forms.PictureBox();
			this.ledPictureBox1 = new System.Windows.Forms.PictureBox();
			this.ledPictureBox2 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.cmPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// cmPictureBox
			// 
			resources.ApplyResources(this.cmPictureBox, "cmPictureBox");
			this.cmPictureBox.Name = "cmPictureBox";
			this.cmPictureBox.TabStop = false;
			// 
			// ledPictureBox1
			// 
			resources.ApplyResources(this.ledPictureBox1, "ledPictureBox1");
			this.ledPictureBox1.Name = "ledPictureBox1";
			this.ledPictureBox1.TabStop = false;
			// 
			// ledPictureBox2
			// 
			resources.ApplyResources(this.ledPictureBox2, "ledPictureBox2");
			this.ledPictureBox2.Name = "ledPictureBox2";
			this.ledPictureBox2.TabStop = false;
			// 
			// CmInstrumentImage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ledPictureBox2);
			this.Controls.Add(this.ledPictureBox1);
			this.Controls.Add(this.cmPictureBox);
			this.Name = "CmInstrumentImage";
			((System.ComponentModel.ISupportInitialize)(this.cmPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Builds only the child controls, with no image or LED setup, and logs layout errors
		/// instead of throwing.
		/// </summary>
		public CmInstrumentImage()
		{
			try
			{
				InitializeComponent();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}


		public CmInstrumentImage(string moduleName)
			: base(moduleName)
		{
			InitializeComponent();
			this.pictureBox = this.cmPictureBox;
			this.ToolTipText = Resources.GetString("SFC_Name");

			// Load normalImage
			string normalImageName = "ElveZa.Images.CCM.gif";
			string highlightedImageName = "ElveZa.Images.CCMglow.gif";
			// The embedded resources of this assembly are read only when this returns false.
			if (!LoadImagesFromUIAssy(normalImageName, highlightedImageName))
			{
				// Load from local assembly
				System.Reflection.Assembly assembly = this.GetType().Assembly;
				System.IO.Stream stream = assembly.GetManifestResourceStream(normalImageName);
				this.bitmap = new System.Drawing.Bitmap(stream);
				// Load highlightedImage
				stream = assembly.GetManifestResourceStream(highlightedImageName);
				this.bitmapHighLighted = new System.Drawing.Bitmap(stream);
			}

			this.leds = new System.Windows.Forms.PictureBox[2] { this.ledPictureBox1, this.ledPictureBox2 };
			// Read after InitializeComponent has applied the resource layout, in the same order as
			// leds.
			this.ledLocations = new System.Drawing.Point[2] { this.ledPictureBox1.Location, this.ledPictureBox2.Location };

			// 2 matches the length of both arrays set above.
			this.InitializeBase(2);
		}

	}
}
