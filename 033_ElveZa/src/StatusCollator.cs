using System;
using System.Reflection;
using System.Collections;
using System.IO;
using System.Text;

namespace ElveZa
{
	
	/// <summary>
	/// Class containing an in memory representation of a data file.
	/// This class supports a single thread writing (thread A)
	/// with multiple simulataneous reads (stimultaneous with each other and the
	/// single write).
	/// </summary>
	public class NewDataRetriever
	{
		/// <summary>
		/// This is the sampling period passed to every read.
		/// </summary>
		int m_periodInMS;
		StatusCollator.CompressionType m_compression;
		StatusCollator m_collator;
		IDictionary m_instruments;
		/// <summary>
		/// Constructor for a data retriever
		/// </summary>
		/// <param name="periodInMS">Period of subsequent updates</param>
		/// <param name="initialSpan">Initial time span to give the first read</param>
		/// <param name="compression">Compression type</param>
		public NewDataRetriever(int periodInMS, TimeSpan initialSpan,
			StatusCollator.CompressionType compression)
		{
			// Every channel starts reading from now minus initialSpan, so the first read returns
			// that much history.
			DateTime initialStart = DateTime.Now - initialSpan;

			m_collator = StatusCollator.TheCollator;
			m_periodInMS = periodInMS;
			m_compression = compression;
			string[] instrNames = m_collator.GetInstrumentNames();

			// The instrument and channel lists are taken once here. Instruments or channels added
			// to the collator later are not seen by this retriever.
			m_instruments = new System.Collections.Specialized.HybridDictionary(instrNames.Length);

			foreach(string instrName in instrNames)
			{
				string[] chNames = m_collator.GetChannelNames(instrName);
				IDictionary channels = new System.Collections.Specialized.HybridDictionary(chNames.Length);
				foreach(string chName in chNames)
				{
					// This holds the start time of the next read for each channel, keyed by
					// instrument name and then channel name.
					channels[chName] = initialStart;
				}
				m_instruments[instrName] = channels;
			}
		}

		/// <summary>
		/// Reads the new data from a channel
		/// </summary>
		/// <param name="instrumentName">Instrument name</param>
		/// <param name="channelName">channel name</param>
		/// <returns>New data</returns>
		public float[] ReadNewChannelData(string instrumentName, string channelName)
		{
			if(!m_instruments.Contains(instrumentName))
				throw new ArgumentException("No instrument exists with passed name",
					"instrumentName");

			IDictionary channels = (IDictionary)m_instruments[instrumentName];
			if(!channels.Contains(channelName))
				throw new ArgumentException("No channel exists with passed name",
					"channelName");

			DateTime channelStart = (DateTime)channels[channelName];
			DateTime nextTime;

			// The compression type is passed as its int value, which the collator checks with
			// Enum.IsDefined.
			float[] newData = m_collator.ReadNewChannelData(
				instrumentName, channelName,
				channelStart, m_periodInMS, (int)m_compression, out nextTime);

			// The read position moves on only when data came back, so an empty read tries the same
			// start time again next time. A null result, from an undefined compression value,
			// would fail on Length.
			if(newData.Length>0)
				channels[channelName] = nextTime;

			return newData;
		}
	}

	/// <summary>
	/// Interface for colating channel data. A singleton instance of a class
	/// that implements this interface can be obtained for the processes data
	/// collection object.
	/// </summary>
	public class StatusCollator : IDisposable, ElveZa.Remote.IRemoteStatusCollator
	{
		//local reference to this process's singleton instance
		static StatusCollator m_gCollator;

		/// <summary>
		/// Application-wide StatusCollator
		/// </summary>
		public static StatusCollator TheCollator
		{
			get 
			{
				// The instance is created lazily on first access.
				if(m_gCollator == null)
				{
					m_gCollator = new StatusCollator();
				}
				return m_gCollator;
			}
		}

		bool m_disposed;
		Hashtable m_channels;
		
		//private contructor
		private StatusCollator()
		{
			// Keys are instrument names and values are ChannelBuffer objects. SyncRoot guards
			// every change made through the methods below.
			m_channels = new Hashtable(20);
		}

		#region IStatusCollator members

		/// <summary>
		/// Creates a new Instrument Data Manager object
		/// </summary>
		/// <param name="channelNames">Array of channel names</param>
		/// <param name="channelIds">Localization-neutral channel identifiers</param>
		/// <param name="resolutionsInMS">Array of corresponding data resolutions</param>
		/// <param name="units">Array of corresponding Channel Units</param>
		/// <param name="instrumentName">Name of the instrument to which this buffer corresponds</param>
		/// <param name="enableInjectionMarks">True if the file supports injection mark exchange</param>
		/// <returns>The channel buffer for the specified instrument</returns>
		public ChannelBuffer CreateChannelBuffer(string instrumentName, bool enableInjectionMarks,
			string[] channelNames, string[] channelIds, int[] resolutionsInMS, string[] units)
		{
			ChannelBuffer channelBuffer;

			lock(m_channels.SyncRoot)
			{
				// An existing buffer that is already initialized is returned unchanged, and the
				// passed configuration is ignored. Only a buffer made by AddInstrument, which is
				// not yet initialized, takes these settings.
				if(m_channels.ContainsKey(instrumentName))
				{
					channelBuffer = (ChannelBuffer)m_channels[instrumentName];
					if(!channelBuffer.IsInitialized)
					{
						channelBuffer.Configure(instrumentName, enableInjectionMarks, 
							channelNames, channelIds, resolutionsInMS, units);
					}
				}
				else
				{
					channelBuffer = new ChannelBuffer(instrumentName, enableInjectionMarks, 
						channelNames, channelIds, resolutionsInMS, units);
					// The buffer is keyed by its Name, which is set from instrumentName in the
					// constructor.
					m_channels[channelBuffer.Name] = channelBuffer;
				}
 			}
			return channelBuffer;
		}

