/*
 * Holds one record that pairs a float wavelength with an integer pixel and an integer width, each
 * behind a plain read/write property with no checks.
 */
namespace ElveZa
{
    public class LineData
    {
        #region Fields

        private float wavelength;
        private int pixel;
        private int width;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Assigns through the properties rather than the fields, so construction runs the same
        /// setters as any later assignment.
        /// </summary>
        public LineData(float wavelength, int pixel, int width)
        {
            WaveLength = wavelength;
            Pixel = pixel;
            Width = width;
        }

        #endregion Constructors

        #region Properties

        public float WaveLength
        {
            get
            {
                return wavelength;
            }
            set
            {
                // The value is already a float, so the cast leaves it unchanged.
                wavelength = (float)value;
            }
        }

        public int Pixel
        {
            get
            {
                return pixel;
            }
            set
            {
                pixel = value;
            }
        }

        public int Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }

        #endregion Properties
    }
}
