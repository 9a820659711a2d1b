using System;
using System.Collections;
using NUnit.Framework;

namespace ElveZa
{
	[TestFixture()]
	public class TestGetNewData
	{
		#region Serialize Write and Read Tests

		ChannelBuffer m_cb;

		/// <summary>
		/// Setup the test environment.
		/// </summary>
		[SetUp]
		public void Setup()
		{
			string id = "GetNewData";

			// Five channels with equal 100-slot buffers let a multi-channel setup be tested with
			// the same data on every channel.
			string[] names = {"SystemPressure",
								 "LeftPressureA",
								 "RightPressureA",
								 "LeftPressureB",
								 "RightPressureB"}; 
			string[] displayNames = {"SystemPressure",
										"LeftPressureA",
										"RightPressureA",
										"LeftPressureB",
										"RightPressureB"};
			string[] units = {"Atm","Atm","Atm","Atm","Atm"}; 
			int bufferSize = 100;
			int [] bufferSizes = new int[5];
			for(int i=0; i<5; i++)
			{
				bufferSizes[i] = bufferSize;
			}

			// A one-hour resolution, 3,600,000 ms, so every 20-sample write spans 20 hours even
			// though the writes are only 2 seconds apart.
			TimeSpan resolution = new TimeSpan(0,1,0,0); 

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
		/// Test reading new data in a simulated multi-channel environment.
		/// </summary>
		[Test]
		public void MultiUpdate()
		{

			TimeSpan needBackTime = new TimeSpan(0,1,0);
			DateTime startTime = DateTime.Now - needBackTime;

			TimeSpan writeInterval    = new TimeSpan(0,0,2);
			TimeSpan holdTime   = new TimeSpan(0,0,40);
			// Writes start 40 seconds in the past, and the reads start 60 seconds in the past, so
			// the first read window begins before any data.
			DateTime orig = DateTime.Now-holdTime;
			DateTime nextWriteTime = orig;

			float dataIncr  = 0.1f;
			float data      = 100.0f;

			DateTime[] lastUpTo = new DateTime[5];
			int maxPoints = 100;
			for (int j = 0; j < 20; j++)
			{ 
				ArrayList al = new ArrayList(20);

				int i;
				for (i = 0; i < 20; i++)
				{
					data += dataIncr;
					al.Add(data);
				}

				//
				// Write data
				//
				float[] arrayData = (float[])al.ToArray(typeof(System.Single));
				for (i = 0; i < 5; i++)
				{
					m_cb.WriteSingleChannelStatusData(i,arrayData, 
						nextWriteTime.Ticks/10000L);
				}


				//
				// Read new data
				//
				for (i = 0; i < 5; i++)
				{
					DateTime ranges;

					// On the first pass every channel reads from the common start time; after
					// that, from its own last upper bound.
					if (j == 0)
					{
						lastUpTo[i] = startTime;
					}

					float[] iData2 =  m_cb.ReadNewChannelData(i,lastUpTo[i],maxPoints, 
						StatusCollator.CompressionType.Sampled,out ranges);

					if (iData2.Length != 0)
					{
						// Ignore missing (NaN) samples in first range
						int k = 0;
						// Only the first read can cover slots before the first write, so leading
						// missing samples are skipped only there.
						if (j == 0)
						{
							while (k < iData2.Length && float.IsNaN(iData2[k]))
							{
								k++;
							}
						}

						// Test data for sanity
						for (; k < iData2.Length; k++)
						{
							// All written values are above 100, starting at 100.1, so any zero or
							// stale slot after the first range fails here.
							Assert.IsTrue(iData2[k] > 100.0f);
						}
								
						// The upper bound moves forward only when data came back, so an empty read
						// is retried from the same point.
						lastUpTo[i] = ranges;
					}
				}

				//
				// Prep for next iteration
				//
				nextWriteTime += writeInterval;
			}

		}

	
		/// <summary>
		/// Test reading new data when we have some writes that end up in the same 
		/// channel as the previously written data... Lab Chat clock crashing...
		/// </summary>
		[Test]
		public void ExtraUpdates()
		{

			TimeSpan needBackTime = new TimeSpan(0,1,0);
			DateTime startTime = DateTime.Now - needBackTime;

			TimeSpan writeInterval    = new TimeSpan(0,0,2);
			TimeSpan holdTime   = new TimeSpan(0,0,40);
			DateTime orig = DateTime.Now-holdTime;
			DateTime nextWriteTime = orig;

			float dataIncr  = 0.1f;
			float data      = 100.0f;

			DateTime[] lastUpTo = new DateTime[5];
			int maxPoints = 100;
			for (int j = 0; j < 20; j++)
			{ 
				ArrayList al = new ArrayList(20);

				int i;
				for (i = 0; i < 20; i++)
				{
					data += dataIncr;
					al.Add(data);
				}

				//
				// Write data
				//
				float[] arrayData = (float[])al.ToArray(typeof(System.Single));
				for (i = 0; i < 5; i++)
				{
					m_cb.WriteSingleChannelStatusData(i,arrayData, 
						nextWriteTime.Ticks/10000L);
				}


				// Extra updates
				for (i = 0; i < 4; i++)
				{
					m_cb.WriteSingleChannelStatusData(i,arrayData, 
						nextWriteTime.Ticks/10000L);
				}

				//
				// Read new data
				//
				for (i = 0; i < 5; i++)
				{
					DateTime ranges;

					if (j == 0)
					{
						lastUpTo[i] = startTime;
					}

					float[] iData2 =  m_cb.ReadNewChannelData(i,lastUpTo[i],maxPoints, 
						StatusCollator.CompressionType.Sampled,out ranges);

					if (iData2.Length != 0)
					{
						// Ignore missing (NaN) samples in first range
						int k = 0;
						if (j == 0)
						{
							while (k < iData2.Length && float.IsNaN(iData2[k]))
							{
								k++;
							}
						}

						// Test data for sanity
						for (; k < iData2.Length; k++)
						{
							// Rewriting a timestamp must not cause the incremental read to return
							// zeros or anything below the written values.
							Assert.IsTrue(iData2[k] > 100.0f);
						}
								
						lastUpTo[i] = ranges;
					}
				}

				//
				// Prep for next iteration
				//
				nextWriteTime += writeInterval;
				
			}

		}

		#endregion
	}

}
