using System;
using System.IO;
using System.Threading;
using System.Xml;
using ElveZa.Remote;
using Microsoft.Win32;
using NUnit.Framework;

namespace ElveZa.ELSDTests
{
	/// <summary>
	/// The ELSD drivers (RemoteW2424 and RemoteELSD, as the server creates them from ConsoleComponents.xml)
	/// against the device stand-in, whose status reaches the driver through the status collator. The ELSD's
	/// ICS enumeration file is put where an installation has it ({HTMLDirectory}/ACQ-ELSD/en) and the
	/// drivers' resources are initialized as the server does on loading them.
	/// </summary>
	[TestFixture]
	public class RemoteELSDTests
	{
		static int next;
		/// <summary>A part of every instrument id of this run, so that runs side by side keep to their own status files.</summary>
		internal static readonly string Run = (DateTime.Now.Ticks % 100000).ToString();

		[OneTimeSetUp]
		public void InstallIcsResources()
		{
			W2424ServerLib.ELSDServerClass.TestSeconds = 2;
			AcquityELSDServerLib.ELSDServerClass.TestSeconds = 2;
			InstallIcsFile();
			foreach (Type driver in new Type[] { typeof(RemoteW2424), typeof(RemoteELSD) })
				foreach (Type t in driver.Assembly.GetTypes())
					if (t.IsDefined(typeof(InitializeResourcesAttribute), false))
						t.InvokeMember("Initialize", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { t.Assembly });
		}