		/// <summary>
		/// Adds a new Instrument Data Manager object
		/// </summary>
		/// <param name="instrumentName">Instrument name</param>
		/// <returns>Newly-created Instrument Data Manager object, or the existing object with the same name.</returns>
		public ChannelBuffer AddInstrument(string instrumentName)
		{
			ChannelBuffer channelBuffer;

			lock(m_channels.SyncRoot)
			{
				if(m_channels.ContainsKey(instrumentName))
				{
					channelBuffer = (ChannelBuffer)m_channels[instrumentName];
				}
				else
				{
					// This buffer carries only a name. It stays uninitialized until
					// CreateChannelBuffer configures it under the same name.
					channelBuffer = new ChannelBuffer();
					channelBuffer.Name = instrumentName;
					m_channels[instrumentName] = channelBuffer;
				}
			}
			return channelBuffer;
		}

		/// <summary>
		/// Obtains the Instrument Data Manager for the specified instrument.
		/// </summary>
		/// <param name="instrumentName">Name of Instrument to obtain</param>
		/// <returns>Instrument Data Manager for the specified instrument</returns>
		public ChannelBuffer GetChannelBuffer(string instrumentName)
		{
			lock(m_channels.SyncRoot)
			{
				if(m_channels.ContainsKey(instrumentName))
				{
					return (ChannelBuffer)m_channels[instrumentName];
				}
				else
				{
					return null;
				}
			}
		}
		/// <summary>
		/// Reads a channel, which happens to be a data file
		/// </summary>
		/// <param name="filename">The filename to read</param>
		public void AddOfflineFile(string filename)
		{
			// The buffer is built from the file before the lock is taken, so a slow file read does
			// not block other callers.
			ChannelBuffer cb = new ChannelBuffer(filename);
			lock(m_channels.SyncRoot)
			{
				int suffix = 2;
				string baseName = cb.Name;
				// A name that already exists gets "_2", "_3" and so on appended to the original
				// name, not to the last attempt. For example, a second "X" becomes "X_2" and a
				// third becomes "X_3".
				while(m_channels.ContainsKey(cb.Name))
				{
					string newName = string.Format("{0}_{1}",baseName,suffix.ToString());
					suffix++;
					cb.Name = newName;
				}
				m_channels[cb.Name] = cb;
			}

		}

		/// <summary>
		/// Releases the resources associated with the instrument.
		/// </summary>
		/// <param name="instrumentName">Name of Instrument to close</param>
		public void CloseInstrument(string instrumentName)
		{
			lock(m_channels.SyncRoot)
			{
				if(m_channels.ContainsKey(instrumentName))
				{
					ChannelBuffer cb = (ChannelBuffer)m_channels[instrumentName];
					// The buffer is removed before it is disposed, both under the lock, so no
					// lookup can return a disposed buffer.
					m_channels.Remove(instrumentName);
					cb.Dispose();
				}
			}
		}

		/// <summary>
		/// Reads any new data on the named channel of the named instrument,
		/// starting at the passed start time.
		/// </summary>
		/// <param name="instrumentName">Name of the instrument of interest</param>
		/// <param name="channelName">Name of channel to read</param>
		/// <param name="startTime">Start Time of new data, in SinceEpoch</param>
		/// <param name="periodInMS">Desired sampling period</param>
		/// <param name="compression">Compression type</param>
		/// <param name="nextTime">Start Time for the Next Read</param>
		/// <returns>New data</returns>
		public float[] ReadNewChannelData(string instrumentName, string channelName, 
			DateTime startTime, int periodInMS, int compression, out DateTime nextTime)
		{
			// nextTime is an out parameter, so it must be set on every path, including the early
			// null return.
			nextTime = DateTime.MinValue;	// in case of error

			// An undefined compression value returns null before the instrument is even looked up.
			// Callers must check for null as well as for an exception.
			if(!Enum.IsDefined(typeof(StatusCollator.CompressionType), compression))
				return null;
                
            ChannelBuffer cb = GetChannelBuffer(instrumentName);
			if(cb == null)
				throw new ArgumentException("No instrument exists with passed name",
					"instrumentName");

			int chIndex = cb.GetIndexOfChannel(channelName);

			return cb.ReadNewChannelData(chIndex, startTime, periodInMS, 
				(StatusCollator.CompressionType)compression, out nextTime);
		}

		/// <summary>
		/// Returns the last value written to the specified channel's data buffer.  Fast.
		/// </summary>
		/// <param name="instrumentName">Name of the instrument of interest</param>
		/// <param name="channelName">Name of channel to read</param>
		/// <returns>Last value written to the specified channel</returns>
		public float ReadLastValue(string instrumentName, string channelName)
		{
			ChannelBuffer cb = GetChannelBuffer(instrumentName);
			if(cb == null)
				throw new ArgumentException("No instrument exists with passed name",
					"instrumentName");

			int chIndex = cb.GetIndexOfChannel(channelName);

			return cb.ReadLastValue(chIndex);
		}

		/// <summary>
		/// Reads any new data on a channel that has arrived since the last start
		/// time specified in a call to this function.
		/// </summary>
		/// <param name="instrumentName">Name of the instrument of interest</param>
		/// <param name="channelIndex">Index of channel to read</param>
		/// <param name="startTime">Start Time of new data, in SinceEpoch</param>
		/// <param name="periodInMS">Desired sampling period</param>
		/// <param name="compression">Compression type</param>
		/// <param name="nextTime">Start Time for the Next Read</param>
		/// <returns>New data</returns>
		public float[] ReadNewChannelData(string instrumentName, int channelIndex, 
			DateTime startTime, int periodInMS, CompressionType compression, out DateTime nextTime)
		{
			ChannelBuffer cb = GetChannelBuffer(instrumentName);
			if(cb == null)
				throw new ArgumentException("No instrument exists with passed name",
					"instrumentName");

			return cb.ReadNewChannelData(channelIndex, startTime, periodInMS, 
				compression, out nextTime);
		}

