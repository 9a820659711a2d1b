/*
 * Checks that Globals builds one form manager per instrument listed in the components file and
 * skips a type with no entry. Lookups by type return a manager or null. Keys and role indices are
 * compared as unordered sets, so the list's order does not matter.
 */
using System.Collections;
using NUnit.Framework;

namespace ElveZa.CommonFormsTests
{
	[TestFixture]
	public class GlobalsTests
	{
		[Test]
		public void FormManagersAreCreatedByTheNamesInTheComponentsFile()
		{
			SortedList forms = Globals.InstrumentFormList;

			Assert.AreEqual(2, forms.Count, "one form manager per known instrument; XYZ has no entry");
			FormKey first = (FormKey)forms.GetKey(0), second = (FormKey)forms.GetKey(1);
			Assert.IsInstanceOf<LogViewerManager>(forms.GetByIndex(0));
			Assert.IsInstanceOf<LogViewerManager>(forms.GetByIndex(1));
			Assert.AreNotSame(forms.GetByIndex(0), forms.GetByIndex(1));
			// Only the first entry's rank is checked.
			Assert.AreEqual(3, first.Rank, "TreeOrder gives the rank");
			// Two instruments of one type are told apart by their role index.
			CollectionAssert.AreEquivalent(new[] { "LOGS#1", "LOGS#2" }, new[] { first.Key, second.Key });
			CollectionAssert.AreEquivalent(new int?[] { 0, 1 }, new[] { first.RoleIndex, second.RoleIndex });
			Assert.IsInstanceOf<LogViewerManager>(Globals.GetFormManager("LOGS"));
			Assert.IsNull(Globals.GetFormManager("XYZ"));
		}
	}
}
