using System;
using System.IO;
using System.Threading;
using System.Xml;
using Microsoft.Win32;
using NUnit.Framework;

namespace ElveZa.ServerTests.WPC
{
	/// <summary>
	/// The WPC driver (RemoteWPC, as the server creates it from ConsoleComponents.xml) against the pump system's
	/// stand-in, whose status reaches the driver through the status collator. The installation's registry holds
	/// the pump configuration (WPrep\Configurations\WBGM_1: a W2525 pump, a pump of another kind and a fluidic organizer) and the WPC's
	/// ICS enumeration file lies where an installation has it ({HTMLDirectory}/WPC/en).
	/// </summary>
	[TestFixture]
	public class RemoteWPCTests
	{
		const string Configurations = @"Software\Talrelor\Instruments\WPrep\Configurations";
		static int next;

		[OneTimeSetUp]
		public static void InstallWPC()
		{
			Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Talrelor\Instruments\WPC").Close();
			using (RegistryKey bgm = Registry.LocalMachine.CreateSubKey(Configurations + @"\WBGM_1\BGM1"))
				bgm.SetValue("", "W2525_1");
			// A second pump place held by another kind of pump, which neither counts as a WPC module nor shows.
			using (RegistryKey bgm = Registry.LocalMachine.CreateSubKey(Configurations + @"\WBGM_1\BGM2"))
				bgm.SetValue("", "ACQ-QSM_2");
			Registry.LocalMachine.CreateSubKey(Configurations + @"\WBGM_1\CFO").Close();
			using (RegistryKey pump = Registry.LocalMachine.CreateSubKey(Configurations + @"\W2525_1"))
			{
				pump.SetValue("Model", "W2525");
				pump.SetValue("Name", "Binary Pump-1");
			}
			string en = Path.Combine(AcquitySettings.ReadHTMLDirectory(), "WPC", "en");
			Directory.CreateDirectory(en);
			File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "HTML", "WPC", "en", "WPC-Resource-r100.xml"),
				Path.Combine(en, "WPC-Resource-r100.xml"), true);
			// As the server does when it loads a driver assembly (AcquityServer_AssemblyLoad).
			foreach (Type t in typeof(RemoteWPC).Assembly.GetTypes())
				if (t.IsDefined(typeof(InitializeResourcesAttribute), false))
					t.InvokeMember("Initialize", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { t.Assembly });
		}

		static RemoteWPC Driver()
		{
			return new RemoteWPC(null, string.Format("WPC#T{0}W{1}", DateTime.Now.Ticks % 100000, Interlocked.Increment(ref next)));
		}

		static string Status(RemoteWPC wpc, string module, string element)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(wpc.PumpStatusXml);
			XmlElement e = module == null ? doc.DocumentElement : doc.DocumentElement[module];
			return e[element].InnerText;
		}

		/// <summary>
		/// Waits (up to 10 s) for the condition, which the status sent by the device makes true.
		/// </summary>
		static void WaitFor(Func<bool> condition)
		{
			for (int i = 0; i < 100 && !condition(); i++)
				Thread.Sleep(100);
			Assert.IsTrue(condition());
		}

		[Test]
		public void FlowOnReachesThePumpAndItsFlowAndPressureComeBack()
		{
			RemoteWPC wpc = Driver();
			wpc.FlowRate(true);
			WaitFor(() => Status(wpc, "BGM1", "Flow") == "0.500000");
			Assert.AreEqual("1500.000000", Status(wpc, "BGM1", "Pressure"));
			wpc.FlowRate(false);
			WaitFor(() => Status(wpc, "BGM1", "Pressure") == "0.000000");
		}

		[Test]
		public void TheStopPumpCommandStopsTheFlow()
		{
			RemoteWPC wpc = Driver();
			wpc.FlowRate(true);
			WaitFor(() => Status(wpc, "BGM1", "State") == "Flowing");
			Assert.IsTrue(wpc.DoCommand("<StopPump/>"));
			WaitFor(() => Status(wpc, "BGM1", "Flow") == "0.000000");
			Assert.IsFalse(wpc.DoCommand("<StartPump/>"));
		}

		[Test]
		public void TheConfigurationComesFromTheRegistryAndTheInstrument()
		{
			RemoteWPC wpc = Driver();
			Assert.AreEqual(2, wpc.ModuleCount);
			StringAssert.Contains("<IcsVersion>1.60</IcsVersion>", wpc.ConfigurationXml);
			StringAssert.StartsWith("T", wpc.SerialNumber);
			Assert.AreEqual("1.60", wpc.SoftwareVersion);
			Assert.AreEqual("WPC", wpc.InstrumentType);
		}

		[Test]
		public void TheStatusIsReadThroughTheIcsTexts()
		{
			RemoteWPC wpc = Driver();
			WaitFor(() => wpc.IsOnLine && wpc.IsIdle);
			Assert.AreEqual("mL/min", Status(wpc, null, "FlowUnits"));
			Assert.IsFalse(wpc.IsPumpPriming);
			Assert.IsTrue(wpc.IsAvailable);
		}

		[Test]
		public void AnExclusivePumpIsNotAvailable()
		{
			RemoteWPC wpc = Driver();
			sbyte granted;
			wpc.RequestExclusive(out granted);
			Assert.AreEqual(1, granted);
			WaitFor(() => wpc.IsExclusive && !wpc.IsAvailable);
			wpc.ReleaseExclusive();
			WaitFor(() => wpc.IsAvailable);
		}

		[Test]
		public void RolesFollowTheModelOfTheConfiguration()
		{
			RemoteWPC wpc = Driver();
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Configurations + "\\" + wpc.Name))
				key.SetValue("Model", "X");
			wpc.ApplyRole(3);
			Assert.AreEqual("XQ-3", wpc.RoleID);
			Assert.AreEqual(2, wpc.RoleIndex);
			wpc.ApplyRole(1);
			Assert.AreEqual("XQ", wpc.RoleID);
			Registry.LocalMachine.DeleteSubKey(Configurations + "\\" + wpc.Name);
		}
	}
}
