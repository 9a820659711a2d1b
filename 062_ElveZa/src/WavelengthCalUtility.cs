using System;


namespace ElveZa
{
	public abstract class WavelengthCalUtility
	{
		public enum POLYFITSIZE : int
		{
			/// <summary>
			/// Standard.
			/// </summary>
			THREEPOINT,

			/// <summary>
			/// Poly 5.
			/// </summary>
			FIVEPOINT,

			/// <summary>
			/// Poly 7.
			/// </summary>
			SEVENPOINT,
		}

		protected void Analyze(ref float lambda1, ref float lambda512, float[] locationArray, 
			float[] locationErrArray, LineData[] lineData, int numLines, 
			bool[] useLineArray, double[] lambdaNom)
		{
			double slope;
			double offset;

			double sumWaves = 0.0;
			double sumWaveSqr = 0.0;

			double sumLocation = 0.0;
			double sumLocationSqr = 0.0;

			double sumLocWave = 0.0;
			int nLinesUsed = 0;

			// Lines whose useLineArray flag is false keep their old locationErrArray entry and add
			// nothing to the sums.
			for (int i=0; i<numLines; i++)
			{
				if (useLineArray[i])
				{
					nLinesUsed += 1;
					double location = locationArray[i];
					// A line whose peak fit failed (NaN) leaves no calibration.
					if (double.IsNaN(location))
					{
						lambda1 = lambda512 = float.NaN;
						return;
					}
					int nPixel = (int) System.Math.Floor(location);

					// Linear interpolation in the nominal wavelength table. For example, location
					// 10.25 gives lambdaNom[10] + 0.25*(lambdaNom[11]-lambdaNom[10]). The location
					// must lie in [0, lambdaNom.Length-1), or nPixel+1 goes out of range.
					double findWave = lambdaNom[nPixel] + ( (location - nPixel) * 
						(lambdaNom[nPixel+1] - lambdaNom[nPixel]) );

					double waveDiff;
					locationErrArray[i] = (float)(waveDiff = (findWave - lineData[i].WaveLength));
                    // error arra records the difference between the nominal and measured lambda
					sumWaves += waveDiff;
					sumWaveSqr += (waveDiff * waveDiff);

					sumLocation += location;
					sumLocationSqr += location * location;

					sumLocWave += (location * waveDiff);
				}
			}

            // below is the linear regression estimate of k and lambda_0 in the description below
            // lambda_1= lambda_0 + k , representing the offset imposed on lambda_0 and k by using starting and interim guesses
            // where k is the average dispersion per pixel, lambda_0 is the wavelength of the 1st pixel, lambda_1 is the wavelength of the 2nd pixel
            // assumpton is that the lambda difference varies linearly with pixel number
            slope = ((sumLocWave - sumWaves*sumLocation/nLinesUsed)/
				(sumLocationSqr - sumLocation*sumLocation/nLinesUsed));
			offset = ((sumWaves - slope*sumLocation)/nLinesUsed);

			// The fitted error line is subtracted from the nominal edge wavelengths at pixels 0
			// and 511, so lambdaNom needs at least 512 entries.
			lambda1 = (float)(lambdaNom[0] - offset);
			lambda512 = (float)(lambdaNom[511] - slope*511 - offset);
		}

		/// <summary>
		/// searchTo is exclusive. When start == searchTo, or start is past the array end, the
		/// sentinel -99999.99 is returned, not NaN.
		/// </summary>
		protected float MaxEnergy(int start, int searchTo, int[] energyList)
		{
			//returns max energy between start and searchTo, or NaN if start is past searchTo
			float returnVal = float.NaN;
			if (start > searchTo)
				return returnVal;

			float temp = -99999.99f;
			for (int index = start; index < searchTo && index < energyList.Length; index++)
			{
				if (temp < energyList[index])
					temp = energyList[index];
			}

			returnVal = temp;
			return returnVal;
		}

		protected float MaxEnergy(int start, int searchTo, float[] energyList)
		{
			//returns max energy between start and searchTo, or NaN if start is past searchTo
			float returnVal = float.NaN;
			if (start > searchTo)
				return returnVal;

			float temp = -99999.99f;
			for (int index = start; index < searchTo && index < energyList.Length; index++)
			{
				if (temp < energyList[index])
					temp = energyList[index];
			}

			returnVal = temp;
			return temp;
		}

        /// <summary>
        /// Stops at the first value strictly above threshold; searchTo is exclusive.
        /// </summary>
        public bool EnergyTresholdReached(int start, int searchTo, int[] energyList, float threshold)
        {
            bool returnVal = false;
            for (int index = start; index < searchTo && index < energyList.Length && !returnVal; index++)
            {
                if (threshold < energyList[index])
                    returnVal = true;
            }
            return returnVal;
        }

