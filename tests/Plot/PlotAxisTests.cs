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
}
