using System.Collections.Generic;
using System.IO;
using NUnit.Framework;

namespace ElveZa.ServerTests
{
	/// <summary>
	/// Each test writes the data files it needs (the folders are InstrumentsFolderSetUp's); the files found
	/// there before (components, instrument configuration, journal) are put back afterwards.
	/// </summary>
	[SetUpFixture]
	public class ServerFolders
	{
		[OneTimeSetUp]
		public void SaveFiles()
		{
			foreach (string file in new[] { AcquitySettings.AcquityComponentsFile, InstrumentConfigFile, AMT.JournalFilePath })
				saved[file] = File.Exists(file) ? File.ReadAllBytes(file) : null;
		}

		[OneTimeTearDown]
		public void PutFilesBack()
		{
			foreach (KeyValuePair<string, byte[]> file in saved)
			{
				if (file.Value == null)
					File.Delete(file.Key);
				else
					File.WriteAllBytes(file.Key, file.Value);
			}
		}

		readonly Dictionary<string, byte[]> saved = new Dictionary<string, byte[]>();

		public static string InstrumentConfigFile
		{
			get { return Path.Combine(AcquitySettings.SettingsDirectory, "AcquityInstrumentConfig.Xml"); }
		}

		/// <summary>Writes ConsoleComponents.xml into the Bin folder with these InstrumentConfig entries.</summary>
		public static void WriteComponents(string instrumentConfig)
		{
			File.WriteAllText(AcquitySettings.AcquityComponentsFile,
				"<AcquityComponents><InstrumentConfig>" + instrumentConfig + "</InstrumentConfig></AcquityComponents>");
		}

		/// <summary>An InstrumentConfig entry whose server driver is a class of this test assembly.</summary>
		public static string Driver(string type, string className, string version)
		{
			return string.Format("<{0}><Server><Module>Tests</Module><Class>ElveZa.ServerTests.{1}</Class><Version>{2}</Version>" +
				"<PublicKeyToken>null</PublicKeyToken></Server></{0}>", type, className, version);
		}
	}

	/// <summary>
	/// Drivers as the server creates them (constructor (object, string id)); each notes its creation.
	/// </summary>
	public class TestPump
	{
		public static System.Collections.Generic.List<string> Created = new System.Collections.Generic.List<string>();
		public TestPump(object temp, string id) { Created.Add(GetType().Name + " " + id); }
	}
	public class TestPumpAMT : TestPump { public TestPumpAMT(object temp, string id) : base(temp, id) { } }
	public class TestDetector : TestPump { public TestDetector(object temp, string id) : base(temp, id) { } }
	public class TestDetectorAMT : TestPump { public TestDetectorAMT(object temp, string id) : base(temp, id) { } }
	public class TestColumnManager : TestPump { public TestColumnManager(object temp, string id) : base(temp, id) { } }
}
