namespace ElveZa
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using ElveZa.Collections;
    using ElveZa.Remote;

    /// <summary>
    /// ChannelBuffer maintains stores data sources at a fixed sample rate.
    /// If the source specifies a time, and missing packets will be filled with
    /// the last value collected, thus allowing a linear iterpolation between
    /// that value and the first value of the packet.
    /// </summary>
    public class ChannelBuffer : IDisposable
    {
        private const int CHANNEL_HEADER_VERSION = 3;
        private bool m_disposed = false;
        private const int FILE_VERSION = 3;
        private const int sizeofFloat = 4;

        // maximum time without packets before the missing data code is stored, in milliseconds
        private const int MAX_TIME_BETWEEN_PACKETS = 10000;

        //
        #region "Structures"
        // These are the two structures the class will serialize to maintain the
        // status connection, different classes could be used for this.

        /// <summary>
        /// Maintains the set of data for this device
        /// </summary>
        class DataPacket
        {
            private long m_receiveTime;
            private float[] m_data;
            private int m_channelIndex;

            /// <summary>
            /// Inialize a new instance of the DataRecord class.
            /// </summary>
            public DataPacket(long time, int channelIndex, float[] dataArray)
            {
                m_receiveTime = time;
                m_channelIndex = channelIndex;
                m_data = dataArray;
            }

            /// <summary>
            /// Gets a time stamp for when the status detail was received (if available)
            /// </summary>
            public long ReceiveTime { get { return m_receiveTime; } }

            /// <summary>
            /// Gets the array of data
            /// </summary>
            public float[] Data { get  { return m_data; } }

            /// <summary>
            /// Gets the channel
            /// </summary>
            public int Channel { get { return m_channelIndex; } }
        }

        /// <summary>
        /// Stores information about the channel being logged into the file.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct ChannelHeader
        {
            public int version;
            public int nameOffset;
            public int idOffset;
            public int unitOffset;
            /// <summary>
            /// startData and endData bound the fixed data region of this channel in the file, as
            /// byte offsets; endData is exclusive.
            /// </summary>
            public int startData;
            public int endData;
            /// <summary>
            /// startCircular is the byte offset of the oldest stored sample and endCircular is one
            /// past the newest; they are equal after a reset, and both stay within [startData,
            /// endData).
            /// </summary>
            public int startCircular;
            public int endCircular;
            public int resolution;
            /// <summary>
            /// The struct is marshalled byte for byte with Pack = 1, so field order and types fix
            /// the on-disk header layout of 60 bytes (9 ints + 2 longs); reordering or adding a
            /// field changes every header offset and makes existing files fail validation.
            /// </summary>
            public long startTime;
            public long endTime;
        }

        #endregion

        #region "Private Variables"

        private int m_channelCount;
        private string[] m_names;
        private string[] m_ids;
        private string[] m_units;
        private int[] m_resolutions;

        // Incoming packet data, buffered for now until added to the file by the
        // thread processor, mainly used because we really want buffering here anyway
        //  to avoid blocking the producer for any meaningful amount of time.
        SynchronizedFifo m_packets;

        // the buffer maintenance thread
        Thread m_processThread;
        bool m_bTerminating;

        // instrument name and filename
        string m_instrumentName;
        string m_filename;

        // the file we have to waste time opening and closing
        Stream m_stream;

        // the channel meta data
        ChannelHeader[] m_channelHeaders;

        // how long we maintain data, in milliseconds
        long m_maxBufferTime;

        // variables used to cache channel data.
        float[] m_readCache;
        // maximum size for the read cache, in terms of sample count
        const int m_maxCacheLength = 1048576;
        long m_readCacheStart;
        int m_cacheLength;
        int m_offsetChannelHeaders;

        // The channel for the read cache, in case they do something non-sequential.
        int m_readCacheChannel;
        BinaryWriter m_writer;
        BinaryReader m_reader;
        private byte[] m_bytesRead;

        /// <summary>
        /// Replaced by the configured folder in Init.
        /// </summary>
        private string m_folder = @"c:\temp";

        //
        // Injection marks
        //

        // the injection mark channel, if used
        private int m_injectChannel = -1;

        // true if the buffer has the injection mark channel, otherwise false
        private bool m_enableInjectionMarks;

        // True if Init is called, false otherwise
        private bool m_intialized;
        #endregion

        #region "Constructor"

        /// <summary>
        /// Reads the channel buffer file
        /// </summary>
        /// <param name="filename">Filename of the file to be read.</param>
        public ChannelBuffer(string filename)
        {
            if (!File.Exists(filename))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("No file exists with path \"{0}\"", filename);
                throw new ArgumentException(sb.ToString(), "filename");
            }
            ReadFile(filename);
        }

        /// <summary>
        /// Allows the creation of the ChannelBuffer and optionally  with Injection marks, 
        /// if it is not create or created using a file with a null instrument name
        /// </summary>
        /// <param name="instrumentName">The name of the instrument associated with the channels</param>
        /// <param name="enableInjectionMarks">true to create with injection marks enabled</param>
        /// <param name="channelNames">An array of channel names, that are displayed</param>
        /// <param name="channelIds">An array of channel ids, that are not displayed</param>
        /// <param name="resolutionsInMS">An array of resultions, one per channel, in MS</param>
        /// <param name="units">An array of unit strings, one per channel</param>
        public ChannelBuffer(string instrumentName, bool enableInjectionMarks, string[] channelNames, string[] channelIds, int[] resolutionsInMS, string[] units)
        {
            Configure(instrumentName, enableInjectionMarks, channelNames, channelIds, resolutionsInMS, units);

        }

        /// <summary>
        /// Allows the creation of the ChannelBuffer if it is not create or created using a file with a null instrument name
        /// </summary>
        public ChannelBuffer()
        {
            m_intialized = false;
        }

        /// <summary>
        /// See the Init method for a description of parameters.  This constructor can be used
        /// to overwrite and existing file, clearing it on construction.
        /// Note - This constructor can not setup injection marks, which must be done after construction by
        /// calling the Init() method.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="channelNames"></param>
        /// <param name="channelIds"></param>
        /// <param name="resolutions"></param>
        /// <param name="units"></param>
        /// <param name="maxBufferTimeInMS"></param>
        public ChannelBuffer(string name, string[] channelNames, string[] channelIds, int[] resolutions, string[] units, long maxBufferTimeInMS)
        {
            Init(name, channelNames, channelIds, resolutions, units, maxBufferTimeInMS);
        }

        /// <summary>
        /// See the Init method for a description of the parameters.  This constructor
        /// can be used to save data to another stream.
        /// Note - This constructor can not setup injection marks, which must be done after construction by
        /// calling the Init() method.
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="instrumentName"></param>
        /// <param name="channelNames"></param>
        /// <param name="channelIds"></param>
        /// <param name="resolutions"></param>
        /// <param name="units"></param>
        /// <param name="maxBufferTimeInMS"></param>
        public ChannelBuffer(Stream stream, string instrumentName, string[] channelNames, string[] channelIds, int[] resolutions, string[] units, long maxBufferTimeInMS)
        {
            m_instrumentName = instrumentName;
            m_channelCount = channelNames.Length;
            m_names = channelNames;
            m_ids = channelIds;
            m_resolutions = resolutions;
            m_units = units;
            m_channelHeaders = new ChannelHeader[m_channelCount];
            m_maxBufferTime = maxBufferTimeInMS;
            CreateStream(stream);
        }
        #endregion

        #region "Public Events"

        /// <summary>
        /// DetailedStatusArrived handlers take two strings: the first is the current state, the second is a description of the event.
        /// </summary>
        public event DetailedStatusEventHandler DetailedStatusArrived;
        /// <summary>
        /// Delegate definition for the delegate used to fire detailed status events.
        /// </summary>
        /// <param name="currentState"></param>
        /// <param name="statusDetail"></param>
        public delegate void DetailedStatusEventHandler(string currentState, string statusDetail);

        #endregion // Public Events

        #region "Public Properties"

        /// <summary>
        /// Get or Set the name of instrument associated with ChannelBuffer
        /// (Source name)
        /// </summary>
        public string Name
        {
            get { return m_instrumentName; }
            set { m_instrumentName = value; }
        }

        /// <summary>
        /// Get the number of channels being maintained.
        /// </summary>
        public int ChannelCount
        {
            get { return m_channelCount; }
        }

        /// <summary>
        /// True if the Init method has been called
        /// </summary>
        public bool IsInitialized
        {
            get { return m_intialized; }
        }

        #endregion

        #region "Public Methods"

        /// <summary>
        /// Allows the creation of the ChannelBuffer and optionally  with Injection marks, 
        /// if it is not create or created using a file with a null instrument name
        /// </summary>
        /// <param name="instrumentName">The name of the instrument associated with the channels</param>
        /// <param name="enableInjectionMarks">true to create with injection marks enabled</param>
        /// <param name="channelNames">An array of channel names, that are displayed</param>
        /// <param name="channelIds">An array of channel ids, that are not displayed</param>
        /// <param name="resolutionsInMS">An array of resultions, one per channel, in MS</param>
        /// <param name="units">An array of unit strings, one per channel</param>
        public void Configure(string instrumentName, bool enableInjectionMarks, string[] channelNames, string [] channelIds, int[] resolutionsInMS, string[] units)
        {
            if (m_intialized)
            {
                throw new InvalidOperationException("Buffer has already been initialized");
            }

            if (enableInjectionMarks)
            {
                InitWithInjectionMarks(instrumentName, channelNames, channelIds, resolutionsInMS, units, 0);
            }
            else
            {
                Init(instrumentName, channelNames, channelIds, resolutionsInMS, units, 0);
            }
        }

        /// <summary>
        /// Copies all existing channels to another stream.
        /// </summary>
        /// <param name="startTime">The start time of the data block</param>
        /// <param name="endTime">The end time of the data block</param>
        /// <param name="stream">The destination stream</param>
        public void SaveAllChannelsAs(DateTime startTime, DateTime endTime, Stream stream)
        {
            string[] channelNames = new string[m_channelCount];
            for (int ci = 0; ci < m_channelCount; ++ci)
            {
                channelNames[ci] = m_names[ci];
            }
            SaveChannelsAs(channelNames, startTime, endTime, stream);
        }

        /// <summary>
        /// Saves a single channel of data to another ChannelBuffer
        /// </summary>
        /// <param name="channelName">The channel to copy</param>
        /// <param name="startTime">The start time of the data block</param>
        /// <param name="endTime">The end time of the data block</param>
        /// <param name="stream">The destination stream</param>
        public void SaveChannelAs(string channelName, DateTime startTime, DateTime endTime, Stream stream)
        {
            string[] channelNames = new string[1];
            channelNames[0] = channelName;
            SaveChannelsAs(channelNames, startTime, endTime, stream);
        }

        /// <summary>
        /// Saves a selected number of chanenls of data to another ChannelBuffer
        /// </summary>
        /// <param name="channelsToSave">The channel to copy</param>
        /// <param name="startTime">The start time of the data block</param>
        /// <param name="endTime">The end time of the data block</param>
        /// <param name="stream">The destination stream</param>
        public void SaveChannelsAs(string[] channelsToSave, DateTime startTime, DateTime endTime, Stream stream)
        {
            TimeSpan ts = endTime - startTime;
            long maxTime = (long)ts.TotalMilliseconds;

            if (maxTime <= 0)
            {
                throw new ArgumentOutOfRangeException("endTime", endTime, "endTime must be later than startTime");
            }

            int saveChannelCount = channelsToSave.Length;
            if ((saveChannelCount == 0) || (saveChannelCount > m_channelCount))
            {
                throw new ArgumentOutOfRangeException("channelsToSave", channelsToSave, "Array of channels must be in range of 1 to the number of channels.");
            }

            string[] channelNames = new string[saveChannelCount];
            string[] channelIds = new string[saveChannelCount];
            int[] resolutions = new int[saveChannelCount];
            string[] units = new string[saveChannelCount];

            int maxResolution = 0;
            for (int cc = 0; cc < saveChannelCount; ++cc)
            {
                int iChannel = GetIndexOfChannel(channelsToSave[cc]);
                if ((iChannel < 0) || (iChannel >= m_channelCount))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("channelsToSave[{0}]", cc);
                    throw new ArgumentOutOfRangeException(sb.ToString(), channelsToSave[cc], "One of the passed channels is not a recocgnized channel name.");
                }
                channelNames[cc] = m_names[iChannel];
                channelIds[cc] = m_ids[iChannel];
                resolutions[cc] = m_resolutions[iChannel];
                units[cc] = m_units[iChannel];
                if (resolutions[cc] > maxResolution)
                {
                    maxResolution = resolutions[cc];
                }
            }

            // One more resolution step is added to the buffer time so the inclusive end sample
            // fits in the copy.
            maxTime += maxResolution;

            // The copy goes to a new buffer over the given stream; disposing it at the end of the
            // block closes that stream.
            using (ChannelBuffer channelBuffer = new ChannelBuffer(stream, m_instrumentName,
                                                                           channelNames, channelIds,
                                                                           resolutions, units, maxTime))
            {
                lock (this)
                {
                    for (int cc = 0; cc < saveChannelCount; ++cc)
                    {
                       CopyData(channelNames[cc], channelNames[cc], startTime, endTime, channelBuffer);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the data from the source into the destination
        /// </summary>
        /// <param name="sourceChannel">The name of the source channel</param>
        /// <param name="destinationChannel">The name of the destination channel</param>
        /// <param name="startTime">The start time of the data block</param>
        /// <param name="endTime">The end time of the data block</param>
        /// <param name="destination">The destination ChannelBuffer</param>
        public void CopyData(string sourceChannel, string destinationChannel, DateTime startTime, DateTime endTime, ChannelBuffer destination)
        {
            int idxSourceChannel = GetIndexOfChannel(sourceChannel);
            if ((idxSourceChannel < 0) || (idxSourceChannel >= m_channelCount))
            {
                throw new ArgumentOutOfRangeException("sourceChannel", sourceChannel, "The source channel does not exist.");
            }

            int idxDestinationChannel = destination.GetIndexOfChannel(destinationChannel);
            if ((idxDestinationChannel < 0) || (idxDestinationChannel >= destination.m_channelCount))
            {
                throw new ArgumentOutOfRangeException("destinationChannel", destinationChannel, "The destination channel does not exist.");
            }

            lock (this)
            {
                int chIndex = GetIndexOfChannel(sourceChannel);
                long minTime = m_channelHeaders[chIndex].startTime;
                long time = startTime.Ticks / TimeSpan.TicksPerMillisecond;
                if (time < minTime)
                {
                    time = minTime;
                }
                long timeDelta = time - minTime;
                // The start is rounded up to the next stored sample, so the copy never starts
                // before the requested time.
                int firstIdx = (int)Math.Ceiling((double)timeDelta / m_channelHeaders[chIndex].resolution);
                time = minTime + firstIdx * m_channelHeaders[chIndex].resolution;


                long maxTime = m_channelHeaders[chIndex].endTime;
                long maxTime2 = endTime.Ticks / TimeSpan.TicksPerMillisecond;
                if (maxTime2 > maxTime)
                {
                    maxTime2 = maxTime;
                }
                timeDelta = maxTime2 - minTime;
                // The end is rounded down to a stored sample; together with the start this copies
                // only whole samples.
                int lastIdx = (int)(timeDelta / m_channelHeaders[chIndex].resolution);
                maxTime2 = minTime + lastIdx * m_channelHeaders[chIndex].resolution;

                long outValStart;
                long outValEnd;
                // The end time is also passed as maxTime, so nothing past it is read.
                float[] values = GetDataRange(chIndex, time, maxTime2, maxTime2, out outValStart, out outValEnd);
                // The copy is written without gap filling, placing the samples at their source
                // times.
                destination.WriteChannel(idxDestinationChannel, time, maxTime2, values, false);
            }

        }

        /// <summary>
        /// Gets the raw data for a single channel (not allowed to interpolate)
        /// </summary>
        /// <param name="sourceChannel">The name of the source channel</param>
        /// <param name="startTime">The start time of the data block</param>
        /// <param name="endTime">The end time of the data block</param>
        /// <param name="startDataIndex">The index to the first point of data in the channel</param>
        /// <param name="endDataIndex">The index to the last point of data in the channel</param>
        public float[] GetSourceData(string sourceChannel, DateTime startTime, DateTime endTime, out long startDataIndex, out long endDataIndex)
        {
            int idxSourceChannel = GetIndexOfChannel(sourceChannel);
            if ((idxSourceChannel < 0) || (idxSourceChannel >= m_channelCount))
            {
                throw new ArgumentOutOfRangeException("sourceChannel", sourceChannel, "The source channel does not exist.");
            }

            lock (this)
            {
                int chIndex = GetIndexOfChannel(sourceChannel);
                long minTime = m_channelHeaders[chIndex].startTime;
                long time = startTime.Ticks / TimeSpan.TicksPerMillisecond;
                if (time < minTime)
                {
                    time = minTime;
                }
                long timeDelta = time - minTime;
                int firstIdx = (int)Math.Ceiling((double)timeDelta / m_channelHeaders[chIndex].resolution);
                time = minTime + firstIdx * m_channelHeaders[chIndex].resolution;


                long maxTime = m_channelHeaders[chIndex].endTime;
                long maxTime2 = endTime.Ticks / TimeSpan.TicksPerMillisecond;
                if (maxTime2 > maxTime)
                {
                    maxTime2 = maxTime;
                }
                timeDelta = maxTime2 - minTime;
                int lastIdx = (int)(timeDelta / m_channelHeaders[chIndex].resolution);
                maxTime2 = minTime + lastIdx * m_channelHeaders[chIndex].resolution;

                return GetDataRange(chIndex, time, maxTime2, maxTime2, out startDataIndex, out endDataIndex);
            }
        }

        /// <summary>
        /// Return a copy of the names array.
        /// </summary>
        public string[] GetChannelNames()
        {
            if (m_names != null)
            {
                return (string[])m_names.Clone();
            }

            return new string[0];
        }

        /// <summary>
        /// Return a copy of the ids array.
        /// </summary>
        public string[] GetChannelIds()
        {
            if (m_ids != null)
            {
                return (string[])m_ids.Clone();
            }

            return new string[0];
        }

        /// <summary>
        /// Maps the index into the name array to the channel name
        /// </summary>
        /// <param name="chIndex">The index into the name array</param>
        /// <returns>The string representing the channel</returns>
        public string GetChannelName(int chIndex)
        {
            if ((chIndex < 0) || (chIndex >= m_channelCount))
            {
                throw new ArgumentOutOfRangeException("chIndex", chIndex, "Channel Index must be between 0 and channelCount");
            }

            return m_names[chIndex];
        }

        /// <summary>
        /// Return a copy of the unit strings array.
        /// </summary>
        public string[] GetUnitStrings()
        {
            if (m_units != null)
            {
                return (string[])m_units.Clone();
            }

            return new string[0];
        }

        /// <summary>
        /// Returns the unit string by index number.
        /// </summary>
        /// <param name="chIndex">The index of the unit string.</param>
        /// <returns>Returns the unit string by index number.</returns>
        public string GetUnitStringByIndex(int chIndex)
        {
            if ((chIndex < 0) || (chIndex >= m_channelCount))
            {
                throw new ArgumentOutOfRangeException("chIndex", chIndex, "Channel Index must be between 0 and channelCount");
            }

            return m_units[chIndex];
        }


        /// <summary>
        /// Maps the name of a channel to the units used
        /// </summary>
        /// <param name="channelName">The name of the channel</param>
        /// <returns>The string with the units</returns>
        public string GetUnitString(string channelName)
        {
            int i;
            for (i = 0; i < m_names.Length; i++)
            {
                if (channelName.Equals(m_names[i]))
                {
                    break;
                }
            }
            if (i >= m_units.Length)
            {
                throw new ArgumentException("No channel exists with passed name", "channelName");
            }

            return m_units[i];
        }

        /// <summary>
        /// Returns the resolution of the channel.
        /// </summary>
        /// <param name="chIndex">The index of the channel.</param>
        /// <returns>Returns the resolution of the channel.</returns>
        public int GetResolution(int chIndex)
        {
            if ((chIndex < 0) || (chIndex >= m_channelCount))
            {
                throw new ArgumentOutOfRangeException("chIndex", chIndex, "Channel Index must be between 0 and channelCount");
            }

            return m_resolutions[chIndex];
        }

        /// <summary>
        /// Returns the Start time of the channel.
        /// </summary>
        /// <param name="chIndex">The index of the channel.</param>
        /// <returns>Returns the Start time of the channel.</returns>
        public DateTime GetStartTime(int chIndex)
        {
            if ((chIndex < 0) || (chIndex >= m_channelCount))
            {
                throw new ArgumentOutOfRangeException("chIndex", chIndex, "Channel Index must be between 0 and channelCount");
            }

            return new DateTime(m_channelHeaders[chIndex].startTime * TimeSpan.TicksPerMillisecond);
        }

        /// <summary>
        /// Returns the End time of the channel.
        /// </summary>
        /// <param name="chIndex">The index of the channel.</param>
        /// <returns>Returns the End time of the channel.</returns>
        public DateTime GetEndTime(int chIndex)
        {
            if ((chIndex < 0) || (chIndex >= m_channelCount))
            {
                throw new ArgumentOutOfRangeException("chIndex", chIndex, "Channel Index must be between 0 and channelCount");
            }

            return new DateTime(m_channelHeaders[chIndex].endTime * TimeSpan.TicksPerMillisecond);
        }

        /// <summary>
        /// Clears the existing channel data by creating a new file
        /// </summary>
        public void ClearFile()
        {
            CreateFile();
        }

        /// <summary>
        /// Returns the index of the channel with the passed name.
        /// </summary>
        /// <param name="channelName">Channel name or Id to convert.</param>
        /// <returns>Returns the index of the channel with the passed name.</returns>
        public int GetIndexOfChannel(string channelName)
        {
            // Ids are matched before names, so an id equal to another channel's name wins.
            for (int i = 0; i < m_ids.Length; i++)
            {
                if (channelName.Equals(m_ids[i]))
                {
                    return i;
                }
            }

            for (int i = 0; i < m_names.Length; i++)
            {
                if (channelName.Equals(m_names[i]))
                {
                    return i;
                }
            }

            throw new ArgumentException("No channel exists with passed name", "channelName");
        }

        /// <summary>
        /// Returns the latest data, in sequence, from the channel being wrote to by the thread
        /// </summary>
        /// <param name="chIndex">The channel index to read from, any channel may be read</param>
        /// <param name="startResultTime">The start time for the reads</param>
        /// <param name="periodInMS">The number of milliseconds since the last read</param>
        /// <param name="compression">The type of compression useed when reading the data</param>
        /// <param name="nextResultTime">The time this will read up to in the future, or last named time if no data was read</param>
        /// <returns>An array of samples from the requested channel</returns>
        public float[] ReadNewChannelData(int chIndex, DateTime startResultTime, int periodInMS, StatusCollator.CompressionType compression, out DateTime nextResultTime)
        {
            // only the channel maintainer can use this
            if ((chIndex < 0) || (chIndex >= m_channelCount))
            {
                throw new ArgumentOutOfRangeException("chIndex", chIndex, "Channel Index must be between 0 and channelCount");
            }

            if (periodInMS <= 0)
            {
                throw new ArgumentOutOfRangeException("periodInMS", periodInMS, "periodInMS must be greater than 0");
            }

            nextResultTime = startResultTime;

            long startTime;
            long endTime;

            // use the start result time to drive the end time of the retreived data
            // only report full blocks of measured data, taking into account that we
            // are writing data up until now, so must be able to handle whatever is currently
            // being written
            lock (this)
            {
                startTime = m_channelHeaders[chIndex].startTime;
                endTime = m_channelHeaders[chIndex].endTime;

                if (startTime == endTime)
                {
                    // no data to read at all, in this case, return no data
                    // we should provide the end time as the time that we have
                    // checked, otherwise, they would be expected to check back
                    // for the same time.  But, this is empty, so do not
                    // return any data
                    return new float[0];
                }
            }

            // The caller's start time drives the reads, so consecutive calls produce evenly spaced
            // results without overlap.
            long maxTime = startResultTime.Ticks / TimeSpan.TicksPerMillisecond;

            // the first time to read data must be within the last buffer time.
            // avoids leaving big holes in the data, in case the client lags, and does
            // not come back soon.
            // For now, return nothing, the caller should simply use the last value,
            // if they want to simulate the data being measured right up until the last
            // second.
            long startDelta = endTime - maxTime;
            // When the caller is already past the newest sample nothing is returned, but
            // nextResultTime moves to the stored end.
            if (startDelta < 0)
            {
                // return no data, the start receive time is past the current buffer time
                // this should be returned, since it is valid data...
                nextResultTime = new DateTime(endTime * TimeSpan.TicksPerMillisecond);
                return new float[0];
            }

            // find count from given period and maximum data requested
            int count = (int)(startDelta / periodInMS) + 1;

            // the time of the last data sample driven
            TimeSpan spanToMaxReadTime = new TimeSpan(0, 0, 0, 0, (count - 1) * periodInMS);
            DateTime maxReadTime = startResultTime + spanToMaxReadTime;

            // the next data sample to drive the next call off of
            // we need to do this before reading the data to avoid race conditions
            TimeSpan spanToNextRead = new TimeSpan(0, 0, 0, 0, count * periodInMS);
            nextResultTime = startResultTime + spanToNextRead;

            return ReadChannel(chIndex, startResultTime, maxReadTime, count, compression);
        }

        /// <summary>
        /// Reads the channels using the start and end time, an optional compression being used
        /// if the resolution does not match the number of values wanted.
        /// </summary>
        public float[] ReadChannel(int chIndex, DateTime startResultTime, DateTime endResultTime, int count, StatusCollator.CompressionType compression)
        {
            if ((chIndex < 0) || (chIndex >= m_channelCount))
            {
                throw new ArgumentOutOfRangeException("chIndex", chIndex, "Channel Index must be between 0 and channelCount");
            }

            // convert out the result time to milliseconds
            long startTime = startResultTime.Ticks / TimeSpan.TicksPerMillisecond;
            long endTime = endResultTime.Ticks / TimeSpan.TicksPerMillisecond;
            // See if the period is larger than resolution, if not, special case
            // the algorithm for compression
            long range = endTime - startTime;
            int period = m_resolutions[chIndex];
            if (count > 1)
            {
                // Spaces count results evenly over the range; example: 1000 ms range with 11
                // results gives a 100 ms period.
                period = (int)(range / (count - 1));
            }
            if (period <= 0)
            {
                period = 1;
            }

            // create the sets of results
            float[] results = new float[count];

            // fill the data with the missed entry code
            float missed = float.NaN;
            if (chIndex == m_injectChannel && m_enableInjectionMarks)
            {
                missed = 0.0f;
            }

            for (int i = 0; i < results.Length; i++)
            {
                results[i] = missed;
            }

            // see if no data in the channel
            if (m_channelHeaders[chIndex].endTime == 0)
            {
                return results;
            }

            // if we are requesting a higher rate, then use samples for that
            if (period < m_resolutions[chIndex])
            {
                compression = StatusCollator.CompressionType.Sampled;
            }

            // signal that no values read from the file yet
            long currentTime = startTime;

            // start at the beginning, go until the end, with no compression
            int halfPeriod = period / 2;
            // Each result covers half a period either side of its time, so the data read spans
            // half a period beyond both ends.
            long halfMaxTime = endTime + halfPeriod;
            long halfStartTime = currentTime - halfPeriod;
            InitGetData(chIndex, ref halfStartTime, ref halfMaxTime);
            int firstIndex = 0;
            int j = count;
            // zip past the start time, avoid values!
            if (startTime < halfStartTime)
            {
                long differenceInTimes = halfStartTime - startTime;
                firstIndex = (int)Math.Min(count, Math.Ceiling((double)differenceInTimes / period));
                differenceInTimes = firstIndex * period;
                currentTime += differenceInTimes;
            }
            for (int i = firstIndex; i < j; i++)
            {
                // do compression and interpolation
                if (StatusCollator.CompressionType.Sampled == compression)
                {
                    // grab a linear interpolation of samples
                    results[i] = InterpolateResult(chIndex, currentTime, halfMaxTime);
                }
                else
                {
                    // grab bulk data, compress into one point or more
                    long startValueTime = currentTime - halfPeriod;
                    long endValueTime = currentTime + halfPeriod;
                    long outValStart;
                    long outValEnd;
                    float[] dataPoints = GetDataRange(chIndex, startValueTime, endValueTime, halfMaxTime, out outValStart, out outValEnd);

                    double sum = 0;
                    int count2 = 0;
                    // avg all non missed entries
                    for (int j1 = 0; j1 < dataPoints.Length; j1++)
                    {
                        if (!float.IsNaN(dataPoints[j1]))
                        {
                            sum += dataPoints[j1];
                            count2++;
                        }
                    }
                    // If every point in a window is NaN, count2 is 0 and the average is NaN.
                    double avg = sum / count2;
                    switch (compression)
                    {
                        case StatusCollator.CompressionType.Averaged:
                            results[i] = (float)avg;
                            break;
                        case StatusCollator.CompressionType.Extreme:
                            {
                                double maxVal = double.MinValue;
                                double minVal = double.MaxValue;
                                // detect the min/max deltas
                                for (int j2 = 0; j2 < dataPoints.Length; j2++)
                                {
                                    double delta = dataPoints[j2] - avg;
                                    if (!float.IsNaN(dataPoints[j2]))
                                    {
                                        if (delta < minVal)
                                        {
                                            minVal = delta;
                                        }
                                        if (delta > maxVal)
                                        {
                                            maxVal = delta;
                                        }
                                    }
                                }
                                // detect abs value of min/max to be largest and use that
                                if (Math.Abs(maxVal) >= Math.Abs(minVal))
                                {
                                    results[i] = (float)(avg + maxVal);
                                }
                                else
                                {
                                    results[i] = (float)(avg + minVal);
                                }
                            }
                            break;
                        default:
                        case StatusCollator.CompressionType.Bipolar:
                            {
                                double maxVal = double.MinValue;
                                double minVal = double.MaxValue;
                                // detect the min/max deltas
                                for (int j2 = 0; j2 < dataPoints.Length; j2++)
                                {
                                    double delta = dataPoints[j2] - avg;
                                    if (!float.IsNaN(dataPoints[j2]))
                                    {
                                        if (delta < minVal)
                                        {
                                            minVal = delta;
                                        }
                                        if (delta > maxVal)
                                        {
                                            maxVal = delta;
                                        }
                                    }
                                }
                                // detect even index to be positive, otherwise negative
                                if (i % 2 == 0)
                                {
                                    results[i] = (float)(avg + maxVal);
                                }
                                else
                                {
                                    results[i] = (float)(avg + minVal);
                                }
                            }
                            break;
                    }
                }
                // next time
                currentTime += period;
            }

            return results;
        }

        /// <summary>
        /// Returns the last value of the channel
        /// </summary>
        /// <param name="chIndex"></param>
        /// <returns></returns>
        public float ReadLastValue(int chIndex)
        {
            // only the channel maintainer can use this
            if ((chIndex < 0) || (chIndex >= m_channelCount))
            {
                throw new ArgumentOutOfRangeException("chIndex", chIndex, "Channel Index must be between 0 and channelCount");
            }

            return (LastValue(chIndex));
        }
        #endregion

        #region "Public API"
        /// <summary>
        /// Performs the channel buffer callback, which will get an array
        /// of objects, where each object corresponds to the packets.Length entry,
        /// having the value being a float array for the value.
        /// </summary>
        /// <param name="objData"></param>
        public void OnChannelStatusData(object objData)
        {
            // All entries in one callback share the same receive time, used as the time of each
            // array's last sample.
            long receiveTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
            // first, it must be an object[]
            object[] data = (object[])objData;

            // Collect the data, and store it
            int count = data.Length;
            for (int i = 0; i < count; ++i)
            {
                // every entry, must be a float[]
                float[] dataArray = (float[])data[i];

                DataPacket p = new DataPacket(receiveTime, i, dataArray);
                ReceivePacket(p);
            }
        }

        /// <summary>
        /// Provides the callback for signle channel status data.  It takes the
        /// channel the data is for, and then the data object.  The object being
        /// a floating point array of values to pass.
        /// </summary>
        /// <param name="channelIndex"></param>
        /// <param name="data"></param>
        public void OnSingleChannelStatusData(int channelIndex, object data)
        {
            long receiveTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
            // every entry, must be a float[]
            float[] dataArray = (float[])data;

            DataPacket p = new DataPacket(receiveTime, channelIndex, dataArray);
            ReceivePacket(p);
        }

        /// <summary>
        /// Handle detailed status events.
        /// </summary>
        /// <param name="currentState"></param>
        /// <param name="statusDetail"></param>
        public void OnStatusDetail(string currentState, string statusDetail)
        {
            OnDetailedStatus(currentState, statusDetail);
        }

        /// <summary>
        /// Writen a set of data to the status collator in an expanded manner to allow debugging
        /// of savi issues.
        /// </summary>
        public void WriteChannelStatusData(Array obData, long lastSampleTime)
        {
            // first, it must be an object[]
            object[] data = (object[])obData;

            // Collect the data, and store it
            int count = data.Length;
            for (int i = 0; i < count; ++i)
            {
                // every entry, must be a float[]
                float[] dataArray = (float[])data[i];

                // Written directly on the caller's thread, bypassing the queue, with the caller's
                // time for the last sample.
                DataPacket p = new DataPacket(lastSampleTime, i, dataArray);
                WritePacket(p);
            }
        }

        /// <summary>
        /// Provides the callback for signle channel status data.  It takes the
        /// channel the data is for, and then the data object.  The object being
        /// a floating point array of values to pass.
        /// </summary>
        public void WriteSingleChannelStatusData(int channelIndex, Array dataArray, long lastSampleTime)
        {
            // every entry, must be a float[]
            float[] data = (float[])dataArray;

            DataPacket p = new DataPacket(lastSampleTime, channelIndex, data);
            WritePacket(p);
        }

        #endregion // Public API

        #region "Private Threading"

        /// <summary>
        /// This thread processes data into the various channels and serializes
        /// it out to the file.
        /// </summary>
        private void ProcessDataThread()
        {
            // do nothing length data...
            float[] nothingData = new float[0];

            // this tried to make sure we give something back to the consumers, but
            // it is not aa big deal if we loose a few data points here or there...
            DateTime lastData = DateTime.Now;

            // this tries to be a little more granular, since it may detect that some
            // channels have data stop coming in, while others keep comming in...
            // generally, it allows field computation of the max packet timeout specification
            // above 10 seconds, and accounts best for when some channels stop reporting data
            // because something terrible happend...
            DateTime[] lastDatas = new DateTime[m_channelCount];
            for (int i = 0; i < m_channelCount; ++i)
            {
                lastDatas[i] = lastData;
            }

            while (!m_bTerminating)
            {
                // this will delay if the data needs to sit back and wait a little to be filled, which
                // should be fairly common, since we are trying to manage the buffers, and have a constant
                // poling rate.
                try
                {
                    // Wait 3 seconds for a packet
                    DataPacket packet = GetNextPacket(3000);
                    if ((packet != null) && (packet.Channel >= 0) && (packet.Channel < m_channelCount))
                    {
                        long receiveTime = packet.ReceiveTime;
                        lastData = new DateTime(receiveTime * TimeSpan.TicksPerMillisecond);

                        if ((packet.Data != null) && (packet.Data.Length > 0))
                        {
                            lastDatas[packet.Channel] = lastData;
                            // Packets are written only by this thread, which keeps file writes in
                            // arrival order.
                            WritePacket(packet);
                        }
                        else
                        {
                            DateTime now = DateTime.Now;
                            // An empty packet records a gap only after the channel has been silent
                            // for MAX_TIME_BETWEEN_PACKETS.
                            if ((now - lastDatas[packet.Channel]).TotalMilliseconds >= MAX_TIME_BETWEEN_PACKETS)
                            {
                                // if data stops coming in, for a longer time, store the missing data commnd
                                long t = now.Ticks / TimeSpan.TicksPerMillisecond;
                                WriteChannel(packet.Channel, t, t, nothingData, true);
                            }
                        }
                    }
                    else
                    {
                        DateTime now = DateTime.Now;
                        // the ten second boundary is important, since it is the standard refresh rate for injection marks channel...
                        if ((now - lastData).TotalMilliseconds >= MAX_TIME_BETWEEN_PACKETS)
                        {
                            lastData = now;

                            long t = now.Ticks / TimeSpan.TicksPerMillisecond;
                            for (int i = 0; i < m_channelCount; ++i)
                            {
                                // Don't put the missing value code in the Injection marks channel.
                                if (i != m_injectChannel || m_enableInjectionMarks == false)
                                {
                                    WriteChannel(i, t, t, nothingData, true);
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {

                    TraceLog.WriteException(e, @"Error in StatusCollator.ProcessDataThread");
                }
            }
        }

        #endregion

        #region "Public Methods"

        /// <summary>
        /// Setup to record injection mark, which is an appended channel.
        /// </summary>
        /// <param name="instrumentName"></param>
        /// <param name="channelNames"></param>
        /// <param name="channelIds"></param>
        /// <param name="resolutions"></param>
        /// <param name="units"></param>
        /// <param name="maxBufferTimeInMS"></param>
        private void InitWithInjectionMarks(string instrumentName, string[] channelNames, string[] channelIds, int[] resolutions, string[] units, long maxBufferTimeInMS)
        {
            //
            // Set a member so that we can optimize for the case of this special channel
            //
            m_enableInjectionMarks = true;

            // Needed to translate resources for neutral cultures
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(AcquityResources.NeutralCulture, true);

            //
            // Add injection marks stream, if enabled
            //
            if (m_enableInjectionMarks)
            {
                // add the injection mark channel
                int cc = channelNames.Length + 1;
                string[] cn = new string[cc];
                string[] cid = new string[cc];
                int[] res = new int[cc];
                string[] u = new string[cc];

                // The injection-mark channel takes the finest resolution among the data channels.
                int highRes = System.Int32.MaxValue;
                for (int i = 0; i < channelNames.Length; ++i)
                {
                    cn[i] = channelNames[i];
                    cid[i] = channelIds[i];
                    res[i] = resolutions[i];
                    u[i] = units[i];
                    if (resolutions[i] < highRes)
                    {
                        highRes = resolutions[i];
                    }
                }

                // The injection-mark channel is always the last one, appended after the caller's
                // channels.
                m_injectChannel = (cn.Length - 1);
                cn[m_injectChannel] = Resources.GetString(@"ChannelBuffer_InjectionMarks");
                cid[m_injectChannel] = @"InjectionMarks";

                res[m_injectChannel] = highRes;
                u[m_injectChannel] = Resources.GetString(@"ChannelBuffer_Start");

                channelNames = cn;
                channelIds = cid;
                resolutions = res;
                units = u;
            }
            else
            {
                // no inject channel
                m_injectChannel = -1;
            }

            Init(instrumentName, channelNames, channelIds, resolutions, units, maxBufferTimeInMS);
        }

        /// <summary>
        /// Initializes the ChannelBuffer
        /// </summary>
        /// <param name="name">The name of the ChannelBuffer</param>
        /// <param name="channelNames">The display names of the channels (what gets shown in a plot)</param>
        /// <param name="channelIds">The ids of the channels (do not get shown, and must be unique</param>
        /// <param name="resolutions">The resolutions of the channels (in milliseconds)</param>
        /// <param name="units">The units of the channels (what the channel contains)</param>
        /// <param name="maxBufferTimeInMS">The amount of time the ChannelBuffer will maintain</param>
        private void Init(string name, string[] channelNames, string[] channelIds, int[] resolutions, string[] units, long maxBufferTimeInMS)
        {
            // use the catalog data directory for the files that get created
            AcquitySettings settings = new AcquitySettings(false);

            // this is the default directory for the directory
            string sourceDirectory = AcquitySettings.LogDirectory;

            // this is the configured directory, which defaults to many things...
            string directory = settings.GetConfig(@"StatusCollator.Folder", sourceDirectory);

            // A buffer time of zero or less uses the configured span, four days by default.
            if (maxBufferTimeInMS <= 0)
            {
                // 4 days, maximum, to cover a typical GLP session.
                TimeSpan fourDays = new TimeSpan(4, 0, 0, 0);
                fourDays = settings.GetConfig(@"StatusCollator.Span", fourDays);
                maxBufferTimeInMS = (long)fourDays.TotalMilliseconds;
            }

            // figure out the filename
            StringBuilder strFolder = new StringBuilder(directory.TrimEnd(new char[] { ' ', '\\', '/' }));
            strFolder.Append("\\");
            m_folder = strFolder.ToString();
            if (!Directory.Exists(m_folder))
            {
                Directory.CreateDirectory(m_folder);
            }

            // this buffers data stored by the thread service until they can be serialized to file
            m_packets = new SynchronizedFifo();

            // store the meta file
            m_instrumentName = name;
            m_channelCount = channelNames.Length;
            m_names = channelNames;
            m_ids = channelIds;
            m_resolutions = resolutions;
            m_units = units;
            m_channelHeaders = new ChannelHeader[m_channelCount];
            m_maxBufferTime = maxBufferTimeInMS;

            //
            // Initialize data streams
            //
            SetupFile();

            // finally, create the buffer thread
            m_processThread = new Thread(new ThreadStart(this.ProcessDataThread));
            m_processThread.Start();

            // we can start serializing now.
            m_intialized = true;
        }

        /// <summary>
        /// Queues a packet for serialization into the ringbuffer.
        /// </summary>
        private void ReceivePacket(DataPacket packet)
        {
            m_packets.Push(packet);
        }

        /// <summary>
        /// Dequeues the next packet for serialization into the data stream
        /// </summary>
        /// <returns></returns>
        private DataPacket GetNextPacket(int millisecondsTimeout)
        {

            return (DataPacket)m_packets.Pop(millisecondsTimeout);
        }

        #endregion

        #region "Writing a packet"

        /// <summary>
        /// Writes the packet out the file.  Only the thread process should call this method.
        /// </summary>
        /// <param name="p"></param>
        private void WritePacket(DataPacket p)
        {
            // filter out bad channels all together...
            int chIndex = p.Channel;
            // Writes to an index past the channels are dropped; with injection marks on, the last
            // channel is also refused here because only channel 0 feeds it.
            if ((chIndex >= m_channelCount) ||
                ((m_enableInjectionMarks) && (chIndex >= m_channelCount - 1)))
            {
                return;
            }

            // filter out all NaN, look for cases where all are NaN, and actually
            // copy anything down (array length 0).  All array channels are "pretty much" fixed
            // size, otherwise we could not unmarshal the change request packet...
            float[] data = p.Data;
            float[] topFlag = null;
            int nanCount = 0;
            for (int i = 0; i < data.Length; ++i)
            {
                if (float.IsNaN(data[i]))
                {
                    ++nanCount;
                }
            }

            if (nanCount > 0)
            {
                int count = data.Length - nanCount;

                float[] newData = new float[count];
                int index = 0;

                // since we are copying, and modifying the data, we will
                // need to create a new array
                if (chIndex == 0 && m_enableInjectionMarks)
                {
                    if (count == 0)
                    {
                        // An all-NaN packet still yields one flag slot, so the mark is recorded
                        // even without data.
                        count = 1;
                    }
                    topFlag = new float[count];
                    for (int i = 0; i < data.Length; ++i)
                    {
                        if (!float.IsNaN(data[i]))
                        {
                            newData[index] = data[i];
                            ++index;
                        }
                        else
                        {
                            if (index >= topFlag.Length)
                            {
                                index = topFlag.Length - 1;
                            }
                            topFlag[index] = 1.0f;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < data.Length; ++i)
                    {
                        if (!float.IsNaN(data[i]))
                        {
                            newData[index] = data[i];
                            ++index;
                        }
                    }
                }

                data = newData;
            }

            // the end is refered to as now, either in time, or in samples.
            long now = p.ReceiveTime;

            // this determines the start time of the packet
            int deltaTime = 0;
            if (data.Length > 0)
            {
                // The receive time is the time of the last sample; earlier samples are spaced back
                // by the channel resolution. Example: 5 values at 100 ms received at 10000 start
                // at 9600.
                deltaTime = m_resolutions[chIndex] * (data.Length - 1);
            }
            long start = now - deltaTime;

            if (data.Length > 0)
            {
                WriteChannel(chIndex, start, now, data, false);
            }
            else
            {
                // An empty packet is written with gaps allowed, so it only records missing time.
                WriteChannel(chIndex, start, now, data, true);
            }

            // write the topFlag, if there is one
            if (chIndex == 0 && m_enableInjectionMarks)
            {
                // Without NaNs the flag array is all zeros of the same length, keeping the
                // injection channel in step with channel 0.
                if (topFlag == null)
                {
                    topFlag = new float[data.Length];
                }

                if (topFlag.Length > 0)
                {
                    WriteChannel(m_injectChannel, start, now, topFlag, true);
                }
            }
        }

        #endregion

        #region "Reading a value"

        /// <summary>
        /// Initializes the reading process, so that initial start and max times are
        /// valid, and so that the cache is setup correctly.
        /// </summary>
        /// <param name="chIndex">The channel to read</param>
        /// <param name="startTime">The start time of the range</param>
        /// <param name="maxTime">The end of the timerange</param>
        private void InitGetData(int chIndex, ref long startTime, ref long maxTime)
        {
            // threading means we do not want weird values, or reads to mess stuff up
            lock (this)
            {
                // calculate the index of time, modulo the resolution of the source
                long res = m_channelHeaders[chIndex].resolution;

                // NOTE:
                //
                // Range and divisibility issues are handled here and in GetData
                // Rounding time down puts it onto a resolution boundary
                //
                long delta = startTime - m_channelHeaders[chIndex].startTime;
                // Rounds startTime down to a sample boundary of the channel; example: start 1000,
                // res 100, requested 1250 gives 1200.
                long idx = delta / res;
                delta = idx * res;

                startTime = m_channelHeaders[chIndex].startTime + delta;

                // Round time up so we are reading a resolution boundary or the last value in the range
                delta = maxTime - m_channelHeaders[chIndex].startTime;
                // Rounds maxTime up to a sample boundary so the last sample in the range is
                // included.
                long idx2 = (long)Math.Ceiling((double)delta / res);
                delta = idx2 * res;

                maxTime = m_channelHeaders[chIndex].startTime + delta;

                if (startTime < m_channelHeaders[chIndex].startTime)
                {
                    startTime = m_channelHeaders[chIndex].startTime;
                    idx = 0;
                }

                // end time should be divisible by channel resolution
                long endDelta = maxTime - m_channelHeaders[chIndex].startTime;
                long channelIdx = (long)Math.Ceiling((double)endDelta / res);
                endDelta = channelIdx * res;

                long endTime = m_channelHeaders[chIndex].startTime + endDelta;
                if (endTime > m_channelHeaders[chIndex].endTime)
                {
                    endTime = m_channelHeaders[chIndex].endTime;
                }

                // The cache is capped at m_maxCacheLength samples; longer ranges are read in
                // further cache fills by GetData.
                long count = (endTime - startTime);
                long wanted = (count / res) + 1;
                if (wanted > m_maxCacheLength)
                {
                    wanted = m_maxCacheLength;
                    count = wanted * res;
                    endTime = startTime + count;
                }

                // force a cache empty, will cause buildup of the next entry
                m_cacheLength = 0;
                GetData(chIndex, startTime, 1, maxTime);
            }
        }

        /// <summary>
        /// Grabs the specified data out of the channel and interpolates.  The returned
        /// value has a start time as close as possible to the startTime that was given, as
        /// divided by the resolution.
        /// </summary>
        /// <param name="chIndex">The channel to grab the value from</param>
        /// <param name="startTime">The earliest time to grab the values from</param>
        /// <param name="count">The count of entries desired</param>
        /// <param name="maxTime">The latest time to grab the values from</param>
        /// <returns>An array of data from startTime to maxTime, at resolution</returns>
        private float[] GetData(int chIndex, long startTime, int count, long maxTime)
        {
            // threads might hork us up...
            float[] buffer = new float[count];
            lock (this)
            {
                int iResolution = m_channelHeaders[chIndex].resolution;

                int count2 = 0;

                // idx is the position of startTime within the read cache; it is negative or too
                // large when the cache does not cover the request.
                long delta = startTime - m_readCacheStart;
                int idx = (int)(delta / iResolution);
                while (count2 < count)
                {
                    int scan = count - count2;

                    // see if I can read from the tail of the buffer, but taking into
                    // account I might need more after this.
                    if ((m_readCacheChannel == chIndex) &&
                        (idx >= 0) && (idx < m_cacheLength))
                    {
                        // get scan, without going out of range
                        if ((scan + idx) >= m_cacheLength)
                        {
                            scan = m_cacheLength - idx;
                        }
                        Array.Copy(m_readCache, idx, buffer, count2, scan);
                        idx += scan;
                        count2 += scan;
                    }
                    else
                    {
                        // anything after this point, and we have to reset the cache on
                        // reads, and update the buffer pointers...
                        // time of the first read, since some of the buffer may be
                        // filled up with data.  Force these times all synched with
                        // resolution at this point, by just setting everybody correctly
                        long newDelta = iResolution * count2;
                        long timeToRead = startTime + newDelta;
                        newDelta = timeToRead - m_channelHeaders[chIndex].startTime;
                        long channelDeltaTime = newDelta / iResolution;

                        // if we are before the oldest data, move the madness based on the
                        // resolution point...
                        if (channelDeltaTime < 0)
                        {
                            count2 = (int)(-channelDeltaTime);
                            idx = 0;
                            continue;
                        }

                        long actualMaxTime = maxTime;
                        if (actualMaxTime > m_channelHeaders[chIndex].endTime)
                        {
                            actualMaxTime = m_channelHeaders[chIndex].endTime;
                        }

                        // max time to read to
                        long bufferDelta = actualMaxTime - timeToRead;
                        // Example: from 1000 to 1500 at res 100 wants ceil(500/100)+1 = 6 samples,
                        // inclusive of both ends.
                        long wanted = (long)Math.Ceiling((double)bufferDelta / iResolution) + 1;

                        if (wanted > m_maxCacheLength)
                        {
                            wanted = m_maxCacheLength;
                        }

                        // we need the entire entry to continue...
                        // this is a special case, when actual max time is less than actual start time
                        // where we do not need to read any data.
                        if (wanted > 0)
                        {
                            m_readCacheChannel = chIndex;

                            // reallocate buffer if wanted is bigger
                            if ((m_readCache == null) || (m_readCache.Length < wanted))
                            {
                                m_readCache = new float[wanted];
                            }

                            // channelDeltaTime is the sample index counted from the channel's
                            // oldest sample, which ReadSourceData maps into the circular region.
                            ReadSourceData(chIndex, (int)channelDeltaTime, (int)wanted, m_readCache);

                            m_readCacheChannel = chIndex;
                            m_readCacheStart = timeToRead;
                            m_cacheLength = (int)wanted;
                            idx = 0;
                        }
                        else
                        {
                            float missed = float.NaN;
                            if (chIndex == m_injectChannel && m_enableInjectionMarks)
                            {
                                missed = 0.0f;
                            }
                            for (int i = count2; i < count; ++i)
                            {
                                buffer[i] = missed;
                            }
                            count2 = count;

                        }

                    }
                }
            }
            return buffer;
        }

        /// <summary>
        /// Interpolates to find interesting data
        /// </summary>
        /// <param name="chIndex"></param>
        /// <param name="resultTime"></param>
        /// <returns></returns>
        private float InterpolateResult(int chIndex, long resultTime, long maxTime)
        {
            lock (this)
            {
                int res = m_channelHeaders[chIndex].resolution;

                long deltaTime = resultTime - m_channelHeaders[chIndex].startTime;
                // Takes the sample at or before resultTime and the next one, and interpolates
                // linearly between them.
                long steps = deltaTime / res;
                long remaining1 = res * steps;
                long realTime = m_channelHeaders[chIndex].startTime + remaining1;
                float[] points = GetData(chIndex, realTime, 2, maxTime);

                // If one neighbour is missing the other is returned as is; if both are missing the
                // result stays NaN. At a sample's own time a missing sample stays missing.
                if (float.IsNaN(points[0]) && resultTime != realTime)
                {
                    return points[1];
                }
                if (float.IsNaN(points[1]))
                {
                    return points[0];
                }
                // Example: samples 10 and 20 at res 100, resultTime 30 ms past the first gives 10
                // + 0.1*30 = 13.
                float deltaY = (points[1] - points[0]) / res;
                long deltaX = resultTime - realTime;
                return (float)(points[0] + deltaY * deltaX);
            }
        }

        /// <summary>
        /// Sometimes we want a raw set of data from a time range, so we can find min/max/avg
        /// This grabs raw, no interpolated data.  Optionally, does linear interpolation out
        /// the time space from start to end.
        /// </summary>
        /// <param name="chIndex">The channel to grab from</param>
        /// <param name="startTime">The beginning of the timerange</param>
        /// <param name="endTime">The end of the timerange</param>
        /// <param name="maxTime">The latest time to grab the values from</param>
        /// <param name="startIndex">The index of the first point in the channel</param>
        /// <param name="endIndex">The index of the last point in the channel</param>
        /// <returns>A float[] that represent the points, which may be empty</returns>
        private float[] GetDataRange(int chIndex, long startTime, long endTime, long maxTime, out long startIndex, out long endIndex)
        {
            lock (this)
            {
                // we want to interpolate for the start and end of the array...
                // those resolutions get adjusted so avg and min/max are more correct
                int res = m_channelHeaders[chIndex].resolution;
                // The requested range is clamped to the stored range, so a range wholly outside
                // collapses to one edge sample.
                if (startTime < m_channelHeaders[chIndex].startTime)
                {
                    startTime = m_channelHeaders[chIndex].startTime;
                }
                if (startTime > m_channelHeaders[chIndex].endTime)
                {
                    startTime = m_channelHeaders[chIndex].endTime;
                }
                if (endTime < m_channelHeaders[chIndex].startTime)
                {
                    endTime = m_channelHeaders[chIndex].startTime;
                }
                if (endTime > m_channelHeaders[chIndex].endTime)
                {
                    endTime = m_channelHeaders[chIndex].endTime;
                }

                long adjustment = startTime - m_channelHeaders[chIndex].startTime;
                startIndex = adjustment / res;
                long remDelta = res * startIndex;
                long trueStart = m_channelHeaders[chIndex].startTime + remDelta;

                adjustment = (int)(endTime - m_channelHeaders[chIndex].startTime);
                // endIndex rounds up so the sample at or after endTime is included; the last point
                // is then pulled back to endTime by interpolation.
                endIndex = (long)Math.Ceiling((double)adjustment / res);

                int count = (int)(endIndex - startIndex + 1);
                float[] points = GetData(chIndex, trueStart, count, maxTime);

                if (points.Length > 1)
                {
                    // modify the first point
                    float firstOne = points[0];
                    // The first point is moved from its sample boundary to the exact startTime by
                    // interpolating toward the second point.
                    long ends = startTime - trueStart;
                    if (ends > 0)
                    {
                        float deltaY = (points[1] - points[0]) / res;
                        firstOne = (float)(points[0] + deltaY * ends);
                    }

                    // modify the last point
                    long lastIdx = res * endIndex;
                    long realTarget = m_channelHeaders[chIndex].startTime + lastIdx;
                    long ends2 = realTarget - endTime;
                    if (ends2 > 0)
                    {
                        float deltaY = (points[count - 1] - points[count - 2]) / res;
                        points[count - 1] = points[count - 1] - deltaY * ends2;
                    }

                    // set the start point to the adjusted entry
                    points[0] = firstOne;
                }
                return points;
            }
        }

        /// <summary>
        /// Reads source data directly from the channel buffer file.
        /// </summary>
        /// <param name="chIndex">The index of the channel to read</param>
        /// <param name="dataIndex">The index of the data in that channel to read</param>
        /// <param name="count">The number of floating point values to read</param>
        /// <param name="sourceData">The array to put the data into</param>
        private void ReadSourceData(int chIndex, int dataIndex, int count, float[] sourceData)
        {
            // find the offset of the output for the dataIndex, mod the circular buffer range (end - start)...
            // find the end of the read and insure that we don't read past the end of the circular buffer
            long loc = m_channelHeaders[chIndex].startCircular + (dataIndex * sizeofFloat);
            // The end location is now 1 based rather than 0.
            long end = loc + ((count - 1) * sizeofFloat);
            lock (m_stream)
            {
                long datacode = 0;
                while (datacode < count)
                {
                    // see if we are past the end of the circular buffer, if so, move it down to the start
                    if (loc >= m_channelHeaders[chIndex].endData)
                    {
                        loc -= m_channelHeaders[chIndex].endData;
                        loc += m_channelHeaders[chIndex].startData;
                    }

                    // see if the buffer will overflow, if so, break even by reading the difference in counts
                    long scan = (count - datacode);
                    long delta = 0;

                    // can't read past the end of the data, or will get weird values
                    if (loc < m_channelHeaders[chIndex].endCircular)
                    {
                        delta = (m_channelHeaders[chIndex].endCircular - loc) / sizeofFloat;
                    }
                    else
                    {
                        delta = (m_channelHeaders[chIndex].endData - loc) / sizeofFloat;
                    }

                    // no more valid data to read
                    if (delta <= 0)
                    {
                        return;
                    }

                    // see if buffer lag will be crossed...
                    if (delta < scan)
                    {
                        scan = delta;
                    }

                    long toread = scan * sizeofFloat;
                    // Reads are made in chunks of at most 4096 bytes through a reused byte array.
                    if (toread > 4096)
                    {
                        toread = 4096;
                        scan = toread / sizeofFloat;
                    }

                    if (((m_bytesRead == null)) || (m_bytesRead.Length < toread))
                    {
                        m_bytesRead = new byte[toread];
                    }

                    m_reader.BaseStream.Seek(loc, SeekOrigin.Begin);
                    m_reader.Read(m_bytesRead, 0, (int)toread);
                    Buffer.BlockCopy(m_bytesRead, 0, sourceData, (int)datacode * sizeofFloat, (int)toread);
                    datacode += scan;
                    loc += toread;
                }
            }
        }

        /// <summary>
        /// Returns the last value for the channel
        /// </summary>
        /// <param name="chIndex"></param>
        /// <returns></returns>
        private float LastValue(int chIndex)
        {
            lock (this)
            {
                lock (m_stream)
                {
                    // if there is no data, return an undefined value...
                    if (m_channelHeaders[chIndex].endTime == 0)
                    {
                        // A never-written channel reports 0 rather than NaN.
                        return 0.0f;
                    }

                    // the last value is the endCircular - sizeof(float), since the endCircular
                    // always points one past the last value in the circular buffer.  Therefore,
                    // we just read that value
                    m_reader.BaseStream.Seek(m_channelHeaders[chIndex].endCircular - sizeofFloat, SeekOrigin.Begin);
                    return m_reader.ReadSingle();
                }
            }
        }

        #endregion

        #region "Serializing"

        /// <summary>
        /// Writes a list of data into the given channel, updating the meta
        /// where neccessary to keep track of things.  The data will fill the range from
        /// startTime to endTime.  If bAllowMissing is false, the range will be adjusted so that the
        /// start time fits exactly timely after the end of the data for the channel
        /// </summary>
        /// <param name="chIndex">The index of the channel</param>
        /// <param name="startTime">The start time of a data set</param>
        /// <param name="endTime">The end time of a data set</param>
        /// <param name="values">The values array</param>
        /// <param name="bAllowMissing">
        /// True if the startTime is allowed to miss data ahead of it,
        /// false if it expects a streaming set of data to arrive continuously.  For example,
        /// if false, a fixed rate channel maintainer may be getting the odd value, while
        /// a reader needs a set of values contiguously.  Using this convention, there is a
        /// level of guarentee about the data.
        /// </param>
        private void WriteChannel(int chIndex, long startTime, long endTime, float[] values, bool bAllowMissing)
        {
            lock (this)
            {
                bool bFresh = (m_channelHeaders[chIndex].endTime == 0);
                // A non-fresh channel whose circular start equals its end is treated as full, so
                // the write below must advance the start with the end.
                bool bReset = bFresh ? false : (m_channelHeaders[chIndex].startCircular == m_channelHeaders[chIndex].endCircular);
                // delta is how far the new data ends past the stored end.
                long delta = endTime - m_channelHeaders[chIndex].endTime;

                // A gap longer than the whole buffer time, or a never-written channel, restarts
                // the channel at startTime instead of padding the gap.
                if (!bFresh && (m_maxBufferTime >= delta))
                {
                    // how much time was missed since the end of the channel data, less one resolution step
                    long mt = (startTime - m_channelHeaders[chIndex].endTime) - m_resolutions[chIndex];

                    // LMS Traces require continuous channel data, data based on time (typical real time process values)
                    // should put this byte true for the bAllowMissing (if the time is greater, fill up the buffer by
                    // actually placing *something* in the buffer for the channel)
                    // The gap must be less than 10 seconds, otherwise missing points are filled in
                    if ((!bAllowMissing) && (mt < 10000))
                    {
                        // make the start time the exact value after the end time...
                        // safe to do this, as the time is only applied if bAllowMissing is false...
                        startTime = m_channelHeaders[chIndex].endTime + m_resolutions[chIndex];
                        if (values.Length > 0)
                        {
                            // the start time is moved up a tick according to resolution, end time is
                            // based off the new start time
                            startTime = m_channelHeaders[chIndex].endTime + m_resolutions[chIndex];

                            // now, end time is determined by the delta between the values minus 1
                            endTime = startTime + ((values.Length - 1) * m_resolutions[chIndex]);
                        }
                        else
                        {
                            // this is the noop case, where we just register a change in the time, but not
                            // a change in the data, which can happen sometimes (out of video...)
                            startTime = m_channelHeaders[chIndex].endTime;
                            endTime = startTime;
                        }
                    }
                    else
                    {
                        // how many points did we actually miss?
                        // this routine will try to correct things if possible, to insure we have continuous data
                        // in the buffer
                        int missingPoints = (int)(((float)mt / m_resolutions[chIndex]) + 0.5);
                        if (missingPoints < 0)
                        {
                            missingPoints = 0;
                        }


                        // since at this point, we are guaranteed that startTime is delta of the resolution from
                        // the last time, just set it...
                        if (values.Length > 0)
                        {
                            // New data starts one step after the last missing point, so the padded
                            // array runs without a hole from the old end.
                            startTime = m_channelHeaders[chIndex].endTime + ((missingPoints + 1) * m_resolutions[chIndex]);
                            endTime = startTime + ((values.Length - 1) * m_resolutions[chIndex]);
                        }
                        else
                        {
                            startTime = m_channelHeaders[chIndex].endTime + (missingPoints * m_resolutions[chIndex]);
                            endTime = startTime;
                        }

                        // see if we have to fill up the data some...
                        if (missingPoints > 0)
                        {
                            // create a new array to hold the old missing entries, plus the new stuff...
                            float[] newValues = new float[values.Length + missingPoints];
                            if (values.Length > 0)
                            {
                                Array.Copy(values, 0, newValues, missingPoints, values.Length);
                            }

                            // if they have missing data, we need to try and interpolate it if possible
                            // however, by default, make sure it at least has something to display...
                            if ((!bAllowMissing) && (missingPoints <= 5) && (values.Length > 0))
                            {
                                float lastValue = LastValue(chIndex);
                                float deltaY = 0.0f;

                                if (values.Length > 0)
                                {
                                    // Example: last value 10, first new value 20, 4 missing points
                                    // gives steps of 2, filling 12, 14, 16, 18.
                                    deltaY = (values[0] - lastValue) / (missingPoints + 1);
                                }


                                for (int j = 0; j < missingPoints; j++)
                                {
                                    lastValue = lastValue + deltaY;

                                    newValues[j] = lastValue;
                                }
                            }
                            else
                            {
                                // fill up with the missing value code before the first entry
                                float missed = float.NaN;

                                // nothing to do for the first missing entries, so, just use an invalid
                                // value...
                                if (chIndex == m_injectChannel && m_enableInjectionMarks)
                                {
                                    missed = 0.0f;
                                }

                                for (int j = 0; j < missingPoints; j++)
                                {
                                    newValues[j] = missed;
                                }
                            }

                            values = newValues;
                        }
                    }
                }
                else
                {
                    // for the interval sample container, they don't always get all the data...
                    // a synthesis created channel never looses data, because they just create a set
                    // of data points, and so, they should always get the proper location...
                    bFresh = true;

                    // avoid 0 case, so we know when its not bFresh...
                    m_channelHeaders[chIndex].startTime = startTime;
                    m_channelHeaders[chIndex].endTime = startTime;

                    // reset start and end circular to the absolute beginning of the buffer
                    m_channelHeaders[chIndex].startCircular = m_channelHeaders[chIndex].endCircular = m_channelHeaders[chIndex].startData;
                }

                // determine if we have enough space to write the range, this will loop more than once ...
                int count = 0;
                if (!bFresh)
                {
                    // circular buffer may wrap back to the start in this case...
                    int compare = Math.Sign(m_channelHeaders[chIndex].startCircular - m_channelHeaders[chIndex].endCircular);
                    if (compare < 0)
                    {
                        count = m_channelHeaders[chIndex].endCircular - m_channelHeaders[chIndex].startCircular;
                    }
                    else
                    {
                        count = m_channelHeaders[chIndex].endData - m_channelHeaders[chIndex].startCircular;
                        count += m_channelHeaders[chIndex].startData - m_channelHeaders[chIndex].endCircular;
                    }
                }
                // If the occupied bytes plus the new ones reach the region size, the oldest
                // samples are overwritten and the start must be moved after the write.
                if ((count + (values.Length * sizeofFloat)) >= (m_channelHeaders[chIndex].endData - m_channelHeaders[chIndex].startData))
                {
                    bReset = true;
                }

                lock (m_stream)
                {
                    // write as much bulk data as possible in each empty space.
                    int i = 0;
                    while (i < values.Length)
                    {
                        int toWrite = values.Length - i;

                        // can't write past the end of the data, need to wrap back to the start
                        int inc = (m_channelHeaders[chIndex].endData - m_channelHeaders[chIndex].endCircular) / sizeofFloat;
                        if (inc < toWrite)
                        {
                            toWrite = inc;
                        }

                        int write = toWrite * sizeofFloat;
                        byte[] bytes = new byte[write];
                        Buffer.BlockCopy(values, i * sizeofFloat, bytes, 0, write);

                        // move to current location
                        m_writer.Seek(m_channelHeaders[chIndex].endCircular, SeekOrigin.Begin);
                        m_writer.Write(bytes, 0, write);

                        // read back current location, since we must accurately know where we are...
                        // some skew here may be present when crossing the 2gb mark, lord know I tried...
                        m_channelHeaders[chIndex].endCircular = (int)m_writer.BaseStream.Position;

                        // reset to start of the circular buffer as needed, while still still accurately
                        // knowing where data should overflow...
                        if (m_channelHeaders[chIndex].endCircular == m_channelHeaders[chIndex].endData)
                        {
                            m_channelHeaders[chIndex].endCircular = m_channelHeaders[chIndex].startData;
                        }
                        i += toWrite;
                    }

                    // endTime only moves forward, so a late or empty write never shrinks the
                    // recorded range.
                    if (bFresh || (endTime > m_channelHeaders[chIndex].endTime))
                    {
                        m_channelHeaders[chIndex].endTime = endTime;
                    }
                    if (bReset)
                    {
                        m_channelHeaders[chIndex].startCircular = m_channelHeaders[chIndex].endCircular;
                        // After a wrap the oldest retained time is taken as exactly one buffer
                        // time before the newest sample.
                        m_channelHeaders[chIndex].startTime = m_channelHeaders[chIndex].endTime - m_maxBufferTime;
                    }

                    // update the header data for this channel
                    WriteChannelHeader(chIndex);
                }
            }
        }

        #endregion

        #region "Helpers"
        /// <summary>
        /// Sets up the file, deleting it if it is invalid.
        /// </summary>
        private void SetupFile()
        {
            // if the file is invalid, recreate it...
            StringBuilder strFilename = new StringBuilder(m_folder, 256);
            strFilename.Append(m_instrumentName);
            strFilename.Append(".status");
            m_filename = strFilename.ToString();
            {
                // An existing file is reused only if its layout matches the current configuration
                // exactly; otherwise it is recreated empty and old data is lost.
                if (!File.Exists(m_filename) || (!ValidateFile()))
                {
                    CreateFile();
                }
            }
        }

        /// <summary>
        /// Validates an existing file to see if it has the same structure as the current file.
        /// </summary>
        /// <returns></returns>
        private bool ValidateFile()
        {
            lock (this)
            {
                m_stream = new FileStream(m_filename, FileMode.Open, FileAccess.ReadWrite, System.IO.FileShare.None);
                m_writer = new BinaryWriter(m_stream);
                m_reader = new BinaryReader(m_stream);

                try
                {
                    lock (m_stream)
                    {
                        // Validate the channel file version number
                        int foundFileVersion = m_reader.ReadInt32();
                        // Fields are read in the order CreateStream writes them: file version,
                        // channel count, buffer time, instrument name, then the headers.
                        if (foundFileVersion == FILE_VERSION)
                        {
                            // validate the number of channels, maximum buffer time, and instrument name
                            if (m_reader.ReadInt32() == m_channelCount)
                            {
                                // next comes the buffer time
                                if (m_reader.ReadInt64() == m_maxBufferTime)
                                {
                                    // next comes the instrument name
                                    string name = m_reader.ReadString();
                                    m_offsetChannelHeaders = (int)m_reader.BaseStream.Position;

                                    // with this information, lets validate the channels...
                                    int i = 0;

                                    for (i = 0; i < m_channelCount; ++i)
                                    {
                                        // read in the channel header, for various comparisons
                                        ReadChannelHeader(i);

                                        // validate its version
                                        if (m_channelHeaders[i].version != CHANNEL_HEADER_VERSION)
                                        {
                                            break;
                                        }

                                        // validate that the resolution matches
                                        if (m_channelHeaders[i].resolution != m_resolutions[i])
                                        {
                                            break;
                                        }

                                        // validate the channel name at the given offset
                                        m_reader.BaseStream.Seek(m_channelHeaders[i].nameOffset, SeekOrigin.Begin);
                                        string channel = m_reader.ReadString();
                                        if (channel.CompareTo(m_names[i]) != 0)
                                        {
                                            break;
                                        }

                                        // Validate the channel id string at the given offset
                                        m_reader.BaseStream.Seek(m_channelHeaders[i].idOffset, SeekOrigin.Begin);
                                        string id = m_reader.ReadString();
                                        if (id.CompareTo(m_ids[i]) != 0)
                                        {
                                            break;
                                        }

                                        // validate the units at the given offset
                                        m_reader.BaseStream.Seek(m_channelHeaders[i].unitOffset, SeekOrigin.Begin);
                                        string units = m_reader.ReadString();
                                        if (units.CompareTo(m_units[i]) != 0)
                                        {
                                            break;
                                        }

                                        // since we know this data is good, make sure range is valid
                                        int dataCount = (int)(m_maxBufferTime / m_resolutions[i]) + 1;
                                        int byteCount = dataCount * sizeofFloat;
                                        if (m_channelHeaders[i].endData != (m_channelHeaders[i].startData + byteCount))
                                        {
                                            break;
                                        }
                                    }

                                    // Only when every channel passed are the stream, reader and
                                    // writer left open for use.
                                    if (i == m_channelCount)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (EndOfStreamException)
                {
                }
                catch (IOException)
                {
                }
                catch (Exception)
                {
                }
                // On failure the handles are closed so CreateFile can reopen the file.
                m_reader.Close();
                m_writer.Close();
                m_stream.Close();
            }
            return false;
        }

        /// <summary>
        /// Read a channel buffer file.
        /// </summary>
        private void ReadFile(string filename)
        {
            m_filename = filename;
            lock (this)
            {
                // Opened read-only, so a buffer built this way can only read data.
                m_stream = new FileStream(m_filename, FileMode.Open, FileAccess.Read, System.IO.FileShare.None);
                m_reader = new BinaryReader(m_stream);
                try
                {
                    lock (m_stream)
                    {

                        // make sure its the proper version...
                        int foundFileVersion = m_reader.ReadInt32();
                        if (foundFileVersion == FILE_VERSION)
                        {
                            // get the number of channels next...
                            m_channelCount = m_reader.ReadInt32();
                            m_names = new string[m_channelCount];
                            m_ids = new string[m_channelCount];
                            m_resolutions = new int[m_channelCount];
                            m_units = new string[m_channelCount];
                            m_channelHeaders = new ChannelHeader[m_channelCount];

                            // next comes the buffer time
                            m_maxBufferTime = m_reader.ReadInt64();

                            // next comes the instrument name
                            m_instrumentName = m_reader.ReadString();
                            // The headers follow the variable-length instrument name, so their
                            // offset is taken from the stream position.
                            m_offsetChannelHeaders = (int)m_reader.BaseStream.Position;

                            // go read the channel headers themselves...
                            int i = 0;
                            for (i = 0; i < m_channelCount; ++i)
                            {
                                // read in the channel header, for various comparisons
                                ReadChannelHeader(i);

                                // validate its version
                                if (m_channelHeaders[i].version != CHANNEL_HEADER_VERSION)
                                {
                                    throw new ArgumentException("The file \"" + filename + "\" is written by a different version or the file is corrupted.", "filename");
                                }

                                // set the data
                                m_resolutions[i] = m_channelHeaders[i].resolution;

                                // read the strings
                                m_reader.BaseStream.Seek(m_channelHeaders[i].nameOffset, SeekOrigin.Begin);
                                m_names[i] = m_reader.ReadString();
                                m_reader.BaseStream.Seek(m_channelHeaders[i].idOffset, SeekOrigin.Begin);
                                m_ids[i] = m_reader.ReadString();
                                m_reader.BaseStream.Seek(m_channelHeaders[i].unitOffset, SeekOrigin.Begin);
                                m_units[i] = m_reader.ReadString();
                            }
                        }
                        else
                        {
                            throw new ArgumentException("The file \"" + filename + "\" is written by a different version or the file is corrupted.", "filename");
                        }
                    }
                }
                catch (EndOfStreamException)
                {
                    throw new ArgumentException("The file \"" + filename + "\" is corrupted.", "filename");
                }
                catch (IOException)
                {
                    throw new ArgumentException("The file \"" + filename + "\" is corrupted.", "filename");
                }
            }

            // the reader and stream are kept open to avoid file lock issues
        }

        /// <summary>
        /// Creates an empty file according to settings.
        /// </summary>
        private void CreateFile()
        {
            // The open file is let go first: it is held with FileShare.None.
            if (m_stream != null)
            {
                m_stream.Close();
            }
            Stream stream = new FileStream(m_filename, FileMode.Create, FileAccess.ReadWrite, System.IO.FileShare.None);
            CreateStream(stream);
        }

        private void CreateStream(Stream stream)
        {
            if (m_writer != null)
            {
                m_writer.Close();
            }

            if (m_reader != null)
            {
                m_reader.Close();
            }

            if (m_stream != null)
            {
                m_stream.Close();
            }

            // create with clean file
            m_stream = stream;
            // The stream is truncated first, so any earlier data in it is discarded.
            m_stream.SetLength(0);
            m_writer = new BinaryWriter(m_stream);
            m_reader = new BinaryReader(m_stream);

            lock (m_stream)
            {
                // write the file version, and total number of channels
                m_writer.Write(FILE_VERSION);
                m_writer.Write(m_channelCount);

                // write buffer time
                m_writer.Write(m_maxBufferTime);

                // write instrument name
                m_writer.Write(m_instrumentName);
                m_offsetChannelHeaders = (int)m_writer.BaseStream.Position;

                // write out buffer time per channel
                for (int i = 0; i < m_channelCount; ++i)
                {
                    // Zero times mark every channel as never written.
                    m_channelHeaders[i].startTime = 0;
                    m_channelHeaders[i].endTime = 0;
                    m_channelHeaders[i].resolution = m_resolutions[i];

                    // Headers are written once as placeholders to reserve their space before the
                    // strings and data regions that follow them.
                    WriteChannelHeader(i);
                }

                // now, store all the variable length data, and allocate the data space
                for (int i = 0; i < m_channelCount; ++i)
                {
                    m_channelHeaders[i].nameOffset = (int)m_writer.BaseStream.Position;
                    m_writer.Write(m_names[i]);

                    m_channelHeaders[i].idOffset = (int)m_writer.BaseStream.Position;
                    m_writer.Write(m_ids[i]);

                    m_channelHeaders[i].unitOffset = (int)m_writer.BaseStream.Position;
                    m_writer.Write(m_units[i]);

                    // setup the start and end data points for
                    m_channelHeaders[i].startData = (int)m_writer.BaseStream.Position;
                    m_channelHeaders[i].startCircular = m_channelHeaders[i].endCircular = m_channelHeaders[i].startData;

                    // find how many bytes we need to store for the data in the sample...
                    // need to add one extra location for when the buffer time allows for wrapping
                    int dataCount = (int)(m_maxBufferTime / m_resolutions[i]) + 1;
                    int byteCount = dataCount * sizeofFloat;

                    // now, seek over to the endData, this will actually create the entire file quite efficiently...
                    m_writer.Seek(byteCount, SeekOrigin.Current);
                    m_channelHeaders[i].endData = (int)m_writer.BaseStream.Position;
                }

                // now write them out again, since they changed...
                for (int i = 0; i < m_channelCount; ++i)
                {
                    WriteChannelHeader(i);
                }
            }
        }
        #endregion

        #region "File Header Access"

        /// <summary>
        /// Does c# structure to byte serialization
        /// </summary>
        /// <param name="anything"></param>
        /// <returns></returns>
        private byte[] RawSerialize(object anything)
        {
            int rawsize = Marshal.SizeOf(anything);
            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            Marshal.StructureToPtr(anything, buffer, false);
            byte[] rawDatas = new byte[rawsize];
            Marshal.Copy(buffer, rawDatas, 0, rawsize);
            Marshal.FreeHGlobal(buffer);
            return rawDatas;
        }

        /// <summary>
        /// Does byte to c# structure deserialization
        /// </summary>
        /// <param name="rawdatas"></param>
        /// <param name="anytype"></param>
        /// <returns></returns>
        private object RawDeserialize(byte[] rawdatas, Type anytype)
        {
            int rawsize = Marshal.SizeOf(anytype);
            // Too few bytes, as at the end of a short file, give null, which the caller's cast
            // turns into an exception.
            if (rawsize > rawdatas.Length)
                return null;
            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            Marshal.Copy(rawdatas, 0, buffer, rawsize);
            object retobj = Marshal.PtrToStructure(buffer, anytype);
            Marshal.FreeHGlobal(buffer);
            return retobj;
        }


        /// <summary>
        /// Finds the position of the channel header in the file.  Assumes bOpen.
        /// </summary>
        /// <param name="chIndex"></param>
        /// <returns></returns>
        private int PositionOfHeader(int chIndex)
        {
            // Headers sit back to back after the file preamble, each the marshalled size of
            // ChannelHeader.
            return m_offsetChannelHeaders + (chIndex * Marshal.SizeOf(typeof(ChannelHeader)));
        }


        /// <summary>
        /// Writes the channel header to the file.  Assumes bOpen.
        /// </summary>
        /// <param name="chIndex"></param>
        private void WriteChannelHeader(int chIndex)
        {
            // always keep the up-to-date version set
            m_channelHeaders[chIndex].version = CHANNEL_HEADER_VERSION;

            byte[] bytes = RawSerialize(m_channelHeaders[chIndex]);
            int position = PositionOfHeader(chIndex);

            lock (m_stream)
            {
                // write the header...
                m_writer.Seek(position, SeekOrigin.Begin);
                m_writer.Write(bytes, 0, bytes.Length);
                m_writer.Flush();
            }
        }


        /// <summary>
        /// Reads the channel header from the file.  Assumes bOpen.
        /// </summary>
        /// <param name="chIndex"></param>
        private void ReadChannelHeader(int chIndex)
        {
            // get the read position of the header
            int position = PositionOfHeader(chIndex);
            Type t = typeof(ChannelHeader);

            byte[] bytes;
            lock (m_stream)
            {
                // read in the raw bytes for the header
                m_reader.BaseStream.Seek(position, SeekOrigin.Begin);
                bytes = m_reader.ReadBytes(Marshal.SizeOf(t));
            }

            // setup the meta data object
            m_channelHeaders[chIndex] = (ChannelHeader)RawDeserialize(bytes, t);
        }
        #endregion

        #region "Event Handlers and dispatchers"

        protected virtual void OnDetailedStatus(string currentState, string statusDetail)
        {
            if (DetailedStatusArrived != null)
            {
                DetailedStatusArrived(currentState, statusDetail);
            }
        }
        #endregion


        #region Implementation of IDisposable

        ~ChannelBuffer()
        {
            Cleanup(false);
        }

        private void Cleanup(bool bDisposing)
        {
            if (!m_disposed)
            {
                // terminate the thread, and wait up to 5 seconds for it to stop, while doing any serializing it needs to. 
                m_bTerminating = true;
                try
                {
                    if (m_processThread != null)
                    {
                        if (!m_processThread.Join(5000))
                        {
                            m_processThread.Abort();
                        }
                    }
                }
                catch (Exception)
                { }

                // get rid of unmanaged objects as well...
                if (bDisposing)
                {
                    try
                    {
                        // close all the file handles...
                        if (m_writer != null)
                        {
                            m_writer.Close();
                        }

                        if (m_reader != null)
                        {
                            m_reader.Close();
                        }
                        if (m_stream != null)
                        {
                            m_stream.Close();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // Set even when cleanup was skipped, so a second call does nothing.
            m_disposed = true;
        }

        /// <summary>
        /// Implement IDisposable.  Do not make this method virtual.
        /// </summary>
        public void Dispose()
        {
            Cleanup(true);
            GC.SuppressFinalize(this);
        }
        #endregion // Implementation of IDisposable
    }
}
