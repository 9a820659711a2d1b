/*
 * Two checks of the console's help. The Help menu added to a page's menu bar must show the same
 * entries as the menu command in its Tag, and the about box must list an installed plug-in with
 * its build date. Both tests run in STA, as Windows Forms requires.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Menus;
using Microsoft.Win32;
using NUnit.Framework;

namespace ElveZa.CommonFormsTests
{
	[TestFixture, Apartment(ApartmentState.STA)]
	public class HelpMenuTests
	{
		[Test]
		public void TheHelpMenuOfAPageOpensItsEntries()
		{
			using (Form page = new Form())
			{
				MenuControl menu = Globals.CreateMenu();
				page.Controls.Add(menu);
				// The Help command joins the bar before its entries are added to it.
				Globals.AddHelpMenu(menu);
				page.Show();

				// After AddHelpMenu, Help is the last item on the bar.
				ToolStripMenuItem help = (ToolStripMenuItem)menu.Items[menu.Items.Count - 1];
				help.ShowDropDown();
				// Processes pending messages so the drop-down items exist before they are
				// compared.
				Application.DoEvents();
				CollectionAssert.AreEqual(((MenuCommand)help.Tag).MenuCommands.Cast<MenuCommand>().Select(c => c.Text),
					help.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text), "Help and About");
				help.HideDropDown();
			}
		}

		[Test]
		public void TheAboutBoxListsAPluginWithTheDayItWasBuilt()
		{
			string components = AcquitySettings.AcquityComponentsFile;
			string before = File.ReadAllText(components);
			// The components file is replaced for this test, and its earlier text is put back in
			// finally; the registry values are left in place.
			File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "ConsoleComponents.xml"), components, true);
			// The column manager's type as its installation leaves it.
			using (RegistryKey setup = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Talrelor\Instruments\Setup\ACQ-CM"))
			{
				setup.SetValue("Installed", 1);
				setup.SetValue("ShortName", "ACQ-CM");
				setup.SetValue("LocaleName", "Column Manager");
			}
			try
			{
				XmlDocument about = new XmlDocument();
				using (AboutForm form = new AboutForm())
					about.LoadXml(form.AsXml);
				// The build day is the last write time of the plug-in DLL, written as year, month
				// and day separated by spaces.
				string built = File.GetLastWriteTime(Path.Combine(TestContext.CurrentContext.TestDirectory, "ElveZa.ConsoleCM.dll")).ToString("yyyy MM dd");
				Assert.AreEqual(built, about.SelectSingleNode("//InstalledSoftware/Component[Type='ACQ-CM']/Build").InnerText);
			}
			finally
			{
				File.WriteAllText(components, before);
			}
		}
	}
}
