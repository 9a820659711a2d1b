/*
 * Buffers the raw byte stream of one instrument data channel and decodes it. The constructor sizes
 * a byte buffer from the XML channel description and the run time. AppendData copies bytes in at
 * writeMarker. ParseHeader decodes the header once enough bytes have arrived and moves readMarker
 * past it. After that, ReadPoint pulls 2D samples, while InterpolateData turns each 3D spectrum
 * into evenly spaced values in interpolatedData for FillInterpolatedBuffer to hand out. Neither
 * buffer grows or wraps, so a whole run must fit the size fixed at construction.
 */
using System;
using System.Xml;

namespace ElveZa
{
    class DataChannel
    {
        #region Member Variables

        

        private string channelID;
        private string displayName;
        private string description;

        private string xUnits;
        private string yUnits;
        private int xSamplingIntervalXml;
        private int bufferSize;
        private Single runtime;

        private Single zStartXml;
        private Single zEndXml;

        /// <summary>
        /// Fixed allowance added to each computed buffer size to hold the header bytes ahead of the
        /// data.
        /// </summary>
        private const int MaxHeaderSize = 70000;

        /// <summary>
        /// Raw bytes as received: writeMarker counts the bytes appended so far, and readMarker is
        /// the next byte to decode.
        /// </summary>
        private byte[] buffer;
        

        private int headerLength;
        private byte version;
        /// <summary>
        /// Values match the format byte in the header, which ParseHeader casts directly to this
        /// type.
        /// </summary>
        public enum InstrDataType {InstrData_Undefined=0, InstrData_2D_Uniform=1, InstrData_2D_Sparse=2, InstrData_3D_Uniform=3, InstrData_3D_Sparse=4}
        private InstrDataType dataFormat = InstrDataType.InstrData_Undefined;

        private byte isXsamplingInterval;
        private int xSamplingInterval;
        private Single xStart;
        private Single xEnd;
        private string xUnit;
        private string yUnit;

        private Single zStart;
        private Single zEnd;
        private string zUnit;
        private Single zSamplingRate;
        private int zNumberOfSamples;
        private float[] zValues;
        /// <summary>
        /// Set from the header; only when it is true does ParseHeader fill zValues, which
        /// InterpolateData uses as the wavelength axis.
        /// </summary>
        private bool zActualValuesFollow = false;
        private bool bUseZPointsPerUnit=false;
        /// <summary>
        /// Allocated only for 3D channels, with one float per four buffer bytes.
        /// </summary>
        private float[] interpolatedData;
        private int interpolationWriteMarker = 0;
        private int interpolationReadMarker = 0;
        private int readMarker = 0;

        private int writeMarker = 0;

        private bool aaoSignalMode = false;
        private int aaoSpectralStart = 0;
        private int aaoSpectralStop = 0;
        private int aaoNumSignals = 0;
        /// <summary>
        /// Spacing passed to LineariseDatasetNoFluxPreserve. No code in this class assigns it,
        /// which matches InterpolateData building wavelengths in steps of one.
        /// </summary>
        private float aaoSpectralStep = (float)1.0;
        private double[] aaoSignalDataWaveLengths;
        /// <summary>
        /// First whole wavelength of the most recent spectrum that InterpolateData processed.
        /// </summary>
        private int interpolatedSpectralStart = 0;

        public int InterpolatedSpectralStart
        {
            get
            {
                return interpolatedSpectralStart;
            }
        }

        public bool AAOSignalMode
        {
            get
            {
                return aaoSignalMode;
            }
        }

        public int AAOSpectralStart
        {
            get
            {
                return aaoSpectralStart;
            }
        }

        public int AAOSpectralStop
        {
            get
            {
                return aaoSpectralStop;
            }
        }

        public int AAONumSignals
        {
            get
            {
                return aaoNumSignals;
            }
        }

        public float AAOSpectralStep
        {
            get
            {
                return aaoSpectralStep;
            }
        }

