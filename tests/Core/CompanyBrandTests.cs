/*
 * Checks the brand values and the help lookup that CompanyBrand reads from its brand XML.
 */
using System.Drawing;
using NUnit.Framework;

namespace ElveZa.CoreTests
{
	[TestFixture]
	public class CompanyBrandTests
	{
		[Test]
		public void BrandValuesComeFromTheBrandXml()
		{
			Assert.AreEqual("Talrelor", CompanyBrand.Company);
			Assert.AreEqual("ElveZa.", CompanyBrand.AssemblyPrefix);
			Assert.AreEqual("AcquityConsole", CompanyBrand.ClientProcessName);
			Assert.AreEqual("AcquityServer", CompanyBrand.ServerProcessName);
			Assert.AreEqual(Color.FromArgb(213, 223, 238), CompanyBrand.WindowColor);
			Assert.IsFalse(CompanyBrand.HasConnectionsINSIGHT);
			Assert.IsTrue(CompanyBrand.HasAutoBlendPlus);
		}

		[Test]
		public void HelpKeywordGivesTopicAndFileOrNullForAnUnknownId()
		{
			string file = "x";
			// The topic is returned and the help file is passed back through the ref argument. It
			// starts as "x" so the test can show that an unknown id overwrites it with null.
			Assert.AreEqual("Default.htm", CompanyBrand.HelpKeyword("HelpID_DefaultHelp", ref file));
			Assert.AreEqual("acqconsl", file);

			Assert.IsNull(CompanyBrand.HelpKeyword("HelpID_Nowhere", ref file));
			Assert.IsNull(file);
		}
	}
}
