/*
 * Renders a print job onto in-memory bitmaps instead of a printer. PrintOnImage raises BeginPrint,
 * then raises PrintPage once per page on a fresh letter-size bitmap for as long as the handler
 * sets HasMorePages, and returns the bitmaps in page order.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Drawing;
using System.Drawing.Text;

namespace Distinction.Printing
{
    public class ImagePrintDocument : PrintDocument
    {

        public ImagePrintDocument()
        {
        }
        public List<Image> PrintOnImage(int dpiX, int dpiY)
        {
            base.OnBeginPrint(new PrintEventArgs());
            List<Image> list = new List<Image>();
            PrintPageEventArgs pe = null;
            do
            {
                // The page is 8.5 by 11 inches with half-inch margins. Sizes in hundredths of an
                // inch become pixels through dpi / 100, so at 600 dpi the bitmap is 5100 by 6600
                // and the margin bounds are 300, 300, 4500, 6000.
                Bitmap g = new Bitmap((850 * dpiX / 100), (1100 * dpiY / 100));
                g.SetResolution(dpiX, dpiY);
                Graphics gr = Graphics.FromImage(g);

                // The PrintPageEventArgs must have the Graphics
                // to draw anything to any printer,
                // so we simulate it here as well
                gr.PageUnit = GraphicsUnit.Pixel;

                gr.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                pe = new PrintPageEventArgs(gr,
                                         new Rectangle((50 * dpiX / 100), (50 * dpiY / 100), (750 * dpiX / 100), (1000 * dpiY / 100)),
                                         new Rectangle(0, 0, (850 * dpiX / 100), (1100 * dpiY / 100)), DefaultPageSettings);
                // The PrintPage handlers run here; the loop ends when they leave HasMorePages
                // false.
                base.OnPrintPage(pe);

                list.Add(g);
            } while (pe.HasMorePages);
            return list;
        }
    }
}
