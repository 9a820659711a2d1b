/*
 * A picture control for the TUV instrument, made of one main picture box and two LED picture
 * boxes. The default constructor only builds the child controls, while the module-name constructor
 * also picks the base and glow image resource names, lets identity strings override them, and
 * loads the bitmaps. It then hands the LED boxes and their laid-out positions to the base class.
 * Any exception in the module-name constructor is swallowed, so a failure part way leaves whatever
 * was already assigned.
 */
using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;

namespace ElveZa
{
    /// <summary>
    /// Instrument Image Class TUV
    /// </summary>
    public class TuvInstrumentImage : InstrumentImage
    {
        /// <summary>
        /// Static, so one identity lookup is shared by every instance of this control.
        /// </summary>
        private static IdentityInfo identityInfo=Identity.Info();

        private System.Windows.Forms.PictureBox tuvPictureBox;
        private PictureBox ledPictureBox1;
        private PictureBox ledPictureBox2;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The default constructor tis required for creating the picture
        /// in the toolbox
        /// </summary>
        public TuvInstrumentImage()
        {
            // Only the child controls are built here; no bitmaps or LEDs are set up.
            try
            {
                InitializeComponent();
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

		/// <summary>
		/// Constructor
		/// </summary>
        /// <param name="moduleName"></param>
		public TuvInstrumentImage(string moduleName)
            :base(moduleName)
		{
            try
            {
                InitializeComponent();

                pictureBox = tuvPictureBox;
                ToolTipText = Resources.GetString("TUVName");
                string baseImage = "ElveZa.Images.Tuv.gif";
                string glowImage = "ElveZa.Images.TUVglow.gif";

                // A null or empty identity string keeps the default resource name; otherwise the
                // string replaces it as given.
                string idStr = identityInfo.GetIdentityString("InstrumentImage");
                if ((idStr != string.Empty) && (idStr != null))
                {
                    baseImage = idStr;
                }
                idStr = identityInfo.GetIdentityString("InstrumentImageGlow");
                if ((idStr != string.Empty) && (idStr != null))
                {
                    glowImage = idStr;
                }
                // When LoadImagesFromUIAssy reports failure, both images are read from this
                // assembly's embedded manifest resources under the chosen names.
                if (!LoadImagesFromUIAssy(baseImage, glowImage))
                {
                    Assembly assembly = GetType().Assembly;
                    Stream s = assembly.GetManifestResourceStream(baseImage);
                    bitmap = new Bitmap(s);
                    s = assembly.GetManifestResourceStream(glowImage);
                    bitmapHighLighted = new Bitmap(s);
                }
                // LEDs
                leds = new PictureBox[] { ledPictureBox1, ledPictureBox2 };
                // Locations are read after InitializeComponent has applied the resource layout,
                // and their order must match the leds array.
                ledLocations = new Point[] { ledPictureBox1.Location, ledPictureBox2.Location };

                // The count 2 matches the two LED boxes registered just above.
                InitializeBase(2);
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
            System.ComponentModel.ComponentResourceManager  resources = new System.ComponentModel.ComponentResourceManager(typeof(TuvInstrumentImage));
            tuvPictureBox = new System.Windows.Forms.PictureBox();
            ledPictureBox1 = new System.Windows.Forms.PictureBox();
            ledPictureBox2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.tuvPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.tuvPictureBox, "tuvPictureBox");
            this.tuvPictureBox.Name = "tuvPictureBox";
            this.tuvPictureBox.TabStop = false;
            resources.ApplyResources(this.ledPictureBox1, "ledPictureBox1");
            this.ledPictureBox1.Name = "ledPictureBox1";
            this.ledPictureBox1.TabStop = false;
            resources.ApplyResources(this.ledPictureBox2, "ledPictureBox2");
            this.ledPictureBox2.Name = "ledPictureBox2";
            this.ledPictureBox2.TabStop = false;

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ledPictureBox2);
            this.Controls.Add(this.ledPictureBox1);
            this.Controls.Add(this.tuvPictureBox);
            this.Name = "TuvInstrumentImage";
            ((System.ComponentModel.ISupportInitialize)(this.tuvPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
