/*
 * Tests the column library by writing a fixed ColumnLibrary.xml into the settings directory and
 * then building ColumnCatalog instances that read it. A second catalog built after a change shows
 * what the first one wrote back to the file. The tests check lookups by id, part number, name and
 * type, adding columns, replacing a column from XML, the localized name of a permanent column,
 * disposing a catalog, and a dropdown taking the column chosen in its tool. Each test overwrites
 * the file first, so none depends on another's changes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ElveZa;
using NUnit.Framework;

namespace Tests.Middle
{
    /// <summary>
    /// The column library of the automation screens and server: ColumnLibrary.xml in the settings
    /// folder, read by id, part number, name and type, and written back on each change.
    /// </summary>
    [TestFixture]
    public class ColumnCatalogTests
    {
        /// <summary>
        /// Two non-permanent Normal columns, the second disabled; the by-type lookup below lists
        /// only the first.
        /// </summary>
        private const string Library =
            "<ColumnLibrary><Columns>" +
            "<Column version=\"1\" permanent=\"false\"><ID>{c1}</ID><HasEcord>false</HasEcord><Name>C18 Column</Name><Type>Normal</Type>" +
            "<Enabled>true</Enabled><Vendor>Other</Vendor><PartNumber>ABC123</PartNumber><Comment /></Column>" +
            "<Column version=\"1\" permanent=\"false\"><ID>{c2}</ID><HasEcord>false</HasEcord><Name>Old Column</Name><Type>Normal</Type>" +
            "<Enabled>false</Enabled><Vendor>Other</Vendor><PartNumber>OLD1</PartNumber><Comment /></Column>" +
            "</Columns></ColumnLibrary>";

        [Test]
        public void UserLibraryIsReadAndWrittenBack()
        {
            // The file is overwritten so the test starts from these two columns, whatever earlier
            // tests saved.
            File.WriteAllText(string.Format("{0}\\ColumnLibrary.xml", AcquitySettings.SettingsDirectory), Library);

            ColumnCatalog catalog = new ColumnCatalog();
            Assert.AreEqual("C18 Column", catalog.GetColumnById("{c1}").Name);
            // Part number "abc123" finds ABC123, and the name lookup with false finds "C18 Column"
            // from lower case.
            Assert.AreEqual(1, catalog.GetColumnsByPartNumber("abc123").Count);
            Assert.AreEqual("{c1}", catalog.GetColumnByName("c18 column", false).ID);
            Assert.AreEqual(new[] { "C18 Column" }, catalog.GetColumnNamesByType("Normal"));

            // AddColumn returns the new id; adding the same name in other letter case returns
            // null, so names stay unique regardless of case.
            string id = catalog.AddColumn("O'Brien C8", "XYZ9", "Normal");
            Assert.IsNull(catalog.AddColumn("o'brien c8", "XYZ9", "Normal"));

            // A fresh catalog reads the file again, so finding the column here shows AddColumn
            // saved it, apostrophe included.
            ColumnCatalog reloaded = new ColumnCatalog();
            Assert.AreEqual("O'Brien C8", reloaded.GetColumnById(id).Name);
            Assert.AreEqual(id, reloaded.GetColumnByName("O'Brien C8", true).ID);
        }

        [Test]
        public void AColumnGivenAsXmlUnderANewIdIsAddedAndReportedSet()
        {
            File.WriteAllText(string.Format("{0}\\ColumnLibrary.xml", AcquitySettings.SettingsDirectory), Library);

            ColumnCatalog catalog = new ColumnCatalog();
            // The id passed is null and the XML's ID {c3} is not in the library, so the column is
            // added and true returned; the new catalog confirms it was saved.
            Assert.IsTrue(catalog.SetColumnXMLById(null, catalog.GetColumnXMLById("{c1}").Replace("{c1}", "{c3}").Replace(">C18 Column<", ">C8 Column<")));
            Assert.AreEqual("C8 Column", new ColumnCatalog().GetColumnById("{c3}").Name);
        }

        [Test]
        public void APermanentColumnsParametersCarryItsLocalizedName()
        {
            File.WriteAllText(string.Format("{0}\\ColumnLibrary.xml", AcquitySettings.SettingsDirectory),
                "<ColumnLibrary><Columns><Column version=\"1\" permanent=\"true\"><ID>{p1}</ID><HasEcord>false</HasEcord>" +
                "<Name>BEH C18 1p7</Name><Type>Normal</Type><Enabled>true</Enabled><Vendor>Other</Vendor><PartNumber>P1</PartNumber>" +
                "<Comment /></Column></Columns></ColumnLibrary>");
            // The library's strings, initialized as the automation screens do on loading it.
            foreach (Type t in typeof(ColumnCatalog).Assembly.GetTypes())
                if (t.IsDefined(typeof(InitializeResourcesAttribute), false))
                    t.InvokeMember("Initialize", BindingFlags.InvokeMethod, null, null, new object[] { t.Assembly });

            // The stored name is "BEH C18 1p7"; ColumnParameters gives the localized "BEH C18 1.7"
            // once the resources above are initialized.
            ColumnType column = new ColumnCatalog().GetColumnById("{p1}");
            Assert.AreEqual("BEH C18 1.7", new ColumnParameters(ColumnParameters.ColumnParameterType.Storage, column, 1).ColumnName);
        }

        [Test]
        public void DisposingAnUnloadedCatalogKeepsTheUserLibrary()
        {
            File.WriteAllText(string.Format("{0}\\ColumnLibrary.xml", AcquitySettings.SettingsDirectory), Library);

            // A catalog disposed before any lookup still leaves the file with its columns for the
            // next catalog.
            new ColumnCatalog().Dispose();

            Assert.AreEqual("C18 Column", new ColumnCatalog().GetColumnById("{c1}").Name);
        }

        [Test]
        public void ADropdownGivenAToolTakesTheColumnChosenThere()
        {
            File.WriteAllText(string.Format("{0}\\ColumnLibrary.xml", AcquitySettings.SettingsDirectory), Library);
            // The dropdown sits in a shown form so its list view can open.
            using (Form host = new Form())
            {
                ColumnListViewDropdown dropdown = new ColumnListViewDropdown();
                host.Controls.Add(dropdown);
                ColumnListViewTool tool = new ColumnListViewTool();
                dropdown.AddListViewTool(tool);
                bool closed = false;
                dropdown.DropDownClosed += delegate { closed = true; };
                host.Show();

                dropdown.ShowListView("C18 Column");
                // The private okButton_Click is invoked by reflection with a null sender, acting
                // as a click on OK; it must close the dropdown and select the column shown.
                typeof(ColumnListViewTool).GetMethod("okButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tool, new object[] { null, EventArgs.Empty });

                Assert.IsTrue(closed);
                Assert.AreEqual("C18 Column", dropdown.SelectedItem);
                tool.Dispose();
            }
        }
    }
}
