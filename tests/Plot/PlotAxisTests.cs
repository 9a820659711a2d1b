using System.Drawing;
using System.Windows.Forms;
using ElveZa.TalriLia;
using NUnit.Framework;

namespace ElveZa.PlotTests
{
	/// <summary>
	/// A plot axis formatted as PlotDrawable2D formats its axes: every tick it counts is drawn, the end ones too.
	/// </summary>
	[TestFixture]
	public class PlotAxisTests
	{
		[Test]
		public void EveryTickOfAnAbsorbanceAxisIsDrawn()
		{
			PlotAxis axis = new PlotAxis();
			double start = 0, end = 0.013;
			axis.Format(ref start, ref end, 400, 10, -1, -1, 0);

			Assert.AreEqual(27, axis.NumTicks());
			for (int i = 0; i < axis.NumTicks(); i++)
			{
				double value = double.NaN;
				bool isMajor = false, isLabeled = false;
				Assert.IsTrue(axis.GetTickAt(i, ref value, ref isMajor, ref isLabeled), "tick " + i);
				Assert.AreEqual(0.0005 * i, value, 1e-12, "tick " + i);
			}
		}
	}

	/// <summary>
	/// A scan plot built as the scan forms build it (TUVNewScan): the mouse resting over its curve until the
	/// hover timer fires shows the value under it in the tooltip.
	/// </summary>
	[TestFixture, Apartment(System.Threading.ApartmentState.STA)]
	public class PlotHoverTests
	{
		[Test]
		public void RestingOverAScanShowsItsValue()
		{
			using (Form form = new Form { ClientSize = new Size(600, 400) })
			{
				ScanPlot plot = new ScanPlot { Dock = DockStyle.Fill, HoverTimeStart = 100 };
				form.Controls.Add(plot);
				plot.InitializePlot();
				plot.AddGrob("scan", "Scan", "AU", 190f, 400f);
				plot.AppendPlotdata("scan", new float[] { 190f, 300f, 400f }, new float[] { 0.1f, 0.5f, 0.2f });
				form.Show();
				Application.DoEvents();

				for (int i = 0; i < 6; i++)
					plot.OnMouseMove(plot, new MouseEventArgs(MouseButtons.None, 0, 300 + i, 200, 0));
				System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
				while (!plot.TooltipIsVisible && watch.ElapsedMilliseconds < 2000)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(20);
				}

				Assert.IsTrue(plot.TooltipIsVisible);
				StringAssert.Contains("AU", ((Label)typeof(Plot2DControl).GetField("tooltipLabel",
					System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(plot)).Text);
			}
		}
	}
}
