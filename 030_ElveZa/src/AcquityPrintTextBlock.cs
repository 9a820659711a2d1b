using System;
using System.Drawing;

namespace ElveZa
{
	/// <summary>
	/// A class to represent a single string of text to print 
	/// </summary>
	public class AcquityPrintTextBlock : AcquityPrintBlock
	{
		protected string _text;
		protected Font _font;
		protected string _workingText;
		protected bool _bWrap = true;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text">Text to print</param>
		/// <param name="font">Font to use when printing this text</param>
		public AcquityPrintTextBlock(string text, Font font)
		{
		    // Null or empty text becomes a line break so the block still takes a line and
		    // HasMorePages starts true.
		    if (text !=null && text.Length > 0)
                _text = text;
            else
                _text = "\r\n";
			// _workingText holds what is still to print; Print consumes it from the front.
			_workingText = _text;
			_font = font;
		}

		/// <summary>
		/// Property used to determine if the text should wrap or not.  If set to false,
		/// '\n' characters will break lines, otherwise, text will wrap.  Default is true.
		/// </summary>
		public bool Wrap
		{
			get
			{
				return _bWrap;
			}
			set
			{
				_bWrap = value;
			}
		}

		/// <summary>
		/// The Text to print.  Can be modified at any time.
		/// </summary>
		public string Text
		{
			get
			{
				return _text;
			}
			set
			{
			    // A new Text only takes effect at the next BeginPrint, which copies it into
			    // _workingText.
			    _text = value;
			}
		}
		
		/// <summary>
		/// The font being used to print on this text block.
		/// </summary>
		public Font Font
		{
			get
			{
				return _font;
			}
			set
			{
				_font = value;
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
			// Restarts from the full text so the block can be printed again.
			_workingText = _text;
		}

		/// <summary>
		/// This prints or measures the size of a text element
		/// </summary>
		/// <param name="g">The graphics surface to print on</param>
		/// <param name="bMeasureOnly">True to only measure the size, don't actually draw the element</param>
		/// <param name="printRect">The rectangle in which to print</param>
		public override void Print(Graphics g, bool bMeasureOnly, ref RectangleF printRect)
		{
			float lineHeight = Font.GetHeight(g);
			
			//We only want to print one or more lines per call, but there's no
			//real way to calculate in advance how many lines fit within the rect
			//So, calculate how many lines fit into the height, and then print 
			//the text
			int numLines = (int)(printRect.Height / lineHeight);

			//If the rectangle isn't tall enough for one line, don't print at all
			if (numLines < 1 ) 
				return;

			//Modify the printRect to be only as tall as we need to display
			float ignoreHeight = numLines * lineHeight;
			// Only whole lines are used. E.g. 100 units of height with 14-unit lines gives 7 lines
			// and a 98-unit rect, so no half-cut line is drawn at the bottom.
			RectangleF rect = new RectangleF(
				printRect.X, 
				printRect.Y, 
				printRect.Width, 
				ignoreHeight);

			//Don't print less than a full line
			if (printRect.Height < lineHeight) 
				return;

			StringFormat format = new System.Drawing.StringFormat();
			if (_bWrap)
			{
				// Wrapping breaks at words. Without wrapping, lines break only at line breaks, and
				// an overlong line ends in an ellipsis.
				format.Trimming = StringTrimming.Word;
			}
			else
			{
				format.Trimming = StringTrimming.EllipsisCharacter;
				format.FormatFlags |= StringFormatFlags.NoWrap;
			}

			// Measuring still consumes _workingText below, so a measure pass needs BeginPrint
			// again before drawing.
			if (!bMeasureOnly)
			{
				//Now we can actually print a whole line.
				g.DrawString(_workingText, _font, Brushes.Black, rect, format);
			}

			//Now, figure out how big the text actually was.
			int printedChars;
			// MeasureString fills these using the same rect and format as DrawString, so they
			// match what was drawn.
			int linesUsed;
			
			//We could have used MeasureString's return value, but since we need the data anyway,
			//there is no point duplicating the functionality 
			g.MeasureString(_workingText, Font, rect.Size, format, out printedChars, out linesUsed);

			//Need to compensate for trailing white space.  The MeasureString will not count
			//trailing whitespace in the printedChars, so the trailing whitespace will continue
			//to print on the next page if we don't do this hack
			if (!_bWrap)
			{
				// In no-wrap mode the consumed count is taken by counting line breaks instead.
				printedChars = CharsInLines(_workingText, linesUsed);
			}

			//Remove the text that has been printed from working text to set us up
			//for future calls
			_workingText = _workingText.Substring(printedChars);

			//Now use the lines used to calculate the height used, and adjust the y location
			//and the height left to reflect what was actually printed
			float heightUsed = lineHeight * linesUsed;
			// Height shrinks by the lines actually used, not by the whole-line rect, so the next
			// block starts right below the text.
			printRect.Height = printRect.Height - heightUsed;
			printRect.Y = printRect.Y + heightUsed;
		}

		/// <summary>
		/// When the line trimming attribute is set to NoWrap, the StringFormat class
		/// does not return trailing empty lines in MeasureString.  For our purposes,
		/// we need to know the exact number of characters printed including any 
		/// trailing white space, we need.
		/// </summary>
		/// <param name="text">The text being printed</param>
		/// <param name="lines">Number of lines actually printed</param>
		/// <returns>Number of characters actually printed</returns>
		private int CharsInLines(string text, int lines)
		{
			// Returns the index just past the nth '\n'. E.g. "ab\ncd\nef" with 2 lines gives 6;
			// with 0 lines it gives 0.
			int charIndex = 0;
			for (int i = 0; i < lines; i++)
			{
				charIndex = 1 + text.IndexOf('\n', charIndex);
				if (charIndex == 0)
				{
					//This happens when there are less lines in the text
					//than were printed.  Return the whole string length
					return text.Length;
				}
			}
			return charIndex;
		}
		/// <summary>
		/// Used to determine if there are more pages with this print element
		/// </summary>
		public override bool HasMorePages
		{
			get
			{
				// Done once every character of the working text has been consumed.
				return _workingText.Length > 0;
			}
		}
	}
}
