/*
 * Peak location, sizing and calibration helpers for a spectrum of NUM_DIODES diodes, for use
 * through subclasses because the class is abstract. PeakFinder estimates a peak from its highest
 * sample and that sample's two neighbours. PeakFinderPoly instead passes a window to FindPeakPoly,
 * which fits a quadratic around the extreme through lfit, gaussj and covsrt, with fPoly supplying
 * the basis 1, x, x². PeakSizer measures the width at half height around a found position, and
 * Bunch and BunchArray smooth a spectrum by averaging neighbouring pixels. Analyze fits a straight
 * line to per-line wavelength residuals to correct the wavelengths of the first and last diode.
 */
using System;

namespace ElveZa
{
    public abstract class WavelengthCalUtility
    {
        /// <summary>
        /// Extra slot added by vector, vectorInt and matrix so 1-based indices up to nh stay in
        /// range: vector(1, 3) returns 4 elements, indices 0 to 3.
        /// </summary>
        private const int NR_END = 1;

        /// <summary>
        /// PeakSizer and PeakFinder treat NUM_DIODES - 1 as the right edge. It is a public static
        /// field, so a change applies everywhere.
        /// </summary>
        public static int NUM_DIODES = 512;

        /// <summary>
        /// Fits residual = a·x + b by least squares over the lines whose useLineArray flag is set.
        /// x is the measured peak pixel, and the residual is the nominal wavelength at x minus the
        /// line's known wavelength. Each residual is also written to locationErrArray. lambdaNom
        /// needs at least 512 entries, and each used location must leave ix + 1 inside it.
        /// </summary>
        protected void Analyze(ref float lambda1, ref float lambda512, float[] locationArray, float[] locationErrArray, LineData[] lineData, int numLines, bool[] useLineArray, double[] lambdaNom)
        {
            double b, a, corr;

            double sum = 0.0;
            double sumSquare = 0.0;

            // count is the number of selected lines. With none selected the sums stay 0, and a, b
            // and both outputs come out NaN.
            int count = 0;

            double sumX = 0.0;
            double sumXSqr = 0.0;

            double sumDiff_x = 0.0;

            int i;

            i = 0;
            while (i < numLines)
            {
                // skip this line
                if (!useLineArray[i])
                {
                    i++;
                    continue;
                }

                count++;

                double res;
                double xx = locationArray[i];
                // A line whose peak fit failed (NaN) leaves no calibration.
                if (double.IsNaN(xx))
                {
                    // Residuals already written for earlier lines stay in locationErrArray.
                    lambda1 = lambda512 = float.NaN;
                    return;
                }
                // Example: xx = 10.25 gives ix = 10 and xr = 0.25. With lambdaNom[10] = 500 and
                // lambdaNom[11] = 502 the interpolated nominal is 500.5, and a line at 500.2 gives
                // res = 0.3.
                int ix = (int)Math.Floor(xx);
                double xr = xx - ix;

                // nominal wavelength (linearly interpolated) minus filter wavelength
                locationErrArray[i] = (float)(res = (lambdaNom[ix] + xr * (lambdaNom[ix + 1] - lambdaNom[ix]) - lineData[i].WaveLength));

                sum += res;
                sumSquare += (res * res);
                sumX += xx;
                sumXSqr += (xx * xx);
                sumDiff_x += (xx * res);

                i++;
            }
            // Least-squares slope a = (Σx·r − Σx·Σr/n)/(Σx² − (Σx)²/n) and intercept b = (Σr −
            // a·Σx)/n. One selected line, or all selected lines at the same pixel, makes the
            // slope's denominator zero.
            a = (sumDiff_x - ((sum * sumX) / count)) / (sumXSqr - (sumX * sumX) / count);
            b = (sum - (a * sumX)) / count;

            corr = (a + b) / (lambdaNom[1] - lambdaNom[0]);

            // Subtracting the fitted residual at pixels 0 and 511 from the nominal scale gives the
            // corrected endpoint wavelengths.
            lambda1 = (float)(lambdaNom[0] - b);
            lambda512 = (float)(lambdaNom[511] - (a * 511) - b);
        }

        /// <summary>
        /// Returns the largest value in energyList over [start, searchTo), clipped to the array
        /// length, and NaN only when start &gt; searchTo. An empty range (start == searchTo, or
        /// start past the end) returns the -99999.99 starting value instead.
        /// </summary>
        protected float MaxEnergy(int start, int searchTo, int[] energyList)
        {
            float theMax = float.NaN;
            if (start > searchTo)
                return theMax;

            float max = -99999.99f;
            for (int i = start; i < searchTo && i < energyList.Length; i++)
            {
                if (max < energyList[i]) max = energyList[i];
            }

            theMax = max;

            return theMax;
        }

        /// <summary>
        /// Same search as the int[] overload for float data. It returns max, which always equals
        /// theMax here.
        /// </summary>
        protected float MaxEnergy(int start, int searchTo, float[] energyList)
        {
            float theMax = float.NaN;
            if (start > searchTo)
                return theMax;

            float max = -99999.99f;
            for (int i = start; i < searchTo && i < energyList.Length; i++)
            {
                if (max < energyList[i]) max = energyList[i];
            }

            theMax = max;

            return max;
        }

