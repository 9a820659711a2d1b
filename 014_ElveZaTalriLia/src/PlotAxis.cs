/*
 * Computes tick positions and label formats for one plot axis from a data range, an axis length in
 * pixels and a minimum tick spacing. The Format overloads pick the major step automatically, from
 * a wanted count of major ticks, or from a given step. Each one caches its inputs in the *Last
 * fields, clears earlier results, finds the end ticks on an ascending view of the range, counts
 * major ticks, renumbers minor ticks with IndexMinorTicks and sets label precision. Calls that
 * only translate the range go to Shift, and Reformat replays the last mode. NumTicks and GetTickAt
 * then read the result.
 */
using System;
using System.Collections;
using System.Drawing;


namespace ElveZa.TalriLia
{
	/// <summary>
	/// Determines the properties of a plot axis.
	/// </summary>
	public class PlotAxis
	{
		/// <summary>
		/// Pixel padding: AutoFormatHorizontalAxis adds SPACER_X to the summed label widths and
		/// also subtracts it from the axis length before comparing the two.
		/// </summary>
		public const int SPACER_X = 10;
		public const int SPACER_Y = 10;
		public const int SMALL_TICK = 2;
		public const int LARGE_TICK = 6;

		/// <summary>
		/// When false, FormatLabel returns an empty string for a value of exactly 0.
		/// </summary>
		private bool showZero = true;
		private bool assertAxisErrors;

		// Autoformatting
		private const double PLTAXIS_ZERO_TOL           = 0.00000000010000001335143200;
		/// <summary>
		/// Relative tolerance. FindFirstTicks, FindLastTicks and FormatNumTicks treat a tick within
		/// this fraction of the span (0.05%) of a boundary as lying on it. The automatic step
		/// pickers also keep the minor step from falling below about a thousandth of the range.
		/// </summary>
		private const double PLTAXIS_BOUNDARY_EPSILON   = 0.00050000002374872570;
		/// <summary>
		/// Caps used by the count and step Format overloads: a requested major count above 32 is
		/// cut to 32, and the minor count is capped before the +1 that turns it into intervals per
		/// major step.
		/// </summary>
		private const int    PLTAXIS_MAX_MAJOR_TICKS    = 32;
		private const int    PLTAXIS_MAX_MINOR_TICKS    = 32;
		/// <summary>
		/// Number of significant digits used when rounding a given major step, and the digit window
		/// SignificantDigits searches for the last nonzero digit of a step or tick value.
		/// </summary>
		private const int    PLTAXIS_MAX_MAJOR_STEP_PRECISION        = 3;

		// Various flags
		private const uint PLTAXIS_ALIGN_START_TO_MINOR              = 0x10000000;
		/// <summary>
		/// Alignment bits. The START bits let FindFirstTicks move the range start back onto a major
		/// or minor tick, and the END bits let FindLastTicks move the end forward. For a descending
		/// range the Format callers map START bits onto END bits, because the start is then the
		/// upper bound.
		/// </summary>
		private const uint PLTAXIS_ALIGN_START_TO_MAJOR              = 0x20000000;
		private const uint PLTAXIS_ALIGN_END_TO_MINOR                = 0x40000000;
		private const uint PLTAXIS_ALIGN_END_TO_MAJOR                = 0x80000000;
		/// <summary>
		/// Lets AdjustStepForRange multiply or divide a given major step by 10 until the range
		/// holds between 2 and PLTAXIS_MAX_MAJOR_TICKS steps.
		/// </summary>
		private const uint PLTAXIS_SCALE_MAJOR_STEP                  = 0x01000000;
		/// <summary>
		/// Read only by GetTickAt, and only when the axis has at most one major tick. When set, the
		/// major tick is labeled; when clear, the first and last minor ticks are labeled instead.
		/// </summary>
		public  const uint PLTAXIS_MAJOR_LABEL_ONLY                  = 0x02000000;
		/// <summary>
		/// Bit 0 of the flag word forces a full recompute even when the inputs match the cached
		/// ones. Each Format path reads it and masks it off before comparing or storing the flags.
		/// </summary>
		private const uint PLTAXIS_FORCE_REFRESH        = 0x00000001;

		// Axis data
		private int     iFormat;

		// Boundaries of the axes
		private double fStart;
		/// <summary>
		/// Current data range. fStart may be greater than fEnd, which makes Direction() return -1
		/// and the formatters work on the swapped pair.
		/// </summary>
		private double fEnd;

		// Tick marks for the axes
		private double fMajorFirst;
		/// <summary>
		/// Major tick results, NaN with count 0 until a format succeeds. fMajorFirst is the tick
		/// nearest fStart, so on a descending axis it holds the larger value.
		/// </summary>
		private double fMajorLast;
		private double fMajorStep;
		private int    nMajor;

		private double fMinorFirst;
		private double fMinorLast;
		private double fMinorStep;
		/// <summary>
		/// Minor tick indices. FindFirstTicks stores a value from 1-n to 0 that places the first
		/// minor tick relative to the first major tick. IndexMinorTicks then rewrites iMinorLast so
		/// that both count positions from the first major tick, or from the first minor tick when
		/// there is no major tick. int.MinValue means unset.
		/// </summary>
		private int    iMinorFirst;
		private int    iMinorLast;
		private int    nMinor;

		/// <summary>
		/// Decimal exponents for labels. iPrecisionMax is the leading exponent of the largest tick
		/// magnitude, and iPrecisionMin is taken from the step spacing. FormatString turns the pair
		/// into a .NET numeric format string.
		/// </summary>
		private int    iPrecisionMax;
		private int    iPrecisionMin;

		private string firstLabel;
		private string lastLabel;

		/// <summary>
		/// Inputs of the last Format call, used to skip repeat calls and by Reformat; int.MinValue
		/// or NaN means not given. At most one of nMajorTicksLast and fMajorTickLast is set, which
		/// tells Reformat whether the count mode, the step mode or the automatic mode ran.
		/// </summary>
		private int     iExFlagLast;
		private int    iRangePLast;
		private int       iMinLast;
		private int    nMajorTicksLast;
		private int    nMinorTicksLast;
		private double   fMajorTickLast;

		public bool ShowZero
		{
			get
			{
				return this.showZero;
			}
			set
			{
				this.showZero = value;
			}
		}

		/// <summary>
		/// Like the other tick properties, this is NaN after Clear until a Format call finds the
		/// tick.
		/// </summary>
		public double FirstMajorTick
		{
			get
			{
				return fMajorFirst;
			}
		}

		public double LastMajorTick
		{
			get
			{
				return fMajorLast;
			}
		}

		public double MajorStep
		{
			get
			{
				return fMajorStep;
			}
		}

		public int NumMajorTicks
		{
			get
			{
				return nMajor;
			}
		}

		public double FirstMinorTick
		{
			get
			{
				return fMinorFirst;
			}
		}

		public double LastMinorTick
		{
			get
			{
				return fMinorLast;
			}
		}

		public double MinorStep
		{
			get
			{
				return fMinorStep;
			}
		}

		public string FirstLabel
		{
			get
			{
				return firstLabel;
			}
		}

		public string LastLabel
		{
			get
			{
				return lastLabel;
			}
		}

		/// <summary>
		/// Total tick count including major ticks, valid only after IndexMinorTicks has renumbered
		/// the indices. Example: iMinorFirst -2 and iMinorLast 12 give 15 ticks, which GetTickAt
		/// takes as indices 0 to 14. Unset or inverted indices give 0.
		/// </summary>
		public int NumTicks()
		{
			if (iMinorFirst == int.MinValue || iMinorLast == int.MinValue)
				return 0;

			if (iMinorFirst > 0 || iMinorLast < iMinorFirst)
				return 0;

			return iMinorLast - iMinorFirst + 1;
		}

		/// <summary>
		/// Maps tick number iIndex (0 to NumTicks()-1) to its value, whether it is a major tick and
		/// whether it gets a label. Values are rebuilt from the first tick and the steps rather
		/// than summed. A result outside the minor range by more than PLTAXIS_ZERO_TOL is rejected,
		/// returning NaN and false.
		/// </summary>
		public bool GetTickAt(int iIndex, ref double pValue, ref bool isMajor, ref bool isLabeled){
		        isLabeled = false;
		        isMajor = false;
		        pValue = double.NaN;
		        bool success = false;
		        if (iMinorFirst == int.MinValue || iMinorFirst > 0 || iMinorLast < iMinorFirst)
				return success;
		        else{
		              // With major ticks present, n counts from the first major tick: n=0 is that
		              // tick and negative n are the minor ticks before it.
		              int n = iIndex + iMinorFirst;
		              if (n <= iMinorLast){
		                    int dir = this.Direction();
		                    if (dir != 0){
		                          //Compute the offset for iIndex
		                          if (nMajor <= 0){ //Stepping when numMajorTicks = -1
		                               // With no major tick, IndexMinorTicks has set iMinorFirst
		                               // to 0, so n equals iIndex and the value steps from the
		                               // first minor tick.
		                               pValue = fMinorFirst + dir * fMinorStep * n;
		                               isMajor = false;
		                          }else {
		                               // Example with nMinor 5, n -2, first major 0 and step 1:
		                               // multiplier -0.4 floors to -1, giving a base of -1, and
		                               // the leftover 0.6 of a step then yields -0.4. For n=10,
		                               // iMulti is exactly 2, so the tick is major.
		                               double multiplier = n / ((double)nMinor);
		                               int iMulti = (int)(Math.Floor(multiplier));
		                               pValue = fMajorFirst + dir * fMajorStep * iMulti;
		                               isMajor = (n == iMulti*nMinor);
		                               if (!isMajor){  //For this we need to add a little bit
		                                     multiplier -= iMulti;
		                                     double tmpVal = pValue + dir * fMajorStep * multiplier;
		                                     // Minor tick values are built from a fraction of the
		                                     // major step, so they can differ slightly from an exact
		                                     // multiple of the step; the range check below uses
		                                     // PLTAXIS_ZERO_TOL for that.
		                                     pValue = tmpVal;
		                               }
		        	               }
		        	               //Determine if this tick should be labelled
		        	               isLabeled = isMajor;
		        	               // With at most one major tick, the flag decides labeling. When
		        	               // it is set, only the major tick is labeled. When it is clear,
		        	               // the first and last minor ticks are labeled and the major tick
		        	               // is not.
		        	               if (nMajor <= 1){
		        	                     if (isMajor){
		        	                          isLabeled = ((iExFlagLast & PLTAXIS_MAJOR_LABEL_ONLY) != 0);
		        	                     }else{
		        	                          if (n == iMinorFirst){
		        	                                 isLabeled = ((iExFlagLast & PLTAXIS_MAJOR_LABEL_ONLY) == 0);
		        	                          }else if (n == iMinorLast){
		        	                                 isLabeled = ((iExFlagLast & PLTAXIS_MAJOR_LABEL_ONLY) == 0);
		        	                          }
		        	                     }
		        	               }

		        	               //Last check to insure no rounding errors
		        	               if (dir == 1){
		        	                     // Ascending check. The descending branch below mirrors it
		        	                     // because there fMinorFirst is the larger bound.
		        	                     if (pValue < fMinorFirst - PLTAXIS_ZERO_TOL || pValue > fMinorLast + PLTAXIS_ZERO_TOL)
		        	                          pValue = double.NaN;
		        	                     else success = true;
		        	               }else{
		        	                     if (pValue > fMinorFirst + PLTAXIS_ZERO_TOL || pValue < fMinorLast - PLTAXIS_ZERO_TOL)
		        	                           pValue = double.NaN;
		        	                     else success = true;}
		        	        }
		        	   } //end if (n <= iMinorLast)
		        } //end if (iMinorFirst == int.MinValue || iMinorFirst > 0 || iMinorLast < iMinorFirst)

			return success;
		}

		//Constructors
		public PlotAxis()
		{
			Init();
    }

    ~PlotAxis()
    {
    }

    //Init and Clear
    private void Init()
    {
    	// Default range is [0,1], with every tick result cleared and every cached input unset.
    	fStart = 0;
    	fEnd = 1;
    	Clear();
    	ClearLastFormatParams();
    }

    private void Clear()
    {
    	// Resets tick results to their unset markers (NaN, int.MinValue, 0, empty labels). Each
    	// format path calls it before recomputing, so an early return leaves no stale ticks.
    	iFormat = 1;

    	//Axis tick boundaries
    	fMajorFirst = double.NaN;
    	fMajorLast  = double.NaN;
    	fMajorStep  = double.NaN;
    	nMajor      = 0;

    	fMinorFirst = double.NaN;
    	fMinorLast  = double.NaN;
    	fMinorStep  = double.NaN;
    	nMinor      = 0;

    	//Labeling precision
    	iPrecisionMax = int.MinValue;
    	iPrecisionMin = int.MinValue;

    	//Labels
    	firstLabel = "";
    	lastLabel  = "";

    	//Minor tick indices for first and last ticks
    	iMinorFirst = int.MinValue;
    	iMinorLast  = int.MinValue;
    }

