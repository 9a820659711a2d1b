/*
 * Checks that a five-channel ChannelBuffer can be saved to a status file and loaded back
 * unchanged, using NUnit tests. Setup clears the buffer and writes 400 rising samples to every
 * channel. Each test saves through SaveAllChannelsAs or SaveChannelAs into a FileStream under
 * AcquitySettings.LogDirectory, then opens that file with ChannelBuffer's path constructor. It
 * compares name, channel count, channel names, resolutions, units, start and end times, and
 * sampled reads against the source buffer. TearDown disposes the source buffer after every test.
 */
using System;
using System.Collections;
using System.IO.Compression;
using System.IO;
using ElveZa;
using NUnit.Framework;


namespace ElveZa
{
	[TestFixture]
	public class TestSavingData
	{
		/// <summary>
		/// The source buffer, rebuilt in Setup and disposed in TearDown; each reloaded copy is
		/// disposed by its own using block.
		/// </summary>
		private ChannelBuffer m_cb;
		[SetUp] public void Setup()
        {
            string name = "SaveData";
			string[] names = {"SystemPressure", "LeftPressureA", "RightPressureA",
				"LeftPressureB", "RightPressureB"};
			string[] units = {"SystemPressure", "LeftPressureA", "RightPressureA",
				"LeftPressureB", "RightPressureB"};
			string[] dataTypes = {"Atm", "Atm", "Atm", "Atm", "Atm"};
			// All five channels share a 100 ms resolution.
			int ms = 100;

			int[] resolutions = new int[5];
			for (int i = 0; i < 5; i++)
				resolutions[i] = ms;

			// The last constructor argument is one hour expressed in milliseconds, 3600000.
			TimeSpan period = new TimeSpan (0, 1, 0, 0);
			m_cb = new ChannelBuffer (name, names, units, resolutions, dataTypes, period.Ticks/TimeSpan.TicksPerMillisecond);
			m_cb.ClearFile();
            
			TimeSpan period3 = new TimeSpan (0, 0, 40);
			// 40 s is the length of the 400 samples written below at 100 ms each.
			DateTime now = DateTime.Now - period3;
            
            // Write 20 blocks of 20 samples to each of the five channels.
            
            float progressiveResult = 0.1f;
            // startValue carries across blocks, so the 400 values keep rising by 0.1 from 100.1,
            // ending near 140.0 with float drift.
            float startValue = 100.0f;
            
            for (int i = 0; i < 20; i++)
            {
                ArrayList dataList = new ArrayList(20);
                for (int j = 0; j < 20; j++)
                {
                    startValue = startValue + progressiveResult;
                    dataList.Add (startValue);
                }
                float[] dataArray = (float[])dataList.ToArray(typeof(float));
                // Each block is written to all five channels with the same array and the same
                // timestamp, so every channel receives identical values.
                for (int k = 0; k < 5; k++)
                {
                    m_cb.WriteSingleChannelStatusData (k,dataArray, now.Ticks/TimeSpan.TicksPerMillisecond);
                }
            }

		}

		[TearDown] public void TearDown()
        {
			if (m_cb != null)
            {
				m_cb.Dispose();
                m_cb = null;
			}
		}
     
