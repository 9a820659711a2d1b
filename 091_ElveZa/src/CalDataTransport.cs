/*
 * Holds the results of one wavelength calibration: the calculated endpoint wavelengths with their
 * pass flags, per-peak arrays sized to the number of peaks, a display spectrum, auxiliary copies
 * of the wavelengths and peak arrays, and a timestamp. Clone makes an independent copy of every
 * field. ToString writes a tab-separated report in three parts: the two wavelength lines, then one
 * row per peak, then one row per spectrum point. Its labels come from Resources.GetString by key.
 */
using System;
using System.Xml.Serialization;

namespace ElveZa
{
    public class CalDataTransport : ICloneable
    {
        private const string NEWLINE = "\n";
        private const string TAB = "\t";

        public bool lambda1WithinSpec;
        public bool lambda512WithinSpec;

        public float lambda1;
        public float lambda512;

        /// <summary>
        /// The four per-peak arrays share one index per peak. ToString reads all four at every
        /// index of locationArray, so the other three must be at least that long.
        /// </summary>
        public float[] locationArray;
        public float[] widthArray;
        public bool[] widthWithinSpec;
        public float[] locationErrArray;

        /// <summary>
        /// Spectrum values, one per display point. ToString prints each one's index as the pixel
        /// number, starting at 0.
        /// </summary>
        public float[] displayData;

        // AUX material
        public float lambda1Aux;
        public float lambda512Aux;

        public float[] locationArrayAux;
        public float[] locationErrArrayAux;

        // Timestamp
        public DateTime time;

        // arrayLen should be the number of peaks
        // while displayArraySize should be the number data points
        public CalDataTransport(int arrayLen, int displayArraySize)
        {
            // Peak arrays take arrayLen and the spectrum takes displayArraySize; every slot starts
            // as 0 or false.
            locationArray = new float[arrayLen];
            widthArray = new float[arrayLen];
            widthWithinSpec = new bool[arrayLen];
            locationErrArray = new float[arrayLen];

            displayData = new float[displayArraySize];

            locationArrayAux = new float[arrayLen];
            locationErrArrayAux = new float[arrayLen];
        }

        #region ICloneable Members

        public object Clone()
        {
            // The 1-by-1 arrays made here are all replaced below by copies of this object's
            // arrays, so the clone ends up with the source's lengths.
            CalDataTransport c = new CalDataTransport(1, 1);
            c.lambda1 = lambda1;
            c.lambda512 = lambda512;
            c.lambda1WithinSpec = lambda1WithinSpec;
            c.lambda512WithinSpec = lambda512WithinSpec;

            // Array.Clone copies the elements, and float and bool are value types, so later writes
            // to either object's arrays don't reach the other.
            c.locationArray = (float[])locationArray.Clone();
            c.widthArray = (float[])widthArray.Clone();
            c.widthWithinSpec = (bool[])widthWithinSpec.Clone();
            c.locationErrArray = (float[])locationErrArray.Clone();
            c.displayData = (float[])displayData.Clone();
            
            // c is the destination
            // so clone the contents of this and pass it into c
            c.time = new DateTime(this.time.Ticks);
            // The new DateTime built from Ticks above keeps the instant, but its Kind is
            // Unspecified.
            c.lambda1Aux = this.lambda1Aux;
            c.lambda512Aux = this.lambda512Aux;
            c.locationArrayAux = (float[])this.locationArrayAux.Clone();
            c.locationErrArrayAux = (float[])this.locationErrArrayAux.Clone();

            return c;
        }
        #endregion

        public override string ToString()
        {
            string s = "";

            // Each summary line is label, tab, value, tab, pass label, tab, flag.
            s += Resources.GetString("WavelengthCalUtility_Lambda1Calculated") + TAB + lambda1.ToString() + TAB
                + Resources.GetString("WavelengthCalUtility_WithinSpec") + TAB + lambda1WithinSpec.ToString() + NEWLINE;

            s += Resources.GetString("WavelengthCalUtility_Lambda512Calculated") + TAB + lambda512.ToString() + TAB
                + Resources.GetString("WavelengthCalUtility_WithinSpec") + TAB + lambda512WithinSpec.ToString() + NEWLINE;

            s += NEWLINE;

            // header for the peak data section
            s += Resources.GetString("WavelengthCalUtility_PeakNumber") + TAB
                + Resources.GetString("Peak Location(pixel)") + TAB
                + Resources.GetString("WavelengthCalUtility_PositionDifference") + TAB
                + Resources.GetString("WavelengthCalUtility_WidthArray") + TAB
                + Resources.GetString("WavelengthCalUtility_WidthWithinSpec") + NEWLINE;

            // Loops over locationArray's length and reads the other three per-peak arrays at the
            // same i.
            for (int i = 0; i < locationArray.Length; i++)
            {
                s += i.ToString() + TAB
                    + locationArray[i].ToString() + TAB
                    + locationErrArray[i].ToString() + TAB
                    + widthArray[i].ToString() + TAB
                    + widthWithinSpec[i].ToString() + NEWLINE;
            }

            // header for the spectrum
            s += Resources.GetString("WavelengthCalUtility_Pixel") + TAB
                + Resources.GetString("Energy(counts)") + NEWLINE;

            for (int i = 0; i < displayData.Length; i++)
                s += i.ToString() + TAB + displayData[i].ToString() + NEWLINE;

            return s;
        }
    }
}
