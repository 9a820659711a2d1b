/*
 * Tests the TUV driver end to end: each test builds a fresh driver, drives it through its public
 * commands, then checks the result by reading the XML status the device sends back. A one-time
 * setup runs before the fixture and must come first. It installs the ICS enumeration file and runs
 * every resource initializer in the driver assembly, because the filter and lamp texts are looked
 * up from those resources. Status values that arrive asynchronously are polled with WaitFor. The
 * rest are read once from TuvStatusXml.
 */
extern alias TUV;
using System;
using System.IO;
using System.Threading;
using System.Xml;
using ElveZa.Remote;
using Microsoft.Win32;
using NUnit.Framework;
using ServerLibEnum = TUV::ElveZa.Remote.ServerLibEnum;

namespace ElveZa.TUVTests
{
	/// <summary>
	/// The TUV's ICS enumeration file is put where an installation has it ({HTMLDirectory}/W2489/en) and the
	/// driver's resources are initialized as the server does on loading it.
	/// </summary>
	[SetUpFixture]
	public class TUVSetUp
	{
		[OneTimeSetUp]
		public void InstallIcsResources()
		{
			// Makes sure the instrument type's registry key exists, as an installation would leave
			// it; Close releases the returned key handle at once.
			Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Talrelor\Instruments\W2489").Close();
			// The resource file goes under the HTML directory the settings report, in the W2489/en
			// subfolder the enumeration lookup reads from.
			string en = Path.Combine(AcquitySettings.ReadHTMLDirectory(), "W2489", "en");
			// CreateDirectory does nothing if the folder already exists, so reruns on the same
			// machine do not fail here.
			Directory.CreateDirectory(en);
			// Overwrite is true so a copy left by an earlier run is replaced rather than raising
			// an IOException.
			File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "HTML", "W2489", "en", "W2489-Resource-r100.xml"),
				Path.Combine(en, "W2489-Resource-r100.xml"), true);
			// As the server does when it loads a driver assembly (AcquityServer_AssemblyLoad).
			foreach (Type t in typeof(RemoteTUV).Assembly.GetTypes())
				if (t.IsDefined(typeof(InitializeResourcesAttribute), false))
					t.InvokeMember("Initialize", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { t.Assembly });
		}
	}

	/// <summary>
	/// The W2489 TUV driver (RemoteTUV, as the server creates it from ConsoleComponents.xml) against the
	/// device stand-in, whose status reaches the driver through the status collator.
	/// </summary>
	[TestFixture]
	public class RemoteTUVTests
	{
		/// <summary>
		/// Shared by every Driver call in this fixture and read back by the configuration test, so
		/// each driver gets a distinct ID within one run.
		/// </summary>
		static int next;

		internal static RemoteTUV Driver()
		{
			// The tick remainder varies the ID across runs and the counter across calls, so tests
			// never share a device; ticks ending in 12345 with the counter at 3 give
			// W2489#T12345UV3.
			return new RemoteTUV(null, string.Format("W2489#T{0}UV{1}", DateTime.Now.Ticks % 100000, Interlocked.Increment(ref next)));
		}

		/// <summary>
		/// Parses TuvStatusXml afresh on each call so the newest status is read; a path that
		/// matches nothing makes SelectSingleNode return null and the test fails with a
		/// NullReferenceException.
		/// </summary>
		static string Status(RemoteTUV tuv, string path)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(tuv.TuvStatusXml);
			return doc.DocumentElement.SelectSingleNode(path).InnerText;
		}

		/// <summary>
		/// Waits (up to 10 s) for the status the device sends to show the value.
		/// </summary>
		internal static void WaitFor(Func<string> read, string value)
		{
			// At most 100 polls 100 ms apart, which is the 10 s limit; the loop stops early once
			// the value matches.
			for (int i = 0; i < 100 && read() != value; i++)
				Thread.Sleep(100);
			// Reads once more after the loop, so a value that never arrives fails with the last
			// value read shown.
			Assert.AreEqual(value, read());
		}

		[Test]
		public void LampOnAndOffReachTheDeviceAndComeBackInTheStatus()
		{
			RemoteTUV tuv = Driver();
			tuv.SetLamp(true);
			Assert.AreEqual("On", Status(tuv, "Lamp"));
			Assert.IsTrue(tuv.DoCommand("<Lamp>false</Lamp>"));
			Assert.AreEqual("Off", Status(tuv, "Lamp"));
			// SysPrep is accepted as a TUV command and leaves the lamp on.
			Assert.IsTrue(tuv.DoCommand("<SysPrep/>"), "system preparation turns the lamp on");
			Assert.AreEqual("On", Status(tuv, "Lamp"));
			// DoCommand returns false for a command the TUV does not handle instead of throwing.
			Assert.IsFalse(tuv.DoCommand("<Startup/>"), "other commands are not the TUV's");
		}

		[Test]
		public void WavelengthsAndModeReachTheDevice()
		{
			RemoteTUV tuv = Driver();
			tuv.SetWavelength(ServerLibEnum.TUVChannel.TUV_CHANNEL_B, 300.0f);
			tuv.SetMode(ServerLibEnum.TUVWavelengthMode.DualMode);
			Assert.AreEqual("300", Status(tuv, "ChannelB/Wavelength"));
			// Channel A was not set, so it keeps its starting wavelength of 254 while channel B
			// changes.
			Assert.AreEqual("254", Status(tuv, "ChannelA/Wavelength"));
			Assert.AreEqual("Dual", Status(tuv, "DataMode"));
		}

		[Test]
		public void AWavelengthOutOfRangeLeavesTheSetting()
		{
			RemoteTUV tuv = Driver();
			// 900 is outside the accepted wavelength range, so the call is dropped and channel A
			// stays at 254.
			tuv.SetWavelength(ServerLibEnum.TUVChannel.TUV_CHANNEL_A, 900.0f);
			Assert.AreEqual("254", Status(tuv, "ChannelA/Wavelength"));
		}

		[Test]
		public void AutozeroAndItsCancelOnTheSampleChannel()
		{
			RemoteTUV tuv = Driver();
			tuv.SetLamp(true);
			string raw = Status(tuv, "ChannelA/Absorbance");
			// The lamp must be on so that the raw absorbance is nonzero; otherwise the autozero
			// would prove nothing.
			Assert.AreNotEqual("0.0000", raw);
			tuv.Autozero();
			Assert.AreEqual("0.0000", Status(tuv, "ChannelA/Absorbance"));
			// Cancelling on the sample channel restores only channel A's raw reading, as the
			// following asserts check.
			tuv.CancelAutoZero(ServerLibEnum.TUVChannel.SAMPLE_CH);
			Assert.AreEqual(raw, Status(tuv, "ChannelA/Absorbance"));
			Assert.AreEqual("0.0000", Status(tuv, "ChannelB/Absorbance"), "channel B keeps its autozero");
		}

		[Test]
		public void TheFilterPositionIsReadBackFromTheIcsTexts()
		{
			RemoteTUV tuv = Driver();
			tuv.FilterPosition = ServerLibEnum.TUVFilterPosition.SHUTTER_POSITION;
			// The filter position comes back as a text from the ICS resources installed in setup,
			// and it arrives later, so it is polled.
			WaitFor(() => tuv.FilterPositionText, "Shutter");
			Assert.AreEqual(ServerLibEnum.TUVFilterPosition.SHUTTER_POSITION, tuv.FilterPosition);
			tuv.SetFilterPosition(ServerLibEnum.TUVFilterPosition.FILTER_ORDER_2_VALUE);
			WaitFor(() => tuv.FilterPositionText, "Erbium");
			Assert.AreEqual(ServerLibEnum.TUVFilterPosition.FILTER_ORDER_2_VALUE, tuv.FilterPosition);
		}

		[Test]
		public void ZeroAndSampleScans()
		{
			RemoteTUV tuv = Driver();
			tuv.SetLamp(true);
			// The order is required: a sample scan is refused until a zero scan exists.
			Assert.IsFalse(tuv.PerformSampleScan(200, 400, 1), "a sample scan needs a zero scan first");
			Assert.IsTrue(tuv.PerformZeroScan(200, 400, 1));
			Assert.IsTrue(tuv.PerformSampleScan(200, 400, 1));
			float[] wl, abs;
			Assert.IsTrue(tuv.GetScanData(out wl, out abs));
			// Scanning 200 to 400 in steps of 1 gives 201 points, so fewer than 201 shows the data
			// is read while the scan still runs.
			Assert.Less(wl.Length, 201, "the scan gives its points as it runs");
			Assert.AreEqual(wl.Length, abs.Length);
			string results;
			Assert.IsTrue(tuv.GetSampleScanResults(out results));
			StringAssert.Contains("<Peak1Wavelen>260.0</Peak1Wavelen>", results);
		}

		[Test]
		public void CalibrationNoiseAndDriftTestsNeedTheLamp()
		{
			RemoteTUV tuv = Driver();
			string results;
			// With the lamp off, calibration is refused and no results exist, so the out value is
			// null.
			Assert.IsFalse(tuv.PerformCalibration(), "the lamp is off");
			Assert.IsFalse(tuv.GetCalibrationResults(out results));
			Assert.IsNull(results);
			tuv.SetLamp(true);
			Assert.IsTrue(tuv.PerformCalibration());
			Assert.IsTrue(tuv.GetCalibrationResults(out results));
			StringAssert.Contains("<NumberOfPeaks>2</NumberOfPeaks>", results);
			Assert.IsTrue(tuv.PerformNoiseTest() && tuv.GetNoiseTestResults(out results));
			StringAssert.Contains("SegPeakNoise", results);
			Assert.IsTrue(tuv.PerformDriftTest() && tuv.GetDriftTestResults(out results));
			StringAssert.Contains("Drift", results);
		}

		[Test]
		public void ChangingTheLampStartsItsHistoryAgain()
		{
			RemoteTUV tuv = Driver();
			tuv.SetLamp(true);
			// The date is passed as month, day, year and comes back in the history entry as
			// year-month-day; the new lamp's total starts again at 0.
			Assert.IsTrue(tuv.ChangeLamp("L0042", 5, 17, 2024));
			string state, good, total;
			string[] history;
			Assert.IsTrue(tuv.GetLampHistory(out state, out good, out total, out history));
			Assert.AreEqual("On", state);
			Assert.AreEqual("0", total);
			StringAssert.StartsWith("L0042 installed 2024-05-17", history[history.Length - 1]);
		}

		[Test]
		public void TheConfigurationIsUnpackedAndRead()
		{
			RemoteTUV tuv = Driver();
			// The serial number ends with the counter suffix from the ID, so this holds only while
			// this test's Driver call was the last one made.
			StringAssert.EndsWith("UV" + next, tuv.SerialNumber);
			Assert.AreEqual("1.60.0", tuv.SoftwareVersion);
			Assert.IsTrue(tuv.SupportsLampMemDevice);
			Assert.IsFalse(tuv.SupportsTempControl);
			Assert.AreEqual("W2489", tuv.InstrumentType);
			tuv.SetFilterConfig(false);
			// SetFilterConfig makes the driver fetch the configuration again, which is why the
			// shutter idle flag reads false right away.
			Assert.IsFalse(tuv.ShutterIdleEnabled, "the configuration is fetched again after the filter setting");
		}

		[Test]
		public void StatusStatesAndTheLeakDetector()
		{
			RemoteTUV tuv = Driver();
			sbyte granted;
			tuv.RequestExclusive(out granted);
			// A granted value of 1 means the exclusive hold was given; it shows in the status and
			// makes IsAvailable false.
			Assert.AreEqual(1, granted);
			Assert.AreEqual("true", Status(tuv, "IsExclusive"));
			Assert.IsTrue(tuv.IsExclusive);
			Assert.IsTrue(tuv.IsIdle, "State Idle is SystemStateIdle_1");
			Assert.IsTrue(tuv.IsOnLine);
			Assert.IsFalse(tuv.IsAvailable, "held exclusively");
			// The leak detector is addressed by index 0, and it starts with no leak and enabled.
			Assert.AreEqual(LeakDetectorState.NO_LEAK, tuv.State(0));
			Assert.AreEqual(LeakDetectorConfig.ENABLED, tuv.Config(0));
			tuv.EnableConfig(false, 0);
			Assert.AreEqual(LeakDetectorConfig.DISABLED, tuv.Config(0));
		}

		[Test]
		public void RolesNumberFromTheSecondTUV()
		{
			RemoteTUV tuv = Driver();
			// ApplyRole(3) yields role index 2, while RoleID stays fixed whatever role is applied.
			tuv.ApplyRole(3);
			Assert.AreEqual(2, tuv.RoleIndex);
			Assert.AreEqual("UV/Vis", tuv.RoleID, "the W2489 driver always names its role UV/Vis");
		}
	}
}
