namespace ElveZa {
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// PDA instrument image on the Instrument Overview page.
    /// </summary>
    public partial class PdaInstrumentImage : InstrumentImage {
        /// <summary>
        /// Initializes a new instance of the PdaInstrumentImage class.
        /// </summary>
        public PdaInstrumentImage() {
            try {
                // Exceptions are logged, not propagated, so the control can still be constructed.
                this.InitializeComponent();
            } catch (Exception ex) {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Initializes a new instance of the PdaInstrumentImage class.
        /// </summary>
        /// <param name="moduleName">The instrument type name (not product ID)</param>
        public PdaInstrumentImage(string moduleName)
            : base(moduleName) {
            try {
                this.InitializeComponent();

                // PDA specific initialization
                this.pictureBox = this.pdaPictureBox;
                this.ToolTipText = Resources.GetString("PDAName");

                // Bitmaps are included as resources when in on lab system - load them from there as it is more performant
                const string NormalImage = "ElveZa.Images.Pda.gif";
                const string HighlightedImage = "ElveZa.Images.PDAglow.gif";
                // Only if the shared UI assembly does not supply both images are they read from
                // this assembly's embedded resources, so the names must match there too.
                if (!base.LoadImagesFromUIAssy(NormalImage, HighlightedImage)) {
                    // Bitmaps are included as resources for visual studio builds
                    Assembly assembly = this.GetType().Assembly;
                    System.IO.Stream stream = assembly.GetManifestResourceStream(NormalImage);
                    // A Bitmap made from a stream needs that stream open for its lifetime, so do
                    // not dispose it.
                    this.bitmap = new Bitmap(stream);
                    stream = assembly.GetManifestResourceStream(HighlightedImage);
                    this.bitmapHighLighted = new Bitmap(stream);
                }

                // Keep leds and ledLocations the same length and order, since index 0 is
                // ledPictureBox1 and index 1 is ledPictureBox2 in both.
                this.leds = new PictureBox[] { this.ledPictureBox1, this.ledPictureBox2 }; // Two LEDs on a DPDA
                // Locations are read after InitializeComponent has applied the resource layout, so
                // they hold the designed positions.
                this.ledLocations = new Point[] { this.ledPictureBox1.Location, this.ledPictureBox2.Location };

                // Common Initialization
                this.InitializeBase(2);
            } catch (Exception) {
            }
        }
    }
}
