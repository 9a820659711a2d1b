/*
 * Holds a series of float (x, y) pairs read from binary streams and implements the Data2D contract
 * over one growing array. The constructor deserializes a header of four bounds followed by pairs,
 * and bytes after the last whole pair are kept by the base class for the next Append. AppendData
 * rebuilds the array with the old pairs plus the new ones and returns the bounds of the new data.
 * The bound fields stay NaN until a getter finds them so and runs CalcMinMax. Lookups scan X
 * linearly and only bracket x when X ascends.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;

namespace ElveZa.TalriLia
{
    public class Data2DDownload : Data2D
    {
        #region variables
        /// <summary>
        /// Set by Serialize in the constructor; AppendData copies from it.
        /// </summary>
        private PointF[] points;

        protected float xMin = float.NaN;
        protected float xMax = float.NaN;
        protected float yMin = float.NaN;
        protected float yMax = float.NaN;

        #endregion

        public Data2DDownload(Stream downloadStream)
        {
            Serialize(downloadStream, SerializeDir.FromStream);
        }

        protected override RectangleF AppendData(Stream stream)
        {
            // The pair count comes from the whole Length at eight bytes per pair: 20 bytes give
            // 2.5, floored to 2.
            double streamSize = ((double)stream.Length) / (2 * sizeof(float));
            long bufLen = Convert.ToInt64(Math.Floor(streamSize));
            RectangleF bounds = new RectangleF(0, 0, 0, 0);
            long numPts = bufLen;
            if (numPts > 0)
            {
                float minX = float.MaxValue;
                float maxX = float.MinValue;
                float minY = float.MaxValue;
                float maxY = float.MinValue;
                BinaryReader reader = new BinaryReader(stream);
                PointF[] oldPoints = points;
                int offset = oldPoints.Length;
                points = new PointF[numPts + oldPoints.Length];
                points.Initialize();
                Array.Copy(oldPoints, points, oldPoints.Length);

                // Seeding with the last existing point makes the returned bounds also cover the
                // step from old data to new.
                if (offset > 0)
                {
                    minX = Math.Min(minX, points[offset - 1].X);
                    maxX = Math.Max(maxX, points[offset - 1].X);
                    minY = Math.Min(minY, points[offset - 1].Y);
                    maxY = Math.Max(maxY, points[offset - 1].Y);
                }

                for (int i = 0; i < numPts; i++)
                {
                    points[offset].X = reader.ReadSingle();
                    points[offset].Y = reader.ReadSingle();
                    minX = Math.Min(minX, points[offset].X);
                    maxX = Math.Max(maxX, points[offset].X);
                    minY = Math.Min(minY, points[offset].Y);
                    maxY = Math.Max(maxY, points[offset].Y);
                    ++offset;
                }

                // Only the returned rectangle changes; the cached xMin, xMax, yMin and yMax fields
                // keep their values.
                bounds.X = minX;
                bounds.Y = minY;
                bounds.Width = Math.Abs(maxX - minX);
                bounds.Height = Math.Abs(maxY - minY);
            }
            return bounds;
        }

        #region Data2D Members
 
        public override void Serialize(Stream stream, SerializeDir dir)
        {
            switch (dir)
            {
                case SerializeDir.FromStream:
                    BinaryReader reader = new BinaryReader(stream);
                    // Header values are stored as read; a NaN here leaves that bound to
                    // CalcMinMax.
                    xMin = reader.ReadSingle();
                    xMax = reader.ReadSingle();
                    yMin = reader.ReadSingle();
                    yMax = reader.ReadSingle();

                    // Both operands are integers, so the division already drops the remainder: 28
                    // bytes left give 3 pairs, and CreateStreamOverflow keeps the last 4.
                    double streamSize = (stream.Length - stream.Position) / (2 * sizeof(float));
                    long bufLen = Convert.ToInt64(Math.Floor(streamSize));
                    long numPts = bufLen;

                     points = new PointF[numPts];
                    points.Initialize();
                    for (long i = 0; i < numPts; i++)
                    {
                        points[i].X = reader.ReadSingle();
                        points[i].Y = reader.ReadSingle();
                    }
                    CreateStreamOverflow(stream);
                    break;
                case SerializeDir.ToStream:
                    BinaryWriter writer = new BinaryWriter(stream);
                    // Writes the same layout FromStream reads: four bound floats, then X and Y for
                    // each point.
                    writer.Write(xMin);
                    writer.Write(xMax);
                    writer.Write(yMin);
                    writer.Write(yMax);
 
                    foreach (PointF p in points)
                    {
                        writer.Write(p.X);
                        writer.Write(p.Y);
                    }
                    break;
            }

        }

        public override int Count
        {
            get
            {
                return points.Length;
            }
        }

        public override PointF this[int index]
        {
            get
            {
                return points[index];
            }
        }
        public override float Y(int x)
        {
            return points[x].Y;
        }

        public override float Y(double x)
        {
            // ndx becomes the point before the first X greater than x; if x is before the first X,
            // or no X exceeds it, ndx ends at -1 and NaN is returned. Points (0, 0) and (2, 4)
            // with x = 1 give ndx 0, slope 2, intercept 0, result 2.
            int ndx = 0;
            for (int i = 0; i < Count; i++)
            {
                if (X(i) > x)
                {
                    ndx = i;
                    break;
                }
            }
            --ndx;
            if (ndx < 0)
                return float.NaN;
            if (ndx >= points.Length)
                return points[points.Length].Y;
            float m = (points[ndx + 1].Y - points[ndx].Y) / (points[ndx + 1].X - points[ndx].X);
            float b = points[ndx].Y - (m * points[ndx].X);
            return (float)x * m + b;
        }
        public override float X(int x)
        {
            return points[x].X;
        }

        public override float X(double y)
        {
            return float.NaN;
        }
        public override float XMin
        {
            get
            {
                if (float.IsNaN(xMin))
                    CalcMinMax();
                return xMin;
            }
            set{ xMin = value; }
        }
 
        public override float XMax
        {
            get
            {
                if (float.IsNaN(xMax))
                    CalcMinMax();
                return xMax;
            }
            set{ xMax = value; }
        }
        public override float YMin
        {
            get
            {
                if (float.IsNaN(yMin))
                    CalcMinMax();
                return yMin;
            }
                set{ yMin = value; } 
        }

        public override float YMax
        {
            get
            {
                if (float.IsNaN(yMax))
                    CalcMinMax();
                return yMax;
            }
            set{ yMax = value; }
        }

        public override IEnumerator GetEnumerator()
        {
            return points.GetEnumerator();
        }

        /// <summary>
        /// Returns the index before the first X greater than x, clamped to 0, or the last index
        /// when none is greater; an empty series gives -1.
        /// </summary>
        public override int LowIndexOfValue(double x)
        {
            for (int i = 0; i < Count; i++)
            {
                if (X(i) > x)
                    return Math.Max(0 ,i - 1);
            }
            return Count - 1;
        }
        public override int HighIndexOfValue(double x)
        {
            // The scan stops one short of the end, since the last index is returned anyway when no
            // earlier X is greater.
            for (int i = 0; i < Count - 1; i++)
            {
                if (X(i) > x)
                    return i;
            }
            return Count - 1;
        }
        public override int ClosestIndexOfValue(double x)
        {
            int lo = LowIndexOfValue(x);
            int hi = HighIndexOfValue(x);
            // With X 0, 2, 4 and x = 1, lo is 0 and hi is 1; the distances tie at 1, and ties go
            // to hi.
            if ((x - X(lo)) < (X(hi) - x))
                return lo;
            return hi;
         }

        #endregion
        /// <summary>
        /// Fills every bound that is NaN from the first point and widens bounds already set, so a
        /// header value is kept if the data lies inside it. One call updates all four fields.
        /// </summary>
        protected void CalcMinMax()
        {
            if (points != null)
            {
                for (int i = 0; i < points.Length; i++)
                {
                    xMin = (float.IsNaN(xMin))? X(i) : Math.Min(xMin, X(i));
                    xMax = (float.IsNaN(xMax))? X(i) : Math.Max(xMax, X(i));
                    yMin = (float.IsNaN(yMin))? Y(i) : Math.Min(yMin, Y(i));
                    yMax = (float.IsNaN(yMax))? Y(i) : Math.Max(yMax, Y(i));
                }
            }
        }
    }
}
