/*
 * Runs the command-line parser over an argument array and checks the parameters it fills in. The
 * parser also sets the static ConsoleFontDef.Facade from the UI argument, so the teardown puts
 * that value back after every test.
 */
using NUnit.Framework;

namespace ElveZa.CoreTests
{
	[TestFixture]
	public class AcquityCommandLineParserTests
	{
		[TearDown]
		public void RestoreFacade()
		{
			// Without this, the HPLC facade set by the first test would carry over to every later
			// test.
			ConsoleFontDef.Facade = ConsoleFacadeType.UPLC;
		}

		[Test]
		public void ReadsKeywordsRejoinsSplitValuesAndListsInstruments()
		{
			AcquityCommandLineParameters p = new AcquityCommandLineParameters();
			// The first element, the program's own name, is skipped. Values split by spaces are
			// rejoined: "system=My" and "Lab" give "My Lab", and "1=Binary" and "Pump" give
			// "Binary Pump". The lower-case key is still read as System.
			AcquityCommandLineParser.ParseCommandLine(new string[] {
				"AcquityConsole.exe", "system=My", "Lab", "Machine=lab-pc", "1=Binary", "Pump", "2=PDA",
				"InitialForm=Status", "Service=1234", "Language=J", "UI=hplc", "STANDALONE" }, ref p);

			Assert.AreEqual("My Lab", p.System);
			Assert.AreEqual("lab-pc", p.Machine);
			CollectionAssert.AreEqual(new string[] { "Binary Pump", "PDA" }, p.Instruments);
			Assert.AreEqual("Status", p.InitialForm);
			Assert.AreEqual("1234", p.ServicePassword);
			Assert.AreEqual("J", p.Language);
			Assert.IsTrue(p.StandAlone);
			Assert.AreEqual(ConsoleFacadeType.HPLC, ConsoleFontDef.Facade);
		}

		[Test]
		public void DefaultsToLocalhostAndKeepsTheFacadeForAnUnknownUI()
		{
			AcquityCommandLineParameters p = new AcquityCommandLineParameters();
			// An unknown UI value is kept as text in Facade but leaves the font facade at UPLC;
			// with no Machine given, it defaults to localhost.
			AcquityCommandLineParser.ParseCommandLine(new string[] { "AcquityConsole.exe", "UI=Theta" }, ref p);

			Assert.AreEqual("", p.System);
			Assert.AreEqual("localhost", p.Machine);
			Assert.AreEqual("Theta", p.Facade);
			Assert.AreEqual(ConsoleFacadeType.UPLC, ConsoleFontDef.Facade);
			Assert.AreEqual(0, p.Instruments.Count);
			Assert.IsFalse(p.StandAlone);
		}
	}
}
