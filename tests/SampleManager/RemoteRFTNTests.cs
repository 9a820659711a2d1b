/*
 * Tests the sample manager driver, RemoteRFTN, on its own. InstallIcsResources prepares the
 * registry key, the ICS enumeration file and the driver's resources, and ConsolerFTNTests reuses
 * it. Each test then creates a fresh driver with a unique ID and issues commands. It then polls
 * the driver's properties, or the autosampler status XML that Status parses, until the device's
 * reply shows the expected state. The plate folder and its files are shared with the console
 * tests.
 */
extern alias SM;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using ElveZa.Remote;
using Microsoft.Win32;
using NUnit.Framework;
using ServerLibEnum = SM::ElveZa.Remote.ServerLibEnum;
using SampleOrganizerAxis = SM::ElveZa.Remote.SampleOrganizerAxis;
using SampleOrganizerSensor = SM::ElveZa.Remote.SampleOrganizerSensor;

namespace ElveZa.SampleManagerTests
{
	/// <summary>
	/// The sample manager's driver (RemoteRFTN, as the server creates it from ConsoleComponents.xml) against the
	/// device stand-in, whose status reaches the driver through the status collator. The module's ICS enumeration
	/// file is put where an installation has it ({HTMLDirectory}/ACQ-rFTN/en) and the driver's resources are
	/// initialized as the server does on loading it.
	/// </summary>
	[TestFixture]
	public class RemoteRFTNTests
	{
		/// <summary>
		/// A process-wide counter that keeps driver IDs unique. Interlocked makes concurrent
		/// increments safe.
		/// </summary>
		static int next;

