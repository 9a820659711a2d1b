/*
 * Runs the SFC module's driver against its device and checks commands by the status XML the driver
 * reports. The one-time setup creates the module's registry key, copies its ICS enumeration file
 * under the HTML directory, and runs every resource initializer in the driver assembly, as the RI
 * tests do. Driver() gives each test a distinct instrument id. WaitFor polls because the device's
 * replies arrive after a command returns, so conditions are asserted only once the status has had
 * time to change.
 */
extern alias SFC;
using System;
using System.IO;
using System.Threading;
using System.Xml;
using ElveZa.Remote;
using Microsoft.Win32;
using NUnit.Framework;
using ServerLibEnum = SFC::ElveZa.Remote.ServerLibEnum;

namespace ElveZa.SFCTests
{
	/// <summary>
	/// The CO2 / SFC module's driver (RemoteSFC, as the server creates it from ConsoleComponents.xml) against the
	/// device stand-in, whose status reaches the driver through the status collator. The module's ICS enumeration
	/// file is put where an installation has it ({HTMLDirectory}/ACQ-CCM/en) and the driver's resources are
	/// initialized as the server does on loading it.
	/// </summary>
	[TestFixture]
	public class RemoteSFCTests
	{
		/// <summary>
		/// Raised with Interlocked so two drivers made within the same tick still get different
		/// ids.
		/// </summary>
		static int next;