    private void ClearLastFormatParams()
    {
    	// Marks every cached input unset. The Format paths call it before storing their own
    	// inputs, which leaves the fields of the other modes unset for Reformat's dispatch.
    	iExFlagLast     = int.MinValue;
    	iRangePLast     = int.MinValue;
    	iMinLast        = int.MinValue;
    	nMajorTicksLast = int.MinValue;
    	nMinorTicksLast = int.MinValue;
    	fMajorTickLast  = double.NaN;
    }

    //Main Functions
    public void AutoScale(ref double min, ref double max, int iRangeP, int iMin)
    {
    	// Expands [min,max] outward to whole multiples of the major step the automatic picker
    	// chooses. Example: min 0.3, max 9.7, iRangeP 500 and iMin 50 give minor step 1 and major
    	// step 5, so the range becomes [0,10].
    	double inc1 = 0.1f;
    	double inc2 = 1;
    	AutoFormat((max - min), iRangeP, iMin, ref inc1, ref inc2);

    	min = System.Math.Floor(min / inc2)*inc2;
    	max = System.Math.Ceiling(max / inc2)*inc2;
    }

		/// <summary>
		/// Automatic step picker. The minor step is the desired spacing, fRangeV*iMin/iRangeP data
		/// units, rounded up to 1, 2 or 5 times a power of ten. The major step then shrinks until
		/// it no longer exceeds the range. Returns the ChooseFormat code of the major step.
		/// </summary>
		private int AutoFormat( double fRangeV, int iRangeP, int iMin, ref double pfInc1, ref double pfInc2 )
      {
		double fInc1  ;              // Maximum tick
		double major  ;  // Major tick
		int i         ;   // Find divisions based on screen estimate
		int j         ;
		int unit_exp  ;    // Exponent corresponding to the unit of tick marks
		int exp       ;    // Major tick exponent

		int sfac;

		i     = 2;
		unit_exp    = 3;
		j     = 1;
		exp         = 4;

		if( iRangeP > 0 )
		  {
			// Longer axes (over 1000 or 2000 pixels) widen the minimum spacing by 2 or 4 pixels,
			// and shorter ones (under 500 or 250) narrow it by the same amounts.
			if( iRangeP > 2000 )
			   iMin += 4;
			else if( iRangeP > 1000 )
			   iMin += 2;
			else if( iRangeP < 250 )
			   iMin -= 4;
			else if( iRangeP < 500 )
			   iMin -= 2;

			// Data units covered by iMin pixels, which is the smallest acceptable minor step,
			// floored at about a thousandth of the range.
			fInc1       = fRangeV * iMin / iRangeP;

			double fTol = PLTAXIS_BOUNDARY_EPSILON*fRangeV;
			if( fInc1 < 2*fTol )
			   fInc1 = 2*fTol;

			// fT is the mantissa of fInc1 in [1,10), and the branches round it up to the next of
			// 2, 5 or 10. Example: fInc1 0.94 gives unit_exp -1 and fT 9.4, so the minor step
			// becomes 1 at unit_exp 0.
			unit_exp    = (int)Math.Floor( Math.Log10( fInc1 ) );
			double fT   = (double)(fInc1 / Math.Pow( 10, unit_exp ));
			exp         = unit_exp;

			if( fT > 5.0 )
			  {
				i = 1; unit_exp += 1; j = 5; exp += 1;
			  }
			else if( fT > 2.0 )
			  {
				i = 5; j = 2; exp += 1;
			  }
			else if( fT > 1.0 )
			  {
				i = 2; j = 1; exp += 1;
			  }
			else
			  {
				i = 1; j = 5; exp += 1;   // fT = 2.0*10^(n-1); 5.0*10^(n-2) > fT
			  }
		  }

		  // Push to multiple of two above range
		  major  = (double)(j*Math.Pow( 10, exp ));
		  // Each pass lowers the major step along 10^k, 5·10^(k-1), 2·10^(k-1), 10^(k-1) and
		  // lowers the minor step with it. The loop ends only when major is no larger than
		  // fRangeV, so a positive range is required.
		  while( major > fRangeV )
		  {

			  if( i == 1 )
				 {
					i = 5; unit_exp -= 1; j = 2;
				 }
			  else if( i == 2 )
				 {
					i = 1; j = 5; exp -= 1;
				 }
			  else if( i == 5 )
				 {
					i = 2; j = 1;
				 }
			major  = (double)(j*Math.Pow( 10, exp ));
		  }
		// The minor step comes from the final i and unit_exp. In the AutoScale example (range 9.4)
		// the loop never runs, so minor stays 1 and major 5.
		fInc1 = (double)(i*Math.Pow( 10, unit_exp ));

		pfInc1 = fInc1;
		pfInc2 = major;
		sfac   = ChooseFormat( major );
		return sfac;
	  }

		// The following method should conform to the initial minor step, but that's not always going to happen.
		private int AutoFormat( double fRangeV, int iRangeP, int iMin, int nMinorSteps, ref double pfInc1, ref double pfInc2 )
      {
		// Variant for a fixed number of minor intervals per major step. The minor step is rounded
		// up as in the other overload, and the major step is just that step times nMinorSteps,
		// with no check against the range. Example: minor 0.2 (i 2, unit_exp -1) with nMinorSteps
		// 5 gives j 10 and a major step of 1.0. A value of 0 or less falls back to the other
		// overload.
		if( nMinorSteps <= 0 )
		    return AutoFormat(fRangeV, iRangeP, iMin, ref pfInc1, ref pfInc2);

		double fInc1  ;              // Maximum tick
		double major  ;  // Major tick
		int i         ;   // Find divisions based on screen estimate
		int j         ;
		int unit_exp  ;    // Exponent corresponding to the unit of tick marks
		int exp       ;    // Major tick exponent

		int sfac;

		i     = 2;
		unit_exp    = 3;

		if( iRangeP > 0 )
		  {
			if( iRangeP > 2000 )
			   iMin += 4;
			else if( iRangeP > 1000 )
			   iMin += 2;
			else if( iRangeP < 250 )
			   iMin -= 4;
			else if( iRangeP < 500 )
			   iMin -= 2;

			fInc1       = fRangeV * iMin / iRangeP;

			double fTol = PLTAXIS_BOUNDARY_EPSILON*fRangeV;
			if( fInc1 < 2*fTol )
			   fInc1 = 2*fTol;

			unit_exp    = (int)Math.Floor( Math.Log10( fInc1 ) );
			double fT   = (double)(fInc1 / Math.Pow( 10, unit_exp ));
			exp         = unit_exp;

			if( fT > 5.0 )
			  {
				i = 1; unit_exp += 1;
			  }
			else if( fT > 2.0 )
			  {
				i = 5;
			  }
			else if( fT > 1.0 )
			  {
				i = 2;
			  }
			else
			  {
				i = 1;   // fT = 2.0*10^(n-1); 5.0*10^(n-2) > fT
			  }
		  }

		  // Force minor steps to "fit" major steps
		  j = i * nMinorSteps;

		  exp     = unit_exp;
		  fInc1  = (double)(i*Math.Pow( 10, unit_exp ));
		  major  = (double)(j*Math.Pow( 10, exp ));

		pfInc1 = fInc1;
		pfInc2 = major;
		sfac   = ChooseFormat( major );
		return sfac;
	  }
	 /// <summary>
	 /// Maps the major step size to a label format code, from 0 for steps of 5e4 and above through
	 /// 8 for steps under 1e-10; for example, a step of 5 gives 2. NaN gives int.MinValue.
	 /// </summary>
	 private int ChooseFormat( double major )
	 {
		if( double.IsNaN( major ) ) return int.MinValue;

		int iFormat;
		if( major >= 5e4 )        // Integers
			iFormat = 0;
		else if( major >= 1e3 )
			iFormat = 1;
		else if( major >= 2e-2 )
			iFormat = 2;
		else if( major >= 1e-3 )
			iFormat = 3;
		else if( major >= 1e-4 )
			iFormat = 4;
		else if( major >= 1e-6 )
			iFormat = 5;
		else if( major >= 1e-8 )
			iFormat = 6;
		else if( major >= 1e-10 )
			iFormat = 7;
		else
			iFormat = 8;

		return iFormat;
	 }

    /// <summary>
    /// Automatic mode. A negative nMinorTicks lets the step picker choose the subdivision;
    /// otherwise each major interval gets nMinorTicks+1 minor intervals. Returns true when
    /// alignment moved the range, and in that case writes the new range back through the ref
    /// parameters.
    /// </summary>
    private bool AutoFormat( ref double fRangeStart, ref double fRangeEnd, int iRangeP, int iMin, uint iExFlag, int nMinorTicks )
    {
		bool redraw = false;

		bool bRefresh = (iExFlag & PLTAXIS_FORCE_REFRESH)==PLTAXIS_FORCE_REFRESH;

		// Unset the force refresh bit
		iExFlag = iExFlag & 0xFFFFFFFE;

		// Huh, nothing's changed
		if( fRangeStart == fStart &&
			fRangeEnd == fEnd &&
			iRangeP   == iRangePLast &&
			iMin      == iMinLast &&
			iExFlag   == iExFlagLast &&
			nMinorTicks == nMinorTicksLast &&
			!bRefresh )
		   return redraw;

		// If the only thing that changed is the starting point, then shift the values
		bool bShift = (fRangeEnd-fRangeStart) == (fEnd-fStart) && iRangeP   == iRangePLast &&
		               iMin      == iMinLast &&
			   nMinorTicks == nMinorTicksLast && iExFlag == iExFlagLast && !bRefresh;


		// The span is compared with ==, so a translation whose span differs only by rounding takes
		// the full path. Shift must run here, before ClearLastFormatParams, because it reads
		// iExFlagLast and iRangePLast. It updates fStart and fEnd itself; if it returns without
		// moving, fs and fe still hold the old range, and that range is written back to the
		// caller.
		if( bShift )
		  {
			double fs = fStart, fe = fEnd; // Kludge, cheap replacement for move semantics
			redraw = Shift( ref fs, ref fe, fRangeStart-fStart, double.NaN, double.NaN );
			fRangeStart = fs; fRangeEnd = fe;
		  }

		// The new inputs are cached even if formatting fails below. An identical later call then
		// returns at the unchanged check and leaves the ticks cleared.
		fStart       = fRangeStart;
		fEnd         = fRangeEnd;
		ClearLastFormatParams();

		// Remember the format parameters used
		iRangePLast      = iRangeP;
		iMinLast         = iMin;
		iExFlagLast      = (int)iExFlag;
		nMinorTicksLast  = nMinorTicks;

		if( bShift ) return( redraw );

		// Changes in: fRangeEnd, fRangeStart, iRangeP, or iMin
		//      fStart     fMajorFirst     fEnd
		//        |            |            |
		//        V            V            V
		//  |---------|----|----|----|----|-------|
		//            |<-->|                        fMajorStep
		//  |----|----|-|--|-|--|-|--|-|-|-|-|-|-|-| fMinorStep

		Clear();
		double fRange = Math.Abs(fRangeEnd - fRangeStart);

		 // Degenerate input leaves every tick result unset: a zero-width range, an iMin of 2 or
		 // less, or an axis no longer than iMin-2 pixels.
		 if( fRange <= PLTAXIS_ZERO_TOL )
		{
			return( redraw );               // so it cannot be formatted
		}

		if( iMin <= 2)
		{
			return( redraw );
		}

		if( Math.Abs( iRangeP ) <= iMin - 2 )
			return( redraw );              // too small

		double fInc1  = 0.0f;  // Maximum major tick
		double fInc2  = 0.0f;  // Step length between min and max


		 // The +1 turns a count of minor ticks between majors into a count of intervals, as in the
		 // other Format paths.
		 if( nMinorTicks < 0 )
			iFormat = AutoFormat( fRange, iRangeP, iMin, ref fInc1, ref fInc2 );
		 else
			iFormat = AutoFormat( fRange, iRangeP, iMin, nMinorTicks+1, ref fInc1, ref fInc2 );

		if( fInc1 > fInc2 )
		{
			return( redraw );
		}

		// Minor intervals per major step, rounded with PLTAXIS_ZERO_TOL slack; for example, steps
		// 1 and 5 give 5.
		int maxmajno = (int)Math.Floor( (double)((fInc2 + PLTAXIS_ZERO_TOL)/fInc1) );
		int minmajno = (int)Math.Ceiling( (double)((fInc2 - PLTAXIS_ZERO_TOL)/fInc1) );

		nMinor      = maxmajno;
		fMinorStep  = fInc1;
		fMajorStep   = fInc2;
	    // For an ascending range, FindFirstTicks may move fStart back and FindLastTicks may move
	    // fEnd forward. FindLastTicks reads the already adjusted fStart.
	    if( Direction() == 1 )
		{
			redraw |= FindFirstTicks( ref fStart, ref fEnd, fMajorStep, nMinor, ref fMajorFirst, ref fMinorFirst, ref iMinorFirst, iExFlag );
			redraw |= FindLastTicks ( fStart, ref fEnd, fMajorStep, nMinor, ref fMajorLast,  ref fMinorLast, ref iMinorLast, iExFlag );
		}
	    else if( Direction() == -1 )
		{
			// A descending range is handled as the ascending pair [fEnd, fStart]. The upper end
			// gets FindLastTicks, and its result becomes the first tick in axis order. Only START
			// alignment bits carry over, converted to END bits because fStart is now the upper
			// bound.
			uint flag = 0;

			// Should we center this?
			if( (iExFlag & PLTAXIS_ALIGN_START_TO_MAJOR) == PLTAXIS_ALIGN_START_TO_MAJOR )
				flag |= PLTAXIS_ALIGN_END_TO_MAJOR;
			if( (iExFlag & PLTAXIS_ALIGN_START_TO_MINOR) == PLTAXIS_ALIGN_START_TO_MINOR )
				flag |= PLTAXIS_ALIGN_END_TO_MINOR;

			redraw |= FindLastTicks ( fEnd, ref fStart, fMajorStep, nMinor, ref fMajorFirst, ref fMinorFirst, ref iMinorFirst, flag );
			redraw |= FindFirstTicks( ref fEnd, ref fStart, fMajorStep, nMinor, ref fMajorLast,  ref fMinorLast, ref iMinorLast, flag );
		}

		/*   Count the number of major plot tick marks  */
		nMajor = FindNumMajorTicks( fMajorFirst, fMajorLast, fMajorStep );
		// Must follow the tick searches and FindNumMajorTicks, since it converts the raw per-end
		// indices using nMajor and nMinor.
		IndexMinorTicks();

		// Labeling precision, based the major tick marks, since these always
		// have precedence over minor tick marks
		if( nMajor > 1 )
		{
			// Here iPrecisionMin is the leading exponent of the major step and iPrecisionMax that
			// of the largest major tick magnitude; ticks 0 to 10 by 5 give 0 and 1. The k
			// arguments only absorb the other outputs.
			int k = 0;
			// Minimum precision is based on the spacing
			SignificantDigits( fMajorStep, ref iPrecisionMin, ref k, ref k, PLTAXIS_MAX_MAJOR_STEP_PRECISION );

			// Maximum precision is based on the underlying values

			double fTmp = Math.Abs(fMajorLast);
			if( Math.Abs(fMajorFirst) > fTmp )  fTmp = Math.Abs(fMajorFirst);

			iPrecisionMax = 0;
			SignificantDigits( fTmp, ref iPrecisionMax, ref k, ref k, PLTAXIS_MAX_MAJOR_STEP_PRECISION );

		   FormatLabel( fMajorFirst, ref firstLabel, 0, 6 );  // Threshold for exponential formatting increased to 1e6
		   FormatLabel( fMajorLast,  ref lastLabel, 0, 6 );
		}
		else
		{
			// The howto: if there's only one major tick, then base the precision
			// on the minor ticks -- with the down side that the minor stepping could be quite small
			if(!(double.IsNaN(fMinorStep)||double.IsNaN(fMinorFirst)||double.IsNaN(fMinorLast)))
			{
				int k = 0;
				SignificantDigits( fMinorStep,  ref iPrecisionMin, ref k, ref k, PLTAXIS_MAX_MAJOR_STEP_PRECISION );

				double fTmp = Math.Abs(fMinorLast);
				if( Math.Abs(fMinorFirst) > fTmp )  fTmp = Math.Abs(fMinorFirst);

				// If the step's exponent exceeds that of the largest value, iPrecisionMin is
				// pulled down to two decades below iPrecisionMax.
				SignificantDigits( fTmp, ref iPrecisionMax, ref k, ref k, PLTAXIS_MAX_MAJOR_STEP_PRECISION );
				if( iPrecisionMin > iPrecisionMax )
					iPrecisionMin = iPrecisionMax - PLTAXIS_MAX_MAJOR_STEP_PRECISION + 1;

			   FormatLabel( fMinorFirst, ref firstLabel, 0, 6 );
			   FormatLabel( fMinorLast,  ref lastLabel, 0, 6 );
			}
			else
			{
				fMinorFirst = double.NaN;
				fMinorLast  = double.NaN;
				iMinorFirst = int.MinValue;
				iMinorLast  = int.MinValue;
				firstLabel = "";
				lastLabel  = "";
			}
		}

		// Only an alignment shift reports true, and then the caller's range is replaced by the
		// widened one.
		if( redraw )
		{
		   fRangeStart = fStart;
		   fRangeEnd   = fEnd;
		}

		return( redraw );
	}