        public bool EnergyTresholdReached(int start, int searchTo, float[] energyList, float threshold)
        {
            bool returnVal = false;
            for (int index = start; index < searchTo && index < energyList.Length && !returnVal; index++)
            {
                if (threshold < energyList[index])
                    returnVal = true;
            }
            return returnVal;
        }

		/// <summary>
		/// Averages numberOfPixels pixels centred on targetLocation. An odd count takes range
		/// (n-1)/2 on each side. An even count takes (n-2)/2 full pixels on each side plus half of
		/// the next pixel at each end; for example, n=4 gives a[t-1]+a[t]+a[t+1] + a[t-2]/2 +
		/// a[t+2]/2, divided by 4. Returns false, leaving NaN, when the window would leave the
		/// array.
		/// </summary>
		protected bool Bunch(float[] array, int targetLocation, int numberOfPixels, out float resultValue)
		{
			resultValue = float.NaN;

			bool isEven = ((numberOfPixels % 2) == 0);
			float bunchingSum = 0;

			int bunchingRange;

			if (isEven)
				bunchingRange = (int)(((float)numberOfPixels - 2) / 2);
			else
				bunchingRange = (int)(((float)numberOfPixels - 1)/ 2);
		
			// Check whether or not the range will overshoot the array, if so, return false
			// At the start
			if (isEven)
			{
				if (targetLocation - (bunchingRange + 1) < 0)
					return false;
			}
			else
			{
				if (targetLocation - bunchingRange < 0)
					return false;
			}

			// At the end
			if (isEven)
			{
				if (targetLocation + (bunchingRange + 1) > (array.Length - 1))
					return false;
			}
			else
			{
				if (targetLocation + bunchingRange > (array.Length - 1))
					return false;
			}

			// Now do the bunching
			for (int i = (targetLocation - bunchingRange); i <= (targetLocation + bunchingRange); i++)
				bunchingSum += array[i];

			// if even, take deal with half pixel on each end
			if (isEven)
			{
				bunchingSum += (array[targetLocation - (bunchingRange + 1)] / 2); // low end
				bunchingSum += (array[targetLocation + (bunchingRange + 1)] / 2); // high end
			}

			// Take average
			resultValue = (bunchingSum / Convert.ToSingle(numberOfPixels));
			return true;
		}

        public bool BunchArray(out float[] bunchedArray, int numberOfPoints, int startLocation, float[] sourceArray, int numberToBunch)
        {
            bunchedArray = new float[numberOfPoints];
            bool success = true;
            float bunched;

            // The non-short-circuit & is harmless here because both operands are bools; the loop
            // stops at the first window that does not fit, and later entries stay 0.
            for (int i = 0; (i < numberOfPoints) & success; i++)
            {
                if (Bunch(sourceArray, startLocation + i, numberToBunch, out bunched))
                {
                    bunchedArray[i] = bunched;
                }
                else
                {
                    success = false;
                }
            }

            return success;
        }

        /// <summary>
        /// floor(bunchSize/2) is the first centre whose window fits; for example, bunchSize 4 gives
        /// 2, because the half pixel reaches index 0.
        /// </summary>
        public int SafeZeroBasedStartForBunching(int bunchSize)
        {
            return (Convert.ToInt32(Math.Floor((double)bunchSize / 2)));
        }

        public int SafeZeroBasedEndForBunching(int bunchSize, int arraySize)
        {
            int lastInclusivePixelIndex = (arraySize - 1);

            // Despite the name, this returns the last centre whose window still fits, which is
            // arraySize-1-floor(bunchSize/2).
            int firstOutrangePixelIndex = lastInclusivePixelIndex - Convert.ToInt32(Math.Floor((double)bunchSize / 2));
            return firstOutrangePixelIndex;
        }

