using System;
using System.IO;
using System.Windows.Forms;
using ElveZa.TalriLia;
using NUnit.Framework;

namespace ElveZa.PlotTests
{
	/// <summary>
	/// The status-log viewer (009): a .status file written by the collator goes in through MainForm's
	/// own open path; the instruments, their curves and the file's date range come out.
	/// </summary>
	[TestFixture, Apartment(System.Threading.ApartmentState.STA)]
	public class ViewerTests
	{
		const string Instrument = "ViewerPump";
		const int Seconds = 600;

		/// <summary>
		/// Writes two channels (1 s resolution) of Seconds samples each; returns the last sample time.
		/// </summary>
		internal static DateTime WriteStatusFile(string path)
		{
			DateTime last = DateTime.Now.AddMinutes(-5);
			last = last.AddTicks(-(last.Ticks % TimeSpan.TicksPerSecond));
			float[] pressure = new float[Seconds];
			float[] flow = new float[Seconds];
			for (int i = 0; i < Seconds; i++)
			{
				pressure[i] = 5000f + 100f * (float)Math.Sin(i / 30.0);
				flow[i] = 0.5f + i / 1200f;
			}
			using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite))
			{
				ChannelBuffer cb = new ChannelBuffer(fs, Instrument, new string[] { "System pressure", "Flow rate" },
					new string[] { "Pressure", "Flow" }, new int[] { 1000, 1000 }, new string[] { "psi", "mL/min" },
					3600 * 1000L);
				long lastMs = last.Ticks / TimeSpan.TicksPerMillisecond;
				cb.WriteSingleChannelStatusData(0, pressure, lastMs);
				cb.WriteSingleChannelStatusData(1, flow, lastMs);
				cb.Dispose();
			}
			return last;
		}

		// The collator is one per process: instruments other tests left open are closed first.
		[SetUp]
		[TearDown]
		public void CloseFiles()
		{
			foreach (string name in StatusCollator.TheCollator.GetInstrumentNames())
				StatusCollator.TheCollator.CloseInstrument(name);
		}

		[Test]
		public void OpeningAStatusFilePlotsItsChannelsBetweenItsStartAndEnd()
		{
			string path = Path.Combine(Path.GetTempPath(), "ViewerTests.status");
			DateTime last = WriteStatusFile(path);
			DateTime first = last.AddSeconds(-(Seconds - 1));

			using (MainForm form = new MainForm(new string[] { path }))
			{
				CollectionAssert.AreEqual(new string[] { Instrument }, StatusCollator.TheCollator.GetInstrumentNames());

				DateTimePicker start = (DateTimePicker)form.Controls["m_startDateTimePicker"];
				DateTimePicker end = (DateTimePicker)form.Controls["m_endDateTimePicker"];
				Assert.AreEqual(first, start.Value);
				Assert.AreEqual(last, end.Value);

				StatusPlot plot = (StatusPlot)form.Controls["m_statusPlot1"];
				foreach (string id in new string[] { Instrument + ".Pressure", Instrument + ".Flow" })
				{
					GrCurve curve = plot.FindGrob(id);
					Assert.IsNotNull(curve, id);
					Data2DSparseRingDownloadStream data = (Data2DSparseRingDownloadStream)curve.data2D;
					Assert.AreEqual(first.Ticks, data.EarliestPointTime(), id);
					// The plot spreads the points read evenly over the range, so its last point lies within two
					// samples of the end.
					Assert.AreEqual(last.Ticks, data.LatestPointTime(), 2 * TimeSpan.TicksPerSecond, id);
				}
			}
		}
	}
}