        /// <summary>
        /// Returns true as soon as one value in [start, searchTo), clipped to the array length, is
        /// strictly greater than threshold. A value equal to threshold does not count, and an empty
        /// range gives false.
        /// </summary>
        public bool EnergyTresholdReached(int start, int searchTo, int[] energyList, float threshold)
        {
            bool tresholdReached = false;

            for (int i = start; i < searchTo && i < energyList.Length && !tresholdReached; i++)
            {
                // if there exists an energy value which is higherthan the threshold
                // the let us know
                if (threshold < energyList[i])
                    tresholdReached = true;
            }

            return tresholdReached;
        }

        /// <summary>
        /// float[] counterpart of the overload above, with the same strict comparison and early
        /// stop.
        /// </summary>
        public bool EnergyTresholdReached(int start, int searchTo, float[] energyList, float threshold)
        {
            bool tresholdReached = false;

            for (int i = start; i < searchTo && i < energyList.Length && !tresholdReached; i++)
            {
                // if there exists an energy value which is higherthan the threshold
                // the let us know
                if (threshold < energyList[i])
                    tresholdReached = true;
            }

            return tresholdReached;
        }

        // Bunching functions (8 Oct 2008)
        // single bunching bunches the peak data together
        // this takes an array a target location and locates numberOfPixels from the target location, these values are averaged
        protected bool Bunch(float[] array, int targetLocation, int numberOfPixels, out float resultValue)
        {
            // resultValue stays NaN whenever the method returns false because the window would
            // leave the array.
            resultValue = float.NaN;
            // isOdd holds when numberOfPixels % 2 == 0, that is for even counts. With 4:
            // modNumberOfPixels = 1, indices t-1..t+1 count fully, t-2 and t+2 count half, and the
            // sum is divided by 4. With 5: modNumberOfPixels = 2, indices t-2..t+2 are summed and
            // divided by 5.
            bool isOdd = (numberOfPixels % 2 == 0);
            float sum = 0;

            // this is the starting zero-based array index to calculate the bunch
            int modNumberOfPixels;
            if (isOdd)
                modNumberOfPixels = (numberOfPixels - 2) / 2;
            else
                modNumberOfPixels = (numberOfPixels - 1) / 2;

            // range validation for the first and last peak
            if (isOdd)
            {
                // For even counts the half-weight pixels at distance modNumberOfPixels + 1 must
                // also lie within 0..Length-1.
                if (targetLocation - (modNumberOfPixels + 1) < 0 || targetLocation + (modNumberOfPixels + 1) > array.Length - 1)
                {
                    return false;
                }
            }
            else
            {
                if (targetLocation - modNumberOfPixels < 0 || targetLocation + modNumberOfPixels > array.Length - 1)
                {
                    return false;
                }
            }

            // full pixels
            for (int i = targetLocation - modNumberOfPixels; i <= targetLocation + modNumberOfPixels; i++)
                sum += array[i];

            // if its an even number of pixels, we need to add 0,5 each of the two periphery pixels to the bunch
            if (isOdd)
            {
                sum += array[targetLocation - (modNumberOfPixels + 1)] / 2;
                sum += array[targetLocation + (modNumberOfPixels + 1)] / 2;
            }

            resultValue = sum / Convert.ToSingle(numberOfPixels);
            return true;
        }

        // will fill the array passed in with the bunché data
        public bool BunchArray(out float[] bunchedArray, int numberOfPoints, int startLocation, float[] sourceArray, int numberToBunch)
        {
            // array initialization
            bunchedArray = new float[numberOfPoints];

            // bunching status, if false an error occurred during bunching
            bool returnVal = true;
            float val;
            // Output point i is the bunch centred at startLocation + i. The loop stops at the
            // first window that doesn't fit, later entries stay 0, and the method returns false.
            for (int i = 0; i < numberOfPoints && returnVal; i++)
            {
                if (Bunch(sourceArray, startLocation + i, numberToBunch, out val))
                    bunchedArray[i] = val;
                else
                    returnVal = false;
            }

            return returnVal;
        }

        // function to prevent floating point errors
        public int SafeZeroBasedStartForBunching(int bunchSize)
        {
            // First centre index whose window fits. bunchSize 5 gives 2, and bunchSize 4 also
            // gives 2 because its half-weight pixels reach two places out.
            return Convert.ToInt32(Math.Floor((double)(bunchSize) / 2));
        }

        public int SafeZeroBasedEndForBunching(int bunchSize, int arraySize)
        {
            // Last centre index whose window fits. arraySize 512 with bunchSize 5 gives 509, which
            // matches Bunch's check targetLocation + 2 <= 511.
            return arraySize - 1 - Convert.ToInt32(Math.Floor((double)(bunchSize) / 2));
        }

