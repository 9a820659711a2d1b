/*
 * Runs a PrintDocument's page events onto in-memory bitmaps instead of a printer, producing one
 * image per page.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace Distinction.Printing
{
    public class ImagePrintDocument : PrintDocument
    {
        public ImagePrintDocument()
        {

        }

        /// <summary>
        /// Raises BeginPrint, then draws pages until the handler clears HasMorePages; EndPrint is
        /// never raised. Pages are 8.5 by 11 inches in pixel units with half-inch margins, so at
        /// 600 DPI each bitmap is 5100 by 6600 and MarginBounds is 300, 300, 4500, 6000.
        /// </summary>
        public List<Image> PrintOnImage(int dpiX, int dpiY)
        {
            OnBeginPrint(new PrintEventArgs());
            List<Image> images = new List<Image>();
            PrintPageEventArgs evt = null;
            do
            {
                Bitmap bm = new Bitmap(850 * dpiX / 100, 1100 * dpiY / 100);
                bm.SetResolution(dpiX, dpiY);
                Graphics gr = Graphics.FromImage(bm);
                gr.PageUnit = GraphicsUnit.Pixel;
                gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                evt = new PrintPageEventArgs(gr, new Rectangle(50 * dpiX / 100, 50 * dpiY / 100, 750 * dpiX / 100, 1000 * dpiY / 100), new Rectangle(0, 0, 850 * dpiX / 100, 1100 * dpiY / 100), DefaultPageSettings);
                OnPrintPage(evt);
                images.Add(bm);
            }
            while (evt.HasMorePages);
            return images;
        }
    }

}
