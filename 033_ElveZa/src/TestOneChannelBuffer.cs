/*
 * Checks how a one-channel ChannelBuffer answers time-range reads in NUnit tests. Setup creates
 * the buffer, clears it and writes 101 samples rising by 0.1 at a 100 ms resolution, stamped with
 * the current time. Most tests build their requests from channel 0's GetStartTime and GetEndTime,
 * so the expected values follow from where the data sits. Requests are sized so the point spacing
 * lands on stored samples, falls midway between them, or spans several of them. That lets exact
 * values, NaN padding, interpolated midpoints and the averaged, extreme and bipolar compression
 * modes each be checked against the source array. TearDown disposes the buffer after every test.
 */
using System;
using System.Collections;
using ElveZa;
using NUnit.Framework;

namespace ElveZa
{
    [TestFixture]
    public class TestOneChannelBuffer
    {
        /// <summary>
        /// Rebuilt in Setup and disposed in TearDown, so each test works on a new buffer that holds
        /// only the samples written in Setup.
        /// </summary>
        private ChannelBuffer m_cb;
        /// <summary>
        /// 10100 ms is the length of 101 samples at 100 ms. Shifting a request start back by this
        /// much puts 101 padded points, at 100 ms steps, in front of the first sample.
        /// </summary>
        private TimeSpan m_periodSpan;
        /// <summary>
        /// 10000 ms is the time from the first to the last stored sample: 100 gaps of 100 ms
        /// between 101 samples.
        /// </summary>
        private TimeSpan m_dataSpan;
        /// <summary>
        /// The values written in Setup, kept as the reference for reads; index k is the sample at
        /// start + k × 100 ms.
        /// </summary>
        private float[] m_channelDataArray;
        private int m_samples;
        private int m_resolution;

        [SetUp] public void Setup()
        {
            string name = "OneOnly";
            string[] names = { "FirstChannel" };
            string[] units = { "FirstChannel" };
            string[] dataTypes = { "Test" };
            m_resolution = 100;
            int[] resolutions = { m_resolution };
            TimeSpan period = new TimeSpan (0, 0, 1, 0);
            // The last argument is one minute expressed in milliseconds, 60000. The single channel
            // records at m_resolution, 100 ms.
            m_cb = new ChannelBuffer (name, names, units, resolutions, dataTypes, period.Ticks/TimeSpan.TicksPerMillisecond);
            m_cb.ClearFile();
            float dataString = 0.1f;
            int periodMilliseconds = 10100;
            m_periodSpan = new TimeSpan(0,0,0,0,periodMilliseconds);
            m_dataSpan = new TimeSpan(0,0,0,0,10000);

            float startValue = 0.0f;
            ArrayList dataList = new ArrayList();

            // Runs 10100 / 100 = 101 times. Values accumulate in float, so they run 0.1, 0.2, … up
            // to about 10.1 with small rounding drift, which is why most tests compare through
            // FloatEquals tolerances.
            for (int i = 0; i < periodMilliseconds/resolutions[0]; i++)
            {
                startValue = startValue + dataString;
                dataList.Add(startValue);
            }

            // ArrayList holds boxed floats; ToArray(typeof(float)) copies them into a typed
            // float[] for the write call.
            m_channelDataArray = (float[])dataList.ToArray(typeof(float));
            m_samples = m_channelDataArray.Length;
            // Writes all 101 samples to channel 0, stamped with the current time in milliseconds.
            m_cb.WriteSingleChannelStatusData (0, m_channelDataArray, DateTime.Now.Ticks/TimeSpan.TicksPerMillisecond);
        }


        [TearDown] public void TearDown()
        {
            // Setting the field to null after Dispose keeps a disposed buffer from being reused by
            // the next test.
            if (m_cb != null)
            {
                m_cb.Dispose();
                m_cb = null;
            }
        }

        /// <summary>
        /// Checks that the metadata passed to the constructor reads back unchanged: the name, one
        /// channel at index 0, the name-to-index lookup and the 100 ms resolution.
        /// </summary>
        [Test] public void TestAccessors() 
        {
            Assert.AreEqual(m_cb.Name, "OneOnly");
            Assert.AreEqual(m_cb.GetChannelName(0), "FirstChannel");
            Assert.AreEqual(m_cb.GetIndexOfChannel("FirstChannel"), 0);
            Assert.AreEqual(m_cb.ChannelCount, 1);

            String[] channelNames = m_cb.GetChannelNames();
            Assert.IsTrue(channelNames.Length == 1);
            Assert.AreEqual(channelNames[0], "FirstChannel");
			
            Assert.AreEqual(m_cb.GetResolution(0), 100);
        }

 







