/*
 * Prints pages from a queue of print blocks, each page framed by a header with logo, title and
 * rule and a footer with a timestamp and page count. Callers queue text, XML or image blocks
 * through the Add methods before printing. On the first page event of a job, Calculatelayout
 * measures the page and the header and footer, then runs every block through CalculatePages so the
 * footer can show the total. Each later page resumes at _currentBlock and prints blocks until one
 * overflows. Fonts, brush and pen are created in OnBeginPrint and disposed in OnEndPrint.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Reflection;
using System.Threading;
namespace ElveZa
{
	/// <summary>
	/// Helps you to print pages across one or more print jobs according to
	/// Talrelor specific standards.
	/// </summary>
	public class AcquityPrintDocument
    :System.Drawing.Printing.PrintDocument
	{
		#region " Fields "

		/// <summary>
		/// Layout values in Graphics page units; these defaults are replaced by Calculatelayout on
		/// the first page of each job.
		/// </summary>
		private float _leftMargin = 0.0f;
		private float _rightMargin = 0.0f;
		private float _topMargin = 0.0f;
		private float _bottomMargin = 0.0f;
		private float _pageHeight = 11.0f;
		private float _pageWidth = 8.5f;
		private float _headerHeight = 1.0f;
		private float _footerHeight = 1.0f;
		private RectangleF _headerRect = new RectangleF(0.0f, 0.0f, 0.0f, 0.0f);
		private RectangleF _footerRect = new RectangleF(0.0f, 0.0f, 0.0f, 0.0f);
		private RectangleF _bodyRect = new RectangleF(0.0f, 0.0f, 8.5f, 11.0f);
		private Color _acquityColor = System.Drawing.Color.FromArgb(126, 140, 210);
		private Brush _acquityBrush = null;
		private Pen _acquityPen = null;
		/// <summary>
		/// Holds the GDI objects created in OnBeginPrint so OnEndPrint can dispose each of them.
		/// </summary>
		private ArrayList _disposableList = new ArrayList();
		private string _footerString = "";
		private Font _headerFont = null;
		private Font _footerFont = null;
		private Font _defaultBodyFont = null;
		private Bitmap _logo = null;
		/// <summary>
		/// Set by OnBeginPrint and cleared on the first OnPrintPage, so layout and page counting
		/// run once per job.
		/// </summary>
		private bool _bFirst = false;
		private int _totalPages = 0;
		private int _currentPage = 0;
		/// <summary>
		/// Index into _printBlocks of the block being printed; -1 means no block has started yet.
		/// </summary>
		private int _currentBlock = 0;

		private string _title = null;
		
		private System.Collections.ArrayList _printBlocks = new ArrayList();
		private AcquitySettings.SystemTypes _systemType;
		/// <summary>
		/// Null until UseBrand is first read, then caches the result of the assembly lookup.
		/// </summary>
		private bool? _useBrand = null;

		#endregion

		/// <summary>
		/// Empty constructor. The title is set to the default untitled string. Note that the title can be modified by calling
		/// PrintDocument -> Title. The first time PrintDocument -> Title is called, the title is properly set.
		/// </summary>
		public AcquityPrintDocument()
		{
			ConstructorInitialize();
		}

        /// <summary>
        /// Declared with new-less hiding rather than override, so a call through a PrintDocument
        /// reference goes straight to the base Print; here any exception from the base call is
        /// caught and discarded.
        /// </summary>
        public void Print()
        {
            try
            {
                base.Print();
            }
            catch (Exception)
            {

            }
        }

		/// <summary>
		/// This constuctor sets the title or header for the document. The title is printed once on each page. Additional blocks
		/// of data are specified with the AddXXX() or AddBlock() calls.
		/// </summary>
		/// <param name="title">Title or Header for the Printed Document</param>
		public AcquityPrintDocument(string title)
		{
			ConstructorInitialize();
			Title = title;
		}

		/// <summary>
		/// This constructor sets the title of the document and adds a body of text to the document.
		/// </summary>
		/// <param name="title">Title to display on the document</param>
		/// <param name="text">Text block</param>
		public AcquityPrintDocument(string title, string text, Font font)
		{
			ConstructorInitialize();
			Title = title;
			AcquityPrintTextBlock block = new AcquityPrintTextBlock(text, font);
			AddBlock(block);
		}

		/// <summary>
		/// This constructor sets the title of the document and adds a body of text to the document.
		/// </summary>
		/// <param name="title">Title to display on the document</param>
		/// <param name="text">Text block</param>
		public AcquityPrintDocument(string title, string text)
		{
			ConstructorInitialize();
			Title = title;
			// _defaultBodyFont is only set by ConstructorInitialize, which must run before this
			// line.
			AcquityPrintTextBlock block = new AcquityPrintTextBlock(text, this._defaultBodyFont);
			AddBlock(block);
		}
		#region " Properties "

		public string Title
		{
			get
			{
				return _title;
			}
			set
			{
				_title = value;
			}
		}

		#endregion

		#region " Public Methods "

		public void AddBlock(AcquityPrintBlock block)
		{
			_printBlocks.Add(block);
		}

		public void AddText(string text)
		{
			AddText(text, this._defaultBodyFont);
		}

		public void AddText(string text, Font font)
		{
			// A null or empty string becomes a line break before the block is built.
			if (text == null || text.Length == 0) text = "\r\n";
			AcquityPrintTextBlock block = new AcquityPrintTextBlock(text, font);
			_printBlocks.Add(block);
		}

		public void AddXML(string xmlString)
		{
			AcquityPrintXMLBlock block = new AcquityPrintXMLBlock(xmlString, this._defaultBodyFont);
			_printBlocks.Add(block);
		}

		public void AddXML(string xmlString, Font font)
		{
			AcquityPrintXMLBlock block = new AcquityPrintXMLBlock(xmlString, font);
			_printBlocks.Add(block);
		}

		public void AddImage(Image image, bool fitToReaminingPage)
		{
			AcquityPrintImageBlock block = new AcquityPrintImageBlock(image, fitToReaminingPage);
			_printBlocks.Add(block);
		}

		public void AddImage(Image image, SizeF size)
		{
			AcquityPrintImageBlock block = new AcquityPrintImageBlock(image, size);
			_printBlocks.Add(block);
		}

		public void ClearBlocks()
		{
			_printBlocks.Clear();
		}
		#endregion

		#region " Loking Overrides "

		protected override void OnBeginPrint(System.Drawing.Printing.PrintEventArgs e)
		{
			_bFirst = true;
			// Header and footer fonts are recreated for every job at 12 points, using the font
			// name from resources.
			_headerFont = new Font(Resources.GetString("PrintDocument_DefaultBodyFont"), 12.0f);
			_footerFont = new Font(Resources.GetString("PrintDocument_DefaultBodyFont"), 12.0f);
			_acquityBrush = new SolidBrush(_acquityColor);
			_acquityPen = new Pen(_acquityColor);
			_disposableList.Add(_headerFont);
			_disposableList.Add(_footerFont);
			_disposableList.Add(_acquityBrush);
			_disposableList.Add(_acquityPen);
			_currentPage = 1;
			// Only a placeholder; CalculatePages sets the real total on the first page.
			_totalPages = 1;
			string culture = CultureInfo.CurrentUICulture.Name;
			// Only the neutral "en" UI culture triggers this; it switches the calling thread's
			// culture to en-US and leaves it switched.
			if(culture == "en")
				Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			// Formatted once per job, so every page shows the same timestamp.
			_footerString = string.Format(Resources.GetString("PrintDocument_Footer"), System.DateTime.Now.ToString("G", System.Globalization.CultureInfo.CurrentCulture));
			// -1 makes PrintBody start the first block at index 0.
			_currentBlock = -1;
			base.OnBeginPrint (e);
		}

		protected override void OnEndPrint(System.Drawing.Printing.PrintEventArgs e)
		{
			foreach(IDisposable disp in _disposableList)
			{
				disp.Dispose();
			}
			base.OnEndPrint (e);
		}

		protected override void OnPrintPage(System.Drawing.Printing.PrintPageEventArgs e)
		{
			System.Drawing.Graphics g = e.Graphics;
			if(_bFirst)
			{
				_bFirst = false;
				// Layout needs the page's Graphics and margins, which are only available in a page
				// event, not in OnBeginPrint.
				Calculatelayout(e);
			}
			PrintHeader(g);
			PrintBody(g);
			PrintFooter(g);
			_currentPage ++;
			// Example: with _totalPages 3, printing page 3 raises _currentPage to 4, so
			// HasMorePages becomes false.
			e.HasMorePages = (_currentPage <= _totalPages);
			return;
		}

		private void ConstructorInitialize()
		{
			_title = Resources.GetString("PrintDocument_Untitled");
			AcquitySettings as2 = new AcquitySettings(true);
			this._systemType = AcquitySettings.SystemType;
			// The size string is parsed with the current culture.
			this._defaultBodyFont = new System.Drawing.Font(Resources.GetString("PrintDocument_DefaultBodyFont"), float.Parse(Resources.GetString("PrintDocument_DefaultBodyFontSize")));
		}

		#endregion
		#region " Internal Properties And Variables "

		private bool UseBrand
		{
			get
			{
				if(!_useBrand.HasValue)
					_useBrand = (AcquitySettings.LoadWithPartialName("ElveZa.UI") != null);
				return (bool)_useBrand;
			}
		}


		#endregion

		private void Calculatelayout(System.Drawing.Printing.PrintPageEventArgs e)
		{
			System.Drawing.Graphics g = e.Graphics;
			// The device context must be released before the Graphics is used again.
			IntPtr hdc = g.GetHdc();
			HardMargins hmargins = new HardMargins(hdc.ToInt32());
			g.ReleaseHdc(hdc);
			
			// The left and top edges are shifted by the hard margins because drawing coordinates
			// start at the printable area's corner; for example, a MarginBounds top of 100 with a
			// hard top of 20 gives 80.
			_leftMargin = e.MarginBounds.Left - hmargins.Left;
			_rightMargin = e.MarginBounds.Right ;
			_topMargin = e.MarginBounds.Top - hmargins.Top;
			_bottomMargin = e.MarginBounds.Bottom;

			_pageHeight = _bottomMargin - _topMargin;
			_pageWidth = _rightMargin - _leftMargin;
			// Adds 25 units to the font height to make room for the logo and the rule under the
			// title.
			_headerHeight = _headerFont.GetHeight(g)+25;
			_footerHeight = _footerFont.GetHeight(g) + 1.0f; //Added 1 pixel margin

			_headerRect = new System.Drawing.RectangleF(_leftMargin, _topMargin , _pageWidth, _headerHeight);


			float headerGap = 5f;
			float footerGap = 5f;
			
			
			// The body starts 5 units below the header. Its height removes the header, footer and
			// two 5-unit gaps; for example, 920 - 45 - 20 - 10 gives 845.
			_bodyRect = new System.Drawing.RectangleF(_leftMargin, _headerRect.Bottom + headerGap , _pageWidth, _pageHeight - _headerRect.Height - _footerHeight - footerGap - footerGap);
			// The footer sits directly under the body, so it moves if the body height formula
			// changes.
			_footerRect = new System.Drawing.RectangleF(_leftMargin, _bodyRect.Bottom, _pageWidth, _footerHeight);
			CalculatePages(g);
		}

		private void CalculatePages(Graphics g)
		{
			_totalPages = 1;
			// The rectangle is shared across blocks so that each block continues below the
			// previous one on the same page; it is reset to the full body only when a block
			// overflows, which counts a new page.
			System.Drawing.RectangleF rect = this._bodyRect;
			foreach(AcquityPrintBlock block in _printBlocks)
			{
				block.BeginPrint(g, _bodyRect);
				bool bDone = false;
				while(!bDone)
				{
					// This is the same Print call PrintBody makes, but with true instead of false,
					// so the paging can be counted before any page is drawn.
					block.Print(g, true, ref rect);
					if(block.HasMorePages)
					{
						rect = this._bodyRect;
						_totalPages+=1;
					}
					else
					{
						bDone = true;
					}
				}
				// Each block is ended here so PrintBody can begin it again from its start.
				block.EndPrint(g);
			}
		}

		/// <summary>
		/// Reads an embedded image from the ElveZa.CommonForms assembly and returns null if the
		/// resource is absent. The top-left pixel's colour is treated as background and made
		/// transparent.
		/// </summary>
		private Bitmap LoadBitmap(string imageName)
		{
			Assembly assembly = AcquitySettings.LoadWithPartialName("ElveZa.CommonForms");
			
			// Retrieve an image as a stream
			System.IO.Stream str = assembly.GetManifestResourceStream(imageName);
			if(str != null)
			{
				Bitmap returnbmap;
				returnbmap = new Bitmap(str);
				Color pixel1 = returnbmap.GetPixel(0,0);
				returnbmap.MakeTransparent(pixel1);
				return returnbmap;
			}
			return null;
		}

		private void PrintHeader(Graphics g)
		{
			// The logo is loaded once and kept for later pages and jobs.
			if(_logo == null)
			{
				//Load Logo

				_logo = LoadBitmap(@"ElveZa.Images.AboutTalrelor-Logo.gif");
			}
			float headerImageHeight = _headerHeight - 2;
			if(_logo != null)
			{
				// Scales width by the same factor as height to keep the aspect ratio; for example,
				// a 100 by 50 logo in a 43-unit height becomes 86 wide.
				float scale = headerImageHeight/_logo.Height;
				float width = _logo.Width * scale;
				g.DrawImage(_logo, _headerRect.X, _headerRect.Y, (int)width, (int)headerImageHeight);
			}
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;


			// The title is centred across the whole header, so a wide logo at the left can overlap
			// it.
			g.DrawString(_title, _headerFont, _acquityBrush, _headerRect , sf);
			g.DrawLine(_acquityPen, _headerRect.Left, _headerRect.Bottom - 1, _headerRect.Right, _headerRect.Bottom - 1);
		}

		private void PrintFooter(Graphics g)
		{
			g.DrawLine(_acquityPen, _footerRect.Left, _footerRect.Top + 1, _footerRect.Right, _footerRect.Top + 1);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			g.DrawString(_footerString, _footerFont, _acquityBrush, _footerRect, sf);
			sf.Alignment = StringAlignment.Far;
			// The page number is right-aligned in the same rectangle as the centred timestamp.
			string pageNumber = string.Format(Resources.GetString("PrintDocument_PageNumber"), _currentPage, _totalPages);
			g.DrawString(pageNumber, _footerFont, _acquityBrush, _footerRect, sf);
		}

		private void PrintBody(Graphics g)
		{
			bool bNeedNew = false;
			AcquityPrintBlock block = null;
			if(_currentBlock == -1)
			{
				bNeedNew = true;
			}
			else
			{
				block = (AcquityPrintBlock)this._printBlocks[_currentBlock];
				// A block that ended exactly at the bottom of the previous page is finished, so
				// the next block starts here.
				if(!block.HasMorePages) bNeedNew = true;
			}
			if(bNeedNew)
			{
				if(block!=null) block.EndPrint(null);
				_currentBlock++;
				if(_currentBlock < this._printBlocks.Count)
				{
					block = (AcquityPrintBlock)this._printBlocks[_currentBlock];
					block.BeginPrint(g, _bodyRect);
				}
				else
				{
					// With no blocks left, the page gets only its header and footer.
					return;
				}
			}
			// Each page starts with the full body. Print shrinks the rectangle through ref, so the
			// next block in the loop begins below the previous one.
			System.Drawing.RectangleF rect = this._bodyRect;
			bool bDone = false;

			while(!bDone)
			{
				block.Print(g, false, ref rect);
				if(block.HasMorePages)
				{
					// The overflowing block stays current and resumes on the next page.
					bDone = true;
				}
				else
				{
					block.EndPrint(null);
					_currentBlock++;
					if(_currentBlock < this._printBlocks.Count)
					{
						block = (AcquityPrintBlock)this._printBlocks[_currentBlock];
						block.BeginPrint(g, _bodyRect);
					}
					else
					{
						// All blocks are done, so the rest of the body stays blank.
						return;
					}
				}
			}
		}

	}
}
