/*
 * Drives a RemoteISM driver directly against its device and checks each command through the
 * driver's flags or through elements of the pump status XML. InstallIcsFile, Driver, Status and
 * WaitFor are internal so that the console fixture can reuse them. Because status arrives
 * asynchronously, almost every check after a command is polled.
 */
extern alias ISM;
using System;
using System.IO;
using System.Threading;
using System.Xml;
using ElveZa.Remote;
using Microsoft.Win32;
using MisaFen;
using NUnit.Framework;
using ServerLibEnum = ISM::ElveZa.Remote.ServerLibEnum;

namespace ElveZa.ISMTests
{
	/// <summary>
	/// The ISM pump's driver (RemoteISM, as the server creates it from ConsoleComponents.xml) against the device
	/// stand-in, whose status reaches the driver through the status collator. The pump's ICS enumeration file is put
	/// where an installation has it ({HTMLDirectory}/ACQ-ISM/en) and the driver's resources are initialized as the
	/// server does on loading it.
	/// </summary>
	[TestFixture]
	public class RemoteISMTests
	{
		/// <summary>
		/// Changed only through Interlocked.Increment, so ids stay unique even across fixtures that
		/// call Driver.
		/// </summary>
		static int next;
		/// <summary>A part of every instrument id of this run, so that runs side by side keep to their own status files.</summary>
		internal static readonly string Run = (DateTime.Now.Ticks % 100000).ToString();

		[OneTimeSetUp]
		public void InstallIcsResources()
		{
			InstallIcsFile();
			foreach (Type t in typeof(RemoteISM).Assembly.GetTypes())
				if (t.IsDefined(typeof(InitializeResourcesAttribute), false))
					t.InvokeMember("Initialize", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { t.Assembly });
		}

