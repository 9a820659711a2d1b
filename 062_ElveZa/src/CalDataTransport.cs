/*
 * Holds one wavelength calibration result: the computed first and 512th wavelengths with their
 * within-spec flags, per-peak location, width and error arrays, a display spectrum, a second set
 * of location arrays, and a timestamp. The constructor sizes all per-peak arrays to one shared
 * length and the display array separately. Clone builds a deep copy, and ToString renders the
 * primary data as tab-separated text with localized headers.
 */
using System;

namespace ElveZa
{
    public class CalDataTransport : ICloneable
    {
        public bool lambda1WithinSpec;
        public bool lambda512WithinSpec;
        public float lambda1 = 0.0f;
        public float lambda512 = 0.0f;
        public float[] locationArray;
        public float[] widthArray;
        public bool[] widthWithinSpec;
        public float[] locationErrArray;
        public float[] displayData;

        // Aux stuff (for 2 slit instruments)
        public float lambda1Aux = 0.0f;
        public float lambda512Aux = 0.0f;
        public float[] locationArrayAux;
        public float[] locationErrArrayAux;
        public System.DateTime time;


        /// <summary>
        /// arrayLen sizes every per-peak array, including the aux ones, so they start out equal in
        /// length; ToString relies on this by indexing the other arrays with locationArray's
        /// indices.
        /// </summary>
        public CalDataTransport(int arrayLen, int displayArraySize)
        {
            locationArray = new float[arrayLen];
            widthArray = new float[arrayLen];
            widthWithinSpec = new bool[arrayLen];
            locationErrArray = new float[arrayLen];
            displayData = new float[displayArraySize];

            // aux stuff
            locationArrayAux = new float[arrayLen];
            locationErrArrayAux = new float[arrayLen];
        } // CalDataTransport

        #region ICloneable Members

        public object Clone()
        {
            // The one-element arrays allocated by this call are discarded, because the initializer
            // replaces each with an element copy of this instance's array; the copy shares no
            // array with the source, and every array field must be non-null or Clone throws.
            return new CalDataTransport(1, 1)
            {
                lambda1 = this.lambda1,
                lambda512 = this.lambda512,
                lambda1WithinSpec = this.lambda1WithinSpec,
                lambda512WithinSpec = this.lambda512WithinSpec,
                locationArray = (float[])locationArray.Clone(),
                widthArray = (float[])widthArray.Clone(),
                widthWithinSpec = (bool[])widthWithinSpec.Clone(),
                locationErrArray = (float[])locationErrArray.Clone(),
                displayData = (float[])displayData.Clone(),
                time = new System.DateTime(time.Ticks),
                lambda1Aux = this.lambda1Aux,
                lambda512Aux = this.lambda512Aux,
                locationArrayAux = (float[])locationArrayAux.Clone(),
                locationErrArrayAux = (float[])locationErrArrayAux.Clone()
            };
        }

        #endregion


        /// <summary>
        /// A bare line feed is used instead of Environment.NewLine, so the text has the same line
        /// endings on every platform.
        /// </summary>
        const string NEWLINE = "\n";
        const string TAB = "\t";
        public override string ToString()
        {
            // Layout: two lambda lines, a blank line, a peak table with one row per locationArray
            // index, then a pixel/counts table for displayData; the aux fields and time are not
            // printed.
            string s = "";
            s += Resources.GetString("WavelengthCalUtility_Lambda1Calculated") + TAB + lambda1.ToString() + TAB +
              Resources.GetString("WavelengthCalUtility_WithinSpec") + TAB + lambda1WithinSpec.ToString() + NEWLINE;
            s += Resources.GetString("WavelengthCalUtility_Lambda512Calculated") + TAB + lambda512.ToString() + TAB +
              Resources.GetString("WavelengthCalUtility_WithinSpec") + TAB + lambda512WithinSpec.ToString() + NEWLINE;
            s += NEWLINE;
            s += Resources.GetString("WavelengthCalUtility_PeakNumber") + TAB +
              Resources.GetString("Peak Location(pixel)") + TAB +
              Resources.GetString("WavelengthCalUtility_PositionDifference") + TAB +
              Resources.GetString("WavelengthCalUtility_WidthArray") + TAB +
              Resources.GetString("WavelengthCalUtility_WidthWithinSpec") + NEWLINE;
            // locationErrArray, widthArray and widthWithinSpec must be at least as long as
            // locationArray, or the indexing below throws IndexOutOfRangeException.
            for (int i = 0; i < locationArray.Length; ++i)
            {
                s += i.ToString() + TAB + locationArray[i].ToString() + TAB + locationErrArray[i].ToString() + TAB +
                  widthArray[i].ToString() + TAB + widthWithinSpec[i].ToString() + NEWLINE;
            }
            s += Resources.GetString("WavelengthCalUtility_Pixel") + TAB + Resources.GetString("Energy(counts)") + NEWLINE;
            for (int i = 0; i < displayData.Length; ++i)
            {
                s += i.ToString() + TAB + displayData[i].ToString() + NEWLINE;
            }
            return s;
        }
    } // CalDataTransport

} // namespace ElveZa
