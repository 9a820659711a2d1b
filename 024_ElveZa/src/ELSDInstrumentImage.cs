/*
 * Builds the detector's instrument picture: one main picture box and two LED picture boxes, laid
 * out from resources and handed to the InstrumentImage base. The string constructor fills the
 * base's picture box, tooltip, normal and highlighted bitmaps and LED arrays before it calls
 * InitializeBase(2).
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace ElveZa
{
	public class ElsdInstrumentImage : InstrumentImage
	{
        private System.Windows.Forms.PictureBox elsdPictureBox;
        private System.Windows.Forms.PictureBox ledPictureBox1;
        private System.Windows.Forms.PictureBox ledPictureBox2;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only builds the child controls and logs any failure; it sets none of the base fields
        /// that the other constructor fills.
        /// </summary>
        public ElsdInstrumentImage()
        {
            try
            {
                this.InitializeComponent();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        public ElsdInstrumentImage(string moduleName)
            : base(moduleName)
        {
            InitializeComponent();

            this.pictureBox = this.elsdPictureBox;
            this.ToolTipText = Resources.GetString("ELSDName");

            string bitmapResourceName = "ElveZa.Images.Elsd.gif";
            string bitmapHighlightedResourceName = "ElveZa.Images.ELSDglow.gif";
            // When loading from the UI assembly returns false, both bitmaps are read from this
            // assembly's embedded resources under the same names.
            if (this.LoadImagesFromUIAssy(bitmapResourceName, bitmapHighlightedResourceName) == false)
            {
                //"static" images
                System.Reflection.Assembly asm = this.GetType().Assembly;

                System.IO.Stream s = asm.GetManifestResourceStream(bitmapResourceName);
                this.bitmap = new System.Drawing.Bitmap(s);

                s = asm.GetManifestResourceStream(bitmapHighlightedResourceName);
                this.bitmapHighLighted = new System.Drawing.Bitmap(s);
            }

            this.leds = new System.Windows.Forms.PictureBox[2] { this.ledPictureBox1, this.ledPictureBox2 };
			// Taken after InitializeComponent has applied the resource layout, so each point is a
			// designer position, in the same order as leds.
			this.ledLocations = new System.Drawing.Point[2] { 
				this.ledPictureBox1.Location, 
				this.ledPictureBox2.Location 
			};

			// The count 2 matches both two-element arrays above.
			this.InitializeBase(2);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElsdInstrumentImage));
            this.elsdPictureBox = new System.Windows.Forms.PictureBox();
            this.ledPictureBox1 = new System.Windows.Forms.PictureBox();
            this.ledPictureBox2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.elsdPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // elsdPictureBox
            // 
            resources.ApplyResources(this.elsdPictureBox, "elsdPictureBox");
            this.elsdPictureBox.Name = "elsdPictureBox";
            this.elsdPictureBox.TabStop = false;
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
            // ElsdInstrumentImage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ledPictureBox2);
            this.Controls.Add(this.ledPictureBox1);
            this.Controls.Add(this.elsdPictureBox);
            this.Name = "ElsdInstrumentImage";
            ((System.ComponentModel.ISupportInitialize)(this.elsdPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).EndInit();
            this.ResumeLayout(false);
        }
	}
}