		/// <summary>
		/// This reads a data channel buffer between specified start and stop times,
		/// returning a reduced array of <count> data points in which any given value
		/// is potentially sampled from a range of data points.
		/// </summary>
		/// <param name="instrumentName">Name of the instrument of interest the channel of interest</param>
		/// <param name="channelName">Name of the channel of interest</param>
		/// <param name="startTime">Start time (since MIDNIGHT)</param>
		/// <param name="endTime">End time (since MIDNIGHT)</param>
		/// <param name="count">Number of return points</param>
		/// <param name="compression">Compression type (0=averaged, 1=sampled, 2=extreme, 3=bipolar)</param>
		/// <returns>Requested data</returns>
		public float[] ReadChannel(string instrumentName, 
			string channelName, 
			DateTime startTime, DateTime endTime, int count, int compression)
		{
			ChannelBuffer cb = GetChannelBuffer(instrumentName);
			if(cb == null)
				throw new ArgumentException("No instrument exists with passed name",
					"instrumentName");

			int chIndex = cb.GetIndexOfChannel(channelName);

			// An undefined compression value gives null rather than an exception. The instrument
			// and channel checks above still throw first.
			if(Enum.IsDefined(typeof(StatusCollator.CompressionType), compression))
				return cb.ReadChannel(chIndex, startTime, endTime, count, 
					(StatusCollator.CompressionType)compression);
			else
			{
				return null;
			}
		}

		/// <summary>
		///  This reads a data channel buffer between specified start and stop times,
		///  returning a reduced array of <count> data points in which any given value
		///  is potentially sampled from a range of data points.
		/// </summary>
		/// <param name="instrumentName">Name of the instrument of interest the channel of interest</param>
		/// <param name="chIndex">Index of the channel of interest</param>
		/// <param name="startTime">Start time (since MIDNIGHT)</param>
		/// <param name="endTime">End time (since MIDNIGHT)</param>
		/// <param name="count">Number of return points</param>
		/// <param name="compression">Compression type (0=averaged, 1=sampled, 2=extreme, 3=bipolar)</param>
		/// <returns>Requested data</returns>
		public float[] ReadChannel(string instrumentName, 
			int chIndex,
			DateTime startTime, DateTime endTime, int count,
			CompressionType compression)
		{
			ChannelBuffer cb = GetChannelBuffer(instrumentName);
			if(cb == null)
				throw new ArgumentException("No instrument exists with passed name",
					"instrumentName");

			return cb.ReadChannel(chIndex, startTime, endTime, count, compression);
		}

		/// <summary>
		/// Returns list of instruments currently defined in this StatusCollator
		/// </summary>
		/// <returns>Currently defined instruments</returns>
		public string[] GetInstrumentNames()
		{
			lock(m_channels.SyncRoot)
			{
				string[] names = new string[m_channels.Count];
                
				int i=0;
				foreach(DictionaryEntry de in m_channels)
				{
					ChannelBuffer cb = (ChannelBuffer)de.Value;
					names[i++] = cb.Name;
				}
				return names;
			}
		}

		/// <summary>
		/// Returns list of channels for the indicated instrument
		/// </summary>
		/// <param name="instrumentName">Name of interest</param>
		/// <returns>List of channels for the indicated instrument</returns>
		public string[] GetChannelNames(string instrumentName)
		{
			ChannelBuffer cb = GetChannelBuffer(instrumentName);
			if(cb == null)
				throw new ArgumentException("No instrument exists with passed name",
					"instrumentName");

			return cb.GetChannelNames();
		}

		/// <summary>
		/// Returns list of channel identifiers for the indicated instrument
		/// </summary>
		/// <param name="instrumentName">Name of interest</param>
		/// <returns>List of channel identifiers for the indicated instrument</returns>
		public string[] GetChannelIds(string instrumentName)
		{
			ChannelBuffer cb = GetChannelBuffer(instrumentName);
			if(cb == null)
				throw new ArgumentException("No instrument exists with passed name",
					"instrumentName");

			return cb.GetChannelIds();
		}

		/// <summary>
		/// Returns list of units for the indicated instrument
		/// </summary>
		/// <param name="instrumentName">Name of interest</param>
		/// <returns>List of units for the indicated instrument</returns>
		public string[] GetUnitStrings(string instrumentName)
		{
			ChannelBuffer cb = GetChannelBuffer(instrumentName);
			if(cb == null)
				throw new ArgumentException("No instrument exists with passed name",
					"instrumentName");

			return cb.GetUnitStrings();
		}

		/// <summary>
		/// Returns list of units for the named instrument
		/// </summary>
		/// <param name="instrName">Instrument whose set of Unit strings we are interested in</param>
		/// <returns>List of Unit strings for the instrument</returns>
		public string[] GetUnits(string instrName)
		{
			return GetUnitStrings(instrName);
		}

		/// <summary>
		/// Returns the name of the indicated channel
		/// </summary>
		/// <param name="instrumentName">Name of interest</param>
		/// <param name="chIndex">Index of channel</param>
		/// <returns>Name of the indicated channel</returns>
		public string GetChannelName(string instrumentName, int chIndex)
		{
			ChannelBuffer cb = GetChannelBuffer(instrumentName);
			if(cb == null)
				throw new ArgumentException("No instrument exists with passed name",
					"instrumentName");

			return cb.GetChannelName(chIndex);
		}

		/// <summary>
		/// Returns the Unit String of the indicated channel
		/// </summary>
		/// <param name="instrumentName">Name of interest</param>
		/// <param name="chIndex">Index of channel</param>
		/// <returns>Unit String of the indicated channel</returns>
		public string GetUnit(string instrumentName, int chIndex)
		{
			ChannelBuffer cb = GetChannelBuffer(instrumentName);
			if(cb == null)
				throw new ArgumentException("No instrument exists with passed name",
					"instrumentName");

			return cb.GetUnitStringByIndex(chIndex);
		}

