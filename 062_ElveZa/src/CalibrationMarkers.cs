/*
 * Plain holder of calibration marker values in public fields, with no behavior; widthArray always
 * starts with five zeroed slots.
 */
namespace ElveZa
{
    public class CalibrationMarkers
    {
        public char visible;
        public int calerror;
        public double calLambda1;
        public double calLambda512;
        public double wvln486;
        public double wvln656;
        public double[] widthArray = new double[5];

        public CalibrationMarkers()
        {}
    }
}
