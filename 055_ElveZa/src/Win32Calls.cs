using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElveZa
{
	/// <summary>
	/// Text drawing for the property grid looks, with the DrawText flags of user32. The flags have
	/// the same values as TextFormatFlags, so the text is drawn through TextRenderer.
	/// </summary>
	public static class Win32Calls
	{
		[Flags]
		public enum DT
		{
			DT_TOP = 0x00000000,
			DT_LEFT = 0x00000000,
			DT_CENTER = 0x00000001,
			DT_RIGHT = 0x00000002,
			DT_VCENTER = 0x00000004,
			DT_BOTTOM = 0x00000008,
			DT_WORDBREAK = 0x00000010,
			DT_SINGLELINE = 0x00000020,
			DT_NOPREFIX = 0x00000800,
			DT_END_ELLIPSIS = 0x00008000,
			DT_RTLREADING = 0x00020000,
		}

		public static void DrawText(Graphics graphics, string text, ref Rectangle rect, Font font, Color color, DT format)
		{
			TextRenderer.DrawText(graphics, text, font, rect, color, (TextFormatFlags)format);
		}

		public static Size GetTextExtent(Graphics graphics, string text, Font font)
		{
			return TextRenderer.MeasureText(graphics, text, font, Size.Empty, TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
		}
	}
}
