/*
 * Prints a wrapped print item shifted to Localtion and rotated by Angle degrees, then clears the
 * transform. The wrapped item's Print does the drawing, and this class only sets up the coordinate
 * system around it.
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

        #region Override methods
        internal override void Print(Graphics gr, RectangleF spaceToDraw, PrintPageEventArgs e)
        {
            float scaleFactor = 1.0f;
            // In pixel units Localtion is scaled by DpiY / 100, the same scaling the table uses
            // for pen widths.
            if (e.Graphics.PageUnit == GraphicsUnit.Pixel)
            {
                // Scaling purposes, values in MM coordinates
                scaleFactor *= e.Graphics.DpiY / 100.0f;
            }

            e.Graphics.TranslateTransform(this.Localtion.X * scaleFactor, this.Localtion.Y * scaleFactor);
            // Rotation is applied after the translation, so the item turns about the shifted
            // origin.
            gr.RotateTransform(this.Angle);
            // The space handed to the item shrinks by the scaled offset.
            printItem.Print(gr, new RectangleF(spaceToDraw.X, spaceToDraw.Y, spaceToDraw.Width - this.Localtion.X * scaleFactor, spaceToDraw.Height - this.Localtion.Y * scaleFactor), e);
            // Returns gr to the identity transform so later items are drawn unrotated.
            gr.ResetTransform();
        }
        #endregion

    }
}