    // Sets the bounds of the range to [newMin,newMax], except that if fMinimum or
    // fMaximum are not NaN, they are used instead.
    private bool Shift( ref double fRangeStart, ref double fRangeEnd, double shift, double fMinimum, double fMaximum )
    {
		  bool redraw = false;

		  // Pans the range by a data distance. If an alignment flag is cached, the distance is
		  // rounded to whole major or minor ticks and handed to the tick-count overload. Otherwise
		  // the range moves freely, is clamped to the optional bounds and keeps its span. Returns
		  // true when it moved the range.
		  if( Math.Abs(shift) <= PLTAXIS_ZERO_TOL )
		  {
			   return( redraw );
		  }

		 // If the caller's range no longer matches the stored one, the last mode is rerun first
		 // with the cached pixel values, so the step fields describe the current range.
		 if( fRangeStart != fStart || fRangeEnd != fEnd )
		 {
			Reformat( ref fRangeStart, ref fRangeEnd, iRangePLast, int.MinValue );
		 }

		  // Make sure that there is the proper amount of labeling and tick marks.
		  if( double.IsNaN( fMajorStep ) || double.IsNaN( fMinorStep ) || nMinor <= 0 )
		  {
			 return( redraw );
		  }


		  if( double.IsNaN( fMinorFirst ) || double.IsNaN( fMinorLast ) || Math.Abs( fMinorLast - fMinorFirst ) <= PLTAXIS_ZERO_TOL )
		  {
			return( redraw );
		  }

		  int dir = Direction();
		  if( dir == 0 ) // Should be non-zero always
		  {
			 return( redraw );
		  }
		  // Always shift by whole values
		  uint align = 0;
		  // Any cached major alignment bit, start or end, selects whole-major steps; otherwise any
		  // minor bit selects whole-minor steps.
		  if( (iExFlagLast & PLTAXIS_ALIGN_START_TO_MAJOR ) == PLTAXIS_ALIGN_START_TO_MAJOR ||
		      (iExFlagLast & PLTAXIS_ALIGN_END_TO_MAJOR ) == PLTAXIS_ALIGN_END_TO_MAJOR )
		      align |= (PLTAXIS_ALIGN_START_TO_MAJOR | PLTAXIS_ALIGN_END_TO_MAJOR);
		  else if( (iExFlagLast & PLTAXIS_ALIGN_START_TO_MINOR ) == PLTAXIS_ALIGN_START_TO_MINOR ||
		           (iExFlagLast & PLTAXIS_ALIGN_END_TO_MINOR ) == PLTAXIS_ALIGN_END_TO_MINOR )
		      align |= (PLTAXIS_ALIGN_START_TO_MINOR | PLTAXIS_ALIGN_END_TO_MINOR);

		if( align != 0 )
		{
		  // What was the shift in major/minor ticks?
		  double mi  = (double)Math.Floor  ( (shift + PLTAXIS_ZERO_TOL) / fMajorStep );
		  // Example: shift 2.3 with major step 1 gives mi 2, ma 3 and i 2. With major alignment, i
		  // becomes 3. With minor alignment and nMinor 5, j = ceil(0.3·5) = 2, so the pan is 2.4.
		  // Negative shifts use ma and round away from zero in the same way.
		  double ma  = (double)Math.Ceiling( (shift - PLTAXIS_ZERO_TOL) / fMajorStep );
		  int i = shift > 0 ? (int)mi : (int)ma;
		  int j = 0;

		     // For starting to major point
		     if( (align & PLTAXIS_ALIGN_START_TO_MAJOR )== PLTAXIS_ALIGN_START_TO_MAJOR )
			      i = (shift > 0) ? i+1 : i-1;
		     else
		     {
		     if( shift > 0 )
			     j = (int)Math.Ceiling( (((shift-mi*fMajorStep)*nMinor + PLTAXIS_ZERO_TOL) / fMajorStep) );
			     else
			     j = (int)Math.Floor( (((shift-ma*fMajorStep)*nMinor + PLTAXIS_ZERO_TOL) / fMajorStep) );
		     }
		  return( Shift( ref fRangeStart, ref fRangeEnd, i, j, fMinimum, fMaximum ) );
		}

		 // Free pan: the new layout is built in locals and copied to the fields only after both
		 // ends are found, so an early return leaves the axis unchanged.
		 double ostart    = fStart;
		 double oend      = fEnd;
		 double omf       = fMajorFirst;
		 double oml       = fMajorLast;
		 double omf_minor = fMinorFirst;
		 double oml_minor = fMinorLast;
		 int ofmi         = iMinorFirst;
		 int ofml         = iMinorLast;

		 double min       = double.NaN;
		 double max       = double.NaN;

		 // With both bounds, the pan stays inside [min,max], and if the span already fills them
		 // there is nothing to move. With one bound, only that side is clamped.
		 if( !double.IsNaN( fMinimum ) && !double.IsNaN( fMaximum ) )
		 {
			min = fMinimum < fMaximum ? fMinimum : fMaximum;
			max = fMinimum < fMaximum ? fMaximum : fMinimum;
			if( Math.Abs( oend - ostart ) + 2*PLTAXIS_ZERO_TOL >= max - min ) // No calcs necc
			   return( redraw );
		 }
		 else if( !double.IsNaN( fMinimum ) && double.IsNaN( fMaximum ) )
			min = fMinimum;
		 else if( double.IsNaN( fMinimum ) && !double.IsNaN( fMaximum ) )
			max = fMaximum;

		 // Ascending range: a positive shift moves the end and clamps it to max, and a negative
		 // one moves the start and clamps it to min. The other end follows to keep the span fz,
		 // and ticks are searched without alignment.
		 if( dir == 1 )
		 {
			double fz = oend-ostart;
			if( shift > 0 )
			{
			   // no calcs necc .....) [...
			   if( !double.IsNaN( max ) && ostart+PLTAXIS_ZERO_TOL >= max )
			      return( redraw );
			   oend += shift;
			   if( !double.IsNaN( max ) && oend > max+PLTAXIS_ZERO_TOL )
			      oend = max;
			   ostart = oend - fz;

			   FindLastTicks ( ostart , ref oend,  fMajorStep, nMinor, ref oml, ref oml_minor, ref ofml, 0 );
			   FindFirstTicks( ref ostart, ref oend, fMajorStep, nMinor, ref omf, ref omf_minor, ref ofmi, 0 );
			}
			else
			{
			   // no calcs necc .....] [...
			   if( !double.IsNaN( min ) && oend-PLTAXIS_ZERO_TOL <= min )
			      return( redraw );
			   ostart += shift;
			   if( !double.IsNaN( min ) && ostart < min-PLTAXIS_ZERO_TOL )
			      ostart = min;
			   oend = ostart + fz;
			   FindFirstTicks( ref ostart, ref oend, fMajorStep, nMinor, ref omf, ref omf_minor, ref ofmi, 0 );
			   FindLastTicks ( ostart , ref oend,  fMajorStep, nMinor, ref oml, ref oml_minor, ref ofml, 0 );
			}
		 }
		 else
		 {
			 // Descending range: the same moves, with the pair swapped in the tick searches, so
			 // the upper value fStart takes the FindLastTicks results as the first ticks.
			 double fz = ostart - oend;
			if( shift > 0 )
			{
			   // no calcs necc ......) [...
			   if( !double.IsNaN( min ) && ostart-PLTAXIS_ZERO_TOL <= min )
			      return( redraw );
			   oend += shift;
			   if( !double.IsNaN( min ) && oend < min-PLTAXIS_ZERO_TOL )
			      oend = min;
			   ostart = oend + fz;
			   FindFirstTicks( ref oend, ref ostart, fMajorStep, nMinor, ref oml, ref oml_minor, ref ofml, 0 );
			   FindLastTicks ( oend,  ref ostart, fMajorStep, nMinor, ref omf, ref omf_minor, ref ofmi, 0 );
			}
			else
			{
			   // no calcs necc ......] [...
		 	   if( !double.IsNaN( max ) && oend+PLTAXIS_ZERO_TOL >= max )
			      return( redraw );
			   ostart += shift;
			   if( !double.IsNaN( max ) && ostart > max+PLTAXIS_ZERO_TOL )
			      ostart = max;
			   oend = ostart - fz;

			   FindLastTicks ( oend, ref ostart, fMajorStep, nMinor, ref omf, ref omf_minor, ref ofmi, 0 );
			   FindFirstTicks( ref oend, ref ostart, fMajorStep, nMinor, ref oml, ref oml_minor, ref ofml, 0 );
			}
		 }

		 fStart = ostart;
		 fEnd   = oend;
		 fMajorFirst = omf;
		 fMajorLast  = oml;
		 fMinorFirst = omf_minor;
		 fMinorLast  = oml_minor;
		 iMinorFirst = ofmi;
		 iMinorLast  = ofml;

		 fRangeStart = fStart;
		 fRangeEnd   = fEnd;

		 nMajor      = FindNumMajorTicks( fMajorFirst, fMajorLast, fMajorStep );
		 IndexMinorTicks();

		//Reset the labels, may have moved
		 if( nMajor > 1 )
		 {
			// The steps are unchanged by a pan, so only iPrecisionMax is recomputed from the new
			// extreme major tick.
			double fMaxTmp = Math.Abs(fMajorLast);
			if( Math.Abs(fMajorFirst) > fMaxTmp )  fMaxTmp = Math.Abs(fMajorFirst);

			int k = 0;
			iPrecisionMax = 0;
			SignificantDigits( fMaxTmp, ref iPrecisionMax, ref k, ref k, PLTAXIS_MAX_MAJOR_STEP_PRECISION );

		   FormatLabel( fMajorFirst, ref firstLabel, 0, 6 );  // Threshold for exponential formatting increased to 1e6
		   FormatLabel( fMajorLast,  ref lastLabel,  0, 6 );
		 }
		 else
		 {
			// The howto: if there's only one major tick, then base the precision
			// on the minor ticks -- with the down side that the minor stepping could be quite small
			if(!(double.IsNaN(fMinorStep)||double.IsNaN(fMinorFirst)||double.IsNaN(fMinorLast)))
			{
				double fMaxTmp = Math.Abs(fMinorLast);
				if( Math.Abs(fMinorFirst) > fMaxTmp )  fMaxTmp = Math.Abs(fMinorFirst);

				int k = 0;
				SignificantDigits( fMaxTmp, ref iPrecisionMax, ref k, ref k, PLTAXIS_MAX_MAJOR_STEP_PRECISION );
				if( iPrecisionMin > iPrecisionMax )
					iPrecisionMin = iPrecisionMax - PLTAXIS_MAX_MAJOR_STEP_PRECISION + 1;

			   FormatLabel( fMinorFirst, ref firstLabel, 0, 6 );
			   FormatLabel( fMinorLast,  ref lastLabel,  0, 6 );
			}
			else
			{
				fMinorFirst = double.NaN;
				fMinorLast  = double.NaN;
				iMinorFirst = int.MinValue;
				iMinorLast  = int.MinValue;
				firstLabel = "";
				lastLabel  = "";
			}
		}

		 return( true );
	}

