/*
 * Checks how the server builds instrument systems and drivers from the XML files that
 * ServerFolders writes, how status data reaches the collator, how the journal records entries, and
 * how GetFile hands out files. Driver constructors append to the static TestPump.Created list, and
 * the broker keeps the "ConfigurationManager" system in SystemCollection. Both are reset before
 * each test, and the system is released again after it, so no test sees another's drivers or
 * system.
 */
using System.IO;
using System.Xml;
using NUnit.Framework;

namespace ElveZa.ServerTests
{
	[TestFixture]
	public class ServerTests
	{
		/// <summary>
		/// A system configuration with two instrument IDs, for building a RemoteInstr directly
		/// without a broker.
		/// </summary>
		const string TwoInstruments = "<TalrelorInstruments><Instrument><ID>ACQ-BSM#B08UPB001M</ID></Instrument>" +
			"<Instrument><ID>ACQ-TUV#F08UPT002M</ID></Instrument></TalrelorInstruments>";

		[SetUp]
		public void ClearDrivers()
		{
			// The list is static and drivers only ever add to it, so it would otherwise carry
			// entries from earlier tests.
			TestPump.Created.Clear();
			ReleaseSystems();
		}

		/// <summary>
		/// As a server that starts or stops: the configuration manager's system another fixture's or test's broker made
		/// is let go, so that the next broker builds its own (a kept collection of that name is initialized once, with
		/// the drivers of then).
		/// </summary>
		[TearDown]
		public void ReleaseSystems()
		{
			new Broker().RemoveRemoteSystem("ConfigurationManager");
			// ReleaseSystem is called until Items no longer returns the system, so the loop
			// assumes no particular number of earlier acquisitions.
			while (SystemCollection.Instance.Items["ConfigurationManager"] != null)
				SystemCollection.Instance.ReleaseSystem("ConfigurationManager");
		}

		static void WriteInstrumentConfig(string entries)
		{
			// The file holds one element per instrument type, each with its serial number and its
			// Use and ReadOnly flags.
			File.WriteAllText(ServerFolders.InstrumentConfigFile,
				"<InstrumentConfiguration Standalone=\"Yes\">" + entries + "</InstrumentConfiguration>");
		}

		[Test]
		public void BrokerServesSystemFromConfigurationFileWithItsStatus()
		{
			// At version 1.40 each type maps to its plain test class. The server names a driver
			// type#serial, so ACQ-BSM with B08UPB001M is created as "ACQ-BSM#B08UPB001M".
			ServerFolders.WriteComponents(ServerFolders.Driver("ACQ-BSM", "TestPump", "1.40") + ServerFolders.Driver("ACQ-TUV", "TestDetector", "1.40"));
			WriteInstrumentConfig("<ACQ-BSM SerialNumber=\"B08UPB001M\" Use=\"True\" ReadOnly=\"false\" />" +
				"<ACQ-TUV SerialNumber=\"F08UPT002M\" Use=\"True\" ReadOnly=\"false\" />");

			Remote.IRemote system = new Broker().CreateRemoteSystem("System1", "");
			system.RemoteSystem.InitializeSystem();

			XmlDocument doc = new XmlDocument();
			doc.LoadXml(system.RemoteSystem.SystemConfigXml);
			Assert.That(doc.SelectNodes("/TalrelorInstruments/Instrument/ID/text()").Count, Is.EqualTo(2));
			// Instruments are listed in the order of the configuration file, so the detector is
			// second.
			Assert.That(doc.SelectSingleNode("/TalrelorInstruments/Instrument[2]/ID").InnerText, Is.EqualTo("ACQ-TUV#F08UPT002M"));
			Assert.That(TestPump.Created, Is.EquivalentTo(new[] { "TestPump ACQ-BSM#B08UPB001M", "TestDetector ACQ-TUV#F08UPT002M" }));

			// The buffer has a single 100 ms "Absorbance" channel. Of the two samples written,
			// 0.25 then 0.5, the collator's last value should be 0.5.
			RemoteStatus.IRemoteBuffer buffer = new RemoteStatusServer().GetBuffer("ACQ-TUV#F08UPT002M", false,
				new[] { "Absorbance" }, new[] { "A" }, new[] { 100 }, new[] { "AU" });
			buffer.OnSingleChannelStatusData(0, new float[] { 0.25f, 0.5f });
			// The collator's writer thread stores the data shortly after.
			Assert.That(() => system.RemoteStatusCollator.ReadLastValue("ACQ-TUV#F08UPT002M", "Absorbance"), Is.EqualTo(0.5f).After(5000, 50));
		}

