using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ElveZa.TalriLia
{      
    // <summary>
    // Total Ion Chromatogram data.Derives from Data2D.
    // </summary>
    // 
    public class TICData : Data2D
    {
        public TICPoint[] ticPoints;
        public float minIntensity = float.NaN;
        public float maxIntensity = float.NaN;
        public float minTime = float.NaN;
        public float maxTime = float.NaN;

        // <summary>
        // Constructor that loads data from a stream.
        // </summary>
        // 
        // <param name="stream">Readable stream of TIC data</param>
        // 
        public TICData(Stream stream)
        {              
            // Record size comes from the marshalled TICPoint layout, so the reader's four floats
            // plus one long must match that struct's field layout.
            long numTICPoints = stream.Length / Marshal.SizeOf(typeof(TICPoint));
            this.ticPoints = new TICPoint[numTICPoints];
                         
            BinaryReader reader = new BinaryReader(stream);
            // Rewinds so reading starts at the first record whatever the caller's position was.
            stream.Seek(0, SeekOrigin.Begin);
                    
            ticPoints.Initialize();             
            for (long bin = 0; bin < numTICPoints; bin++)
            {
                ticPoints[bin].time = reader.ReadSingle();
                ticPoints[bin].ticValue = reader.ReadSingle();
                ticPoints[bin].basePeakMass = reader.ReadSingle();
                ticPoints[bin].basePeakIntensity = reader.ReadSingle();
                ticPoints[bin].spectrumOffset = reader.ReadInt64();
                  
                // Time and intensity ranges are tracked as each record is read.
                minTime = float.IsNaN(minTime) ? ticPoints[bin].time : Math.Min(minTime, ticPoints[bin].time);
                maxTime = float.IsNaN(maxTime) ? ticPoints[bin].time : Math.Max(maxTime, ticPoints[bin].time);
                minIntensity = float.IsNaN(minIntensity) ? ticPoints[bin].ticValue : Math.Min(minIntensity, ticPoints[bin].ticValue);
                maxIntensity = float.IsNaN(maxIntensity) ? ticPoints[bin].ticValue : Math.Max(maxIntensity, ticPoints[bin].ticValue);
            }
            CreateStreamOverflow(stream);
        }

        // <summary>
        // Appends a stream to the existing stream - must be implemented in the derived class
        // </summary>
        // <param name="stream">appended stream</param>
        // 
        protected override RectangleF AppendData(Stream stream)
        {
            RectangleF rectBounds = new RectangleF(0, 0, 0, 0);
            long numTICPoints = stream.Length / Marshal.SizeOf(typeof(TICPoint));
            if (numTICPoints > 0)
            {

                float xMin = float.MaxValue;
                float xMax = float.MinValue;
                float yMin = float.MaxValue;
                float yMax = float.MinValue;

                BinaryReader reader = new BinaryReader(stream);
                TICPoint[] old = ticPoints;

                int nNdx = old.Length;
                ticPoints = new TICPoint[numTICPoints + old.Length];

                ticPoints.Initialize();
                Array.Copy(old, ticPoints, old.Length);

                for (int j = 0; j < numTICPoints; j++)
                {
                    ticPoints[nNdx].time = reader.ReadSingle();
                    ticPoints[nNdx].ticValue = reader.ReadSingle();
                    ticPoints[nNdx].basePeakMass = reader.ReadSingle();
                    ticPoints[nNdx].basePeakIntensity = reader.ReadSingle();
                    ticPoints[nNdx].spectrumOffset = reader.ReadInt64();

                    xMin = Math.Min(xMin, ticPoints[nNdx].time);
                    xMax = Math.Max(xMax, ticPoints[nNdx].time);
                    yMin = Math.Min(yMin, ticPoints[nNdx].ticValue);
                    yMax = Math.Max(yMax, ticPoints[nNdx].ticValue);
                    nNdx++;
                }

                rectBounds.X = xMin;
                rectBounds.Y = yMin;
                rectBounds.Width = Math.Abs(xMax - xMin);
                rectBounds.Height = Math.Abs(yMax - yMin);
            }
            return rectBounds;
        }

        // <summary>
        // This handles an external serialization of the TICData, usually knowledge of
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
                        // Four range floats lead the stream and must be written in the same order
                        // by ToStream.
                        minIntensity = reader.ReadSingle();
                        maxIntensity = reader.ReadSingle();
                        minTime = reader.ReadSingle();
                        maxTime = reader.ReadSingle();


                        // Records are counted from the current position so that the header is
                        // excluded.
                        long numTICPoints = (stream.Length - stream.Position) / Marshal.SizeOf(typeof(TICPoint));
                        ticPoints = new TICPoint[numTICPoints];
                        ticPoints.Initialize();
                        for (long i = 0; i < numTICPoints; i++)
                        {
                            ticPoints[i].time = reader.ReadSingle();
                            ticPoints[i].ticValue = reader.ReadSingle();
                            ticPoints[i].basePeakMass = reader.ReadSingle();
                            ticPoints[i].basePeakIntensity = reader.ReadSingle();
                            ticPoints[i].spectrumOffset = reader.ReadInt64();
                        }
                        CreateStreamOverflow(stream);
                    }
                    break;
                case Data2D.SerializeDir.ToStream:
                    {
                        // let the framework do the serialization
                        BinaryWriter writer = new BinaryWriter(stream);
                        writer.Write(minIntensity);
                        writer.Write(maxIntensity);
                        writer.Write(minTime);
                        writer.Write(maxTime);
                        foreach (TICPoint tp in ticPoints)
                        {
                            writer.Write(tp.time);
                            writer.Write(tp.ticValue);
                            writer.Write(tp.basePeakMass);
                            writer.Write(tp.basePeakIntensity);
                            writer.Write(tp.spectrumOffset);
                        }
                    }
                    break;
            }

        }

        // <summary>Retrieves basepeak mass for point at index.</summary>
        // 
        public float BasePeakMass(int iNdx)
        {
            return ticPoints[iNdx].basePeakMass;
        }

        // <summary>Retrieves basepeak intensity for point at index.</summary>
        // 
        public float BasePeakIntensity(int iNdx)
        {
            return ticPoints[iNdx].basePeakIntensity;
        }

        // <summary>Retrieves spectrum stream offset for point at index.</summary>
        // 
        public long Offset(int iNdx)
        {
            return ticPoints[iNdx].spectrumOffset;
        }

        // <summary>Count returns the number of points in the curve.</summary>
        // 
        public override int Count
        {
            get { return ticPoints.Length; }
        }

        // <summary>Returns minimum x cover the curve.</summary>
        // 
        public override float XMin
        {
            get { return minTime; }
            set { minTime = value; }
        }

        // <summary>Returns maximum x cover the curve.</summary>
        // 
        public override float XMax
        {
            get { return maxTime; }
            set { maxTime = value; }
        }

        // <summary>Returns minimum y that covers the curve.</summary>
        // 
        public override float YMin
        {
            get { return minIntensity; }
            set { minIntensity = value; }
        }

        // <summary>Returns maximum y that covers the curve.</summary>
        // 
        public override float YMax
        {
            get { return maxIntensity; }
            set { maxIntensity = value; }
        }

        // <summary>Returns value of Y at index.</summary>
        // 
        public override float Y(int iNdx)
        {
            return ticPoints[iNdx].ticValue;
        }

        // <summary>Returns value of Y at x.</summary>
        // 
        public override float Y(double x)
        {
            return float.NaN;
        }

        // <summary>Returns value of x at y.</summary>
        // 
        public override float X(double y)
        {
            return float.NaN;
        }

        // <summary>Returns value of X at index.</summary>
        // 
        public override float X(int iNdx)
        {
            return ticPoints[iNdx].time;
        }

        // <summary>Returns the Point at index.</summary>
        // 
        public override PointF this[int iNdx]
        {
            get
            {
                return new PointF(X(iNdx), Y(iNdx));
            }
        }

        // <summary>
        // Returns an enumerator that can iterate over the 2d data points.
        // </summary>
        // 
        public override IEnumerator GetEnumerator()
        {
            return ticPoints.GetEnumerator();
        }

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
            if ((x - this.X(low)) < (this.X(high) - x))
                return low;
            else return high;
        }

    } //TICData
} //ElveZa.TalriLia
