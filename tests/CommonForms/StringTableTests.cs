using System.Windows.Forms;
using NUnit.Framework;

namespace ElveZa.CommonFormsTests
{
	/// <summary>
	/// CommonForms' forms read their texts from the assembly's string table ("ElveZa.CommonForms") and build their
	/// image lists from their designer resources.
	/// </summary>
	[TestFixture]
	public class StringTableTests
	{
		[Test]
		public void TheMaintenanceLevelDialogShowsItsPromptAndImages()
		{
			using (SetMaintenanceLevelForm form = new SetMaintenanceLevelForm())
			{
				form.Prompt = "column injections";
				Assert.AreEqual("Warning threshold for column injections", FormTesting.Field<Control>(form, "enable").Text);
				Assert.AreEqual(3, FormTesting.Field<ImageList>(form, "imageList1").Images.Count);
			}
		}
	}
}