        /// <summary>
        /// A negative channel index must throw ArgumentOutOfRangeException; ExpectedException fails
        /// the test if the call returns normally.
        /// </summary>
        [Test, ExpectedException(typeof(ArgumentOutOfRangeException))]
        public void TestNegativeChannelOnRead() 
        {
            m_cb.ReadChannel (-1, DateTime.Now, DateTime.Now, 10, StatusCollator.CompressionType.Sampled);
        }


        /// <summary>
        /// Index 10 is past the only channel, index 0, so it must throw the same exception.
        /// </summary>
        [Test, ExpectedException(typeof(ArgumentOutOfRangeException))]
        public void TestTooBigChannelOnRead() 
        {
            m_cb.ReadChannel (10, DateTime.Now, DateTime.Now, 10, StatusCollator.CompressionType.Sampled);
        }

        /// <summary>
        /// A request that falls wholly before the recorded range returns the requested number of
        /// points, all missing (NaN), rather than fewer points or an error.
        /// </summary>
        [Test] public void TestRequestBeforeData() 
        {
            // A fixed calendar time, long before the samples written at the current time, so the
            // whole 10 s request lies before the data.
            DateTime time = new DateTime (2003, 1, 1, 0, 0, 0, 0);
            DateTime endTime = time + m_dataSpan;
            Assert.AreEqual(m_dataSpan,endTime-time);

            float[] data = m_cb.ReadChannel (0, time, endTime, m_samples, StatusCollator.CompressionType.Sampled);

            Assert.IsTrue (data.Length == m_samples);
            for (int i = 0; i < data.Length; i++) 
            {
                Assert.IsTrue (float.IsNaN(data [i]));
            }        
        }




        [Test] public void TestRequestAfterData() 
        {
            // Starts 10 s after the last sample and spans another 10 s, so every one of the 101
            // requested points lies past the data and must be NaN.
            DateTime time = m_cb.GetEndTime(0) + m_dataSpan;

            DateTime endTime = time + m_dataSpan;
            Assert.AreEqual(m_dataSpan,endTime-time);

            float[] data = m_cb.ReadChannel (0, time, endTime, m_samples, StatusCollator.CompressionType.Sampled);

            Assert.IsTrue (data.Length == m_samples);
            for (int i = 0; i < data.Length; i++) 
            {
                Assert.IsTrue (float.IsNaN(data [i]));
            }        
        }



        /// <summary>
        /// The request starts 10100 ms (101 samples) before the data and asks for 202 points. The
        /// first 101 should be missing (NaN), and the next 101 should equal the stored values in order.
        /// </summary>
        [Test] public void TestStartBeforeEndDuring() 
        {
            // The span is 10100 + 10000 = 20100 ms for 202 points, which is a 100 ms step (20100 /
            // 201). Points 0–100 therefore sit at start − 10100 … start − 100, and point 101 lands
            // exactly on the first sample.
            DateTime start = m_cb.GetStartTime(0) - m_periodSpan;
            DateTime end = m_cb.GetEndTime(0);

            float[] data = m_cb.ReadChannel (0, start, end, m_samples*2, StatusCollator.CompressionType.Sampled);

            Assert.IsTrue (data.Length == m_samples*2);
            FloatEquals eq = new FloatEquals(0.001f);
            for (int i = 0; i < data.Length; i++) 
            {
                if (i < m_samples)
                {
                    Assert.IsTrue(float.IsNaN(data[i]));
                } 
                else
                {
                    Assert.IsTrue(eq.ApproxEquals(data[i],m_channelDataArray[i - m_samples]));
                }
            }        
        }


        /// <summary>
        /// The request is padded by 101 samples on each side and asks for 303 points. It should
        /// give missing (NaN) values, then the data, then missing values.
        /// </summary>
        [Test] public void TestStartBeforeEndAfter() 
        {
            // The span is 10100 + 10000 + 10100 = 30200 ms for 303 points, again a 100 ms step
            // (30200 / 302). Points 0–100 precede the data, 101–201 hit the samples, and 202–302
            // follow the last one.
            DateTime start = m_cb.GetStartTime(0) - m_periodSpan;
            DateTime end = m_cb.GetEndTime(0) + m_periodSpan;

            float[] data = m_cb.ReadChannel (0, start, end, m_samples*3, StatusCollator.CompressionType.Sampled);

            Assert.IsTrue (data.Length == m_samples*3);
            FloatEquals eq = new FloatEquals(0.001f);
            for (int i = 0; i < data.Length; i++) 
            {
                if (i < m_samples || i >= 2*m_samples)
                {
                    Assert.IsTrue(float.IsNaN(data[i]));
                } 
                else
                {
                    Assert.IsTrue(eq.ApproxEquals(data[i],m_channelDataArray[i - m_samples]));
                }
            }        
        }






