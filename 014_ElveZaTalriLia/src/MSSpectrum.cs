using System;
using System.IO;
using System.Collections;
using System.Drawing;

namespace ElveZa.TalriLia
{
    // <summary>
    // Mass Spectrum data.Derives from Data2D.
    // </summary>
    // 
    public class MSSpectrum : Data2D
    {
        public FlaggedPoint[] points;
        public float basePeakMass = float.NaN;
        public float basePeakIntensity = float.NaN;
        public float ticValue = float.NaN;
        public float minMass = float.NaN;
        public float maxMass = float.NaN;
        public string infoLabel = "";


        // <summary>
        // Constructor used mostly for testing.Sets "Count" number of FlaggedPoints
        // run from x=0:Count-1;y=0,flags=0.
        // </summary>
        // 
        // <param name="numPts">Number of points.</param>
        // 
        public MSSpectrum(int numPts)
        {
            points = new FlaggedPoint[numPts];
            points.Initialize();
        }

        // <summary>
        // constructor that copies data from IMSSpectrum embedded resource
        // </summary>
        // 
        // <param name="stream">MS[N] readable stream</param>
        // <param name="ticPt">Polymorphically representing MS[N] Master 3d</param>
        public MSSpectrum(System.IO.Stream stream, TICPoint ticPt)
        {
            basePeakMass = ticPt.basePeakMass;
            basePeakIntensity = ticPt.basePeakIntensity;
            // Spectra are located in the shared stream by the offset stored on the TIC point.
            stream.Seek(ticPt.spectrumOffset, SeekOrigin.Begin);
            FillFrom3DData(stream);
            ticValue = ticPt.ticValue;
        }

        // <summary>
        // constructor that copies data from IMSSpectrum embedded resource
        // </summary>
        // <param name="buffer">buffer of size 9 * numpoints + sizeof float</param>
        // <param name="ticPt">Polymorphically representing MS[N] Master 3d</param>
        // 
        public MSSpectrum(byte[] buffer, TICPoint ticPt)
        {
            basePeakMass = ticPt.basePeakMass;
            basePeakIntensity = ticPt.basePeakIntensity;
            ticValue = ticPt.ticValue;

            MemoryStream msBuffer = new MemoryStream(buffer);
            BinaryReader reader = new BinaryReader(msBuffer);

            // The leading base-peak float is read only to advance past it.
            float mass = reader.ReadSingle();
            int numpoints = ReadPointCount(reader);
            points = new FlaggedPoint[numpoints];
            points.Initialize();
            for (int i = 0; i < numpoints; ++i)
            {
                points[i].X = reader.ReadSingle();
                points[i].Y = reader.ReadSingle();
                points[i].flags = reader.ReadByte();
            }
        }

        public void FillFrom3DData(System.IO.Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);

            float mass = reader.ReadSingle();		// skip float basepeak with 2 floats 1 int
            int numpoints = ReadPointCount(reader);
            points = new FlaggedPoint[numpoints];

            // The TIC value is reset to 0 here; the stream constructor sets it afterwards.
            ticValue = 0;
            points.Initialize();
            for (int i = 0; i < numpoints; ++i)
            {
                points[i].X = reader.ReadSingle();
                points[i].Y = reader.ReadSingle();
                points[i].flags = reader.ReadByte();
            }
        }

        private static int ReadPointCount(BinaryReader reader)
        {
            int numpoints = reader.ReadInt32();
            Stream s = reader.BaseStream;
            // Each point takes 9 bytes (two floats and a flag byte); a negative count, or one
            // larger than a seekable stream can still supply, is rejected before any array is
            // allocated.
            if (numpoints < 0 || (s.CanSeek && numpoints > (s.Length - s.Position) / (4 + 4 + 1)))
            {
                throw new InvalidDataException("Spectrum point count exceeds the available data");
            }
            return numpoints;
        }

        // <summary>
        // construct an MSSpectrum from a Stream
        // </summary>
        // <param name="stream">data seeded by spectrum</param>
        public MSSpectrum(Stream stream)
        {
            stream.Seek(0, SeekOrigin.Begin);
            Serialize(stream, Data2D.SerializeDir.FromStream);
        }

