/*
 * A paragraph whose text is rebuilt before every draw from Format and the owning printer's
 * CurrentPage.
 */
using System.Drawing;
using System.Drawing.Printing;


namespace Distinction.Printing.PrintItems
{
    public class PageNumberParagraph : Paragraph
    {
        public string Format
        {
            get;
            set;
        }
        internal PageNumberParagraph(DocumentPrinter printer)
            : base(printer)
        {

        }

        internal override void Print(Graphics gr, RectangleF spaceToDraw, PrintPageEventArgs e)
        {
            // With Format "Page {0}" on the third page this draws "Page 3".
            Text = string.Format(Format, DocumentPrinter.CurrentPage);
            base.Print(gr, spaceToDraw, e);
        }

    }

}