		/// <summary>
		/// Full width at half maximum in pixels. Each side walks outward until a value drops to
		/// half the peak or below, then linearly interpolates the fractional crossing between the
		/// last two samples. The rounded maxima must lie strictly inside 0..NUM_DIODES-1, because
		/// the first step reads maximaLoc±1 before any bounds check.
		/// </summary>
		public double PeakSizer(double maxima, ref int[] spectBuff)
		{
			if (double.IsNaN(maxima))
				return double.NaN;
			short maximaLoc = (short)Math.Floor(maxima + 0.5);		// find the location of the max diode
			short end0;
			long val0, valend0;

			long threshold = spectBuff[maximaLoc] / 2;

			end0 = maximaLoc;
			double righty = 0;

			valend0 = spectBuff[maximaLoc];
			// The loop ends only when righty becomes nonzero. If the value just past the maximum
			// already equals the threshold, the fraction is 1 and righty is 0, so the walk
			// continues.
			while (righty == 0)				//find the end of the peak to the right
			{
				end0++;
				val0 = spectBuff[end0];

				if (val0 <= threshold)
				{
					// The fraction (valend0-threshold)/(valend0-val0) lies in [0,1]. For example,
					// prev=100, cur=40, thr=50 gives 50/60, about 0.83 pixel beyond end0-1.
					righty = end0 - maximaLoc -1 + (Convert.ToDouble(valend0 - threshold) / 
						Convert.ToDouble(valend0 - val0));
				}
				else if (end0 == (NUM_DIODES - 1))
				{
					righty = end0 - maximaLoc;
				}

				valend0 = val0;
			}

			//reset for left search
			end0 = maximaLoc;
			double leftx = 0;
			valend0 = spectBuff[maximaLoc];

			while (leftx == 0)				//find the end of the peak to the left
			{
				end0--;
				val0 = spectBuff[end0];

				if (val0 <= threshold)
				{
					leftx = maximaLoc - end0 - 1 + (Convert.ToDouble(valend0 - threshold) /
						Convert.ToDouble(valend0 - val0));
				}
				else if (end0 == 0)
				{
					leftx = maximaLoc - end0;
				}

				valend0 = val0;
			}

			double fwhmLoc = leftx + righty;			//fwhm in pixel units

			return fwhmLoc;
		}

		public double PeakSizer(double maxima, ref float[] spectBuff)
		{
			if (double.IsNaN(maxima))
				return double.NaN;
			short maximaLoc = (short)Math.Floor(maxima + 0.5);		// find the location of the max diode
			short end0;
			float val0, valend0;

			float threshold = spectBuff[maximaLoc] / 2;

			end0 = maximaLoc;
			float righty = 0;

			valend0 = spectBuff[maximaLoc];
			while (righty == 0)				//find the end of the peak to the right
			{
				end0++;
				val0 = spectBuff[end0];

				if (val0 <= threshold)
				{
					righty = end0 - maximaLoc -1 + ((valend0 - threshold) / 
						(valend0 - val0));
				}
				else if (end0 == (NUM_DIODES - 1))
				{
					righty = end0 - maximaLoc;
				}

				valend0 = val0;
			}

			//reset for left search
			end0 = maximaLoc;
			float leftx = 0;
			valend0 = spectBuff[maximaLoc];

			while (leftx == 0)				//find the end of the peak to the left
			{
				end0--;
				val0 = spectBuff[end0];

				if (val0 <= threshold)
				{
					leftx = maximaLoc - end0 - 1 + ((valend0 - threshold) /
						(valend0 - val0));
				}
				else if (end0 == 0)
				{
					leftx = maximaLoc - end0;
				}

				valend0 = val0;
			}

			double fwhmLoc = leftx + righty;			//fwhm in pixel units

			return fwhmLoc;
		}

		public double PeakSizer(double maxima, ref double[] spectBuff)
		{
			if (double.IsNaN(maxima))
				return double.NaN;
			short maximaLoc = (short)Math.Floor(maxima + 0.5);		// find the location of the max diode
			short end0;
			double val0, valend0;

			double threshold = spectBuff[maximaLoc] / 2;

			end0 = maximaLoc;
			double righty = 0;

			valend0 = spectBuff[maximaLoc];
			while (righty == 0)				//find the end of the peak to the right
			{
				end0++;
				val0 = spectBuff[end0];

				if (val0 <= threshold)
				{
					righty = end0 - maximaLoc -1 + (Convert.ToDouble(valend0 - threshold) / 
						Convert.ToDouble(valend0 - val0));
				}
				else if (end0 == (NUM_DIODES - 1))
				{
					righty = end0 - maximaLoc;
				}

				valend0 = val0;
			}

			//reset for left search
			end0 = maximaLoc;
			double leftx = 0;
			valend0 = spectBuff[maximaLoc];

			while (leftx == 0)				//find the end of the peak to the left
			{
				end0--;
				val0 = spectBuff[end0];

				if (val0 <= threshold)
				{
					leftx = maximaLoc - end0 - 1 + (Convert.ToDouble(valend0 - threshold) /
						Convert.ToDouble(valend0 - val0));
				}
				else if (end0 == 0)
				{
					leftx = maximaLoc - end0;
				}

				valend0 = val0;
			}

			double fwhmLoc = leftx + righty;			//fwhm in pixel units

			return fwhmLoc;
		}

