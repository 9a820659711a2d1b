using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using AAOLib;
using Microsoft.Win32;
using NUnit.Framework;

namespace ElveZa.AAOTests
{
	/// <summary>
	/// Gives the access-object stand-in a folder of its own
	/// with security mode 2 (the user's credentials go to the access object).
	/// </summary>
	[SetUpFixture]
	public class AAOFolders
	{
		[OneTimeSetUp]
		public void PointFoldersHere()
		{
			AnalystAccessObjectClass.Folder = Path.Combine(Path.GetTempPath(), "ElveZaTests", "AAOStandIn");
			if (Directory.Exists(AnalystAccessObjectClass.Folder))
				Directory.Delete(AnalystAccessObjectClass.Folder, true);
			Directory.CreateDirectory(AnalystAccessObjectClass.Folder);
			File.WriteAllText(Path.Combine(AnalystAccessObjectClass.Folder, "SecurityMode"), "2");
		}
	}

	/// <summary>
	/// The service, created and commanded the way the service manager does (the test project doesn't
	/// reference System.ServiceProcess, so the service class is reached by reflection).
	/// </summary>
	public class TestService
	{
		public static readonly Type ServiceType = typeof(AAORegManager).Assembly.GetType("ElveZa.AcquityAAO");
		readonly object service = Activator.CreateInstance(ServiceType);

		public void Command(SvcCmd command)
		{
			ServiceType.GetMethod("OnCustomCommand", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, new object[] { (int)command });
		}

		public void onDebug()
		{
			ServiceType.GetMethod("onDebug").Invoke(service, null);
		}

		public static void ClearConnections()
		{
			System.Collections.IDictionary connections = (System.Collections.IDictionary)ServiceType.GetField("AACObjects").GetValue(null);
			// An earlier test's connection stops its status timer: each tick reads the service's registry key, and under
			// Mono closing that key closes the handle another thread (a later test's logon) reads it through.
			FieldInfo statusTimer = typeof(ElveZa.AcquityAAOConnection).GetField("statusTimer", BindingFlags.NonPublic | BindingFlags.Instance);
			foreach (object connection in connections.Values)
			{
				System.Threading.Timer timer = (System.Threading.Timer)statusTimer.GetValue(connection);
				if (timer != null)
					timer.Dispose();
			}
			connections.Clear();
		}
	}

	/// <summary>
	/// The instrument system the service's InstrumentSystemClient forwards to: records the calls, runs from
	/// Run until each channel has handed out its data once, then reports Idle.
	/// </summary>
	public class FakeInstrumentSystem : IInstrumentSystem
	{
		public readonly List<string> Calls = new List<string>();
		public SystemState State = SystemState.Idle;
		public string Channels = "<Channels />";
		public readonly Dictionary<string, byte[]> Data = new Dictionary<string, byte[]>();
		public string PlateSetup { get; set; } = "<PlateSetup><Plates /></PlateSetup>";

		/// <summary>Installs this fake as the service's instrument system and printer.</summary>
		public void Install()
		{
			Install(this);
		}

		/// <summary>Installs the instrument system as the service's instrument system and printer.</summary>
		public static void Install(IInstrumentSystem system)
		{
			InstrumentSystemClient client = new InstrumentSystemClient();
			typeof(InstrumentSystemClient).GetField("instrumentSystem", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(client, system);
			foreach (string name in new[] { "system", "printer" })
				typeof(AcquityAAOConnection).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, client);
		}

		void Note(string call) { lock (Calls) Calls.Add(call); }

		public void Initialize(string options) { Note("Initialize"); }
		public void SetupMethod(string methodXml) { Note("SetupMethod " + methodXml); }
		public void Run(string method, string runInformation) { Note("Run " + runInformation); State = SystemState.Running; }
		public void Stop() { Note("Stop"); }
		public bool StartSampleList(string sampleList, string userName, string system) { Note("StartSampleList " + sampleList + " " + userName + " " + system); return true; }
		public bool EndSampleList() { Note("EndSampleList"); return true; }
		public void GetState(out SystemState state, out int errorCount) { state = State; errorCount = 0; }
		public string StatusDetail { get { return string.Empty; } }
		public string GetChannels(string methodXml) { return Channels; }
		public void GetData(string channelID, out int numberOfBytes, out byte[] data)
		{
			lock (Data)
			{
				data = Data.ContainsKey(channelID) ? Data[channelID] : new byte[0];
				Data.Remove(channelID);
				numberOfBytes = data.Length;
				if (Data.Count == 0 && State == SystemState.Running)
					State = SystemState.Idle;
			}
		}
		public string Configuration { get { return string.Empty; } }
		public string Errors { get { return string.Empty; } }
		public void Reset() { }
		public string PrintMethod(string method, PrintFormat format) { Note("PrintMethod " + format); return "Run Time,1.00\r\nFlow,0.500"; }
		public void ShowHelp() { }
		public float GetRunTime(string method) { return 1; }
		public string MethodDifferences(string originalMethod, string changedMethod) { return string.Empty; }
		public string SupportedPlates { get { return string.Empty; } }
		public void LaunchConsole() { }
		public string BinDirectory { get { return string.Empty; } }
		public void SetLamp(bool on) { Note("SetLamp " + on); }
		public void FlowRate(bool on) { Note("FlowRate " + on); }
	}
}
