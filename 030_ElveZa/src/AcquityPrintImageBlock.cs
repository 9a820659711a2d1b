using System;
using System.Drawing;

namespace ElveZa
{
	/// <summary>
	/// Class that implements the abstract AcquityPrintBlock and provides an Image
	/// print element
	/// </summary>
	public class AcquityPrintImageBlock : AcquityPrintBlock
	{
	    private SizeF _size;
        private int _scaledWidth;
        private int _scaledHeight;
        private RectangleF	_maxPage;
        private Boolean _fitToRemainingPage = false;
        private Boolean _fitToMaxPage = false;
        private Boolean _bHasPrinted = false;
        private Image _image = null;
        
		/// <summary>
		/// fitToRemainingPage true rescales the image to the space left on each Print call; false
		/// scales it to the whole page in BeginPrint, so no scale exists before then.
		/// </summary>
		public AcquityPrintImageBlock(Image image, Boolean fitToRemainingPage)
        {
            _fitToRemainingPage = fitToRemainingPage;
            _fitToMaxPage =  !fitToRemainingPage;
            _image = image;
        }
		/// <summary>
		/// Fixed box: the image is scaled once here to fit inside size, keeping its aspect ratio.
		/// </summary>
		public AcquityPrintImageBlock(Image image, SizeF size)
		{
		    _fitToMaxPage = false;
		    _fitToRemainingPage = false;
		    _image = image; 
            _size = size;
            CalculateScale();
		}
        /// <summary>
        /// This method is used to find the scaled size for printing
        /// </summary>
        private void CalculateScale()
        {
            // The smaller ratio wins so both sides fit. E.g. a 400x200 image in a 100x100 box
            // gives ratioH 0.5 and ratioW 0.25, so 100x50. Results are truncated to whole pixels.
            float ratioH = _size.Height / _image.Height;
            float ratioW = _size.Width / _image.Width;
            if (ratioH < ratioW)
            {
                //Scale to Height				
                _scaledHeight = (int)_size.Height;
                _scaledWidth = (int)(_image.Width * ratioH);
            }
            else
            {
                //Scale to Width
                _scaledWidth = (int)_size.Width;
                _scaledHeight = (int)(_image.Height * ratioW);
            }
        }
		/// <summary>
		/// Used to give a print element an opportunity to do calulations before
		/// getting started
		/// </summary>
		/// <param name="g">Graphics that will be used for printing</param>
		/// <param name="maxPage">Rectangle giving the maximum page area</param>
		public override void BeginPrint(Graphics g, RectangleF maxPage)
		{
			// Reset so the image prints again each time the document is printed.
			_bHasPrinted = false;
			_maxPage = maxPage;
            if (_fitToMaxPage)
            {
                _size = maxPage.Size;
                CalculateScale();
            }
		}

		/// <summary>
		/// This prints or measures the size of an Image element
		/// </summary>
		/// <param name="g">The graphics surface to print on</param>
		/// <param name="bMeasureOnly">True to only measure the size, don't actually draw the element</param>
		/// <param name="printRect">The rectangle in which to print</param>
		public override void Print(Graphics g, bool bMeasureOnly, ref RectangleF printRect)
		{
		    if (_fitToRemainingPage)
		    {
		        // Scaling to the rect itself normally makes the room test below pass on this call.
		        _size = printRect.Size;
		        CalculateScale();
		    }
		    
            //print on the current page if the current page is empty or
            //if there is enough room for the image; otherwise the image
            //will be printed on the next page
            if (printRect.Height >= _maxPage.Height || printRect.Height >= _scaledHeight)
            {
                // A full-height rect accepts an image taller than the page, and the clip below
                // cuts it to printRect. If neither test passes, nothing is consumed and
                // HasMorePages stays true, so the image is tried again on the next page.
                if (!bMeasureOnly)
                {
                    // The caller's clip is restored afterwards so later blocks are not clipped to
                    // this rect.
                    Region regionTemp = g.Clip;
                    g.Clip = new Region(printRect);
                    g.DrawImage(_image, printRect.X, printRect.Y, _scaledWidth, _scaledHeight);
                    g.Clip = regionTemp;
                }
                // Advances by the box height plus a 5-unit gap, not by the drawn height, even when
                // only measuring.
                printRect.Y += _size.Height + 5;
                printRect.Height -= _size.Height + 5;
                _bHasPrinted = true;
            }
		}

		/// <summary>
		/// Used to determine if there are more pages with this print element
		/// </summary>
		public override bool HasMorePages
		{
			get
			{
				return !_bHasPrinted;
			}
		}
	}
}