        // finds peak by going either way from max value until half value is reached
        //for generally quite asymetrical peaks
        public double PeakSizer(double maxima, ref int[] spectBuff)
        {
            // Returns the full width at half height around the peak index, which is maxima rounded
            // to the nearest integer. The right and left half-widths xx1 and xx2 each end in a
            // linear interpolation between the last sample above half height and the first sample
            // at or below it.
            if (double.IsNaN(maxima))
                return double.NaN;
            // xvals should always be ranged as such
            short lowMax = (short)Math.Floor(maxima + 0.5);
            short ix;
            // In this int overload the half height is integer-divided: a peak of 101 gives hh =
            // 50.
            long hh = spectBuff[lowMax] / 2;
            ix = lowMax;
            long yy1, yy2;
            double xx1 = 0;
            yy2 = spectBuff[lowMax];
            // 0 marks "not found yet". Example: peak 100 at index 50 gives hh = 50; with 80 at 51
            // and 40 at 52, ix reaches 52 and xx1 = 52 - 50 - 1 + (80 - 50)/(80 - 40) = 1.75.
            while (xx1 == 0)
            {
                ix++;
                yy1 = spectBuff[ix];
                if (yy1 <= hh) //if sample <= half intensity
                {
                    xx1 = ix - lowMax - 1 + Convert.ToDouble((yy2 - hh)) / Convert.ToDouble((yy2 - yy1));
                }
                else
                {
                    // If the walk reaches NUM_DIODES - 1 while still above half height, the whole
                    // distance to it is used without interpolation. The left walk does the same at
                    // index 0.
                    if (ix == WavelengthCalUtility.NUM_DIODES - 1) { xx1 = ix - lowMax; }
                }
                // yy2 keeps the previous sample, so the interpolation uses the pair that straddles
                // hh.
                yy2 = yy1;
            }
            ix = lowMax;
            double xx2 = 0;
            yy2 = spectBuff[lowMax];
            // Mirror of the right walk, stepping down from lowMax. The distance is lowMax - ix - 1
            // plus the same fraction.
            while (xx2 == 0)
            {
                ix--;
                yy1 = spectBuff[ix];
                if (yy1 <= hh) //if sample <= half intensity
                {
                    xx2 = lowMax - ix - 1 + Convert.ToDouble((yy2 - hh)) / Convert.ToDouble((yy2 - yy1));
                }
                else
                {
                    if (ix == 0) { xx2 = lowMax - ix; }
                }
                yy2 = yy1;
            }
            return xx2 + xx1;
        }
        /// <summary>
        /// float counterpart. The half height is not truncated here, and xx1 and xx2 stay float
        /// until they are widened in the return.
        /// </summary>
        public double PeakSizer(double maxima, ref float[] spectBuff)
        {
            if (double.IsNaN(maxima))
                return double.NaN;
            // xvals should always be ranged as such
            short lowMax = (short)Math.Floor(maxima + 0.5);
            short ix;
            float hh = spectBuff[lowMax] / 2;
            ix = lowMax;
            float yy1, yy2;
            float xx1 = 0;
            yy2 = spectBuff[lowMax];
            while (xx1 == 0)
            {
                ix++;
                yy1 = spectBuff[ix];
                if (yy1 <= hh) //if sample <= half intensity
                {
                    xx1 = ix - lowMax - 1 + (yy2 - hh) / (yy2 - yy1);
                }
                else
                {
                    if (ix == WavelengthCalUtility.NUM_DIODES - 1) { xx1 = ix - lowMax; }
                }
                yy2 = yy1;
            }
            ix = lowMax;
            float xx2 = 0;
            yy2 = spectBuff[lowMax];
            while (xx2 == 0)
            {
                ix--;
                yy1 = spectBuff[ix];
                if (yy1 <= hh) //if sample <= half intensity
                {
                    xx2 = lowMax - ix - 1 + (yy2 - hh) / (yy2 - yy1);
                }
                else
                {
                    if (ix == 0) { xx2 = lowMax - ix; }
                }
                yy2 = yy1;
            }
            return xx2 + xx1;
        }

        /// <summary>
        /// double counterpart, with the same walks as the int[] version but no integer truncation
        /// of hh.
        /// </summary>
        public double PeakSizer(double maxima, ref double[] spectBuff)
        {
            if (double.IsNaN(maxima))
                return double.NaN;
            // xvals should always be ranged as such
            short lowMax = (short)Math.Floor(maxima + 0.5);
            short ix;
            double hh = spectBuff[lowMax] / 2;
            ix = lowMax;
            double yy1, yy2;
            double xx1 = 0;
            yy2 = spectBuff[lowMax];
            while (xx1 == 0)
            {
                ix++;
                yy1 = spectBuff[ix];
                if (yy1 <= hh) //if sample <= half intensity
                {
                    xx1 = ix - lowMax - 1 + Convert.ToDouble((yy2 - hh)) / Convert.ToDouble((yy2 - yy1));
                }
                else
                {
                    if (ix == WavelengthCalUtility.NUM_DIODES - 1) { xx1 = ix - lowMax; }
                }
                yy2 = yy1;
            }
            ix = lowMax;
            double xx2 = 0;
            yy2 = spectBuff[lowMax];
            while (xx2 == 0)
            {
                ix--;
                yy1 = spectBuff[ix];
                if (yy1 <= hh) //if sample <= half intensity
                {
                    xx2 = lowMax - ix - 1 + Convert.ToDouble((yy2 - hh)) / Convert.ToDouble((yy2 - yy1));
                }
                else
                {
                    if (ix == 0) { xx2 = lowMax - ix; }
                }
                yy2 = yy1;
            }
            return xx2 + xx1;
        }