		/// <summary>
		/// Returns the number of channels for the indicated instrument
		/// </summary>
		/// <param name="instrumentName">Name of interest</param>
		/// <returns>Number of channels for the indicated instrument</returns>
		public int GetChannelCount(string instrumentName)
		{
			ChannelBuffer cb = GetChannelBuffer(instrumentName);

			if(cb == null)
				throw new ArgumentException("No instrument exists with passed name",
					"instrumentName");

			return cb.ChannelCount;
		}

		/// <summary>
		/// Returns the total number of channels defined in this StatusCollator
		/// </summary>
		/// <returns>Total number of channels from all instruments defined
		/// in this StatusCollator</returns>
		public int GetChannelCount()
		{
			// sum the number of channels from all buffers
			int cnt = 0;
			// This sums channel counts across all instruments. Each instrument is looked up again
			// by key through GetChannelCount.
			foreach(string instrument in m_channels.Keys)
			{
				cnt += GetChannelCount(instrument);
			}
			return cnt;
		}

		/// <summary>
		/// Obtains the resolution specification
		/// </summary>
		/// <param name="instrumentName">Name of the instrument of interest</param>
		/// <param name="chIndex">Channel Index of interest</param>
		/// <returns>Resolution specification</returns>
		public int GetResolution(string instrumentName, int chIndex)
		{
			ChannelBuffer cb = GetChannelBuffer(instrumentName);
			if(cb == null)
				throw new ArgumentException("No instrument exists with passed name",
					"instrumentName");

			return cb.GetResolution(chIndex);
		}

		/// <summary>
		/// Obtains the timestamp of the first data point (in sinceepoch semantics)
		/// </summary>
		/// <param name="instrumentName">Name of the instrument of interest</param>
		/// <param name="chIndex">Channel Index of interest</param>
		/// <returns>Timestamp of the first data point</returns>
		public DateTime GetStartTime(string instrumentName, int chIndex)
		{
			ChannelBuffer cb = GetChannelBuffer(instrumentName);
			if(cb == null)
				throw new ArgumentException("No instrument exists with passed name",
					"instrumentName");

			return cb.GetStartTime(chIndex);
		}

		/// <summary>
		/// This function examines all timestamps of beginning of data of chanels, 
		/// and returns the earliest of them.
		/// </summary>
		/// <returns>Timestamp of the earliest data</returns>
		public DateTime GetEarliestDataTime()
		{
			// A start time of zero ticks marks a channel with no data, and such channels are
			// skipped.
			DateTime zeroTime = new System.DateTime(0);
			// If no channel has data, the current time is returned.
			DateTime earliestsStart = DateTime.Now;
			bool firstChannel = true;
			foreach(DictionaryEntry item in m_channels)
			{
				ChannelBuffer cb = item.Value as ChannelBuffer;
				for(int i=0;i<cb.ChannelCount;i++)
				{
					DateTime start = cb.GetStartTime(i);
					if(start!=zeroTime)
					{
						if(firstChannel)
						{
							firstChannel = false;
							earliestsStart = start;
						}
						else if(start < earliestsStart)
						{
							earliestsStart = start;
						}
					}
				}
			}
			return earliestsStart;
		}

		/// <summary>
		/// This function examines all timestamps of end of data of chanels, 
		/// and returns the most recent of them.
		/// </summary>
		/// <returns>Timestamp of the latest data</returns>
		public DateTime GetLatestDataTime()
		{
			DateTime zeroTime = new System.DateTime(0);
			// If no channel has data, the current time is returned, the same as for the earliest
			// time.
			DateTime latestEnd = DateTime.Now;
			bool firstChannel = true;
			foreach(DictionaryEntry item in m_channels)
			{
				ChannelBuffer cb = item.Value as ChannelBuffer;
				for(int i=0;i<cb.ChannelCount;i++)
				{
					DateTime end = cb.GetEndTime(i);
					// An end time of zero ticks marks a channel with no data.
					if(end!=zeroTime)
					{
						if(firstChannel)
						{
							firstChannel = false;
							latestEnd = end;
						}
						else if(end > latestEnd)
						{
							latestEnd = end;
						}
					}
				}
			}
			return latestEnd;
		}

		/// <summary>
		/// Obtains the timestamp of the last data point (in sinceepoch semantics)
		/// </summary>
		/// <param name="instrumentName">Name of the instrument of interest</param>
		/// <param name="chIndex">Channel Index of interest</param>
		/// <returns>Timestamp of the last data point</returns>
		public DateTime GetEndTime(string instrumentName, int chIndex)
		{
			ChannelBuffer cb = GetChannelBuffer(instrumentName);
			if(cb == null)
				throw new ArgumentException("No instrument exists with passed name",
					"instrumentName");

			return cb.GetEndTime(chIndex);
		}

		/// <summary>
		/// Clears the data file associated with the named instrument
		/// </summary>
		/// <param name="instrumentName">Name of the instrument of interest</param>
		public void ClearFile(string instrumentName)
		{
			ChannelBuffer cb = GetChannelBuffer(instrumentName);
			if(cb == null)
				throw new ArgumentException("No instrument exists with passed name",
					"instrumentName");

			cb.ClearFile();
		}

		/// <summary>
		/// Returns the index of the indicated channel
		/// </summary>
		/// <param name="instrumentName">Name of interest</param>
		/// <param name="channelName">Name of channel</param>
		/// <returns>Index of the indicated channel</returns>
		public int GetIndexOfChannel(string instrumentName, string channelName)
		{
			ChannelBuffer cb = GetChannelBuffer(instrumentName);
			if(cb == null)
				throw new ArgumentException("No instrument exists with passed name",
					"instrumentName");

			return cb.GetIndexOfChannel(channelName);
		}


