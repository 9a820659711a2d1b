/*
 * A Windows Forms instrument image that shows one main picture and two LED picture boxes. The
 * named-module constructor builds the child controls and picks a normal and a highlighted image
 * name, using identity strings when they are set and built-in names otherwise. It first tries
 * LoadImagesFromUIAssy and, if that returns false, reads both images from this type's assembly
 * manifest resources. It then passes the LED boxes and their positions to the base and calls
 * InitializeBase(2).
 */
using System;
using System.Drawing;

using System.Collections.Generic;

namespace ElveZa
{
    /// <summary>
    /// Displays Refractive Index image in solutions plan.
    /// </summary>
    public class RiInstrumentImage : InstrumentImage
    {

        #region private variables

        #endregion

        #region private methods

        #endregion

        #region public methods

        public RiInstrumentImage()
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
        
        public RiInstrumentImage(string moduleName)
            : base(moduleName)
        {
            try
            {
                InitializeComponent();
                pictureBox = riPictureBox;
                ToolTipText = Resources.GetString("RIName");
                string switch_file_name = "ElveZa.Images.RI.gif";
                string switch_highlighted_file_name = "ElveZa.Images.RIglow.gif";
                // A non-empty identity value replaces the default resource name; a null or empty
                // value keeps it.
                string imageName = identityInfo.GetIdentityString("InstrumentImage");
                if (!(imageName == string.Empty || imageName == null))
                {
                    switch_file_name = imageName;
                }

                string highImageName = identityInfo.GetIdentityString("InstrumentImageGlow");
                if (!(highImageName == string.Empty || highImageName == null))
                {
                    switch_highlighted_file_name = highImageName;
                }

                bool result = false;
                result = LoadImagesFromUIAssy(switch_file_name, switch_highlighted_file_name);
                if (!result)
                {
                    // Manifest resource names are full dotted names such as ElveZa.Images.RI.gif;
                    // a missing resource gives a null stream, so that bitmap stays unset.
                    System.Reflection.Assembly my_final_assembly = this.GetType().Assembly;
                    System.IO.Stream stream = my_final_assembly.GetManifestResourceStream(switch_file_name);
                    if (stream != null)
                        bitmap = new Bitmap(stream);
                    stream = my_final_assembly.GetManifestResourceStream(switch_highlighted_file_name);
                    if (stream != null)
                        bitmapHighLighted = new Bitmap(stream);
                }


                // Both arrays are read after InitializeComponent, so the locations are the
                // designer layout. The two arrays list the LEDs in the same order, and the count
                // of two passed to InitializeBase matches them.
                leds = new System.Windows.Forms.PictureBox[] { ledPictureBox1, ledPictureBox2 };
                ledLocations = new Point[] { ledPictureBox1.Location, ledPictureBox2.Location };
                base.InitializeBase(2);
            }
            catch (Exception)
            { }
        }

        #endregion


        #region private variables



        #endregion

        #region private methods


        #endregion
        System.Windows.Forms.PictureBox riPictureBox;
        System.Windows.Forms.PictureBox ledPictureBox1;
        System.Windows.Forms.PictureBox ledPictureBox2;
        /// <summary>
        /// Static, so it is created once for the type and shared by every instance.
        /// </summary>
        static IdentityInfo identityInfo = Identity.Info();
        System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region public methods

        #endregion        
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RiInstrumentImage));
            this.riPictureBox = new System.Windows.Forms.PictureBox();
            this.ledPictureBox1 = new System.Windows.Forms.PictureBox();
            this.ledPictureBox2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.riPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // riPictureBox
            // 
            resources.ApplyResources(this.riPictureBox, "riPictureBox");
            this.riPictureBox.Name = "riPictureBox";
            this.riPictureBox.TabStop = false;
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
            // RiInstrumentImage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ledPictureBox2);
            this.Controls.Add(this.ledPictureBox1);
            this.Controls.Add(this.riPictureBox);
            this.Name = "RiInstrumentImage";
            ((System.ComponentModel.ISupportInitialize)(this.riPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
