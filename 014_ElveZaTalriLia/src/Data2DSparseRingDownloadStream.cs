using System;
using System.IO;
using System.Collections;
using System.Drawing;

namespace ElveZa.TalriLia
{
    // <summary>
    // Data2D compiled from data from a stream as it's received from the detector
    // passed in and sorted into non negative xValue bins.On repeated calls, it overwrites
    // the previous call, but all the others after it are untouched
    // </summary>
    // 
    public class Data2DSparseRingDownloadStream : Data2D
    {
        protected float xMin = float.NaN;
        protected float xMax = float.NaN;
        protected float yMin = float.NaN;
        protected float yMax = float.NaN;

        private PointF[] points;
        private long[] pointTimes;
        protected float windowSpan = 1;
        protected float xInterval = 1;
        protected int countSpan;
        protected int indexPointArray = 0;
        protected float xStart = 0;
        protected bool bRightToLeft = true;

        // <summary>
        // constructor for an empty Data2D - useful for accumulating data
        // </summary>
        // <param name="downloadStream"/>
        // <param name="xSpanPointCount">total x</param>
        // <param name="windowSpanIn">Width of display</param>
        // 
        public Data2DSparseRingDownloadStream(Stream downloadStream, int xSpanPointCount, float windowSpanIn)
            : this(downloadStream, xSpanPointCount, windowSpanIn, 0)
        {
        }

        // <summary>
        // constructor for an empty Data2D - useful for accumulating data
        // </summary>
        // <param name="downloadStream"/>
        // <param name="xSpanPointCount">total x</param>
        // <param name="windowSpanIn">Width of display</param>
        // <param name="inXStart">InjectTime</param>
        // 
        public Data2DSparseRingDownloadStream(Stream downloadStream, int xSpanPointCount, float windowSpanIn, float inXStart)
        {
            // The ring holds exactly xSpanPointCount slots; xInterval spreads windowSpanIn across
            // them, e.g. span 60 over 600 slots gives 0.1 per slot.
            countSpan = xSpanPointCount;
            windowSpan = windowSpanIn;
            xStart = inXStart;
            points = new PointF[countSpan];
            pointTimes = new long[countSpan];
            xInterval = windowSpan / countSpan;
            float xVal = 0;
            if (bRightToLeft)
            {
                // In right-to-left mode the oldest slot sits at -(windowSpan + xStart) and x rises
                // toward 0, so the newest reading is drawn at the right edge.
                xVal = -(windowSpan + xStart);
            }

            for (int i = 0; i < points.Length; i++)
            {
                // Slots whose x would pass 0 are pinned at 0, so a nonzero xStart leaves several
                // trailing slots stacked at x = 0.
                if (bRightToLeft && (xVal > 0))
                {
                    xVal = 0.0f;
                }

                points[i].X = (float)xVal;
                points[i].Y = float.NaN;
                pointTimes[i] = 0;
                xVal += xInterval;
            }
            // Starting full makes the first AppendData take the shifting branch, so new readings
            // always enter from the end of the ring.
            indexPointArray = points.Length;
        }