		/// <summary>
		/// Takes the largest value in [startDiode, startDiode+diodeLimit), where ties keep the
		/// first, and refines it with the neighbours yW and yE. A lopsided pair (ratio below 0.77)
		/// shifts toward the larger neighbour; otherwise the centroid-like term (yE-yW)/(yE+yW+max)
		/// is used. Equal zero neighbours give 0/0, which is NaN.
		/// </summary>
		public double PeakFinder(int startDiode, int diodeLimit, ref int[] spectBuff)
		{
			double returnLoc, yE, yW;

			double maxEnergy = -9999;
            int maxPosition = startDiode;
			for (int i=startDiode; i<(startDiode + diodeLimit); i++)
			{
                if (spectBuff[i] > maxEnergy)
				{
					maxEnergy = spectBuff[i];
					maxPosition= (i);
				}
			}

			// At the array edges the maximum itself stands in for the missing neighbour.
			yE = (maxPosition == (NUM_DIODES - 1)) ? spectBuff[maxPosition] : spectBuff[maxPosition + 1];
			yW = (maxPosition == 0) ? spectBuff[maxPosition] : spectBuff[maxPosition - 1];

			double test = (yW > yE) ? yE / yW : yW / yE;

			if (test < 0.77)
				returnLoc = ((yW > yE) ? maxPosition - yW / (yW + maxEnergy) : maxPosition + (yE / (yE + maxEnergy)));
			else
				returnLoc = maxPosition + ((yE - yW) / (yE + yW + maxEnergy));

			return returnLoc;
		}

		public double PeakFinder(int startDiode, int diodeLimit, ref double[] spectBuff)
		{
			double returnLoc, yE, yW;

			double maxEnergy = -9999;
            int maxPosition = startDiode;
            for (int i = startDiode; i < (startDiode + diodeLimit); i++)
			{
				if (spectBuff[i] > maxEnergy)
				{
					maxEnergy = spectBuff[i];
					maxPosition= (i);
				}
			}

			yE = (maxPosition == (NUM_DIODES - 1)) ? spectBuff[maxPosition] : spectBuff[maxPosition + 1];
			yW = (maxPosition == 0) ? spectBuff[maxPosition] : spectBuff[maxPosition - 1];

			double test = (yW > yE) ? yE / yW : yW / yE;

			if (test < 0.77)
				returnLoc = ((yW > yE) ? maxPosition - yW / (yW + maxEnergy) : maxPosition + (yE / (yE + maxEnergy)));
			else
				returnLoc = maxPosition + ((yE - yW) / (yE + yW + maxEnergy));

			return returnLoc;
		}

		/// <summary>
		/// Copies the window into a local array and fits it. When the fit fails, float.NaN is
		/// returned.
		/// </summary>
		public float PeakFinderPoly(int startDiode, int diodeLimit, ref int[] spectBuff, POLYFITSIZE fitSize, float constrastLimit)
		{
			float which;
			float[] peaks = new float[diodeLimit];

			for (int i=0; i<diodeLimit; i++)
				peaks[i] = Convert.ToSingle(spectBuff[i+startDiode]);

			if (!FindPeakPoly(peaks, diodeLimit, out which, false, constrastLimit, fitSize))
				return float.NaN;

			which += Convert.ToSingle(startDiode);

			return which;
		}

		public float PeakFinderPoly(int startDiode, int diodeLimit, ref float[] spectBuff, POLYFITSIZE fitSize, float constrastLimit)
		{
			float which;
			float[] peaks = new float[diodeLimit];

			for (int i=0; i<diodeLimit; i++)
				peaks[i] = spectBuff[i+startDiode];

			if (!FindPeakPoly(peaks, diodeLimit, out which, false, constrastLimit, fitSize))
				return float.NaN;

			which += Convert.ToSingle(startDiode);

			return which;
		}

		/// <summary>
		/// Fits y = c + b x + a x^2 to size points centred on the extreme sample, with the extreme
		/// value subtracted so the apex has y=0. The vertex -b/(2a) is then mapped back to array
		/// index. Returns false when the extreme is too close to either end, when both side drops
		/// are below minContrast, or when the solve is singular.
		/// </summary>
		public bool FindPeakPoly(float[] peaks, int nPoints, out float which, 
			bool isInverted, float minContrast, POLYFITSIZE fitSize)
		{
			which = 0f;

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
				case POLYFITSIZE.SEVENPOINT:
					size = 7;
					break;
			}

