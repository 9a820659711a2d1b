extern alias SM;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElveZa.CommonFormsTests;
using ElveZa.SampleManagerTests;
using NUnit.Framework;
using IRemoteSM = SM::ElveZa.Remote.IRemoteSM;

namespace ElveZa.ConsoleTests
{
	/// <summary>
	/// A plate set up on the sample manager's page reaches the Samples page's location check. The console's start and its
	/// pages' control panels each connect to the server's system, so the server holds a driver (and device) object of
	/// the sample manager for each: they must all answer with the one bed layout the instrument holds.
	/// </summary>
	[TestFixture]
	public class SamplesPlateSetupTests
	{
		[Test]
		public void APlateSetUpOnTheSampleManagerPageMarksASamplesLocationBeyondIt()
		{
			new RemoteRFTNTests().InstallIcsResources();
			string plates = Directory.CreateDirectory(Path.Combine(AcquitySettings.InstrumentsDirectory, "Plates")).FullName;
			foreach (string file in Directory.GetFiles(Path.Combine(TestContext.CurrentContext.TestDirectory, "Plates")))
				File.Copy(file, Path.Combine(plates, Path.GetFileName(file)), true);
			// No plates yet: a driver made later would read them from the sample manager's plate setup file.
			File.Delete(Path.Combine(plates, "ACQ-rFTN#M08UPS001M Plate Setup.xml"));
			object errors = ConsoleProcess.Run(new string[] { "System=Plate Test", "1=ACQ-rFTN#M08UPS001M", "2=Samples#1" },
				InitializeDriverResources, SetUpAPlateAndTypeLocations, "Errors");
			CollectionAssert.AreEqual(new[] { "The location is not valid for the plates set up.", "" }, (string[])errors);
		}

		/// <summary>In the console's domain: the driver's resources, as the server initializes them on loading it.</summary>
		static void InitializeDriverResources()
		{
			foreach (Type t in typeof(RemoteRFTN).Assembly.GetTypes())
				if (t.IsDefined(typeof(InitializeResourcesAttribute), false))
					t.InvokeMember("Initialize", BindingFlags.InvokeMethod, null, null, new object[] { t.Assembly });
		}

		/// <summary>
		/// In the console's domain: the Samples page, made as its form manager makes it at the console's start; the sample
		/// manager page's Configure > Plate Setup puts the 96 well plate at position 1; then the Samples page is activated
		/// and a row's location typed: 1:97, then 1:96.
		/// </summary>
		static void SetUpAPlateAndTypeLocations()
		{
			using (SamplesForm page = new SamplesForm(Globals.theParentForm) { MdiParent = Globals.theParentForm, Dock = DockStyle.Fill })
			{
				Remote.IInstrumentBase sm = Globals.GetFormManager("ACQ-rFTN").Instrument;
				FormTesting.PumpUntil(() => sm.IsOnLine);
				using (PlateSetup dialog = new PlateSetup((IRemoteSM)sm))
				{
					dialog.Show();
					dialog.Controls.OfType<SMPlateSetup>().Single().Plates = new Dictionary<int, string> { { 1, "96 well" } };
					((Button)dialog.AcceptButton).PerformClick();
				}
				page.Show();
				page.Activate();
				FormTesting.PumpUntil(() => false, 300);
				// A list of one row, opened as the File menu's recent files open it (a value typed into Mono's new row lands
				// in another row).
				string list = Path.Combine(AcquitySettings.InstrumentsDirectory, "PlateSetupTest.samples");
				File.WriteAllText(list, "<RunInformation><Injection><Location>1:1</Location><SampleName>Sample 1</SampleName><Volume>5.000</Volume>" +
					"<Injections>1</Injections><SampleType>Samples</SampleType><RunTime>0.50</RunTime><RowNumber>1</RowNumber></Injection></RunInformation>");
				((IMRUClient)page).OpenMRUFile(list);
				FormTesting.PumpUntil(() => false, 100);
				DataGridView grid = FormTesting.Field<DataGridView>(page, "dataGridView1");
				List<string> errors = new List<string>();
				foreach (string location in new[] { "1:97", "1:96" })
				{
					SamplesTests.SamplesConsole.Type(grid, 0, 0, location);
					errors.Add(grid[0, 0].ErrorText);
				}
				AppDomain.CurrentDomain.SetData("Errors", errors.ToArray());
			}
		}
	}
}
