namespace ElveZa
{
	public partial class NoiseDriftDiagSimplified
	{
		/// <summary>
		/// This function returns the drift and the average segment peak noise
		/// </summary>
        /// <param name="dataPtr">Points to data being sampled over time</param>
        /// <param name="totalPts">Total number of points in the data array</param>
        /// <param name="segPts">Number of points in a segment (say 30seconds worth i.e. 900 points)</param>
        /// <param name="conversion">Conversion used to transform the drift and noise units to AU (based on settings of various resolution, sampling rate, filter constants</param>
        /// <param name="drift">Holds the drift (change in AU from time 0 to end of sampling)</param>
        /// <param name="segPeakNoise">Holds the Segment PeakNoise (calculated per 1/2 minute intervals and averaged over all the intervals present)</param>
		public long ComputeNoise(float[] dataPtr, long totalPts, long segPts, double conversion, 
            out double drift, out double segPeakNoise)
		{
			double 		mixed, y2;
			double 		SumY=0, SumXY=0;
			double 		segMax, segMin;
			double 		p1, p2, cTemp, b, calcVal;
			double 		lastIndex, firstIndex;
			double 		SumSegPeakNoise=0.0;

			mixed		=	0;
			y2			=	0;
			int i;
			// x runs from 1 to totalPts, so dataPtr must hold at least totalPts values. The loop
			// reads dataPtr[i - 1].
			for (i=1; i<=totalPts; ++i)
			{
                double data;
                data = dataPtr[i - 1];

				// Run Sums
				y2		+=	data;
				mixed	+=  data*i;

				// Local Sums
				SumY	+=	data;
				SumXY	+=  data*i;
				// A segment closes every segPts points. Trailing points that do not fill a whole
				// segment still count toward drift but never toward noise.
				if (i%segPts==0)
				{
					lastIndex	= i;
					firstIndex	= i - segPts;
					// sums of x and x*x over the segment
					p1	= lastIndex*lastIndex/2.0 + lastIndex/2.0 - firstIndex*firstIndex/2.0 - firstIndex/2.0;
					p2	= lastIndex*lastIndex*lastIndex/3.0 + lastIndex*lastIndex/2.0 + lastIndex/6.0
						- firstIndex*firstIndex*firstIndex/3.0 - firstIndex*firstIndex/2.0 - firstIndex/6.0;
					// polynomial terms
					cTemp	    =  (SumXY - p1*SumY/segPts)/(p2 - p1*p1/segPts);   // c for equation y = cx+b
					b			=	(SumY - cTemp*p1)/segPts;

					//+++++++++++Find Local Peak to Peak noise ++++++++++++
					segMax		=	0;
					segMin		=	0;
					for (long j=i-(segPts-1); j<=i; ++j)
					{
                        // Evaluates the fitted line at j - 1 and keeps the largest excursion above
                        // it (segMax) and below it (segMin). Both start at 0, so neither can go
                        // negative, and a segment lying exactly on its line adds 0 to the noise
                        // sum.
                        calcVal = cTemp * (j - (i + 1) + i) + b;
						if (dataPtr[j - 1] - calcVal > segMax)
							segMax = dataPtr[j - 1] - calcVal;
						if (calcVal - dataPtr[j - 1] > segMin)
							segMin = calcVal - dataPtr[j - 1];
					}
                    //segMax + segMin = peak-to-peak value of the segment (before multiplying by conversion factor)
					SumSegPeakNoise += segMax + segMin;

					// Only the per-segment sums are reset here. y2 and mixed keep running over the
					// whole array for the drift fit.
					SumY	=	0;
					SumXY	=	0;
				}
			}

			lastIndex	=	totalPts;
			p1			=	lastIndex*lastIndex/2.0 + lastIndex/2.0;
			p2			=	lastIndex*lastIndex*lastIndex/3.0 + lastIndex*lastIndex/2.0 + lastIndex/6.0;
			// This is the same least-squares slope, taken over all totalPts points. Drift is that
			// slope times the point count, which is the fitted rise across the whole window,
			// scaled by conversion.
			cTemp		=	(mixed - p1*y2/totalPts)/(p2 - p1*p1/totalPts);
			drift		=	cTemp*totalPts*conversion;
            // totalPts/segPts is integer division, so it equals the number of complete segments.
            // For example, 17400/600 gives 29. If totalPts < segPts the divisor is 0 and a
            // DivideByZeroException is thrown.
            segPeakNoise    = (SumSegPeakNoise*conversion)/(totalPts/segPts);

			// The return value is always 0. The results come back only through drift and
			// segPeakNoise.
			return 0;
		}
	}
}
