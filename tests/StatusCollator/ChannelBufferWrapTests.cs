using System;
using NUnit.Framework;

namespace ElveZa
{
	/// <summary>
	/// A channel that holds fewer samples than were written reads back the newest ones, in order,
	/// across the point where its ring wraps in the file.
	/// </summary>
	[TestFixture]
	public class ChannelBufferWrapTests
	{
		[Test]
		public void ReadAcrossTheWrapGivesTheNewestSamplesInOrder()
		{
			// 100 ms samples kept for one second: about ten slots.
			using (ChannelBuffer cb = new ChannelBuffer("RingWrap", new string[] { "A" }, new string[] { "A" },
				new int[] { 100 }, new string[] { "u" }, 1000))
			{
				cb.ClearFile();
				long t = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
				float[] written = new float[24];
				for (int block = 0; block < 3; block++)
				{
					float[] values = new float[8];
					for (int i = 0; i < 8; i++)
						values[i] = written[block * 8 + i] = block * 8 + i + 1;
					cb.WriteSingleChannelStatusData(0, values, t + (block * 8 + 7) * 100);
				}

				DateTime start = cb.GetStartTime(0);
				DateTime end = cb.GetEndTime(0);
				int count = (int)((end - start).Ticks / TimeSpan.TicksPerMillisecond / 100) + 1;
				Assert.That(count, Is.LessThan(24).And.GreaterThan(8));
				Assert.AreEqual(t + 2300, end.Ticks / TimeSpan.TicksPerMillisecond);

				float[] read = cb.ReadChannel(0, start, end, count, StatusCollator.CompressionType.Sampled);
				float[] newest = new float[count];
				Array.Copy(written, 24 - count, newest, 0, count);
				Assert.AreEqual(newest, read);
			}
		}
	}
}
