/*
 * Data2D defines the contract shared by the series classes and a carry-over buffer for stream data
 * that arrives in chunks: bytes after the last whole record are saved, and Append puts them in
 * front of the next chunk before AppendData parses it. Data2DUniformStream stores only Y values in
 * its streams and derives each X as xStart plus the index times xInterval. It is built from a bare
 * stream of Y floats, then grown with Append; Serialize uses a six-float header followed by the Y
 * values.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;

namespace ElveZa.TalriLia
{
    public abstract class Data2D : IEnumerable
    {
        public enum SerializeDir : int
        {
            FromStream = 0,
            ToStream = 1
        }
        /// <summary>
        /// Bytes of an incomplete record kept between Append calls; null or empty means none.
        /// </summary>
        protected MemoryStream streamOverflow;
        public abstract IEnumerator GetEnumerator();
        public abstract int Count { get; }
        public abstract float Y(int x);
        public abstract PointF this[int index] { get; }
        public abstract float Y(double x);
        public abstract float X(int x);
        public abstract float X(double y);
        public abstract float XMin { get; set;}
        public abstract float XMax { get; set; }
        public abstract float YMin { get; set; }
        public abstract float YMax { get; set; }
        public abstract int LowIndexOfValue(double x);
        public abstract int HighIndexOfValue(double x);
        public abstract int ClosestIndexOfValue(double x);
        public abstract void Serialize(Stream stream , SerializeDir dir);
        protected abstract RectangleF AppendData(Stream stream);
        /// <summary>
        /// The order matters: prefixing first completes a record split across chunks, then
        /// AppendData parses, then the new tail is saved. With 4-byte Y values, a 10-byte chunk
        /// yields 2 values and saves 2 bytes; a following 6-byte chunk becomes 8 bytes and yields 2
        /// more.
        /// </summary>
        public RectangleF Append(Stream downloadStream)
        {
            Stream byteStreamOfData = PrefixWithStreamOverflow(downloadStream);
             RectangleF bounds = AppendData(byteStreamOfData);
            CreateStreamOverflow(byteStreamOfData);
            return bounds;
        }
        protected void CreateStreamOverflow(Stream s)
        {
            // Copies whatever lies after the current position. When nothing is left,
            // streamOverflow keeps its current value; Append has already set it to null once its
            // bytes were used.
            int numBytesLeft = (int)(s.Length - s.Position);
            if (numBytesLeft > 0)
            {
                streamOverflow = new MemoryStream();

                BinaryWriter writer = new BinaryWriter(streamOverflow);
                BinaryReader reader = new BinaryReader(s);

                byte[] bytes = new byte[numBytesLeft];
                reader.Read(bytes, 0, bytes.Length);
                writer.Write(bytes);
                streamOverflow.Position = 0;
            }
        }
        protected Stream PrefixWithStreamOverflow(Stream streamIn)
        {
            if (streamOverflow != null && streamOverflow.Length > 0)
            {
                MemoryStream stream = new MemoryStream();
                BinaryWriter writer = new BinaryWriter(stream);
                BinaryReader reader = new BinaryReader(streamOverflow);
                BinaryReader reader2 = new BinaryReader(streamIn);
                // ToArray copies the whole saved buffer regardless of its Position.
                byte[] bytes = streamOverflow.ToArray();
                writer.Write(bytes);

                // The input's full Length is requested, so it is expected to be positioned at its
                // start.
                byte[] bytesIn = new byte[reader2.BaseStream.Length];
                reader2.Read(bytesIn, 0, (int)reader2.BaseStream.Length);
                writer.Write(bytesIn);
                // Cleared so the saved bytes are used only once.
                streamOverflow = null;
                
                // Rewound so AppendData reads from the first saved byte.
                stream.Position = 0;
                return stream;
            }
            return streamIn;
        }
    }

    public class Data2DUniformStream : Data2D
    {
        #region variables
        private PointF[] points;
 
        protected float xMin = float.NaN;
        protected float xMax = float.NaN;
        protected float yMin = float.NaN;
        protected float yMax = float.NaN;

        /// <summary>
        /// xStart and xInterval define the X grid; only Y values appear in the data streams.
        /// </summary>
        protected float xStart = float.NaN;
        protected float xInterval = float.NaN;
        #endregion

        public Data2DUniformStream(Stream stream, float xStart , float xIntervalIn)
        {
            // Integer division gives whole floats only: 10 bytes give 2 values, and the other 2
            // bytes go to streamOverflow.
            double streamSize = stream.Length / sizeof(float);
            long bufLen = Convert.ToInt64(Math.Floor(streamSize));
            long numPts = bufLen;

            this.xStart = xStart;
            xInterval = xIntervalIn;

            yMin = float.MaxValue;
            yMax = float.MinValue;

            xMin = this.xStart;
            // One interval past the last point: xStart 0, interval 0.5 and 4 values put the last X
            // at 1.5 but xMax at 2.0; AppendData later sets xMax to the last X.
            xMax = (numPts* xInterval) + xStart;


            BinaryReader reader = new BinaryReader(stream);
            points = new PointF[numPts];
            points.Initialize();
            for (int i = 0; i < numPts; i++)
            {
                float yVal = reader.ReadSingle();
                points[i].X = (i*xInterval)+xStart;
                points[i].Y = yVal;
                if (yVal < yMin)
                    yMin = yVal;
                if (yVal > yMax)
                    yMax = yVal;
            }
            CreateStreamOverflow(stream);
        }

        protected override RectangleF AppendData(Stream stream)
        {
            double streamSize = stream.Length / sizeof(float);
            long bufLen = Convert.ToInt64(Math.Floor(streamSize));
            RectangleF bounds = new RectangleF(0, 0, 0, 0);
            long numPts = bufLen;
            if (numPts > 0)
            {
                float minY = float.MaxValue;
                float maxY = float.MinValue;
                BinaryReader reader = new BinaryReader(stream);
                PointF[] oldPoints = points;
                int offset = oldPoints.Length;
                // With no earlier points, the bounds start at the first new point.
                int OldNdx = Math.Max(offset - 1, 0);
                points = new PointF[numPts + oldPoints.Length];
                points.Initialize();
                Array.Copy(oldPoints, points, oldPoints.Length);

 
                for (int i = 0; i < numPts; i++)
                {
                    float yVal = reader.ReadSingle();
                    // X comes from the absolute index, so appended points continue the grid: after
                    // 4 points from xStart 0 at interval 0.5, the next X is 2.0.
                    points[offset].X = (offset*xInterval) + xStart;
                    points[offset++].Y = yVal;
                    // Series-wide Y bounds are widened here; the local ones feed the returned
                    // rectangle.
                    yMin = Math.Min(yMin, yVal);
                    yMax = Math.Max(yMax, yVal);
                    minY = Math.Min(minY, yVal);
                    maxY = Math.Max(maxY, yVal);
                }
 
                if (points.Length > 0)
                    xMax = points[points.Length - 1].X;

                // The returned rectangle spans from the last old point's X (or the first new one)
                // to the new xMax, covering the join to earlier data.
                bounds.X = points[OldNdx].X;
                bounds.Y = minY;
                bounds.Width = Math.Abs(xMax - points[OldNdx].X);
                bounds.Height = Math.Abs(maxY - minY);
            }
            return bounds;
        }

        #region Data2D Members
 
        /// <summary>
        /// Only Y is stored per point; FromStream rebuilds each X from the header's xStart and
        /// xInterval, so both cases must keep the same field order.
        /// </summary>
        public override void Serialize(Stream stream,  SerializeDir dir)
        {
            switch (dir)
            {
                case SerializeDir.FromStream:
                    BinaryReader reader = new BinaryReader(stream);
                    xMin = reader.ReadSingle();
                    xMax = reader.ReadSingle();
                    yMin = reader.ReadSingle();
                    yMax = reader.ReadSingle();
                    xStart = reader.ReadSingle();
                    xInterval = reader.ReadSingle();

                    long numBytesLeft = (stream.Length - stream.Position);
                    // Integer division: remaining bytes over 4, with the remainder left for
                    // CreateStreamOverflow.
                    long numPtsLeft = numBytesLeft / sizeof(float);

                    points = new PointF[numPtsLeft];
                    points.Initialize();
                    for (int i = 0; i < numPtsLeft; i++)
                    {
                        points[i].X = (i*xInterval)+xStart;
                        points[i].Y = reader.ReadSingle();
                    }
                    CreateStreamOverflow(stream);
                    break;
                case SerializeDir.ToStream:
                    BinaryWriter writer = new BinaryWriter(stream);
                    writer.Write(xMin);
                    writer.Write(xMax);
                    writer.Write(yMin);
                    writer.Write(yMax);
                    writer.Write(xStart);
                    writer.Write(xInterval);
                    foreach (PointF p in points)
                        writer.Write(p.Y);
                    break;
            }
        }

        public override IEnumerator GetEnumerator()
        {
            return points.GetEnumerator();
        }

        public override PointF this[int index]
        {
            get
            {
                return points[index];
            }
        }

        public override int Count
        {
            get
            {
                return points.Length;
            }
        }
        /// <summary>
        /// Unlike the other series, these getters return the stored fields with no lazy
        /// recomputation.
        /// </summary>
        public override float XMin
        {
            get
            {
                return xMin;
            }
            set
            {
                xMin = value;
            }
        }

        public override float XMax
        {
            get
            {
                return xMax;
            }
            set
            {
                xMax = value;
            }
        }
        public override float YMin
        {
            get
            {
                return yMin;
            }
            set
            {
                yMin = value;
            }
        }

        public override float YMax
        {
            get
            {
                return yMax;
            }
            set
            {
                yMax = value;
            }
        }
        public override float Y(int x)
        {
            return points[x].Y;
        }

        public override float Y(double x)
        {
            // Index of the interval holding x by direct division; an x before the first point
            // gives NaN.
            int ndx = (int) ((x - xStart)/xInterval);
            // The x < xStart test is needed because the cast truncates toward zero: x = -0.5 with
            // xStart 0 and interval 1 gives ndx 0.
            if (ndx < 0 || x < xStart)
                return float.NaN;
            // Past the last interval the last Y is returned, not extrapolated. With xStart 0,
            // interval 1 and Y 0, 10, 20: x = 1.5 gives ndx 1, slope 10, intercept 0, result 15; x
            // = 2 or more gives 20.
            if (ndx >= points.Length - 1)
                return points[points.Length - 1].Y;
            float m = (points[ndx + 1].Y - points[ndx].Y) / (points[ndx + 1].X - points[ndx].X);
            float b = points[ndx].Y - (m * points[ndx].X);
            return (float)x * m + b;
        }

        public override float X(double y)
        {
            return 69;
        }
        public override float X(int x)
        {
            return points[x].X;
        }
        /// <summary>
        /// Linear scans for the first X greater than x; the index before it (never below 0) is
        /// returned, and the last index when none is found.
        /// </summary>
        public override int LowIndexOfValue(double x)
        {
            for (int i = 0; i < Count; i++)
            {
                if (X(i) > x)
                    return Math.Max(i - 1, 0);
            }
            // Math.Max makes an empty series return 0 rather than -1.
            return Math.Max(Count - 1, 0);
        }
        public override int HighIndexOfValue(double x)
        {
            // First index whose X exceeds x, or the last index (0 when empty) when none does.
            for (int i = 0; i < Count; i++)
            {
                if (X(i) > x)
                    return i;
            }
            return Math.Max(Count - 1, 0);
        }
        public override int ClosestIndexOfValue(double x)
        {
            // Nearest of the first X above x and its predecessor, ties going to the lower index;
            // an x before the first X returns 0.
            for (int i = 0; i < Count; i++)
            {
                if (X(i) > x)
                {
                    if (i > 0 && (x - X(i - 1)) <= (X(i) - x))
                        return i - 1;
                    return i;
                }
            }
            return Math.Max(Count - 1, 0);
         }
        #endregion
    }
}
