/*
 * Runs the RI and W2414 drivers against their devices and checks each command by the status XML
 * the drivers report. The one-time setup creates the registry key for each instrument type, copies
 * its ICS enumeration file under the HTML directory, and calls every resource initializer in the
 * driver assembly. RIPluginTests calls InstallIcsResources for its own setup. NewId gives each
 * test a distinct instrument, and WaitForStatus polls the status because device replies arrive
 * after the command returns.
 */
extern alias RI;
using System;
using System.IO;
using System.Threading;
using System.Xml;
using ElveZa.Remote;
using Microsoft.Win32;
using NUnit.Framework;
using IRemoteRI = RI::ElveZa.Remote.IRemoteRI;

namespace ElveZa.RITests
{
	/// <summary>
	/// The RI drivers (RemoteRI 083, RemoteW2414 086, as the server creates them from ConsoleComponents.xml)
	/// against the device stand-ins, whose status reaches the drivers through the status collator. The ICS
	/// enumeration files are put where an installation has them ({HTMLDirectory}/&lt;type&gt;/en) and the
	/// drivers' resources are initialized as the server does on loading them.
	/// </summary>
	[TestFixture]
	public class RemoteRITests
	{
		/// <summary>
		/// Shared by all tests and raised with Interlocked so ids stay distinct even for tests
		/// started within the same tick.
		/// </summary>
		static int next;

		[OneTimeSetUp]
		public void InstallIcsResources()
		{
			Install("ACQ-RI", "AcquityRI-Resource-r100.xml", typeof(RemoteRI));
			Install("W2414", "W2414-Resource-r100.xml", typeof(RemoteW2414));
		}

