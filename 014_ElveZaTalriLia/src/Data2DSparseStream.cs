/*
 * Holds float (x, y) pairs like the download series, but the stream constructor reads bare pairs
 * with no header, and a second constructor allocates a fixed number of zero points for SetPoint to
 * fill. Y bounds are updated as points arrive, starting from MaxValue and MinValue sentinels,
 * while X bounds stay NaN until CalcMinMax runs. Append, through the base class, grows the array
 * and rescans bounds; Serialize writes and reads a four-float header followed by the pairs.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;

namespace ElveZa.TalriLia
{
    public class Data2DSparseStream : Data2D
    {
        #region variables
        private PointF[] points;
        /// <summary>
        /// Keeps the first numPts points; numPts above the current count makes Array.Copy throw.
        /// Bounds are not recomputed.
        /// </summary>
        public void Trucate(int numPts)
        {
            if (points != null)
            {
                PointF[] oldPoints = points;
                points = new PointF[numPts];
                points.Initialize();
                Array.Copy(oldPoints, points, numPts);
            }
        }
        protected float xMin = float.NaN;
        protected float xMax = float.NaN;
        protected float yMin = float.NaN;
        protected float yMax = float.NaN;

        #endregion

        public Data2DSparseStream(Stream stream)
        {
            // Eight bytes per pair over the whole Length: 20 bytes give 2 pairs, and the 4 left
            // over go to streamOverflow.
            double streamSize = ((double)stream.Length) / (2 * sizeof(float));
            long bufLen = Convert.ToInt64(Math.Floor(streamSize));

            BinaryReader reader = new BinaryReader(stream);
            // Sentinels rather than NaN, so the Y getters never recompute; with no pairs they stay
            // at MaxValue and MinValue.
            yMin = float.MaxValue;
            yMax = float.MinValue;

            points = new PointF[bufLen];
            points.Initialize();
            for (int i = 0; i < points.Length; i++)
            {
                points[i].X = reader.ReadSingle();
                points[i].Y = reader.ReadSingle();
                yMin = Math.Min(yMin, points[i].Y);
                yMax = Math.Max(yMax, points[i].Y);
            }
            CreateStreamOverflow(stream);
        }
        public Data2DSparseStream(int numPts)
        {
            // Points start as (0, 0); the Y bounds ignore them until SetPoint or AppendData
            // supplies values.
            yMin = float.MaxValue;
            yMax = float.MinValue;

            points = new PointF[numPts];
            points.Initialize();
        }
 
        protected override RectangleF AppendData(Stream stream)
        {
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
                    
                    // Updates the series-wide Y bounds as well as the local ones that feed the
                    // returned rectangle.
                    yMin = Math.Min(yMin, points[offset].Y);
                    yMax = Math.Max(yMax, points[offset].Y);

                    minX = Math.Min(minX, points[offset].X);
                    maxX = Math.Max(maxX, points[offset].X);
                    minY = Math.Min(minY, points[offset].Y);
                    maxY = Math.Max(maxY, points[offset].Y);
                    ++offset;
                }

                bounds.X = minX;
                bounds.Y = minY;
                bounds.Width = Math.Abs(maxX - minX);
                bounds.Height = Math.Abs(maxY - minY);
            }
            // Runs even when nothing was read; it rescans every point, so zero points never set by
            // SetPoint pull the Y bounds toward 0, and X bounds still NaN take the first point's
            // X.
            CalcMinMax();
            return bounds;
        }
        /// <summary>
        /// NaN bounds take the first point's value; others are only widened, so bounds never shrink
        /// here.
        /// </summary>
        protected void CalcMinMax()
        {
            if (points != null)
            {
                for (int i = 0; i < points.Length; i++)
                {
                    xMin = (float.IsNaN(xMin)) ? X(i) : Math.Min(xMin, X(i));
                    xMax = (float.IsNaN(xMax)) ? X(i) : Math.Max(xMax, X(i));
                    yMin = (float.IsNaN(yMin)) ? Y(i) : Math.Min(yMin, Y(i));
                    yMax = (float.IsNaN(yMax)) ? Y(i) : Math.Max(yMax, Y(i));
                }
            }
        }
        #region Data2D Members
 
        public override void Serialize(Stream stream, SerializeDir dir)
        {
            switch (dir)
            {
                case SerializeDir.FromStream:
                    BinaryReader reader = new BinaryReader(stream);
                    xMin = reader.ReadSingle();
                    xMax = reader.ReadSingle();
                    yMin = reader.ReadSingle();
                    yMax = reader.ReadSingle();

                    long numBytesLeft = (stream.Length - stream.Position);
                    // Integer division: remaining bytes over 8, with the remainder left for
                    // CreateStreamOverflow.
                    long numPtsLeft = numBytesLeft/ (2 * sizeof(float));

                    points = new PointF[numPtsLeft];
                    points.Initialize();
                    for (long i = 0; i < numPtsLeft; i++)
                    {
                        points[i].X = reader.ReadSingle();
                        points[i].Y = reader.ReadSingle();
                    }
                    CreateStreamOverflow(stream);
                    break;
                case SerializeDir.ToStream:
                    BinaryWriter writer = new BinaryWriter(stream);
                    // Writes the header FromStream expects, then X and Y per point; a stream read
                    // by the bare-pair constructor has a different layout.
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

        public void SetPoint(int iNdx , float x , float y)
        {
            // Indexes at or past the end are ignored; a negative index throws. Y bounds only grow,
            // so overwriting a point never shrinks them, and X bounds are not touched.
            if(iNdx  < points.Length)
            {
                points[iNdx].X = x;
                points[iNdx].Y = y;
                yMin = Math.Min(y, yMin);
                yMax = Math.Max(y, yMax);
            }
        }

        public override IEnumerator GetEnumerator()
        {
            return points.GetEnumerator();
        }


        public override PointF this[int index]
        {
            get { return points[index]; }
        }

        public override int Count
        {
            get{ return points.Length; }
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

        public override float Y(int x)
        {
            return points[x].Y;
        }

        public override float Y(double x)
        {
            // Same interpolation as the download series: NaN before the first X or when no X
            // exceeds x, else the line through the bracketing pair.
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

        public override float X(double y)
        {
            return float.NaN;
        }


        public override float X(int x)
        {
            return points[x].X;
        }

        public override int LowIndexOfValue(double x)
        {
            for (int i = 0; i < Count; i++)
            {
                if (X(i) > x)
                    return Math.Max(i - 1, 0);
            }
            return Count - 1;
        }
        /// <summary>
        /// First index whose X exceeds x, or the last index when none does; -1 when empty.
        /// </summary>
        public override int HighIndexOfValue(double x)
        {
            for (int i = 0; i < Count; i++)
            {
                if (X(i) > x)
                    return i;
            }
            return Count - 1;
        }
        public override int ClosestIndexOfValue(double x)
        {
            // One scan finds the first X above x and picks the nearer of it and its predecessor,
            // ties going to the lower index: X 0, 2 with x = 1 returns 0. An x before the first X
            // returns 0.
            for (int i = 0; i < Count; i++)
            {
                if (X(i) > x)
                {
                    if (i > 0 && (x - X(i - 1)) <= (X(i) - x))
                        return i - 1;
                    return i;
                }
            }
            return Count - 1;
        }
        #endregion
    }
}
