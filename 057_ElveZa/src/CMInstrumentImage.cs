/*
 * Shows the column manager picture with two status LEDs, built on the shared InstrumentImage
 * behavior. The named constructor builds the controls and prefers images from the UI assembly,
 * falling back to embedded resources. It then hands the LEDs and their positions to the base class
 * before calling InitializeBase.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.IO;
using System.Xml.Schema;
using System.Text;

namespace ElveZa
{
	/// <summary>
	/// The GUI control for showing the column manager image
	/// </summary>
    public class CmInstrumentImage : InstrumentImage
    {
        private PictureBox cmPictureBox;
        private PictureBox ledPictureBox1;
        private PictureBox ledPictureBox2;
        private System.ComponentModel.IContainer components = null;

        public CmInstrumentImage()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception e)
            {                
                // Exceptions are logged rather than thrown, so the control can still be created
                // when initialization fails.
                TraceLog.WriteException(e);
            }
        }

        public CmInstrumentImage(string moduleName)
            : base(moduleName)
        { 
            InitializeComponent();
            
            // Gives the base class the designer-created box as its pictureBox.
            pictureBox = cmPictureBox;
			this.ToolTipText = Resources.GetString("CM_Name");
                    
            string normalName = "ElveZa.Images.CM.gif";
            string glowName = "ElveZa.Images.CMglow.gif";

			// Embedded resources are read only when LoadImagesFromUIAssy returns false; both the
			// normal and the highlighted bitmap then come from this assembly by their full
			// resource names.
			if (!LoadImagesFromUIAssy(normalName, glowName))
			{
				Assembly assy = GetType().Assembly;
				Stream stream = assy.GetManifestResourceStream(normalName);
				bitmap = new Bitmap(stream);

				stream = assy.GetManifestResourceStream(glowName);
				bitmapHighLighted = new Bitmap(stream);
			}
            // leds are accessed as an aray in the common code so they are in a 1 dimensional array
            leds = new PictureBox[]
                    {
                        ledPictureBox1,
                        ledPictureBox2
                    };

            // Locations are captured after InitializeComponent has applied the resource layout,
            // and are listed in the same order as leds so the two arrays pair by index.
            ledLocations = new Point[]
                    {
                       ledPictureBox1.Location,
                       ledPictureBox2.Location
                    };

            // 2 matches the length of leds and ledLocations.
            InitializeBase(2);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                // Any exception during disposal, including one from base.Dispose, is swallowed.
                base.Dispose(disposing);
            }
            catch (Exception)
            {
            }
        }

        #region Component Designer generated code

            /// <summary>
            /// Required method for Designer support - do not modify
            /// the contents of this method with the code editor
            /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CmInstrumentImage));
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
