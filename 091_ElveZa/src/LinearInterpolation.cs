namespace ElveZa
{
    // It's just interpolate in a two-dimensional linear space.
    public class LinearInterpolation
    {
        // Found the points 1)( X1, Y1 ) , and 2)( X2 , Y2 )
        public LinearInterpolation ( float x1, float y1, float x2, float y2 )
        {
            X1 = x1;
            Y1 = y1;
            X2 = x2;
            Y2 = y2;

	     CommonConstruct(  );
        }

        // copy constructor
        public LinearInterpolation ( LinearInterpolation interPol )
        {
	     X1 = interPol.X1;
            Y1 = interPol.Y1;
            X2 = interPol.X2;
            Y2 = interPol.Y2;

	     CommonConstruct(  );
        }

        // Common construct
        private void CommonConstruct(  )
	    {
	         ComputeSlope();
	         ComputeIntercept();
	    }

        // Drive slope.
        private void ComputeSlope ()
        {
            // If X1 equals X2 the float division yields infinity or NaN rather than throwing, and
            // both results then propagate to YValue and XValue.
            slope = ( Y2 - Y1 ) / ( X2 - X1 );
        }

        // Drive X intercept
        private void ComputeIntercept()
        {
            // This is the Y value at X equal zero; for points (1,3) and (3,7) it gives (3*3-7*1)/2
            // = 1, matching slope 2.
            intercept = ( Y1 * X2 - Y2 * X1 ) / ( X2 - X1 );
        }

        // getters
        public float Slope { get { return slope; } }
        public float YIntercept { get { return intercept; } }

        // Compute Y from X.
        public float YValue ( float xValue )
        {
            return slope * xValue + intercept;
        }

        public float XValue ( float yValue )
        {
            // A horizontal line has slope zero, so this returns infinity or NaN instead of
            // failing.
            return ( yValue - intercept ) / slope;
        }

        private float slope     ;
        private float intercept ;
        private float X1        ;
        private float X2        ;
        private float Y1        ;
        private float Y2        ;
    } // class

} // namespace   // LinearInterpolation.cs
