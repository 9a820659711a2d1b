using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Menus;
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

				ToolStripMenuItem help = (ToolStripMenuItem)menu.Items[menu.Items.Count - 1];
				help.ShowDropDown();
				Application.DoEvents();
				CollectionAssert.AreEqual(((MenuCommand)help.Tag).MenuCommands.Cast<MenuCommand>().Select(c => c.Text),
					help.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text), "Help and About");
				help.HideDropDown();
			}
		}
	}
}