        /// <summary>
        /// Takes the largest sample in [startDiode, startDiode + diodeLimit), the first one on
        /// ties. It then shifts from it toward its neighbours: a is the left sample and b the
        /// right, and each is replaced by the maximum itself at index 0 or NUM_DIODES - 1.
        /// </summary>
        public double PeakFinder(int startDiode, int diodeLimit, ref int[] spectBuff)
        {
            double a, b, c, pos;
            double max = -9999;
            int maxpos = startDiode;

            for (int i = startDiode; i < startDiode + diodeLimit; i++)
            {
                if (spectBuff[i] > max)
                {
                    max = spectBuff[i];
                    maxpos = i;
                }
            }

            b = (maxpos == (WavelengthCalUtility.NUM_DIODES - 1)) ? spectBuff[maxpos] : spectBuff[maxpos + 1];
            a = (maxpos == 0) ? spectBuff[maxpos] : spectBuff[maxpos - 1];

            // c is the smaller neighbour divided by the larger, between 0 and 1 for positive data.
            c = (a > b) ? b / a : a / b;

            // Lopsided neighbours shift the estimate toward the larger one: max 100 at 20 with a =
            // 30 and b = 90 gives c ≈ 0.33 and pos = 20 + 90/190 ≈ 20.47. Balanced neighbours use
            // their difference: a = 80 and b = 90 give c ≈ 0.89 and pos = 20 + 10/270 ≈ 20.04.
            if (c < 0.77)
                pos = (a > b) ? maxpos - (a / (a + max)) : maxpos + (b / (b + max));
            else
                pos = maxpos + ((b - a) / (b + a + max));

            return pos;
        }

        /// <summary>
        /// Same estimate for double spectra.
        /// </summary>
        public double PeakFinder(int startDiode, int diodeLimit, ref double[] spectBuff)
        {
            double a, b, c, pos;
            double max = -9999;
            int maxpos = startDiode;

            for (int i = startDiode; i < startDiode + diodeLimit; i++)
            {
                if (spectBuff[i] > max)
                {
                    max = spectBuff[i];
                    maxpos = i;
                }
            }

            b = (maxpos == (WavelengthCalUtility.NUM_DIODES - 1)) ? spectBuff[maxpos] : spectBuff[maxpos + 1];
            a = (maxpos == 0) ? spectBuff[maxpos] : spectBuff[maxpos - 1];

            c = (a > b) ? b / a : a / b;

            if (c < 0.77)
                pos = (a > b) ? maxpos - (a / (a + max)) : maxpos + (b / (b + max));
            else
                pos = maxpos + ((b - a) / (b + a + max));

            return pos;
        }

        #region POlYFIT REWRITE

        /// <summary>
        /// Number of samples around the extreme that FindPeakPoly fits: 3, 5 or 7.
        /// </summary>
        public enum POLYFITSIZE { THREEPOINT, FIVEPOINT, SEVENPOINT };

        //This function finds the interpolated max (or min) by fitting a polynomial
        //it takes a vector peaks and returns which, the interpolated maximum,
        //isInverted should be set to true if the array is actually a set of minima
        public float PeakFinderPoly(int startDiode, int diodeLimit, ref int[] spectBuff, POLYFITSIZE fitSize, float constrastLimit)
        {
            // Copies the window [startDiode, startDiode + diodeLimit), fits within it, then shifts
            // the result back to spectBuff indexing. When the fit fails, float.NaN is returned.
            float pos;
            // The window must lie inside spectBuff, or the copy throws IndexOutOfRangeException.
            float[] intSpectBuff = new float[diodeLimit];
            for (int i = 0; i < diodeLimit; i++)
                intSpectBuff[i] = Convert.ToSingle(spectBuff[i + startDiode]);

            if (!FindPeakPoly(intSpectBuff, diodeLimit, out pos, false, constrastLimit, fitSize)) // the offset constant is added on in the function below
                return float.NaN;
            pos += Convert.ToSingle(startDiode);
            return pos;
        }
        /// <summary>
        /// float[] overload with the same copy, fit and shift steps, returning float.NaN when the
        /// fit fails.
        /// </summary>
        public float PeakFinderPoly(int startDiode, int diodeLimit, ref float[] spectBuff, POLYFITSIZE fitSize, float constrastLimit)
        {
            float pos;
            float[] intSpectBuff = new float[diodeLimit];
            for (int i = 0; i < diodeLimit; i++)
                intSpectBuff[i] = spectBuff[i + startDiode];

            if (!FindPeakPoly(intSpectBuff, diodeLimit, out pos, false, constrastLimit, fitSize)) // the offset constant is added on in the function below
                return float.NaN;
            pos += Convert.ToSingle(startDiode);
            return pos;
        }

