using System;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Samples;
 
namespace ElveZa
{
	/// <summary>
	/// Summary description for ColumnInstrumentImage.
	/// </summary>
    public class ColumnInstrumentImage : InstrumentImage
    {
        #region Class Variables

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox columnPictureBox;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        #endregion
        #region Constructor
        /// <summary>
        /// Default constructor for ColumnInstrumentImage class.
        /// </summary>
        public ColumnInstrumentImage()
		{
			// Failures here are logged, while the named-module constructor swallows them without
			// logging.
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
			}
			catch (Exception ex)
			{
                TraceLog.WriteException(ex);
 			}
		}

		/// <summary>
		/// Constructor for the ColumnInstrumentImage class to initialize and display the image.
		/// </summary>
		/// <param name="moduleName">Name of Instrument</param>
		public ColumnInstrumentImage(string moduleName) : base(moduleName)
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				// The base class is given the picture box before InitializeBase runs, because it
				// draws the images through it.
				pictureBox = this.columnPictureBox;
				ToolTipText = Resources.GetString("ColumnName");
				// Set Base class images
				// ---------------------
				// This is how to support images from a DLL
				string filename = "ElveZa.Images.Column.gif";
				string highlightFilename = "ElveZa.Images.Columnglow.gif";
				// Images are tried first from the UI assembly. If that fails, embedded resources
				// are read from this assembly by full manifest name. A missing resource yields a
				// null stream, the Bitmap constructor then throws, and the outer catch swallows
				// it.
				if (!LoadImagesFromUIAssy(filename, highlightFilename))
				{
					// Failed to read them, do it the old way.
					Assembly assembly = GetType().Assembly;
					Stream stream = assembly.GetManifestResourceStream(filename);
					bitmap = new Bitmap(stream);
					stream = assembly.GetManifestResourceStream(highlightFilename);
					bitmapHighLighted = new Bitmap(stream);
				}

				// No leds.
				leds = new PictureBox[0];
				// Empty arrays rather than null tell the base class there are no LEDs, which
				// matches the zero passed to InitializeBase.
				ledLocations = new Point[0];

				// Base class does the general setup.
				InitializeBase(0);
			}
			catch (Exception)
			{
			}
		}
		#endregion
        #region Class Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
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


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnInstrumentImage));
			this.columnPictureBox = new System.Windows.Forms.PictureBox();
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			((System.ComponentModel.ISupportInitialize)(this.columnPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// columnPictureBox
			// 
			this.columnPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.columnPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("columnPictureBox.Image")));
			resources.ApplyResources(this.columnPictureBox, "columnPictureBox");
			this.columnPictureBox.Name = "columnPictureBox";
			this.columnPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.columnPictureBox.TabIndex = 0;
			this.columnPictureBox.TabStop = false;
			// 
			// ColumnInstrumentImage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.columnPictureBox);
			this.Name = "ColumnInstrumentImage";
			((System.ComponentModel.ISupportInitialize)(this.columnPictureBox)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion


	}
}
