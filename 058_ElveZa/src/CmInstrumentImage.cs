/*
 * A Windows Forms control that shows the column manager picture with two LED picture boxes. The
 * parameterless constructor only builds the designer controls and logs failures. The named
 * constructor also hands the picture box, tooltip, normal and highlighted bitmaps, LED boxes and
 * their positions to the InstrumentImage base, then calls InitializeBase with the LED count.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ElveZa
{
    public class CmInstrumentImage : InstrumentImage
    {
        private PictureBox cmPictureBox;
        private PictureBox ledPictureBox1;
        private PictureBox ledPictureBox2;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public CmInstrumentImage()
        {
            // Exceptions from building the controls are logged through TraceLog and not rethrown,
            // so the control is still created.
            try
            {
                InitializeComponent();
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }
        public CmInstrumentImage(string moduleName) : base(moduleName)
        {
            InitializeComponent();

            pictureBox = this.cmPictureBox;

            ToolTipText = Resources.GetString("CM_Name");

            string bitmapNameString = "ElveZa.Images.CM.gif";
            string bmHighlightedNameString = "ElveZa.Images.CMglow.gif";

            // When the UI assembly does not supply the images, the same resource names are read
            // from this assembly's embedded manifest resources instead.
            if (!LoadImagesFromUIAssy(bitmapNameString, bmHighlightedNameString))
            {
                Assembly a = GetType().Assembly;
                System.IO.Stream s = a.GetManifestResourceStream(bitmapNameString);
                bitmap = new Bitmap(s);
                s = a.GetManifestResourceStream(bmHighlightedNameString);
                bitmapHighLighted = new Bitmap(s);
            }

            // The LED positions are copied from the layout that InitializeComponent applied, and
            // the 2 passed to InitializeBase matches the two-element arrays.
            leds = new PictureBox[] { this.ledPictureBox1, this.ledPictureBox2 };
            ledLocations = new Point[] { this.ledPictureBox1.Location, ledPictureBox2.Location };
            InitializeBase(2);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Exceptions raised while disposing are caught and discarded.
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch (Exception)
            {
            }
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CmInstrumentImage));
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
    }
}