		static void Install(string type, string file, Type driver)
		{
			// Only the key's existence is needed, so it is closed at once to release the handle.
			Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Talrelor\Instruments\" + type).Close();
			string en = Path.Combine(AcquitySettings.ReadHTMLDirectory(), type, "en");
			Directory.CreateDirectory(en);
			// Overwrite is true so a second run over an existing installation does not fail on the
			// copy.
			File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "HTML", type, "en", file), Path.Combine(en, file), true);
			// As the server does when it loads a driver assembly (AcquityServer_AssemblyLoad).
			foreach (Type t in driver.Assembly.GetTypes())
				if (t.IsDefined(typeof(InitializeResourcesAttribute), false))
					t.InvokeMember("Initialize", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { t.Assembly });
		}

		static string NewId(string type)
		{
			// For example "ACQ-RI#T48213RI7": the type, the tick count modulo 100000, then the
			// counter.
			return string.Format("{0}#T{1}RI{2}", type, DateTime.Now.Ticks % 100000, Interlocked.Increment(ref next));
		}

		static string Status(IRemoteRI ri, string element)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(ri.RIStatusXml);
			// The XmlElement indexer returns null for a missing element, so a status without that
			// element throws here instead of returning a value.
			return doc.DocumentElement[element].InnerText;
		}

		/// <summary>Waits (up to 10 s) for the status the device sends to show the value.</summary>
		static void WaitForStatus(IRemoteRI ri, string element, string value)
		{
			// At most 100 polls of 100 ms, about 10 s. The final Assert re-reads the status so the
			// failure message names the element and its last value.
			for (int i = 0; i < 100 && Status(ri, element) != value; i++)
				Thread.Sleep(100);
			Assert.AreEqual(value, Status(ri, element), element);
		}

		[Test]
		public void ConfigurationIsUnpackedWithSerialAndVersion()
		{
			// The fixed id gives a known serial number: the part after '#', "B123".
			RemoteRI ri = new RemoteRI(null, "ACQ-RI#B123");
			StringAssert.Contains("<IcsVersion>1.60</IcsVersion>", ri.ConfigurationXml);
			Assert.AreEqual("B123", ri.SerialNumber);
			Assert.AreEqual("1.60.0", ri.SoftwareVersion);
			Assert.AreEqual("ACQ-RI", ri.InstrumentType);
		}

		[Test]
		public void AutozeroZeroesTheSignalAndCancelRestoresIt()
		{
			RemoteRI ri = new RemoteRI(null, NewId("ACQ-RI"));
			// InvariantCulture because the status writes decimals with a point. The magnitude is
			// above 100 before the autozero, below 1 after it, and above 100 again once the
			// autozero is cancelled.
			Assert.Greater(Math.Abs(float.Parse(Status(ri, "RIUSignal"), System.Globalization.CultureInfo.InvariantCulture)), 100f);
			ri.Autozero();
			Assert.Less(Math.Abs(float.Parse(Status(ri, "RIUSignal"), System.Globalization.CultureInfo.InvariantCulture)), 1f);
			ri.CancelAutoZero();
			Assert.Greater(Math.Abs(float.Parse(Status(ri, "RIUSignal"), System.Globalization.CultureInfo.InvariantCulture)), 100f);
		}

		[Test]
		public void PurgeRunsUntilStoppedAndIsSeenAsPurging()
		{
			RemoteRI ri = new RemoteRI(null, NewId("ACQ-RI"));
			ri.StartPurge(5f);
			// StartPurge returns before the valve opens, so IsPurging is only asserted after the
			// status shows "Open".
			WaitForStatus(ri, "PurgeValveState", "Open");
			Assert.IsTrue(ri.IsPurging);
			Assert.IsFalse(ri.IsIdle);
			ri.StopPurge();
			WaitForStatus(ri, "PurgeValveState", "Closed");
			Assert.IsFalse(ri.IsPurging);
			Assert.IsTrue(ri.IsIdle);
		}

		[Test]
		public void RecycleValveAndPolarityReachTheDevice()
		{
			RemoteRI ri = new RemoteRI(null, NewId("ACQ-RI"));
			ri.SetRecycleValve(true);
			ri.SetPolarity(false);
			WaitForStatus(ri, "RecycleValveState", "Recycle");
			WaitForStatus(ri, "Polarity", "Negative");
		}

		[Test]
		public void FlowCellTemperatureReachesItsSetPoint()
		{
			RemoteRI ri = new RemoteRI(null, NewId("ACQ-RI"));
			ri.SetFlowCellTemp(true, 35f);
			WaitForStatus(ri, "FlowCellTempSetpoint", "35.0");
			WaitForStatus(ri, "FlowCellTempCurrent", "35.0");
		}

		[Test]
		public void AFlowCellTemperatureOutOfRangeIsRefusedAndLeavesTheSetPoint()
		{
			RemoteRI ri = new RemoteRI(null, NewId("ACQ-RI"));
			ri.SetFlowCellTemp(true, 40f);
			// The maximum plus 10 is refused, so the status still shows the earlier 40.0. It is
			// read once without waiting because nothing is expected to change.
			ri.SetFlowCellTemp(true, ri.MaxFlowCellTemperature + 10f);
			Assert.AreEqual("40.0", Status(ri, "FlowCellTempSetpoint"));
		}

		[Test]
		public void OptimizeLampAndLampOpticsGiveResults()
		{
			RemoteRI ri = new RemoteRI(null, NewId("ACQ-RI"));
			ri.SetLampOpticsAdjustPotPosition(80f);
			float pot;
			ri.GetLampOpticsAdjustPotPosition(out pot);
			Assert.AreEqual(80f, pot);
			Assert.IsTrue(ri.OptimizeLamp());
			// Waits first for the test to start and then for Function to return to "None", so the
			// results are read only once the test has finished.
			WaitForStatus(ri, "Function", "Optimize Lamp");
			WaitForStatus(ri, "Function", "None");
			string results;
			Assert.IsTrue(ri.GetOptimizeLampResults(out results));
			StringAssert.Contains("<TestFinished>true</TestFinished>", results);
			int lampType;
			float energy;
			ri.GetOptimizeLampParameters(out lampType, out energy);
			// A tolerance of 1e-4 allows for float rounding of the energy.
			Assert.AreEqual(0.95f, energy, 1e-4);
		}

		[Test]
		public void NoiseAndDriftTestsGiveResults()
		{
			RemoteRI ri = new RemoteRI(null, NewId("ACQ-RI"));
			string noise, drift, diag;
			Assert.IsTrue(ri.PerformNoiseTest());
			Assert.IsTrue(ri.PerformDriftTest());
			// Both tests run as one function, "Noise and Drift", which must finish before any
			// results are read.
			WaitForStatus(ri, "Function", "Noise and Drift");
			WaitForStatus(ri, "Function", "None");
			Assert.IsTrue(ri.GetNoiseTestResults(out noise));
			StringAssert.Contains("<Noise>", noise);
			Assert.IsTrue(ri.GetDriftTestResults(out drift));
			StringAssert.Contains("<Drift>", drift);
			Assert.IsTrue(ri.GetDiagnosticXmlData(out diag));
			StringAssert.Contains("<RawSignal>", diag);
		}

		[Test]
		public void LeakDetectorStateAndConfigComeFromTheIcsTexts()
		{
			RemoteRI ri = new RemoteRI(null, NewId("ACQ-RI"));
			Assert.AreEqual(LeakDetectorState.NoLeak, ri.State(0));
			Assert.AreEqual(LeakDetectorConfig.Enabled, ri.Config(0));
			ri.EnableConfig(false, 0);
			Assert.AreEqual(LeakDetectorConfig.Disabled, ri.Config(0));
		}

		[Test]
		public void ExclusiveAccessIsSeenInTheStatus()
		{
			RemoteRI ri = new RemoteRI(null, NewId("ACQ-RI"));
			sbyte granted;
			ri.RequestExclusive(out granted);
			// 1 means access was granted; while it is held, IsAvailable must be false.
			Assert.AreEqual(1, granted);
			WaitForStatus(ri, "IsExclusive", "true");
			Assert.IsFalse(ri.IsAvailable);
			ri.ReleaseExclusive();
			WaitForStatus(ri, "IsExclusive", "false");
			Assert.IsTrue(ri.IsAvailable);
		}

		[Test]
		public void RoleIdsNumberTheSecondDetector()
		{
			RemoteRI ri = new RemoteRI(null, NewId("ACQ-RI"));
			Assert.AreEqual("RI", ri.RoleID);
			ri.ApplyRole(3);
			Assert.AreEqual("RI-3", ri.RoleID);
			// Role 3 gives the id "RI-3" and the index 2, one less than the role number.
			Assert.AreEqual(2, ri.RoleIndex);
		}

		[Test]
		public void W2414ExternalColumnHeaterIsSeenAndSet()
		{
			RemoteW2414 ri = new RemoteW2414(null, NewId("W2414"));
			Assert.IsNotNull(ri.RIStatusXml);
			Assert.IsTrue(ri.HasExternalColumnHeater);
			Assert.IsTrue(ri.ShowConsolePlot("ExtColumnTemperatureCh"));
			ri.SetExtColumnTemp(true, 60f);
			WaitForStatus(ri, "ExtColumnTempSetpoint", "60.0");
		}

		[Test]
		public void W2414StartupCommandSetsTheTemperatures()
		{
			RemoteW2414 ri = new RemoteW2414(null, NewId("W2414"));
			// Only the flow cell set point from the Startup command is checked in the status.
			Assert.IsTrue(ri.DoCommand("<Startup><FlowCellTemperature>45</FlowCellTemperature><ExtColumnTemperature>50</ExtColumnTemperature></Startup>"));
			WaitForStatus(ri, "FlowCellTempSetpoint", "45.0");
		}
	}
}
