/*
 * Draws another print item shifted and rotated on each page. Print moves the origin by Localtion,
 * scaled to pixels on pixel graphics, and rotates by Angle degrees about that point. It then
 * prints the wrapped item into the margin rectangle shrunk by the offset, and resets the transform
 * so later drawing is unaffected.
 */
using System.Drawing;
using System.Drawing.Printing;


namespace Distinction.Printing.PrintItems
{
    public class WaterMark : PrintItemBase
    {

        private PrintItemBase printItem;
        public Point Localtion { get; set; }
        public float Angle { get; set; }

        public WaterMark(DocumentPrinter printer, PrintItemBase printItem, Point location, float angle)
            : base(printer)
        {
            this.Localtion = location;
            this.Angle = angle;
            this.printItem = printItem;
        }

        internal override void Print(Graphics gr, RectangleF spaceToDraw, PrintPageEventArgs e)
        {
            // from pixels to inches
            float dpiScale = 1F;
            if (e.Graphics.PageUnit == GraphicsUnit.Pixel)
                dpiScale *= (e.Graphics.DpiY / 100);
            e.Graphics.TranslateTransform(Localtion.X*dpiScale, Localtion.Y*dpiScale);
            gr.RotateTransform(Angle);
            // The rectangle still starts at the margin corner, which the translation moves, so the
            // item lands at the margin corner plus Localtion.
            printItem.Print(gr,new RectangleF(spaceToDraw.X,spaceToDraw.Y, spaceToDraw.Width-Localtion.X*dpiScale, spaceToDraw.Height-Localtion.Y*dpiScale),e);
            gr.ResetTransform();
        }
    }
}
