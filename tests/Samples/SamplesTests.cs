/*
 * Drives the Samples plug-in end to end through one console hosted in its own application domain
 * (SamplesConsole). One-time setup saves the two files it overwrites, writes a trimmed components
 * file, registers the W2489 detector and copies its resource file, clears the recent-file keys,
 * points the method folder setting at a fresh folder, and starts the console. Each test writes its
 * own method and sample list files into that folder, opens a page and works it through
 * SamplesConsole. It then checks the caption, grid cells, saved files, the server's sample set
 * state or the detector's method. All tests share the one console, and each opened page replaces
 * the previous one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using Microsoft.Win32;
using ElveZa.CommonFormsTests;
using NUnit.Framework;

namespace ElveZa.SamplesTests
{
	/// <summary>
	/// The Samples plug-in as the console loads it: a console (own application domain) connected to the server,
	/// whose system is a W2489 TUV detector (device stand-in) and the plug-in's two pages, named in
	/// ConsoleComponents.xml as shipped. The pages are made as their form managers make them; the jobs go through
	/// the pages' menus, tool bars and grid to the server's instrument system and the detector.
	/// </summary>
	[TestFixture, Apartment(ApartmentState.STA)]
	public class SamplesTests
	{
		const string Tuv = "W2489#W24S001M";
		/// <summary>
		/// Per-user keys where the pages keep their recent-file lists; ForgetRecentFiles deletes
		/// both so that each list starts empty.
		/// </summary>
		static readonly string[] Keys = { @"Software\Talrelor\Instruments\Samples", @"Software\Talrelor\Instruments\Methods" };
		/// <summary>
		/// Original bytes of each file the fixture overwrites, by path; null marks a file that did
		/// not exist, which teardown then deletes instead of writing back.
		/// </summary>
		readonly Dictionary<string, byte[]> saved = new Dictionary<string, byte[]>();
		AppDomain domain;
		SamplesConsole console;
		string folder;
		/// <summary>
		/// Name of the TUV's method section element, read from the server once the console is up;
		/// Method and Section build their XML around it.
		/// </summary>
		string methodRoot;

		/// <summary>
		/// The console's config file beside the components file; SamplesConsole.Start rewrites it
		/// with a free loopback port and the Tcp protocol, so it is saved first.
		/// </summary>
		string ConfigFile { get { return Path.Combine(Path.GetDirectoryName(AcquitySettings.AcquityComponentsFile), CompanyBrand.ClientProcessName + ".exe.config"); } }

		[OneTimeSetUp]
		public void StartConsole()
		{
			// Saved before anything is written, so teardown can restore both files even if setup
			// fails later.
			foreach (string file in new[] { AcquitySettings.AcquityComponentsFile, ConfigFile })
				saved[file] = File.Exists(file) ? File.ReadAllBytes(file) : null;
			WriteComponents();
			// The TUV's settings key and ICS enumerations, and the name the installation gives it.
			Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Talrelor\Instruments\W2489").Close();
			using (RegistryKey setup = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Talrelor\Instruments\Setup\W2489"))
			{
				setup.SetValue("ShortName", "W2489");
				setup.SetValue("LocaleName", "TUV Detector");
			}
			string en = Path.Combine(AcquitySettings.ReadHTMLDirectory(), "W2489", "en");
			Directory.CreateDirectory(en);
			File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "HTML", "W2489", "en", "W2489-Resource-r100.xml"),
				Path.Combine(en, "W2489-Resource-r100.xml"), true);
			// Clears recent files left by earlier runs, so the File menu lists only what these
			// tests open.
			ForgetRecentFiles();
			folder = Directory.CreateDirectory(Path.Combine(InstrumentsFolderSetUp.Root, "SamplesTests")).FullName;
			using (XmlSettings settings = new XmlSettings(AcquitySettings.SettingsFilePath))
				settings.SetSetting("/Settings/Samples/MethodDirectory", folder);

			console = SamplesConsole.Create(out domain);
			// The system is named "Samples Test", which the captions and the navigator show;
			// instrument 1 is the TUV and the other two ids are the pages.
			Assert.IsTrue(console.Start(ConfigFile, new[] { "System=Samples Test", "1=" + Tuv, "2=Samples#1", "3=EditorForm#1" }));
			// Read through the console's own connection, so it must follow a successful Start.
			methodRoot = console.MethodRoot(Tuv);
		}

		[OneTimeTearDown]
		public void CloseConsole()
		{
			// Both null checks let teardown run after a setup that failed before the console or
			// its domain existed.
			if (console != null)
				console.Close();
			if (domain != null)
				FormTesting.UnloadDomain(domain);
			ForgetRecentFiles();
			foreach (KeyValuePair<string, byte[]> file in saved)
			{
				if (file.Value == null)
					File.Delete(file.Key);
				else
					File.WriteAllBytes(file.Key, file.Value);
			}
		}

		/// <summary>
		/// The shipped components file's instrument system and Samples entries, and the TUV's driver (its console
		/// plug-in is left out: the tests are about the Samples pages).
		/// </summary>
		static void WriteComponents()
		{
			XmlDocument shipped = new XmlDocument();
			shipped.Load(Path.Combine(TestContext.CurrentContext.TestDirectory, "ConsoleComponents.xml"));
			XmlNode config = shipped.SelectSingleNode("/AcquityComponents/InstrumentConfig");
			// Copied to an array first, because removing children while enumerating the live
			// ChildNodes list would skip nodes.
			foreach (XmlNode node in config.ChildNodes.Cast<XmlNode>().ToArray())
				if (node.Name != "W2489" && node.Name != "Samples" && node.Name != "EditorForm")
					config.RemoveChild(node);
			XmlNode tuv = config.SelectSingleNode("W2489");
			// The TUV keeps only its driver entry, so the server still creates the detector while
			// the console loads no page of its own for it.
			tuv.RemoveChild(tuv["Client"]);
			shipped.Save(AcquitySettings.AcquityComponentsFile);
		}

		static void ForgetRecentFiles()
		{
			foreach (string key in Keys)
				Registry.CurrentUser.DeleteSubKeyTree(key, false);
		}

		string Method(string wavelength)
		{
			// With a section root R and "254" this gives
			// <Method><RunTime>0.50</RunTime><R><RunTime>0.50</RunTime><ChannelA><Wavelength>254</Wavelength></ChannelA></R></Method>.
			return string.Format("<Method><RunTime>0.50</RunTime><{0}><RunTime>0.50</RunTime><ChannelA><Wavelength>{1}</Wavelength>" +
				"</ChannelA></{0}></Method>", methodRoot, wavelength);
		}

		string Section(string wavelength)
		{
			XmlDocument method = new XmlDocument();
			method.LoadXml(Method(wavelength));
			// Only the section's element, which is what the tests compare with the method the
			// detector's device reports.
			return method.DocumentElement[methodRoot].OuterXml;
		}

		string WriteMethod(string name, string wavelength)
		{
			string file = Path.Combine(folder, name + ".method");
			File.WriteAllText(file, Method(wavelength));
			return file;
		}

		/// <summary>A sample list file as the page saves it (invariant numbers, English sample types).</summary>
		string WriteSampleList(string name, string method, params string[] sampleNames)
		{
			return WriteSampleList(name, method, null, 1, sampleNames);
		}

		string WriteSampleList(string name, string method, string location, int injections, params string[] sampleNames)
		{
			string file = Path.Combine(folder, name + ".samples");
			// Each sample name becomes one Injection row. Without a location, rows get locations
			// 1, 2, 3 by position; a given location such as "1:3-5" is put on every row. RowNumber
			// always counts from 1.
			string rows = string.Concat(sampleNames.Select((s, i) => string.Format("<Injection><Location>{0}</Location><SampleName>{1}</SampleName>" +
				"<Volume>12.500</Volume><Injections>{3}</Injections><SampleType>Samples</SampleType><Method>{2}</Method>" +
				"<RunTime>0.50</RunTime><RowNumber>{4}</RowNumber></Injection>", location ?? (i + 1).ToString(), s, method, injections, i + 1)));
			// The name attribute holds the file's full path.
			File.WriteAllText(file, "<RunInformation name=\"" + file + "\">" + rows + "</RunInformation>");
			return file;
		}

		static XmlDocument Read(string file)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			return doc;
		}

		[Test]
		public void TheConsoleLoadsBothPagesFromTheComponentsFileAndListsThemOnlyInAStandAloneConsole()
		{
			// A superset check, so other form managers the console loads may be listed as well.
			CollectionAssert.IsSupersetOf(console.FormManagers(),
				new[] { "Samples#1=ElveZa.SamplesFormManager", "EditorForm#1=ElveZa.EditorFormManager" });
			// This console was not started STANDALONE: the sample list stays out of its navigator.
			CollectionAssert.AreEqual(new[] { "Samples Test" }, console.Navigator());
		}

		[Test]
		public void APageThatCannotBeSetUpSaysWhy()
		{
			// The method folder the settings name is a file, so the page cannot make the folder.
			string notAFolder = Path.Combine(folder, "NotAFolder.txt");
			File.WriteAllText(notAFolder, "");
			using (XmlSettings settings = new XmlSettings(AcquitySettings.SettingsFilePath))
				settings.SetSetting("/Settings/Samples/MethodDirectory", notAFolder);
			try
			{
				// The helper closes each message box as it appears, so making the page does not
				// block on them.
				string[] shown = console.MakeSamplesPageClosingMessages();
				Assert.AreEqual(1, shown.Length, "one message box");
				StringAssert.Contains("NotAFolder.txt", shown[0]);
			}
			finally
			{
				// Restored in finally so later tests' pages find the real method folder.
				using (XmlSettings settings = new XmlSettings(AcquitySettings.SettingsFilePath))
					settings.SetSetting("/Settings/Samples/MethodDirectory", folder);
			}
		}

		[Test]
		public void ASampleListIsEditedInTheGridAndSaved()
		{
			string file = WriteSampleList("Edited", WriteMethod("EditedMethod", "254"), "Sample 1");
			console.OpenSamplesPage();
			console.OpenFile(file);
			// The caption joins the system name, the page name and the file name without its
			// extension.
			Assert.AreEqual("Samples Test - Samples - Edited", console.Caption);
			Assert.AreEqual("12.500", console.Cell(2, 0));

			// Column 2 is the volume and column 3 the injection count; leaving each cell commits
			// the typed value.
			console.Type(2, 0, "5");
			console.Type(3, 0, "2");
			// The trailing asterisk marks unsaved changes and disappears on save.
			Assert.AreEqual("Samples Test - Samples - Edited*", console.Caption);

			console.Choose("&File", "&Save Sample List");
			Assert.AreEqual("Samples Test - Samples - Edited", console.Caption);
			XmlNode row = Read(file).DocumentElement["Injection"];
			// The volume is written with three decimals: the typed "5" is saved as "5.000".
			Assert.AreEqual("5.000", row["Volume"].InnerText);
			Assert.AreEqual("2", row["Injections"].InnerText);
			Assert.AreEqual("Samples", row["SampleType"].InnerText);
			Assert.AreEqual("1", row["RowNumber"].InnerText);
		}

		[Test]
		public void ARowCopiedFromTheRowMenuIsPastedOverAnother()
		{
			string file = WriteSampleList("RowMenu", WriteMethod("RowMenuMethod", "254"), "Sample 1", "Sample 2", "Sample 3");
			console.OpenSamplesPage();
			console.OpenFile(file);

			console.ChooseRowMenu(0, "&Copy Row");
			console.ChooseRowMenu(2, "&Paste Row");
			// Column 1 holds the sample names; row 2's "Sample 3" is overwritten with row 0's
			// values.
			CollectionAssert.AreEqual(new[] { "Sample 1", "Sample 2", "Sample 1" }, new[] { 0, 1, 2 }.Select(r => console.Cell(1, r)).ToArray());
			Assert.AreEqual("Samples Test - Samples - RowMenu*", console.Caption);
		}

		[Test]
		public void TheRowDeletedFromASortedListIsTheOneShown()
		{
			string file = WriteSampleList("Sorted", WriteMethod("SortedMethod", "254"), "Sample 1", "Sample 2", "Sample 3");
			console.OpenSamplesPage();
			console.OpenFile(file);

			console.SortDescending(1);
			Assert.AreEqual("Sample 3", console.Cell(1, 0));
			console.ChooseRowMenu(0, "&Delete Row");
			// Only the rows left are checked, in any order: deleting the shown top row must remove
			// "Sample 3", not the first row of the underlying list.
			CollectionAssert.AreEquivalent(new[] { "Sample 1", "Sample 2" }, new[] { 0, 1 }.Select(r => console.Cell(1, r)).ToArray());
		}

		[Test]
		public void ValuesOutsideTheirRangesAreMarkedWithTheirRulesAndBlockNothingElse()
		{
			string file = WriteSampleList("Ranges", WriteMethod("RangesMethod", "254"), "Sample 1");
			console.OpenSamplesPage();
			console.OpenFile(file);

			// Column 3 is injections (1 to 100), column 2 the volume, column 6 the run time; each
			// invalid value only marks its own cell.
			console.Type(3, 0, "101");
			Assert.AreEqual("The number of injections must be between 1 and 100.", console.CellError(3, 0));
			console.Type(2, 0, "1000.5");
			Assert.AreEqual("The injection volume must be between 0.000 and 1,000.000.", console.CellError(2, 0));
			console.Type(6, 0, "0");
			Assert.AreEqual("The run time must be between 0.01 and 599.99 minutes.", console.CellError(6, 0));

			// 100 is the upper bound, so it is accepted, clears the cell's error and is shown as
			// typed.
			console.Type(3, 0, "100");
			Assert.AreEqual("", console.CellError(3, 0));
			Assert.AreEqual("100", console.Cell(3, 0));
		}

		[Test]
		public void ASampleSetRunsOnTheServersInstrumentSystemUntilStopped()
		{
			string method = WriteMethod("RunMethod", "254");
			string file = WriteSampleList("Run", method, "Sample 1", "Sample 2");
			console.OpenSamplesPage();
			console.OpenFile(file);
			// Start may not be enabled right away, so the test waits up to 10 s for it.
			Assert.IsTrue(console.WaitForToolButton("Start", true, 10000), "the list can start");

			Assert.IsTrue(console.Click("Start"));
			Assert.IsTrue(console.WaitForSampleSetState("Running", 10000));
			// The running row's method reaches the device as its section only, hence the
			// comparison with Section.
			Assert.IsTrue(console.WaitForDeviceMethod(Tuv, Section("254"), 10000), "the row's method reaches the detector");
			Assert.IsTrue(console.WaitForToolButton("Stop", true, 10000), "a running list can be stopped");
			Assert.IsFalse(console.ToolButtonEnabled("Start"));

			Assert.IsTrue(console.Click("Stop"));
			// Stopping is given 20 s, longer than the other waits.
			Assert.IsTrue(console.WaitForSampleSetState("Inactive", 20000));
			Assert.IsTrue(console.WaitForToolButton("Start", true, 10000), "the page is open to edits and runs again");
			Assert.IsFalse(console.ToolButtonEnabled("Stop"));
			// Column 0 is the location; row 1's default location is "2".
			Assert.AreEqual("2", console.Cell(0, 1), "the rows, checked again, keep their values");
		}

		[Test]
		public void ARunningListShowsItsInjectionAtTheRangesFirstWellAndPausesAndResumes()
		{
			// One sample at location range "1:3-5" with 2 injections, so the status line names
			// well 1:3 and injection 1 of 2.
			string file = WriteSampleList("Range", WriteMethod("RangeMethod", "254"), "1:3-5", 2, "Sample 1");
			console.OpenSamplesPage();
			console.OpenFile(file);
			Assert.IsTrue(console.WaitForToolButton("Start", true, 10000));

			Assert.IsTrue(console.Click("Start"));
			// While running, the status ends with a space where " (paused)" is shown once the list
			// is paused.
			Assert.IsTrue(console.WaitForStatus("Row 1: 1:3, injection 1 of 2 ", 10000), "status: " + console.Status);

			Assert.IsTrue(console.Click("Pause"));
			Assert.IsTrue(console.WaitForSampleSetState("Paused", 10000));
			Assert.IsTrue(console.WaitForStatus("Row 1: 1:3, injection 1 of 2 (paused)", 10000), "status: " + console.Status);
			Assert.IsFalse(console.ToolButtonEnabled("Pause"));

			Assert.IsTrue(console.Click("Start"), "a paused list starts again");
			Assert.IsTrue(console.WaitForSampleSetState("Running", 10000));
			Assert.IsTrue(console.WaitForToolButton("Pause", true, 10000), "a resumed list can be paused again");
			Assert.IsFalse(console.ToolButtonEnabled("Start"), "a resumed list is not started twice");
			Assert.IsTrue(console.Click("Stop"));
			Assert.IsTrue(console.WaitForSampleSetState("Inactive", 20000));
			// After the stop the status line is empty again.
			Assert.IsTrue(console.WaitForStatus("", 10000));
		}

		[Test]
		public void AMethodIsEditedSavedAndSetUpOnTheDetector()
		{
			string file = WriteMethod("Edited", "254");
			// The editor sets methods up through the instrument system client of the sample list page.
			console.OpenSamplesPage();
			console.OpenMethodPage();
			console.OpenFile(file);
			Assert.AreEqual("Samples Test - Method Editor - Edited", console.Caption);
			Assert.AreEqual(Method("254"), console.EditorMethod);

			console.EditMethod(Method("280"));
			Assert.IsTrue(console.WaitForCaption("Samples Test - Method Editor - Edited*", 5000), "the edit shows as a change");
			console.Choose("&File", "&Save Method");
			Assert.AreEqual("Samples Test - Method Editor - Edited", console.Caption);
			Assert.AreEqual(Method("280"), File.ReadAllText(file).Trim());

			Assert.IsTrue(console.WaitForToolButton("Setup", true, 5000), "a saved method can be set up");
			Assert.IsTrue(console.Click("Setup"));
			Assert.IsTrue(console.WaitForDeviceMethod(Tuv, Section("280"), 10000));
			Assert.IsTrue(console.WaitForWavelength(Tuv, "280", 10000), "the detector goes to the method's wavelength");
		}

		[Test]
		public void RecentFilesAreListedNewestFirstAndReopenFromTheFileMenu()
		{
			ForgetRecentFiles();
			string method = WriteMethod("RecentMethod", "254");
			string first = WriteSampleList("First", method, "Sample 1");
			string second = WriteSampleList("Second", method, "Sample 1");
			console.OpenSamplesPage();
			console.OpenFile(first);
			console.OpenFile(second);

			// A new page (a new console) reads them back.
			console.OpenSamplesPage();
			string[] items = console.MenuItems("&File");
			// The File menu lists its commands first and then the recent files; at > 0 shows the
			// second file is listed, and the first file directly after it shows newest first.
			int at = Array.IndexOf(items, second);
			Assert.That(at, Is.GreaterThan(0));
			Assert.AreEqual(first, items[at + 1]);
			console.Choose("&File", first);
			Assert.AreEqual("Samples Test - Samples - First", console.Caption);
		}

		[Test]
		public void ARecentFileThatCannotBeOpenedLeavesTheList()
		{
			ForgetRecentFiles();
			string method = WriteMethod("GoneMethod", "254");
			string gone = WriteSampleList("Gone", method, "Sample 1");
			string kept = WriteSampleList("Kept", method, "Sample 1");
			console.OpenSamplesPage();
			console.OpenFile(gone);
			console.OpenFile(kept);
			// Deleted after opening, so it stays in the recent list but can no longer be opened.
			File.Delete(gone);

			console.Choose("&File", gone);
			CollectionAssert.DoesNotContain(console.MenuItems("&File"), gone);
			CollectionAssert.Contains(console.MenuItems("&File"), kept);
		}

		[Test]
		public void PrintingASampleListPrintsItsColumnsAndRows()
		{
			string file = WriteSampleList("Printed", WriteMethod("PrintedMethod", "254"), "Blank A", "Blank B");
			console.OpenSamplesPage();
			console.OpenFile(file);

			string text = string.Concat(console.Print("&File", "&Print Sample List..."));
			StringAssert.StartsWith("Location    Sample Name    ", text);
			// Cells are separated by four spaces and each row ends with CRLF, the volume with
			// three decimals and the run time with two.
			StringAssert.Contains("1    Blank A    12.500    1    Samples    PrintedMethod    0.50    \r\n", text);
			StringAssert.Contains("2    Blank B    ", text);
		}

		[Test]
		public void PrintingAMethodPrintsTheDetectorsPrintOutOfItsSection()
		{
			console.OpenMethodPage();
			console.OpenFile(WriteMethod("PrintedMethod", "254"));

			string text = string.Concat(console.Print("&File", "&Print Method..."));
			// The printout starts with the detector's name, the LocaleName set up for W2489 in
			// setup.
			StringAssert.StartsWith("TUV Detector\r\n", text);
			StringAssert.Contains("Wavelength: 254", text);
		}
	}
}
