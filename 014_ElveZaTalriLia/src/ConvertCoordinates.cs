/*
 * Converts points between a floating-point world rectangle and an integer logical rectangle, and
 * clips line segments to a rectangle. The constructor stores both bounding rectangles and calls
 * CalcExtents, which derives the origins and scale factors that the conversion methods then read
 * from the public fields. World Y is flipped: the world rectangle's Y maps to the logical
 * rectangle's Bottom through a negative Y scale. Clipped calls Outcode on each pass and moves an
 * outside endpoint onto an edge until the segment is accepted or rejected.
 */
using System.Drawing;

namespace ElveZa.TalriLia
{
    public class ConvertCoordinates
    {
        public double xScale = 0;
        public double yScale = 0;
        public PointF wpOrig = new PointF(0,0);
        public PointF wpExt = new PointF(0, 0);
        public Point lpExt = new Point(0, 0);
        public Point lpOrig = new Point(0, 0);
        public RectangleF bWP = new RectangleF(0, 0, 0, 0);
        public Rectangle bLP = new Rectangle(0, 0, 0, 0);

        public ConvertCoordinates(Rectangle boundingLP, RectangleF boundingWP)
        {
            bWP = boundingWP;
            bLP = new Rectangle(boundingLP.X, boundingLP.Y, boundingLP.Width, boundingLP.Height);

            // A zero width or height would give a scale of zero; Inflate(1, 1) grows every side by
            // one, so X=5, Width=0 becomes X=4, Width=2.
            if (bLP.Width == 0 || bLP.Height == 0)
                bLP.Inflate(1, 1);

            CalcExtents();
        }
        public int WPXtoLPX(double x)
        {
            return (int)((x - wpOrig.X) * xScale) + lpOrig.X;
        }
        public int WPYtoLPY(double y)
        {
            return (int)((y - wpOrig.Y) * yScale) + lpOrig.Y;
        }

        public Point WPtoLP(PointF wp)
        {
            PointF wpPrime = new PointF(wp.X, wp.Y);
            CalcWPOffset(ref wpPrime);
            int lpX = ToIntSaturated(System.Math.Truncate(wpPrime.X * xScale) + lpOrig.X);
            int lpY = ToIntSaturated(System.Math.Truncate(wpPrime.Y * yScale) + lpOrig.Y);
            // After truncation and saturation, results at or beyond ±2,147,000,000 are replaced by
            // ±21,470,000 rather than kept at the int limits.
            if (lpX >= 2147000000)
                lpX = 21470000;
            if (lpX <= -2147000000)
                lpX = -21470000;
            if (lpY >= 2147000000)
                lpY = 21470000;
            if (lpY <= -2147000000)
                lpY = -21470000;

            return new Point(lpX, lpY);
        }

        private static int ToIntSaturated(double v)
        {
            if (v >= int.MaxValue)
                return int.MaxValue;
            if (v <= int.MinValue)
                return int.MinValue;
            return (int)v;
        }

        public PointF LPtoWP(Point lp)
        {
            // Inverse of WPtoLP: removes the logical origin and divides by the scale, then CalcWP
            // adds the world origin back.
            float wpX =  (float) ((lp.X - lpOrig.X) / xScale); 
            float wpY =  (float) ((lp.Y - lpOrig.Y) / yScale);

            PointF wp = new PointF(wpX, wpY);
            CalcWP(ref wp);
            return wp;
        }

        protected void CalcWP(ref PointF wp)
        {
            wp.X += wpOrig.X;
            wp.Y += wpOrig.Y;
        }

