/*
 * Tests the detector's server driver directly, giving each test its own driver with a unique id.
 * The one-time setup first installs the detector's resource file and initializes the driver
 * assembly's resources as the server does when loading it. Commands go to the driver, and their
 * effect is awaited in the status the driver receives, read back through Status and WaitFor. The
 * console fixtures call InstallIcsResources too, so it must keep working when called on its own.
 */
extern alias PDA;
using System;
using System.IO;
using System.Threading;
using System.Xml;
using ElveZa.Remote;
using Microsoft.Win32;
using NUnit.Framework;
using PDA::ElveZa.Remote;
using ServerLibEnum = PDA::ElveZa.Remote.ServerLibEnum;

namespace ElveZa.PDATests
{
	/// <summary>
	/// The UPLC PDA driver (RemotePDA, as the server creates it from ConsoleComponents.xml) against the
	/// device stand-in, whose status reaches the driver through the status collator. The PDA's ICS
	/// enumeration file is put where an installation has it ({HTMLDirectory}/ACQ-PDA/en) and the driver's
	/// resources are initialized as the server does on loading it.
	/// </summary>
	[TestFixture]
	public class RemotePDATests
	{
		static int next;

		[OneTimeSetUp]
		public void InstallIcsResources()
		{
			// Creates the instrument type's registry key if it is absent, and Close releases the
			// handle at once.
			Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Talrelor\Instruments\ACQ-PDA").Close();
			string en = Path.Combine(AcquitySettings.ReadHTMLDirectory(), "ACQ-PDA", "en");
			Directory.CreateDirectory(en);
			File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "HTML", "ACQ-PDA", "en", "AcquityPDA-Resource-r100.xml"),
				Path.Combine(en, "AcquityPDA-Resource-r100.xml"), true);
			// As the server does when it loads a driver assembly (AcquityServer_AssemblyLoad).
			foreach (Type t in typeof(RemotePDA).Assembly.GetTypes())
				if (t.IsDefined(typeof(InitializeResourcesAttribute), false))
					t.InvokeMember("Initialize", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { t.Assembly });
		}

		static RemotePDA Driver()
		{
			// Ticks modulo 100000 give 0 to 99999, and the interlocked counter adds a number no
			// other call in the process gets, as in ACQ-PDA#T4821P3, so tests never share a driver
			// id.
			return new RemotePDA(null, string.Format("ACQ-PDA#T{0}P{1}", DateTime.Now.Ticks % 100000, Interlocked.Increment(ref next)));
		}

		static string Status(RemoteCorePDA pda, string element)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(pda.PDAStatusXml);
			return doc.DocumentElement[element].InnerText;
		}

		/// <summary>
		/// Waits (up to 10 s) for the condition, which the status sent by the device makes true.
		/// </summary>
		static void WaitFor(Func<bool> condition)
		{
			// Up to 100 checks 100 ms apart, about 10 s; the final assert checks once more, so a
			// condition that turns true during the last sleep still passes.
			for (int i = 0; i < 100 && !condition(); i++)
				Thread.Sleep(100);
			Assert.IsTrue(condition());
		}

		[Test]
		public void LampOffReachesTheDeviceAndComesBackInTheStatus()
		{
			RemotePDA pda = Driver();
			pda.SetLamp(false);
			WaitFor(() => Status(pda, "LampOn") == "false");
			pda.SetLamp(true);
			WaitFor(() => Status(pda, "LampOn") == "true");
		}

		[Test]
		public void AutozeroIsShownInTheStatus()
		{
			RemotePDA pda = Driver();
			pda.Autozero();
			WaitFor(() => Status(pda, "Autozeroed") == "true");
			pda.CancelAutoZero();
			WaitFor(() => Status(pda, "Autozeroed") == "false");
		}

		[Test]
		public void TheFilterPositionComesBackThroughTheIcsTexts()
		{
			RemotePDA pda = Driver();
			Assert.IsTrue(pda.SetShutterPosition(ServerLibEnum.PDAShutterPosition.Erbium));
			WaitFor(() => pda.ShutterPosition == ServerLibEnum.PDAShutterPosition.Erbium);
			// This overload takes the driver's own ShutterPosition type, and both forms must reach
			// the matching status position.
			Assert.IsTrue(pda.SetShutterPosition(ShutterPosition.Shutter));
			WaitFor(() => pda.ShutterPosition == ServerLibEnum.PDAShutterPosition.Shutter);
		}

		[Test]
		public void CalibrationConstantsKeepTheirSource()
		{
			RemotePDA pda = Driver();
			Assert.IsTrue(pda.SetCalibrationConstants(191.5f, 799.0f, CalibrationType.Deuterium));
			float l1, l512;
			CalibrationType type;
			Assert.IsTrue(pda.GetCalibrationConstants(out l1, out l512, out type));
			Assert.AreEqual(CalibrationType.Deuterium, type);
			Assert.AreEqual(191.5f, l1);
			float[] wavelengths;
			Assert.IsTrue(pda.GetFullWavelenList(out wavelengths));
			Assert.AreEqual(512, wavelengths.Length);
			// The full list has 512 entries, and its last entry matches the second constant, 799,
			// within 0.01.
			Assert.AreEqual(799.0f, wavelengths[511], 0.01f);
		}

		[Test]
		public void WavelengthCalibrationPassesWithTheLampOnly()
		{
			RemotePDA pda = Driver();
			string results;
			Assert.IsTrue(pda.PerformCalibration());
			Assert.IsTrue(pda.GetCalibrationResults(out results));
			StringAssert.Contains("Passed", results);
			// With the lamp off the same calibration must report failure, so the test first waits
			// for the lamp to be off.
			pda.SetLamp(false);
			WaitFor(() => Status(pda, "LampOn") == "false");
			pda.PerformCalibration();
			pda.GetCalibrationResults(out results);
			StringAssert.Contains("Failed", results);
		}

		[Test]
		public void TheClosedShutterReadsNoEnergy()
		{
			RemotePDA pda = Driver();
			float[] open, closed;
			Assert.IsTrue(pda.ReadEnergy(out open, 50.0f, ServerLibEnum.PDAShutterPosition.None));
			Assert.IsTrue(pda.ReadEnergy(out closed, 50.0f, ServerLibEnum.PDAShutterPosition.Shutter));
			// Index 100 is a single diode, and the open read must be positive there while the
			// closed read is zero.
			Assert.Greater(open[100], 0.0f);
			Assert.AreEqual(0.0f, closed[100]);
		}

		[Test]
		public void SampleScanAgainstTheZeroScan()
		{
			RemotePDA pda = Driver();
			Assert.IsTrue(pda.PerformZeroScan(200, 300, 1));
			Assert.IsTrue(pda.PerformSampleScan(200, 300, 1));
			float[] wavelength, absorbance;
			Assert.IsTrue(pda.GetScanData(out wavelength, out absorbance));
			// 200 to 300 in steps of 1 includes both ends, so (300 - 200) / 1 + 1 = 101 points,
			// and index 50 is 250.
			Assert.AreEqual(101, wavelength.Length);
			// Taken against the zero scan just made, the sample scan gives zero absorbance within
			// 1e-4.
			Assert.AreEqual(0.0f, absorbance[50], 1e-4f);
		}

		[Test]
		public void LeakDetectorConfigFollowsEnableConfig()
		{
			RemotePDA pda = Driver();
			pda.EnableConfig(false, 0);
			// Config and State read back, for the same index 0, what EnableConfig set.
			Assert.AreEqual(LeakDetectorConfig.Disabled, pda.Config(0));
			pda.EnableConfig(true, 0);
			Assert.AreEqual(LeakDetectorConfig.Enabled, pda.Config(0));
			Assert.AreEqual(LeakDetectorState.NoLeak, pda.State(0));
		}

		[Test]
		public void TheConfigurationIsUnpackedAndGivesTheDetectorType()
		{
			RemotePDA pda = Driver();
			// The configuration XML must come back unpacked, holding the version 1.60 that the
			// console tests depend on.
			StringAssert.Contains("<IcsVersion>1.60</IcsVersion>", pda.ConfigurationXml);
			Assert.AreEqual(ServerLibEnum.PDADetType.PDA, pda.DetectorType);
			Assert.AreEqual(800, pda.MaxInstrumentWavelength);
			Assert.AreEqual("ACQ-PDA", pda.InstrumentType);
		}

		[Test]
		public void AnExclusiveDetectorIsNotAvailable()
		{
			RemotePDA pda = Driver();
			sbyte granted;
			pda.RequestExclusive(out granted);
			// A granted request sets 1, and the status then makes the detector unavailable until
			// it is released.
			Assert.AreEqual(1, granted);
			WaitFor(() => { string s = pda.PDAStatusXml; return !pda.IsAvailable; });
			pda.ReleaseExclusive();
			WaitFor(() => { string s = pda.PDAStatusXml; return pda.IsAvailable; });
		}

		[Test]
		public void RolesAreNumberedFromTheSecondDetector()
		{
			RemotePDA pda = Driver();
			// Role 1 gives the plain id, and role 2 adds the suffix -2.
			pda.ApplyRole(1);
			Assert.AreEqual("PDA", pda.RoleID);
			pda.ApplyRole(2);
			Assert.AreEqual("PDA-2", pda.RoleID);
		}
	}
}