        // <summary>
        // Appends a stream to the existing stream - must be implemented in the derived class
        // </summary>
        // <param name="stream">appended stream</param>
        // 
        protected override RectangleF AppendData(Stream stream)
        {
            RectangleF rectBounds = new RectangleF(0, 0, 0, 0);
            // Points are 9 bytes each; a trailing partial record is ignored.
            long lPts = stream.Length / (4 + 4 + 1);
            if (lPts > 0)
            {
                float xMin = float.MaxValue;
                float xMax = float.MinValue;
                float yMin = float.MaxValue;
                float yMax = float.MinValue;

                BinaryReader reader = new BinaryReader(stream);
                FlaggedPoint[] old = points;

                int nNdx = old.Length;
                // Grows the array by the incoming count and keeps the old points first, so
                // appended points come after existing ones.
                points = new FlaggedPoint[lPts + old.Length];

                points.Initialize();
                Array.Copy(old, points, old.Length);

                for (int j = 0; j < lPts; j++)
                {
                    points[nNdx].X = reader.ReadSingle();
                    points[nNdx].Y = reader.ReadSingle();
                    points[nNdx].flags = reader.ReadByte();

                    xMin = Math.Min(xMin, points[nNdx].X);
                    xMax = Math.Max(xMax, points[nNdx].X);
                    yMin = Math.Min(yMin, points[nNdx].Y);
                    yMax = Math.Max(yMax, points[nNdx].Y);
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
        // This handles an external serialization of the Data2D, usually knowledge of
        // bin size needs to be handed off to external parties for data tranfer between processes
        // to be most effective.
        // </summary>
        // <param name="stream">Stream to/from which data is serialized/deserialized</param>
        // <param name="dir">direction of serialization - e.g. Stream to Data2D or vice versa</param>
        // 
        public override void Serialize(Stream stream, Data2D.SerializeDir dir)
        {
            switch (dir)
            {
                case Data2D.SerializeDir.FromStream:
                    {
                        // let the framework do the serialization
                        BinaryReader reader = new BinaryReader(stream);

                        // MSSpectrum metadata we care to capture
                        basePeakMass = reader.ReadSingle();
                        basePeakIntensity = reader.ReadSingle();
                        ticValue = reader.ReadSingle();
                        minMass = reader.ReadSingle();
                        maxMass = reader.ReadSingle();
                        infoLabel = reader.ReadString();
                        // Every byte after the header is taken as 9-byte points.
                        long nPts = (stream.Length - stream.Position) / (4 + 4 + 1);
                        points = new FlaggedPoint[nPts];
                        points.Initialize();
                        for (long j = 0; j < nPts; j++)
                        {
                            points[j].X = reader.ReadSingle();
                            points[j].Y = reader.ReadSingle();
                            points[j].flags = reader.ReadByte();
                        }
                        CreateStreamOverflow(stream);
                    }
                    break;
                case Data2D.SerializeDir.ToStream:
                    {
                        // let the framework do the serialization
                        BinaryWriter writer = new BinaryWriter(stream);

                        // MSSpectrum metadata we care to remember
                        writer.Write(basePeakMass);
                        writer.Write(basePeakIntensity);
                        writer.Write(ticValue);
                        writer.Write(minMass);
                        writer.Write(maxMass);
                        writer.Write(infoLabel);
                        foreach (FlaggedPoint fp in points)
                        {
                            writer.Write(fp.X);
                            writer.Write(fp.Y);
                            writer.Write(fp.flags);
                        }
                    }
                    break;
            }
        }

        // <summary>Number of points in a Data2D</summary>
        // 
        public override int Count
        {
            get { return points.Length; }
        }

        // <summary>Returns minimum x cover the curve.</summary>
        // 
        public override float XMin
        {
            get { return minMass; }
            set { minMass = value; }
        }

        // <summary>Returns maximum x cover the curve.</summary>
        // 
        public override float XMax
        {
            get { return maxMass; }
            set { maxMass = value; }
        }

        // <summary>Returns minimum y that covers the curve.</summary>
        // 
        public override float YMin
        {
            // Intensity axis always starts at 0 for spectra; assignments are ignored.
            get { return 0; }
            set { }
        }

        // <summary>Returns maximum y that covers the curve.</summary>
        // 
        public override float YMax
        {
            // The base peak is taken as the tallest point, so it sets the top of the y range.
            get { return basePeakIntensity; }
            set { basePeakIntensity = value; }
        }

        // <summary>Returns value of x at index.</summary>
        // 
        public override float X(int x)
        {
            return points[x].X;
        }

        // <summary>Returns value of y at index.</summary>
        // 
        public override float Y(int x)
        {
            return points[x].Y;
        }

        // <summary>Returns value of x at y.detector.</summary>
        // 
        public override float X(double y)
        {
            return float.NaN;
        }

        // 
        // <summary>Returns value of y at x.detector.</summary>
        public override float Y(double x)
        {
            return float.NaN;
        }

        // <summary>Returns the Point at index.</summary>
        // 
        public override PointF this[int index]
        {
            get
            {
                return new PointF(X(index), Y(index));
            }
        }

        // <summary>Returns the flags of point at index.</summary>
        // 
        public byte Flags(int x)
        {
            return points[x].flags;
        }

        // <summary>Returns an enumerator that can iterate over the 2d data points.</summary>
        // 
        public override IEnumerator GetEnumerator()
        {
            return points.GetEnumerator();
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
    } //Class
} //Namespace
