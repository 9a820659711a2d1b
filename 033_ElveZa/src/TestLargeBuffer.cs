using System;
using System.Collections;
using NUnit.Framework;

namespace ElveZa
{
	[TestFixture()]
	public class TestLargeBuffer
	{
		#region Serialize Write and Read Tests

		ChannelBuffer m_cb;

		/// <summary>
		/// Setup the test environment.
		/// </summary>
		[SetUp]
		public void Setup()
		{
			string id = "LargeBuffer";

			string[] names = {"FirstChannel"}; 
			string[] displayNames = {"FirstChannel"};
			string[] units = {"Test"}; 
			int bufferSize = 100;
			int [] bufferSizes = {bufferSize};
			// The resolution is two days in milliseconds, which is 172,800,000.
			long resolution = ((new TimeSpan(2,0,0,0)).Ticks/10000L);

			m_cb = new ChannelBuffer(id,names,displayNames,bufferSizes,
				units,resolution);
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
		/// Test writing to a buffer larger than expected.
		/// </summary>
		[Test]
		public void TestWriteAndRead() 
		{ 
			float dataIncr = 0.1f;
			float floatData=dataIncr;
			ArrayList al = new ArrayList(36000);
			int writeRes = m_cb.GetResolution(0);
			// One write interval is 36000 resolutions, so each write of 36000 samples covers
			// exactly its own span. The product reaches 6.2e12, beyond int range, so it relies on
			// unchecked int arithmetic.
			TimeSpan writeInterval = new TimeSpan(0,0,0,0,writeRes*36000);
			TimeSpan needBackTime = new TimeSpan(0,0,0,0,writeRes*4*36000);
			DateTime now = DateTime.Now - needBackTime;

			// 49 writes of 36000 samples go into a 100-slot buffer, so the buffer wraps many times
			// before the read.
			for(int i=0; i<49; i++)
			{
				al.Clear();
				for(int j=0; j<36000; j++)
				{
					al.Add(floatData);
					floatData += dataIncr;
				}

				float[] data = (float[]) al.ToArray(typeof(System.Single));
				object[] data2 = { data };

				//Write status data
				now += writeInterval;
				m_cb.WriteChannelStatusData(data2,now.Ticks/10000L);
			}

			// Read status data
			DateTime t1 = m_cb.GetStartTime(0);
			DateTime t2 = m_cb.GetEndTime(0);

			// 2000 averaged points are asked for; the buffer holds only 100 slots, so the read may
			// return fewer.
			float[] readData = m_cb.ReadChannel(0,t1,t2,2000,StatusCollator.CompressionType.Averaged);

			// Make sure data is increasing monotonically
			for(int i=2; i<readData.Length-1; i++)
			{
				Assert.IsTrue(readData[i] > readData[i-1]);
				Assert.IsTrue(readData[i+1] > readData[i]);
			}
		}

		#endregion
	}

}