        /// <summary>
        /// Finds the largest sample (the smallest when isInverted) and fits y = a1 + a2·x + a3·x²
        /// to size samples centred on it. It sets which to the vertex position in peaks indexing.
        /// It returns false if the extreme is too near an edge, if both contrasts fall short of
        /// minContrast, or if lfit returns false.
        /// </summary>
        public bool FindPeakPoly(float[] peaks, int nPoints, out float which, bool isInverted, float minContrast, POLYFITSIZE fitSize) // delta may no longer be needed
        {
            which = 0;
            int size;
            switch (fitSize)
            {
                case POLYFITSIZE.THREEPOINT:
                    size = 3;
                    break;
                case POLYFITSIZE.FIVEPOINT:
                    size = 5;
                    break;
                default:
                    size = 7;
                    break;
            }

            // delta is the spacing between fit samples; 1 makes them consecutive.
            int delta = 1;
            float maxVal = peaks[0]; // set max val to the first element 
            int maxPos = 0; // value is overwritten if we find a higher peak 

            // do a search for the peak location
            for (int i = 0; i < nPoints; i++)
            {
                if (isInverted)
                {
                    if (peaks[i] < maxVal)
                    {
                        maxVal = peaks[i];
                        maxPos = i;
                    }
                }
                else
                {
                    if (peaks[i] > maxVal)
                    {
                        maxVal = peaks[i];
                        maxPos = i;
                    }
                }
            }
            // don't even try if the peak is at the edge of the data
            switch (fitSize)
            {
                case POLYFITSIZE.THREEPOINT:
                    // Rejects an extreme within half the window of the start. Near the end, an
                    // index that lands beyond peaks throws inside the try blocks below, which then
                    // return false.
                    if (maxPos < delta || maxPos > (nPoints - delta)) return false;
                    break;
                case POLYFITSIZE.FIVEPOINT:
                    if (maxPos < (delta * 2) || maxPos > (nPoints - (delta * 2))) return false;
                    break;
                default:
                    if (maxPos < (delta * 3) || maxPos > (nPoints - (delta * 3))) return false;
                    break;
            }

            // a receives the fitted coefficients at a[1]..a[3]: a[1] is the constant, a[2] the
            // linear term and a[3] the quadratic term.
            float[] a = new float[4 * 4];

            // 1-based arrays from vector, so x[1]..x[size] are used and index 0 stays unused.
            float[] x = vector(1, size);
            float[] y = vector(1, size);
            float contrast1, contrast2;
            switch (fitSize)
            {
                case POLYFITSIZE.THREEPOINT:
                    x[1] = 0f; x[2] = 1f; x[3] = 2f;
                    // Samples are stored relative to the extreme, so the centre point is 0, and x
                    // runs from 0 at maxPos - 1 to 2 at maxPos + 1.
                    try { y[1] = peaks[maxPos - delta] - peaks[maxPos]; y[2] = peaks[maxPos] - peaks[maxPos]; y[3] = peaks[maxPos + delta] - peaks[maxPos]; }
                    catch { return false; }
                    // contrast2 is the centre minus the leftmost sample and contrast1 is the
                    // centre minus the rightmost; for a maximum both are at least 0.
                    contrast2 = y[2] - y[1];
                    contrast1 = y[2] - y[3];
                    break;
                case POLYFITSIZE.FIVEPOINT:
                    x[1] = 0f; x[2] = 1f; x[3] = 2f; x[4] = 3f; x[5] = 4f;
                    try { y[1] = peaks[maxPos - (2 * delta)] - peaks[maxPos]; y[2] = peaks[maxPos - delta] - peaks[maxPos]; y[3] = peaks[maxPos] - peaks[maxPos]; y[4] = peaks[maxPos + delta] - peaks[maxPos]; y[5] = peaks[maxPos + (2 * delta)] - peaks[maxPos]; }
                    catch { return false; }
                    contrast2 = y[3] - y[1];
                    contrast1 = y[3] - y[5];
                    break;
                default:
                    x[1] = 0f; x[2] = 1f; x[3] = 2f; x[4] = 3f; x[5] = 4f; x[6] = 5f; x[7] = 6f;
                    try { y[1] = peaks[maxPos - (3 * delta)] - peaks[maxPos]; y[2] = peaks[maxPos - (2 * delta)] - peaks[maxPos]; y[3] = peaks[maxPos - delta] - peaks[maxPos]; y[4] = peaks[maxPos] - peaks[maxPos]; y[5] = peaks[maxPos + delta] - peaks[maxPos]; y[6] = peaks[maxPos + (2 * delta)] - peaks[maxPos]; y[7] = peaks[maxPos + (3 * delta)] - peaks[maxPos]; }
                    catch { return false; }
                    contrast2 = y[4] - y[1];
                    contrast1 = y[4] - y[7];
                    break;
            }

            if (isInverted)
            {
                // For a minimum the centre lies below its neighbours, so the signs are flipped to
                // make deeper dips positive.
                contrast1 = -contrast1;
                contrast2 = -contrast2;
            }
            // The peak is kept if either side reaches minContrast.
            if ((contrast1 < minContrast) && (contrast2 < minContrast))
                return false;

            // ma carries the number of data points into lfit's ndat parameter. ima = 3 is the
            // number of coefficients, and tia[1..3] marks all three as fitted.
            int ma = size;
            int[] tia = vectorInt(1, 3);
            for (int i = 1; i <= 3; i++) tia[i] = i;
            int ima = 3;
            // Every weight is 1, so lfit's sig2i is 1 and the fit is unweighted. Eight entries
            // make index 7 valid for the seven-point case.
            float[] newsig = new float[]{ 1, 1, 1, 1, 1, 1, 1, 1 };

            float[] tChisq = new float[16];
            // Sized size×size, of which lfit uses the top-left 3×3 block as the normal-equation
            // matrix.
            float[][] tCovar = matrix(1, size, 1, size);

            fPoly polyFunction = new fPoly();

            if (!lfit(x, y, newsig, ma, a, tia, ima, tCovar, tChisq, polyFunction))
                return false;

            // The vertex of a1 + a2·x + a3·x² is at x = -a2 / (2·a3). Example: samples 8, 10, 9
            // with maxPos 5 give y = -2, 0, -1, then a2 = 3.5, a3 = -1.5, vertex ≈ 1.17, and which
            // = 5 - 1 + 1.17 ≈ 5.17.
            float root2 = a[3] + a[3];
            float poly1 = a[2];

            switch (fitSize)
            {
                case POLYFITSIZE.THREEPOINT:
                    // x = 0 sits half a window before maxPos, so that offset is subtracted from
                    // maxPos before the vertex is added.
                    which = maxPos - delta + (-poly1 / root2 * delta); break;
                case POLYFITSIZE.FIVEPOINT:
                    which = maxPos - (2 * delta) + (-poly1 / root2 * delta); break;
                default:
                    which = maxPos - (3 * delta) + (-poly1 / root2 * delta); break;
            }
            return true;
        }

