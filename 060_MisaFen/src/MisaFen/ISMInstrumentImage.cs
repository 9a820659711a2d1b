/*
 * Builds a Windows Forms control that shows the ISM instrument picture with two LED picture boxes,
 * registered with its base at the middle stack location. The module-name constructor builds the
 * designer layout, hands the main picture box and the LED boxes and positions to base fields, and
 * loads a normal and a highlighted bitmap. It looks for the bitmaps in the UI assembly first and
 * falls back to resources embedded in this control's own assembly.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MisaFen
{
    /// <summary>
    /// Instrument image for ISM.
    /// </summary>
    public class ISMInstrumentImage : ElveZa.InstrumentImage
    {
        private System.Windows.Forms.PictureBox ismPictureBox;
        private System.Windows.Forms.PictureBox ledPictureBox1;
        private System.Windows.Forms.PictureBox ledPictureBox2;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Shared by every instance and passed as the stack position to the base constructor.
        /// </summary>
        private static int defaultStackPosition = 0;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ISMInstrumentImage()
        {
            try
            {
                // set initial size of UC
                InitializeComponent();

            }
            catch (Exception e)
            {
                // Any failure while building the layout is logged here, so this constructor does
                // not throw.
                ElveZa.TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Constructor that takes a class ID.  This ID matches the class ID of the
        /// system module and handler for the module.
        /// </summary>
        public ISMInstrumentImage(string moduleName)
            : base(moduleName, ElveZa.StackLocation.Middle, defaultStackPosition)
        {
            InitializeComponent();

            // The base class receives the designer-created box as its main picture.
            pictureBox = this.ismPictureBox;

            this.ToolTipText = Resources.GetString("BRADERELName");

            string bitmapName = "MisaFen.Images.ISM.gif";
            string bitmapHighLightedName = "MisaFen.Images.ISMglow.gif";
            // If the UI-assembly load reports failure, the same resource names are read from this
            // type's assembly.
            if (!LoadImagesFromUIAssy(bitmapName, bitmapHighLightedName))
            {
                // load bitmaps from local assembly
                System.Reflection.Assembly myAssembly = base.GetType().Assembly;
                System.IO.Stream myStream = myAssembly.GetManifestResourceStream(bitmapName);
                bitmap = new Bitmap(myStream);
                myStream = myAssembly.GetManifestResourceStream(bitmapHighLightedName);
                bitmapHighLighted = new Bitmap(myStream);
            }

            // Both arrays follow the same order, so entry 0 in each refers to the first LED.
            leds = new System.Windows.Forms.PictureBox[] { this.ledPictureBox1, this.ledPictureBox2 };
            // These are the positions the designer layout gave the LEDs.
            ledLocations = new Point[] { this.ledPictureBox1.Location, this.ledPictureBox2.Location };

            // Called last, once leds and ledLocations are set; the 2 equals the length of both
            // arrays.
            InitializeBase(2);
        }

        /// <summary>
        /// Clean up.
        /// </summary>
        /// <param name="disposing">If true, release unmanaged resources.</param>
        protected override void Dispose( bool disposing )
        {
            try
            {
                if( disposing && components != null)
                {
                    components.Dispose();
                }
                // Any exception raised while disposing is caught and discarded.
                base.Dispose( disposing );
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ISMInstrumentImage));
            this.ismPictureBox = new System.Windows.Forms.PictureBox();
            this.ledPictureBox1 = new System.Windows.Forms.PictureBox();
            this.ledPictureBox2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.ismPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // ismPictureBox
            // 
            resources.ApplyResources(this.ismPictureBox, "ismPictureBox");
            this.ismPictureBox.Name = "ismPictureBox";
            this.ismPictureBox.TabStop = false;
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
            // ISMInstrumentImage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ledPictureBox2);
            this.Controls.Add(this.ledPictureBox1);
            this.Controls.Add(this.ismPictureBox);

            this.Name = "ISMInstrumentImage";
            ((System.ComponentModel.ISupportInitialize)(this.ismPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).EndInit();
            this.ResumeLayout(false);

        }
    #endregion
    }

}
