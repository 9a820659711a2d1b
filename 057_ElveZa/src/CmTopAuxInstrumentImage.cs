/*
 * Displays the column manager top auxiliary instrument picture with four LED indicators. It loads
 * a normal and a highlighted bitmap, first through LoadImagesFromUIAssy and otherwise from this
 * assembly's embedded resources. It then hands the LED picture boxes and their designer locations
 * to the base class.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace ElveZa
{
    public class CmTopAuxInstrumentImage : InstrumentImage
    {
        private System.Windows.Forms.PictureBox cmPictureBox;
        private System.Windows.Forms.PictureBox ledPictureBox1;
        private System.Windows.Forms.PictureBox ledPictureBox2;
        private System.Windows.Forms.PictureBox ledPictureBox4;
        private System.Windows.Forms.PictureBox ledPictureBox3;
        private System.ComponentModel.IContainer components = null;

        public CmTopAuxInstrumentImage()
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

        /// <summary>
        /// Only this constructor loads images and registers LEDs; the parameterless one just builds
        /// the designer layout.
        /// </summary>
        public CmTopAuxInstrumentImage(string moduleName)
            : base(moduleName)
        {
            InitializeComponent();
            pictureBox = cmPictureBox;

            ToolTipText = Resources.GetString("CM_Name");

            string imageResourceName = "ElveZa.Images.ACQ_HcLass_CMATopAux.jpg";
            string highLightImageResourceName = "ElveZa.Images.ACQ_HcLass_CMATopAuxGlow.jpg";

            // Falls back to embedded resources only when LoadImagesFromUIAssy returns false.
            if (!LoadImagesFromUIAssy(imageResourceName, highLightImageResourceName))
            {
                Assembly a = GetType().Assembly;
                Stream stream = a.GetManifestResourceStream(imageResourceName);

                bitmap = new Bitmap(stream);

                stream = a.GetManifestResourceStream(highLightImageResourceName);
                bitmapHighLighted = new Bitmap(stream);
            }

            // Both arrays are listed in LED order 1, 2, 3, 4, which differs from the order
            // controls are added in InitializeComponent; index i of leds matches index i of
            // ledLocations.
            leds = new PictureBox[] { ledPictureBox1, ledPictureBox2, ledPictureBox3, ledPictureBox4 };
            ledLocations = new Point[] { ledPictureBox1.Location, ledPictureBox2.Location, ledPictureBox3.Location, ledPictureBox4.Location };
            // The count 4 matches the length of both arrays built above.
            base.InitializeBase(4);
        }

        /// <summary>
        /// Any exception during disposal, including from the base dispose, is swallowed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch (Exception)
            {
            }
        }

        #region Generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CmTopAuxInstrumentImage));
            this.cmPictureBox = new System.Windows.Forms.PictureBox();
            this.ledPictureBox1 = new System.Windows.Forms.PictureBox();
            this.ledPictureBox2 = new System.Windows.Forms.PictureBox();
            this.ledPictureBox4 = new System.Windows.Forms.PictureBox();
            this.ledPictureBox3 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox3)).BeginInit();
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
            // ledPictureBox4
            // 
            resources.ApplyResources(this.ledPictureBox4, "ledPictureBox4");
            this.ledPictureBox4.Name = "ledPictureBox4";
            this.ledPictureBox4.TabStop = false;
            // 
            // ledPictureBox3
            // 
            resources.ApplyResources(this.ledPictureBox3, "ledPictureBox3");
            this.ledPictureBox3.Name = "ledPictureBox3";
            this.ledPictureBox3.TabStop = false;
            // 
            // CmTopAuxInstrumentImage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ledPictureBox4);
            this.Controls.Add(this.ledPictureBox3);
            this.Controls.Add(this.ledPictureBox2);
            this.Controls.Add(this.ledPictureBox1);
            this.Controls.Add(this.cmPictureBox);
            this.Name = "CmTopAuxInstrumentImage";
            ((System.ComponentModel.ISupportInitialize)(this.cmPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox3)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