    /// <summary>
    /// Reruns the last Format mode on a new range or pixel length, reusing the cached minor count
    /// and flags. An iMin of int.MinValue keeps the last one, which defaults to 10 if none was
    /// cached. Returns false if nothing has been formatted yet.
    /// </summary>
    public bool Reformat( ref double fRangeStart, ref double fRangeEnd, int iRangeP, int iMin )
    {
		 if( iExFlagLast == int.MinValue )
			return( false );

		 int imn = iMin != int.MinValue ? iMin : iMinLast;
		 if( imn == int.MinValue )
			imn = 10;

		 // Count mode if only the major count was cached, step mode if only the step was,
		 // otherwise automatic mode.
		 if( nMajorTicksLast != int.MinValue && double.IsNaN(fMajorTickLast) )
			return Format( ref fRangeStart, ref fRangeEnd, iRangeP, imn, nMajorTicksLast, nMinorTicksLast, (uint)iExFlagLast );
		 else if( nMajorTicksLast == int.MinValue && !double.IsNaN(fMajorTickLast) )
			return Format( ref fRangeStart, ref fRangeEnd, iRangeP, imn, fMajorTickLast, nMinorTicksLast, (uint)iExFlagLast );
		 else
			return AutoFormat( ref fRangeStart, ref fRangeEnd, iRangeP, imn, (uint)iExFlagLast, nMinorTicksLast );
    }

    // Pans the interval by whole major and minor ticks. If fMinimum or fMaximum are not NaN, they are used
    // as boundaries.
    private bool Shift( ref double fRangeStart, ref double fRangeEnd, int iMajorTicks, int iMinorTicks, double fMinimum, double fMaximum )
    {
		 // Pans by whole major and minor ticks. Because the distance is multiplied by Direction(),
		 // positive counts move toward the end of the axis in either direction. The cached
		 // alignment is reapplied at the moved edge.
		 if( fRangeStart != fStart || fRangeEnd != fEnd )
		 {
			Reformat( ref fRangeStart, ref fRangeEnd, iRangePLast, int.MinValue );
		 }
		 if( iMajorTicks == 0 && iMinorTicks == 0 )
			return( false );

		 // Make sure that there is the proper amount of labeling and tick marks.
		 if( double.IsNaN( fMajorStep ) || double.IsNaN( fMinorStep ) || nMinor <= 0 )
		 {
			return( false );
		 }


		 if( double.IsNaN( fMinorFirst ) || double.IsNaN( fMinorLast ) || Math.Abs( fMinorLast - fMinorFirst ) <= PLTAXIS_ZERO_TOL )
		 {
			return( false );
		 }

		 int dir = Direction();
		 if( dir == 0 ) // Should be non-zero always
		 {
			 return( false );
		 }

		 double ostart    = fStart;
		 double oend      = fEnd;
		 double omf       = fMajorFirst;
		 double oml       = fMajorLast;
		 double omf_minor = fMinorFirst;
		 double oml_minor = fMinorLast;
		 int ofmi         = iMinorFirst;
		 int ofml         = iMinorLast;

		 uint align = 0;
		 if( (iExFlagLast & PLTAXIS_ALIGN_START_TO_MAJOR ) == PLTAXIS_ALIGN_START_TO_MAJOR ||
		 	(iExFlagLast & PLTAXIS_ALIGN_END_TO_MAJOR ) == PLTAXIS_ALIGN_END_TO_MAJOR )
		   align |= PLTAXIS_ALIGN_START_TO_MAJOR | PLTAXIS_ALIGN_END_TO_MAJOR;
		 else if( (iExFlagLast & PLTAXIS_ALIGN_START_TO_MINOR ) == PLTAXIS_ALIGN_START_TO_MINOR ||
		 		(iExFlagLast & PLTAXIS_ALIGN_END_TO_MINOR ) == PLTAXIS_ALIGN_END_TO_MINOR )
		   align |= PLTAXIS_ALIGN_START_TO_MINOR | PLTAXIS_ALIGN_END_TO_MINOR;

		 // Convert iMajorTicks and iMinorTicks to iMinorTicks.
		 // The sign of iMinorTicks determines the direction of the shift.
		 int shift =0;
		 if( iMinorTicks != 0 )
			 shift += iMinorTicks;

		 int ntick=0;
		 // Minor ticks are folded into majors only when a major count is given: nMinor 5,
		 // iMajorTicks 1 and iMinorTicks 7 give ntick 2 and shift 2. With iMajorTicks 0, the 7
		 // stays as 7 minor steps.
		 if( iMajorTicks != 0 )
		 {
			ntick += iMajorTicks;
			ntick += iMinorTicks / nMinor;
			shift  = iMinorTicks % nMinor;
		 }

		 if( ntick == 0 && shift == 0 )
			 return( false );

		 // A mixed-sign request such as ntick 1, shift -2 counts as positive here, while the
		 // distance below still nets both parts.
		 int sign = ntick > 0 || shift > 0 ? 1 : -1;

		 double min = double.NaN;
		 double max = double.NaN;

		 if( !double.IsNaN( fMinimum ) && !double.IsNaN( fMaximum ) )
		 {
			min = fMinimum < fMaximum ? fMinimum : fMaximum;
			max = fMinimum < fMaximum ? fMaximum : fMinimum;
			if( Math.Abs( oend - ostart ) + 2*PLTAXIS_ZERO_TOL >= max - min ) // No calcs necc
			   return( false );
		 }
		 else if( !double.IsNaN( fMinimum ) && double.IsNaN( fMaximum ) )
			min = fMinimum;
		 else if( double.IsNaN( fMinimum ) && !double.IsNaN( fMaximum ) )
			max = fMaximum;

		 // Example: step 1, ntick 2, shift 2, nMinor 5 and dir 1 give ext 2.4.
		 double ext = dir * fMajorStep*ntick;
		 ext+= dir * fMajorStep*shift/nMinor;

		 // The edge in the direction of motion moves first and is clamped, then FindLastTicks or
		 // FindFirstTicks may align it. The opposite edge is placed fz away from the aligned one
		 // before its own ticks are found.
		 if( dir == 1 )
		 {
			double fz = oend-ostart;
			if( sign == 1 )
			{
			   // no calcs necc .....) [...
			   if( !double.IsNaN( max ) && ostart+PLTAXIS_ZERO_TOL >= max )
			      return( false );

			   oend += ext;
			   if( !double.IsNaN( max ) && oend > max+PLTAXIS_ZERO_TOL )
			      oend = max;

			   // The end's minor index is taken from the end ticks found here.
			   FindLastTicks ( ostart , ref oend,  fMajorStep, nMinor, ref oml, ref oml_minor, ref ofml, align );
			   ostart = oend - fz; // Start ticks from declared range
			   FindFirstTicks( ref ostart, ref oend, fMajorStep, nMinor, ref omf, ref omf_minor, ref ofmi, align );
			}
			else
			{
			   // no calcs necc .....] [...
			   if( !double.IsNaN( min ) && oend-PLTAXIS_ZERO_TOL <= min )
			      return( false );

			   ostart += ext;
			   if( !double.IsNaN( min ) && ostart < min-PLTAXIS_ZERO_TOL )
			      ostart = min;

			   FindFirstTicks( ref ostart, ref oend, fMajorStep, nMinor, ref omf, ref omf_minor, ref ofmi, align );
			   oend = ostart + fz;
			   FindLastTicks ( ostart , ref oend,  fMajorStep, nMinor, ref oml, ref oml_minor, ref ofml, align );
			}
		 }
		 else
		 {
			 // Descending range: the same sequence, with the searches taking (oend, ostart) as the
			 // ascending pair.
			 double fz = ostart - oend;
			if( sign == 1 )
			{
			   // no calcs necc ......) [...
			   if( !double.IsNaN( min ) && ostart-PLTAXIS_ZERO_TOL <= min )
			      return( false );

			   oend += ext;
			   if( !double.IsNaN( min ) && oend < min-PLTAXIS_ZERO_TOL )
			      oend = min;

			   FindFirstTicks( ref oend, ref ostart, fMajorStep, nMinor, ref oml, ref oml_minor, ref ofml, align );
			   ostart = oend + fz;
			   FindLastTicks ( oend,  ref ostart, fMajorStep, nMinor, ref omf, ref omf_minor, ref ofmi, align );
			}
			else
			{
			   // no calcs necc ......] [...
			   if( !double.IsNaN( max ) && oend+PLTAXIS_ZERO_TOL >= max )
			      return( false );

			   ostart += ext;
			   if( !double.IsNaN( max ) && ostart > max+PLTAXIS_ZERO_TOL )
			      ostart = max;

			   FindLastTicks ( oend, ref ostart, fMajorStep, nMinor, ref omf, ref omf_minor, ref ofmi, align );
			   oend = ostart - fz;
			   FindFirstTicks( ref oend, ref ostart, fMajorStep, nMinor, ref oml, ref oml_minor, ref ofml, align );
			}
		 }

		 fStart = ostart;
		 fEnd   = oend;
		 fMajorFirst = omf;
		 fMajorLast  = oml;
		 fMinorFirst = omf_minor;
		 fMinorLast  = oml_minor;
		 iMinorFirst = ofmi;
		 iMinorLast  = ofml;

		 fRangeStart = fStart;
		 fRangeEnd   = fEnd;

		 nMajor      = FindNumMajorTicks( fMajorFirst, fMajorLast, fMajorStep );
		 IndexMinorTicks();

		//Reset the labels, may have moved
		 if( nMajor > 1 )
		 {
			double fMaxTmp = Math.Abs(fMajorLast);
			if( Math.Abs(fMajorFirst) > fMaxTmp )  fMaxTmp = Math.Abs(fMajorFirst);

			int k = 0;
			// Precision is based on the underlying values
			iPrecisionMax = 0;
			SignificantDigits( fMaxTmp, ref iPrecisionMax, ref k, ref k, PLTAXIS_MAX_MAJOR_STEP_PRECISION );

		   FormatLabel( fMajorFirst, ref firstLabel, 0, 6 );  // Threshold for exponential formatting increased to 1e6
		   FormatLabel( fMajorLast, ref lastLabel, 0, 6 );
		 }
		 else
		 {
			// The howto: if there's only one major tick, then base the precision
			// on the minor ticks -- with the down side that the minor stepping could be quite small
			if(!(double.IsNaN(fMinorStep)||double.IsNaN(fMinorFirst)||double.IsNaN(fMinorLast)))
			{
				double fMaxTmp = Math.Abs(fMinorLast);
				if( Math.Abs(fMinorFirst) > fMaxTmp ) fMaxTmp = Math.Abs(fMinorFirst);

				int k = 0;
				// Precision is based on the underlying values
				iPrecisionMax = 0;
				SignificantDigits( fMaxTmp, ref iPrecisionMax, ref k, ref k, PLTAXIS_MAX_MAJOR_STEP_PRECISION );
				if( iPrecisionMin > iPrecisionMax )
					iPrecisionMin = iPrecisionMax - PLTAXIS_MAX_MAJOR_STEP_PRECISION + 1;

			   FormatLabel( fMajorFirst, ref firstLabel, 0, 6 );  // Threshold for exponential formatting increased to 1e6
			   FormatLabel( fMajorLast, ref lastLabel, 0, 6 );
			}
			else
			{
				fMinorFirst = double.NaN;
				fMinorLast  = double.NaN;
				iMinorFirst = int.MinValue;
				iMinorLast  = int.MinValue;
				firstLabel = "";
				lastLabel  = "";
			}
		 }

		 return( true );
	}