		/// <summary>
		/// Saves selected channels of an instrument over the passed time range
		/// as an ACServer-format data file to the passed file path
		/// </summary>
		/// <param name="instrumentName">Name of the instrument of interest</param>
		/// <param name="channelsToSave">Channels to save</param>
		/// <param name="channelIdsToSave">Corresponding Channel Ids</param>
		/// <param name="startTime">Start of requested range</param>
		/// <param name="endTime">End of requested range</param>
		/// <param name="filepath">where to save the data</param>
		public void SaveChannelsAs(string instrumentName, 
			string[] channelsToSave, string[] channelIdsToSave, DateTime startTime, 
			DateTime endTime, string filepath)
		{
			ChannelBuffer cb = GetChannelBuffer(instrumentName);
			if(cb == null)
				throw new ArgumentException("No instrument exists with passed name",
					"instrumentName");

			Stream s = new FileStream(filepath, FileMode.Create,
				FileAccess.ReadWrite, FileShare.None);
			cb.SaveChannelsAs(channelsToSave, startTime, endTime, s);
		}


		/// <summary>
		/// Saves selected channels of an instrument over the passed time range
		/// as an ACServer-format data file to the passed file path
		/// </summary>
		/// <remarks>
		/// As of release 1.61, this method can save multiple channels from
		/// multiple arrays, resulting in a data file that may contain 
		/// data from multiple instruments.
		/// </remarks>
		/// <param name="instrumentNames">Names of the instruments of interest</param>
		/// <param name="channelsToSave">Channels to save, one per corresponding instrumentName</param>
		/// <param name="channelIdsToSave">Corresponding Channel Ids</param>
		/// <param name="startTime">Start of requested range</param>
		/// <param name="endTime">End of requested range</param>
		/// <param name="filepath">where to save the data</param>
		public void SaveChannelsAs(
			string[] instrumentNames, string[] channelsToSave, string[] channelIdsToSave, DateTime startTime,
			DateTime endTime, string filepath)
		{
			Stream s = new FileStream(filepath, FileMode.Create,
				FileAccess.ReadWrite, FileShare.None);
			SaveChannelsAs(instrumentNames,channelsToSave,channelIdsToSave,startTime,endTime,s);
		}



		/// <summary>
		/// Saves selected channels of an instrument over the passed time range
		/// as an ACServer-format data file to the passed Stream
		/// </summary>
		/// <param name="instrumentNames">Name of the instrument of interest</param>
		/// <param name="channelsToSave">Channel name to save</param>
		/// <param name="channelIdsToSave">Corresponding Channel Id</param>
		/// <param name="startTime">Start of requested range</param>
		/// <param name="endTime">End of requested range</param>
		/// <param name="stream">Stream to write into</param>
		public void SaveChannelsAs(string[] instrumentNames, 
			string[] channelsToSave, string[] channelIdsToSave, DateTime startTime, 
			DateTime endTime, Stream stream)
		{
			// The two arrays are parallel, so entry i of channelsToSave belongs to entry i of
			// instrumentNames. channelIdsToSave is indexed the same way but its length is not
			// checked.
			int numChannels = instrumentNames.Length;
			if(numChannels != channelsToSave.Length)
			{
				throw new ArgumentOutOfRangeException("instrumentNames",
					instrumentNames, "instrumentNames.Length must match channelsToSave.Length");
			}

			TimeSpan ts = endTime - startTime;
			long lInterval = (long)ts.TotalMilliseconds;
			// The span is truncated to whole milliseconds, so an end time less than 1 ms after the
			// start is also rejected.
			if(lInterval <= 0)
			{
				throw new ArgumentOutOfRangeException("endTime",
					endTime, "endTime must be later than startTime");
			}

			int numInstruments = 0;
			string[] instrumentsSeen = new string[numChannels];
			int[] resolutionsInMS = new int[numChannels];
			string[] units = new string[numChannels];
			StringBuilder sbInstrumentNames = new System.Text.StringBuilder();
			string[] selectedChannelNames = new string[numChannels];
			string[] selectedChannelIds = new string[numChannels];

			int maxResolution = 0;

			// Loop across all the source channels
			for(int i=0;i<numChannels;i++)
			{
				string instrumentName = instrumentNames[i];
				// check if we've seen this instrument yet
				int j=0;
				// This is a linear search over the instruments seen so far. It keeps the
				// first-seen order, and that order is used for the semicolon-joined name list.
				for(;j<numInstruments;j++)
				{
					if(instrumentsSeen[j]==instrumentName)
					{
						break; // seen it before
					}
				}
				if(j==numInstruments)
				{
					if(numInstruments>0)
					{
						// The instrument names are joined with ";", for example "A;B", and the
						// result becomes the name of the target buffer.
						sbInstrumentNames.Append(";");
					}
					sbInstrumentNames.Append(instrumentName);
					numInstruments++;
					instrumentsSeen[j] = instrumentName;
				}
				// This reads the hashtable directly, without the lock that GetChannelBuffer takes.
				// A missing name gives null and the ArgumentException below.
				ChannelBuffer cb = 
					(ChannelBuffer)m_channels[instrumentName];
				if(cb == null)
				{
					StringBuilder sb = new System.Text.StringBuilder();
					sb.AppendFormat("No instrument exists with passed name \"{0}\"", instrumentName);
					throw new ArgumentException(sb.ToString(), 
						"instrumentNames");
				}

				int chIndex = cb.GetIndexOfChannel(channelsToSave[i]);

				resolutionsInMS[i] = cb.GetResolution(chIndex);
				units[i] = cb.GetUnitStringByIndex(chIndex);

				selectedChannelNames[i] = channelsToSave[i];
				selectedChannelIds[i] = channelIdsToSave[i];

				if(resolutionsInMS[i] > maxResolution)
				{
					maxResolution = resolutionsInMS[i];
				}
			}

			// Adjust lInterval to account for "sampled" resolution adjustment in writer.
			lInterval += maxResolution;

			// With more than one distinct instrument, each channel is renamed "instrument.channel"
			// so that channels with the same name on different instruments stay apart. With a
			// single instrument the plain names are kept.
			if(numInstruments > 1) 
			{
				// fix-up channel names as instrument.channel
				for(int i=0;i<numChannels;i++)
				{
					StringBuilder sb2 = new System.Text.StringBuilder();
					sb2.AppendFormat("{0}.{1}",
						instrumentNames[i],channelsToSave[i]);
					selectedChannelNames[i] = sb2.ToString();
				}
			}

			// prepare target array
			using(ChannelBuffer cb = 
					  new ChannelBuffer(stream,
					  sbInstrumentNames.ToString(),
					  selectedChannelNames,
					  selectedChannelIds,
					  resolutionsInMS,
					  units,
					  lInterval))
			{
				// Loop across all the source channels
				for(int i=0;i<numChannels;i++)
				{
					string instrumentName = instrumentNames[i];
					ChannelBuffer cbSrc = 
						(ChannelBuffer)m_channels[instrumentName];
					StringBuilder sb3 = new System.Text.StringBuilder();
					// This builds the same "instrument.channel" name as the target buffer uses, so
					// CopyData can find the matching target channel. Keep this rule in step with
					// the renaming above.
					if(numInstruments > 1) 
					{
						// write instrument.channel
						sb3.AppendFormat("{0}.",instrumentName);
					}
					sb3.Append(channelsToSave[i]);

					cbSrc.CopyData(channelsToSave[i],sb3.ToString(),startTime,endTime,cb);
				}
			}
		}