			int n_range = 1;							//for three-point analysis
			float max = peaks[0];
            int nMax = 0;

			for (int i=0; i<nPoints; i++)			// determine npoint where max resides
			{
                if (isInverted)
                {
                    if (peaks[i] < max)
                    {
                        max = peaks[i];
                        nMax = i;
                    }
                }
                else
                {
				    if (peaks[i] > max)
				    {
					    max = peaks[i];
					    nMax = i;
				    }
                }
			}

			switch (fitSize)							// range of points needed check
			{
				case POLYFITSIZE.THREEPOINT:
					// The upper test uses nPoints-n_range rather than nPoints-1-n_range, so nMax
					// can be the last index; the try/catch below turns that read past the end into
					// a false return.
					if (nMax<n_range || nMax>(nPoints-n_range))
						return false;
					break;
				case POLYFITSIZE.FIVEPOINT:
					if (nMax<n_range*2 || nMax>(nPoints-n_range*2))
						return false;
					break;
				default:
				case POLYFITSIZE.SEVENPOINT:
					if (nMax<n_range*3 || nMax>(nPoints-n_range*3))
						return false;
					break;
			}				

			float[] a = new float[16];
			float[] x = vector(1, size);
			float[] y = vector(1, size);

			float min;
			switch (fitSize)
			{
				case POLYFITSIZE.THREEPOINT:
					x[1] = 0;
					x[2] = 1;
					x[3] = 2;

					try
					{
						y[1] = peaks[nMax-n_range]-peaks[nMax];
						y[2] = peaks[nMax]-peaks[nMax];
						y[3] = peaks[nMax+n_range]-peaks[nMax];
					}
					catch
					{
						return false;
					}

					max =y[2]-y[1];
					min =y[2]-y[3];
					break;
				case POLYFITSIZE.FIVEPOINT:
					x[1] = 0;
					x[2] = 1;
					x[3] = 2;
					x[4] = 3;
					x[5] = 4;

					try
					{
						y[1] = peaks[nMax-n_range*2]-peaks[nMax];				// create data set of 5 points around
						y[2] = peaks[nMax-n_range]-peaks[nMax];					// the point of interest
						y[3] = peaks[nMax]-peaks[nMax];
						y[4] = peaks[nMax+n_range]-peaks[nMax];
						y[5] = peaks[nMax+n_range*2]-peaks[nMax];
					}
					catch
					{
						return false;
					}

					max =y[3]-y[1];
					min =y[3]-y[5];
					break;
				default:
				case POLYFITSIZE.SEVENPOINT:
					x[1] = 0;
					x[2] = 1;
					x[3] = 2;
					x[4] = 3;
					x[5] = 4;
					x[6] = 5;
					x[7] = 6;

					try
					{
						y[1] = peaks[nMax-n_range*3]-peaks[nMax];				// create data set of 7 points around
						y[2] = peaks[nMax-n_range*2]-peaks[nMax];				// the point of interest
						y[3] = peaks[nMax-n_range]-peaks[nMax];
						y[4] = peaks[nMax]-peaks[nMax];
						y[5] = peaks[nMax+n_range]-peaks[nMax];
						y[6] = peaks[nMax+n_range*2]-peaks[nMax];
						y[7] = peaks[nMax+n_range*3]-peaks[nMax];
					}
					catch
					{
						return false;
					}

					max =y[4]-y[1];
					min =y[4]-y[7];
					break;
			}

			// max and min here hold the drop from the apex to the left and right end points. For
			// an inverted search these drops are negative, so they are negated before the check.
			if (isInverted)
			{
				max = -max;
				min = -min;
			}
			if (min < minContrast && max < minContrast)
				return false;

			// Count of data points passed to lfit, not an offset.
			int ia_offset = size;
			int[] ia = vectorInt(1,3);
			for (int j=1; j<=3; j++)		//0=a,1=b,2=c; so 3 coefficients
				ia[j] = j;

			int ma = 3;
			float[] sig = new float[] {1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f};
			float[] chisq = new float[16];
			float[][] covar = matrix( 1, size, 1, size);
			EvaluationFunction funcs = new fPoly();

			// Polynomial fit (ax^2 + bx + c)
			if (!lfit(x, y, sig, ia_offset, a, ia, ma, covar, chisq, funcs))
				return false;

			//Find the horizontal location in the range of n_range where slope = 0 
			float a_coef, b_coef;
			float xPos;
			a_coef = a[3]; b_coef = a[2];
			// With x = 0..size-1, for example in the three-point case, a vertex at xPos=1.2 gives
			// which = nMax-1+1.2 = nMax+0.2.
			xPos = -b_coef/(2*a_coef);

