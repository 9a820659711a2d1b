/*
 * Defines the contract for printable items, together with the paragraph and image items.
 * DocumentPrinter hands each item a rectangle and the page's event args. Print then either draws,
 * setting PrintingFinished and HeightUsed, or draws nothing, setting HeightUsed to 0 and recording
 * HeightRequired so the printer can choose between a new page and an exception. Paragraph and
 * ImageItem both draw all or nothing, so neither is ever split across pages. ResetItem clears the
 * progress flags before an item is printed again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;


namespace Distinction.Printing.PrintItems
{
    public abstract class PrintItemBase
    {
        internal DocumentPrinter DocumentPrinter { get; set; }
        /// <summary>
        /// Set by Print once the item is fully drawn; DocumentPrinter skips finished body items on
        /// later pages.
        /// </summary>
        internal bool PrintingFinished { get; set; }

        public float HeightUsed { get; set; }
        /// <summary>
        /// Height an unfinished item still needs; it is compared with a full empty body page to
        /// decide whether a new page can help.
        /// </summary>
        public float HeightRequired { get; set; }
        /// <summary>
        /// Set by DocumentPrinter when a body item is first drawn, so its SpaceBefore is applied
        /// only once.
        /// </summary>
        internal bool PritingStarted { get; set; }

        public float SpaceAfter { get; set; }
        /// <summary>
        /// Gaps in hundredths of an inch. A negative SpaceBefore on a header or footer item after
        /// the first overlays it on the previous item.
        /// </summary>
        public float SpaceBefore { get; set; }
        public Font Font { get; set; }
        public Color Color { get; set; }

        public float X { get; set; }
        public float Y { get; set; }
        /// <summary>
        /// DocumentPrinter replaces a Width of 0 with the margin width before drawing; a Height of
        /// 0 makes Paragraph use the measured text height.
        /// </summary>
        public float Width { get; set; }
        public float Height { get; set; }
        public PrintItemBase(DocumentPrinter documentPrinter)
        {
            this.DocumentPrinter = documentPrinter;
            // The item keeps the font and color the printer had at this moment.
            this.Font = documentPrinter.DefaultFont;
            this.Color = documentPrinter.DefaultColor;
        }

        /// <summary>
        /// Must set HeightUsed and either PrintingFinished or HeightRequired; DocumentPrinter moves
        /// down the page by HeightUsed.
        /// </summary>
        internal abstract void Print(Graphics gr, RectangleF spaceToDraw, PrintPageEventArgs e);
        /// <summary>
        /// Called by DocumentPrinter at the start of a job, between copies, and after every header
        /// or footer draw.
        /// </summary>
        internal virtual void ResetItem()
        {
            PrintingFinished = false;
            PritingStarted = false;
        }

    }

    public class Paragraph : PrintItemBase
    {

        public string Text { get; set; }
        public PrintBorderStyle BorderStyle { get; set; }
        public ContentAlignment Alignment { get; set; }


        internal Paragraph(DocumentPrinter printer)
            : base(printer)
        {
            this.BorderStyle = PrintBorderStyle.None;
        }


        internal override void Print(Graphics gr, RectangleF spaceToDraw, PrintPageEventArgs e)
        {
            // from pixels to inches
            float dpiScale = 1F;
            if (e.Graphics.PageUnit == GraphicsUnit.Pixel)
                dpiScale *= (e.Graphics.DpiY / 100);
            StringFormat format = new StringFormat();

            bool singleLineOnly = false;
            // The default Alignment of 0 matches no ContentAlignment member, so such a paragraph
            // keeps the StringFormat defaults, near on both axes. The middle alignments mark the
            // paragraph as single-line: it always fills and claims the whole height it is given.
            switch (Alignment)
            {
                // Set vertical alignment
                case ContentAlignment.BottomCenter:
                    format.LineAlignment = StringAlignment.Far;
                    format.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                    format.LineAlignment = StringAlignment.Far;
                    // Set horizontal alignment
                    format.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.BottomRight:
                    format.LineAlignment = StringAlignment.Far;
                    format.Alignment = StringAlignment.Far;
                    break;
                case ContentAlignment.MiddleCenter:
                    singleLineOnly = true;
                    format.LineAlignment = StringAlignment.Center;
                    format.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleLeft:
                    singleLineOnly = true;
                    format.LineAlignment = StringAlignment.Center;
                    format.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleRight:
                    singleLineOnly = true;
                    format.LineAlignment = StringAlignment.Center;
                    format.Alignment = StringAlignment.Far;
                    break;
                case ContentAlignment.TopCenter:
                    format.LineAlignment = StringAlignment.Near;
                    format.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopLeft:
                    format.LineAlignment = StringAlignment.Near;
                    format.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    format.LineAlignment = StringAlignment.Near;
                    format.Alignment = StringAlignment.Far;
                    break;

            }



            // Just show the note on the page.
            SizeF textSize = gr.MeasureString(Text, Font, (int)Width);

            // Height is the measured text height, wrapped to Width, unless Height is set.
            RectangleF rf = new RectangleF(spaceToDraw.X, spaceToDraw.Y, Width, Height == 0 ? textSize.Height : Height);


            // Middle-aligned text is never refused for lack of space; its HeightUsed becomes the
            // full height it is given, which in the body is the rest of the page.
            if (singleLineOnly)
            {
                rf.Height = spaceToDraw.Height;
            }
            else
            {
                // Any other text that does not fit in full draws nothing and reports the height it
                // needs.
                if (rf.Height > spaceToDraw.Height)
                {
                    this.HeightUsed = 0;
                    this.HeightRequired = rf.Height;

                    return;
                }
            }
            gr.DrawString(Text, Font, new SolidBrush(Color), rf, format);



            // Border lines are 1 hundredth of an inch wide. The bottom line spans the whole given
            // width at the paragraph's height, while the top line ends at the paragraph's Width.
            if ((BorderStyle & PrintBorderStyle.Bottom) == PrintBorderStyle.Bottom)
            {
                gr.DrawLine(new Pen(Color, 1 * dpiScale), spaceToDraw.X, spaceToDraw.Y + rf.Height, spaceToDraw.Right, spaceToDraw.Y + rf.Height);
            }
            if ((BorderStyle & PrintBorderStyle.Top) == PrintBorderStyle.Top)
            {
                gr.DrawLine(new Pen(Color, 1 * dpiScale), spaceToDraw.X, spaceToDraw.Y, rf.Right, rf.Y);
            }
            if ((BorderStyle & PrintBorderStyle.Left) == PrintBorderStyle.Left)
            {
                gr.DrawLine(new Pen(Color, 1 * dpiScale), spaceToDraw.X, spaceToDraw.Y, spaceToDraw.Left, spaceToDraw.Y + rf.Height);
            }
            if ((BorderStyle & PrintBorderStyle.Right) == PrintBorderStyle.Right)
            {
                gr.DrawLine(new Pen(Color, 1 * dpiScale), spaceToDraw.X + rf.Width, spaceToDraw.Y, spaceToDraw.X + rf.Width, spaceToDraw.Y + rf.Height);
            }
            this.PrintingFinished = true;
            this.HeightUsed = rf.Height;

        }
    }

    public class PageBreak
    {

    }

    public class ImageItem : PrintItemBase
    {
        public System.Drawing.Image Image { get; set; }

        internal ImageItem(DocumentPrinter printer):
            base(printer)
        {

        }

        public float HeightInInches { get; set; }

        internal override void Print(Graphics gr, RectangleF spaceToDraw, PrintPageEventArgs e)
        {
            // The image is scaled so its printed height equals HeightInInches, and its width keeps
            // the aspect ratio.
            // Mono's GDI+ reports 0 dpi for bitmaps made in memory, where Windows reports the screen's 96.
            float dpiX = Image.HorizontalResolution > 0 ? Image.HorizontalResolution : 96F;
            float dpiY = Image.VerticalResolution > 0 ? Image.VerticalResolution : 96F;
            // Example: an image 600 pixels wide and 300 tall at 300 dpi is 1 inch tall and 2
            // inches wide. With HeightInInches 0.25 the scale is 0.25 and the width is 0.5 inch,
            // so realHeight is 25 and realWidth is 50, or 150 by 300 pixels at 600 dpi.
            float heigthInInches = Image.Height / dpiY;
            float scale = HeightInInches / heigthInInches;
            // widthInInches holds HeightInInches, so realHeight below is the target height.
            float widthInInches = HeightInInches;
            float widthInInches1 = (Image.Width / dpiX) * scale;
            // Inches times 100 gives the drawing size in page units (hundredths of an inch); on a
            // pixel graphics it is scaled again by dpiScale.
            float realHeight = (float)((widthInInches * 100));
            float realWidth = (float)(((widthInInches1) * 100));
            // from pixels to inches
            float dpiScale = 1F;
            if (e.Graphics.PageUnit == GraphicsUnit.Pixel)
            {
                dpiScale *= (e.Graphics.DpiY / 100);
                realHeight *= dpiScale;
                realWidth *= dpiScale;
            }
            // The image must fit with room to spare; an equal height counts as not fitting.
            if (spaceToDraw.Height > realHeight)
            {
                gr.DrawImage(this.Image, spaceToDraw.X, spaceToDraw.Y, realWidth, realHeight);
                this.PrintingFinished = true;
                this.HeightUsed = realHeight;
            }
            else
            {
                this.HeightRequired = realHeight;
                this.HeightUsed = 0;
            }
        }
    }

    /// <summary>
    /// Thrown by DocumentPrinter when a header or footer item does not finish, or when a body item
    /// needs more than a whole empty body page.
    /// </summary>
    public class NotEnoughSpaceToPrintExceptoin : Exception
    {
        public NotEnoughSpaceToPrintExceptoin()
        {
        }
    }
}