        /// <summary>
        /// 101 points over 10000 ms gives a 100 ms step that lands on each stored sample. The read
        /// must therefore return the stored floats exactly, so == is used instead of a tolerance.
        /// </summary>
        [Test] public void TestNoInterpolationNoCompression ()
        {
            DateTime start = m_cb.GetStartTime(0);
            DateTime end = m_cb.GetEndTime(0);
            Assert.AreEqual(m_dataSpan.TotalMilliseconds,(end-start).TotalMilliseconds);


            float[] data = m_cb.ReadChannel (0, start, end, m_samples, StatusCollator.CompressionType.Sampled);

            Assert.IsTrue (data.Length == m_samples);
            int index;
            for (index = 0; index < data.Length; index ++)
            {
                Assert.IsTrue(data[index] == m_channelDataArray[index]);
            }
        }



        /// <summary>
        /// 201 points over 10000 ms gives a 50 ms step: even indices hit samples and odd ones fall
        /// midway between them. For example, between 0.1 and 0.2 the expected value is 0.15.
        /// </summary>
        [Test] public void TestInterpolation()
        {
            DateTime start = m_cb.GetStartTime(0);
            DateTime end = m_cb.GetEndTime(0);
            Assert.AreEqual(m_dataSpan,end-start);


            // Ask for twice as much data.  Every other point is interpolated.

            float[] data = m_cb.ReadChannel (0, start, end, m_samples*2 - 1, StatusCollator.CompressionType.Sampled);

            Assert.IsTrue (data.Length == 2*m_samples - 1);
            FloatEquals eq = new FloatEquals (0.01f);
            // Covers indices 0–199; the final point, index 200, is the last sample and is not
            // checked.
            for (int i = 0; i < m_samples - 1; i++) 
            {
                Assert.IsTrue(eq.ApproxEquals(data[i*2],m_channelDataArray[i]));
                Assert.IsTrue(data[i*2+1] > m_channelDataArray[i]);
                Assert.IsTrue(data[i*2+1] < m_channelDataArray[i+1]);
                Assert.IsTrue(eq.ApproxEquals(data[i*2+1],(m_channelDataArray[i]+m_channelDataArray[i+1])/2));
            }
        }



        [Test] public void TestCompressionSampledNoInterpolation()
        {
            DateTime start = m_cb.GetStartTime(0);
            DateTime end = m_cb.GetEndTime(0);
            Assert.AreEqual(m_dataSpan,end-start);


            // Ask for half as many points.  The result should be every other
            // point from the source data.
            
            int index;
            // 101 / 2 + 1 = 51 points over 10000 ms is a 200 ms step, so point i matches sample
            // 2i. The last point, i = 50, is sample 100, the end of the data.
            int requestPoints = m_samples / 2 + 1;
            float[] data = m_cb.ReadChannel (0, start, end, requestPoints, StatusCollator.CompressionType.Sampled);

            Assert.IsTrue (data.Length == requestPoints);
            FloatEquals eq = new FloatEquals (0.01f);
            index = 0;
            for (int i = 0; i < data.Length; i ++)
            {
                Assert.IsTrue(eq.ApproxEquals(data[i],m_channelDataArray[index]));
                index = index+2;
            }
        }


        [Test] public void TestCompressionSampledInterpolation()
        {
            // 50 ms, half of the 100 ms sample step.
            TimeSpan halvedRes = new TimeSpan(0,0,0,0,m_resolution/2);

            // This starts the request at 1/2 the sample resolution after the channel start
            // time and ends it at 1/2 the sample resolution before the channel end time.
            // With the way the test data was laid out, this will cause the request
            // to be right in the middle of two true data.  

            DateTime requestStart = m_cb.GetStartTime(0) + halvedRes;
            DateTime requestEnd = m_cb.GetEndTime(0) - halvedRes;
            // The span is 10000 − 100 = 9900 ms for 100 points, a 100 ms step. Point i sits 50 ms
            // after sample i, so it must lie strictly between samples i and i+1, near their mean.
            int requestSamples = m_samples - 1;
            
            float[] data = m_cb.ReadChannel (0, requestStart, requestEnd, requestSamples, StatusCollator.CompressionType.Sampled);

            Assert.IsTrue (data.Length == requestSamples);
            FloatEquals eq = new FloatEquals (0.01f);
            for (int i = 0; i < data.Length; i++)
            {
                Assert.IsTrue(data[i] > m_channelDataArray[i]);
                Assert.IsTrue(data[i] < m_channelDataArray[i+1]);
                Assert.IsTrue(eq.ApproxEquals(data[i],(m_channelDataArray[i]+m_channelDataArray[i+1])/2));
            }
        }