        /// <summary>
        /// Seven-point version for int samples with no try blocks. The edge check uses &gt;=, so
        /// maxPos must leave three samples on each side within nPoints. The contrasts are rounded
        /// to int by Convert.ToInt32 before the comparison.
        /// </summary>
        public bool FindPeakPoly7(int[] peaks, int nPoints, out float which, bool isInverted, int minContrast)
        {
            which = 0;
            int delta = 1;
            int maxVal = peaks[0]; // set max val to the first element 
            int maxPos = 0; // value is overwritten if we find a higher peak

            // do a search for the peak location
            for (int i = 0; i < nPoints; i++)
            {
                if (isInverted)
                {
                    if (peaks[i] < maxVal)
                    {
                        maxVal = peaks[i];
                        maxPos = i;
                    }
                }
                else
                {
                    if (peaks[i] > maxVal)
                    {
                        maxVal = peaks[i];
                        maxPos = i;
                    }
                }
            }
            // don't even try if the peak is at the edge of the data
            if (maxPos < (delta * 3) || maxPos >= (nPoints - (delta * 3))) return false;

            float[] a = new float[4 * 4];

            float[] x = vector(1, 7);
            float[] y = vector(1, 7);
            x[1] = 0f; x[2] = 1f; x[3] = 2f; x[4] = 3f; x[5] = 4f; x[6] = 5f; x[7] = 6f;
            y[1] = peaks[maxPos - (3 * delta)] - peaks[maxPos]; y[2] = peaks[maxPos - (2 * delta)] - peaks[maxPos]; y[3] = peaks[maxPos - delta] - peaks[maxPos]; y[4] = peaks[maxPos] - peaks[maxPos]; y[5] = peaks[maxPos + delta] - peaks[maxPos]; y[6] = peaks[maxPos + (2 * delta)] - peaks[maxPos]; y[7] = peaks[maxPos + (3 * delta)] - peaks[maxPos];

            // Here contrast1 is measured on the left and contrast2 on the right, the reverse of
            // FindPeakPoly. Both must fall short for a rejection, so the outcome is the same.
            int contrast1 = Convert.ToInt32(y[4] - y[1]); int contrast2 = Convert.ToInt32(y[4] - y[7]);
            if (isInverted)
            {
                contrast1 = -contrast1;
                contrast2 = -contrast2;
            }
            if ((contrast2 < minContrast) && (contrast1 < minContrast)) return false;

            int ma = 7;
            int[] tia = vectorInt(1, 3);
            for (int i = 1; i <= 3; i++) tia[i] = i;
            int ima = 3;
            float[] newsig = new float[]{ 1, 1, 1, 1, 1, 1, 1, 1 };

            float[] tChisq = new float[16];
            float[][] tCovar = matrix(1, 7, 1, 7);

            fPoly polyFunction = new fPoly();

            if (!lfit(x, y, newsig, ma, a, tia, ima, tCovar, tChisq, polyFunction)) return false;

            float root2 = a[3] + a[3];
            float poly1 = a[2];

            which = maxPos - (3 * delta) + (-poly1 / root2 * delta);
            return true;
        }

