/*
 * Checks the folders, the settings file and the configuration values the settings class gives the
 * rest of the program. The paths are compared with the root the test setup creates. Persistent
 * settings are written to the settings file, and the test reads them back both through the class
 * and from the XML itself.
 */
using System;
using System.IO;
using System.Xml;
using NUnit.Framework;

namespace ElveZa.CoreTests
{
	[TestFixture]
	public class AcquitySettingsTests
	{
		[Test]
		public void FoldersSitBesideTheHtmlFolderNamedInTheRegistry()
		{
			// The instruments folder is the test setup's root, and the other folders are derived
			// from it.
			Assert.AreEqual(InstrumentsFolderSetUp.Root, AcquitySettings.InstrumentsDirectory);
			Assert.AreEqual(Path.Combine(InstrumentsFolderSetUp.Root, "Settings"), AcquitySettings.SettingsDirectory);
			Assert.AreEqual(Path.Combine(InstrumentsFolderSetUp.Root, "Log"), AcquitySettings.LogDirectory);
			Assert.IsTrue(Directory.Exists(AcquitySettings.LogDirectory));
			Assert.IsTrue(Directory.Exists(AcquitySettings.BinDirectory));
			StringAssert.EndsWith("ConsoleComponents.xml", AcquitySettings.AcquityComponentsFile);
		}

		[Test]
		public void SettingsFileIsCreatedWithItsRootElements()
		{
			Assert.AreEqual(Path.Combine(AcquitySettings.SettingsDirectory, CompanyBrand.SettingsFile), AcquitySettings.SettingsFilePath);
			XmlDocument doc = new XmlDocument();
			doc.Load(AcquitySettings.SettingsFilePath);
			Assert.IsNotNull(doc.SelectSingleNode("/Settings/InstrumentStack"));
		}

		[Test]
		public void PersistentSettingIsStoredPerSystemAndFormAndReadBack()
		{
			AcquitySettings.StorePersistentSetting("Core Test Form", "Window", "10,20,300,400");

			Assert.AreEqual("10,20,300,400", AcquitySettings.LoadPersistentSetting("Core Test Form", "Window"));
			XmlDocument doc = new XmlDocument();
			doc.Load(AcquitySettings.SettingsFilePath);
			// The spaces in the form's name become underscores in the element name, and the
			// element sits under one element per system, which the wildcard matches.
			Assert.IsNotNull(doc.SelectSingleNode("/Settings/Forms/*/Core_Test_Form/Window"), "under the current system's element");
			// A key that was never stored gives null, not an empty string.
			Assert.IsNull(AcquitySettings.LoadPersistentSetting("Core Test Form", "NeverStored"));
		}

		[Test]
		public void AnAssemblyAlreadyLoadedIsFoundByItsName()
		{
			// AcquitySettings is itself in ElveZa.Utilities, so the lookup must return that
			// assembly and must not load a second copy.
			Assert.AreSame(typeof(AcquitySettings).Assembly, AcquitySettings.LoadWithPartialName("ElveZa.Utilities"));
		}

		[Test]
		public void ConfigValuesComeFromTheConsoleExeConfigWithDefaultsForMissingKeys()
		{
			// The true argument makes the instance read the console's configuration file; false
			// makes it read the server's.
			AcquitySettings settings = new AcquitySettings(true);

			Assert.AreEqual(1581, settings.GetConfig("Remoting Port", 0));
			Assert.IsTrue(settings.GetConfig("Simulate", false));
			// The configured value "1:30" replaces the one-minute default, giving 90 seconds.
			Assert.AreEqual(new TimeSpan(0, 0, 1, 30), settings.GetConfig("Timeout", TimeSpan.FromMinutes(1)));
			Assert.AreEqual("none", settings.GetConfig("Missing", "none"));
			// The server's file, shipped or not there, sets no Simulate.
			Assert.IsFalse(new AcquitySettings(false).GetConfig("Simulate", false), "the server reads its own config file");
		}
	}
}
