/*
 * Lays out and prints a paged report built from a list of blocks (text, XML and image), each drawn
 * into a body area between a branded header and footer. Callers queue blocks with the Add methods
 * before printing. The print engine then calls OnBeginPrint, OnPrintPage once per page, and
 * OnEndPrint. On the first page the layout is measured from the printer's margins, and every block
 * is run once through CalculatePages to fix the page total shown in the footer. PrintBody then
 * resumes from _currentBlock page by page, and the fonts, brush and pen created at begin are
 * disposed at end.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Reflection;
using System.IO;
using System.Threading;
using Talrelor.Console.BrandResources;



namespace ElveZa
{
	public class AcquityPrintDocument : PrintDocument
	{
		private Font _defaultBodyFont;
		/// <summary>
		/// True from OnBeginPrint until the first OnPrintPage, which is the first point at which a
		/// printer Graphics is available for measuring the layout.
		/// </summary>
		bool _bFirst;
		int _totalPages;
		int _currentPage;
		/// <summary>
		/// Index into _printBlocks of the block being printed; -1 before the first page so that
		/// PrintBody starts with block 0.
		/// </summary>
		int _currentBlock;


		AcquitySettings.SystemTypes _systemType;

		float _leftMargin = 0.0F;
		float _rightMargin = 0.0F;
		float _topMargin = 0.0F;
		float _bottomMargin = 0.0F;

		/// <summary>
		/// These defaults hold only until Calculatelayout replaces them with values derived from
		/// MarginBounds.
		/// </summary>
		float _pageHeight = 11;
		float _pageWidth = 8.5F;

		float _headerHeight = 1;
		float _footerHeight = 1;

		RectangleF _headerRect = new RectangleF(0.0F, 0.0F, 0.0F, 0.0F);
		RectangleF _footerRect = new RectangleF(0.0F, 0.0F, 0.0F, 0.0F);
		RectangleF _bodyRect = new RectangleF(0.0F, 0.0F, 8.5F, 11.0F);

		bool? _useBrand = null;

		Color _acquityColor = Color.FromArgb(126, 140, 210);

		Brush _acquityBrush = null;
		Pen _acquityPen = null;

		/// <summary>
		/// GDI objects made per print job in OnBeginPrint and disposed together in OnEndPrint.
		/// </summary>
		ArrayList _disposableList = new ArrayList();

		string _title = null;
		string _footerString = "";

		Font _headerFont = null;
		Font _footerFont = null;

		Bitmap _logo = null;

		/// <summary>
		/// Blocks in print order; PrintBody and CalculatePages cast every entry to
		/// AcquityPrintBlock.
		/// </summary>
		ArrayList _printBlocks = new ArrayList();

		public AcquityPrintDocument()
		{
			ConstructorInitialize();
		}

		/// <summary>
		/// Declared with new, so it runs only when called through an AcquityPrintDocument
		/// reference; any exception from base.Print is caught and dropped, so the caller sees no
		/// error.
		/// </summary>
		public new void Print()
		{
			try
			{
				base.Print();
			}
			catch (Exception)
			{
			}
		}

		public AcquityPrintDocument(string title)
		{
			ConstructorInitialize();
			this.Title = title;
		}

		public AcquityPrintDocument(string title, string text, Font font)
		{
			ConstructorInitialize();
			this.Title = title;
			AcquityPrintTextBlock block = new AcquityPrintTextBlock(text, font);
			AddBlock(block);
		}

		public AcquityPrintDocument(string title, string text)
		{
			ConstructorInitialize();
			this.Title = title;
			// _defaultBodyFont is already set here because ConstructorInitialize ran first.
			AcquityPrintTextBlock block = new AcquityPrintTextBlock(text, _defaultBodyFont);
			AddBlock(block);
		}


		// *******************************************
		// Properties
		// *******************************************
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

		// *******************************************
		// Methods
		// *******************************************

		public void AddBlock(AcquityPrintBlock block)
		{
			_printBlocks.Add(block);
		}

		public void AddText(string text)
		{
			AddText(text, _defaultBodyFont);
		}

		public void AddText(string text, Font font)
		{
			// Null or empty text is replaced by a line break, so AddText("") still queues a block
			// holding a blank line.
			if ((text == null) || (text.Length == 0))
				text = "\r\n";
			AcquityPrintTextBlock textblock = new AcquityPrintTextBlock(text, font);
			_printBlocks.Add(textblock);
		}

		public void AddXML(string xmlString)
		{
			AcquityPrintXMLBlock textblock = new AcquityPrintXMLBlock(xmlString, _defaultBodyFont);
			_printBlocks.Add(textblock);

		}

		public void AddXML(string xmlString, Font font)
		{
			AcquityPrintXMLBlock textblock = new AcquityPrintXMLBlock(xmlString, font);
			_printBlocks.Add(textblock);
		}

		public void AddImage(System.Drawing.Image image, bool fitToReaminingPage)
		{
			AcquityPrintImageBlock imageblock = new AcquityPrintImageBlock(image, fitToReaminingPage);
			_printBlocks.Add(imageblock);
		}

		public void AddImage(System.Drawing.Image image, System.Drawing.SizeF size)
		{
			AcquityPrintImageBlock imageblock = new AcquityPrintImageBlock(image, size);
			_printBlocks.Add(imageblock);
		}

		public void ClearBlocks()
		{
			_printBlocks.Clear();
		}

		// *******************************************
		// Events
		// *******************************************
		#region Print events
		protected override void OnBeginPrint(System.Drawing.Printing.PrintEventArgs e)
		{
			// Resets per-job state so that each print run redoes the layout on its first page and
			// restarts page counting.
			_bFirst = true;
			_headerFont = new Font(Resources.GetString("PrintDocument_DefaultBodyFont"), 12);
			_footerFont = new Font(Resources.GetString("PrintDocument_DefaultBodyFont"), 12);

			_acquityBrush = new SolidBrush(_acquityColor);
			_acquityPen = new Pen(_acquityColor);

			_disposableList.Add(_headerFont);
			_disposableList.Add(_footerFont);
			_disposableList.Add(_acquityBrush);
			_disposableList.Add(_acquityPen);

			_currentPage = 1;
			_totalPages = 1;

			// For a neutral English UI culture, the thread's formatting culture is forced to en-US
			// before the footer timestamp is formatted with the general "G" pattern below.
			string cultureName = CultureInfo.CurrentUICulture.Name;
			if (cultureName == "en")
				Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

			_footerString = string.Format(Resources.GetString("PrintDocument_Footer"),
				DateTime.Now.ToString("G", CultureInfo.CurrentCulture));


			// -1 means no block has started; PrintBody advances to index 0 on the first page.
			_currentBlock = -1;

			base.OnBeginPrint (e);
		}



		protected override void OnEndPrint(System.Drawing.Printing.PrintEventArgs e)
		{
			foreach (IDisposable disposable in _disposableList)
			{
				disposable.Dispose();
			}

			base.OnEndPrint (e);
		}

		protected override void OnPrintPage(System.Drawing.Printing.PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;

			// The layout needs the printer's Graphics and margins, which exist only in
			// PrintPageEventArgs, so it is computed on the first page and reused for the rest of
			// the job.
			if (_bFirst)
			{
				_bFirst = false;
				Calculatelayout(e);
			}

			// The footer reads _currentPage before it is incremented below, so it shows the number
			// of the page being drawn.
			PrintHeader(g);

			PrintBody(g);

			PrintFooter(g);

			_currentPage++;

			// Example: with _totalPages 3, after page 3 _currentPage becomes 4 and printing stops;
			// with no blocks, a single page with only header and footer is printed.
			e.HasMorePages = _currentPage <= _totalPages;
		}
		#endregion

		// *******************************************
		// Private Methods
		// *******************************************

		/// <summary>
		/// Called by the constructor to initialize members and events
		/// </summary>
		private void ConstructorInitialize()
		{
			_title = Resources.GetString("PrintDocument_Untitled");
			
			AcquitySettings settings = new AcquitySettings(true);

			_systemType = AcquitySettings.SystemType;

			// The size is parsed from a resource string with float.Parse under the current
			// culture; a value that fails to parse throws from every constructor.
			_defaultBodyFont = new Font(Resources.GetString("PrintDocument_DefaultBodyFont"),
				float.Parse(Resources.GetString("PrintDocument_DefaultBodyFontSize")));
		}

		private bool UseBrand
		{
			get
			{
				// Looked up once and cached in the nullable field; true when the branded UI
				// assembly can be loaded by partial name.
				if (!_useBrand.HasValue)
					_useBrand = AcquitySettings.LoadWithPartialName(CompanyBrand.AssemblyPrefix + "UI") != null;
				return _useBrand.Value;
			}
		}


		void Calculatelayout(PrintPageEventArgs e)
		{

			Graphics g = e.Graphics;


			// by default the graphics origin (0,0) starts at the 
			// top-left corner of the printable area.
			// but wait, windows might add a non-printable border to every page
			// we need to apply that offset when rendering the content
			IntPtr hdc = g.GetHdc();
			HardMargins hardMargins = new HardMargins(hdc.ToInt32());
			g.ReleaseHdc(hdc);
			

			_leftMargin = (e.MarginBounds.Left - hardMargins.Left);
			_rightMargin = e.MarginBounds.Right;
			_topMargin = (e.MarginBounds.Top - hardMargins.Top);
			_bottomMargin = e.MarginBounds.Bottom;

			_pageHeight = _bottomMargin - _topMargin;
			_pageWidth = _rightMargin - _leftMargin;

			// The header reserves 25 units beyond the font height for the logo and rule; the
			// footer reserves only 1.
			_headerHeight = _headerFont.GetHeight(g) + 25;
			_footerHeight = _footerFont.GetHeight(g) + 1;

			_headerRect = new RectangleF(_leftMargin, _topMargin, _pageWidth, _headerHeight);
			float headerSpacing = 5;
			float footerSpacing = 5;
			// Example: MarginBounds top 100, bottom 1100, hard top 20 gives _topMargin 80 and
			// _pageHeight 1020; with 19-unit fonts the header is 44 and the footer 20; the body
			// top is 80+44+5=129, its height 1020−44−20−10=946, and its bottom 1075; the footer
			// spans 1075 to 1095.
			_bodyRect = new RectangleF(_leftMargin, _headerRect.Bottom + headerSpacing, _pageWidth,
				_pageHeight - _headerRect.Height - _footerHeight - footerSpacing - footerSpacing);
			_footerRect = new RectangleF(_leftMargin, _bodyRect.Bottom, _pageWidth, _footerHeight);
			CalculatePages(g);
		}
		

		void CalculatePages(Graphics g)
		{
			// This is a dry run with true as Print's second argument, and r is shared across
			// blocks. Each block starts in whatever area the previous block's Print left in r.
			// Each time a block reports HasMorePages, r resets to a full body and a page is added.
			_totalPages = 1;

			RectangleF r = _bodyRect;
			bool bDone;
			foreach(AcquityPrintBlock block in _printBlocks)
			{
				block.BeginPrint(g, _bodyRect);
				bDone = false;
				while (!bDone)
				{
					block.Print(g, true, ref r);
					if (block.HasMorePages)
					{
						r = _bodyRect;
						_totalPages++;
					}
					else
					{
						bDone = true;
					}
				}
				block.EndPrint(g);
			}

		}

		Bitmap LoadBitmap(string imageName)
		{
			Assembly assemblyToLoad = AcquitySettings.LoadWithPartialName(CompanyBrand.AssemblyPrefix + "CommonForms");
			Stream s = assemblyToLoad.GetManifestResourceStream(imageName);
			if (s != null)
			{
				Bitmap b = new Bitmap(s);

				// transparent color defaults to the upper left corner color
				Color tColor = b.GetPixel(0, 0);

				// The top-left pixel's color becomes transparent wherever it appears in the
				// bitmap; a missing resource stream returns null.
				b.MakeTransparent(tColor);

				return b;
			}

			return null;
		}


		void PrintHeader(Graphics g)
		{
			// The logo is fetched from CompanyBrand and kept in _logo; a null result is asked for
			// again on each page.
			if (_logo == null)
			{
				_logo = CompanyBrand.AboutBoxLogo;
			}

			// Example: header 44 gives a logo 42 high; a 200×100 logo scales by 0.42 to 84 wide,
			// keeping its aspect ratio.
			float logoHeight = _headerHeight - 2;
			if (_logo != null)
			{
				// fit logo to header height
				float scale = logoHeight / _logo.Height;
				float logoWidth = _logo.Width * scale;

				g.DrawImage(_logo, _headerRect.X, _headerRect.Y, (int)logoWidth, (int)logoHeight);
			}

			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;

			
			g.DrawString(_title, _headerFont, _acquityBrush, _headerRect, sf);

			// The rule sits 1 unit above the header's bottom edge, inside the header rect.
			g.DrawLine(_acquityPen, _headerRect.Left, _headerRect.Bottom - 1,
				_headerRect.Right, _headerRect.Bottom - 1);
		}

		void PrintFooter(Graphics g)
		{
			g.DrawLine(_acquityPen, _footerRect.Left, _footerRect.Top + 1,
				_footerRect.Right, _footerRect.Top + 1);

			
			StringFormat sfcenter = new StringFormat();
			sfcenter.Alignment = StringAlignment.Center;
			g.DrawString(_footerString, _footerFont, _acquityBrush, _footerRect, sfcenter);

			StringFormat sfright = new StringFormat();
			sfright.Alignment = StringAlignment.Far;
			// The resource format receives the current page and the total as arguments 0 and 1.
			string pageString = string.Format(Resources.GetString("PrintDocument_PageNumber"), _currentPage, _totalPages);
			g.DrawString(pageString, _footerFont, _acquityBrush, _footerRect, sfright);
		}

		void PrintBody(Graphics g)
		{
			// have to track which block we are printing
			// as well as current rect
			bool nextBlock = false;
			AcquityPrintBlock block = null;
			// On the first page (-1), or when the current block finished earlier, the method moves
			// to the next block; otherwise the block left with HasMorePages resumes at the top of
			// this page's body.
			if (_currentBlock == -1)
			{
				nextBlock = true;
			}
			else
			{
				block = (AcquityPrintBlock)_printBlocks[_currentBlock];
				if (!block.HasMorePages)
					nextBlock = true;
			}

			// get next block
			if (nextBlock)
			{
				// EndPrint receives null instead of a Graphics, here and for each finished block
				// below.
				if (block != null)
					block.EndPrint(null);

				_currentBlock++;
				if (_currentBlock < _printBlocks.Count)
				{
					block = (AcquityPrintBlock)_printBlocks[_currentBlock];
					block.BeginPrint(g, _bodyRect);
				}
				else
				{
					// no more blocks?
					return;
				}
			}

			// Each page starts from a full body rect. Blocks that finish on this page are followed
			// by the next block in the space Print leaves in rect, until one overflows or the
			// blocks run out.
			RectangleF rect = _bodyRect;
			bool bDone = false;
			while (!bDone)
			{
				block.Print(g, false, ref rect);
				if (block.HasMorePages)
				{
					bDone = true;
				}
				else
				{
					block.EndPrint(null);
					_currentBlock++;
					if (_currentBlock < _printBlocks.Count)
					{
						block = (AcquityPrintBlock)_printBlocks[_currentBlock];
						block.BeginPrint(g, _bodyRect);
					}
					else
					{
						// no more blocks?
						return;
					}
				}
			}
		}

	}
}
