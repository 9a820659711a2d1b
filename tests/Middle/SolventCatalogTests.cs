/*
 * Tests the solvent library through SolventCatalog and through SolventManager, the two ways the
 * program reads and keeps SolventLibrary.xml. Catalog tests call Load(true) and then check lookups
 * by id, name, type and alias, adding and removing, replacing a solvent from XML, and reading a
 * buffer's constituents. Manager tests start from RestoreSolventDatabaseToDefaults and build a
 * second manager to see what was saved and what it tops up. The last test checks the concentration
 * the details form shows for a modifier.
 */
using System.Collections.Generic;
using System.Linq;
using ElveZa;
using NUnit.Framework;

namespace Tests.Middle
{
    /// <summary>
    /// The solvent library as the automation server and the AMT forms read it (SolventCatalog) and
    /// as the library forms keep it (SolventManager), both backed by SolventLibrary.xml in the
    /// settings folder and restored from the factory copy in the assembly.
    /// </summary>
    [TestFixture]
    public class SolventCatalogTests
    {
        [Test]
        public void FactoryCatalogFindsSolventsByIdNameAndType()
        {
            SolventCatalog catalog = new SolventCatalog();
            // The assertions below rely on the loaded content having a permanent Water as its only
            // Aqueous solvent.
            catalog.Load(true);

            // With false the name match ignores case, so "WATER" finds Water; with true it does
            // not and gives null.
            SolventType water = catalog.GetSolventByName("WATER", false);
            Assert.IsNotNull(water);
            Assert.IsNull(catalog.GetSolventByName("WATER", true));
            // The id lookup ignores case as well: the upper-cased id still finds Water.
            Assert.AreEqual("Water", catalog.GetSolventById(water.ID.ToUpper()).Name);
            Assert.IsTrue(water.Permanent);
            Assert.AreEqual(new[] { "Water" }, catalog.GetSolventNamesByType("Aqueous"));

            // AddSolvent returns the new id, so a non-null result means it was added.
            string id = catalog.AddSolvent("Test Base", SolventCatalog.SolventType_Base);
            Assert.IsNotNull(id);
            Assert.AreEqual(id, catalog.GetSolventByName("test base", false).ID);
            // RemoveSolvent by name returns true, after which the name lookup gives null.
            Assert.IsTrue(catalog.RemoveSolvent("Test Base"));
            Assert.IsNull(catalog.GetSolventByName("Test Base", false));

            // A solvent given as XML under an unknown id is added whole.
            Assert.IsTrue(catalog.SetSolventXMLById(null, catalog.GetSolventXMLById(water.ID).Replace(water.ID, "new-id").Replace(">Water<", ">Pure Water<")));
            // The id "new-id" was unknown, so the whole solvent, with its new name, was added.
            Assert.AreEqual("Pure Water", catalog.GetSolventById("new-id").Name);

            // An alias added to a solvent is found by name, as the one it had is.
            string tap = catalog.AddSolvent("Tap Water", SolventCatalog.SolventType_Aqueous);
            // Editing the XML gives the new solvent one alias, "Tap", before SetSolventAlias runs.
            catalog.SetSolventXMLById(tap, catalog.GetSolventXMLById(tap).Replace("</Solvent>", "<Alias>Tap</Alias></Solvent>"));
            Assert.IsTrue(catalog.SetSolventAlias(tap, "Mains"));
            // SetSolventAlias appends, so the existing alias stays first.
            Assert.AreEqual(new[] { "Tap", "Mains" }, catalog.GetSolventById(tap).Aliases);
            // The name lookup also searches aliases, ignoring case: "mains" finds Tap Water.
            Assert.AreEqual("Tap Water", catalog.GetSolventByName("mains", false).Name);
        }

        [Test]
        public void ASolventWithoutAliasesTakesAFirstOne()
        {
            SolventCatalog catalog = new SolventCatalog();
            catalog.Load(true);

            string id = catalog.AddSolvent("Test Solvent", SolventCatalog.SolventType_Aqueous);
            // With no alias yet, SetSolventAlias starts a list of one.
            Assert.IsTrue(catalog.SetSolventAlias(id, "First"));
            Assert.AreEqual(new[] { "First" }, catalog.GetSolventById(id).Aliases);
        }

        [Test]
        public void ABufferSystemsDetailIsReadBackAsXml()
        {
            SolventCatalog catalog = new SolventCatalog();
            catalog.Load(true);

            string id = catalog.AddSolvent("Test Buffer", SolventCatalog.SolventType_Buffer);
            // DetailXml is set on the object GetSolventById returns, and the catalog reads the
            // acid and base back from it in that order.
            catalog.GetSolventById(id).DetailXml = "<BufferSystem><Acid>Formic Acid</Acid><Base>Ammonia</Base></BufferSystem>";
            Assert.AreEqual(new[] { "Formic Acid", "Ammonia" }, catalog.GetConstituentSolventNames("Test Buffer"));
        }

        [Test]
        public void ManagerKeepsAddedSolventAndTopsUpPermanentOnes()
        {
            SolventManager manager = new SolventManager();
            // The count is taken after restoring, as the baseline for the second manager.
            Assert.IsTrue(manager.RestoreSolventDatabaseToDefaults());
            int factory = manager.GetSolvents().Count;
            // Water is kept before removal so its id can be compared once it is restored.
            Solvent water = manager.GetSolventByName("Water");
            Assert.IsTrue(manager.RemoveSolvent("Water"));

            Solvent added = new Solvent();
            added.Name = "Test Acid";
            added.Type = SolventCatalog.SolventType_Acid;
            Assert.IsTrue(manager.AddSolvent(added, false));
            // Adding the same solvent a second time returns false.
            Assert.IsFalse(manager.AddSolvent(added, false));

            // A new manager (as each form makes) reads the file back and restores the missing
            // permanent solvent under its own id.
            SolventManager again = new SolventManager();
            List<Solvent> solvents = again.GetSolvents();
            // Factory plus one: the removed Water is put back and Test Acid added.
            Assert.AreEqual(factory + 1, solvents.Count);
            // The restored Water carries the id it had before removal.
            Assert.AreEqual(water.Id, again.GetSolventByName("Water").Id);
            Assert.AreEqual(SolventCatalog.SolventType_Acid, again.GetSolventByName("Test Acid").Type);
        }

        [Test]
        public void DetailsKeepAModifiersConcentrationAndStartANewOneAtAHundred()
        {
            Solvent modifier = new Solvent();
            modifier.Name = "Test Modifier";
            modifier.Type = SolventCatalog.SolventType_Modifier;
            modifier.Concentration = 40;
            Solvent added = new Solvent();
            added.Name = "New Organic";
            added.Type = SolventCatalog.SolventType_Modifier;
            using (SolventDetailsForm form = new SolventDetailsForm())
            using (SolventDetailsForm newForm = new SolventDetailsForm())
            {
                form.SetSolvent(modifier);
                // The control gives back the modifier's concentration of 40 unchanged.
                Assert.AreEqual(40, form.Controls.OfType<SolventDetailsControl>().Single().GetSolvent().Concentration);

                newForm.SetSolvent(added);
                // A modifier with no concentration set shows "100.0" in the text box.
                Assert.AreEqual("100.0", newForm.Controls.OfType<SolventDetailsControl>().Single().Controls.Find("concentrationTextBox", true)[0].Text);
            }
        }
    }
}