        /// <summary>
        /// Allocates nh - nl + 1 + NR_END floats so index nh is valid; with nl = 1, index 0 is
        /// spare.
        /// </summary>
        private float[] vector(long nl, long nh)
        {
            return new float[(nh - nl + 1) + NR_END];
        }
        private int[] vectorInt(long nl, long nh)
        {
            return new int[(nh - nl + 1) + NR_END];
        }
        /// <summary>
        /// Only rows nrl..nrh are allocated, so with nrl = 1 row 0 stays null. Each row holds nch -
        /// ncl + 1 + NR_END columns.
        /// </summary>
        private float[][] matrix(int nrl, int nrh, int ncl, int nch)
        {
            int nrow = (nrh - nrl + 1) + NR_END;
            int ncol = (nch - ncl + 1) + NR_END;
            float[][] m = new float[nrow][];
            for (int i = nrl; i <= nrh; i++) m[i] = new float[ncol];
            return m;
        }
        /// <summary>
        /// Linear least squares through the normal equations. For each point, func fills
        /// afunc[1..ma] with basis values, their products are summed into covar (the matrix) and
        /// beta (the right-hand side), and gaussj solves the system in place. Only coefficients
        /// whose ia flag is nonzero are fitted; the others keep their a values, and their
        /// contribution is subtracted from each y first.
        /// </summary>
        private bool lfit(float[] x, float[] y, float[] sig, int ndat, float[] a, int[] ia, int ma, float[][] covar, float[] chisq, EvaluationFunction func)
        {
            int i, j, k, l, m;
            int mfit = 0;
            float ym, wt, sum, sig2i;
            float[][] beta = matrix(1, ma, 1, 1);
            float[] afunc = vector(1, ma);

            for (j = 1; j <= ma; j++)
                if (ia[j] != 0)
                    mfit++;
            // With no free coefficient there is nothing to solve.
            if (mfit == 0) return false;

            for (j = 1; j <= mfit; j++)
            {
                for (k = 1; k <= mfit; k++)
                    covar[j][k] = 0.0f;
                beta[j][1] = 0.0f;
            }

            for (i = 1; i <= ndat; i++)
            {
                func.Function(x[i], afunc, ma);
                ym = y[i];
                if (mfit < ma)
                {
                    for (j = 1; j <= ma; j++)
                        if (ia[j] == 0) ym -= (a[j] * afunc[j]);
                }
                // Weight factor 1 / sqrt(sig), which is 1 for the unit weights FindPeakPoly
                // passes.
                sig2i = System.Convert.ToSingle(1.0 / Math.Sqrt(Convert.ToSingle(sig[i])));
                j = 0;
                for (l = 1; l <= ma; l++)
                {
                    if (ia[l] != 0)
                    {
                        wt = afunc[l] * sig2i;
                        j++;
                        k = 0;
                        // Only the lower triangle (m ≤ l) is accumulated here; the loop after the
                        // data pass mirrors it.
                        for (m = 1; m <= l; m++)
                            if (ia[m] != 0) covar[j][++k] += wt * afunc[m];
                        beta[j][1] += ym * wt;
                    }
                }
            }

            // Copies the lower triangle into the upper so gaussj sees the full symmetric matrix.
            for (j = 2; j <= mfit; j++)
                for (k = 1; k < j; k++)
                    covar[k][j] = covar[j][k];

            // Afterwards beta[1..mfit][1] holds the solved coefficients and covar holds the
            // inverse of the normal matrix.
            gaussj(covar, mfit, beta, 1);

            j = 0;
            // Solved values go back, in order, only into the slots of a whose ia flag is nonzero.
            for (l = 1; l <= ma; l++)
                if (ia[l] != 0)
                    a[l] = (float)beta[++j][1];

            chisq[0] = 0;
            for (i = 1; i <= ndat; i++)
            {
                func.Function(x[i], afunc, ma);
                sum = 0;
                for (j = 1; j <= ma; j++) sum += (a[j] * afunc[j]);
                chisq[0] += (float)Math.Sqrt((y[i] - sum) / sig[i]);
            }
            // covsrt spreads covar over all ma positions. When every coefficient is fitted, as
            // with FindPeakPoly's tia, each swap pairs a column with itself and covar stays as
            // gaussj left it.
            covsrt(covar, ma, ia, mfit);
            return true;
        }

        private void SWAP_f(ref float a, ref float b)
        {
            float dum = a;
            a = b;
            b = dum;
        }

