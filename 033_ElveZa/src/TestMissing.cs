using System;
using System.Collections;
using NUnit.Framework;

namespace ElveZa
{
	/// <summary>
	/// Tests to write data at regular time intervals with missing samples and 
	/// to read the status.
	/// </summary>
	[TestFixture()]
	public class TestMissing
	{
		ChannelBuffer m_cb;

		/// <summary>
		/// Setup the test environment.
		/// </summary>
		[SetUp]
		public void Setup()
		{
			string id = "WriteMissing";

			string[] names = {"FirstChannel"}; 
			string[] displayNames = {"FirstChannel"};
			string[] units = {"Test"}; 
			int bufferSize = 1000;
			int [] bufferSizes = {bufferSize};
			// The resolution is in milliseconds, so 1000*60 asks for one sample per minute.
			long resolution = 1000*60;

			m_cb = new ChannelBuffer(id,names,displayNames,bufferSizes,
				units,resolution);
			// Clearing the backing file keeps samples left by an earlier run under the same id
			// from showing up in the reads.
			m_cb.ClearFile();
		}

		/// <summary>
		/// Called after each test is run in the fixture to clean up the test
		/// environment and released the unmanaged resource.
		/// </summary>
		[TearDown]
		public void TearDown() 
		{		
			if(m_cb != null)
			{
				m_cb.Dispose();
				m_cb = null;
			}
		}

		/// <summary>
		/// Test to skip missing samples and read back only written samples.
		/// </summary>
		[Test]
		public void TestCollapseMissing() 
		{ 
			float dataIncr = 0.1f;
			float floatData=0.0f;
					
			ArrayList al = new ArrayList();
			int samples = 10;

			for(int i=0; i<samples; i++)
			{
				floatData += dataIncr;
				al.Add(floatData);
			}
					
			float []data = (float[]) al.ToArray(typeof(System.Single));
			object[] data2 = { data };
			al.Clear();

			for(int i=0; i<samples; i++)
			{
				floatData += dataIncr;
				al.Add(floatData);
			}

			float[] data3 = (float[]) al.ToArray(typeof(System.Single));
			object[] data4 = { data3 };

			// Write status data
			// Write at regular time intervals
			int resolution = m_cb.GetResolution(0);
			long timeSpan = resolution*samples;

			// Ticks/10000 turns 100-nanosecond ticks into milliseconds, the unit the buffer's
			// timestamps use.
			long t1 = DateTime.Now.Ticks/10000L;			
			m_cb.WriteChannelStatusData(data2,t1);

			// Skip missing data
			timeSpan = (long) (resolution * (samples+1.1));
			long t2 = t1+timeSpan;			
			m_cb.WriteChannelStatusData(data4,t2);

			// Read status data
			DateTime idxStart = m_cb.GetStartTime(0);
			DateTime idxEnd = m_cb.GetEndTime(0);
			timeSpan = (idxEnd-idxStart).Ticks/10000L;
			int readSamples = ((int) (timeSpan/m_cb.GetResolution(0)))+1;
			// 20 slots are expected, meaning the fractional gap collapses and the two 10-sample
			// blocks read back as one run.
			Assert.IsTrue(readSamples == 20);
			float[] readData = m_cb.ReadChannel(0,idxStart,idxEnd,
				readSamples,
				StatusCollator.CompressionType.Sampled);

			// Make sure read data matchs the expected data
			floatData = 0.0F;
			// A single running value covers both blocks, so any slot lost or inserted at the join
			// fails the check.
			for(int i=0; i < readData.Length; i++)
			{
				floatData += dataIncr;
				Assert.IsTrue(FloatEquals.ApproxEquals(floatData,readData[i],0.01f));
			}
		}

		/// <summary>
		/// Test to skip missing samples and read back only written samples.
		/// </summary>
		[Test]
		public void TestSkipMissing() 
		{ 
			float dataIncr = 0.1f;
			float floatData=0.0f;
					
			ArrayList al = new ArrayList();
			int samples = 10;

			for(int i=0; i<samples; i++)
			{
				floatData += dataIncr;
				al.Add(floatData);
			}
					
			float []data = (float[]) al.ToArray(typeof(System.Single));
			object[] data2 = { data };
			al.Clear();

			for(int i=0; i<samples; i++)
			{
				floatData += dataIncr;
				al.Add(floatData);
			}

			float[] data3 = (float[]) al.ToArray(typeof(System.Single));
			object[] data4 = { data3 };

			// Write status data
			// Write at regular time intervals
			int resolution = m_cb.GetResolution(0);
			long timeSpan = resolution*(samples-1);

			long t1 = DateTime.Now.Ticks/10000L;			
			m_cb.WriteChannelStatusData(data2,t1);

			// Skip missing data
			DateTime idxStart = m_cb.GetStartTime(0);
			DateTime idxEnd = m_cb.GetEndTime(0);
			timeSpan = (idxEnd-idxStart).Ticks/10000L;
			// An offset of 30.1 resolutions leaves 20 empty slots between the end of the first
			// block and the start of the second.
			timeSpan = (long) (resolution * (samples+20.1));
			long t2 = t1+timeSpan;			
			m_cb.WriteChannelStatusData(data4,t2);

			// Read status data
			idxStart = m_cb.GetStartTime(0);
			idxEnd = m_cb.GetEndTime(0);
			timeSpan = (idxEnd-idxStart).Ticks/10000L;
			int readSamples = ((int) (timeSpan/m_cb.GetResolution(0)))+1;
			float[] readData = m_cb.ReadChannel(0,idxStart,idxEnd,readSamples,
				StatusCollator.CompressionType.Sampled);

			// Make sure read data matchs the expected data
			floatData = 0.0F;
			for(int i=0; i < readData.Length; i++)
			{
				// Slots 0 to 9 hold the first block and slots 30 onward the second; the 20 slots
				// in between are expected to read as missing (NaN).
				if ((i < samples) || (i>=(samples*3)))
				{
					floatData += dataIncr;
					Assert.IsTrue(FloatEquals.ApproxEquals(floatData,readData[i],0.01f));
				}
				else
				{
					Assert.IsTrue(float.IsNaN(readData[i]));
				}
			}
		}
	}
}
