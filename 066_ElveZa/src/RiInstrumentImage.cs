/*
 * Builds the RI module's instrument image control. The module-name constructor runs the designer
 * setup, gives the designer's picture box to the base class, and loads the normal and highlighted
 * bitmaps from embedded resources. It then records the two LED picture boxes with their designer
 * positions before calling InitializeBase. The parameterless constructor only runs the designer
 * setup and logs any exception.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;


namespace ElveZa
{
    /// <summary>
    /// Instrument image of the RI detector module.
    /// </summary>
    public partial class  RiInstrumentImage : InstrumentImage
    {
        /// <summary>
        /// Sets up designer controls only; no module name, bitmaps or LEDs are assigned.
        /// </summary>
        public RiInstrumentImage()
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //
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

                // Base class presents the image through this picture box.
                this.pictureBox = riPictureBox;
                
                this.ToolTipText = Resources.GetString("RIName");

                string normalImageName = "ElveZa.Images.RI.gif";
                string highImageName = "ElveZa.Images.RIglow.gif";

                bool isDesign = false;

                if (isDesign == false)
                {
                    Assembly assembly = this.GetType().Assembly;
                    Stream manifestResourceStream = assembly.GetManifestResourceStream(normalImageName);
                    // A missing resource gives a null stream, leaving that bitmap unset.
                    if (manifestResourceStream != null)
                    {
                        this.bitmap = new Bitmap(manifestResourceStream);
                    }
                    manifestResourceStream = assembly.GetManifestResourceStream(highImageName);
                    if (manifestResourceStream != null)
                    {
                        this.bitmapHighLighted = new Bitmap(manifestResourceStream);
                    }
                }

                this.leds = new PictureBox[] { this.ledPictureBox1, this.ledPictureBox2 };
                // Captured after InitializeComponent so the designer layout positions are kept;
                // the order matches leds.
                this.ledLocations = new Point[] { this.ledPictureBox1.Location, this.ledPictureBox2.Location };
                // The count 2 matches both arrays above, which must be set before this call.
                InitializeBase(2);

            }
            catch (System.Exception)
            {
            }
        }
    }
}
