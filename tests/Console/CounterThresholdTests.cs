using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElveZa.CommonFormsTests;
using NUnit.Framework;

// In the TUV tests' namespace: their set-up fixture installs the detector driver's resources, as the server does.
namespace ElveZa.TUVTests
{
	/// <summary>
	/// The Counters page's threshold job: a click on the TUV lamp counter opens the warning-threshold dialog, whose
	/// entry goes to the detector (driver over the device stand-in) and comes back in the status the page polls.
	/// </summary>
	[TestFixture]
	public class CounterThresholdTests
	{
		RemoteTUV tuv;
		TUVLampCounterControl lamp;
		bool laidOut;

		[SetUp]
		public void ShowTheLampCounter()
		{
			tuv = RemoteTUVTests.Driver();
			lamp = new TUVLampCounterControl { RemoteTUV = tuv };
		}

		[TearDown]
		public void Dispose()
		{
			lamp.Dispose();
		}

		/// <summary>Clicks the lamp counter; the dialog it opens gets the entry and the tool bar's OK, as a user gives them.</summary>
		SetMaintenanceLevelForm EnterThreshold(string entry)
		{
			SetMaintenanceLevelForm shown = null;
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				shown = Application.OpenForms.OfType<SetMaintenanceLevelForm>().FirstOrDefault(f => f.Visible && f.Modal);
				if (shown == null)
					return;
				timer.Dispose();
				// The prompt, the entry and its units lie inside the dialog, none behind its tool bar.
				Control bar = FormTesting.Field<Control>(shown, "toolBar1");
				laidOut = shown.ClientRectangle.Contains(bar.Bounds) && new[] { "enable", "levelValue", "levelUnits" }
					.Select(n => FormTesting.Field<Control>(shown, n).Bounds).All(b => shown.ClientRectangle.Contains(b) && !b.IntersectsWith(bar.Bounds));
				ConsoleTextBox value = FormTesting.Field<ConsoleTextBox>(shown, "levelValue");
				value.Focus();
				value.Text = entry;
				Click(FormTesting.Field<PictureBox>(FormTesting.Field<ParameterToolbar>(shown, "toolBar1"), "ok"));
				if (shown.Visible)
				{
					shown.Tag = value.errorProvider.GetError(value);
					shown.DialogResult = DialogResult.Cancel;
				}
			};
			timer.Start();
			Click(lamp.InnerControl);
			Assert.IsNotNull(shown, "the counter opens the dialog");
			return shown;
		}

		static void Click(Control control)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
		}

		string PolledThreshold()
		{
			lamp.UpdateControl();
			return lamp.Threshold.ToString(CultureInfo.InvariantCulture);
		}

		[Test]
		public void AThresholdEnteredInTheDialogReachesTheDetectorAndComesBackInTheCounter()
		{
			RemoteTUVTests.WaitFor(PolledThreshold, "2000");
			SetMaintenanceLevelForm dialog = EnterThreshold("1500");
			Assert.IsTrue(laidOut);
			Assert.IsNull(dialog.Tag, "OK closed the dialog");
			RemoteTUVTests.WaitFor(PolledThreshold, "1500");
		}

		[Test]
		public void AnEntryOutsideTheDetectorsRangeKeepsTheDialogOpenWithTheRangeAndSendsNothing()
		{
			RemoteTUVTests.WaitFor(PolledThreshold, "2000");
			SetMaintenanceLevelForm dialog = EnterThreshold("60000");
			Assert.AreEqual("Enter a value from 0 to 50000.", dialog.Tag);
			System.Threading.Thread.Sleep(1500);
			Assert.AreEqual("2000", PolledThreshold());
		}
	}
}