        public double[] AAOSignalDataWavelengths
        {
            get
            {
                return aaoSignalDataWaveLengths;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Reads the ChannelID, XSamplingInterval, DisplayName, Description, XUnits, YUnits and
        /// DataType child elements; a missing element throws NullReferenceException, and a
        /// non-numeric number throws FormatException. Any data type other than the two uniform ones
        /// throws, so only those two can be constructed.
        /// </summary>
        public DataChannel(System.Xml.XmlNode xmlIn, Single runtimeIn)
        {
            runtime = runtimeIn;            
            channelID = xmlIn["ChannelID"].InnerText;
            xSamplingInterval = System.Convert.ToInt32(xmlIn["XSamplingInterval"].InnerText);            
            displayName = xmlIn["DisplayName"].InnerText;
            description = xmlIn["Description"].InnerText;
            xUnits = xmlIn["XUnits"].InnerText;
            yUnits = xmlIn["YUnits"].InnerText;
            xSamplingIntervalXml = System.Convert.ToInt32(xmlIn["XSamplingInterval"].InnerText);
            switch (xmlIn["DataType"].InnerText)
            {
                case "InstrData_3D_Uniform":
                    zStartXml = System.Convert.ToSingle(xmlIn["ZStart"].InnerText);
                    zEndXml = System.Convert.ToSingle(xmlIn["ZEnd"].InnerText);

                    // Multiplies runtime by 60, by the sampling interval, by the z range and by
                    // sizeof(Single) twice, then adds the header allowance. Example: runtime 1,
                    // interval 2 and z from 200 to 300 give 4*1*60*2*100*4 = 192000, plus 70000 =
                    // 262000 bytes.
                    bufferSize = System.Convert.ToInt32((sizeof(Single) * runtime * 60 * xSamplingIntervalXml * (zEndXml - zStartXml)) * sizeof(Single) + MaxHeaderSize);                    

                    buffer = new Byte[bufferSize];
                    // One float for every four buffer bytes, so 262000 bytes give 65500 floats.
                    interpolatedData = new Single[bufferSize/4];

                    dataFormat = InstrDataType.InstrData_3D_Uniform; 
                    break;
                case "InstrData_2D_Uniform":
                    // Same formula without the z range. Example: runtime 1 and interval 2 give
                    // 4*1*60*2*4 = 1920, plus 70000 = 71920 bytes.
                    bufferSize = System.Convert.ToInt32(sizeof(Single) * runtime * 60 * xSamplingIntervalXml * sizeof(Single) + MaxHeaderSize);
                    buffer = new Byte[bufferSize];
                    dataFormat = InstrDataType.InstrData_2D_Uniform; 
                    break;
                default:
                    bufferSize = 10000;
                    buffer = new Byte[bufferSize];
                    throw new System.Exception("Invalid Data Type in DatChannel()");
            }
        }

        #endregion

        #region Child Functions

        /// <summary>
        /// Counts whole 8-byte units between the markers, so 20 unread bytes give 2 and the 4 left
        /// over wait for more data.
        /// </summary>
        public int PointsToRead2D()
        {
            return (writeMarker - readMarker) / 8;
        }

        /// <summary>
        /// Interpolated floats written but not yet handed out by FillInterpolatedBuffer.
        /// </summary>
        public int PointsToRead3D()
        {
            return interpolationWriteMarker - interpolationReadMarker;
        }

        /// <summary>
        /// numPoints counts bytes. The copy has no check beyond the array's own, so writing past
        /// bufferSize throws IndexOutOfRangeException.
        /// </summary>
        public void AppendData(Byte[] dataIn, int numPoints)
        {
            for (int i = 0; i < numPoints; ++i)
            {
                buffer[writeMarker] = dataIn[i];
                ++writeMarker;
            }            
        }

        /// <summary>
        /// The marker moves before the read, so the float comes from the 4 bytes after the old
        /// position. Returns -1 when fewer than 8 unread bytes remain, so a sample equal to -1
        /// cannot be told apart from that.
        /// </summary>
        public double ReadPoint()
        {
            // Example: with readMarker 0 and writeMarker 16, the first call reads bytes 4 to 7 and
            // leaves the marker at 4, and the next call reads bytes 8 to 11 and leaves it at 8.
            if (readMarker + 8 <= writeMarker)
            {
                readMarker += 4;
                return (System.BitConverter.ToSingle(buffer, readMarker));
            }

            return -1;
        }

        /// <summary>
        /// buf is replaced by a new zeroed array even when the method returns false. It succeeds
        /// only when numDoubles floats are waiting; it then copies them and advances
        /// interpolationReadMarker by numDoubles, and on failure the marker is unchanged. Example:
        /// read marker 10, write marker 25 and numDoubles 20 return false, because 30 exceeds 25.
        /// </summary>
        public bool FillInterpolatedBuffer(int numDoubles, ref double[] buf)
        {
            buf = new double[numDoubles];
            int tmpReadMarker = interpolationReadMarker;
            if (interpolationReadMarker + numDoubles > interpolationWriteMarker)
            {
                return false;
            }
            else
            {
                for (int i = 0; i < numDoubles; ++i)
                {
                    if (interpolationReadMarker > interpolationWriteMarker)
                    {
                        interpolationReadMarker = tmpReadMarker;
                        return false;
                    }
                    buf[i] = interpolatedData[interpolationReadMarker++];
                }
                return true;
            }
        }

        /// <summary>
        /// Makes a spectrum start on a whole wavelength by rounding the first wavelength up. If an
        /// entry equals that value, the input arrays come back unchanged, including any entries
        /// below it, along with that entry's index. Otherwise it interpolates a new first point,
        /// drops the entries below it and returns the index of the last dropped entry.
        /// </summary>
        private int InterpolateFirstPoint(Single[] wavelength, Single[] data, out Single[] wavelengthOut, out Single[] dataOut)
        {
            int roundedMin = Convert.ToInt32(System.Math.Ceiling(wavelength[0]));
            int firstIndex = 0;           
            while ((firstIndex < wavelength.Length) && (wavelength[firstIndex] <= roundedMin))
            {
                if (wavelength[firstIndex] == roundedMin)
                {
                    wavelengthOut = wavelength;
                    dataOut = data;
                    return firstIndex;
                }
                ++firstIndex;
            }
            // The output holds Length - firstIndex + 1 entries. Example: 190.4, 191.6, 192.8,
            // 194.0 becomes 191, 191.6, 192.8, 194.0.
            int numPts = (wavelength.Length - firstIndex) + 1;
            wavelengthOut = new Single[numPts];
            dataOut = new Single[numPts];
            
            if (firstIndex > 0)
            {                
                // Interpolates between the last entry below the rounded value and the first above
                // it. Example: 190.4 with value 10 and 191.6 with value 22 give 16 at 191.
                dataOut[0] = Linear.InterpolateFloat(wavelength, data, roundedMin, firstIndex - 1, firstIndex);
                wavelengthOut[0] = roundedMin;
                Array.Copy(wavelength, firstIndex, wavelengthOut, 1, wavelengthOut.Length - 1);
                Array.Copy(data, firstIndex, dataOut, 1, dataOut.Length - 1);
                return firstIndex - 1;
            }
            else
                throw new Exception("Error in InterpolateFirstPoint");
        }

        /// <summary>
        /// Returns -1 for channels that are not 3D. Each pass consumes one full record, made of 4
        /// leading bytes plus zNumberOfSamples floats, and appends its resampled values to
        /// interpolatedData; a partial record waits for more data. The return value is the length
        /// of the last spectrum processed, not a total, and 0 when no full record was waiting.
        /// zValues must already have been read by ParseHeader.
        /// </summary>
        public int InterpolateData()
        {
            int numInterpolatedPoints = 0;
            if (dataFormat != InstrDataType.InstrData_3D_Uniform)
                return -1;

            Single[] tmpdata = new Single[zNumberOfSamples];

            int oldMarker = readMarker;
            // Example: 100 samples need 4 + 400 = 404 unread bytes before a record is taken.
            while (readMarker + 4 + (zNumberOfSamples * 4) <= writeMarker)
            {
                // Skips the 4 bytes that precede each record's samples.
                readMarker += 4;
                for (int i = 0; i < zNumberOfSamples; ++i, readMarker += 4)
                {
                    tmpdata[i] = (System.BitConverter.ToSingle(buffer, readMarker));                    
                }
                Single[] interpolate = new Single[zNumberOfSamples];
                Single[] wavelength;
                Single[] data;
                InterpolateFirstPoint(zValues, tmpdata, out wavelength, out data);
                interpolatedSpectralStart = Convert.ToInt32(wavelength[0]);
                Linear.LineariseDatasetNoFluxPreserve(wavelength, data, wavelength.Length, aaoSpectralStep, ref interpolate);
                aaoSignalDataWaveLengths = new double[interpolate.Length];
                for (int i = 0; i < aaoSignalDataWaveLengths.Length; ++i)
                {
                    // Rebuilds the wavelengths as start plus i in steps of one. Example: start 191
                    // with 5 values gives 191 to 195, so aaoSpectralStop becomes 195.
                    aaoSignalDataWaveLengths[i] = (double)wavelength[0] + i;
                }
                aaoSpectralStop = Convert.ToInt32(aaoSignalDataWaveLengths[aaoSignalDataWaveLengths.Length - 1]);
                // No room check is made, so the copy throws once interpolatedData is full.
                Array.Copy(interpolate, 0, interpolatedData, interpolationWriteMarker, interpolate.Length);
                interpolationWriteMarker += interpolate.Length;
                numInterpolatedPoints = interpolate.Length;
            }
            return numInterpolatedPoints;
        }

        /// <summary>
        /// Reads two bytes per character as BitConverter.ToChar decodes them, until it meets a zero
        /// byte at a character's position, and returns the position after the two-byte terminator.
        /// Example: bytes 'n',0,'m',0,0,0 starting at 10 give "nm" and return 16.
        /// </summary>
        private int DecodeString(ref Byte[] buffer, int marker, out string output)
        {
            output = string.Empty;
            while (buffer[marker] != 0)
            {
                output += System.BitConverter.ToChar(buffer, marker).ToString();
                marker += 2;
            }
            marker += 2;
            return marker;
        }

        /// <summary>
        /// Decodes a 2-byte header length, a format byte, a version byte and then fields that
        /// depend on the format. If the header length exceeds the bytes written, it returns false
        /// before moving readMarker, so it can be retried after more AppendData calls. It ends by
        /// setting readMarker to headerLength, an absolute position that marks the header's end
        /// only when the header began at offset 0.
        /// </summary>
        public bool ParseHeader()
        {
            headerLength = (System.BitConverter.ToUInt16(buffer, readMarker));
            if (writeMarker < 2 || headerLength > writeMarker)
                return false;
            readMarker += 2;
            dataFormat = (InstrDataType)Convert.ToByte(buffer[readMarker]);
            readMarker++;            
            version = buffer[readMarker];
            readMarker++;

            if (dataFormat == InstrDataType.InstrData_2D_Uniform)
            {
                isXsamplingInterval = buffer[readMarker];
                readMarker++;
                // These four bytes are skipped without being read before xStart.
                readMarker += 4;                
                xStart = (System.BitConverter.ToSingle(buffer, readMarker));
                readMarker += 4;
                xEnd = (System.BitConverter.ToSingle(buffer, readMarker));
                readMarker += 4;
                readMarker = DecodeString(ref buffer, readMarker, out xUnit);                
                readMarker = DecodeString(ref buffer, readMarker, out yUnit);                              
            }
            else if (dataFormat == InstrDataType.InstrData_3D_Uniform)
            {              
                xStart = (System.BitConverter.ToSingle(buffer, readMarker));
                readMarker += 4;
                xEnd = (System.BitConverter.ToSingle(buffer, readMarker));
                readMarker += 4;
                readMarker = DecodeString(ref buffer, readMarker, out xUnit);                
                readMarker = DecodeString(ref buffer, readMarker, out yUnit);                                

                zActualValuesFollow = System.BitConverter.ToBoolean(buffer, readMarker);
                readMarker++;
                bUseZPointsPerUnit = System.BitConverter.ToBoolean(buffer, readMarker);
                readMarker++;
                zSamplingRate = (System.BitConverter.ToSingle(buffer, readMarker));
                readMarker += 4;
                zStart = (System.BitConverter.ToSingle(buffer, readMarker));
                // The spectral range is narrowed to whole wavelengths. Example: zStart 190.4 and
                // zEnd 799.6 give a start of 191 and a stop of 799.
                aaoSpectralStart = Convert.ToInt32(System.Math.Ceiling(zStart));
                readMarker += 4;
                zEnd = (System.BitConverter.ToSingle(buffer, readMarker));
                aaoSpectralStop = Convert.ToInt32(System.Math.Floor(zEnd));
                readMarker += 4;
                readMarker = DecodeString(ref buffer, readMarker, out zUnit);
                
                // Sets how many floats each spectrum record holds for InterpolateData.
                zNumberOfSamples = System.BitConverter.ToUInt16(buffer, readMarker);
                readMarker += 2;
               
                if(zActualValuesFollow)
                {
                    zValues = new Single[zNumberOfSamples];
                    for (int i = 0; i < zNumberOfSamples; ++i)
                    {                        
                        zValues[i] = (System.BitConverter.ToSingle(buffer, readMarker));
                        readMarker += 4;                        
                    }
                }
            }
            readMarker = headerLength;
            return true;
        }

        #endregion

        #region Get/Set Methods

        public string ChannelID
        {
            get
            {
                return this.channelID;
            }
        }


        public int XSamplingInterval
        {
            get
            {
                return this.xSamplingInterval;
            }
        }

        public string DisplayName
        {
            get
            {
                return this.displayName;
            }
        }

        public string Description
        {
            get
            {
                return this.description;
            }
        }

        public string XUnits
        {
            get
            {
                return this.xUnits;
            }
        }

        public string YUnits
        {
            get
            {
                return this.yUnits;
            }
        }

        public InstrDataType DataFormat
        {
            get
            {
                return dataFormat;
            }
        }

        public Single Runtime
        {
            get
            {
                return runtime;
            }
            set
            {
                runtime = value;
            }
        }

        #endregion
    };

}