		/// <summary>
		/// Saves selected channels of an instrument over the passed time range
		/// as a text file to the passed file path
		/// </summary>
		/// <remarks>
		/// As of release 1.61, this method can save multiple channels from
		/// multiple arrays, resulting in a data file that may contain 
		/// data from multiple instruments.
		/// </remarks>
		/// <param name="instrumentNames">Names of the instruments of interest</param>
		/// <param name="channelsToSave">Channels to save, one per corresponding instrumentName</param>
		/// <param name="startTime">Start of requested range</param>
		/// <param name="endTime">End of requested range</param>
		/// <param name="filepath">where to save the data</param>
		public void SaveChannelsAsText(
			string[] instrumentNames, string[] channelsToSave, DateTime startTime,
			DateTime endTime, string filepath)
		{
			// The using block disposes the file stream even if writing fails part way.
			using(Stream s = new FileStream(filepath, FileMode.Create,
					  FileAccess.ReadWrite, FileShare.None))
			{
				SaveChannelsAsText(instrumentNames,channelsToSave,startTime,endTime,s);
			}
		}


		private int[] CalculateFactors(int input)
		{
			ArrayList factors = new ArrayList();
			// Returns every divisor of input in ascending order, 1 and input included. For
			// example, 12 gives 1, 2, 3, 4, 6, 12. For 0 or a negative input the loop never runs
			// and the result is empty.
			for(int i=1;i<=input;i++)
			{
				if((input%i)==0)
				{
					factors.Add(i);
				}
			}
			return (int[])factors.ToArray(typeof(int));
		}

