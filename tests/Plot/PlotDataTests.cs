using System.IO;
using ElveZa.TalriLia;
using NUnit.Framework;

namespace ElveZa.PlotTests
{
	/// <summary>
	/// Plot data as the curves read it.
	/// </summary>
	[TestFixture]
	public class PlotDataTests
	{
		[Test]
		public void BelowTheFirstPointTheLowIndexIsTheFirst()
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			foreach (float value in new float[] { 1f, 10f, 2f, 20f, 3f, 30f })
				writer.Write(value);
			stream.Position = 0;

			Assert.AreEqual(0, new Data2DSparseStream(stream).LowIndexOfValue(0.5));
		}
	}
}
