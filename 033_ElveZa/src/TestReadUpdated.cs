using System;
using System.Collections;
using NUnit.Framework;

namespace ElveZa
{
	[TestFixture()]
	public class TestReadUpdated
	{
		#region Serialize Write and Read Tests


		ChannelBuffer m_cb;

		/// <summary>
		/// Setup the test environment.
		/// </summary>
		[SetUp]
		public void Setup()
		{
			string id = "ReadNow";

			string[] names = {"FirstChannel"}; 
			string[] displayNames = {"FirstChannel"}; 
			int bufferSize = 1000;
			int [] bufferSizes  = new int[1];
			string[] units = {"Test"}; 
			bufferSizes[0] = bufferSize;
			// The resolution is 19 seconds, which is 19000 ms.
			TimeSpan resolution = new TimeSpan(0,0,0,19); 

			m_cb = new ChannelBuffer(id,names,displayNames,bufferSizes,
				units,resolution.Ticks/10000L);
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
		/// Test writing to a file and reading back new data in three ways.
		/// First averaged then sampled then averaged again.
		/// </summary>
		[Test]
		public void TestReadNew() 
		{ 
			float dataIncr = 0.1f;
			float floatData=dataIncr;
			float oldFloatData;
			ArrayList al = new ArrayList();
			int numSampPerWrite = 7;
			int writeRes = m_cb.GetResolution(0);
			TimeSpan writeInterval = new TimeSpan(0,0,0,0,writeRes);

			// Each write of 7 samples advances the time by 7 resolutions, so consecutive writes
			// lie back to back with no gap.
			long writeSampLessOne = ((long)writeRes)*numSampPerWrite;
			// Starting four write spans in the past keeps all four writes, each ending at
			// nextWriteTime, in the past.
			TimeSpan needBackTime = new TimeSpan(0,0,0,0,writeRes*4*numSampPerWrite-1);

			DateTime now = DateTime.Now - needBackTime;
			// Taking one resolution off before the first increment puts the first block's first
			// sample at 'now'; the assertion below checks this.
			long nextWriteTime = now.Ticks/10000L - writeRes;

			for(int i=0; i<4; i++)
			{
				oldFloatData = floatData;
				al.Clear();
				for(int j=0; j<numSampPerWrite; j++)
				{
					al.Add(floatData);
					floatData += dataIncr;
				}

				float[] data = (float[]) al.ToArray(typeof(System.Single));
				object[] data2 = { data };

				//Write status data
				nextWriteTime += writeSampLessOne;
				m_cb.WriteChannelStatusData(data2,nextWriteTime);

				if (i == 0)
				{
					long writeStartTime = m_cb.GetStartTime(0).Ticks/10000L;
					Assert.AreEqual(writeStartTime,now.Ticks/10000L);
				}

				// Read status data
				DateTime readUpTo;
				float[] readData = m_cb.ReadNewChannelData(0, now, 
					writeRes, StatusCollator.CompressionType.Sampled, 
					out readUpTo);
				// Each incremental read should return exactly the 7 samples from the latest write
				// and nothing already read.
				Assert.IsTrue(readData.Length == numSampPerWrite);
				// The returned upper bound becomes the start of the next incremental read.
				now = readUpTo;
				for(int j=0; j < readData.Length; j++)
				{
					Assert.IsTrue(FloatEquals.ApproxEquals(oldFloatData,readData[j],0.01f));
					oldFloatData += dataIncr;
				}
			}
		}

		/// <summary>
		/// This test will insure that we will insert correctly when we wrap at the 
		/// beginning of the buffer.  When we wrap the time stamps are compared to check 
		/// if we have written less then one buffer.
		/// </summary>
		[Test]
		public void TestWrapAtBeginning() 
		{ 
			float dataIncr = 0.1f;
			float floatData=0.0f;
					
			ArrayList al = new ArrayList();
			int samples = 20;

			// Fill buffer
			for(int i=0; i<samples; i++)
			{
				floatData += dataIncr;
				al.Add(floatData);
			}

			float[] data = (float[]) al.ToArray(typeof(System.Single));
			object[] data2 = { data };
			al.Clear();

			// Wrap
			samples = 1;
			for(int i=0; i<samples; i++)
			{
				floatData += dataIncr;
				al.Add(floatData);
			}

			float[] data3 = (float[]) al.ToArray(typeof(System.Single));
			object[] data4 = { data3 };

			// Write status data
			int resolution = m_cb.GetResolution(0);
			// With samples = 1 this is zero, so the one-sample write below shares t1's timestamp.
			long timeSpan = resolution*(samples-1);

			long t1 = DateTime.Now.Ticks/10000L;			
			m_cb.WriteChannelStatusData(data2,t1);

			// Wrap with samples one less the new start will be 2nd byte
			timeSpan = resolution*(samples-1);
			long t2 = t1+timeSpan;			
			m_cb.WriteChannelStatusData(data4,t2);

			// Read status data
			DateTime idxStart = m_cb.GetStartTime(0);
			DateTime idxEnd = m_cb.GetEndTime(0);
			timeSpan = (idxEnd-idxStart).Ticks/10000L;
			int readSamples = ((int) (timeSpan/m_cb.GetResolution(0)))+1;

			float[] readData = m_cb.ReadChannel(0,idxStart,idxEnd,readSamples,
				StatusCollator.CompressionType.Sampled);

			// Only the newest samples are expected, so the expected values are counted back from
			// the last value written.
			floatData -= dataIncr*readData.Length;
			for(int i=0; i < readData.Length; i++)
			{
				floatData += dataIncr;
				Assert.IsTrue(FloatEquals.ApproxEquals(floatData,readData[i],0.01f));
			}
		}

		#endregion
	}

}
