/*
 * Draws the PDA module on the instrument picture using a background image, a highlighted
 * background and two LED boxes. The module-name constructor first builds the designer controls. It
 * then takes the bitmaps from the UI assembly or, failing that, from this assembly's embedded
 * resources. Last, it records the LED boxes and their positions before calling InitializeBase with
 * the LED count.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Windows.Forms;

namespace ElveZa
{
	public class PdaInstrumentImage : InstrumentImage
	{
        private System.Windows.Forms.PictureBox pdaPictureBox;
        private System.Windows.Forms.PictureBox ledPictureBox1;
        private System.Windows.Forms.PictureBox ledPictureBox2;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds only the designer controls; no bitmaps, LED arrays or tooltip are set up.
        /// </summary>
        public PdaInstrumentImage()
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
    
        public PdaInstrumentImage(string moduleName)
            : base(moduleName)
        {
            try
            {
                InitializeComponent();

                //get background image when LEDs off
                pictureBox = pdaPictureBox;
                this.ToolTipText = Resources.GetString("PDAName");

                string highresImage = @"ElveZa.Images.Pda.gif";
                string highresImageHighlighted = @"ElveZa.Images.PDAglow.gif";

                // The embedded-resource fallback runs only when LoadImagesFromUIAssy returns
                // false.
                if (!LoadImagesFromUIAssy(highresImage, highresImageHighlighted))
                {
                    //get background image when LEDs off
                    Assembly assembly = GetType().Assembly;
                    Stream stream = assembly.GetManifestResourceStream(highresImage);
                    // If a resource name is not found, the stream is null and the Bitmap
                    // constructor throws; the outer catch absorbs this, leaving the image only
                    // partly set up.
                    bitmap = new Bitmap(stream);

                    //get background image when LEDs on
                    stream = assembly.GetManifestResourceStream(highresImageHighlighted);
                    bitmapHighLighted = new Bitmap(stream);
                }

                //find LEDs
                leds = new PictureBox[2] { ledPictureBox1, ledPictureBox2 };

                //record LED locations within background image.  This is necessary for proper
                //display of the highlighted background image when secondary monitor displays
                //are used.
                ledLocations = new Point[2] { ledPictureBox1.Location, ledPictureBox2.Location };

                // The count of 2 matches the two LED boxes and locations recorded above, and the
                // call comes last so those arrays are already filled.
                base.InitializeBase(2);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only the designer components container is disposed here; everything else is passed to
        /// the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElveZa.PdaInstrumentImage));
            this.pdaPictureBox = new System.Windows.Forms.PictureBox();
            this.ledPictureBox1 = new System.Windows.Forms.PictureBox();
            this.ledPictureBox2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pdaPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // pdaPictureBox
            // 
            resources.ApplyResources(this.pdaPictureBox, "pdaPictureBox");
            this.pdaPictureBox.Name = "pdaPictureBox";
            this.pdaPictureBox.TabStop = false;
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
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ledPictureBox2);
            this.Controls.Add(this.ledPictureBox1);
            this.Controls.Add(this.pdaPictureBox);
            this.Name = "PdaInstrumentImage";
            ((System.ComponentModel.ISupportInitialize)(this.pdaPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