			//Need to determine where the apex location is relative to maxima at 0,1,2;
			//Which is the location of the max in the array of x,y;
			switch (fitSize)
			{
				case POLYFITSIZE.THREEPOINT:
					which = nMax - n_range + xPos*(n_range);
					break;
				case POLYFITSIZE.FIVEPOINT:
					which = nMax - n_range*2 + xPos*(n_range);
					break;
				default:
				case POLYFITSIZE.SEVENPOINT:
					which = nMax - n_range*3 + xPos*(n_range);
					break;
			}
			
			return true;
		}


		/// <summary>
		/// Seven-point integer variant of FindPeakPoly. It has no catch; an extreme closer than
		/// three points to either end returns false.
		/// </summary>
		public bool FindPeakPoly7(int[] peaks, int nPoints, out float which, 
			bool isInverted, int minContrast)
		{
			which = 0f;

			int n_range = 1;
			int max = peaks[0];
			int nMax = 0;

			for (int i=0; i<nPoints; i++)			// determine npoint where max resides
			{
				if (isInverted)
				{
					if (peaks[i] < max)
					{
						max = peaks[i];
						nMax = i;
					}
				}
				else
				{
					if (peaks[i] > max)
					{
						max = peaks[i];
						nMax = i;
					}
				}
			}

			if (nMax<n_range*3 || nMax>(nPoints-1-n_range*3))
				return false;
				
			float[] a = new float[16];
			float[] x = vector(1, 7);
			float[] y = vector(1, 7);

			x[1] = 0;
			x[2] = 1;
			x[3] = 2;
			x[4] = 3;
			x[5] = 4;
			x[6] = 5;
			x[7] = 6;

			y[1] = peaks[nMax-n_range*3]-peaks[nMax];				// create data set of 7 points around
			y[2] = peaks[nMax-n_range*2]-peaks[nMax];				// the point of interest
			y[3] = peaks[nMax-n_range]-peaks[nMax];
			y[4] = peaks[nMax]-peaks[nMax];
			y[5] = peaks[nMax+n_range]-peaks[nMax];
			y[6] = peaks[nMax+n_range*2]-peaks[nMax];
			y[7] = peaks[nMax+n_range*3]-peaks[nMax];

			int diff = Convert.ToInt32(y[4]-y[1]);				// calculate the slope change between the 
			int dif = Convert.ToInt32(y[4]-y[7]);				// max point (n) and the first point (n0) 

			if (isInverted)
			{
				diff = -diff;
				dif = -dif;
			}
			if (dif < minContrast && diff < minContrast)
				return false;

			int ia_offset = 7;
			int[] ia = vectorInt(1,3);
			for (int j=1; j<=3; j++)		//0=a,1=b,2=c; so 3 coefficients
				ia[j] = j;

			int ma = 3;
			float[] sig = new float[] {1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f};
			float[] chisq = new float[16];
			float[][] covar = matrix( 1, 7, 1, 7);
			EvaluationFunction funcs = new fPoly();

			// Polynomial fit (ax^2 + bx + c)
			if (!lfit(x, y, sig, ia_offset, a, ia, ma, covar, chisq, funcs))
				return false;

			//Find the horizontal location in the range of n_range where slope = 0 
			float a_coef, b_coef;
			float xPos;
			a_coef = a[3]; b_coef = a[2];
			xPos = -b_coef/(2*a_coef);

			//Need to determine where the apex location is relative to maxima at 0,1,2;
			//Which is the location of the max in the array of x,y;
			which = nMax - n_range*3 + xPos*(n_range);

			return true;
		}

		//Numerical Recipes in C++ routine for polynomial curve fitting

		private float[] vector(long nl, long nh)
		/* allocate a float vector with subscript range v[nl..nh] */
		{
			// Arrays use 1-based indexing: index nh is valid and element 0 is spare.
			return new float[nh-nl+1+NR_END];
		}

		private int[] vectorInt(long nl, long nh)
		/* allocate an int vector with subscript range v[nl..nh] */
		{
			return new int[nh-nl+1+NR_END];
		}

		private float[][] matrix(int nrl, int nrh, int ncl, int nch)
		/* allocate a float matrix with subscript range m[nrl..nrh][ncl..nch] */
		{
			int nrow = nrh - nrl + 1 + NR_END;
			int ncol = nch - ncl + 1 + NR_END;

			float[][] foo = new float[nrow][];

			// Rows are filled from index 1 through nrh, so nrl must be 1; row 0 stays null.
			for (int i =1; i <= nrh; i++)
			{
				foo[i] = new float[ncol];
			}
			return foo;
		}

