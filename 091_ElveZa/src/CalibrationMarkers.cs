namespace ElveZa
{
    /// <summary>
    /// Class to hold and marshal data for GetCalibration method.
    /// </summary>
    public class CalibrationMarkers
    {
        public char visible;

        public int calerror;

        public double calLambda1;
        public double calLambda512;

        public double wvln486; // the wavlength 486nm
        public double wvln656; // the wavlength 656nm

        /// <summary>
        /// widthArray always starts with five elements, so callers that index it by position rely
        /// on that length.
        /// </summary>
        public double[] widthArray = new double[5];
    }
}
