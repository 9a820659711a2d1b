using System.Windows.Forms;
using NUnit.Framework;

namespace ElveZa.PlotTests
{
	/// <summary>
	/// The status plot's properties dialog (017's PropertiesDialog in the plot control assembly), built
	/// with its time tab as StatusPlot opens it: the plot's duration shows as hours and minutes.
	/// </summary>
	[TestFixture, Apartment(System.Threading.ApartmentState.STA)]
	public class PlotPropertiesTests
	{
		[Test]
		public void DurationShowsAsHoursAndMinutes()
		{
			using (PropertiesDialog dialog = new PropertiesDialog(true))
			{
				dialog.Duration = 150;
				Assert.AreEqual(150, dialog.Duration);
				Assert.AreEqual(2m, ((NumericUpDown)dialog.Controls.Find("hoursValue", true)[0]).Value);
				Assert.AreEqual(30m, ((NumericUpDown)dialog.Controls.Find("minutesValue", true)[0]).Value);
				Assert.AreEqual(150, ((TrackBar)dialog.Controls.Find("timeWindowWidth", true)[0]).Value);
			}
		}
	}
}