		[OneTimeSetUp]
		public void InstallIcsResources()
		{
			Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Talrelor\Instruments\ACQ-CCM").Close();
			string en = Path.Combine(AcquitySettings.ReadHTMLDirectory(), "ACQ-CCM", "en");
			Directory.CreateDirectory(en);
			File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "HTML", "ACQ-CCM", "en", "AcquityCCM-Resource-r100.xml"),
				Path.Combine(en, "AcquityCCM-Resource-r100.xml"), true);
			// As the server does when it loads a driver assembly (AcquityServer_AssemblyLoad).
			foreach (Type t in typeof(RemoteSFC).Assembly.GetTypes())
				if (t.IsDefined(typeof(InitializeResourcesAttribute), false))
					t.InvokeMember("Initialize", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { t.Assembly });
		}

		internal static RemoteSFC Driver()
		{
			// For example "ACQ-CCM#T48213C4": the type, the tick count modulo 100000, then the
			// counter.
			return new RemoteSFC(null, string.Format("ACQ-CCM#T{0}C{1}", DateTime.Now.Ticks % 100000, Interlocked.Increment(ref next)));
		}

		internal static string Status(RemoteCoreSFC sfc, string element)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(sfc.SFCManagerStatusXml);
			// A status without the element throws here, because the XmlElement indexer returns
			// null.
			return doc.DocumentElement[element].InnerText;
		}

		/// <summary>
		/// Waits (up to 10 s) for the condition, which the status sent by the device makes true.
		/// </summary>
		internal static void WaitFor(Func<bool> condition)
		{
			// At most 100 tries 100 ms apart, about 10 s, then one last check whose failure fails
			// the test.
			for (int i = 0; i < 100 && !condition(); i++)
				Thread.Sleep(100);
			Assert.IsTrue(condition());
		}

		[Test]
		public void PressureSetPointAndStateComeBackInTheStatus()
		{
			RemoteSFC sfc = Driver();
			// 1 turns pressure control on at 2000; SetPressure(0, 0) later turns it off again.
			sfc.SetPressure(1, 2000);
			WaitFor(() => Status(sfc, "PressureControlActive") == "On" && Status(sfc, "PressureSetpoint") == "2000.0");
			WaitFor(() => Status(sfc, "PressureMeasurement") == "2000.0");
			sfc.SetPressure(0, 0);
			WaitFor(() => Status(sfc, "PressureControlActive") == "Off");
		}

		[Test]
		public void ValveStatesReachTheDevice()
		{
			RemoteSFC sfc = Driver();
			sfc.SetVentValveState(ServerLibEnum.VentValveStatesEnum.RMT_VV_VENTED);
			sfc.SetInjectorValvePosition(ServerLibEnum.AuxValvePositionEnum.RMT_AUXVALVE_VENT);
			sfc.SetCO2ShutoffValvePosition(ServerLibEnum.CO2ValveStatesEnum.RMT_C02V_CLOSED);
			WaitFor(() => Status(sfc, "VentValveState") == "Vented" && Status(sfc, "AuxValvePosition") == "System"
				&& Status(sfc, "CO2ValveState") == "Closed");
			// No CO2: the inlet pressure is low and the regulator's pressure falls.
			Assert.AreEqual("Low", Status(sfc, "InletPressureState"));
			// The measured pressure falls only over time, so it is waited for, whereas the inlet
			// state above is already Low.
			WaitFor(() => Status(sfc, "PressureMeasurement") == "0.0");
		}

		[Test]
		public void HeaterAndBprPower()
		{
			RemoteSFC sfc = Driver();
			sfc.SetHeaterControl(true);
			sfc.SetBPRPower(40);
			// The duty cycle of 40 reads back as "40.0".
			WaitFor(() => Status(sfc, "HeaterControlActive") == "On" && Status(sfc, "SolenoidDutyCyclePercentPower") == "40.0");
		}

		[Test]
		public void HealthTestResultsFollowTheCO2Valve()
		{
			RemoteSFC sfc = Driver();
			string results;
			// With the CO2 valve open the power test passes; after the valve is closed a second
			// run reports false.
			Assert.IsTrue(sfc.HealthTest());
			Assert.IsTrue(sfc.GetHealthTestResults(out results));
			StringAssert.Contains("<PowerTestPass>true</PowerTestPass>", results);
			sfc.SetCO2ShutoffValvePosition(ServerLibEnum.CO2ValveStatesEnum.RMT_C02V_CLOSED);
			// The second run's return values are not checked; only the contents of the results
			// decide the test.
			sfc.HealthTest();
			sfc.GetHealthTestResults(out results);
			StringAssert.Contains("<PowerTestPass>false</PowerTestPass>", results);
		}

		[Test]
		public void DiagModeAndResetAreShownAsTheStatusFunction()
		{
			RemoteSFC sfc = Driver();
			sfc.SetSFCDiagMode();
			WaitFor(() => Status(sfc, "FunctionTextID") == "Diagnostic Mode");
			sfc.ResetSFCManager();
			// After the reset the function reads "Not Active" and the driver counts as idle.
			WaitFor(() => Status(sfc, "FunctionTextID") == "Not Active");
			Assert.IsTrue(sfc.IsIdle);
		}

		[Test]
		public void ConfigurationIsUnpacked()
		{
			RemoteSFC sfc = Driver();
			// SetSerialNumber is expected to return true and to change SerialNumber at once, with
			// no wait for status.
			Assert.IsTrue(sfc.SetSerialNumber("SN1234"));
			Assert.AreEqual("SN1234", sfc.SerialNumber);
			StringAssert.StartsWith("1.60", sfc.SoftwareVersion);
			Assert.AreEqual("ACQ-CCM", sfc.InstrumentType);
		}

		[Test]
		public void LeakDetectorConfigThroughTheIcsTexts()
		{
			RemoteSFC sfc = Driver();
			sfc.EnableConfig(false, 0);
			// The driver's Config and the status text must both show the change before the test
			// moves on.
			WaitFor(() => sfc.Config(0) == LeakDetectorConfig.Disable && Status(sfc, "LeakDetectorConfig") == "Disabled");
			sfc.EnableConfig(true, 0);
			WaitFor(() => sfc.Config(0) == LeakDetectorConfig.Enable);
			Assert.AreEqual(LeakDetectorState.NoLeak, sfc.State(0));
		}

		[Test]
		public void ExclusiveAccessIsShownInTheStatus()
		{
			RemoteSFC sfc = Driver();
			sbyte granted;
			sfc.RequestExclusive(out granted);
			Assert.AreEqual(1, granted);
			WaitFor(() => sfc.IsExclusive && !sfc.IsAvailable);
			sfc.ReleaseExclusive();
			WaitFor(() => !sfc.IsExclusive);
		}

		[Test]
		public void RolesFollowTheRoleNumber()
		{
			RemoteSFC sfc = Driver();
			sfc.ApplyRole(3);
			Assert.AreEqual(2, sfc.RoleIndex);
			Assert.AreEqual("CCM-3", sfc.RoleID);
			// With the serial number cleared, the default role name is expected to be the
			// ProductName set just before.
			sfc.ProductName = "SFC Manager";
			sfc.SetSerialNumber("");
			Assert.AreEqual("SFC Manager", sfc.DefaultRoleName);
		}

		[Test]
		public void AnEmptyIdLeavesTheDriverWithoutDevice()
		{
			// An empty id makes a driver that still answers calls. Exclusive access is refused (0)
			// and it reports no instrument type.
			RemoteSFC sfc = new RemoteSFC(null, "");
			sbyte granted;
			sfc.RequestExclusive(out granted);
			Assert.AreEqual(0, granted);
			Assert.IsNull(sfc.InstrumentType);
		}
	}
}