        /// <summary>
        /// Gauss-Jordan elimination with full pivoting on the 1-based n×n matrix a and n×m
        /// right-hand sides b. On return a holds the inverse and b the solutions. Returns false if
        /// a column would be pivoted twice or a pivot is exactly 0.
        /// </summary>
        private bool gaussj(float[][] a, int n, float[][] b, int m)
        {
            int[] indxc, indxr, ipiv;
            int i, icol = 0, irow = 0, j, k;
            int l, ll;
            float big, dum, pivinv;

            indxc = vectorInt(1, n); /* The integer arrays ipiv, indxr, and */
            indxr = vectorInt(1, n); /* indxc are used for bookkeeping on the */
            ipiv = vectorInt(1, n);  /* pivoting. */

            for (j = 1; j <= n; j++) ipiv[j] = 0;

            for (i = 1; i <= n; i++)
            {
                // Searches rows and columns not yet used as pivots for the element of largest
                // magnitude.
                big = 0.0f;
                for (j = 1; j <= n; j++)
                    if (ipiv[j] != 1)
                        for (k = 1; k <= n; k++)
                        {
                            if (ipiv[k] == 0)
                            {
                                if (Math.Abs(a[j][k]) >= big)
                                {
                                    big = Math.Abs(a[j][k]);
                                    irow = j;
                                    icol = k;
                                }
                            }
                            else if (ipiv[k] > 1) return false;
                        }
                // ipiv counts how often each column has been the pivot; a count above 1 seen
                // during the search makes the method return false.
                ++(ipiv[icol]);

                /* We now have the pivot element, so we interchange rows, if
				   needed, to put the pivot element on the diagonal. The columns 
				   are not physically interchanged, only relabeled: indxc[i], the 
				   column of the ith pivot element, is the ith column that is 
				   reduced, while indxr[i] is the row in which that pivot element
				   was originally located. If indxr[i] != indxc[i], there is an 
				   implied column interchange. With this form of bookkeeping, the
				   solution b's will end up in the correct order, and the 
				   inverse matrix will be scrambled columns. */

                if (irow != icol)
                {
                    for (l = 1; l <= n; l++) SWAP_f(ref a[irow][l], ref a[icol][l]);
                    for (l = 1; l <= m; l++) SWAP_f(ref b[irow][l], ref b[icol][l]);
                }
                indxr[i] = irow;
                indxc[i] = icol;
                if (a[icol][icol] == 0.0) return false; /* Singular matrix */
                // Setting the pivot to 1 before scaling the row leaves 1/pivot in its place, which
                // builds the inverse inside a instead of in a separate matrix.
                pivinv = 1.0f / a[icol][icol];
                a[icol][icol] = 1.0f;

                for (l = 1; l <= n; l++) a[icol][l] *= pivinv;
                for (l = 1; l <= m; l++) b[icol][l] *= pivinv;

                for (ll = 1; ll <= n; ll++)
                    if (ll != icol)
                    { /* We now reduce the rows, except for the pivot */
                        // Same step for every other row: the pivot-column entry is zeroed before
                        // the subtraction, so it ends as -dum·pivinv, the inverse's entry.
                        dum = a[ll][icol];
                        a[ll][icol] = 0.0f;
                        for (l = 1; l <= n; l++) a[ll][l] -= a[icol][l] * dum;
                        for (l = 1; l <= m; l++) b[ll][l] -= b[icol][l] * dum;
                    }
            }

            /* This is the end of the main loop over columns of the reduction.
			   It only remains to unscramble the solution in view of the column
			   interchanges. We do this by interchanging pairs of columns in 
			   the reverse order that the permuation was built up. */

            for (l = n; l >= 1; l--)
            {
                if (indxr[l] != indxc[l])
                    for (k = 1; k <= n; k++)
                        SWAP_f(ref a[k][indxr[l]], ref a[k][indxc[l]]);
            }
            return true;
        }
        /// <summary>
        /// Expands a covariance matrix for the mfit fitted coefficients into ma×ma positions. Rows
        /// and columns of held coefficients are zeroed, and the fitted block is swapped back into
        /// the slots whose ia flag is nonzero, working from the last flag down.
        /// </summary>
        private void covsrt(float[][] covar, int ma, int[] ia, int mfit)
        {
            int i, j, k;
            for (i = mfit + 1; i <= ma; i++)
                for (j = 1; j <= i; j++)
                    covar[i][j] = covar[j][i] = 0.0f;

            k = mfit;
            for (j = ma; j >= 1; j--)
            {
                if (ia[j] != 0)
                {
                    for (i = 1; i <= ma; i++) SWAP_f(ref covar[i][k], ref covar[i][j]);
                    for (i = 1; i <= ma; i++) SWAP_f(ref covar[k][i], ref covar[j][i]);
                    k--;
                }
            }
        }
        #endregion POlYFIT REWRITE
    }
    /// <summary>
    /// Basis-function evaluator for lfit: Function fills p[1..np] with the basis values at x.
    /// </summary>
    public abstract class EvaluationFunction
    {
        public abstract void Function(float x, float[] p, int np);
    }

    public class fPoly : EvaluationFunction
    {
        /// <summary>
        /// Fills powers of x: p[1] = 1, p[2] = x, p[3] = x², so np = 3 makes the fit a quadratic. p
        /// needs at least np + 1 entries.
        /// </summary>
        public override void Function(float x, float[] p, int np)
        {

            p[1] = 1;
            for (int j = 2; j <= np; j++) p[j] = p[j - 1] * x;
        }
    }
}