        public long PointTime(float xIndex)
        {
            // Maps a plotted x back to a slot, taking the last slot as x = -xStart; e.g. countSpan
            // 600, xStart 0, interval 0.1, x = -1 gives slot 589.
            int index = (int)((countSpan - 1) + ((xIndex + xStart) / xInterval));
            if (index < 0)
            {
                index = 0;
            }
            if (index >= pointTimes.Length)
            {
                index = pointTimes.Length - 1;
            }

            // After the clamps above the index is always in range, so the zero return below is
            // never reached.
            if ((index >= 0) && (index < pointTimes.Length))
            {
                return pointTimes[index];
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Zero marks an empty slot, so this returns the first stamped time, or 0 when nothing has
        /// been received.
        /// </summary>
        public long EarliestPointTime()
        {
            for (int i = 0; i < pointTimes.Length; i++)
            {
                if (pointTimes[i] != 0)
                {
                    return pointTimes[i];
                }
            }
            return 0;
        }

        public long LatestPointTime()
        {
            for (int i = pointTimes.Length - 1; i >= 0; i--)
            {
                if (pointTimes[i] != 0)
                {
                    return pointTimes[i];
                }
            }
            return 0;
        }


        // <summary>
        // Appends a stream to the existing stream - must be implemented in the derived class
        // </summary>
        // <param name="stream">appended stream</param>
        // 
        protected override RectangleF AppendData(Stream stream)
        {
            // Each record is an 8-byte time plus a 4-byte float signal, 12 bytes; any trailing
            // partial record is dropped.
            double recordCount = stream.Length / ((4 + 8)); // time, signal value (so far)
            int countChanged = Convert.ToInt32(Math.Floor(recordCount));
            RectangleF rectBounds = new RectangleF(0, 0, 0, 0);

            int stopNdx = countChanged;
            if (stopNdx > 0)
            {
                float xMinTest = float.MaxValue;
                float xMaxTest = float.MinValue;
                float yMinTest = float.MaxValue;
                float yMaxTest = float.MinValue;

                BinaryReader reader = new BinaryReader(stream);
                PointF[] oldPts = points;
                long[] oldPointTime = pointTimes;

                float xVal = 0;
                if (bRightToLeft)
                {
                    xVal = -(windowSpan + xStart);
                }
                else if (points.Length > 0)
                {
                    xVal = points[points.Length - 1].X + xInterval;
                }

                // add new data comming in to old data, and clip if old data reaches end of buffer span
                // new data comes in at end of points. Place it immediately after points.length 
                // if points.length > window. then copy tail, of size = tail, to head, MOD countSpan. Then copy in at end of points. 
                int clipNdx = 0;
                int copyPointsCountMax = countChanged;
                int skipSparseCount = 0; // shows how many points are excess of old data
                // When the ring is full, the oldest readings are shifted left by the incoming
                // count to make room at the tail.
                if (indexPointArray >= countSpan) // if the ring is full
                {
                    // Shifting within the same array is safe because Array.Copy handles
                    // overlapping source and destination.
                    if ((oldPts.Length - copyPointsCountMax) > 0) // there's not too much copying to do
                    {
                        Array.Copy(oldPts, copyPointsCountMax, points, 0, oldPts.Length - copyPointsCountMax);
                        Array.Copy(oldPointTime, copyPointsCountMax, pointTimes, 0, oldPointTime.Length - copyPointsCountMax);
                        indexPointArray = indexPointArray - copyPointsCountMax;
                    }
                    else // Move the window fast to the new data
                    {
                        // If more records arrive than the ring can hold, only the newest countSpan
                        // are kept; the excess leading records are read and discarded below.
                        skipSparseCount = copyPointsCountMax - oldPts.Length;
                        indexPointArray = 0;
                    }

                    // wrap around
                    if (bRightToLeft)
                    {
                        // X positions are rebuilt after each shift so the grid stays fixed while
                        // the samples move under it.
                        for (int i = 0; i < points.Length; i++)
                        {
                            if (xVal > 0)
                            {
                                xVal = 0.0f;
                            }

                            points[i].X = xVal;
                            xVal += xInterval;
                        }
                    }
                }

                // NOTE: this assumes that the table is sparsely filled so that it fills up in an ever increasing manner
                for (int ndx = 0; ndx < skipSparseCount; ndx++) // skip too many old data points
                {
                    reader.ReadInt64();
                    reader.ReadSingle();
                }
                for (int i = indexPointArray; i < points.Length; i++)
                {
                    // Slots past the incoming count keep their old values but still enter the
                    // bounds computed below.
                    if (clipNdx < countChanged)
                    {
                        pointTimes[i] = reader.ReadInt64();
                        if (i == 0)
                        {
                            if (bRightToLeft)
                            {
                                points[i].X = -(windowSpan + xStart);
                            }
                        }
                        else
                        {
                            points[i].X = points[i - 1].X + xInterval;
                        }

                        points[i].Y = reader.ReadSingle();
                        clipNdx++;
                        indexPointArray++;
                    }
                    // Empty slots hold NaN Y, which Math.Min and Math.Max propagate, so these
                    // bounds can become NaN; CalcMinMax skips NaN instead.
                    xMinTest = Math.Min(xMinTest, points[i].X);
                    xMaxTest = Math.Max(xMaxTest, points[i].X);
                    yMinTest = Math.Min(yMinTest, points[i].Y);
                    yMaxTest = Math.Max(yMaxTest, points[i].Y);
                }

                CalcMinMax();

                rectBounds.X = xMinTest;
                rectBounds.Y = yMinTest;
                rectBounds.Width = Math.Abs(xMaxTest - xMinTest);
                rectBounds.Height = Math.Abs(yMaxTest - yMinTest);
            }
            return rectBounds;
        }

        // <summary>
        // This handles an external serialization of the Data2D, usually knowledge of
        // bin size needs to be handed off to external parties for data tranfer between processes
        // to be most effective.
        // </summary>
        // <param name="stream">Stream to/from which data is serialized/deserialized</param>
        // <param name="dir">direction of serialization - e.g. Stream to Data2D or vice versa</param>
        // 
        public override void Serialize(Stream stream, SerializeDir dir)
        {
            switch (dir)
            {
                case Data2D.SerializeDir.FromStream:
                    {
                        // let the framework do the serialization
                        BinaryReader reader = new BinaryReader(stream);
                        // Counts only the bytes after the current position, so a header already
                        // consumed by the caller is excluded.
                        double recordCount = (stream.Length - stream.Position) / (4 + 8); // time, signal value (so far)
                        long countP = Convert.ToInt64(Math.Floor(recordCount));

                        points = new PointF[countSpan];
                        pointTimes = new long[countSpan];

                        // The count must not exceed countSpan; note the arrays have
                        // already been replaced at this point even when this throws.
                        if (countP > countSpan)
                        {
                            throw (new Exception("Stream size exceeds bounds of Data2DSparseRingDownloadStream ring buffer span (window size)"));
                        }

                        // Places the loaded points at the tail of the ring so the last one lands at
                        // x = 0, e.g. 3 points at interval 0.5 give -1, -0.5, 0.
                        long offset = countSpan - countP;
                        float xVal = -xInterval * (countSpan - 1);
                        for (long i = 0; i < countSpan; i++)
                        {
                            points[i].X = xVal;
                            if (i < offset)
                            {
                                pointTimes[i] = 0;
                                points[i].Y = float.NaN;
                            }
                            else
                            {
                                pointTimes[i] = reader.ReadInt64();
                                points[i].Y = reader.ReadSingle();
                            }
                            xVal += xInterval;
                        }

                        CreateStreamOverflow(stream);
                        indexPointArray = countSpan;
                    }
                    break;
                case Data2D.SerializeDir.ToStream:
                    {
                        // let the framework do the serialization
                        BinaryWriter writer = new BinaryWriter(stream);
                        // Writes every slot, empty ones included, as time then Y in the same
                        // 12-byte layout FromStream reads.
                        for (int i = 0; i < points.Length; i++)
                        {
                            writer.Write(pointTimes[i]);
                            writer.Write(points[i].Y);
                        }
                    }
                    break;
            }
        }

        // <summary>Number of points in a Data2D</summary>
        // 
        public override int Count { get { return points.Length; } }

        public override PointF this[int index] { get { return points[index]; } }
        public override float Y(int x) { return points[x].Y; }

        public override float Y(double x)
        {
            int pos = 0;
            // Finds the first point whose x exceeds the query; pos stays 0 when none does, which
            // yields NaN below.
            for (int i = 0; i < Count; ++i)
            {
                if (this.X(i) > x)
                {
                    pos = i;
                    break;
                }
            }
            pos--;
            if (pos < 0) //first point
                return float.NaN;
            if (pos >= points.Length) //last point
                return (float)points[points.Length-1].Y;
            //y = mx + b
            float m = (points[pos + 1].Y - points[pos].Y) / (points[pos + 1].X - points[pos].X);
            float b = points[pos].Y - m * points[pos].X;
            return (float)x * m + b;
        }
        public override float X(int x) { return points[x].X; }
        public override float X(double y) { return float.NaN; }

        // <summary>Returns minimum x cover the curve.</summary>
        // 
        public override float XMin
        {
            get { return xMin; }
            set { xMin = value; }
        }

        // <summary>Returns maximum x cover the curve.</summary>
        // 
        public override float XMax
        {
            get { return xMax; }
            set { xMax = value; }
        }

        // <summary>Returns minimum y that covers the curve.</summary>
        // 
        public override float YMin
        {
            get { return yMin; }
            set { yMin = value; }
        }

        // <summary>Returns maximum y that covers the curve.</summary>
        // 
        public override float YMax
        {
            get { return yMax; }
            set { yMax = value; }
        }

        // <summary>Returns an enumerator that can iterate over the 2d data points.</summary>
        // 
        public override IEnumerator GetEnumerator() { return points.GetEnumerator(); }

        // <summary>
        // Returns the index of the value in the Data2D preceding the value of this x or 
        // equal to it if the x point is exactly matched 
        // </summary>
        // 
        // <param name="x">the value to look up</param>
        // 
        // <returns>array index into points array</returns>
        // 
        public override int LowIndexOfValue(double x)
        {
            for (int i = 0; i < this.Count; ++i)
            {
                if (this.X(i) > x)
                {
                    return Math.Max(0, i - 1);
                }
            }
            return Math.Max(0, this.Count - 1);
        }

        // <summary>
        // Returns the index of the value in the Data2D following the value of this x or 
        // equal to it if the x point is exactly matched 
        // </summary>
        // 
        // <param name="x">the value to look up</param>
        // 
        // <returns>array index into points array</returns>
        // 
        public override int HighIndexOfValue(double x)
        {
            for (int i = 0; i < this.Count; ++i)
            {
                if (this.X(i) > x)
                {
                    return i;
                }
            }
            return Math.Max(0, this.Count - 1);
        }

        // <summary>
        // Returns the index of the value in the Data2D nearest the
        // value of this x
        // </summary>
        // 
        // <param name="x">the value to look up</param>
        // 
        // <returns>array index into points array</returns>
        // 
        public override int ClosestIndexOfValue(double x)
        {
            int low = this.LowIndexOfValue(x);
            int high = this.HighIndexOfValue(x);
            // Picks whichever neighbour is nearer; a tie goes to the high index.
            if ((x - this.X(low)) < (this.X(high) - x))
                return low;
            else return high;
        }

        protected void CalcMinMax()
        {
            if (points != null)
            {
                // Starting from the opposite extremes means an all-NaN curve leaves xMin above
                // xMax until real data arrives.
                xMax = yMax = float.MinValue;
                xMin = yMin = float.MaxValue;
                for (int i = 0; i < points.Length; i++)
                {
                    float xi = this.X(i);
                    if (!Single.IsNaN(xi))
                    {
                        xMin = Math.Min(xMin, this.X(i));
                        xMax = Math.Max(xMax, this.X(i));
                    }
                    float yi = this.Y(i);
                    if (!Single.IsNaN(yi))
                    {
                        yMin = Math.Min(yMin, yi);
                        yMax = Math.Max(yMax, yi);
                    }
                }
            }
        }
    } //Class
} //Namespace
