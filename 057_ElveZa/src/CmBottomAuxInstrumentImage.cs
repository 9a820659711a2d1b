/*
 * Shows a module as a user control: a main picture with six LED picture boxes over it, built on
 * InstrumentImage. The module-name constructor lays out the child controls and hands the main
 * picture box to the base class. It loads a normal and a glow JPEG image, through
 * LoadImagesFromUIAssy or else from this assembly's embedded resources. It then records the six
 * LEDs with their laid-out positions and calls InitializeBase with 6. The LED fields are created
 * and added to Controls out of numeric order, but the LED array the base receives is ordered 1 to
 * 6.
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
	public class CmBottomAuxInstrumentImage : InstrumentImage
	{
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Builds only the child-control layout and traces any exception instead of throwing; no
        /// bitmaps, LEDs or base state are set.
        /// </summary>
        public CmBottomAuxInstrumentImage()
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

        public CmBottomAuxInstrumentImage(string moduleName)
            : base(moduleName)
        {
            InitializeComponent();
            pictureBox = cmPictureBox;
            ToolTipText = Resources.GetString("CM_Name");

            string imageName = "ElveZa.Images.ACQ_Hclass_CMATopAuxBottomAux.jpg";
            string glowImageName = "ElveZa.Images.ACQ_Hclass_CMATopAuxBottomAuxGlow.jpg";
            // The embedded-resource branch is taken only when LoadImagesFromUIAssy returns false,
            // and it uses the same two resource names.
            if (!LoadImagesFromUIAssy(imageName, glowImageName))
            {
                System.Reflection.Assembly thisExe = GetType().Assembly;

                System.IO.Stream file = thisExe.GetManifestResourceStream(imageName);
                bitmap = new Bitmap(file);

                file = thisExe.GetManifestResourceStream(glowImageName);
                bitmapHighLighted = new Bitmap(file);
            }

            // Both arrays list the boxes in numeric order, so index 0 is ledPictureBox1 and index
            // 5 is ledPictureBox6, whatever order the fields were created in. The positions are
            // captured after the resource layout is applied, and both lengths equal the 6 passed
            // to InitializeBase.
            leds = new PictureBox[] { ledPictureBox1,ledPictureBox2,ledPictureBox3, ledPictureBox4, ledPictureBox5,ledPictureBox6 };
            ledLocations = new Point[] { ledPictureBox1.Location,ledPictureBox2.Location, ledPictureBox3.Location, ledPictureBox4.Location, ledPictureBox5.Location, ledPictureBox6.Location };

            InitializeBase(6);
        }

        /// <summary>
        /// Frees the component container and then the base control, and discards any exception
        /// thrown by either.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CmBottomAuxInstrumentImage));
            this.cmPictureBox = new System.Windows.Forms.PictureBox();
            this.ledPictureBox1 = new System.Windows.Forms.PictureBox();
            this.ledPictureBox2 = new System.Windows.Forms.PictureBox();
            this.ledPictureBox4 = new System.Windows.Forms.PictureBox();
            this.ledPictureBox3 = new System.Windows.Forms.PictureBox();
            this.ledPictureBox6 = new System.Windows.Forms.PictureBox();
            this.ledPictureBox5 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox5)).BeginInit();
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
            // ledPictureBox6
            // 
            resources.ApplyResources(this.ledPictureBox6, "ledPictureBox6");
            this.ledPictureBox6.Name = "ledPictureBox6";
            this.ledPictureBox6.TabStop = false;
            // 
            // ledPictureBox5
            // 
            resources.ApplyResources(this.ledPictureBox5, "ledPictureBox5");
            this.ledPictureBox5.Name = "ledPictureBox5";
            this.ledPictureBox5.TabStop = false;
            // 
            // CmBottomAuxInstrumentImage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ledPictureBox6);
            this.Controls.Add(this.ledPictureBox5);
            this.Controls.Add(this.ledPictureBox4);
            this.Controls.Add(this.ledPictureBox3);
            this.Controls.Add(this.ledPictureBox2);
            this.Controls.Add(this.ledPictureBox1);
            this.Controls.Add(this.cmPictureBox);
            this.Name = "CmBottomAuxInstrumentImage";
            ((System.ComponentModel.ISupportInitialize)(this.cmPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox5)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.PictureBox cmPictureBox;
        private System.Windows.Forms.PictureBox ledPictureBox1;
        private System.Windows.Forms.PictureBox ledPictureBox2;
        private System.Windows.Forms.PictureBox ledPictureBox4;
        private System.Windows.Forms.PictureBox ledPictureBox3;
        private System.Windows.Forms.PictureBox ledPictureBox6;
        private System.Windows.Forms.PictureBox ledPictureBox5;


	}
}