		internal static void InstallIcsFile()
		{
			// File.Copy overwrites, so the console fixture's second call just replaces the file.
			Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Talrelor\Instruments\ACQ-ISM").Close();
			string en = Path.Combine(AcquitySettings.ReadHTMLDirectory(), "ACQ-ISM", "en");
			Directory.CreateDirectory(en);
			File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "HTML", "ACQ-ISM", "en", "AcquityISM-Resource-r100.xml"),
				Path.Combine(en, "AcquityISM-Resource-r100.xml"), true);
		}

		internal static RemoteISM Driver()
		{
			// For run 4711 and the second call the id is ACQ-ISM#T4711I2, and the part after '#'
			// becomes the serial number.
			return new RemoteISM(null, string.Format("ACQ-ISM#T{0}I{1}", Run, Interlocked.Increment(ref next)));
		}

		internal static string Status(RemoteCoreISM ism, string element)
		{
			XmlDocument doc = new XmlDocument();
			// Takes RemoteCoreISM, so any driver deriving from it can be read; a missing element
			// makes InnerText throw.
			doc.LoadXml(ism.PumpStatusXml);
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
		public void FlowIsSetAndStopped()
		{
			RemoteISM ism = Driver();
			// The rate comes first, then the four composition percentages for A to D; here all of
			// it is A, as CompositionA 100.0 shows.
			ism.SetFlow(0.8f, 100, 0, 0, 0);
			WaitFor(() => Status(ism, "Flow") == "0.800" && Status(ism, "CompositionA") == "100.0");
			Assert.IsTrue(ism.IsFlowing);
			// StopPump answers at once, but the flow reaches 0.000 only later, so IsFlowing is
			// read after the wait.
			Assert.IsTrue(ism.StopPump());
			WaitFor(() => Status(ism, "Flow") == "0.000");
			Assert.IsFalse(ism.IsFlowing);
		}

		[Test]
		public void WetPrimeAndSealWashPrime()
		{
			RemoteISM ism = Driver();
			// True at index 1 of the six lines sends valve A to position 2: the position is the
			// index plus one.
			ism.PrimePump(1, new bool[] { false, true, false, false, false, false }, false);
			WaitFor(() => ism.IsPumpPriming && ism.IsInterruptableFunction);
			Assert.AreEqual("2", Status(ism, "SolventSelectionValveAPosition"));
			ism.StopPump();
			WaitFor(() => !ism.IsPumpPriming && ism.IsIdle);

			ism.PrimePump(1, new bool[6], true);
			WaitFor(() => ism.IsSealWashPumpPriming);
			// With no line chosen only the seal wash primed; turning the seal wash off ends that
			// prime and stops its pump.
			ism.SetSealWash(false);
			WaitFor(() => !ism.IsSealWashPumpPriming && Status(ism, "SealWashPumpState") == "Off");
		}

		[Test]
		public void ManualPlungerMovesTheChosenHead()
		{
			RemoteISM ism = Driver();
			ism.MovePlunger(ServerLibEnum.ISM_PLUNGERS.ISM_PLUNGER_ACCUMULATOR, ServerLibEnum.ISM_PLUNGER_DIRECTIONS.ISM_PLUNGER_DIRECTION_BACKWARD);
			WaitFor(() => Status(ism, "AccumulatorPlungerPosition") == "40");
			// The primary still reading 50 shows that only the chosen head moved.
			Assert.AreEqual("50", Status(ism, "PrimaryPlungerPosition"));
		}

		[Test]
		public void LeakTestRunsAndLeavesItsResults()
		{
			RemoteISM ism = Driver();
			// The 10000 passed first comes back as AccPressureMax in the results.
			Assert.IsTrue(ism.PerformLeakTest(10000, ServerLibEnum.ISM_SOLVENTS.ISM_SOLVENT_A,
				ServerLibEnum.ISM_SOLVENT_SELECTION_VALVE_POSITIONS.ISM_SOLVENT_SELECTION_VALVE_POSITION_FIRST, 0,
				ServerLibEnum.ISM_LEAK_TEST_END_POINTS.ISM_LEAK_TEST_END_POINT_VENT_VALVE, 2));
			// Two waits: first that the leak test runs, then that it is over, so the results read
			// below come from a finished test.
			WaitFor(() => Status(ism, "Function") == "Leak Test" && !ism.IsIdle);
			WaitFor(() => ism.IsIdle);
			string results;
			Assert.IsTrue(ism.GetLeakTestResults(out results));
			StringAssert.Contains("<AccCompressResult>Passed compress accumulator</AccCompressResult>", results);
			StringAssert.Contains("<AccPressureMax>10000</AccPressureMax>", results);
		}

		[Test]
		public void NoFlowShutdownAndPerformanceData()
		{
			RemoteISM ism = Driver();
			Assert.IsTrue(ism.SetNoFlowShutdownConfiguration(30));
			int minutes;
			Assert.IsTrue(ism.GetNoFlowShutdownConfiguration(out minutes));
			Assert.AreEqual(30, minutes);
			ism.SetVentValvePosition(ServerLibEnum.ISM_VENT_VALVE_STATES.ISM_VENT_VALVE_STATE_VENT_POSITION);
			string data;
			Assert.IsTrue(ism.GetDiagnosticData(out data));
			StringAssert.Contains("Vent valve cycles: 1", data);
		}

		[Test]
		public void VentValvePositionComesBackForTheSchematic()
		{
			RemoteISM ism = Driver();
			ism.SetVentValvePosition(ServerLibEnum.ISM_VENT_VALVE_STATES.ISM_VENT_VALVE_STATE_CLOSED_POSITION);
			WaitFor(() => Status(ism, "VentValveState") == "Closed");
			// A position that is no valve position is not sent.
			ism.SetVentValvePosition(ServerLibEnum.ISM_VENT_VALVE_STATES.ISM_VENT_VALVE_STATE_MOVING);
			// Nothing comes back to wait for, so the test sleeps 1.5 s and then checks that the
			// valve still reads Closed.
			Thread.Sleep(1500);
			Assert.AreEqual("Closed", Status(ism, "VentValveState"));
		}

		[Test]
		public void ConfigurationIsUnpacked()
		{
			RemoteISM ism = Driver();
			Assert.AreEqual(ism.Name.Substring(ism.Name.IndexOf('#') + 1), ism.SerialNumber);
			Assert.AreEqual("1.60.20", ism.SoftwareVersion);
			Assert.IsTrue(ism.HasDegasser);
			Assert.IsFalse(ism.HasIntelligentIntakeValve);
			StringAssert.Contains("<IcsVersion>1.60</IcsVersion>", ism.ConfigurationXml);
			Assert.AreEqual("ACQ-ISM", ism.InstrumentType);
		}

		[Test]
		public void HighPressureLimitFromTheRegistryStopsTheFlowWithAnError()
		{
			RemoteISM ism = Driver();
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Talrelor\Instruments\ACQ-ISM\Configurations\" + ism.Name))
				key.SetValue("HighPressureLimit", "2000");
			// HighPressureLimit is in the driver's unit; dividing by PressureConversionFactor
			// gives back the 2000 written, within 0.5.
			Assert.AreEqual(2000f, ism.HighPressureLimit / (float)Globals.PressureConversionFactor, 0.5f);
			// 1 mL/min gives 4000 psi on this column.
			ism.SetFlow(1.0f, 100, 0, 0, 0);
			// The pressure this flow gives is twice the limit, so the device stops the flow and
			// flags an error until ResetPump.
			WaitFor(() => ism.IsError);
			Assert.AreEqual("0.000", Status(ism, "Flow"));
			ism.ResetPump();
			WaitFor(() => ism.IsIdle && !ism.IsError);
		}

		[Test]
		public void StartupCommandPrimesTheLinesItNames()
		{
			RemoteISM ism = Driver();
			// PrimeA3 sends valve A to position 3; the seal wash is not named and does not prime,
			// and DoCommand returns false for an element it does not know.
			Assert.IsTrue(ism.DoCommand("<Startup><PrimeA3/><PrimeTime>0.50</PrimeTime></Startup>"));
			WaitFor(() => ism.IsPumpPriming);
			Assert.AreEqual("3", Status(ism, "SolventSelectionValveAPosition"));
			Assert.IsFalse(ism.IsSealWashPumpPriming);
			Assert.IsFalse(ism.DoCommand("<Unknown/>"));
			ism.StopPump();
		}

		[Test]
		public void FlowXmlSetsFlowAndValvePositions()
		{
			RemoteISM ism = Driver();
			// All nine elements are applied; reading FlowXml back writes the flow with three
			// decimals, so 0.25 becomes 0.250.
			ism.FlowXml = "<ISMFlow><Flow>0.25</Flow><CompositionA>100</CompositionA><CompositionB>0</CompositionB><CompositionC>0</CompositionC>" +
				"<CompositionD>0</CompositionD><SolventSelectionValveAPosition>4</SolventSelectionValveAPosition><SolventSelectionValveBPosition>0</SolventSelectionValveBPosition>" +
				"<SolventSelectionValveCPosition>0</SolventSelectionValveCPosition><SolventSelectionValveDPosition>0</SolventSelectionValveDPosition></ISMFlow>";
			WaitFor(() => Status(ism, "SolventSelectionValveAPosition") == "4" && Math.Abs(ism.Rate - 0.25f) < 0.001f);
			StringAssert.Contains("<Flow>0.250</Flow>", ism.FlowXml);
			ism.StopPump();
		}

		[Test]
		public void LeakSensorStateAndConfigurationAreReadByTheirIcsTexts()
		{
			RemoteISM ism = Driver();
			WaitFor(() => ism.IsOnLine);
			Assert.AreEqual(LeakDetectorState.NoLeak, ism.State(0));
			Assert.AreEqual(LeakDetectorConfig.Enabled, ism.Config(0));
			ism.EnableConfig(false, 0);
			// The new config comes back through the status, so it is polled here, unlike in the
			// ELSD driver, where it holds at once.
			WaitFor(() => ism.Config(0) == LeakDetectorConfig.Disabled);
		}
	}
}