		/* Press et al. NumRec in C returns a chi2, here we return a float, where
		 * the returned chi2 is float chisq[0], therefore the changed declaration
		 * Returns 1 if successful, else 0
		 * Also changed the pointer decls for IA, A, COVAR to 1..n rows and columns, consistent with
		 * the code (at least this version of the code).
		 */
		private bool lfit(float[] x, float[] y, float[] sig, int ndat, float[] a, 
			int[] ia, int ma, float[][] covar, float[] chisq, EvaluationFunction func)

		//		given a set of NDAT points X[1..NDAT],Y[1..NDAT] with individual weights SIG[1..NDAT],
		//		and with individual standard deviations, use chi2 minimization to determine
		//		the M coefficients A  of a function that depends linearly on A:
		//		         y = Sum[over i] A  x_i ( )
		//
		//		The input array IA[1...MA]  indicates by nozero entries thos components of A
		//		that should be fitted for, and by zero entries those components that should
		//		be held fixed at their input valuse. The program returns values for the M fit
		//		parameters A and chi2. The arrays covar[1...MA][1...MA]  gives the covariance
		//		matrix for the fit parameters. The user supplies a routine FUNCS( x, afunc,  ma)
		//		that returns the M basis functions evaluated at X = X in the array afuncn[1...ma].
		//		Uses:  gaussj; covsrt; matrix; vector { from nrutil}
		{
			//Declare and init some internal variables
			int i, j, k, l, m;
			int mfit = 0;
			float ym, wt, sum, sig2i;
			float[][] beta;
			float[] afunc;

			beta = matrix(1, ma, 1, 1);
			afunc = vector(1, ma);

			for (j = 1; j <= ma; j++)  if (ia[j] != 0) mfit ++;
			if (mfit == 0)
				return false;

			for (j = 1; j <= mfit; j++){
				for (k = 1; k <= mfit; k++) covar[j][k] = 0.0f;
				beta[j][1] = 0.0f;
			}

			/* the quadratic normal equations can be modified to a linear equation set */
			for (i = 1; i <= ndat; i++){
				func.Function(x[i], afunc, ma);
				ym = y[i];
				if (mfit < ma) {
					for (j = 1; j <= ma; j++)
						if (ia[j] == 0) ym -= a[j]*afunc[j];
				}
				// This weight is 1/sqrt(sig), not 1/sig^2. With every sig equal to 1 it reduces to
				// 1 and the fit is unweighted.
				sig2i = (float) (1.0/Math.Sqrt(sig[i]));		// 1.0 / sqrt(sigma)
				for (j = 0, l = 1; l <= ma; l++){
					if (ia[l] != 0){
						wt = afunc[l] * sig2i;
						j++;
						for (k = 0, m = 1; m <= l; m++)
							if (ia[m] != 0) covar[j][++k] +=wt*afunc[m];
						beta[j][1] += ym*wt;
					}
				}
			}

			/* Symmetrize */

			for (j = 2; j <= mfit; j++)  for (k = 1; k < j; k++) covar[k][j] = covar[j][k] ;

			gaussj(covar, mfit, beta, 1);

			for (j = 0, l = 1; l <= ma; l++)
				if (ia[l] != 0) a[l] = beta[++j][1];

			for (chisq[0] = 0.0f, k = 1; k <= ndat; k++)
			{
				func.Function(x[k], afunc, ma);
				for (sum = 0.0f, l = 1; l <= ma; l++) 
					sum += a[l]*afunc[l];
				// The chisq term takes the square root of a signed residual, so any negative
				// residual gives NaN. chisq is not read by the callers shown.
				chisq[0] += ((float)Math.Sqrt((y[k]-sum)/(sig[k])));
			}

			covsrt(covar, ma, ia, mfit);

			return true;
		}


		private void SWAP(ref float a, ref float b)
		{
			float temp = a;
			a = b;
			b = temp;
		}