	/// <summary>
	/// Returns 1 when end exceeds start by more than PLTAXIS_ZERO_TOL, -1 for the reverse, and 0
	/// when the two are within it; for example, (0, 1e-11) gives 0.
	/// </summary>
	public static int Direction(double start, double end)
	{
		int dir = 0;

		if( end - start > PLTAXIS_ZERO_TOL )
			dir = 1;
		else if( start - end > PLTAXIS_ZERO_TOL )
			dir = -1;
		else
			dir = 0;

		return( dir );
	}
	public int Direction()
	{
		return Direction(fStart, fEnd);
	}

    /// <summary>
    /// Finds the lowest major and minor ticks at or after start on an ascending range. Ticks are
    /// multiples of step from 0, and n minor intervals divide each major one. pMinorIndex ends from
    /// 1-n to 0. Returns true if alignment moved start; on failure, the outputs stay NaN or
    /// int.MinValue.
    /// </summary>
    private bool FindFirstTicks( ref double start, ref double end, double step, int n,
				ref double pMajorFirst, ref double pMinorFirst, ref int pMinorIndex, uint align )
    {
		bool shifted = false;
		pMajorFirst = double.NaN; // major tick (in seconds) beyond start
		pMinorFirst = double.NaN; // minor tick (in seconds) beyond start
		pMinorIndex = int.MinValue; // minor tick index beyond start

		 if( step < PLTAXIS_ZERO_TOL || n <= 0 )
			return( shifted );

		 int dir = Direction(start, end);

		 if( dir != 1 )
			return( shifted );

		 double tol = (end-start)*PLTAXIS_BOUNDARY_EPSILON;

		 // Smallest multiple of step not below start-tol; start 0.3 with step 1 gives 1. The next
		 // check requires it to lie in [start-tol, start-tol+step) and gives up otherwise.
		 double mj_start = (double)Math.Ceiling  ( (start-tol)/step ) * step;

		if( mj_start < start-tol || mj_start-step >= start-tol )
			 return( shifted );
		// Example: with start 0.3 and step 1, the first major tick 1 lies past start, so it and
		// start both move back to 0.
		if((align & PLTAXIS_ALIGN_START_TO_MAJOR ) != 0 )
		{
			if( mj_start - start > tol )
			{
				mj_start -= step;             // This is permitted because the major/minor ticks
				start = mj_start;             // do not change until after the tick indices are
									// counted
				shifted = true;
			}
		}

		 double mi_start = mj_start;
		 int index = 0;
		 // Walks down from the major tick in steps of step/n while still inside the range,
		 // computing each value from mj_start so errors do not add up. Since mj_start-step is
		 // below start-tol, index ends between 1-n and 0. Example: start 0.3, step 1 and n 5 stop
		 // at 0.4 with index -3.
		 if( n > 1 )
		 {
			double test = mj_start - step/n;
			while( test >= start-tol )
			{
			   mi_start  = test;
			   index--;
			   test = mj_start + step*(index-1)/n;
			}
		 }

		// Moves start back one minor step when the first minor tick lies past it; from 0.4 with
		// index -3, this gives index -4 and start 0.2. When that step lands on the previous major
		// tick (n is 1 or index is 1-n), the major tick moves back instead. This is skipped when
		// major alignment is set.
		if(((align & PLTAXIS_ALIGN_START_TO_MINOR )) != 0 )
		{
			if((align & PLTAXIS_ALIGN_START_TO_MAJOR ) == 0 && mi_start - start > tol )
			{
				if( n == 1 )
				{
					mj_start -= step;
					mi_start  = mj_start;
					start     = mj_start;
				}
				else if( index == 1-n )
				{
					mj_start -= step;
					mi_start  = mj_start;
					start     = mj_start;
				}
				else
				{
					index--;
					mi_start = mj_start + step*index/n;
					start    = mi_start;
				}
				shifted = true;
			}
		}

		// Results are kept only inside [start-tol, end+tol], and for the major tick only the upper
		// side is checked. Values within PLTAXIS_ZERO_TOL of zero are stored as exactly 0.
		if( mj_start <= end + tol )
		    {
			pMajorFirst = ( Math.Abs(mj_start) > PLTAXIS_ZERO_TOL ) ? mj_start : 0;
		    }
		 if( mi_start >= start-tol && mi_start <= end+tol )
		    {
			pMinorFirst = ( Math.Abs(mi_start) > PLTAXIS_ZERO_TOL ) ? mi_start : 0;
			pMinorIndex = index;
		    }
		 return( shifted );
	}

    /// <summary>
    /// Mirror of FindFirstTicks for the top of an ascending range. It finds the highest major tick
    /// not above end+tol and counts minor ticks upward from it, with pMinorIndex 0 or negative. END
    /// alignment moves end forward, and start is only read.
    /// </summary>
    private bool FindLastTicks( double start, ref double end,  double step, int n,
	ref double pMajorLast, ref double pMinorLast, ref int pMinorIndex, uint align )
    {
		bool shifted = false;

		 pMajorLast  = double.NaN;
		 pMinorLast  = double.NaN;
		 pMinorIndex = int.MinValue;

		 if( step < PLTAXIS_ZERO_TOL || n <= 0 )
			return( shifted );

		 int dir = Direction(start, end);

		 if( dir != 1 )
			return( shifted );

		 double tol = (end-start)*PLTAXIS_BOUNDARY_EPSILON;

		 // Example: end 2.4, step 1 and n 5 give major 2, then a minor walk through 2.2 to 2.4
		 // with index -2.
		 double mj_last = (double)(Math.Floor  ( (end+tol)/step ) * step);

		if( mj_last > end+tol || mj_last+step <= end+tol )
			 return( shifted );

		// Example: with end 2.5 and step 1, major tick 2 lies below end, so end is pushed out to
		// 3.
		if((align & PLTAXIS_ALIGN_END_TO_MAJOR ) != 0 )
		{
			if( end - mj_last > tol )
			{
				mj_last += step;
				end      = mj_last;
				shifted  = true;
			}
		}

		 double mi_last = mj_last;
		 int index = 0;
		 if( n > 1 )
		 {
			double test = mj_last + step/n;
			while( test <= end+tol )
			{
			   mi_last = test;
			   index--;
			   test = mj_last - step*(index-1)/n;
			}
		 }

		if((align & PLTAXIS_ALIGN_END_TO_MINOR ) != 0 )
		{
			if((align & PLTAXIS_ALIGN_END_TO_MAJOR ) == 0 && end - mi_last > tol )
			{
				if( n == 1 )
				{
					mj_last += step;
					mi_last  = mj_last;
					end      = mj_last;
				}
				else if( index == 1-n )
				{
					mj_last += step;
					mi_last  = mj_last;
					end      = mj_last;
				}
				else
				{
					index--;
					mi_last = mj_last - step*index/n;
					end     = mi_last;
				}
				shifted = true;
			}
		}

		if( mj_last >= start-tol )
			pMajorLast = ( Math.Abs(mj_last) > PLTAXIS_ZERO_TOL ) ? mj_last : 0;
		 if( mi_last >= start-tol && mi_last <= end+tol )
		 {
			pMinorLast = ( Math.Abs(mi_last) > PLTAXIS_ZERO_TOL ) ? mi_last : 0;
			pMinorIndex = index;
		 }
		return( shifted );
	}
    /// <summary>
    /// Counts major ticks from first to last inclusive as floor(span/step)+1 with PLTAXIS_ZERO_TOL
    /// slack; 0 to 10 by 5 gives 3. Equal ends give 1, and a NaN end gives 0.
    /// </summary>
    private int FindNumMajorTicks( double first, double last, double step )
	{
		if( double.IsNaN( first ) || double.IsNaN( last ) )
		   return 0;

		 if( !double.IsNaN( first ) && !double.IsNaN( last ) )
		 {
			int dir = Direction(first, last);
			if( dir == 1 )
			{
				 if( first + PLTAXIS_ZERO_TOL <= last )
				 {
				    double checkValue = Math.Floor(Convert.ToDouble((last-first+PLTAXIS_ZERO_TOL)/step))+1;
				 	return (int)(Math.Floor((last-first+PLTAXIS_ZERO_TOL)/step)+1);
				 }
			 }
			else if( dir == -1 )
			 {
			 	if( first - PLTAXIS_ZERO_TOL >= last )
				    return (int)(Math.Floor((first-last+PLTAXIS_ZERO_TOL)/step)+1);
			 }
			else
			   return 1;
		 }

		 return( 0 );
	}