		/// <summary>
		/// Saves the range covering all channels into one file, reloads it, and expects each
		/// channel's metadata and sampled data to match the source.
		/// </summary>
		[Test] public void SaveAllData()
        {
			// The zero DateTime means "not yet set", so the first channel seeds both bounds before
			// any comparison is made.
			DateTime zero = new DateTime (0);
			DateTime maxStart = new DateTime (0);
			DateTime minEnd = new DateTime (0);

			// Find the earliest start and the latest end of all channels.
      
			for (int i = 0; i < m_cb.ChannelCount; i++)
            {
				DateTime testStart = m_cb.GetStartTime(i);
				if (maxStart == zero || testStart < maxStart)
					maxStart = testStart;
				
                DateTime testEnd = m_cb.GetEndTime(i);
				if (minEnd == zero || testEnd > minEnd)
					minEnd = testEnd;
			}
            
            // Create a stream for writing the status file
			Stream fs = new FileStream(Path.Combine(AcquitySettings.LogDirectory, "saveAllData.status"), 
				FileMode.Create, FileAccess.ReadWrite, FileShare.None);
            
            // Write partial file
			m_cb.SaveAllChannelsAs(maxStart,minEnd,fs);
            
            // Load the file so we can just treat it
            // like a buffer
			using (ChannelBuffer newBuff = new ChannelBuffer(Path.Combine(AcquitySettings.LogDirectory, "saveAllData.status")))
            {
				// Compare all values from each data structure
				Assert.IsTrue(m_cb.ChannelCount == newBuff.ChannelCount);
				// The reloaded buffer must carry the source's Name and the same number of channels
				// as were saved.
				Assert.IsTrue(m_cb.Name == newBuff.Name);
				for (int i = 0; i < m_cb.ChannelCount; i++)
                {
					// Channels are compared index by index, so the save must keep the source
					// channel order.
					Assert.IsTrue(m_cb.GetChannelName(i) == newBuff.GetChannelName(i));
					Assert.IsTrue(m_cb.GetResolution(i) == newBuff.GetResolution(i));
					Assert.IsTrue(m_cb.GetUnitStringByIndex(i) == newBuff.GetUnitStringByIndex(i));
					int res = m_cb.GetResolution(i);
					Assert.IsTrue(res == newBuff.GetResolution(i));
                    
					// Get start, end and get data for display.
					maxStart = m_cb.GetStartTime(i);
					// maxStart and minEnd now hold channel i's own range, not the overall one used
					// for saving. The copy must report the same start and end for that channel.
					Assert.IsTrue(maxStart == newBuff.GetStartTime(i));
					minEnd = m_cb.GetEndTime(i);
					Assert.IsTrue(minEnd == newBuff.GetEndTime(i));
                    
					TimeSpan total = minEnd - maxStart;
					int samples = (total.Milliseconds / res) + 1;
					// Both buffers get the identical request, so the copy must return the same
					// number of points and the same floats, compared with == rather than a
					// tolerance.
					float[] first = m_cb.ReadChannel(i,maxStart,minEnd,samples,
						StatusCollator.CompressionType.Sampled);
					float[] second =  newBuff.ReadChannel(i,maxStart,minEnd,samples,
						StatusCollator.CompressionType.Sampled);
					
					Assert.IsTrue(first.Length == second.Length);
					for(int j = 0; j < first.Length; j++)
					{
						Assert.IsTrue(first[j] == second[j]);
					}
					
				}
			}            
		}
      
