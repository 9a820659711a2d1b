using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;

namespace ElveZa
{
	/// <summary>
	/// Base class for the very simple block printers.
	/// </summary>
	public abstract class AcquityPrintBlock
	{
		public virtual void BeginPrint(Graphics g, RectangleF maxPage) {}
		public abstract void Print(Graphics g, bool bMeasureOnly, ref RectangleF printRect);
		public virtual void EndPrint(Graphics g) {}
		public abstract bool HasMorePages {get; }
	}

	#region AcquityPrintTextBlock
	public class AcquityPrintTextBlock: AcquityPrintBlock
	{
		protected string _text;
		protected Font _font;
		protected string _workingText;
		protected bool _bWrap = true;

		/// <summary>
		/// Null or empty text becomes a single line break, so the block still takes up one line
		/// instead of having nothing to print.
		/// </summary>
		public AcquityPrintTextBlock(string text, Font font)
		{
			if (text != null && text.Length > 0)
				_text = text;
			else
				_text = "\r\n";
			_workingText = _text;
			_font = font;
		}

		public bool Wrap
		{
			get { return _bWrap; }
			set { _bWrap= value; }
		}

		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}
		public System.Drawing.Font Font
		{
			get { return _font; }
			set { _font = value; }
		}

		/// <summary>
		/// Restores the full text so a second print run starts again from the beginning.
		/// </summary>
		public override void BeginPrint(Graphics g, RectangleF maxPage)
		{
			_workingText = _text;
		}

		// This is a very simple block printer.  
		public override void Print(Graphics g, bool bMeasureOnly, ref RectangleF printRect)
		{
			float lineHeight = this.Font.GetHeight(g);

			// Fit as many lines in the height as we can
			int nLinesWeCanFit = (int) (printRect.Height / lineHeight);
			// If we couldn't print even one line, bail!
			if (nLinesWeCanFit < 1)
				return;

			// Adjust our print rectangle to hold the maximum number of whole lines
			float actualHeight = nLinesWeCanFit * lineHeight;
			RectangleF childRect = new RectangleF(printRect.X, printRect.Y, printRect.Width, actualHeight);

			if (printRect.Height < lineHeight)
			{
				// No room for even one line, so hey, just punt the whole thing
				return;
			}

			// Use a stringformat for our ellipsis and word wrap control
			StringFormat sf = new StringFormat();
			if (_bWrap)
			{
				sf.Trimming = StringTrimming.Word;
			}
			else
			{
				sf.Trimming = StringTrimming.EllipsisCharacter;
				sf.FormatFlags |= StringFormatFlags.NoWrap;
			}
			// Print our string to the rectangle passed in
			if (!bMeasureOnly)
			{
				g.DrawString(_workingText, _font, Brushes.Black, childRect, sf);
			}

			// Measure the number of lines we drew so we'll know how much more to draw
			int nMeasuredChars;
			int nMeasuredLines;
			// Measuring with the same rectangle and format as DrawString gives how many characters
			// were shown, and those are removed from the remaining text.
			g.MeasureString(_workingText, this.Font, childRect.Size, sf, out nMeasuredChars, out nMeasuredLines);
			// If we could only draw one line, then we've drawn everything we're going to
			// Otherwise, remove the string we've drawn for next time and update Y with the actual
			// height drawn.
			if (!_bWrap)
			{
				// Measure doesn't work the way we'd like it to when we're not wordwrapping
				// so we'll have to find the size of the chars in each line
				nMeasuredChars = CharsInLines(_workingText, nMeasuredLines);
			}
			_workingText = _workingText.Substring(nMeasuredChars);

			float actualHeightDrawn = lineHeight * nMeasuredLines;
			printRect.Height = printRect.Height - actualHeightDrawn;
			// Moves the rectangle below the lines drawn, e.g. 3 lines of 12.5 units move Y down by
			// 37.5 and cut Height by the same.
			printRect.Y = printRect.Y + actualHeightDrawn;
		}