        protected void CalcExtents()
        {
            wpOrig.X = bWP.Left;
            wpOrig.Y = bWP.Y;

            double width = bWP.Width;
            double height = bWP.Height;

            // Worked case: world (0, 0, 10, 5) and logical (0, 0, 100, 50) give xScale 10, yScale
            // 50 / -5 = -10 and lpOrig (0, 50), so world (2, 1) maps to logical (20, 40), and
            // LPtoWP maps it back.
            lpExt.X = bLP.Width;
            lpExt.Y = bLP.Height;
            wpExt.X = (float) width;
            wpExt.Y = (float) - height;
            lpOrig.X = bLP.Left;
            lpOrig.Y = bLP.Bottom;

            xScale = lpExt.X / (double)wpExt.X;
            yScale = lpExt.Y / (double)wpExt.Y;
        }

        protected void CalcWPOffset(ref PointF offsetWP)
        {
            offsetWP.X -= wpOrig.X;
            offsetWP.Y -= wpOrig.Y;
        }

        #region Coordinate system Geometry

        /// <summary>
        /// Bits: 1 when Y is beyond Bottom, 2 before Top, 4 beyond Right, 8 before Left; 0 means
        /// inside or on an edge.
        /// </summary>
        public int Outcode(PointF pt, RectangleF reg)
        {
            int code = 0;

            if (pt.Y > reg.Bottom)
                code |= 1;
            else if (pt.Y < reg.Top)
                code |= 2;

            if (pt.X > reg.Right)
                code |= 4;
            else if (pt.X < reg.Left)
                code |= 8;
            
            return code;
        }
        /// <summary>
        /// Cohen–Sutherland clipping: returns true when part of the segment lies in reg, with pt1
        /// and pt2 rewritten in place to the clipped ends, possibly in swapped order; on false the
        /// points may already have been moved.
        /// </summary>
        public bool Clipped(ref PointF pt1, ref PointF pt2, RectangleF reg)
        {
            bool finished = false;
            bool visible = false;

            while (!finished)
            {
                int outcode1 = Outcode(pt1, reg);
                int outcode2 = Outcode(pt2, reg);

                // A bit shared by both codes puts both ends beyond the same edge, so nothing is
                // visible.
                if ((outcode1 & outcode2) != 0)
                    finished = true;
                else if ((outcode1 | outcode2) == 0)
                {
                    visible = true;
                    finished = true;
                }
                else
                {
                    // Swapping makes pt1 the outside end, so the edge cases below only ever move
                    // pt1.
                    if (outcode1 == 0)
                    {
                        float temp = pt1.X;
                        pt1.X = pt2.X;
                        pt2.X = temp;
                        temp = pt1.Y;
                        pt1.Y = pt2.Y;
                        pt2.Y = temp;
                        int tempCode = outcode1;
                        outcode1 = outcode2;
                        outcode2 = tempCode;
                    }
                    if ((outcode1 & 0x1) == 0x1)
                    {
                        // Similar triangles give the crossing with Bottom: pt1 (0, 20), pt2 (10,
                        // 0), Bottom 10 gives X = 0 + 10 × (10 − 20) / (0 − 20) = 5. The divisor
                        // is nonzero because pt2 cannot also carry bit 1 here.
                        pt1.X += (pt2.X - pt1.X) * (reg.Bottom - pt1.Y) / (pt2.Y - pt1.Y);
                        pt1.Y = reg.Bottom;
                    }
                    else if ((outcode1 & 0x2) == 0x2)
                    {
                        pt1.X += (pt2.X - pt1.X) * (reg.Top - pt1.Y) / (pt2.Y - pt1.Y);
                        pt1.Y = reg.Top;
                    }
                    else if ((outcode1 & 0x4) == 0x4)
                    {
                        pt1.Y += (pt2.Y - pt1.Y) * (reg.Right - pt1.X) / (pt2.X - pt1.X);
                        pt1.X = reg.Right;
                    }
                    else if ((outcode1 & 0x8) == 0x8)
                    {
                        pt1.Y += (pt2.Y - pt1.Y) * (reg.Left - pt1.X) / (pt2.X - pt1.X);
                        pt1.X = reg.Left;
                    }
                }
            }
            return visible;
        }

        #endregion
    }
}
