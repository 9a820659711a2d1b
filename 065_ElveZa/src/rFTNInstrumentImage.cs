/*
 * Defines a control that draws one instrument as a picture with two LED picture boxes on top. The
 * named constructor registers it with the base at the leftmost stack location, position 2, and
 * points the base's picture box at the full-size image. It then loads the normal and highlighted
 * bitmaps, trying the UI assembly first and falling back to embedded resources. Finally it hands
 * the LED boxes and their designer positions to the base.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace ElveZa
{
	/// <summary>
	/// Summary description for rFTNInstrumentImage.
	/// </summary>
    public class rFTNInstrumentImage : InstrumentImage
    {
        /// <summary>
        /// This value is passed to the base constructor as the stack position for every instance
        /// built by name.
        /// </summary>
        private static int defaultStackPosition = 2;

        private System.Windows.Forms.PictureBox smPictureBox;
        private System.Windows.Forms.PictureBox ledPictureBox1;
        private System.Windows.Forms.PictureBox ledPictureBox2;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        private System.ComponentModel.IContainer components = null;

        #region Constructor/Dispose

        /// <summary>
        /// Builds only the child controls. A failure is written to the trace log instead of being
        /// thrown.
        /// </summary>
        public rFTNInstrumentImage()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        public rFTNInstrumentImage(string moduleName)
            : base(moduleName, StackLocation.LeftMost, defaultStackPosition)
        {
            // Any exception in these steps is caught and dropped, so the remaining steps after the
            // failing one are skipped silently.
            try
            {
                InitializeComponent();

                this.pictureBox = this.smPictureBox;
                base.ToolTipText = this.ToolTipText = Resources.GetString("InstrumentName");

                string m_ImageName = "ElveZa.Images.rFTN.gif";
                string m_ImageName1 = "ElveZa.Images.rFTNGlow.gif";

                // The fallback reads the two images from manifest resources of the assembly
                // holding the runtime type. If a name is absent, the stream is null and the Bitmap
                // constructor throws.
                if (!this.LoadImagesFromUIAssy(m_ImageName, m_ImageName1))
                {
                   // Get the resource
                    Type AssyType = this.GetType();
                    Assembly thisAssy = AssyType.Assembly;
                    Stream imageFile = thisAssy.GetManifestResourceStream(m_ImageName);
                    this.bitmap = new System.Drawing.Bitmap(imageFile);

                    imageFile = thisAssy.GetManifestResourceStream(m_ImageName1);
                    this.bitmapHighLighted = new System.Drawing.Bitmap(imageFile);
            }

                // create array of server warning led picturebox controls for rFTN
                this.leds = new PictureBox[] { this.ledPictureBox1, this.ledPictureBox2};
                // Locations are copied after InitializeComponent has applied the resource layout.
                // Entries line up by index with leds.
                this.ledLocations = new Point[] { this.ledPictureBox1.Location, this.ledPictureBox2.Location };

                // This runs only after the bitmaps, leds and ledLocations are set. Its argument
                // equals the two LED boxes listed above.
                base.InitializeBase(2);
            }
            catch (Exception)
            {
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                   components.Dispose();
            }

            base.Dispose( disposing );
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(rFTNInstrumentImage));
            this.smPictureBox = new System.Windows.Forms.PictureBox();
            this.ledPictureBox1 = new System.Windows.Forms.PictureBox();
            this.ledPictureBox2 = new System.Windows.Forms.PictureBox();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            ((System.ComponentModel.ISupportInitialize)(this.smPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // smPictureBox
            // 
            this.smPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.smPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("smPictureBox.Image")));
            resources.ApplyResources(this.smPictureBox, "smPictureBox");
            this.smPictureBox.Name = "smPictureBox";
            this.smPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.smPictureBox.TabIndex = 0;
            this.smPictureBox.TabStop = false;
            // 
            // ledPictureBox1
            // 
            this.ledPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("ledPictureBox1.Image")));
            resources.ApplyResources(this.ledPictureBox1, "ledPictureBox1");
            this.ledPictureBox1.Name = "ledPictureBox1";
            this.ledPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ledPictureBox1.TabIndex = 1;
            this.ledPictureBox1.TabStop = false;
            // 
            // ledPictureBox2
            // 
            this.ledPictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("ledPictureBox2.Image")));
            resources.ApplyResources(this.ledPictureBox2, "ledPictureBox2");
            this.ledPictureBox2.Name = "ledPictureBox2";
            this.ledPictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ledPictureBox2.TabIndex = 1;
            this.ledPictureBox2.TabStop = false;
            // 
            // SMDIInstrumentImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ledPictureBox2);
            this.Controls.Add(this.ledPictureBox1);
            this.Controls.Add(this.smPictureBox);
            this.Name = "SMDIInstrumentImage";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.smPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