		/// <summary>
		/// Saves selected channels of an instrument over the passed time range
		/// as a text file to the passed Stream
		/// </summary>
		/// <param name="instrumentNames">Name of the instrument of interest</param>
		/// <param name="channelsToSave">Channel names to save</param>
		/// <param name="startTime">Start of requested range</param>
		/// <param name="endTime">End of requested range</param>
		/// <param name="stream">Stream to write into</param>
		public void SaveChannelsAsText(
			string[] instrumentNames, string[] channelsToSave, DateTime startTime, 
			DateTime endTime, Stream stream)
		{
			int numChannels = instrumentNames.Length;
			if(numChannels != channelsToSave.Length)
			{
				throw new ArgumentOutOfRangeException("instrumentNames",
					instrumentNames, "instrumentNames.Length must match channelsToSave.Length");
			}

			TimeSpan ts = endTime - startTime;
			long lInterval = (long)ts.TotalMilliseconds;
			if(lInterval <= 0)
			{
				throw new ArgumentOutOfRangeException("endTime",
					endTime, "endTime must be later than startTime");
			}

			int numInstruments = 0;
			string[] instrumentsSeen = new string[numChannels];
			int[] resolutionsInMS = new int[numChannels];
			string[] selectedChannelNames = new string[numChannels];
			int maxResolutionInMs = 0;	//max resolution is the worse resolution
			int minResolutionInMs = Int32.MaxValue; // minimum resolution is the best resolution

			// Loop across all the source channels
			for(int i=0;i<numChannels;i++)
			{
				string instrumentName = instrumentNames[i];
				// check if we've seen this instrument yet
				int j=0;
				for(;j<numInstruments;j++)
				{
					if(instrumentsSeen[j]==instrumentName)
					{
						break; // seen it before
					}
				}
				if(j==numInstruments)
				{
					numInstruments++;
					instrumentsSeen[j] = instrumentName;
				}

				ChannelBuffer cb = 
					(ChannelBuffer)m_channels[instrumentName];
				if(cb == null)
				{
					StringBuilder sb5 = new System.Text.StringBuilder();
					sb5.AppendFormat("No instrument exists with passed name \"{0}\"", instrumentName);
					throw new ArgumentException(sb5.ToString(), 
						"instrumentNames");
				}
				int chIndex = cb.GetIndexOfChannel(channelsToSave[i]);

				resolutionsInMS[i] = cb.GetResolution(chIndex);
				selectedChannelNames[i] = channelsToSave[i];

				if(resolutionsInMS[i] > maxResolutionInMs)
				{
					maxResolutionInMs = resolutionsInMS[i];
				}
				if(resolutionsInMS[i] < minResolutionInMs)
				{
					minResolutionInMs = resolutionsInMS[i];
				}
			}
			//determine the largest factor of all of the resolutions
            int[] factors = CalculateFactors(minResolutionInMs);

			bool bFound = false;
			int factor = 0;
			// The divisors are tried from largest to smallest, so the first one that divides every
			// resolution is the greatest. For example, resolutions of 100 and 250 give a minimum
			// of 100. The loop tries 100, which fails on 250, and then settles on 50.
			for(int i=factors.Length-1;!bFound && i >= 0;i--)
			{
				bool bAllFactorsFound = true;
				for(int j=0;bAllFactorsFound && j<numChannels;j++)
				{
					if((resolutionsInMS[j]%factors[i])!=0)
					{
						bAllFactorsFound = false;	//we failed to find a factor of all of them
					}
				}
				if(bAllFactorsFound)
				{
					factor = factors[i];
					bFound = true;
				}
			}
			// This runs only when factors is empty, which happens when the smallest resolution is
			// zero or negative. Divisor 1 divides any resolution, so a positive minimum always
			// finds a factor above.
			if(!bFound)
			{
				factor = 1;	//we will not divide the channels!  Just use every point in each channel
			}
			if(numInstruments > 1) 
			{
				// fix-up channel names as instrument.channel
				for(int i=0;i<numChannels;i++)
				{
					StringBuilder sb2 = new System.Text.StringBuilder();
					sb2.AppendFormat("{0}.{1}",
						instrumentNames[i],channelsToSave[i]);
					selectedChannelNames[i] = sb2.ToString();
				}
			}
			// This value is the row count lInterval/factor rounded up. The loop below steps by
			// time itself, so this value does not drive it.
			int numRows = (int)Math.Ceiling((float)lInterval/factor);
			//prepare target array
			StreamWriter sw = new StreamWriter(stream);


			StringBuilder sb3 = new StringBuilder();
			// The first header line holds the start time, a newline, the end time, and then one
			// comma per channel to line up with the data columns.
			for(int i=0;i<numChannels+1;i++)
			{
				if(i==0)
				{
					sb3.AppendFormat("Start Time = {0}",startTime.ToString("G"));
					sb3.AppendFormat("\nEnd Time   = {0}",endTime.ToString("G"));
				}
				else
				{
					sb3.Append(',');
				}
			}
			sw.WriteLine(sb3.ToString());

			sb3.Length = 0;
			for(int i=0;i<numChannels+1;i++)
			{
				if(i==0)
				{
					sb3.Append("Time MS");
				}
				else

				{
					int currentChannel = i-1;
					sb3.Append(',');
					// Channel names appear in the column header only when more than one instrument
					// is saved.
					if(numInstruments > 1) 
					{
						sb3.Append(selectedChannelNames[currentChannel]);
					}
				}
			}
			sw.WriteLine(sb3.ToString());

			DateTime currentTime = startTime;
			float[][] channels = new float[numChannels][];
			for(int i=0;i<numChannels;i++)
			{
				string instrumentName = instrumentNames[i];
				ChannelBuffer cbSrc = (ChannelBuffer)m_channels[instrumentName];
				long startIndex, endIndex;
				channels[i] = cbSrc.GetSourceData(channelsToSave[i],startTime,endTime, out startIndex, out endIndex);
				int chIndex = cbSrc.GetIndexOfChannel(channelsToSave[i]);
				// Each channel adds a block giving its instrument, resolution, data start time and
				// the source index range of the selected samples.
				sb3.AppendFormat("\nChannel    = {0}",instrumentName);
				sb3.AppendFormat("\nResolution = {0}",cbSrc.GetResolution(chIndex));
				sb3.AppendFormat("\nData Start = {0}",cbSrc.GetStartTime(chIndex).ToString("MM/dd/yyyy hh:mm:ss.fff"));
				sb3.AppendFormat("\nStartIndex = {0}",startIndex);
				sb3.AppendFormat("\nEndIndex =   {0}",endIndex);
			}
			sw.WriteLine(sb3.ToString());
			// The indices start at -1 so that time 0, a multiple of every resolution, moves each
			// channel onto its first sample.
			int [] index = new int [numChannels];
			for (int i=0;i<numChannels;i++)
			{
				index [i] = -1;
			}
			// Each row is one step of factor milliseconds from the start, and the last row is at
			// time lInterval. For example, a 1000 ms range with a factor of 50 writes 21 rows, at
			// 0, 50, ... 1000.
			for(long time=0;time<=lInterval;time+=factor)
			{
				sb3.Length = 0;
				for(int i=0;i<numChannels+1;i++)
				{
					if(i==0)
					{
						sb3.AppendFormat("{0}",time);
					}
					else
					{
						int currentChannel = i-1;
						sb3.Append(',');
						// A channel moves to its next sample only on multiples of its own
						// resolution. Between those points it repeats its last value, so slower
						// channels fill the rows of faster ones. Because every resolution is a
						// multiple of factor, no sample boundary falls between two rows.
						if((time % resolutionsInMS[currentChannel])==0)
						{
							// The index stops at the last sample, so a channel with fewer samples
							// than rows repeats its final value to the end.
							if(index[currentChannel]<channels[currentChannel].Length-1)
							{
								index[currentChannel]++;
							}
						}
						sb3.AppendFormat("{0}",channels[currentChannel][index[currentChannel]]);
					}
				}			
				sw.WriteLine(sb3.ToString());
			}
			// Closing the writer also closes the passed stream.
			sw.Flush();
			sw.Close();
		}

