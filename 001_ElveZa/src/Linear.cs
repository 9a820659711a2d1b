/*
 * Resamples a spectrum onto an evenly spaced grid by linear interpolation.
 * LineariseDatasetNoFluxPreserve walks the grid points. Where a grid point differs from the input
 * wavelength at the same index, it calls InterpolateOrdinateFloat. That method finds the
 * neighbouring input points from a static index, which carries its position from one grid point to
 * the next and is shared by every caller. InterpolateFloat applies the straight-line formula.
 */
using System;

namespace ElveZa
{
    public static class Linear
    {
        static long staticIndex = 0;

        public static void LineariseDatasetNoFluxPreserve(float[] wavelengths, float[] data, int numPoints, float delta, ref float[] output)
        {
            float range = wavelengths[numPoints - 1] - wavelengths[0];
            // Example: wavelengths from 191 to 195.4 with delta 1 give a range of 4.4 and (int)4.4
            // + 1 = 5 grid points at 191, 192, 193, 194 and 195.
            int numOrdinates = (int)(range / delta) + 1;

            output = new float[numOrdinates];
            output[0] = data[0];
            staticIndex = 0;
            for (int i = 1; i < numOrdinates; ++i)
            {
                float point = wavelengths[0] + (delta * i);
                if ((i < numPoints) && (point == wavelengths[i]))
                    output[i] = data[i];
                else
                    output[i] = InterpolateOrdinateFloat(wavelengths, data, numPoints, point, i == 1);
            }
            return;
        }

        private static float InterpolateOrdinateFloat(float[] wavelengths, float[] data, int numPoints, float point, bool firstTime)
        {
            float range = wavelengths[numPoints - 1] - wavelengths[0];
            if (firstTime)
            {
                // On the first grid point, guesses the index from the point's share of the range.
                // Example: point 192, start 191, range 4.4 and 5 points give 1*5/4.4 + 0.5 ≈ 1.64,
                // truncated to 1.
                staticIndex = (long)(((point - wavelengths[0]) * numPoints / range) + 0.5);
            }

            if (staticIndex < 0)
                staticIndex = 0;
            else if (staticIndex > numPoints - 1)
                staticIndex = numPoints - 1;
            else if (point < wavelengths[staticIndex])
            {
                while ((staticIndex > 0) && (point < wavelengths[staticIndex]))
                {
                    staticIndex--;
                }
                if (staticIndex < numPoints - 1 && Math.Abs(wavelengths[staticIndex + 1] - point) < Math.Abs(wavelengths[staticIndex] - point))
                    staticIndex++;
            }
            else
            {
                while ((staticIndex < numPoints - 1) && (point > wavelengths[staticIndex]))
                {
                    staticIndex++;
                }
                if (staticIndex > 0 && Math.Abs(wavelengths[staticIndex - 1] - point) < Math.Abs(wavelengths[staticIndex] - point))
                    staticIndex--;
            }

            // After the search, the index points at the input wavelength nearest to the grid
            // point. Interpolation uses it with its neighbour on the grid point's side, and beyond
            // either end the end value is returned.
            if (point > wavelengths[staticIndex])
            {
                if (staticIndex < numPoints - 1)
                    return InterpolateFloat(wavelengths, data, point, staticIndex, staticIndex + 1);
                else
                    return data[numPoints - 1];
            }
            else
            {
                if (staticIndex > 0)
                    return InterpolateFloat(wavelengths, data, point, staticIndex - 1, staticIndex);
                else
                    return data[0];
            }
        }

        /// <summary>
        /// Evaluates the straight line through the two indexed points at point. Equal wavelengths
        /// give a zero denominator and an infinite or NaN result, not an exception.
        /// </summary>
        public static float InterpolateFloat(float[] wavelengths, float[] data, float point, long index1, long index2)
        {
            double numerator = data[index1] * (point - wavelengths[index2]);
            double numerator2 = data[index2] * (wavelengths[index1] - point);
            float denominator = wavelengths[index1] - wavelengths[index2];

            return (float)((numerator + numerator2) / denominator);
        }
    }
}