		[Test] public void TestCompressionAveraged()
		{
            // 200 ms, two sample steps, trimmed from each end of the data.
            TimeSpan doubleRes = new TimeSpan (0, 0, 0, 0, (m_resolution * 2));

			DateTime requestStart = m_cb.GetStartTime(0) + doubleRes;
			DateTime requestEnd = m_cb.GetEndTime(0) - doubleRes;
			// Covers 9600 ms with 10 points. The data rises 0.1 per 100 ms, which is 1.0 per
			// second. Whether neighbouring points stand 9600 / 9 ≈ 1067 ms or 9600 / 10 = 960 ms
			// apart, the expected step (about 1.07 or 0.96) stays inside the 0.15 tolerance around
			// 1.0.
			int requestSamples = 10;
            
			float[] data = m_cb.ReadChannel (0, requestStart, requestEnd, requestSamples, StatusCollator.CompressionType.Averaged);
            
			Assert.IsTrue (data.Length == requestSamples);
            
			Assert.IsTrue(data[0] < data[1]);
			FloatEquals eq = new FloatEquals (0.15f);
			for (int i = 1; i < data.Length - 1; i++)
			{
				Assert.IsTrue(data[i-1] < data[i]);
				Assert.IsTrue(data[i] < data[i+1]);
				float diff = data[i+1]-data[i];
				Assert.IsTrue(eq.ApproxEquals(diff,1.0f));
			}
		}
		
		[Test] public void TestCompressionExtreme()
		{
            // 100 ms, one full sample step, trimmed from each end.
            TimeSpan halfRes = new TimeSpan (0, 0, 0, 0, m_resolution);

			DateTime requestStart = m_cb.GetStartTime(0) + halfRes;
			DateTime requestEnd = m_cb.GetEndTime(0) - halfRes;
            
			// 101 / 2 − 1 = 49 points over 9800 ms. If spaced as in the sampled reads, they are
			// about 204 ms (9800 / 48) apart, roughly two source samples per point.
			int requestSamples = (m_samples/2) - 1;
            
			// Steps between extreme values should be 0.0, 0.2 or 0.4.
            
            
			float[] data = m_cb.ReadChannel (0, requestStart, requestEnd, requestSamples, StatusCollator.CompressionType.Extreme);
            
			Assert.IsTrue (data.Length == requestSamples);
			FloatEquals eq = new FloatEquals (0.01f);
			// exp is advanced by the same diff as the data, so exp − data[i] keeps the value it
			// had at i = 1. The band check therefore needs data[1] between 0.1 and 0.5, and after
			// that holds up to float rounding.
			float exp = 0.3f; // Counter float
			// Steps of 0.0, 0.2 and 0.4 are zero, two or four source samples of 0.1. The loop
			// stops at data.Length − 3, so the last pair compared is points 46 and 47.
			for (int i = 1; i < data.Length - 2 ; i++)
			{
				Assert.IsTrue(data[i-1] <= data[i]);
				Assert.IsTrue(data[i] <= data[i+1]);
				float diff = data[i+1] - data[i];
				Assert.IsTrue(eq.ApproxEquals(diff,0.2f) || eq.ApproxEquals(diff,0.0f)
					|| eq.ApproxEquals(diff,0.4f));
				Assert.IsTrue (data[i] >= (exp - 0.2f));
				Assert.IsTrue (data[i] <= (exp + 0.2f));
				exp += diff;
			}
		}
		
		[Test] public void TestCompressionBipolar()
		{
            // Same 100 ms trim and 49 points as the extreme test, so the same step sizes are
            // expected.
            TimeSpan halfRes = new TimeSpan (0, 0, 0, 0, m_resolution);

			DateTime requestStart = m_cb.GetStartTime(0) + halfRes;
			DateTime requestEnd = m_cb.GetEndTime(0) - halfRes;
            
			int requestSamples = (m_samples/2) - 1;
            
			// Steps between bipolar values should be 0.0, 0.2 or 0.4.
            
            
			float[] data = m_cb.ReadChannel (0, requestStart, requestEnd, requestSamples, StatusCollator.CompressionType.Bipolar);
            
			Assert.IsTrue (data.Length == requestSamples);
			FloatEquals eq = new FloatEquals (0.01f);
			float exp = 0.3f; // Counter float
			for (int i = 1; i < data.Length - 2 ; i++)
			{
				// The 0.0001 slack lets neighbouring values that are equal up to float rounding
				// pass the ordering check.
				Assert.IsTrue(data[i-1] <= (data[i] + 0.0001));
				Assert.IsTrue(data[i] <= (data[i+1] + 0.0001));
				float diff = data[i+1] - data[i];
				Assert.IsTrue(eq.ApproxEquals(diff,0.2f) || eq.ApproxEquals(diff,0.0f)
					|| eq.ApproxEquals(diff,0.4f));
				// The band is 0.01 wider on each side than in the extreme test.
				Assert.IsTrue (data[i] >= (exp - 0.2f - 0.01f));
				Assert.IsTrue (data[i] <= (exp + 0.2f + 0.01f));
				exp += diff;
			}
		}
    }
}