	//iRangeP=Pixel width or height, iMin=Minimum size in pixels
	private bool FormatNumTicks( ref double start, ref double end, int iRangeP, int iMin, int nMajorSteps, ref int nMinorSteps,
		 ref double pMajorStep, ref double pMinorStep, ref double pMajorFirst, ref double pMajorLast, ref double pMinorFirst, ref double pMinorLast,
        	 ref int pMinorIndexFirst, ref int pMinorIndexLast, ref int pFormat, ref int pPrecisionMin, uint align )
	{
		 // Count mode for an ascending range. It tries candidate major steps near span/nMajorSteps
		 // and keeps the one whose first major tick plus nMajorSteps steps lands closest to end.
		 // It then finds the last ticks, the minor step, the label format code and iPrecisionMin.
		 // All outputs start unset, so a failed search returns false and leaves them unset.
		 // Returns true if start or end moved.
		 bool shifted = false;
		 pMajorStep = double.NaN;
		 pMinorStep = double.NaN;
		 pMajorFirst = double.NaN;
		 pMajorLast = double.NaN;
		 pMinorFirst = double.NaN;
		 pMinorLast = double.NaN;
		 pMinorIndexFirst = int.MinValue;
		 pMinorIndexLast = int.MinValue;
		 pFormat = 1;
		 pPrecisionMin = int.MinValue;

		 if( nMajorSteps < 1 )
			return( shifted );

		 int dir = Direction(start, end);

		 if( dir != 1 )
			return( shifted );

		 double tol = (end-start)*PLTAXIS_BOUNDARY_EPSILON;

		 // gap is the ideal step, eg its decade and mj its leading digit; span 10 with 4 steps
		 // gives gap 2.5, eg 0 and mj 2.
		 double gap = (end-start)/nMajorSteps;      // Ideal gap in data observation
		 int eg     = (int)Math.Floor( Math.Log10( gap ) );
		 double mj  = (double)Math.Floor( gap/System.Math.Pow( 10, eg ) );
		 int precision  = aiMajorPrecision[0];        // Precision
		 double stp = gap;                      // Candidate step

		 double tempMajorStep = double.NaN;    // Best step found so far
		 double orient        = double.NaN;    // Deviation of the candidate from the range
		 double fMaxDiff      = double.NaN;    // Deviation of the best candidate

		 // Candidate scheme
		 double temp_fStart      = start;
		 double temp_fMajorLast  = end;
		 double temp_fMajorFirst = start;
		 double temp_fMinorFirst = start;
		 int    temp_nMinorSteps = nMinorSteps;
		 int    temp_iMinorFirst = int.MinValue;
		 bool   bM1              = false;

		 // Best scheme
		 double tempStart      = start;
		 double tempEnd        = end;
		 double tempMajorFirst = start;
		 double tempMinorFirst = start;
		 double tempMajorLast  = end;
		 double tempMinorLast  = end;
		 int    tempFormat     = precision;
		 int    tempMinorSteps = int.MinValue;
		 int    deltaMinorIndexFirst = int.MinValue;
		 int    deltaMinorIndexLast  = int.MinValue;
		 bool   bUseShifted    = false;

		 int nrepeats = 0;
		 bool bMatchFound = false;
		 bool bMF = false;
		 // Runs up to three passes, raising the leading digit by one (nrepeats) only while no
		 // candidate has been kept. Each pass tries mj plus each table offset and skips candidates
		 // smaller than gap. In the example, 3 is kept first as close enough, then 2.5 ends
		 // exactly at 10 and wins with zero deviation.
		 while( nrepeats < 3 )
		   {
			 for( int i = 0; i < aiMajorPrecision.Length-1; ++ i  )
			   {
				stp   = (double)((mj + nrepeats + afMajorDecimal[i])*System.Math.Pow(10,eg));
				precision = aiMajorPrecision[i];
				// A candidate of 10 or more in units of 10^eg, such as 9+1+0.5 = 10.5, needs one
				// more significant digit.
				if( mj + nrepeats + afMajorDecimal[i] > 10 )
					precision++;

				if( stp >= gap-PLTAXIS_ZERO_TOL )
				{
				   if( nMinorSteps <= 0 )
				         temp_nMinorSteps = FindNumMinorTicks( end-start, stp, iRangeP, iMin );
				   else
				         temp_nMinorSteps = nMinorSteps;

				   temp_fStart = start;
				   bM1 = FindFirstTicks( ref temp_fStart, ref end, stp, temp_nMinorSteps, ref temp_fMajorFirst, ref temp_fMinorFirst, ref temp_iMinorFirst, align );

				   temp_fMajorLast = temp_fMajorFirst + stp*nMajorSteps;

				   // See if this scheme is in bounds
				   if( temp_fMajorLast > end-tol && temp_fMajorLast < end+tol )
				   {
				      // Exact fit: the last major tick is within tol of end. The deviation adds
				      // how far alignment pulled start down and how far the last tick passes end.
				      // The first exact fit, or a later one with smaller deviation, becomes the
				      // best scheme.
				      orient  = temp_fStart < start ? start - temp_fStart : 0.0;
				      orient += temp_fMajorLast > end ? temp_fMajorLast - end : 0.0;

				      if( !bMatchFound )
				      {
				        tempMajorStep  = stp;
				        tempStart      = temp_fStart;
				        tempEnd        = temp_fMajorLast;
				        tempMajorFirst = temp_fMajorFirst;
				        tempMinorFirst = temp_fMinorFirst;
				        deltaMinorIndexFirst = temp_iMinorFirst;
				        bUseShifted    = bM1;
				        tempMinorSteps = temp_nMinorSteps;
				        fMaxDiff       = orient;
				        tempFormat     = precision;
				        bMatchFound = true;
				      }
				      else if( orient < fMaxDiff )
				      {
				        tempMajorStep  = stp;
				        tempStart      = temp_fStart;
				        tempEnd        = temp_fMajorLast;
				        tempMajorFirst = temp_fMajorFirst;
				        tempMinorFirst = temp_fMinorFirst;
				        deltaMinorIndexFirst = temp_iMinorFirst;
				        bUseShifted    = bM1;
				        tempMinorSteps = temp_nMinorSteps;
				        fMaxDiff       = orient;
				        tempFormat     = precision;
				      }
				   }

				   // Fallbacks apply only while no exact fit exists. The first candidate whose
				   // last tick falls short of end+step is kept outright. Until one appears,
				   // candidates covering the whole range compete on deviation.
				   if( !bMatchFound )
				   {
				      if( temp_fMajorLast > end-tol && temp_fMajorLast < end+stp-2*tol && !bMF )
				      {
				        // Close enough, might need to be shifted, but it's not bad
				        tempMajorStep  = stp;
				        tempStart      = temp_fStart;
				        tempEnd        = temp_fMajorLast;
				        tempMajorFirst = temp_fMajorFirst;
				        tempMinorFirst = temp_fMinorFirst;
				        deltaMinorIndexFirst = temp_iMinorFirst;
				        bUseShifted    = bM1;
				        tempMinorSteps = temp_nMinorSteps;
				        tempFormat     = precision;
				        bMF = true;
				      }
				      if( !bMF )
				      {
				        orient = 0.0;
				        if( temp_fStart - tol < start && temp_fMajorLast + tol > end )
				        {
				          orient  = temp_fStart < start ? start - temp_fStart : 0.0;
				          orient += temp_fMajorLast > end ? temp_fMajorLast - end : 0.0;

				          if( double.IsNaN( tempMajorStep ) )
				          {
				            tempMajorStep  = stp;
				            tempStart      = temp_fStart;
				            tempEnd        = temp_fMajorLast;
				            tempMajorFirst = temp_fMajorFirst;
				            tempMinorFirst = temp_fMinorFirst;
				            deltaMinorIndexFirst = temp_iMinorFirst;
				            bUseShifted    = bM1;
				            tempMinorSteps = temp_nMinorSteps;
				            tempFormat     = precision;
				            fMaxDiff       = orient;
				          }
				          else if( orient < fMaxDiff )
				          {
				            tempMajorStep  = stp;
				            tempStart      = temp_fStart;
				            tempEnd        = temp_fMajorLast;
				            tempMajorFirst = temp_fMajorFirst;
				            tempMinorFirst = temp_fMinorFirst;
				            deltaMinorIndexFirst = temp_iMinorFirst;
				            bUseShifted    = bM1;
				            tempMinorSteps = temp_nMinorSteps;
				            fMaxDiff       = orient;
				            tempFormat     = precision;
				          }
				        }
				      }
				   }
				}
			   }

			 if( double.IsNaN(tempMajorStep) && nrepeats < 3 )
				 nrepeats++;
			 else
				 nrepeats = 3;
		  }

		 gap = tempMajorStep;
		 if( double.IsNaN(gap) )
		 {
			return( false );
		 }

		 // Retarget start in case it shifted
		 if( bUseShifted )
		 {
			// start moves only when the chosen scheme's FindFirstTicks call aligned it.
			start   = tempStart;
			shifted = bUseShifted;
		 }

		// What's the boundaries??
		if((align & PLTAXIS_ALIGN_END_TO_MAJOR ) != 0 )
		{
		   // With end alignment to major, end becomes the chosen scheme's last major tick and the
		   // tick search runs without alignment. Otherwise FindLastTicks applies the flags itself.
		   end      = tempEnd;
		   shifted = true;
		   FindLastTicks ( start , ref end,  gap, tempMinorSteps, ref tempMajorLast,  ref tempMinorLast, ref deltaMinorIndexLast, 0 );
		}
		else
		   FindLastTicks ( start , ref end,  gap, tempMinorSteps, ref tempMajorLast,  ref tempMinorLast, ref deltaMinorIndexLast, align );

		 nMinorSteps = tempMinorSteps;
		 // Update minor ticks in case they have changed
		 double temp_fMinorStep = gap/nMinorSteps;

		 // A minor step within PLTAXIS_ZERO_TOL falls back to one minor interval per major step,
		 // equal to the major step.
		 if( temp_fMinorStep <= PLTAXIS_ZERO_TOL )
		 {
		    nMinorSteps     = 1;
		    temp_fMinorStep = gap;
		 }

		 // Find decimal places for labeling and significant figures
		 int exp        = (int)Math.Floor( Math.Log10( gap ) );          // Base exponent of the major units
		 // tempFormat still holds the candidate's significant digit count here. Gap 2.5 with 2
		 // digits gives exp 0 and a minimum precision exponent of -1, meaning one decimal.
		 int tempPrecisionMin     = exp - tempFormat + 1;                  // Minimum precision (in exponent value)

		 // Labeling mode
		 tempFormat         = ChooseFormat( gap );

		 // Raises the ChooseFormat code to at least the number of decimals the precision needs.
		 // For gap 2.5, code 2 already covers the one decimal needed.
		 if( tempFormat > 0 && tempPrecisionMin < 0 )
		 {
			 // Round to whole number
			 if( tempFormat < -1*tempPrecisionMin )
				 tempFormat = -1*tempPrecisionMin;
		 }

		 pMajorStep = gap;
		 pMinorStep = temp_fMinorStep;
		 pMajorFirst = tempMajorFirst;
		 pMajorLast  = tempMajorLast;
		 pMinorFirst = tempMinorFirst;
		 pMinorLast  = tempMinorLast;
		 pMinorIndexFirst = deltaMinorIndexFirst;
		 pMinorIndexLast  = deltaMinorIndexLast;
		 pFormat     = tempFormat;
		 pPrecisionMin     = tempPrecisionMin;

		 return( shifted );
	}


	/// <summary>
	/// Decimal digit analysis limited to max significant digits. first gets the exponent of the
	/// leading digit, last the exponent of the lowest nonzero digit among those, and ivalue the
	/// remaining digits as an integer. Example: 250 with max 3 gives first 2; 250 then drops a zero
	/// to 25, so last is 1 and ivalue 25. Callers passing one variable for two outputs get ivalue.
	/// </summary>
	private void SignificantDigits(double value, ref int first, ref int last, ref int ivalue, int max)
	{
		 int leadingExponent = (int)Math.Floor(Math.Log10(value));
		 first  =  leadingExponent;

		int stx;
		if( max >= 1 ) stx = first-(max-1);
		else           stx = first;

		int k = stx;

		// The top max digits as an integer. The PLTAXIS_ZERO_TOL nudge keeps a quotient that falls
		// short of a whole number by less than the tolerance from flooring down.
		int val = (int)Math.Floor(value/System.Math.Pow(10,k)+PLTAXIS_ZERO_TOL);

		while(k < first)
		{
			if( (val%10) != 0 )  break;
			else
		   {
				val /= 10;
				k++;
		   }
		}
		last = k;
		ivalue = val;
	}

	/// <summary>
	/// Parallel tables for FormatNumTicks. Each offset is added to the leading digit of the ideal
	/// step to form a candidate, and the matching entry is the significant digit count used for
	/// that candidate's labels.
	/// </summary>
	private static double[] afMajorDecimal = new double[] {0,1.0f, .5f, 0.2f, 0.4f, 0.6f, 0.8f, 0.1f, 0.3f, 0.7f, 0.9f };
	private static int[] aiMajorPrecision  = new int[]   { 1, 1, 2,  2, 2, 2, 2,  2, 2, 2,  2 };


	/// <summary>
	/// Returns 1 for any input, so every caller asking for an automatic subdivision gets one minor
	/// interval per major step, with minor ticks only at the major ticks.
	/// </summary>
	private static int FindNumMinorTicks( double fRange, double fMajorTick, int iRangeP, int iMin )
	{
		  return 1;
	}


    /// <summary>
    /// Builds a .NET numeric format string from the precision fields. Scientific e2 is used for
    /// values with leading exponent 6 or more and spacing of hundreds or more, or for values below
    /// 0.1 with spacing of 1e-6 or finer. Otherwise it is fixed point, with enough decimals for
    /// iPrecisionMin and at least iFormat. Example: iPrecisionMin -1 and iFormat 2 give F2.
    /// </summary>
    public string FormatString{
	    get{
	      String s_format = "F3";

	      int width = 0;
	      int majorPrec = 6;
	      if( (iPrecisionMax >= majorPrec && iPrecisionMin > 1) || (iPrecisionMax< -1 && iPrecisionMin<=-1*majorPrec) )
	        {
			   s_format = "e2";
	      } else
		     {
		      int digitsMin = 0;  // No.  Minimum significant digits
	          // Precision in decimal points after the assumed one, a negative means less precision due to the minor tick values
              if( iPrecisionMin<0 )
              {
              	    digitsMin = -1*iPrecisionMin;
              	    if( iFormat >0 && digitsMin  < iFormat )
              	        digitsMin = iFormat;
              } else if( iFormat >0 )
              	    digitsMin = iFormat;

              if( width > 0 )
              	digitsMin += width;

		   s_format = "F"+digitsMin.ToString();
	      }
	      return(s_format);
	   }
    }

    /// <summary>
    /// Writes the label for fValue into s and returns its length. With a valid precision range, the
    /// value goes through FormatString. Otherwise the iFormat code and exPrec go to
    /// PlotScale.Format, and a negative sum of the two yields an empty label.
    /// </summary>
    public int FormatLabel(double fValue, ref String s, int exPrec, int expThres)
    {
		 s="";
		 if( fValue != 0.0f || showZero ) {
			if( iPrecisionMin != int.MinValue && iPrecisionMax !=int.MinValue && iPrecisionMax >= iPrecisionMin )
				{
					s = fValue.ToString(FormatString);
				}
			else if( iFormat + exPrec < 0 )
				s="";
			else s= PlotScale.Format( iFormat, fValue, exPrec );
		 }
		 return( s.Length );
	}

	/// <summary>
	/// Automatic mode, with the step picker choosing the subdivision.
	/// </summary>
	public bool Format( ref double fRangeStart, ref double fRangeEnd, int iRangeP, int iMin, uint iExFlag )
	{
		 return( AutoFormat( ref fRangeStart, ref fRangeEnd, iRangeP, iMin, iExFlag, int.MinValue ) );
	}