		/*
		 * Press et al. NRC in C declares the following parameters
		 * float **a, **b, returns void type
		 *
		 * // neither a nor b are returned, so it was decided that
		 * // these should be treated as pass by reference
		 * // in order to change their contents, if any.
		 **/
		private bool gaussj(float[][] a, int n, float[][] b, int m)
		{
			// Gauss-Jordan elimination with full pivoting. It solves in place, leaving a as its
			// inverse and b as the solution. It returns false on a singular pivot or on a repeated
			// pivot column.
			int[] indxc, indxr, ipiv;
			int i,icol=0,irow=0,j,k,l,ll;
			float dum, pivinv;

			//Repacked a and b into independent arrays and ignored column 0 for comparison with NRC code
			indxc = vectorInt(1, n);
			indxr = vectorInt(1, n);
			ipiv = vectorInt(1, n);

			//initialize pivot array to zero to indicate a pivot candidate
			//otherwise Gauss Jordan elimination terminates.
			for (j = 1; j <= n; j++) ipiv[j] = 0;

			//Find the element with the local maxima in the correct shaped array
			for (i = 1; i <= n; i++)
			{
				float big = 0.0f;
				for (j=1; j <= n; j++)
				{
					if (ipiv[j] != 1)
					{
						for (k = 1; k <= n; k++)
						{
							if (ipiv[k] == 0)
							{
								if (Math.Abs(a[j][k]) >= big)
								{
									big = Math.Abs(a[j][k]);
									irow = j;					//row max indicator
									icol = k;					//col max indicator
								}
							}
							else if (ipiv[k] > 1)
							{
								//Internal error
								return false;
							}
						}
					}
				}
    			++(ipiv[icol]);
				
				//We now have the pivot element, so swap rows
				//to put the pivot element on the diagonal.
				//columns are not physically swapped, but the
				// rows are
				if (irow != icol)
				{
					for (l=1;l<=n;l++)
					{
						SWAP(ref a[irow][l], ref a[icol][l]);
					}
					for (l=1;l<=m;l++)
					{
						SWAP(ref b[irow][l], ref b[icol][l]);
					}
				}

				indxr[i] = irow;			 //store special row
				indxc[i] = icol;			//store special column
									
				if (a[icol][icol] == 0.0f)		//avoiding divide by zero..singular
				{
					return false;
				}
					
	
				pivinv= (float)(1.0/a[icol][icol]);
				a[icol][icol] = 1.0f;
				
				//Apply pivinv to row in reduce
				for (l = 1; l <= n; l++)	
					a[icol][l] *= pivinv;
				for (l = 1; l <= m; l++)
					b[icol][l] *= pivinv;
					
				//Reduce rows ( except for pivot row) for elements in pivot element column
				for (ll = 1; ll <= n; ll++)
				{
					if (ll != icol)
					{
						dum = a[ll][icol];
						a[ll][icol] = 0.0f;
						for (l = 1; l <= n; l++)
							a[ll][l] -= a[icol][l]*dum;
						for (l = 1; l <= m; l++)
							b[ll][l] -= b[icol][l]*dum;
					}
				}
			}

			for (l = n; l >= 1; l--)	//Unscramble solution in the inverse order
			{
				if (indxr[l] != indxc[l])	//interchange columns
				{
					for (k = 1; k <= n; k++)
					{
						//Swapping Macro
						SWAP(ref a[k][indxr[l]], ref a[k][indxc[l]]);
					}
				}
			}

			return true;	//indicate success, like true==gaussj(..)
		}

		private void covsrt(float[][] covar, int ma, int[] ia, int mfit)
		{
			int i, j, k;

			for (i = mfit+1;i<=ma;i++)
				for (j = 1; j <= i; j++) covar[i][j] = covar[j][i] = 0.0f;
			
			k = mfit;
			for (j = ma; j >= 1; j--)
			{
				if (ia[j] != 0)
				{
					for (i = 1; i <= ma; i++) 
					{
						SWAP(ref covar[i][k], ref covar[i][j]);
					}
					for (i = 1; i <= ma; i++)
					{
						SWAP(ref covar[k][i], ref covar[j][i]);
					}
					k--;
				}
			}
		}

		//Constructor
		protected WavelengthCalUtility()
		{
		}



		//Members
		private const int NR_END = 1;
		/// <summary>
		/// This is a mutable static; the PeakSizer and PeakFinder edge checks rely on it matching
		/// the spectrum length.
		/// </summary>
		public static int NUM_DIODES = 512;
	} // WavelengthCalUtility





	public abstract class EvaluationFunction
	{
		public abstract void Function(float x, float[] p, int np);
	} // EvaluationFunction
	
	
	
	
	
	/// <summary>
	/// Basis for a quadratic when np=3: p[1]=1, p[2]=x, p[3]=x^2, so a[2] is the linear coefficient
	/// and a[3] the square coefficient.
	/// </summary>
	public class fPoly : EvaluationFunction
	{
		public override void Function(float x, float[] p, int np)

		//Polynomial basis functions: p[1] = 1, p[j] = x^(j-1)
		{
			p[1] = 1.0f;
			for (int j = 2; j <= np; j++) 
				p[j] = p[j-1]*x;
		}
	} // fPoly
} // namespace ElveZa
