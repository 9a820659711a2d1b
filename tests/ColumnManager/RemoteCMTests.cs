using System;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Xml;
using ElveZa.Remote;
using Microsoft.Win32;
using NUnit.Framework;

namespace ElveZa.ColumnManagerTests
{
	/// <summary>
	/// The column manager driver (RemoteCMAMT, as the server creates it from ConsoleComponents.xml)
	/// against the device stand-in, whose status reaches the driver through the status collator.
	/// The CM's ICS enumeration file is put where an installation has it ({HTMLDirectory}/ACQ-CM/en) and
	/// the driver's resources are initialized as the server does on loading it.
	/// </summary>
	[TestFixture]
	public class RemoteCMTests
	{
		static int next;

		[OneTimeSetUp]
		public void InstallIcsResources()
		{
			Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Talrelor\Instruments\ACQ-CM").Close();
			string en = Path.Combine(AcquitySettings.ReadHTMLDirectory(), "ACQ-CM", "en");
			Directory.CreateDirectory(en);
			File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "HTML", "ACQ-CM", "en", "AcquityCM-Resource-r100.xml"),
				Path.Combine(en, "AcquityCM-Resource-r100.xml"), true);
			// As the server does when it loads a driver assembly (AcquityServer_AssemblyLoad).
			foreach (Type t in typeof(RemoteCMAMT).Assembly.GetTypes())
				if (t.IsDefined(typeof(InitializeResourcesAttribute), false))
					t.InvokeMember("Initialize", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { t.Assembly });
		}

		/// <summary>
		/// A driver for a new instrument id; its stand-in hardware comes from the registry values given.
		/// </summary>
		static RemoteCMAMT Driver(string type = null, int columns = 0)
		{
			string id = string.Format("ACQ-CM#T{0}CM{1}", DateTime.Now.Ticks % 100000, Interlocked.Increment(ref next));
			if (type != null)
			{
				using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Talrelor\Instruments\ACQ-CM\Configurations\" + id))
				{
					key.SetValue("ColumnManagerType", type);
					key.SetValue("NumColumns", columns);
				}
			}
			return new RemoteCMAMT(null, id);
		}

		static string Status(RemoteCoreCM cm, string element)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(cm.ColumnManagerStatusXml);
			return doc.DocumentElement[element].InnerText;
		}

		/// <summary>
		/// Waits (up to 10 s) for the status the device sends to show the value.
		/// </summary>
		static void WaitForStatus(RemoteCoreCM cm, string element, string value)
		{
			for (int i = 0; i < 100 && Status(cm, element) != value; i++)
				Thread.Sleep(100);
			Assert.AreEqual(value, Status(cm, element), element);
		}

		static string Zone(RemoteCoreCM cm, int zone, string element)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(cm.ColumnManagerStatusXml);
			return doc.DocumentElement.SelectSingleNode(string.Format("TemperatureZones/Zone[{0}]/{1}", zone, element)).InnerText;
		}

		/// <summary>
		/// Waits (up to 10 s) for the status the device sends to show the value in the zone.
		/// </summary>
		static void WaitForZone(RemoteCoreCM cm, int zone, string element, string value)
		{
			for (int i = 0; i < 100 && Zone(cm, zone, element) != value; i++)
				Thread.Sleep(100);
			Assert.AreEqual(value, Zone(cm, zone, element), element);
		}

		/// <summary>
		/// The automation server as a temperature change for a column reaches it: its threads run (for 20 s, then it
		/// asks them to stop, as a stop does), the activities and journal entries the driver reports are taken; in
		/// simulation mode no temperature is waited for.
		/// </summary>
		class TestAutomation : RealProxy
		{
			readonly bool simulation;
			readonly DateTime stop = DateTime.Now.AddSeconds(20);

			public TestAutomation(bool simulation) : base(typeof(IAutomationServer2))
			{
				this.simulation = simulation;
			}

			public override IMessage Invoke(IMessage msg)
			{
				IMethodCallMessage call = (IMethodCallMessage)msg;
				switch (call.MethodName)
				{
					case "get_IsThreadEnabled": return new ReturnMessage(DateTime.Now < stop, null, 0, call.LogicalCallContext, call);
					case "get_SimulationMode": return new ReturnMessage(simulation, null, 0, call.LogicalCallContext, call);
					case "SetActivity":
					case "JournalAdd": return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
					default: return new ReturnMessage(new NotSupportedException(call.MethodName), call);
				}
			}
		}

		class TestBroker : IBroker2
		{
			public IAutomationServer Automation;
			public IRemote CreateRemoteSystem(string systemName, string systemConfigXml) { throw new NotSupportedException(); }
			public IConfigurationManager ConfigurationManager { get { throw new NotSupportedException(); } }
			public string GetEthernetInstrumentXml() { throw new NotSupportedException(); }
			public IRemoteAMT GetAutomationInstrumentById(string id) { throw new NotSupportedException(); }
			public IAutomationServer GetAutomationServerById(string id) { return Automation; }
		}

		/// <summary>
		/// The automation server's flow change for the column at the 1-based position, with the column heated to the
		/// temperature, handed to the driver as the server does.
		/// </summary>
		static void ChangeFlow(RemoteCMAMT cm, bool simulation, int position, float temperature)
		{
			FlowParameters flow = new FlowParameters(4);
			flow.SetTemperature = true;
			flow.Temperature = temperature;
			flow.ColumnPosition = position;
			IBroker saved = Globals.Broker;
			Globals.Broker = new TestBroker { Automation = (IAutomationServer)new TestAutomation(simulation).GetTransparentProxy() };
			try
			{
				Assert.IsTrue(cm.ChangeFlow(flow));
			}
			finally
			{
				Globals.Broker = saved;
			}
		}

		[Test]
		public void SetTemperatureReachesTheDeviceAndComesBackInTheStatus()
		{
			RemoteCMAMT cm = Driver();
			cm.SetTemperature("40.5");
			WaitForStatus(cm, "ColumnTemperatureSetPoint", "40.5");
			WaitForStatus(cm, "ColumnTemperature", "40.5");
		}

		[Test]
		public void TheHeaterOffTextTurnsTheHeaterOff()
		{
			RemoteCMAMT cm = Driver();
			cm.SetTemperature("35");
			WaitForStatus(cm, "ColumnTemperatureSetPoint", "35.0");
			cm.SetTemperature("OFF");
			WaitForStatus(cm, "ColumnTemperatureSetPoint", "0.0");
			Assert.AreEqual("Off", Status(cm, "ColumnTemperatureState"));
		}

		[Test]
		public void SelectingAColumnMovesTheValve()
		{
			RemoteCMAMT cm = Driver();
			cm.SetValvePosition(3, 2);
			WaitForStatus(cm, "ValveCurrentPosition", "Column 2");
			Assert.AreEqual(2, cm.ColumnPosition, "the active column is read back from the ICS valve texts");
		}

		[Test]
		public void TheConfigurationIsUnpackedAndDescribesTheDevice()
		{
			RemoteCMAMT cm = Driver();
			StringAssert.EndsWith("CM" + next, cm.SerialNumber);
			Assert.AreEqual("1.60", new Func<string>(() => { XmlDocument d = new XmlDocument(); d.LoadXml(cm.ConfigurationXml); return d.DocumentElement["IcsVersion"].InnerText; })());
			Assert.AreEqual(ServerLibEnum.ColumnManagerTypes.ColumnManagerType_1020, cm.ColumnManagerType);
			Assert.IsTrue(cm.HasValves, "a CM with CM-A reports its valves as HasValves");
			Assert.AreEqual(2, cm.NumColumns);
			Assert.AreEqual(4.0f, cm.MinColumnManagerTemp);
			Assert.AreEqual(90.0f, cm.MaxColumnManagerTemp);
		}

		[Test]
		public void StatusStatesAreReadThroughTheIcsTexts()
		{
			RemoteCMAMT cm = Driver();
			sbyte granted;
			cm.RequestExclusive(out granted);
			Assert.AreEqual(1, granted);
			for (int i = 0; i < 100 && !cm.IsExclusive; i++)
				Thread.Sleep(100);
			Assert.IsTrue(cm.IsExclusive);
			Assert.IsTrue(cm.IsIdle, "State Idle is SystemStateIdle_1");
			Assert.IsTrue(cm.IsOnLine);
			Assert.IsFalse(cm.IsAvailable, "held exclusively");
			Assert.AreEqual(LeakDetectorState.NoLeak, cm.State(0));
			Assert.AreEqual(LeakDetectorConfig.Enabled, cm.Config(0));
		}

		[Test]
		public void BypassIsSetAsAPropertyAndReadFromTheStatus()
		{
			RemoteCMAMT cm = Driver();
			// The configuration comes with the device's first answers.
			for (int i = 0; i < 50 && !cm.IsBypassSupported; i++)
				Thread.Sleep(100);
			Assert.IsTrue(cm.IsBypassSupported);
			cm.IsBypassEnabled = true;
			WaitForStatus(cm, "UseBypass", "true");
			Assert.IsTrue(cm.IsBypassEnabled);
		}

		[Test]
		public void TheCMAsWasteSettingIsReadBackFromTheStatus()
		{
			RemoteCMAMT cm = Driver();
			cm.IsWasteEnabled = false;
			WaitForStatus(cm, "UseWaste", "false");
			Assert.IsFalse(cm.IsWasteEnabled);
		}

		[Test]
		public void ECordCommentAndManufacturingData()
		{
			RemoteCMAMT cm = Driver();
			cm.SelectedColumn = 1;
			cm.SetSmartColumnUserComment("washed");
			string comment;
			cm.GetSmartColumnUserComment(out comment);
			Assert.AreEqual("washed", comment);
			StringAssert.Contains("<ColumnName>Column 1</ColumnName>", cm.SmartColumnManufacturingData(0));
			byte[] zip = cm.ReadSmartColumnManufacturingDataFile();
			Assert.AreEqual((byte)'P', zip[0], "the eCord's files come as a zip");
		}

		[Test]
		public void DoCommandTakesOnlyATemperatureSetPoint()
		{
			RemoteCMAMT cm = Driver();
			Assert.IsFalse(cm.DoCommand("<ValvePosition>2</ValvePosition>"));
			Assert.IsTrue(cm.DoCommand("<ColumnTemperatureSetPoint>45</ColumnTemperatureSetPoint>"));
			WaitForStatus(cm, "ColumnTemperatureSetPoint", "45.0");
		}

		[Test]
		public void ATemperatureOutOfRangeIsRefusedByTheDevice()
		{
			RemoteCMAMT cm = Driver();
			cm.SetTemperature("120");
			Thread.Sleep(1500);
			Assert.AreEqual("0.0", Status(cm, "ColumnTemperatureSetPoint"));
		}

		[Test]
		public void SelectedColumnOutsideTheECordsIsNone()
		{
			RemoteCMAMT cm = Driver();
			cm.SelectedColumn = 8;
			Assert.AreEqual((int)ServerLibEnum.ECordNumber.None, cm.SelectedColumn);
		}

		[Test]
		public void TheOriginalCMIsTakenFromTheConfiguration()
		{
			RemoteCMAMT cm = Driver("ColumnManagerType_0", 1);
			Assert.AreEqual(ServerLibEnum.ColumnManagerTypes.ColumnManagerType_00, cm.ColumnManagerType);
			Assert.IsTrue(cm.IsOriginalCM);
			Assert.IsTrue(cm.IsBypassEnabled, "the original CM always bypasses");
			Assert.IsFalse(cm.IsNoneSupported);
		}

		[Test]
		public void TheCMAColumnMapGivesTheLogicalToPhysicalMap()
		{
			RemoteCMAMT cm = Driver("ColumnManagerType_1", 2);
			Assert.AreEqual(ServerLibEnum.ColumnManagerTypes.ColumnManagerType_1020, cm.ColumnManagerType);
			CollectionAssert.AreEqual(new int[] { 0, 1 }, cm.LogicalToPhysicalMap);
			cm.SetColumnsMap(new int[] { 0, 0, 2, 0, 1, 0, 0, 0 });
			Assert.IsNotNull(cm.ConfigurationXml);
			CollectionAssert.AreEqual(new int[] { 1, 0 }, cm.LogicalToPhysicalMap, "logical column 1 sits in the second slot");
		}

		[Test]
		public void TheColumnMapIsTakenFromTheConfigurationAtStart()
		{
			// The stand-in's module has column 1 in the third slot of its map.
			RemoteCMAMT cm = Driver();
			Assert.AreEqual(1, cm.GetMapValue(2));
		}

		[Test]
		public void AFlowChangeHeatsTheZoneOfTheColumnAtItsPosition()
		{
			RemoteCMAMT cm = Driver();
			cm.SetColumnsMap(new int[] { 1, 2, 0, 0, 0, 0, 0, 0 });
			Assert.IsNotNull(cm.ConfigurationXml);
			ChangeFlow(cm, true, 1, 40.0f);
			WaitForZone(cm, 1, "ZoneTemperatureSetPoint", "40.0");
			Assert.AreEqual("0.0", Zone(cm, 2, "ZoneTemperatureSetPoint"), "column 2's zone");
		}

		[Test]
		public void AFlowChangeWaitsForTheZoneItHeats()
		{
			// Column 1 sits in zone 2; zone 1 is already at the temperature.
			RemoteCMAMT cm = Driver();
			cm.SetColumnsMap(new int[] { 2, 1, 0, 0, 0, 0, 0, 0 });
			Assert.IsNotNull(cm.ConfigurationXml);
			cm.SetTempZone(1, 40.0f);
			WaitForZone(cm, 1, "ZoneTemperature", "40.0");
			ChangeFlow(cm, false, 1, 40.0f);
			Assert.AreEqual(40.0f, float.Parse(Zone(cm, 2, "ZoneTemperature"), System.Globalization.CultureInfo.InvariantCulture), 0.5f,
				"the change returns once the column's zone is at the temperature");
		}

		[Test]
		public void PumpXmlWritesTheCompositionWithAPointUnderADecimalCommaCulture()
		{
			RemoteCMAMT cm = Driver();
			cm.SetValvePosition(3, 1);
			WaitForStatus(cm, "ValveCurrentPosition", "Column 1");
			string name = "Comma " + DateTime.Now.Ticks, before = AutomationSettings.LoadSystemSetting("Columns", "Column1");
			// The globals the driver reads are set up first, as in the server: setting them up sets the thread's
			// culture to the installation's.
			GC.KeepAlive(Globals.s_IRemote);
			System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				// A column added to the library (100 % A for storing and flushing), set up at position 1.
				AutomationSettings.StoreSystemSetting("Columns", "Column1", new ColumnCatalog().AddColumn(name, "P1", "Normal"));
				string method = "<SetColumnParameters><ValvePosition>1</ValvePosition></SetColumnParameters>";
				StringAssert.Contains("<CompositionA>100.00</CompositionA>", cm.GetStoreColumnPumpXml(method, true));
				StringAssert.Contains("<CompositionA>100.00</CompositionA>", cm.GetWashColumnPumpXml(method, true));
			}
			finally
			{
				new ColumnCatalog().RemoveColumn(name);
				Thread.CurrentThread.CurrentCulture = culture;
				AutomationSettings.StoreSystemSetting("Columns", "Column1", before);
			}
		}

		[Test]
		public void RoleIdsCountFromTwo()
		{
			RemoteCMAMT cm = Driver();
			Assert.AreEqual("CM", cm.RoleID);
			cm.ApplyRole(3);
			Assert.AreEqual("CM-3", cm.RoleID);
			Assert.AreEqual(2, cm.RoleIndex);
		}

		[Test]
		public void StartupParametersRoundTripThroughTheirXml()
		{
			CMStartupParameters p = new CMStartupParameters();
			p.temperature = 35.25f;
			p.valvePosition = 3;
			CMStartupParameters back = new CMStartupParameters(p.ToString());
			Assert.AreEqual(35.3f, back.temperature, 0.001f, "written with one decimal");
			Assert.AreEqual(3, back.valvePosition);
			back.Set("<Startup><Temperature>x</Temperature></Startup>");
			Assert.AreEqual(35.3f, back.temperature, 0.001f, "a bad value keeps the old one");
		}
	}
}
