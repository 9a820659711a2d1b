/*
 * Defines the data types for spectra and time-stamped points. SpectrumData rebuilds one spectrum
 * from raw byte chunks. AugmentBuffer appends each chunk to a fixed buffer until the leading size
 * field equals the byte count, and Inflate then decodes the header and samples, stored either as
 * absolute 32-bit integers or as a delta-modulated stream. The decoded samples can then be
 * normalized by sampling rate and exposure time, and written as CSV or as a string list with a
 * chosen number of decimals. PdaDataPoint is a time/value pair with value equality,
 * PDASpectrumData holds a spectrum as arrays, PDASingleChannelSpectrumData holds one wavelength as
 * parallel queues, and Clone on each gives a copy with its own arrays or queues.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using ElveZa;

namespace PdaDataTypes
{
	/// <summary>
	/// Plain holder for one data rate's slow, normal and fast values and the minimum, maximum and
	/// step of its range. The constructor copies each argument into the matching public field.
	/// </summary>
	public class UIFilterTimeConstantRules
	{
		public UIFilterTimeConstantRules(int dataRate, float slowRate, float normalRate, float fastRate, float rangeMin, float rangeMax, float increment)
		{
			this.dataRate = dataRate;
			this.slowRate = slowRate;
			this.normalRate = normalRate;
			this.fastRate = fastRate;
			this.rangeMin = rangeMin;
			this.rangeMax = rangeMax;
			this.increment = increment;
		}
		public int dataRate;
		public float slowRate;
		public float normalRate;
		public float fastRate;
		public float rangeMin;
		public float rangeMax;
		public float increment;
	}

    public class PdaDataPoint : ICloneable
    {
        float mTime;
        float mData;

        public PdaDataPoint()
        {
        }

        public PdaDataPoint(float time, float data)
        {
            mTime = time;
            mData = data;
        }

        public PdaDataPoint(PdaDataPoint dataPoint)
        {
            mTime = dataPoint.mTime;
            mData = dataPoint.mData;
        }

        public float Time
        {
            get { return mTime; }
            set { mTime = value; }
        }

        public float Data
        {
            get { return mData; }
            set { mData = value; }
        }

        /// <summary>
        /// Returns true when both sides are the same reference, including both null, or when Time
        /// and Data both compare equal with float ==. A null on only one side gives false.
        /// </summary>
        public static bool operator ==(PdaDataPoint point1, PdaDataPoint point2)
        {
            if (ReferenceEquals(point1, point2))
                return true;
            if (ReferenceEquals(point1, null) || ReferenceEquals(point2, null))
                return false;
            if ((point1.mTime == point2.mTime) && (point1.mData == point2.mData))
                return true;
            return false;
        }

        public static bool operator !=(PdaDataPoint point1, PdaDataPoint point2)
        {
            return !(point1 == point2);
        }

        public override bool Equals(object o)
        {
            // Anything that is not a PdaDataPoint, null included, is unequal. Otherwise the
            // comparison defers to the == operator.
            if (!(o is PdaDataPoint))
                return false;
            return this == (PdaDataPoint)o;
        }

        public override int GetHashCode()
        {
            // Zero maps to hash 0 so that 0 and negative zero, which == treats as equal, hash
            // alike. Because * binds tighter than ^, this computes (timeHash * 31) ^ dataHash.
            return (mTime == 0f ? 0 : mTime.GetHashCode()) * 31 ^ (mData == 0f ? 0 : mData.GetHashCode());
        }

        #region ICloneable Members

        public object Clone()
        {
            return new PdaDataPoint(this);
        }

        #endregion
    }

    /// <summary>
    /// Stores one wavelength's series as two parallel queues, where the i-th timestamp belongs to
    /// the i-th value. Every constructor is private, so instances are created only from inside the
    /// class.
    /// </summary>
    public class PDASingleChannelSpectrumData : ICloneable
    {
        private SpectralType type;
        private float wavelength;
        private Queue timeStamps = new Queue();
        private Queue data = new Queue();
        
        private PDASingleChannelSpectrumData(PDASingleChannelSpectrumData spec)
        {
            type = spec.type;
            wavelength = spec.wavelength;
            // New queues are built from the source's, so appending to a clone leaves the
            // original's queues unchanged.
            timeStamps = new Queue(spec.timeStamps);
            data = new Queue(spec.data);
        }

        private PDASingleChannelSpectrumData(float wavelength, SpectralType type)
        {
            this.type = type;
            this.wavelength = wavelength;
        }

        private PDASingleChannelSpectrumData(float wavelength, SpectralType type, Queue timeStamps, Queue data)
        {
            this.type = type;
            this.wavelength = wavelength;
            this.timeStamps = new Queue(timeStamps);
            this.data = new Queue(data);
        }

        public void AppendDataPoint(float timeStamp, float data)
        {
            // Enqueues into both queues together, which keeps them the same length.
            this.timeStamps.Enqueue(timeStamp);
            this.data.Enqueue(data);
        }

        #region ICloneable Members

        public object Clone()
        {
            return new PDASingleChannelSpectrumData(this);
        }

        #endregion
    }

    public class PDASpectrumData : ICloneable
    {
        private SpectralType type;
        private float[] spectrumData;
        private float[] wavelengths;
        private float[] pixels;
        private float exposureTime;
        private DateTime timeStamp;

        /// <summary>
        /// Leaves all three arrays null. The copy constructor and Clone need them set first.
        /// </summary>
        public PDASpectrumData()
        {
            type = SpectralType.Energy;
            spectrumData = null;
            wavelengths = null;
            pixels = null;
            exposureTime = 0;
            timeStamp = DateTime.Now;
        }

        public PDASpectrumData(PDASpectrumData spec)
        {
            type = spec.type;
            // Clones each array so the copy and the source share no elements. All three arrays of
            // spec must be non-null here, or the Clone call throws a NullReferenceException.
            spectrumData = (float[])spec.spectrumData.Clone();
            wavelengths = (float[])spec.wavelengths.Clone();
            pixels = (float[])spec.pixels.Clone();
            exposureTime = spec.exposureTime;
            timeStamp = spec.timeStamp;
        }

        public PDASpectrumData(SpectralType type, float[] spectrumData, float[] wavelengths, float[] pixel, float exposureTime, DateTime timeStamp)
        {
            this.type = type;
            this.spectrumData = (float[])spectrumData.Clone();
            this.wavelengths = (float[])wavelengths.Clone();
            this.pixels = (float[])pixel.Clone();
            this.exposureTime = exposureTime;
            this.timeStamp = timeStamp;
        }

        /// <summary>
        /// With no pixel array given, pixel i is just the float i. For example, three wavelengths
        /// give pixels 0, 1 and 2.
        /// </summary>
        public PDASpectrumData(SpectralType type, float[] spectrumData, float[] wavelengths, float exposureTime, DateTime timeStamp)
        {
            this.type = type;
            this.spectrumData = (float[])spectrumData.Clone();
            this.wavelengths = (float[])wavelengths.Clone();
            this.pixels = new float[wavelengths.Length];
            for (int i = 0; i < wavelengths.Length; i++)
                this.pixels[i] = Convert.ToSingle(i);
            
            this.exposureTime = exposureTime;
            this.timeStamp = timeStamp;
        }

        public SpectralType Type
        {
            get { return type; }
            set { type = value; }
        }

        public float[] SpectrumData
        {
            get { return spectrumData; }
            set { spectrumData = value; }
        }

        public float[] Wavelengths
        {
            get { return wavelengths; }
            set 
            { 
                // Unlike the constructors, the setter keeps the caller's array rather than a copy.
                // It also rebuilds Pixels as 0 to n-1 for the new length, discarding any pixels
                // set earlier.
                wavelengths = value;
                pixels = new float[wavelengths.Length];
                for (int i = 0; i < wavelengths.Length; i++)
                    this.pixels[i] = Convert.ToSingle(i);        
            }
        }

        public float[] Pixels
        {
            get { return pixels; }
            set { pixels = value; }
        }

        public float ExposureTime
        {
            get { return exposureTime; }
            set { exposureTime = value; }
        }

        public DateTime TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

        #region ICloneable Members

        public object Clone()
        {
            return new PDASpectrumData(this);
        }

        #endregion

        /// <summary>
        /// Maps a spectral type to a resource key. Any type without its own case, Energy included,
        /// gets the "ENERGY" text. The parameter hides the Type property, which is why the overload
        /// below passes the instance's own type.
        /// </summary>
        public string SpectralTypeString(SpectralType type)
        {
            string sTypeStr;
            switch (type)
            {
                case SpectralType.D2Energy:         // DEUTERIUM Spectrum
                    sTypeStr = Resources.GetString("D2Energy");
                    break;
                case SpectralType.LightRef:         // TUNGSTEN Spectrum
                    sTypeStr = Resources.GetString("LightRef");
                    break;
                case SpectralType.Absorbance:       // ABSORBANCE Spectrum
                    sTypeStr = Resources.GetString("Absorbance");
                    break;
                case SpectralType.ErbiumEnergy:      // ERBIUM Spectrum
                    sTypeStr = Resources.GetString("ErbiumEnergy");
                    break;
                default:
                    sTypeStr = Resources.GetString("ENERGY");
                    break;
            }
            return sTypeStr;
        }

        public string SpectralTypeString()
        {
            return SpectralTypeString(Type);
        }
    }

    /// <summary>
    /// One spectrum rebuilt from raw bytes. Header fields are public, while samples stay private
    /// and are read through GetData, GetDataPoint and the writers.
    /// </summary>
    public class SpectrumData : ICloneable
    {
        #region vars

        public ushort mSpectrumSize;
        public float mTimeStamp;
        public float mSamplingRate;     // in Hertz.
        public float mExposureTime;     // in ms.
        public SpectralType mSpectrumType;
        public SpectralRep mSpectrumRep;
        public int mAuxChan1;
        public int mAuxChan2;
        /// <summary>
        /// Holds up to 512 decoded samples. Only the first mDataCount are filled by Inflate.
        /// </summary>
        private int[] mData;
        /// <summary>
        /// Float copy of the first mDataCount samples. Inflate creates it, so it stays null until
        /// the spectrum is complete.
        /// </summary>
        private float[] mDataConverted;
        /// <summary>
        /// Filled by NormalizeEnergyData. While mDataNormalized is true, GetData, GetDataPoint and
        /// both writers use it instead of the raw samples.
        /// </summary>
        private float[] mNormalizedData;
        private bool mDataNormalized;
        public bool mComplete = false;
        /// <summary>
        /// Accumulates received bytes. mIncompleteIndex is both the count received so far and the
        /// next write position.
        /// </summary>
        private byte[] mRawBuffer;
        private int mIncompleteIndex = 0;
        public int mDataCount;

        #endregion

        #region CONSTANTS

        /// <summary>
        /// Largest number of bytes a spectrum may occupy, header included. AugmentBuffer refuses
        /// chunks that would exceed it.
        /// </summary>
        private const int MAXSPECTRUMSIZE = 2072;
        private const int MAXSPECTRALCOUNT = 512;
        private const float MSEC_PER_SEC = 1000;
        private const int NUM_OF_HEADER_ELEMENTS = 7;

        #endregion

        #region FORMATS

        /// <summary>
        /// Indexed by digitsReported, so callers must pass a value from 0 to 6 decimals.
        /// </summary>
        private string[] DigitFormats = new string[] { "0", "0.0", "0.00", "0.000", "0.0000", "0.00000", "0.000000" };

        #endregion

        #region Creation

        /// <summary>
        /// Deep copy. The source's mData and mRawBuffer must exist. The converted and normalized
        /// arrays are copied only when their flags show they were built.
        /// </summary>
        public SpectrumData(SpectrumData specData)
        {
            this.mSpectrumSize = specData.mSpectrumSize;
            this.mTimeStamp = specData.mTimeStamp;
            this.mSamplingRate = specData.mSamplingRate;
            this.mExposureTime = specData.mExposureTime;
            this.mSpectrumType = specData.mSpectrumType;
            this.mSpectrumRep = specData.mSpectrumRep;
            this.mAuxChan1 = specData.mAuxChan1;
            this.mAuxChan2 = specData.mAuxChan2;
            this.mData = new int[specData.mData.GetLength(0)];
            Array.Copy(specData.mData, this.mData, specData.mData.GetLength(0));
            this.mComplete = specData.mComplete;
            this.mRawBuffer = new byte[specData.mRawBuffer.GetLength(0)];
            Array.Copy(specData.mRawBuffer, this.mRawBuffer, specData.mRawBuffer.GetLength(0));
            this.mIncompleteIndex = specData.mIncompleteIndex;
            this.mDataCount = specData.mDataCount;
            if (this.mComplete)
            {
                this.mDataConverted = new float[specData.mDataConverted.GetLength(0)];
                Array.Copy(specData.mDataConverted, this.mDataConverted, specData.mDataConverted.GetLength(0));
            }
            this.mDataNormalized = specData.mDataNormalized;
            if (this.mDataNormalized)
            {
                this.mNormalizedData = new float[specData.mNormalizedData.GetLength(0)];
                Array.Copy(specData.mNormalizedData, this.mNormalizedData, specData.mNormalizedData.GetLength(0));
            }
        }

        /// <summary>
        /// Allocates empty buffers and feeds the first chunk. A chunk holding the whole spectrum
        /// completes and decodes it at once.
        /// </summary>
        public SpectrumData(byte[] raw)
        {
            mComplete = false;
            mIncompleteIndex = 0;
            mRawBuffer = new byte[MAXSPECTRUMSIZE];
            mData = new int[MAXSPECTRALCOUNT];
            mDataCount = 0;

            this.AugmentBuffer(raw);
        }

        /// <summary>
        /// Empty spectrum with buffers allocated and mDataCount left at 0. Data arrives through
        /// AugmentBuffer.
        /// </summary>
        public SpectrumData()
        {
            this.mComplete = false;
            this.mIncompleteIndex = 0;
            this.mRawBuffer = new byte[MAXSPECTRUMSIZE];
            this.mData = new int[MAXSPECTRALCOUNT];
        }

        #endregion

        /// <summary>
        /// Returns false, leaving the buffer as it was, if the spectrum is already complete or the
        /// chunk would push the total past 2072 bytes. Otherwise it appends the chunk and returns
        /// true.
        /// </summary>
        public bool AugmentBuffer(byte[] raw)
        {
            if (mComplete)
            {
                return false;
            }
            int rawLength = raw.GetLength(0);
            if ((rawLength + mIncompleteIndex) <= MAXSPECTRUMSIZE)
            {
                Array.Copy(raw, 0, mRawBuffer, mIncompleteIndex, rawLength);
                mIncompleteIndex += rawLength;
            }
            else
            {
                return false;
            }
            if (mIncompleteIndex >= 2)
            {
                // The first two bytes, read in the machine's byte order, hold the spectrum's total
                // size. Completion needs the received count to equal it exactly. With a size of
                // 100, chunks of 60 and 40 complete on the second call, while chunks whose running
                // total jumps past 100 never complete.
                mSpectrumSize = BitConverter.ToUInt16(mRawBuffer, 0);
                if (mSpectrumSize == mIncompleteIndex)
                {
                    mComplete = true;
                }
            }
            if (mComplete)
            {
                Inflate();
            }

            return true;
        }

        /// <summary>
        /// Decodes the complete buffer. The 24-byte header holds the size (2 bytes), timestamp,
        /// sampling rate and exposure time (4 each), type and representation (1 each) and two
        /// 4-byte aux channels, and the samples follow.
        /// </summary>
        private void Inflate()
        {
            if (!mComplete)
            {
                return;
            }
            int rawBufferIndex = 0;
            mSpectrumSize = (ushort)BitConverter.ToInt16(mRawBuffer, rawBufferIndex);
            rawBufferIndex += Marshal.SizeOf(mSpectrumSize);
            mTimeStamp = BitConverter.ToSingle(mRawBuffer, rawBufferIndex);
            rawBufferIndex += Marshal.SizeOf(mTimeStamp);
            mSamplingRate = BitConverter.ToSingle(mRawBuffer, rawBufferIndex);
            rawBufferIndex += Marshal.SizeOf(mSamplingRate);
            mExposureTime = BitConverter.ToSingle(mRawBuffer, rawBufferIndex);
            rawBufferIndex += Marshal.SizeOf(mExposureTime);
            // ToChar reads two bytes, but the cast keeps only the low eight bits and the index
            // advances by one, so the field takes one byte.
            byte spectrumType = (byte)BitConverter.ToChar(mRawBuffer, rawBufferIndex);
            rawBufferIndex += Marshal.SizeOf(spectrumType);
            switch (spectrumType)
            {
                case 0: mSpectrumType = SpectralType.D2Energy; break;
                case 1: mSpectrumType = SpectralType.LightRef; break;
                case 2: mSpectrumType = SpectralType.Absorbance; break;
                case 3: mSpectrumType = SpectralType.Energy; break;
                // A code outside 0 to 3 leaves mSpectrumType at its previous value.
                default: break;
            }
            byte spectralRep = (byte)BitConverter.ToChar(mRawBuffer, rawBufferIndex);
            rawBufferIndex += Marshal.SizeOf(spectralRep);
            switch (spectralRep)
            {
                case 0: mSpectrumRep = SpectralRep.DeltaMod; break;
                case 1: mSpectrumRep = SpectralRep.Absolute; break;
                default: break;
            }
            mAuxChan1 = BitConverter.ToInt32(mRawBuffer, rawBufferIndex);
            rawBufferIndex += Marshal.SizeOf(mAuxChan1);
            mAuxChan2 = BitConverter.ToInt32(mRawBuffer, rawBufferIndex);
            rawBufferIndex += Marshal.SizeOf(mAuxChan2);

            // In delta-modulated data, the low two bits of an entry's first byte give its kind.
            // Kind 0 is a 4-byte absolute value, and kinds 1 to 3 are a delta of that many bytes
            // added to the previous sample.
            if (mSpectrumRep == SpectralRep.DeltaMod)
            {
                byte mask = 0x03;
                int data_index = 0;
                while (rawBufferIndex < mIncompleteIndex && data_index < mData.Length)
                {
                    byte data_type;
                    byte[] data_val = new byte[4];
                    data_type = mRawBuffer[rawBufferIndex];
                    data_type = (byte)(mask & data_type);
                    int entry_length = (data_type == 0) ? 4 : data_type;
                    // Decoding stops at an entry that would run past the received bytes. It also
                    // stops at a delta in the first position, since there is no previous sample to
                    // add it to.
                    if (rawBufferIndex + entry_length > mIncompleteIndex || (data_type != 0 && data_index == 0))
                    {
                        break;
                    }
                    switch (data_type)
                    {
                        case 0:
                            data_val[0] = mRawBuffer[rawBufferIndex++];
                            data_val[1] = mRawBuffer[rawBufferIndex++];
                            data_val[2] = mRawBuffer[rawBufferIndex++];
                            data_val[3] = mRawBuffer[rawBufferIndex++];
                            // The right shift drops the two tag bits. For example, bytes 90 01 00
                            // 00 give 400, tag 0, sample 100. The shift is arithmetic, so a
                            // negative absolute value stays negative.
                            int abs_val = BitConverter.ToInt32(data_val, 0);
                            // real data now
                            abs_val >>= 2;
                            mData[data_index] = abs_val;
                            break;
                        case 1:
                            data_val[0] = mRawBuffer[rawBufferIndex++];
                            data_val[1] = 0x00;
                            data_val[2] = 0x00;
                            data_val[3] = 0x00;
                            // The delta is zero-extended before the shift, so a one-byte delta
                            // adds 0 to 63. Byte 0x29 has tag 1 and adds 10.
                            int chg_val = BitConverter.ToInt32(data_val, 0);
                            // real data now
                            chg_val >>= 2;
                            mData[data_index] = mData[data_index - 1] + chg_val;
                            break;
                        case 2:
                            data_val[0] = mRawBuffer[rawBufferIndex++];
                            data_val[1] = mRawBuffer[rawBufferIndex++];
                            data_val[2] = 0x00;
                            data_val[3] = 0x00;
                            int dif_val = BitConverter.ToInt32(data_val, 0);
                            // real data now
                            dif_val >>= 2;
                            mData[data_index] = mData[data_index - 1] + dif_val;
                            break;
                        case 3:
                            data_val[0] = mRawBuffer[rawBufferIndex++];
                            data_val[1] = mRawBuffer[rawBufferIndex++];
                            data_val[2] = mRawBuffer[rawBufferIndex++];
                            data_val[3] = 0x00;
                            int mod_val = BitConverter.ToInt32(data_val, 0);
                            // real data now
                            mod_val >>= 2;
                            mData[data_index] = mData[data_index - 1] + mod_val;
                            break;
                        default:
                            break;
                    }
                    data_index++;
                }
                mDataCount = data_index;
            }
            else
            {
                // Absolute samples are consecutive 32-bit integers. They are read while four whole
                // bytes remain and fewer than 512 samples are stored.
                int data_index = 0;
                while (rawBufferIndex + sizeof(int) <= mIncompleteIndex && data_index < mData.Length)
                {
                    mData[data_index] = BitConverter.ToInt32(mRawBuffer, rawBufferIndex);
                    rawBufferIndex += Marshal.SizeOf(mData[data_index]);
                    data_index++;
                }
                mDataCount = data_index;
            }

            mDataConverted = new float[mDataCount];

            for (int i = 0; i < mDataCount; i++)
            {
                mDataConverted[i] = mData[i];
            }
        }

        #region output Functions

        /// <summary>
        /// Writes one CSV line: the six header values, then each sample to the chosen decimals,
        /// with every field followed by a comma, the last included. Unless normalized, this reads
        /// mDataConverted, so the spectrum must already be complete.
        /// </summary>
        public void WriteAsCSV(System.IO.StreamWriter stream, int digitsReported)
        {
            stream.Write("{0},{1},{2},{3},{4},{5},", new object[]{mTimeStamp, mSamplingRate, 
                mExposureTime, mAuxChan1, mAuxChan2, mSpectrumType});

            if (mDataNormalized == false)
            {
                for (int i = 0; i < mDataCount; i++)
                {
                    stream.Write("{0},", mDataConverted[i].ToString(DigitFormats[digitsReported]));
                }
            }
            else
            {
                for (int i = 0; i < mDataCount; i++)
                {
                    stream.Write("{0},", mNormalizedData[i].ToString(DigitFormats[digitsReported]));
                }
            }
            stream.WriteLine();
        }

        public void WriteAsStringList(out String[] outStringList, int digitsReported) 
        {
            // Sized for six header fields plus all 512 sample slots. Only the first 6 + mDataCount
            // entries are filled, and the rest stay null.
            outStringList = new String[6 + mData.GetLength(0)];

            outStringList[0] = mTimeStamp + Resources.GetString("COMMA");
            outStringList[1] = mSamplingRate + Resources.GetString("COMMA");
            outStringList[2] = mExposureTime + Resources.GetString("COMMA");
            outStringList[3] = mAuxChan1 + Resources.GetString("COMMA");
            outStringList[4] = mAuxChan2 + Resources.GetString("COMMA");
            outStringList[5] = mSpectrumType + Resources.GetString("COMMA");

            if (mDataNormalized == false)
            {
                for (int i = 0; i < mDataCount; i++)
                {
                    outStringList[i + 6] = mDataConverted[i].ToString(DigitFormats[digitsReported]) + Resources.GetString("COMMA");
                }
            }
            else
            {
                for (int i = 0; i < mDataCount; i++)
                {
                    outStringList[i + 6] = mNormalizedData[i].ToString(DigitFormats[digitsReported]) + Resources.GetString("COMMA");
                }
            }
        }

        /// <summary>
        /// The column names line up with WriteAsCSV's six header fields, and a single DATA heading
        /// covers all samples. Flushing pushes the header to the underlying stream straight away.
        /// </summary>
        public static void WriteHeaderAsCSV(System.IO.StreamWriter stream)
        {
            string header = Resources.GetString("TIMESTAMP") + Resources.GetString("COMMA");
            header += Resources.GetString("SAMPLING_RATE") + Resources.GetString("COMMA");
            header += Resources.GetString("EXPOSURE_TIME") + Resources.GetString("COMMA");
            header += Resources.GetString("AUX_CHAN_1") + Resources.GetString("COMMA");
            header += Resources.GetString("AUX_CHAN_2") + Resources.GetString("COMMA");
            header += Resources.GetString("SPECTRUM_TYPE") + Resources.GetString("COMMA");
            header += Resources.GetString("DATA") + Resources.GetString("COMMA");
            stream.WriteLine(header);
            stream.Flush();
        }

        public static void WriteHeaderAsStringList(out String[] outStringList)
        {
            outStringList = new String[NUM_OF_HEADER_ELEMENTS];
            outStringList[0] = Resources.GetString("TIMESTAMP") + Resources.GetString("COMMA");
            outStringList[1] = Resources.GetString("SAMPLING_RATE") + Resources.GetString("COMMA");
            outStringList[2] = Resources.GetString("EXPOSURE_TIME") + Resources.GetString("COMMA");
            outStringList[3] = Resources.GetString("AUX_CHAN_1") + Resources.GetString("COMMA");
            outStringList[4] = Resources.GetString("AUX_CHAN_2") + Resources.GetString("COMMA");
            outStringList[5] = Resources.GetString("SPECTRUM_TYPE") + Resources.GetString("COMMA");
            outStringList[6] = Resources.GetString("DATA") + Resources.GetString("COMMA");
        }

        public object Clone()
        {
            return new SpectrumData(this);
        }
        #endregion

        /// <summary>
        /// Returns the integer sample from mData, not the converted float, unless the data is
        /// normalized. Every point carries the spectrum's one timestamp.
        /// </summary>
        public PdaDataPoint GetDataPoint(int index)
        {
            PdaDataPoint point;
            if (mDataNormalized == true)
                point = new PdaDataPoint(mTimeStamp, mNormalizedData[index]);
            else
                point = new PdaDataPoint(mTimeStamp, mData[index]);

            return point;
        }

        /// <summary>
        /// Does the same computation as NormalizeEnergyData without checking the type or setting
        /// the flag, and returns a copy of the result.
        /// </summary>
        private float[] GetNormalizedData()
        {
            float normalization_factor = (float)System.Math.Round(1 / mSamplingRate * MSEC_PER_SEC / mExposureTime);

            mNormalizedData = new float[mData.GetLength(0)];
            for (int i = 0; i < mData.GetLength(0); i++)
            {
                mNormalizedData[i] = mData[i] / normalization_factor;
            }
            return (float[])mNormalizedData.Clone();
        }

        public void NormalizeEnergyData()
        {
            // Only Energy spectra are normalized. Other types keep both the flag and the data
            // unchanged. All 512 slots are divided, not just the first mDataCount.
            if (mSpectrumType == SpectralType.Energy)
            {
                // The factor is the sampling period in milliseconds divided by the exposure time,
                // rounded. At 20 Hz the period is 50 ms, so with a 10 ms exposure the factor is 5
                // and a sample of 400 becomes 80.
                float normalization_factor = (float)System.Math.Round(1 / mSamplingRate * MSEC_PER_SEC / mExposureTime);
                mNormalizedData = new float[mData.GetLength(0)];
                for (int i = 0; i < mData.GetLength(0); i++)
                {
                    mNormalizedData[i] = mData[i] / normalization_factor;
                }
                mDataNormalized = true;
            }
        }

        /// <summary>
        /// Returns a copy, so callers cannot change the stored samples.
        /// </summary>
        public float[] GetData()
        {
            if (mDataNormalized == true)
                return (float[])mNormalizedData.Clone();
            else
                return (float[])mDataConverted.Clone();
        }

        #region Enums
        /// <summary>
        /// Values 0 to 3 equal the type codes Inflate reads from the header.
        /// </summary>
        public enum SpectralType : int
        {
            D2Energy,
            LightRef,
            Absorbance,
            Energy
        }

        /// <summary>
        /// DeltaMod (0) and Absolute (1) match the representation byte Inflate reads, and they
        /// choose its decoding loop.
        /// </summary>
        public enum SpectralRep : int
        {
            DeltaMod,
            Absolute
        }
        #endregion
    }
}