		/// <summary>
		/// Saves all channels as an instrument over the passed time range
		/// as an ACServer-format data file to the passed file path
		/// </summary>
		/// <remarks>
		/// This method can save multiple channels and multiple instruments,
		/// resulting in a data file that may contain channels
		/// data from multiple instruments.
		/// </remarks>
		/// <param name="startTime">Start of requested range</param>
		/// <param name="endTime">End of requested range</param>
		/// <param name="filepath">where to save the data</param>
		public void SaveAllChannelsAs(DateTime startTime, 
			DateTime endTime, string filepath)
		{
			ArrayList instrumentNames = new ArrayList();
			ArrayList channelNames = new ArrayList();
			ArrayList channelIds = new ArrayList();

			// run through the buffers, determine the full list of
			// "instrument.channel" names, and save them
			foreach(DictionaryEntry item in m_channels)
			{
				ChannelBuffer cb = item.Value as ChannelBuffer;

				string[] chNames = cb.GetChannelNames();
				string[] chIds = cb.GetChannelIds();
				for(int i=0;i<chNames.Length;i++)
				{
					instrumentNames.Add(cb.Name);
					channelNames.Add(chNames[i]);
					// A missing or short id array gives a null id, which keeps the three lists the
					// same length.
					channelIds.Add((chIds != null && i < chIds.Length) ? chIds[i] : null);
				}
			}

			SaveChannelsAs((string[])instrumentNames.ToArray(typeof(string)),
				(string[])channelNames.ToArray(typeof(string)),
				(string[])channelIds.ToArray(typeof(string)),
				startTime, endTime, filepath);
		}

		/// <summary>
		/// Saves all channels of an instrument over the passed time range
		/// as an ACServer-format data file to the passed file path
		/// </summary>
		/// <param name="instrumentName">Name of the instrument of interest</param>
		/// <param name="startTime">Start of requested range</param>
		/// <param name="endTime">End of requested range</param>
		/// <param name="filepath">where to save the data</param>
		public void SaveAllChannelsAs(string instrumentName,
			DateTime startTime, DateTime endTime, string filepath)
		{
			ChannelBuffer cb = GetChannelBuffer(instrumentName);
			if(cb == null)
				throw new ArgumentException("No instrument exists with passed name",
					"instrumentName");

			Stream s = new FileStream(filepath, FileMode.Create,
				FileAccess.ReadWrite, FileShare.None);
			cb.SaveAllChannelsAs(startTime, endTime, s);
		}

		/// <summary>
		/// Saves one channels of an instrument over the passed time range
		/// as an ACServer-format data file to the passed file path
		/// </summary>
		/// <param name="instrumentName">Name of the instrument of interest</param>
		/// <param name="channelName">Channel name to save</param>
		/// <param name="startTime">Start of requested range</param>
		/// <param name="endTime">End of requested range</param>
		/// <param name="filepath">where to save the data</param>
		public void SaveChannelAs(string instrumentName, 
			string channelName, DateTime startTime, DateTime endTime, string filepath)
		{
			ChannelBuffer cb = GetChannelBuffer(instrumentName);
			if(cb == null)
				throw new ArgumentException("No instrument exists with passed name",
					"instrumentName");

			Stream s = new FileStream(filepath, FileMode.Create,
				FileAccess.ReadWrite, FileShare.None);
			cb.SaveChannelAs(channelName, startTime, endTime, s);
		}

		#endregion Interface members

		/// <summary>
		/// Destructor for the StatusCollator. Its main function is to
		/// dispose of the Data Buffer Manager if the caller does not
		/// explicitly dispose of it via the public method Dispose().
		/// In this case the responsibility still lies with the program
		/// to release the data buffer manager, because it is frowned
		/// upon to modify the contents of a collection object (i.e. a
		/// hashtable) within its destructor (i.e. destructors are
		/// called in a non-deterministic order, and may delete the
		/// collection before individual collection items).
		/// </summary>
		~StatusCollator()
		{
			Cleanup(false);
		}

		/// <summary>
		/// This function is the entry point to explicit cleanup of this
		/// object without waiting for the object to go out of scope.
		/// </summary>
		private void Cleanup(bool bDisposing)
		{
			if (!m_disposed)
			{
				// Other objects are touched only on an explicit Dispose. From the finalizer the
				// hashtable and its buffers may already have been finalized.
				if (bDisposing)
				{
					// Loop through the managed list of target objects,
					// disposing each of them as needed.

					foreach(DictionaryEntry de in m_channels)
					{
						ChannelBuffer cb = de.Value as ChannelBuffer;
						if(cb!=null)
						{
							cb.Dispose();
						}
					}
				}
			}
			// The flag and the static reference are cleared on both paths, so the next use of
			// TheCollator builds a new instance.
			m_disposed = true;
			m_gCollator = null;
		}

		/// <summary>
		/// Entry point to disposing of resources allocated by this
		/// object.
		/// </summary>
		public void Dispose()
		{
			Cleanup(true);
			// Everything was released above, so the finalizer does not need to run again.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// This types indicates the type of data compression to be performed.
		/// <list>
		/// <term>Averaged</term>
		/// <description>Compresses values by averaging them</description>
		/// <term>Sampled</term>
		/// <description>Compresses values by sampling them</description>
		/// <term>Extreme</term>
		/// <description>Compresses values by using the most extreme</description>
		/// <term>Bipolar</term>
		/// <description>Creates bipolar data from the data set</description>
		/// </list>
		/// </summary>
		public enum CompressionType
		{
			/// <summary>compresses values by averaging them retaining all samples</summary>
			Averaged = 0,
			/// <summary>compresses values by sampling them versus retaining all samples <b>(not default)</b></summary>
			Sampled = 1,
			/// <summary>compresses values by using the most extreme value, either positive or negative</summary>
			Extreme = 2,
			/// <summary>Creates a bipolar signal from the data set</summary>
			Bipolar = 3
		}
	}
}
