/*
 * Draws the Sample Organizer as an instrument image that carries two small status LED picture
 * boxes over a stretched device picture. The named constructor hands the module name to the base
 * image and fetches the normal and highlighted bitmaps. It tries LoadImagesFromUIAssy first and
 * falls back to this assembly's embedded resources. It then records the LED boxes and their
 * designer positions and tells the base to expect two LEDs. The parameterless constructor only
 * builds the controls.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Instrument image of the Sample Organizer with its two status LEDs.
	/// </summary>
	public class SoInstrumentImage : InstrumentImage
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox soPictureBox;
		private System.Windows.Forms.PictureBox	ledPictureBox1;
		private System.Windows.Forms.PictureBox	ledPictureBox2;
		private Microsoft.Samples.LocalizationFilter localizationFilter1;

		public SoInstrumentImage()
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();
			}
			catch (Exception ex)
			{
				// The parameterless constructor logs a failure here instead of throwing, so the
				// control still exists without its children.
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// The base receives the module name with StackLocation.None and 0. The form manager passes
		/// a name such as "&lt;remote name&gt;_Sample Organizer".
		/// </summary>
		public SoInstrumentImage(string moduleName) : base(moduleName, StackLocation.None, 0)
		{
			try
			{	// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				// Hands the designer's full-size picture box to the base as its drawing surface.
				pictureBox = soPictureBox;
				ToolTipText = Resources.GetString("SOName");

				string	picture1000	= @"ElveZa.Images.SO.gif";
				string	picture1010	= @"ElveZa.Images.SOglow.gif";

				// When the UI assembly cannot supply both images, both bitmaps come from this
				// assembly's manifest resources under the same names.
				if (!LoadImagesFromUIAssy(picture1000, picture1010))
				{
					System.Reflection.Assembly myAssembly	= GetType().Assembly;

					Stream pictureStream	= myAssembly.GetManifestResourceStream(picture1000);
					// A missing resource makes this step throw. The empty catch below then ends
					// construction silently, before the LEDs are set up.
					bitmap					= new Bitmap(pictureStream);

					pictureStream			= myAssembly.GetManifestResourceStream(picture1010);
					bitmapHighLighted		= new Bitmap(pictureStream);
				}

				// Build an array of LEDs to easily map colors into the image
				leds = new PictureBox[] {ledPictureBox1, ledPictureBox2};

				//getting the location of the leds here so this if fixed even if the device is moved
				// on the image.
				ledLocations = new Point[]
					{ledPictureBox1.Location,
					 ledPictureBox2.Location
					} ;

				// Call here so that the Image knows how many LEDs to expect.
				base.InitializeBase(2);
			}
			catch (Exception)
			{
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SoInstrumentImage));
			this.soPictureBox = new System.Windows.Forms.PictureBox();
			this.ledPictureBox1 = new System.Windows.Forms.PictureBox();
			this.ledPictureBox2 = new System.Windows.Forms.PictureBox();
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			((System.ComponentModel.ISupportInitialize)(this.soPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// soPictureBox
			// 
			this.soPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.soPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("soPictureBox.Image")));
			this.soPictureBox.Location = new System.Drawing.Point(0, 0);
			this.soPictureBox.Name = "soPictureBox";
			this.soPictureBox.Size = new System.Drawing.Size(104, 398);
			this.soPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.soPictureBox.TabIndex = 0;
			this.soPictureBox.TabStop = false;
			// 
			// ledPictureBox1
			// 
			this.ledPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("ledPictureBox1.Image")));
			this.ledPictureBox1.Location = new System.Drawing.Point(45, 7);
			this.ledPictureBox1.Name = "ledPictureBox1";
			this.ledPictureBox1.Size = new System.Drawing.Size(6, 6);
			this.ledPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.ledPictureBox1.TabIndex = 1;
			this.ledPictureBox1.TabStop = false;
			// 
			// ledPictureBox2
			// 
			this.ledPictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("ledPictureBox2.Image")));
			this.ledPictureBox2.Location = new System.Drawing.Point(53, 7);
			this.ledPictureBox2.Name = "ledPictureBox2";
			this.ledPictureBox2.Size = new System.Drawing.Size(7, 7);
			this.ledPictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.ledPictureBox2.TabIndex = 1;
			this.ledPictureBox2.TabStop = false;
			// 
			// SoInstrumentImage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ledPictureBox2);
			this.Controls.Add(this.ledPictureBox1);
			this.Controls.Add(this.soPictureBox);
			this.Name = "SoInstrumentImage";
			this.Size = new System.Drawing.Size(104, 398);
			((System.ComponentModel.ISupportInitialize)(this.soPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
