using System;
using System.Reflection;
using System.Windows.Forms;
using ElveZa.CommonFormsTests;
using ElveZa.Remote;
using NUnit.Framework;

namespace ElveZa.ELSDTests
{
	/// <summary>
	/// The ELSD console plug-in as the console joins it: its form manager gets the driver from the remote
	/// system (here the driver over the device stand-in, in this process) and makes its navigator node, status
	/// control and screens, which show the detector's status and send its commands.
	/// </summary>
	[TestFixture]
	public class ELSDConsoleTests
	{
		static int next;
		IRemote savedRemote;
		TestRemote remote;
		RemoteELSD driver;

		[OneTimeSetUp]
		public void LoadPlugIn()
		{
			AcquityELSDServerLib.ELSDServerClass.TestSeconds = 2;
			RemoteELSDTests.InstallIcsFile();
			// As the console does when it loads a plug-in assembly: its resources are initialized.
			foreach (Assembly a in new[] { typeof(RemoteELSD).Assembly, typeof(ELSDFormManager).Assembly })
				foreach (Type t in a.GetTypes())
					if (t.IsDefined(typeof(InitializeResourcesAttribute), false))
						t.InvokeMember("Initialize", BindingFlags.InvokeMethod, null, null, new object[] { a });
		}

		[SetUp]
		public void ConnectSystem()
		{
			savedRemote = Globals.Remote;
			driver = new RemoteELSD(null, "ACQ-ELSD#C" + RemoteELSDTests.Run + "N" + System.Threading.Interlocked.Increment(ref next));
			remote = new TestRemote();
			remote.Instruments.Add(driver);
			Globals.Remote = remote;
		}

		[TearDown]
		public void PutRemoteBack()
		{
			Globals.Remote = savedRemote;
		}

		/// <summary>
		/// Shows the window and gives it the activation a window manager gives it (Xvfb has none).
		/// </summary>
		static void ShowActive(Form form)
		{
			form.Show();
			typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { EventArgs.Empty });
		}

		static float Number(Control owner, string field)
		{
			float value;
			return float.TryParse(Text(owner, field), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out value) ? value : float.NaN;
		}

		static string Text(Control owner, string field)
		{
			return FormTesting.Field<Control>(owner, field).Text;
		}

		[Test]
		public void FormManagerGivesNavigatorNodeImageAndStatusControl()
		{
			ELSDFormManager manager = new ELSDFormManager();
			manager.Initialize(driver.Name, null, null, null);

			TreeNode node = manager.GetSubSystemNavigatorNode(null);
			Assert.AreEqual("ELS Detector", node.Text);
			Assert.AreEqual("Interactive Display", node.Nodes[0].Text);
			Assert.IsInstanceOf<ElsdInstrumentImage>(manager.Image);

			using (Form host = new Form())
			{
				UserControl status = manager.StatusControl;
				host.Controls.Add(status);
				host.Show();
				((IStatusControl)status).UpdateControl();
				Assert.IsTrue(FormTesting.PumpUntil(() => Number(status, "gain") == 1f), "the status control shows the detector's gain");
			}
		}

		[Test]
		public void DetectorWindowShowsTheStatusThatFollowsACommand()
		{
			using (ELSDDetectorTopForm top = new ELSDDetectorTopForm(driver))
			{
				ShowActive(top);
				Assert.IsTrue(FormTesting.PumpUntil(() => Number(top, "gain") == 1f), "the detector window shows the gain");
				driver.Gain = 5;
				Assert.IsTrue(FormTesting.PumpUntil(() => Number(top, "gain") == 5f), "the new gain comes back through the status");
				Assert.IsNotNull(top.toolbar);
			}
		}

		[Test]
		public void InteractiveDisplayShowsHeatersAndOffSetPoints()
		{
			driver.SetColumnHeaterTemperature(-1, 90);
			using (ELSDDetectorTopForm top = new ELSDDetectorTopForm(driver))
			using (ELSDSchematicForm schematic = new ELSDSchematicForm(driver, top))
			{
				ShowActive(schematic);
				Assert.IsTrue(FormTesting.PumpUntil(() => Text(schematic, "driftTubeSetPoint") == "50.0"), "the drift tube set point is shown");
				Assert.AreEqual("Off", Text(schematic, "columnHeaterSetPoint"));
				Assert.IsNotNull(schematic.toolbar);
			}
		}

		[Test]
		public void GainDialogKeepsOffAsZero()
		{
			ELSDGainForm dialog = new ELSDGainForm();
			dialog.Gain = -3;
			Assert.AreEqual(0f, dialog.Gain);
			dialog.Gain = 250;
			Assert.AreEqual(250f, dialog.Gain);
		}
	}
}
