/*
 * Shows one module as a user control: a main picture with two LED picture boxes on top, built on
 * InstrumentImage. The module-name constructor lays out the child controls and makes the main
 * picture box the base class's drawing surface. It then loads a normal and a glow bitmap, records
 * the LED boxes with their laid-out positions, and calls InitializeBase with the LED count. The
 * bitmaps come from LoadImagesFromUIAssy, or from this assembly's embedded resources if that
 * returns false. Unlike the other image classes, it passes StackLocation.LeftMost and 0 to the
 * base constructor.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Text;

namespace ElveZa
{
	public class CM30SInstrumentImage : InstrumentImage
	{
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Builds only the child-control layout and traces any exception instead of throwing; no
        /// bitmaps, LEDs or base state are set up on this path.
        /// </summary>
        public CM30SInstrumentImage()
		{
			try
			{
				InitializeComponent();
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

        public CM30SInstrumentImage(string moduleName)
            : base(moduleName, StackLocation.LeftMost, 0)
        {
            InitializeComponent();
            pictureBox = cmPictureBox;
            ToolTipText = Resources.GetString("CM_Name");

            string imageName = "ElveZa.Images.CM30S.gif";
            string glowImageName = "ElveZa.Images.CM30Sglow.gif";
            // The embedded-resource branch runs only when LoadImagesFromUIAssy returns false, and
            // it uses the same two resource names.
            if (!LoadImagesFromUIAssy(imageName, glowImageName))
            {
                System.Reflection.Assembly thisExe = GetType().Assembly;

                System.IO.Stream file = thisExe.GetManifestResourceStream(imageName);
                bitmap = new Bitmap(file);

                file = thisExe.GetManifestResourceStream(glowImageName);
                bitmapHighLighted = new Bitmap(file);
            }

            // The two arrays are filled index for index, so leds[i] sits at ledLocations[i]. The
            // positions are read after InitializeComponent has applied the resource layout, and
            // both lengths equal the 2 passed to InitializeBase.
            leds = new PictureBox[] { ledPictureBox1,ledPictureBox2};
            ledLocations = new Point[] { ledPictureBox1.Location,ledPictureBox2.Location };

            InitializeBase(2);
        }

        /// <summary>
        /// Releases the component container and then the base control, discarding any exception
        /// thrown by either step.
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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CM30SInstrumentImage));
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
            // CM30SInstrumentImage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ledPictureBox2);
            this.Controls.Add(this.ledPictureBox1);
            this.Controls.Add(this.cmPictureBox);
            this.Name = "CM30SInstrumentImage";
            ((System.ComponentModel.ISupportInitialize)(this.cmPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.PictureBox cmPictureBox;
        private System.Windows.Forms.PictureBox ledPictureBox1;
        private System.Windows.Forms.PictureBox ledPictureBox2;


	}
}