		// Return the number of chars in the first n lines
		private int CharsInLines(string text, int lines)
		{
			int totalChars = 0;
			for (int i=0; i<lines; i++)
			{
				// Each pass moves past the next '\n'; when none remains, IndexOf returns -1, and
				// the result 0 means the rest of the text.
				totalChars = 1 + text.IndexOf('\n', totalChars);
				if (totalChars == 0) // index was -1 for last line
					return text.Length;
			}
			return totalChars;
		}

		public override bool HasMorePages
		{
			get { return _workingText.Length > 0; }
		}
	}
	#endregion // AcquityPrintTextBlock

	#region AcquityPrintXMLBlock
	public class AcquityPrintXMLBlock: AcquityPrintTextBlock
	{
		int _indentAmount = 3;

		/// <summary>
		/// Splits on '&lt;' and '&gt;' into tags and text runs, then rebuilds with line breaks and
		/// indentation by depth; it does not check that the XML is well formed.
		/// </summary>
		public AcquityPrintXMLBlock(string xmlText, Font font): base (xmlText, font)
		{
			// indent the string
			string toIndent = xmlText;
			// break each element into a string
			string[] firstBreak = toIndent.Split('<');
			ArrayList arr = new ArrayList();
			for (int j=0; j<firstBreak.Length; j++)
			{
				string s = firstBreak[j].Trim(); // trim our leading and trailing whitespace
				if (s.Length == 0)
					continue;
				s = '<' + s;
				string[] secondBreak = s.Split('>');
				for (int i=0; i<secondBreak.Length; i++)
				{
					s = secondBreak[i];
					if (s.Length == 0)
						continue;
					if (i < secondBreak.Length - 1)
						arr.Add(s + '>');
					else
						arr.Add(s);
				}
			}
			int N = arr.Count;
			System.Text.StringBuilder strBuilderToPrint = new System.Text.StringBuilder();
			int currDepth = 0;
			bool firstLevel = false;
			for (int i=0; i<N; i++)
			{
				string s = (string) arr[i];
				
				// Closing and self-closing tags reduce depth; opening tags, other than comments,
				// declarations or processing instructions, increase it.
				bool isShort = s.StartsWith("</") || s.EndsWith("/>");
				bool isLong = false;
				if (s.Length > 1)
					isLong = (s[0] == '<') && (s[1] != '/') && (s[1] != '!') && (s[1] != '?');

				// A closing tag that starts its own line is outdented before it is written, so it
				// lines up with its opening tag.
				bool outdented = firstLevel && (currDepth > 0) && s.StartsWith("</");
				if (outdented)
				{
					currDepth--;
				}
				if (firstLevel && (currDepth != 0))
					strBuilderToPrint.Append(' ', currDepth*IndentAmount);
				strBuilderToPrint.Append(s);

				if (isLong)
					currDepth ++;
				if (isShort && !outdented)
					currDepth --;

				// append a carriage return to each element AND one more
				// final string if there are strings following.

				if (i < (N-1))
				{
					string nextStr = (string) arr[i +1];
					if (nextStr.Length > 1 && 
						(nextStr[0] == '<') && nextStr[1] != '/' ||
						isShort && nextStr.StartsWith("</"))
					{
						strBuilderToPrint.Append("\r\n");
						firstLevel = true;
					}
					else
					{
						firstLevel = false;
					}
				}
			}
		
			// This overwrites the text set by the base constructor, but _workingText still holds
			// the unformatted XML until BeginPrint runs.
			_text = strBuilderToPrint.ToString();
			_font = font;
			// Wrapping is turned off so long lines are cut with an ellipsis and the printed
			// indentation stays on one line each.
			Wrap = false;
		}

		public int IndentAmount
		{
			get { return _indentAmount; }
			set { _indentAmount = value; }
		}
	}
	#endregion // AcquityPrintXMLBlock
}