	/// <summary>
	/// Count mode: nMajorTicks major steps, each split into nMinorTicks+1 minor intervals; a
	/// negative nMajorTicks falls back to automatic mode. Returns true when alignment moved the
	/// range, which is then written back.
	/// </summary>
	public bool Format( ref double fRangeStart, ref double fRangeEnd, int iRangeP, int iMin, int nMajorTicks, int nMinorTicks, uint iExFlag )
	{
		if( nMajorTicks < 0 )
		{
		    return( AutoFormat( ref fRangeStart, ref fRangeEnd, iRangeP, iMin, iExFlag, nMinorTicks ) );
		}

		bool redraw = false;

		bool bRefresh = (iExFlag & PLTAXIS_FORCE_REFRESH)==PLTAXIS_FORCE_REFRESH;

		// Unset the force refresh bit
		iExFlag = iExFlag & 0xFFFFFFFE;

		// Huh, nothing's changed
		if( fRangeStart == fStart &&
			fRangeEnd == fEnd &&
			nMajorTicks == nMajorTicksLast &&
			nMinorTicks == nMinorTicksLast &&
			iExFlag == iExFlagLast )
		{
		   // The pixel length and iMin affect this mode only through FindNumMinorTicks, which is
		   // reached when nMinorTicks is negative, so only then must they match for the shortcut.
		   if( nMinorTicks < 0 )
		   {
		      if( iRangeP == iRangePLast && iMinLast == iMin && !bRefresh )
		         return( false );
		   }
		   else if( !bRefresh )
		      return( false );
		}

		// If the only thing that changed is the starting point, then shift the values
		bool bShift = (fRangeEnd-fRangeStart) == (fEnd-fStart) && iRangeP   == iRangePLast &&
			      iMin      == iMinLast && nMajorTicks == nMajorTicksLast &&
			      nMinorTicks == nMinorTicksLast && iExFlag == iExFlagLast && !bRefresh;

		if( bShift )
		  {
			double fs = fStart, fe=fEnd; // Kludge, cheap replacement for move semantics
			redraw = Shift( ref fs, ref fe, fRangeStart-fStart, double.NaN, double.NaN );
			fRangeStart = fs; fRangeEnd = fe;
		  }

		fStart       = fRangeStart;
		fEnd         = fRangeEnd;
		ClearLastFormatParams();

		// Remember the format parameters used
		nMajorTicksLast = nMajorTicks;
		nMinorTicksLast = nMinorTicks;
		iRangePLast     = iRangeP;
		iMinLast        = iMin;
		iExFlagLast     = (int)iExFlag;

		if( bShift ) return( redraw );

		// Changes in: fRangeEnd, fRangeStart, iRangeP, or iMin
		//      fStart     fMajorFirst     fEnd
		//        |            |            |
		//        V            V            V
		//  |---------|----|----|----|----|-------|
		//            |<-->|                        fMajorStep
		//  |----|----|-|--|-|--|-|--|-|-|-|-|-|-|-| fMinorStep

		Clear();
		double fRange = Math.Abs(fRangeEnd - fRangeStart);

		 if( fRange <= PLTAXIS_ZERO_TOL )
		      { return( redraw ); }         // so it cannot be formatted

		 int no = nMajorTicks;

		 // Zero major steps abort with the ticks cleared, and more than PLTAXIS_MAX_MAJOR_TICKS
		 // are capped.
		 if( no == 0 )
		      { return( redraw );}

		 if( no > PLTAXIS_MAX_MAJOR_TICKS )
		      { no = PLTAXIS_MAX_MAJOR_TICKS;}

		 nMinor = nMinorTicks;

		 if( nMinor > PLTAXIS_MAX_MINOR_TICKS )
		      { nMinor = PLTAXIS_MAX_MINOR_TICKS;}

		 nMinor++;     // So there are nMinor+1 ticks marks per interval,
		               // note that each always counts the edges.
		 if( Direction() == 1 )
		      redraw |= FormatNumTicks( ref fStart, ref fEnd, iRangeP, iMin, no, ref nMinor,
					ref fMajorStep, ref fMinorStep,
					ref fMajorFirst, ref fMajorLast,
					ref fMinorFirst, ref fMinorLast,
					ref iMinorFirst, ref iMinorLast,
					ref iFormat, ref iPrecisionMin,
					iExFlag );
		 else if( Direction() == -1 )
		     {
				// Descending range: the ends are swapped and each first/last output pair is passed
				// reversed, so the results land in axis order. START alignment bits become END
				// bits.
				uint tmpflag = 0;

				if( ( iExFlag & PLTAXIS_ALIGN_START_TO_MAJOR ) == PLTAXIS_ALIGN_START_TO_MAJOR )
					tmpflag |= PLTAXIS_ALIGN_END_TO_MAJOR;
				if( ( iExFlag & PLTAXIS_ALIGN_START_TO_MINOR ) == PLTAXIS_ALIGN_START_TO_MINOR )
					tmpflag |= PLTAXIS_ALIGN_END_TO_MINOR;

				redraw |= FormatNumTicks( ref fEnd , ref fStart, iRangeP, iMin, no, ref nMinor,
					ref fMajorStep, ref fMinorStep,
					ref fMajorLast, ref fMajorFirst,
					ref fMinorLast, ref fMinorFirst,
					ref iMinorLast, ref iMinorFirst,
					ref iFormat, ref iPrecisionMin,
					tmpflag );
		     }

		 /*   Count the number of major plot tick marks  */
		 nMajor = FindNumMajorTicks( fMajorFirst, fMajorLast, fMajorStep );
		 IndexMinorTicks();

		 // Labeling precision, based the major tick marks, since these always
		 // have precedence over minor tick marks
		 double fMaxTmp;
		 int k = 0;
		 // iPrecisionMin comes from FormatNumTicks, so only iPrecisionMax is derived here, from
		 // the largest major tick magnitude.
		 if( nMajor > 1 ) //Two major along the different direction
		 {
			// Precision is based on the underlying values
			fMaxTmp = Math.Abs(fMajorLast);
			if( Math.Abs(fMajorFirst) > fMaxTmp )  fMaxTmp = Math.Abs(fMajorFirst);

			SignificantDigits( fMaxTmp, ref iPrecisionMax, ref k, ref k, PLTAXIS_MAX_MAJOR_STEP_PRECISION );

		   FormatLabel( fMajorFirst, ref firstLabel, 0, 6 );  // Threshold for exponential formatting increased to 1e6
		   FormatLabel( fMajorLast, ref lastLabel, 0, 6 );
		 }
		 else if(!( double.IsNaN(fMinorStep)||double.IsNaN(fMinorFirst)||double.IsNaN(fMinorLast)||iPrecisionMin==int.MinValue))
		 {
			// The howto: if there's only one major tick, then base the precision
			// on the minor ticks -- with the down side that the minor stepping could be quite small

			// Precision is based on the underlying values
			fMaxTmp = Math.Abs(fMinorLast);
			if( Math.Abs(fMinorFirst) > fMaxTmp )  fMaxTmp = Math.Abs(fMinorFirst);

			// With at most one major tick, iPrecisionMax comes from the largest minor tick
			// magnitude. iPrecisionMin is then replaced by the exponent of the lowest nonzero
			// digit of the minor step.
			SignificantDigits( fMaxTmp, ref iPrecisionMax, ref k, ref k, PLTAXIS_MAX_MAJOR_STEP_PRECISION );
			// Precision is based on the spacing
			SignificantDigits( fMinorStep,  ref k, ref iPrecisionMin, ref k, PLTAXIS_MAX_MAJOR_STEP_PRECISION );
			if( iPrecisionMin > iPrecisionMax )
				iPrecisionMin = iPrecisionMax - PLTAXIS_MAX_MAJOR_STEP_PRECISION + 1;

		   FormatLabel( fMinorFirst, ref firstLabel, 0, 6 );  // Threshold for exponential formatting increased to 1e6
		   FormatLabel( fMinorLast, ref lastLabel, 0, 6 );
		 }
		 else
		 {
			fMinorFirst = double.NaN;
			fMinorLast  = double.NaN;
			iMinorFirst = int.MinValue;
			iMinorLast  = int.MinValue;
			firstLabel = "";
			lastLabel  = "";
		 }

		 if( redraw )
		 {
		   fRangeStart = fStart;
		   fRangeEnd   = fEnd;
		 }

		 return( redraw );
	}


	/// <summary>
	/// Step mode: the major step is given and only rounded or scaled by AdjustStepForRange. Tick
	/// search and labeling then follow the automatic path, and the early-return and shift rules
	/// match the count mode.
	/// </summary>
	public bool Format( ref double fRangeStart, ref double fRangeEnd, int iRangeP, int iMin, double fMajorTick, int nMinorTicks, uint iExFlag )
	{
		bool redraw = false;

		bool bRefresh = (iExFlag & PLTAXIS_FORCE_REFRESH)==PLTAXIS_FORCE_REFRESH;

		// Unset the force refresh bit
		iExFlag = iExFlag & 0xFFFFFFFE;

		// Huh, nothing's changed
		if( fRangeStart == fStart &&
			fRangeEnd == fEnd &&
			fMajorTick == fMajorTickLast &&
			nMinorTicks == nMinorTicksLast &&
			iExFlag   == iExFlagLast )
		{
		   if( nMinorTicks < 0 )
		   {
		      if( iRangeP == iRangePLast && iMinLast == iMin && !bRefresh )
		         return( false );
		   }
		   else if( !bRefresh )
		      return( false );
		}

		// If the only thing that changed is the starting point, then shift the values
		bool bShift = fRangeEnd-fRangeStart == fEnd-fStart && iRangeP   == iRangePLast &&
			      iMin      == iMinLast && fMajorTick == fMajorTickLast &&
			      nMinorTicks == nMinorTicksLast && iExFlag == iExFlagLast && !bRefresh;

		if( bShift )
		  {
			double fs = fStart, fe = fEnd; // Kludge, cheap replacement for move semantics
			redraw = Shift( ref fs, ref fe, fRangeStart-fStart, double.NaN, double.NaN );
			fRangeStart = fs; fRangeEnd = fe;
		  }

		fStart       = fRangeStart;
		fEnd         = fRangeEnd;
		ClearLastFormatParams();
		fMajorTickLast  = fMajorTick;
		nMinorTicksLast = nMinorTicks;
		iRangePLast     = iRangeP;
		iMinLast        = iMin;
		iExFlagLast     = (int)iExFlag;

		if( bShift ) return( redraw );

		// Changes in: fRangeEnd, fRangeStart, iRangeP, or iMin
		//      fStart     fMajorFirst     fEnd
		//        |            |            |
		//        V            V            V
		//  |---------|----|----|----|----|-------|
		//            |<-->|                        fMajorStep
		//  |----|----|-|--|-|--|-|--|-|-|-|-|-|-|-| fMinorStep

		Clear();
		double fRange = Math.Abs(fRangeEnd-fRangeStart);

		 if( fRange <= PLTAXIS_ZERO_TOL )
		 {
			return( redraw );       // It cannot be formatted
		 }

		 fMajorStep = fMajorTick;

		 nMinor = nMinorTicks;

		 if( nMinor > PLTAXIS_MAX_MINOR_TICKS )
		 {
			nMinor = PLTAXIS_MAX_MINOR_TICKS;
		 }

		 nMinor++;     // So there are nMinor+1 ticks marks per interval,
		 	       // note that each always counts the edges.

         	AdjustStepForRange( fRange, iRangeP, iMin, ref fMajorStep, ref nMinor, ref fMinorStep, ref iFormat, ref iPrecisionMin, iExFlag );

	     // AdjustStepForRange has already rounded fMajorStep and set nMinor, fMinorStep, iFormat
	     // and iPrecisionMin before the tick search.
	     if( Direction() == 1 )
	     {
	          redraw |= FindFirstTicks( ref fStart, ref fEnd, fMajorStep, nMinor, ref fMajorFirst, ref fMinorFirst, ref iMinorFirst, iExFlag );
	          redraw |= FindLastTicks ( fStart ,    ref fEnd,  fMajorStep, nMinor, ref fMajorLast,  ref fMinorLast, ref iMinorLast,  iExFlag );
	     }
	     else if( Direction() == -1 )
	     {
		 uint flag = 0;

		  if( ( iExFlag & PLTAXIS_ALIGN_START_TO_MAJOR ) == PLTAXIS_ALIGN_START_TO_MAJOR )
		    flag |= PLTAXIS_ALIGN_END_TO_MAJOR;
		  if( ( iExFlag & PLTAXIS_ALIGN_START_TO_MINOR ) == PLTAXIS_ALIGN_START_TO_MINOR )
		    flag |= PLTAXIS_ALIGN_END_TO_MINOR;

		  redraw |= FindLastTicks ( fEnd,   ref fStart , fMajorStep, nMinor, ref fMajorFirst, ref fMinorFirst, ref iMinorFirst, flag );
		  redraw |= FindFirstTicks( ref fEnd,   ref fStart , fMajorStep, nMinor, ref fMajorLast,  ref fMinorLast,  ref iMinorLast,  flag );
	     }

	     /*   Count the number of major plot tick marks  */
	     nMajor = FindNumMajorTicks( fMajorFirst, fMajorLast, fMajorStep );
	     IndexMinorTicks();

		 int k = 0;
		 if( nMajor > 1 )
		 {
			// Precision is based on the underlying values
			double fMaxTmp = Math.Abs(fMajorLast);
			if( Math.Abs(fMajorFirst) > fMaxTmp )  fMaxTmp = Math.Abs(fMajorFirst);

			SignificantDigits( fMaxTmp,    ref iPrecisionMax, ref k,              ref k, PLTAXIS_MAX_MAJOR_STEP_PRECISION );

		    	FormatLabel( fMajorFirst, ref firstLabel, 0, 6 );  // Threshold for exponential formatting increased to 1e6
		    	FormatLabel( fMajorLast, ref lastLabel, 0, 6 );
		 }
		 else if( !(double.IsNaN(fMinorStep)||double.IsNaN(fMinorFirst)||double.IsNaN(fMinorLast)))
		 {
			// The howto: if there's only one major tick, then base the precision
			// on the minor ticks -- with the down side that the minor stepping could be quite small
			// Precision is based on the spacing

			SignificantDigits( fMinorStep, ref k, ref iPrecisionMin, ref k, PLTAXIS_MAX_MAJOR_STEP_PRECISION );

			// Precision is based on the underlying values
			double max = Math.Abs(fMinorLast);
			if( Math.Abs(fMinorFirst) > max )  max = Math.Abs(fMinorFirst);

			// This call also overwrites iPrecisionMin with the exponent of the lowest nonzero
			// digit of the largest minor tick magnitude.
			SignificantDigits( max, ref iPrecisionMax, ref iPrecisionMin, ref k, PLTAXIS_MAX_MAJOR_STEP_PRECISION );
			if( iPrecisionMin > iPrecisionMax )
				iPrecisionMin = iPrecisionMax - PLTAXIS_MAX_MAJOR_STEP_PRECISION + 1;


		   FormatLabel( fMinorFirst, ref firstLabel, 0, 6 );
		   FormatLabel( fMinorLast,  ref lastLabel,  0, 6 );
		 }
		 else
		 {
			fMinorFirst = double.NaN;
			fMinorLast  = double.NaN;
			iMinorFirst = int.MinValue;
			iMinorLast  = int.MinValue;
			firstLabel = "";
			lastLabel  = "";
		 }


		 if( redraw )
		 {
		   fRangeStart = fStart;
		   fRangeEnd   = fEnd;
		 }

		 return( redraw );
	}





