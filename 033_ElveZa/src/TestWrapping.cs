using System;
using System.Collections;
using NUnit.Framework;

namespace ElveZa
{
	[TestFixture()]
	public class TestWrapping
	{
		#region Serialize Write and Read Tests

		ChannelBuffer m_cb;

		/// <summary>
		/// Setup the test environment.
		/// </summary>
		[SetUp]
		public void Setup()
		{
			string id = "WriteWrapping";

			string[] names = {"FirstChannel"}; 
			string[] displayNames = {"FirstChannel"};
			int bufferSize = 100;
			int [] bufferSizes = {bufferSize};
			string[] units = {"Test"}; 
			// A 20-second resolution, 20000 ms.
			long resolution = ((new TimeSpan(0,0,0,20)).Ticks/10000L);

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
		/// Test to wrap the buffer and read from the middle of the buffer.
		/// This means that we will wrap around the end of the buffer and read
		/// data from the beginning of the buffer.
		/// </summary>
		[Test]
		public void TestWrapReadFromMiddle() 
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

			// Read over end						
			samples = 15;

			for(int i=0; i<samples; i++)
			{
				floatData += dataIncr;
				al.Add(floatData);
			}

			float[] data3 = (float[]) al.ToArray(typeof(System.Single));
			object[] data4 = { data3 };

			// Write status data
			int resolution = m_cb.GetResolution(0);
			long timeSpan = resolution*samples;

			// The first block fills slots t1 to t1+19 resolutions; the second begins at t1+15, so
			// its 15 samples overlap slots from the first block.
			long t1 = DateTime.Now.Ticks/10000L;			
			m_cb.WriteChannelStatusData(data2,t1);

			// Wrap
			timeSpan = resolution*samples;
			long t2 = t1+timeSpan;			
			m_cb.WriteChannelStatusData(data4,t2);

			// Read status data
			DateTime idxStart = m_cb.GetStartTime(0);
			DateTime idxEnd = m_cb.GetEndTime(0);
			timeSpan = (idxEnd-idxStart).Ticks/10000L;
			int readSamples = ((int) (timeSpan/m_cb.GetResolution(0)))+1;
			float[] readData = m_cb.ReadChannel(0,idxStart,idxEnd,readSamples,
				StatusCollator.CompressionType.Sampled);

			// The expected run starts at 0.1 and rises without a break, so the overlapping samples
			// must read back in the order they were written.
			floatData = 0.1f;
			for(int i=0; i < readData.Length; i++)
			{
				Assert.IsTrue(FloatEquals.ApproxEquals(floatData,readData[i],0.01f));
				floatData += dataIncr;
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
			long timeSpan = resolution*samples;

			long t1 = DateTime.Now.Ticks/10000L;			
			m_cb.WriteChannelStatusData(data2,t1);

			// Wrap
			timeSpan = resolution*samples;
			long t2 = t1+timeSpan;			
			m_cb.WriteChannelStatusData(data4,t2);

			// Read status data
			DateTime idxStart = m_cb.GetStartTime(0);
			DateTime idxEnd = m_cb.GetEndTime(0);
			timeSpan = (idxEnd-idxStart).Ticks/10000L;
			int readSamples = ((int) (timeSpan/m_cb.GetResolution(0)))+1;
			float[] readData = m_cb.ReadChannel(0,idxStart,idxEnd,readSamples,
				StatusCollator.CompressionType.Sampled);

			floatData = 0.1f;
			for(int i=0; i < readData.Length; i++)
			{
				Assert.IsTrue(FloatEquals.ApproxEquals(floatData,readData[i],0.01f));
				floatData += dataIncr;
			}
		}

		/// <summary>
		/// This test if we read the most current data from the end of the buffer 
		/// with a wrap.
		/// </summary>
		[Test]
		public void TestWrapAtEnd() 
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

			// Write status data
			samples = 20;

			for(int i=0; i<samples; i++)
			{
				floatData += dataIncr;
				al.Add(floatData);
			}

			float[] data3 = (float[]) al.ToArray(typeof(System.Single));
			object[] data4 = { data3 };

			// Write status data
			int resolution = m_cb.GetResolution(0);
			// Two 20-sample blocks, the second starting 20 resolutions after the first, give 40
			// contiguous slots inside the 100-slot buffer.
			long timeSpan = resolution*samples;

			long t1 = DateTime.Now.Ticks/10000L;			
			m_cb.WriteChannelStatusData(data2,t1);

			// Wrap
			timeSpan = resolution*samples;
			long t2 = t1+timeSpan;			
			m_cb.WriteChannelStatusData(data4,t2);

			// Read status data
			DateTime idxStart = m_cb.GetStartTime(0);
			DateTime idxEnd = m_cb.GetEndTime(0);
			timeSpan = (idxEnd-idxStart).Ticks/10000L;
			int readSamples = ((int) (timeSpan/m_cb.GetResolution(0)))+1;
			float[] readData = m_cb.ReadChannel(0,idxStart,idxEnd,readSamples,
				StatusCollator.CompressionType.Sampled);

			floatData = 0.1f;
			for(int i=0; i < readData.Length; i++)
			{
				Assert.IsTrue(FloatEquals.ApproxEquals(floatData,readData[i],0.01f));
				floatData += dataIncr;
			}
		}

		#endregion
	}

}
