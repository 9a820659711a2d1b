using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ElveZa.TalriLia;
using ElveZa.CommonFormsTests;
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

		/// <summary>
		/// Writes an instrument's two channels as the server does: the device stand-in's buffer made by
		/// CreateChannelBuffer, fed one steady reading a second through OnChannelStatusData; returns its file.
		/// </summary>
		static string WriteAsTheServer(string instrument, string[] names, string[] ids, string[] units, float[] values)
		{
			ChannelBuffer cb = StatusCollator.TheCollator.CreateChannelBuffer(instrument, false, names, ids,
				new int[] { 1000, 1000 }, units);
			cb.ClearFile();
			for (int i = 0; i < 3; i++)
			{
				cb.OnChannelStatusData(new object[] { new float[] { values[0] }, new float[] { values[1] } });
				Thread.Sleep(1000);
			}
			StatusCollator.TheCollator.CloseInstrument(instrument);
			return Path.Combine(AcquitySettings.LogDirectory, instrument + ".status");
		}

		[Test]
		public void TheViewerStartedOnTheServersFilePlotsItsChannels()
		{
			string path = WriteAsTheServer("ACQ-CM#V38", new string[] { "Column Temperature", "Valve Position" },
				new string[] { "ColumnTemp", "ValvePosition" }, new string[] { "\u00b0C", "" }, new float[] { 25f, 1f });

			string[] curves = ViewerProcess.Run(path, false);
			CollectionAssert.AreEqual(new string[] { "ACQ-CM#V38.ColumnTemp", "ACQ-CM#V38.ValvePosition" }, curves);
		}

		[Test]
		public void SteadyChannelsDrawAsLinesInTheirPanes()
		{
			string path = WriteAsTheServer("W2489#V38", new string[] { "Channel A Absorbance", "Channel B Absorbance" },
				new string[] { "ChannelAAbsorbance", "ChannelBAbsorbance" }, new string[] { "AU", "AU" }, new float[] { 0f, 0f });

			// Down a column near the plot's right end: each curve's line (blue), then the axis closing its pane (black).
			CollectionAssert.AreEqual(new string[] { "line", "axis", "line", "axis" }, ViewerProcess.Run(path, true));
		}
	}

	/// <summary>
	/// The viewer as its own process has it: its Main, in an application domain of its own, given a file as its
	/// argument; the plot is looked at once the window is open, and the window closed.
	/// </summary>
	public class ViewerProcess : MarshalByRefObject
	{
		List<string> seen = new List<string>();

		/// <summary>The plot's curves, or (<paramref name="column"/>) its lines and axes down a column near its right end.</summary>
		public static string[] Run(string file, bool column)
		{
			AppDomain domain = AppDomain.CreateDomain("TalriLiaViewer", null, AppDomain.CurrentDomain.SetupInformation);
			try
			{
				ViewerProcess viewer = (ViewerProcess)domain.CreateInstanceAndUnwrap(typeof(ViewerProcess).Assembly.FullName,
					typeof(ViewerProcess).FullName);
				return viewer.Start(file, column);
			}
			finally
			{
				FormTesting.UnloadDomain(domain);
			}
		}

		public string[] Start(string file, bool column)
		{
			using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 500 })
			{
				closer.Tick += delegate
				{
					foreach (MainForm form in Application.OpenForms.OfType<MainForm>().ToList())
					{
						StatusPlot plot = (StatusPlot)form.Controls["m_statusPlot1"];
						if (column)
							LookDown(plot);
						else
							seen.AddRange(plot.plotDrawable2D.grobs.Cast<Grob>().Select(g => g.id));
						form.Close();
					}
				};
				closer.Start();
				typeof(MainForm).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null,
					new object[] { new string[] { file } });
			}
			return seen.ToArray();
		}

		void LookDown(StatusPlot plot)
		{
			using (Bitmap bitmap = new Bitmap(plot.Width, plot.Height))
			{
				plot.DrawToBitmap(bitmap, new Rectangle(0, 0, plot.Width, plot.Height));
				int x = plot.Width * 17 / 20;
				for (int y = 0; y < plot.Height; y++)
				{
					Color c = bitmap.GetPixel(x, y);
					string what = c.B > 200 && c.R < 60 && c.G < 60 ? "line" : c.R + c.G + c.B == 0 ? "axis" : null;
					if (what != null && (seen.Count == 0 || seen[seen.Count - 1] != what))
						seen.Add(what);
				}
			}
		}
	}
}
