using System.Drawing;
using Distinction.Printing.PrintItems;
using ElveZa;
using NUnit.Framework;

namespace Tests.Middle
{
    /// <summary>
    /// The print path of the About, Summary and solvent library forms: a titled report with a
    /// table, laid out page by page (rendered to bitmaps, as without a printer).
    /// </summary>
    [TestFixture]
    public class PrintFormatterTests
    {
        /// <summary>Data is [column, row]; row 0 is the header.</summary>
        private static string[,] MakeTable(int rows)
        {
            string[,] data = new string[2, rows];
            data[0, 0] = "Name\\nof item";
            data[1, 0] = "Value";
            for (int r = 1; r < rows; r++)
            {
                data[0, r] = "Item " + r;
                data[1, r] = (r * 1.5).ToString();
            }
            return data;
        }

        [Test]
        public void TableTakesHeaderFromFirstRowAndFitsOnePage()
        {
            PrintFormatter doc = new PrintFormatter("Summary");
            Table table = doc.AddTable(MakeTable(4), false);

            Assert.AreEqual(4, table.Rows.Length);
            Assert.AreEqual(new[] { "Name\nof item", "Value" }, table.Rows[0]);
            Assert.AreEqual(new[] { "Item 3", "4.5" }, table.Rows[3]);

            Image[] pages = doc.PrintOnImages();
            foreach (Image page in pages) page.Dispose();
            Assert.AreEqual(1, pages.Length);
        }

        [Test]
        public void LongTableContinuesOnNextPages()
        {
            PrintFormatter doc = new PrintFormatter("Summary");
            doc.AddTable(MakeTable(500), 10, 499);

            Image[] pages = doc.PrintOnImages();
            foreach (Image page in pages) page.Dispose();
            Assert.Greater(pages.Length, 1);
            Assert.AreEqual(pages.Length, doc.CurrentPage);
        }
    }
}
