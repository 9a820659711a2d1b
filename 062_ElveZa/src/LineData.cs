/*
 * Mutable record of one line's wavelength, pixel and width; the constructor stores its arguments
 * through the public setters, and nothing checks their values, so negatives or zero are kept as
 * given.
 */
namespace ElveZa
{
	/// <summary>
	/// Describes LineData
	/// </summary>
	public class LineData
	{
        private float wavelength;
        private int pixel;
        private int width;

		/// <summary>
		/// Arguments go through the properties rather than the fields, so the object is fully set
		/// once the constructor returns.
		/// </summary>
		public LineData(float wavelength, int pixel, int width)
		{
            WaveLength = wavelength;
            Pixel = pixel;
            Width = width;
		}

        public float WaveLength
        {
            get
            {
                return (wavelength);
            }
            set
            {
                wavelength = value;
            }
        }

        public int Pixel
        {
            get
            {
                return (pixel);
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
                return (width);
            }
            set
            {
                width = value;
            }
        }
	}
}
