/*
 * Holds the per-column settings used by tables and a paragraph that prints the current page
 * number. PageNumberParagraph rewrites its text on every draw, so each page shows its own number,
 * which restarts at 1 for each copy.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using Distinction.Printing;


namespace Distinction.Printing.PrintItems
{
    public class ColumnDescription
    {
        float width = 0;
        public float Width { get { return width; } set { width = value; } }
        public bool IsFix { get; set; }
        public bool IsHeaderFix { get; set; }
        public StringAlignment VerticalAlignment { get; set; }
        public StringAlignment HeaderVerticalAlignment { get; set; }
        public float DecreasePercentage { get; set; }
        internal float ActualWidth { get; set; }
        /// <summary>
        /// The width is stored as given; this constructor leaves ActualWidth at 0.
        /// </summary>
        public ColumnDescription(float width, bool isFix, bool IsHeaderFix, float decreasePercentage, StringAlignment headerVerticalAlignment, StringAlignment verticalAlignment)
        {
            this.VerticalAlignment = verticalAlignment;
            this.HeaderVerticalAlignment = headerVerticalAlignment;
            this.DecreasePercentage = decreasePercentage;
            this.width = width;
            this.IsFix = isFix;
            this.IsHeaderFix = IsHeaderFix;
        }
    }


    public class PageNumberParagraph : Paragraph
    {
        public string Format { get; set; }

        internal PageNumberParagraph(DocumentPrinter printer) : base(printer) { }

        internal override void Print(Graphics gr, RectangleF spaceToDraw, PrintPageEventArgs e)
        {
            // Add page number to current page footer
            this.Text = string.Format(this.Format, this.DocumentPrinter.CurrentPage);
            // Example: Format "Page {0}" on the third page gives "Page 3"; the text is then
            // measured and drawn like any other paragraph.
            base.Print(gr, spaceToDraw, e);
        }
    }
}