	/// <summary>
	/// Formats for a given pixel length and font and returns the tick layout and labels through the
	/// ref parameters. Horizontal axes measure label widths and vertical axes sum label heights;
	/// both reformat until the labels fit.
	/// </summary>
	public bool Format(bool bHorizontalAxis, double start, double end, int pixels, Font font,
			   ref double startMajorTick, ref double majorTickIncrement, ref int numMajorTicks,
			   ref double startMinorTick, ref double minorTickIncrement, ref int numMinorTicks, ref ArrayList majorTickLabels, Graphics g )
	{
		if( bHorizontalAxis )
			return AutoFormatHorizontalAxis(start, end, pixels, font, ref startMajorTick,
							ref majorTickIncrement, ref numMajorTicks,
							ref startMinorTick, ref minorTickIncrement, ref numMinorTicks, ref majorTickLabels, g );
		else
			return AutoFormatVerticalAxis(start, end, pixels, font, ref startMajorTick,
						      ref majorTickIncrement, ref numMajorTicks,
						      ref startMinorTick, ref minorTickIncrement, ref numMinorTicks, ref majorTickLabels );
	}

	/// <summary>
	/// Starts in automatic mode (-1 steps) with iMin 10. While the summed label widths plus padding
	/// exceed the axis, it asks for a major step count two below the major tick count just
	/// produced. A request of 0 makes Format return with the ticks cleared, so NumTicks is 0 and
	/// the method returns false.
	/// </summary>
	private bool AutoFormatHorizontalAxis( double
		 start, double end, int pixels, Font font, ref double startMajorTick, ref double majorTickIncrement, ref int numMajorTicks,
		 ref double startMinorTick, ref double minorTickIncrement, ref int numMinorTicks, ref ArrayList majorTickLabels, Graphics g )
	{
		bool repeat = false;
		bool done = false;

		int  nMajorSteps  =  -1;
		int  nMinorSteps  =  -1;
		int  repeatSteps  =  -1;

		while( !done )
		{
				int tempStringWidth = 0;

				majorTickLabels.Clear();

				Format( ref start, ref end, pixels, 10, nMajorSteps, nMinorSteps, 0);

				int numTicks = NumTicks();
				if( numTicks <= 0 )
				    return( false );

				startMinorTick     = FirstMinorTick;
				minorTickIncrement = MinorStep;
				startMajorTick     = FirstMajorTick;
				majorTickIncrement = MajorStep;
				numMinorTicks      = NumTicks();
				double lastMajorTick         = LastMajorTick;
				numMajorTicks = nMajor;

				// repeatSteps keeps the last nonzero major count, which becomes the minor count of
				// the next pass.
				if( numMajorTicks != 0 )
					repeatSteps = numMajorTicks;

				Point ptOffset = new Point(0,0);
				bool bLab_NotTicks = false;
				double iter = 0.0;
				if( numTicks > 0 )
				  {
					  for( int n = 0; n < numTicks; ++ n )
					  {
						bool isMajor = false;
						if( GetTickAt( n, ref iter, ref isMajor, ref bLab_NotTicks ) )
						{
						  if( bLab_NotTicks )
						  {
								string strMajor = "";
								FormatLabel( iter, ref strMajor, 0, (int)font.SizeInPoints );
								StringFormat stringformat = new StringFormat();
								stringformat.Alignment = StringAlignment.Center;
								stringformat.LineAlignment = StringAlignment.Center;
								int width = 0;
								// Without a Graphics object, the width is estimated as the font
								// size in points times the character count.
								if( g != null )
								{
									SizeF stringSize =g.MeasureString(strMajor, font, new PointF(0,0), stringformat);
									width = Convert.ToInt32(stringSize.Width);
								}
								else
								{
									width = (int)(font.SizeInPoints*strMajor.Length);
								}
								tempStringWidth += width;
								majorTickLabels.Add( strMajor );
						  }
						}
					 }
				  }

				  tempStringWidth += SPACER_X;
				if( tempStringWidth > pixels - SPACER_X)
				  {
					  nMajorSteps   = numMajorTicks - 2;
					  if( nMajorSteps < 0 ) nMajorSteps = 0;
					  nMinorSteps   =  repeatSteps;
				  }
				  else
				  {
					  done = true;
				  }
		}

	   return( repeat );
	}

	/// <summary>
	/// The same retry loop for a vertical axis, without Graphics: each label's height is the font
	/// size in points, and a retry uses half of the last nonzero total tick count as the minor
	/// count.
	/// </summary>
	private bool AutoFormatVerticalAxis( double
		 start, double end, int pixels, Font font, ref double startMajorTick, ref double majorTickIncrement, ref int numMajorTicks,
		 ref double startMinorTick, ref double minorTickIncrement, ref int numMinorTicks, ref ArrayList majorTickLabels )
	{
		bool repeat = false;
		bool done = false;

		int  nMajorSteps  =  -1;
		int  nMinorSteps  =  -1;
		int  nRepeatStep  =  -1;

		while( !done )
		  {
				int tempStringHeigth = 0;

				majorTickLabels.Clear();

				Format( ref start, ref end, pixels, 10, nMajorSteps, nMinorSteps, 0);

				int numTicks = NumTicks();
				if( numTicks <= 0 ) return( false );

				startMinorTick     = FirstMinorTick;
				minorTickIncrement = MinorStep;
				startMajorTick     = FirstMajorTick;
				majorTickIncrement = MajorStep;
				numMinorTicks      = NumTicks();

				if( numMinorTicks != 0 )
		  			nRepeatStep =  numMinorTicks;

				double lastMajorTick =  LastMajorTick;
				numMajorTicks        =  nMajor;

				Point ptOffset = new Point(0,0);
				bool bLab_NotTicks = false;
				double iter = 0.0;
				for( int n = 0; n < numTicks; ++ n )
				  {
					bool isMajor=false;
					if( GetTickAt( n, ref iter, ref isMajor, ref bLab_NotTicks ) )
					  {
						if( bLab_NotTicks )
						  {
							string strMajor = "";
							FormatLabel( iter, ref strMajor, 0, (int)font.SizeInPoints );
							int height = (int)(font.SizeInPoints);
							tempStringHeigth += height;
							majorTickLabels.Add( strMajor );
						  }
					  }
				  }

				// Half a label height is taken off the sum before it is compared with the axis
				// length.
				tempStringHeigth -= (int)font.SizeInPoints/2;

				// Remember, we want the tightest fit now.
				if( tempStringHeigth > pixels )
				  {
					  nMajorSteps   = numMajorTicks - 2;
					  if( nMajorSteps < 0 ) nMajorSteps = 0;
					  nMinorSteps   =  nRepeatStep/2;
				  }
				  else
				  {
					  done = true;
				  }
		}

		return( repeat );

	}

    /// <summary>
    /// Converts the raw indices from FindFirstTicks and FindLastTicks into positions counted from
    /// the first major tick. iMinorFirst stays as is, and iMinorLast becomes its magnitude plus
    /// (nMajor-1)*nMinor. Example: nMinor 5, major ticks 0, 1, 2 and raw indices -2 and -2 give -2
    /// and 12. It also zeroes nMajor when a major end is missing.
    /// </summary>
    private void IndexMinorTicks()
    {
		 if( nMajor < 0 || double.IsNaN( fMajorFirst ) || double.IsNaN( fMajorLast ) )
		 {
			fMajorFirst = double.NaN;
			fMajorLast  = double.NaN;
			nMajor      = 0;
		 }
		if( nMinor <= 0 )
		{
			return;
		}

		 // Raw indices are never positive, so a positive one fails this test. A second call on
		 // already converted indices can therefore wipe the minor ticks.
		 if( nMinor <= 0 || iMinorFirst > 0 || iMinorLast > 0 ||
			iMinorFirst == int.MinValue || iMinorLast == int.MinValue || double.IsNaN( fMinorFirst ) || double.IsNaN( fMinorLast ) )
		 {
			// Invalidate the minor tick settings
			fMinorFirst = double.NaN;
			fMinorLast  = double.NaN;
			iMinorFirst = int.MinValue;
			iMinorLast  = int.MinValue;
			return;
		 }

		 // The first minor tick for the first interval is always marked with
		 // the "0" index, but we update the index positions to be consistent
		 // with the entire scheme
		 if( nMajor == 0 )
		 {
			// No major tick: the minor ticks lie inside one major interval. Example: step 1, n 5
			// and range 0.1 to 0.5 give raw indices -4 (tick 0.2) and -2 (tick 0.4). iMinorLast
			// becomes 2 - 5 + 4 = 1, so the ticks are numbered 0 and 1.
			iMinorLast *= -1;
			iMinorLast -= nMinor;
			iMinorLast -= iMinorFirst;
			iMinorFirst = 0;
			return;
		 }
		 else if( nMajor > 0 )
		 {
			iMinorLast *= -1;
			iMinorLast += ( nMajor - 1) * nMinor;
		 }

		return;
	}


	/// <summary>
	/// Rounds a given major step to PLTAXIS_MAX_MAJOR_STEP_PRECISION significant digits, optionally
	/// rescales it by powers of ten, and sets the minor step and a label decimal count. Returns
	/// true if it rescaled.
	/// </summary>
	private bool AdjustStepForRange( double range, int iRangeP, int iMin,
				     ref double fMajorTick, ref int nMinorSteps,
				     ref double pMinorStep, ref int pFormat, ref int pPrecisionMin, uint align )
	{
		bool adjusted = false;
		pMinorStep = double.NaN;
		pFormat    = 1;
		pPrecisionMin    = int.MinValue;

		 range = Math.Abs(range);

		 double maj    = Math.Abs(fMajorTick);

		 int exp          =0;
		 int tempPrecisionMin   =0;
		 // This local shadows the field iFormat; the field is set only by the caller, through
		 // pFormat.
		 int iFormat      =0;

		 // Round according to significant figures
		 SignificantDigits( maj, ref exp, ref iFormat, ref iFormat, PLTAXIS_MAX_MAJOR_STEP_PRECISION);
		 // Rounds to three significant digits: 1234.5 gives exp 3, tempPrecisionMin 1 and a step
		 // of 1230.
		 tempPrecisionMin = exp - PLTAXIS_MAX_MAJOR_STEP_PRECISION + 1;
		 maj =  (double)((System.Math.Floor(maj/ System.Math.Pow(10,tempPrecisionMin) + 0.5))* System.Math.Pow(10,tempPrecisionMin));

		 bool bScale = (align & PLTAXIS_SCALE_MAJOR_STEP) == PLTAXIS_SCALE_MAJOR_STEP;
		 // Example: range 100 with step 1 needs 100 steps, over 32, so the step becomes 10.
		 // Multiplying by 10 from a ratio above 32 leaves one above 3.2, so the second loop cannot
		 // undo the first.
		 if( bScale )
		   {
		      if( (int)Math.Ceiling( range/maj ) > PLTAXIS_MAX_MAJOR_TICKS )
			   {
	              while( (int)Math.Ceiling( range/maj) >PLTAXIS_MAX_MAJOR_TICKS )
		              maj *= 10;
		          adjusted = true;
			   }
		      if( (int)Math.Floor( range/maj ) < 2 )
			   {
	              while( (int)Math.Floor( range/maj) < 2 )
		              maj /= 10;
		          adjusted = true;
			   }
		   }


		 int nMinor = nMinorSteps;

		  // More than PLTAXIS_MAX_MINOR_TICKS+1 intervals are capped. Fewer than 1 uses
		  // FindNumMinorTicks, which gives 1.
		  if( nMinor >= PLTAXIS_MAX_MINOR_TICKS + 1 )
		  {
			nMinor = PLTAXIS_MAX_MINOR_TICKS + 1;
		  }
		  else if( nMinor < 1 )
		  {
			nMinor = FindNumMinorTicks( range, maj, iRangeP, iMin );
		  }

		 double min   = maj / nMinor;

		 // Labeling mode
		 int first = 0;
		 int last  = 0;
		 SignificantDigits( maj, ref first, ref last, ref iFormat, PLTAXIS_MAX_MAJOR_STEP_PRECISION );

		 int format;
		 // Decimal count: 0 for a leading exponent of 6 or more, 1 for one from 0 to 5, otherwise
		 // minus the leading exponent capped at 6, plus one per extra significant digit. Example:
		 // first -2 and last -3 give 2 + 1 = 3.
		 if( first >= 6 )
			format = 0;
		 else if( first >= 0 )
			format = 1;
		 else
		 {
			int spread = first - last + 1;
			format = -1*first;
			if( format > 6 )
				format = 6;
			if( spread > 1 )
				format += spread - 1;
		 }

		 pFormat = format;
		 fMajorTick = maj;
		 nMinorSteps= nMinor;
		 pMinorStep     = min;
		 pPrecisionMin= last;

		return( adjusted );
	}



  } // End of class PlotAxis
} // namespace end