		[Test]
		public void ComponentsLookupTakesAMTClassFromVersion150AndSkipsUnknownTypes()
		{
			// BSM at 1.50 is expected to get its AMT class. TUV at 1.40 and CM at 1.60 keep their
			// plain classes, and OTHER-PUMP has no entry, so no driver is created for it.
			ServerFolders.WriteComponents(ServerFolders.Driver("ACQ-BSM", "TestPump", "1.50") +
				ServerFolders.Driver("ACQ-TUV", "TestDetector", "1.40") + ServerFolders.Driver("ACQ-CM", "TestColumnManager", "1.60"));

			new InstrumentCollection("RulesSystem").Initialize("<TalrelorInstruments>" +
				"<Instrument><ID>ACQ-BSM#1</ID></Instrument><Instrument><ID>ACQ-TUV#2</ID></Instrument>" +
				"<Instrument><ID>ACQ-CM#3</ID></Instrument><Instrument><ID>OTHER-PUMP#4</ID></Instrument></TalrelorInstruments>", null);

			// EqualTo also checks the order of creation, unlike the EquivalentTo check above.
			Assert.That(TestPump.Created, Is.EqualTo(new[] { "TestPumpAMT ACQ-BSM#1", "TestDetector ACQ-TUV#2", "TestColumnManager ACQ-CM#3" }));
		}

		[Test]
		public void ConfigurationManagerTakesScannedSerialAndListsOnlyUsedInstruments()
		{
			ServerFolders.WriteComponents("");
			// Both instruments start unused, and BSM has the serial "OLD". Only BSM is expected to
			// be taken up, under the serial B08UPB001M, and that serial is written back to the
			// file while CM stays unused.
			WriteInstrumentConfig("<ACQ-BSM SerialNumber=\"OLD\" Use=\"False\" ReadOnly=\"false\" />" +
				"<ACQ-CM SerialNumber=\"C01\" Use=\"False\" ReadOnly=\"false\" />");

			Broker broker = new Broker();
			Remote.IRemote system = broker.CreateRemoteSystem("System1", "");

			XmlDocument doc = new XmlDocument();
			doc.LoadXml(system.RemoteSystem.SystemConfigXml);
			Assert.That(doc.SelectNodes("//ID").Count, Is.EqualTo(1));
			Assert.That(doc.SelectSingleNode("//ID").InnerText, Is.EqualTo("ACQ-BSM#B08UPB001M"));
			XmlDocument saved = new XmlDocument();
			saved.Load(ServerFolders.InstrumentConfigFile);
			Assert.That(saved.SelectSingleNode("//ACQ-BSM/@SerialNumber").Value, Is.EqualTo("B08UPB001M"));
			Assert.That(saved.SelectSingleNode("//ACQ-CM/@Use").Value, Is.EqualTo("False"));
		}

		[Test]
		public void JournalSeparatesManualAndNewMethodEntriesAndSkipsSuppressed()
		{
			// Starts from no journal file, so only this test's entries are read back.
			File.Delete(AMT.JournalFilePath);
			AMTJournal journal = new AMTJournal(null);
			journal.JournalAdd("Journal_ReceivedMethod");
			journal.JournalAdd("Journal_ReceivedMethod");
			journal.JournalAdd("Journal_ManualWash", Remote.Journal.Group.Action);
			journal.Suppress("Journal_Idle", true);
			journal.JournalAdd("Journal_Idle");
			journal.JournalAdd("Journal_ReceivedMethod");

			XmlDocument doc = new XmlDocument();
			doc.Load(AMT.JournalFilePath);
			string[] messages = new string[doc.SelectNodes("/AutomationJournal/Entry/Message").Count];
			for (int i = 0; i < messages.Length; i++)
				messages[i] = doc.SelectNodes("/AutomationJournal/Entry/Message")[i].InnerText;
			// A ":::" line separates the Action entry from the default-group entries on both
			// sides, and the suppressed Journal_Idle is absent.
			Assert.That(messages, Is.EqualTo(new[] { "Journal_ReceivedMethod", "Journal_ReceivedMethod", "::::::::::::::::",
				"Journal_ManualWash", "::::::::::::::::", "Journal_ReceivedMethod" }));
		}

		[Test]
		public void GetFileHandsOutAFileInPieces()
		{
			string path = Path.Combine(Path.GetTempPath(), "ServerGetFile.txt");
			File.WriteAllText(path, "0123456789");
			RemoteInstr system = new RemoteInstr("GetFileSystem", TwoInstruments);

			int offset = 0, count = 6;
			byte[] first = system.GetFile(null, path, ref offset, ref count);
			Assert.That(System.Text.Encoding.ASCII.GetString(first, 0, count), Is.EqualTo("012345"));
			// GetFile writes back through count the number of bytes it returned. The second
			// request for 6 bytes finds only 4 left, so count becomes 4 and offset 10.
			count = 6;
			byte[] second = system.GetFile(null, path, ref offset, ref count);
			Assert.That(System.Text.Encoding.ASCII.GetString(second, 0, count), Is.EqualTo("6789"));
			Assert.That(offset, Is.EqualTo(10));
		}

		[Test]
		public void GetFileHandsOutNoFileOutsideTheServersTempFolder()
		{
			RemoteInstr system = new RemoteInstr("GetFileSystem", TwoInstruments);

			int offset = 0, count = 6;
			// The runtime's own assembly lies outside the temp folder, so it must be refused.
			Assert.Throws<System.UnauthorizedAccessException>(() => system.GetFile(null, typeof(object).Assembly.Location, ref offset, ref count));
		}
	}
}