		internal static void InstallIcsFile()
		{
			Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Talrelor\Instruments\ACQ-ELSD").Close();
			string en = Path.Combine(AcquitySettings.ReadHTMLDirectory(), "ACQ-ELSD", "en");
			Directory.CreateDirectory(en);
			File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "HTML", "ACQ-ELSD", "en", "AcquityELSD-Resource-r100.xml"),
				Path.Combine(en, "AcquityELSD-Resource-r100.xml"), true);
		}

		internal static RemoteW2424 Driver()
		{
			return new RemoteW2424(null, string.Format("ACQ-ELSD#T{0}E{1}", Run, Interlocked.Increment(ref next)));
		}

		internal static string Status(IRemoteELSD elsd, string element)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(elsd.ELSDStatusXml);
			return doc.DocumentElement[element].InnerText;
		}

		/// <summary>
		/// Waits (up to 10 s) for the condition, which the status sent by the device makes true.
		/// </summary>
		internal static void WaitFor(Func<bool> condition)
		{
			for (int i = 0; i < 100 && !condition(); i++)
				Thread.Sleep(100);
			Assert.IsTrue(condition());
		}

		[Test]
		public void GainReachesTheDeviceAndComesBackInTheStatus()
		{
			RemoteW2424 elsd = Driver();
			elsd.Gain = 5;
			Assert.AreEqual(5f, elsd.Gain);
			Assert.AreEqual("5.000", Status(elsd, "Gain"));
		}

		[Test]
		public void HeaterAndGasSetPointsAreReachedByTheDevice()
		{
			RemoteW2424 elsd = Driver();
			elsd.SetNebulizerTemperature(45, 55);
			elsd.SetDriftTubeTemperature(60, 70);
			elsd.GasPressure = 2.5f;
			float t, limit;
			elsd.GetNebulizerTemperature(out t, out limit);
			Assert.AreEqual(new float[] { 45, 55 }, new float[] { t, limit });
			Assert.AreEqual("60.0", Status(elsd, "DriftTubeSetPointTemperature"));
			WaitFor(() => Status(elsd, "NebulizerActualTemperature") == "45.0" && Status(elsd, "GasPressure") == "2.500");
		}

		[Test]
		public void PmtCalibrationRunsAndLeavesItsCoefficients()
		{
			RemoteW2424 elsd = Driver();
			elsd.CalibratePmt();
			Assert.AreEqual("Running", Status(elsd, "State"));
			WaitFor(() => Status(elsd, "State") == "Idle");
			string results;
			elsd.GetPmtCalibrationResults(out results);
			StringAssert.Contains("<Result>true</Result>", results);
			float a0, a1, a2, a3, a4, n, f;
			elsd.GetPmtCalibration(out a0, out a1, out a2, out a3, out a4, out n, out f);
			Assert.AreEqual(1.02f, a1);
		}

		[Test]
		public void TheLeakDetectorIsReadThroughTheIcsTexts()
		{
			RemoteW2424 elsd = Driver();
			Assert.AreEqual(LeakDetectorState.NoLeak, elsd.State(0));
			Assert.AreEqual(LeakDetectorConfig.Enabled, elsd.Config(0));
			elsd.EnableConfig(false, 0);
			Assert.AreEqual(LeakDetectorConfig.Disabled, elsd.Config(0));
		}

		[Test]
		public void ResetEndsARunningFunction()
		{
			RemoteW2424 elsd = Driver();
			elsd.PerformNoiseTest();
			elsd.ResetELSD();
			Assert.AreEqual("Idle", Status(elsd, "State"));
		}

		[Test]
		public void TheStatusFromTheCollatorSetsTheBusyFlags()
		{
			RemoteW2424 elsd = Driver();
			WaitFor(() => elsd.IsIdle && elsd.IsAvailable);
			elsd.NormalizeLamp();
			WaitFor(() => !elsd.IsIdle);
			WaitFor(() => elsd.IsIdle);
			string results;
			Assert.IsTrue(elsd.GetLampNormalizationResults(out results));
			StringAssert.Contains("<Result>true</Result>", results);
		}

		[Test]
		public void TheConfigurationIsUnpackedAndItsTypeLookedUp()
		{
			string serial = "U" + Run + "N" + Interlocked.Increment(ref next);
			RemoteELSD elsd = new RemoteELSD(null, "ACQ-ELSD#" + serial);
			Assert.AreEqual(serial, elsd.SerialNumber);
			Assert.AreEqual("High Flow ELSD", elsd.ElsdType);
			Assert.IsTrue(elsd.ShowConsolePlot("ColumnHeater"));
		}

		[Test]
		public void LampCommandsSwitchTheLamp()
		{
			RemoteW2424 elsd = Driver();
			Assert.IsTrue(elsd.DoCommand("<Lamp>false</Lamp>"));
			Assert.AreEqual("Off", Status(elsd, "Lamp"));
			Assert.IsTrue(elsd.DoCommand("<SysPrep/>"));
			Assert.AreEqual("On", Status(elsd, "Lamp"));
			Assert.IsFalse(elsd.DoCommand("<Flow/>"));
		}

		[Test]
		public void RolesAreNumberedFromTheRoot()
		{
			RemoteW2424 elsd = Driver();
			Assert.AreEqual("ELS", elsd.RoleID);
			elsd.ApplyRole(3);
			Assert.AreEqual("ELS-3", elsd.RoleID);
			Assert.AreEqual(2, elsd.RoleIndex);
		}
	}
}

namespace ElveZa.ELSDTests
{
	/// <summary>
	/// The installation's ConsoleComponents.xml names the ELSD drivers the server creates for an ELSD's id.
	/// </summary>
	[TestFixture]
	public class ELSDComponentsTests
	{
		[Test]
		public void TheServerCreatesTheDriversTheComponentsFileNames()
		{
			string file = AcquitySettings.AcquityComponentsFile;
			byte[] saved = File.Exists(file) ? File.ReadAllBytes(file) : null;
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(file));
				File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "ConsoleComponents.xml"), file, true);
				InstrumentCollection system = new InstrumentCollection("ElsdSystem");
				string elsd = "ACQ-ELSD#K" + RemoteELSDTests.Run, w2424 = "W2424#K" + RemoteELSDTests.Run;
				system.Initialize("<TalrelorInstruments><Instrument><ID>" + elsd + "</ID></Instrument>" +
					"<Instrument><ID>" + w2424 + "</ID></Instrument></TalrelorInstruments>", null);
				Assert.IsInstanceOf<RemoteELSD>(system.GetRemoteInterface(elsd));
				Assert.IsInstanceOf<RemoteW2424>(system.GetRemoteInterface(w2424));
			}
			finally
			{
				if (saved == null)
					File.Delete(file);
				else
					File.WriteAllBytes(file, saved);
			}
		}
	}
}