		[OneTimeSetUp]
		public void InstallIcsResources()
		{
			// Only the key's existence matters, so it is created and closed at once.
			Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Talrelor\Instruments\ACQ-rFTN").Close();
			string en = Path.Combine(AcquitySettings.ReadHTMLDirectory(), "ACQ-rFTN", "en");
			Directory.CreateDirectory(en);
			// Overwrites any earlier copy, so repeated runs succeed.
			File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "HTML", "ACQ-rFTN", "en", "AcquitySM-Resource-r100.xml"),
				Path.Combine(en, "AcquitySM-Resource-r100.xml"), true);
			// As the server does when it loads a driver assembly (AcquityServer_AssemblyLoad).
			foreach (Type t in typeof(RemoteRFTN).Assembly.GetTypes())
				if (t.IsDefined(typeof(InitializeResourcesAttribute), false))
					t.InvokeMember("Initialize", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { t.Assembly });
		}

		internal static RemoteRFTN Driver()
		{
			// Builds an ID such as "ACQ-rFTN#T4321S3": Ticks modulo 100000 after T, then the next
			// counter value after S. Two drivers created in the same tick still differ by their
			// counter.
			return new RemoteRFTN(null, string.Format("ACQ-rFTN#T{0}S{1}", DateTime.Now.Ticks % 100000, Interlocked.Increment(ref next)));
		}

		internal static string Status(RemoteCorerFTN sm, string element)
		{
			XmlDocument doc = new XmlDocument();
			// Parses a new snapshot of the status XML on each call. If the element is missing, the
			// indexer returns null and InnerText throws. Inside WaitFor that exception ends the
			// test instead of retrying.
			doc.LoadXml(sm.AutosamplerStatusXml);
			return doc.DocumentElement[element].InnerText;
		}

		/// <summary>
		/// Waits (up to 10 s) for the condition, which the status sent by the device makes true.
		/// </summary>
		internal static void WaitFor(Func<bool> condition)
		{
			// At most 100 sleeps of 100 ms, about 10 s. The condition is checked once more for the
			// assertion.
			for (int i = 0; i < 100 && !condition(); i++)
				Thread.Sleep(100);
			Assert.IsTrue(condition());
		}

		[Test]
		public void WashingTheNeedleRunsAndEndsIdle()
		{
			RemoteRFTN sm = Driver();
			// Waiting for idle first means that the busy state seen next can only come from the
			// wash command.
			WaitFor(() => sm.IsIdle);
			sm.WashNeedle(1);
			// Two waits in turn: first busy with Function "Wash Needle", then idle again with
			// Function "None".
			WaitFor(() => !sm.IsIdle && Status(sm, "Function") == "Wash Needle");
			WaitFor(() => sm.IsIdle && Status(sm, "Function") == "None");
		}

		[Test]
		public void PrimeRunsForItsTime()
		{
			RemoteRFTN sm = Driver();
			sm.PrimeAutosamplerDI(2, 2);
			WaitFor(() => !sm.IsIdle && Status(sm, "Function") == "Prime");
			WaitFor(() => sm.IsIdle);
		}

		[Test]
		public void TemperatureSetPointsComeBackInTheStatus()
		{
			RemoteRFTN sm = Driver();
			sm.SetColumnTemp(true, 40);
			sm.SetSampleTemp(true, 10);
			// Set points come back with one decimal, and the state reads "Controlling" while a
			// heater is on.
			WaitFor(() => Status(sm, "ColumnTempSetPointDegC") == "40.0" && Status(sm, "ColumnTempState") == "Controlling");
			// The measured temperatures are expected to reach the set points.
			WaitFor(() => Status(sm, "ColumnTemperatureDegC") == "40.0" && Status(sm, "SampleTemperatureDegC") == "10.0");
			sm.SetColumnTemp(false, 0);
			WaitFor(() => Status(sm, "ColumnTempState") == "Off");
		}

		[Test]
		public void BothTemperaturesAreSetTogetherOnAFreshDriver()
		{
			RemoteRFTN sm = Driver();
			// The same two set points, passed as strings in one call on a driver with no earlier
			// settings.
			sm.SetTemperature("40", "10");
			WaitFor(() => Status(sm, "ColumnTempSetPointDegC") == "40.0" && Status(sm, "SampleTempSetPointDegC") == "10.0");
		}

		[Test]
		public void ConfigurationIsUnpackedIntoTheModulesPresent()
		{
			RemoteRFTN sm = Driver();
			XmlDocument config = new XmlDocument();
			config.LoadXml(sm.AutosamplerConfig);
			// The configuration XML holds the IcsVersion. The properties below are read from the
			// same configuration.
			Assert.AreEqual("1.60", config.DocumentElement["IcsVersion"].InnerText);
			Assert.IsTrue(sm.HasColumnModule);
			Assert.AreEqual(ServerLibEnum.ColumnModuleType.CH30A_3, sm.ColumnModuleType);
			Assert.AreEqual(ServerLibEnum.ColumnModuleValveType.ColumnModuleValveType_Valve6Port_1, sm.ColumnModuleValveType);
			Assert.AreEqual(ServerLibEnum.ProductId.FTN_1, sm.ProductID);
			Assert.IsTrue(sm.HasPreHeater && sm.HasSampleHeaterCooler && sm.HasAspirationPump && sm.HasPressureXducer);
			Assert.AreEqual(4.0f, sm.MinColumnHeaterTemp);
			Assert.AreEqual(90.0f, sm.MaxColumnHeaterTemp);
		}

		[Test]
		public void LeakDetectorConfigThroughTheIcsTexts()
		{
			RemoteRFTN sm = Driver();
			// Disables only the lower sample detector. The others keep their settings, and Config
			// and State are indexed by the enum cast to int.
			sm.SetLeakDetectConfig(false, ServerLibEnum.LeakDetEnum.LowerSample);
			WaitFor(() => sm.Config((int)ServerLibEnum.LeakDetEnum.LowerSample) == LeakDetectorConfig.Disabled);
			Assert.AreEqual(LeakDetectorConfig.Enabled, sm.Config((int)ServerLibEnum.LeakDetEnum.UpperSample));
			Assert.AreEqual(LeakDetectorState.NoLeak, sm.State((int)ServerLibEnum.LeakDetEnum.Column));
		}

		[Test]
		public void RAxisCalibrationStoresTheOffsetsJogged()
		{
			RemoteRFTN sm = Driver();
			string results;
			Assert.IsTrue(sm.StartRCalibration());
			sm.JogForCalibrateR(ServerLibEnum.AxisToJog.RMT_JOG_R_AXIS, 0.5f);
			sm.JogForCalibrateR(ServerLibEnum.AxisToJog.RMT_JOG_T_AXIS, -0.25f);
			sm.CalibrateR();
			Assert.IsTrue(sm.GetCalibrateRResults(out results));
			// Both jogs come back as offsets with two decimals: R 0.5 becomes "0.50" and T -0.25
			// becomes "-0.25".
			StringAssert.Contains("<Passed>true</Passed><ROffset>0.50</ROffset><TOffset>-0.25</TOffset>", results);
			// A needle jogged past the target's reach does not calibrate: the offsets stay.
			sm.StartRCalibration();
			// A 6 jog on R is expected to fail. ROffset then still reads the 0.50 stored by the
			// passing run.
			sm.JogForCalibrateR(ServerLibEnum.AxisToJog.RMT_JOG_R_AXIS, 6);
			sm.CalibrateR();
			sm.GetCalibrateRResults(out results);
			StringAssert.Contains("<Passed>false</Passed><ROffset>0.50</ROffset>", results);
		}

		[Test]
		public void NeedleZCalibration()
		{
			RemoteRFTN sm = Driver();
			string results;
			sm.StartZCalibration();
			// Jogging waits until the device reports the calibration function.
			WaitFor(() => Status(sm, "Function") == "Calibrate");
			sm.JogForCalibrateZ(1.25f);
			sm.CalibrateZ();
			Assert.IsTrue(sm.GetCalibrateZResults(out results));
			StringAssert.Contains("<Passed>true</Passed><ZOffset>1.25</ZOffset>", results);
			// After CalibrateZ the device returns to idle by itself.
			WaitFor(() => sm.IsIdle);
		}

		[Test]
		public void MotorAndValveMovesReachTheDevice()
		{
			RemoteRFTN sm = Driver();
			sm.ZMoveDiag(ServerLibEnum.MotorLocations.Down);
			sm.SetInjectValvePosition(ServerLibEnum.InjectValvePosition.Inject);
			sm.SetSampleSyringeValvePosition(ServerLibEnum.SampleSyringeValvePosition.SAMPLESYRINGE_NEEDLE);
			// The sensors come back as "true" or "false" strings, and the valve states come back
			// as the texts checked here.
			WaitFor(() => Status(sm, "ZaxisHomeSensor") == "false" && Status(sm, "InjectionValveState") == "Inject"
				&& Status(sm, "SampleSyrValveState") == "Needle");
			sm.ZMoveDiag(ServerLibEnum.MotorLocations.Up);
			WaitFor(() => Status(sm, "ZaxisHomeSensor") == "true");
		}

		[Test]
		public void TheStartupCommandSetsTheTemperatures()
		{
			RemoteRFTN sm = Driver();
			// A Startup command that carries a sample temperature of 8.00 sets it as the set point
			// ("8.0") and starts controlling.
			sm.DoCommand("<Startup><SampleTemperature>8.00</SampleTemperature></Startup>");
			WaitFor(() => Status(sm, "SampleTempSetPointDegC") == "8.0" && Status(sm, "SampleTempState") == "Controlling");
		}

		[Test]
		public void PlateSetupWritesTheBedLayout()
		{
			RemoteRFTN sm = Driver();
			string plates = Directory.CreateDirectory(Path.Combine(AcquitySettings.InstrumentsDirectory, "Plates")).FullName;
			File.WriteAllText(Path.Combine(plates, "Current Plate Setup.xml"), "<PlateSetup />");
			File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "Plates", "96 well.plate"), Path.Combine(plates, "96 well.plate"), true);
			// The first look at the module's plate setup copies the system's.
			Assert.AreEqual("HorizontalDiscontinuous", sm.PlateTraversal);
			CollectionAssert.Contains(sm.GetPlateNames(), "96 well");
			sm.SetPlateNames(new Dictionary<int, string> { { 2, "96 well" } });
			XmlDocument layout = new XmlDocument();
			layout.LoadXml(sm.BedLayout);
			// The plate's Position is the dictionary key given to SetPlateNames.
			Assert.AreEqual("2", layout.SelectSingleNode("/BedLayout/Plates/Plate/Position").InnerText);
			// The numbering order reaches every plate of the layout.
			sm.PlateTraversal = "VerticalContinuous";
			layout.LoadXml(sm.BedLayout);
			Assert.AreEqual("VerticalContinuous", layout.SelectSingleNode("//PlateTraversal").InnerText);
		}

		[Test]
		public void SampleOrganizerShelvesAndPlateTransfer()
		{
			RemoteRFTN sm = Driver();
			// A driver has an elevator only once an organizer ID has been set.
			Assert.IsFalse(sm.HasElevator);
			sm.SetSampleOrganizerID("SO1234", "10.0.0.9");
			Assert.IsTrue(sm.HasElevator);
			sm.ScanSampleOrganizer(true);
			// A scan reports "Scanning" and then "Not Active" once it ends.
			WaitFor(() => Status(sm, "ElevFunctionTextID") == "Scanning");
			WaitFor(() => Status(sm, "ElevFunctionTextID") == "Not Active");
			XmlDocument plates = new XmlDocument();
			plates.LoadXml(sm.PlateStatus);
			// The plate height of the row with LEDIndex 4 is read from the plate status.
			Assert.AreEqual("14.5", plates.SelectSingleNode("//Plates/PlateRow[LEDIndex='4']/PlateHeight").InnerText);
			// Plate number 7 is the shelf of LED 4 (its plate position 5, shown + 2).
			sm.GetSampleOrganizerPlate(7);
			// ElevPlateNumInAS1 shows the number of the plate that was fetched, and "0" once it is
			// put back.
			WaitFor(() => Status(sm, "ElevPlateNumInAS1") == "7");
			sm.PutSampleOrganizerPlate();
			WaitFor(() => Status(sm, "ElevPlateNumInAS1") == "0");
			sm.MoveSampleOrganizerAxis(SampleOrganizerAxis.YAxis, SampleOrganizerSensor.Away);
			WaitFor(() => Status(sm, "ETSAwaySensor") == "true");
		}

		[Test]
		public void EcordColumnCommentAndFile()
		{
			RemoteRFTN sm = Driver();
			string comment;
			sm.SetSmartColumnUserComment("flushed with methanol");
			sm.GetSmartColumnUserComment(out comment);
			Assert.AreEqual("flushed with methanol", comment);
			StringAssert.Contains("<ColumnName>", sm.SmartColumnManufacturingData);
			byte[] zip = sm.ReadSmartColumnManufacturingDataFile();
			// The file's bytes start with "PK", which is how a ZIP archive begins.
			Assert.AreEqual((byte)'P', zip[0]);
			Assert.AreEqual((byte)'K', zip[1]);
		}
	}
}
