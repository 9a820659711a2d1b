/*
 * Draws wrapped text with optional border lines as one unit: it either fits in the space offered
 * and finishes, or draws nothing and reports the height it needs so DocumentPrinter can retry it
 * on the next page. Text is never split across pages.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace Distinction.Printing.PrintItems
{
    public class Paragraph : PrintItemBase
    {
        public string Text
        {
            get;
            set;
        }

        public PrintBorderStyle BorderStyle
        {
            get;
            set;
        }

        public ContentAlignment Alignment
        {
            get;
            set;
        }

        internal Paragraph(DocumentPrinter printer)
            : base(printer)
        {
            // Alignment keeps its default value, which matches no case below, so the text draws
            // top-left.
            BorderStyle = PrintBorderStyle.None;
        }


        internal override void Print(Graphics gr, RectangleF spaceToDraw, PrintPageEventArgs e)
        {
            // Find out the resolution ratio
            float resRatio = 1.0f;
            // The scale is used only for the border pen width; text is measured and drawn in the
            // surface's own units.
            if (e.Graphics.PageUnit == GraphicsUnit.Pixel)
            {
                resRatio *= e.Graphics.DpiY / 100f;
            }
            
            StringFormat format = new StringFormat();
            bool middle = false;

            // The vertical part of the alignment maps to LineAlignment and the horizontal part to
            // Alignment, each as Near, Center or Far; the Middle cases also set middle.
            switch (this.Alignment)
            {
                case ContentAlignment.BottomCenter:
                    format.LineAlignment = StringAlignment.Far;
                    format.Alignment = StringAlignment.Center;
                    break;

                case ContentAlignment.BottomLeft:
                    format.LineAlignment = StringAlignment.Far;
                    format.Alignment = StringAlignment.Near;
                    break;

                case ContentAlignment.BottomRight:
                    format.LineAlignment = StringAlignment.Far;
                    format.Alignment = StringAlignment.Far;
                    break;

                case ContentAlignment.MiddleCenter:
                    middle = true;
                    format.LineAlignment = StringAlignment.Center;
                    format.Alignment = StringAlignment.Center;
                    break;

                case ContentAlignment.MiddleLeft:
                    middle = true;
                    format.LineAlignment = StringAlignment.Center;
                    format.Alignment = StringAlignment.Near;
                    break;

                case ContentAlignment.MiddleRight:
                    middle = true;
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

            // Text wraps at Width truncated to a whole number; DocumentPrinter fills Width in if
            // it was 0. A fixed Height replaces the measured height.
            SizeF s = gr.MeasureString(Text, Font, (int)Width);

            RectangleF r = new RectangleF(
                spaceToDraw.X,
                spaceToDraw.Y,
                Width,
                Height == 0 ? s.Height : Height);

            // A middle-aligned paragraph takes the whole height offered and never reports
            // overflow, so it centres in that space and uses all of it; for the header title that
            // height is the logo's.
            if (middle)
            {
                r.Height = spaceToDraw.Height;
            }
            else
            {
                // Too tall: HeightUsed 0 leaves the caller's y unchanged, and PrintingFinished
                // stays false so DocumentPrinter moves to a new page or throws.
                if (r.Height > spaceToDraw.Height)
                {
                    HeightUsed = 0;
                    HeightRequired = r.Height;
                    return;
                }
            }

            gr.DrawString(Text,
                Font,
                 new SolidBrush(Color),
                r,
                format);


            // Draw the border.
            if ((BorderStyle & PrintBorderStyle.Bottom) ==
                    PrintBorderStyle.Bottom)
            {
                // BorderStyle is tested bit by bit, so sides can be combined. Lines are 1 unit
                // wide, 6 pixels at 600 DPI; the bottom line spans the full offered width at the
                // text rectangle's bottom.
                gr.DrawLine(new Pen(Color, 1f * resRatio),
                    spaceToDraw.X,
                    spaceToDraw.Y + r.Height,
                    spaceToDraw.Right,
                    spaceToDraw.Y + r.Height);
            }

            if ((BorderStyle & PrintBorderStyle.Top) ==
                    PrintBorderStyle.Top)
            {
                // Runs from the left edge of the offered space to the right edge of the text
                // rectangle.
                gr.DrawLine(new Pen(Color, 1f * resRatio),
                    spaceToDraw.X,
                    spaceToDraw.Y,
                    r.Right,
                    r.Y);
            }

            if ((BorderStyle & PrintBorderStyle.Left) ==
                    PrintBorderStyle.Left)
            {
                // Both ends share one x, giving a vertical line down the left edge.
                gr.DrawLine(new Pen(Color, 1f * resRatio),
                    spaceToDraw.X,
                    spaceToDraw.Y,
                    spaceToDraw.Left,
                    spaceToDraw.Y + r.Height);
            }

            if ((BorderStyle & PrintBorderStyle.Right) ==
                    PrintBorderStyle.Right)
            {
                gr.DrawLine(new Pen(Color, 1f * resRatio),
                    spaceToDraw.X + r.Width,
                    spaceToDraw.Y,
                    spaceToDraw.X + r.Width,
                    spaceToDraw.Y + r.Height);

            }
            // The caller moves down by this measured or fixed height, or by the whole offered
            // height for middle alignment.
            PrintingFinished = true;
            HeightUsed = r.Height;
        }


    }

}
