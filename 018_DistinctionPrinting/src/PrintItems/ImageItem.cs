using System.Drawing;
using System.Drawing.Printing;


namespace Distinction.Printing.PrintItems
{
    public class ImageItem : PrintItemBase
    {
        public Image Image
        {
            get;
            set;
        }

        internal ImageItem(DocumentPrinter printer)
            : base(printer)
        {

        }

        public float HeightInInches
        {
            get;
            set;
        }

        /// <summary>
        /// Scales the image to HeightInInches, keeping the aspect ratio, at 100 units per inch,
        /// which is then multiplied by DPI/100 in pixel mode. If it does not fit, it reports the
        /// required height and draws nothing.
        /// </summary>
        internal override void Print(System.Drawing.Graphics gr, System.Drawing.RectangleF spaceToDraw, PrintPageEventArgs e)
        {

            float imageHeightPixels = ((float)Image.Height / (float)Image.VerticalResolution);
            float hRatio = HeightInInches / imageHeightPixels;
            float ht = HeightInInches;

            float imageWidthPixels = ((float)Image.Width / (float)Image.HorizontalResolution) * hRatio;
            float h = ht * 100;
            float w = imageWidthPixels * 100;

            // Find out the resolution ratio
            if (e.Graphics.PageUnit == GraphicsUnit.Pixel)
            {
                float resRatio = e.Graphics.DpiY / 100f;
                h *= resRatio;
                w *= resRatio;
            }

            if (spaceToDraw.Height > h)
            {
                gr.DrawImage(
                Image,
                spaceToDraw.X,
                spaceToDraw.Y,
                w,
                h);

                PrintingFinished = true;
                HeightUsed = h;
            }
            else
            {
                // PrintingFinished remains false, so the layout loop treats this as a page break.
                HeightRequired = h;
                HeightUsed = 0;
            }
        }
    }

}
