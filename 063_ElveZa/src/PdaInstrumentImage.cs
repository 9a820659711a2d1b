/*
 * Draws the detector as a picture with two LED picture boxes on an InstrumentImage base. The
 * module-name constructor builds the designer controls and loads a plain and a highlighted bitmap.
 * It then hands the LED boxes and their positions to the base class before calling InitializeBase.
 * Exceptions are logged by the parameterless constructor but discarded by the module-name one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.IO;

namespace ElveZa
{
    public class PdaInstrumentImage : InstrumentImage
    {
        //the image is loaded from \Assembly\aqcty_ui.located under ACQUITY install location, so Assembly is explicit; other resources are resolved from ACQHOST

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public PdaInstrumentImage()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception exc)
            {
                TraceLog.WriteException(exc);
            }

        }

        public PdaInstrumentImage(string moduleName) : base(moduleName)
        {
            try
            {
                InitializeComponent();

                pictureBox = this.pdaPictureBox;
                this.ToolTipText = Resources.GetString("PDAName");
                // Both names serve as keys for the UI-assembly lookup and for the
                // manifest-resource fallback below.
                string lampImageFile = "ElveZa.Images.Pda.gif";
                string lampHiLiteFile = "ElveZa.Images.PDAglow.gif";
                // The bitmaps are read from this assembly's manifest resources only when
                // LoadImagesFromUIAssy returns false.
                if (!LoadImagesFromUIAssy(lampImageFile, lampHiLiteFile))
                {
                    Assembly tryHere = this.GetType().Assembly;
                    Stream s = tryHere.GetManifestResourceStream(lampImageFile);
                    this.bitmap = new Bitmap(s);
                    s = tryHere.GetManifestResourceStream(lampHiLiteFile);
                    this.bitmapHighLighted = new Bitmap(s);
                }

                PictureBox[] LEDarray = new PictureBox[] { ledPictureBox1, ledPictureBox2 };
                this.leds = LEDarray;

                // Locations are listed in the same order as LEDarray, so index i in leds and
                // ledLocations names the same LED.
                Point[] ptArray = new Point[]
                {
                   ledPictureBox1.Location,
                   ledPictureBox2.Location
                };
                this.ledLocations = ptArray;

                // Runs last, after leds and ledLocations are assigned, and passes the LED count of
                // 2.
                this.InitializeBase(LEDarray.Length);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PdaInstrumentImage));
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
            // PdaInstrumentImage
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

        private PictureBox pdaPictureBox;
        private PictureBox ledPictureBox1;
        private PictureBox ledPictureBox2;
    }
}
