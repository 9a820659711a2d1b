using System;
using System.Drawing;

namespace ElveZa.TalriLia
{
	/// <summary>
	/// A console font style as the plot draws text with it: the font and colour that
	/// ConsoleStyles holds for the style. The font is built on first use.
	/// </summary>
	public class ConsoleFont
	{
		private FontStyleType style;
		private Font font = null;

		public ConsoleFont(FontStyleType style)
		{
			this.style = style;
		}

		public Font Font
		{
			get
			{
				if (font == null)
					font = ConsoleStyles.GetFont(style);
				return font;
			}
		}

		public Color ForeColor
		{
			get { return ConsoleStyles.Fonts[(int)style].color; }
		}
	}

	/// <summary>
	/// A console background style as the plot paints with it.
	/// </summary>
	public class ConsoleColor
	{
		private BackgroundStyleType style;

		public ConsoleColor(BackgroundStyleType style)
		{
			this.style = style;
		}

		public Color Color
		{
			get { return ConsoleStyles.GetColor(style); }
		}
	}
}