		/// <summary>
		/// For each channel in turn, saves only that channel to one path and reloads it. The
		/// reloaded buffer must hold exactly one channel whose index 0 matches channel i of the
		/// source.
		/// </summary>
		[Test] public void SaveOneChannel()
        {
			DateTime start, end;

           for (int i = 0; i < m_cb.ChannelCount; i++)
           {
			    start = m_cb.GetStartTime(i);
			    end = m_cb.GetEndTime(i);

                // Create a stream for writing the status file
                String filePath = Path.Combine(AcquitySettings.LogDirectory, "saveOneChannel.status");

				// FileMode.Create replaces the file written for the previous channel, so each
				// reload sees only the current save.
				Stream fs = new FileStream(filePath, 
					FileMode.Create, FileAccess.ReadWrite, FileShare.None);       
				// SaveChannelAs selects the channel by name, looked up here from index i.
				m_cb.SaveChannelAs(m_cb.GetChannelName(i),start,end,fs);

				using (ChannelBuffer newBuff = new ChannelBuffer(filePath))
                {
					// Compare all values from each data structure.  Only this one
					Assert.IsTrue(1 == newBuff.ChannelCount);
					Assert.IsTrue(m_cb.Name == newBuff.Name);
					// The single saved channel is index 0 in the reloaded buffer, whatever its
					// index was in the source.
					Assert.IsTrue(m_cb.GetChannelName(i) == newBuff.GetChannelName(0));
					Assert.IsTrue(m_cb.GetResolution(i) == newBuff.GetResolution(0));
					Assert.IsTrue(m_cb.GetUnitStringByIndex(i) == newBuff.GetUnitStringByIndex(0));
					int res = m_cb.GetResolution(i);
					Assert.IsTrue(res == newBuff.GetResolution(0));
                    
					// Get start, end and get data for display.
					start = m_cb.GetStartTime(i);
					Assert.IsTrue(start == newBuff.GetStartTime(0));
					end = m_cb.GetEndTime(i);
					Assert.IsTrue(end == newBuff.GetEndTime(0));
                    
					TimeSpan total = end - start;
					int samples = (total.Milliseconds / res) + 1;
					// Reads channel i of the source and channel 0 of the copy over the same range
					// and point count; the results must be equal element for element.
					float[] first = m_cb.ReadChannel(i,start,end,samples, 
						StatusCollator.CompressionType.Sampled);
					float[] second = newBuff.ReadChannel(0,start,end,samples,
						StatusCollator.CompressionType.Sampled);

					Assert.IsTrue(first.Length == second.Length);
					for(int j = 0; j < first.Length; j++)
					{
						Assert.IsTrue(first[j] == second[j]);
					}
				}
			}
		}
                
		/// <summary>
		/// Runs the same save-and-reload check as SaveOneChannel, with the channel name fetched
		/// into a local before the range is read. That file is overwritten on each iteration too.
		/// </summary>
		[Test] public void SaveOneChannelByName()
		{
			DateTime start, end;

			for (int i = 0; i < m_cb.ChannelCount; i++)
			{
				String channelName = m_cb.GetChannelName(i);
				start = m_cb.GetStartTime(i);
				end = m_cb.GetEndTime(i);

                // Create a stream for writing the status file
                String filePath = Path.Combine(AcquitySettings.LogDirectory, "saveOneChannel.status");

				Stream fs = new FileStream(filePath, 
					FileMode.Create, FileAccess.ReadWrite, FileShare.None);       
				m_cb.SaveChannelAs(channelName,start,end,fs);
                
				using (ChannelBuffer newBuff = new ChannelBuffer(filePath))
				{
					// Compare all values from each data structure.  Only this one
					Assert.IsTrue(1 == newBuff.ChannelCount);
					Assert.IsTrue(m_cb.Name == newBuff.Name);
					Assert.IsTrue(m_cb.GetChannelName(i) == newBuff.GetChannelName(0));
					Assert.IsTrue(m_cb.GetResolution(i) == newBuff.GetResolution(0));
					Assert.IsTrue(m_cb.GetUnitStringByIndex(i) == newBuff.GetUnitStringByIndex(0));
					int res = m_cb.GetResolution(i);
					Assert.IsTrue(res == newBuff.GetResolution(0));
                    
					// Get start, end and get data for display.
					start = m_cb.GetStartTime(i);
					Assert.IsTrue(start == newBuff.GetStartTime(0));
					end = m_cb.GetEndTime(i);
					Assert.IsTrue(end == newBuff.GetEndTime(0));
                    
					TimeSpan total = end - start;
					int samples = (total.Milliseconds / res) + 1;
					float[] first = m_cb.ReadChannel(i,start,end,samples, 
						StatusCollator.CompressionType.Sampled);
					float[] second = newBuff.ReadChannel(0,start,end,samples,
						StatusCollator.CompressionType.Sampled);

					Assert.IsTrue(first.Length == second.Length);
					for(int j = 0; j < first.Length; j++)
					{
						Assert.IsTrue(first[j] == second[j]);
					}
				}
			}
		}
	}
}
