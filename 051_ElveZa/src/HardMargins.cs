using System;
using System.Runtime.InteropServices;

namespace ElveZa
{
	/// <summary>
	/// The unprintable border of a printer page, in hundredths of an inch (the unit of
	/// PrintPageEventArgs.MarginBounds), read from the printer's device context.
	/// </summary>
	public class HardMargins
	{
		[DllImport( "gdi32.dll" )]
		static extern int GetDeviceCaps( IntPtr hdc, int nIndex );

		const int LOGPIXELSX = 88;
		const int LOGPIXELSY = 90;
		const int PHYSICALWIDTH = 110;
		const int PHYSICALHEIGHT = 111;
		const int PHYSICALOFFSETX = 112;
		const int PHYSICALOFFSETY = 113;
		const int HORZRES = 8;
		const int VERTRES = 10;

		private float left, top, right, bottom;

		public HardMargins( int hdc )
		{
			try
			{
				IntPtr dc = new IntPtr( hdc );
				float dpiX = GetDeviceCaps( dc, LOGPIXELSX );
				float dpiY = GetDeviceCaps( dc, LOGPIXELSY );
				left = GetDeviceCaps( dc, PHYSICALOFFSETX ) * 100f / dpiX;
				top = GetDeviceCaps( dc, PHYSICALOFFSETY ) * 100f / dpiY;
				right = ( GetDeviceCaps( dc, PHYSICALWIDTH ) - GetDeviceCaps( dc, PHYSICALOFFSETX ) - GetDeviceCaps( dc, HORZRES ) ) * 100f / dpiX;
				bottom = ( GetDeviceCaps( dc, PHYSICALHEIGHT ) - GetDeviceCaps( dc, PHYSICALOFFSETY ) - GetDeviceCaps( dc, VERTRES ) ) * 100f / dpiY;
			}
			catch ( DllNotFoundException )
			{
				// No gdi32 (Mono): the page is drawn from its edge, so there is no hard margin.
				left = top = right = bottom = 0;
			}
		}

		public float Left { get { return left; } }
		public float Top { get { return top; } }
		public float Right { get { return right; } }
		public float Bottom { get { return bottom; } }
	}
}
