using System;
using System.Reflection;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Data;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.InteropServices;
using BrandResources = Talrelor.Console.BrandResources;

namespace ElveZa
{
	/// <summary>
	/// Define a struct for console font definitions.
	/// </summary>
	[ComVisible( false )]
	public struct ConsoleFontDef
	{
		/// <summary>
		/// Fallback font used when the resource lookup fails. It is meant to stand out, so bad
		/// resource text gets noticed.
		/// </summary>
		const string   defaultFamily   = "Courier New";
		const float    defaultSize     = 12.0F;
		const FontStyle defaultStyle    = FontStyle.Regular;

		public string    fontFamily;
		public float     fontSize;
		public FontStyle fontStyle;
		public Color     color;

		// Initialize the individual font
		// definitions from values in resource file.
		public ConsoleFontDef( string styleName )
		{
			try
			{
				string ss = "";
				// The UPLC facade uses unprefixed keys such as "StyleX_Family". Other facades
				// prefix the enum name, such as "{Facade}StyleX_Family". The facade must therefore
				// be set before fonts are built.
				if ( consoleFacade != ConsoleFacadeType.UPLC )
					ss = Enum.GetName( typeof( ConsoleFacadeType ), consoleFacade );

				fontFamily = Resources.GetString(
					string.Format( "{1}Style{0}_Family", styleName, ss ) );
				fontSize   = GetFontSize (
					Resources.GetString( string.Format( "{1}Style{0}_Size", styleName, ss ) ) );
				fontStyle  = GetFontStyle(
					Resources.GetString( string.Format( "{1}Style{0}_Style", styleName, ss ) ) );
				color      = GetFontColor(
					Resources.GetString( string.Format( "{1}Style{0}_Color", styleName, ss ) ) );
			}
			catch( Exception e )
			{
				// Give them default settings that will be noticably different
				// if they don't discover the bad resource file text...
				fontFamily = defaultFamily;
				fontSize   = defaultSize;
				fontStyle  = FontStyle.Regular;
				color      = Color.GreenYellow;

				TraceLog.WriteException( e );
			}
		}

		public static float GetFontSize( string sizeString )
		{
			if ( sizeString != null )
			{
				try
				{
					// Resource text may carry a C# float suffix, so "12.0F" parses as 12.0. Text
					// that does not parse returns the default size of 12.
					sizeString = sizeString.TrimEnd( new char[] { 'F' } );
					double value = 0;
					if ( Double.TryParse( sizeString, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out value ) )
						return ( float )value;
				}
				catch ( FormatException )
				{
					return ConsoleFontDef.defaultSize;
				}
			}

			return ConsoleFontDef.defaultSize;
		}

		public static FontStyle GetFontStyle( string styleString )
		{
			if ( styleString != null )
			{
				try
				{
					const string header = "FontStyle.";
					// Strips every "FontStyle." prefix so "FontStyle.Bold|FontStyle.Italic"
					// becomes "Bold|Italic" and the parts are OR-ed together.
					int pos = styleString.IndexOf( header );
					while ( pos >= 0 )
					{
						styleString = styleString.Remove( pos, header.Length );
						pos = styleString.IndexOf( header );
					}

					char[] delim = { '|' };
					string[] styles = styleString.Split( delim );

					if ( styles.Length > 1 )
					{
						FontStyle ret = ( FontStyle )Enum.Parse( typeof( FontStyle ), styles[ 0 ] );
						for ( int i = 1; i < styles.Length; i++ )
						{
							ret |= ( FontStyle )Enum.Parse( typeof( FontStyle ), styles[ i ] );
						}

						return ret;
					}

					return ( FontStyle )Enum.Parse( typeof( FontStyle ), styleString );
				}
				catch ( ArgumentException )
				{
					return ConsoleFontDef.defaultStyle;
				}
			}
			else
				return FontStyle.Regular;
		}

		private static Color GetFontColor( string colorString )
		{
			if ( colorString != null )
			{
				try
				{
					const string header = "Color.";
					int pos = colorString.IndexOf( header );
					// "Color.Name" goes through Color.FromName. An unknown name does not throw; it
					// gives a colour whose components are all zero.
					if ( pos >= 0 )
					{
						colorString = colorString.Remove( pos, header.Length );
						return Color.FromName( colorString );
					}

					// make sure text starts with RGB
					if ( colorString.IndexOf( "RGB" ) == 0 )
					{
						colorString = colorString.Substring( 3 );
						string[] rgb = colorString.Split( new char[] { '(', ',', ' ', ')' }, StringSplitOptions.RemoveEmptyEntries );
						if ( rgb.Length == 3 )
						{
							// A non-numeric component throws FormatException, which the
							// ArgumentException handler does not catch.
							int red = Convert.ToInt32( rgb[ 0 ] );
							int green = Convert.ToInt32( rgb[ 1 ] );
							int blue = Convert.ToInt32( rgb[ 2 ] );

							if ( ( red >= 0 && red <= 255 ) && ( green >= 0 && green <= 255 ) && ( blue >= 0 && blue <= 255 ) )
								return Color.FromArgb( red, green, blue );
						}
					}
				}
				catch ( ArgumentException )
				{
					return Color.GreenYellow;
				}
			}

			return Color.GreenYellow;
		}

		/// <summary>
		/// The Console user interface may have several different UI personalities.
		/// The theme may use a particular set of colors and fonts to convey
		/// operational or risk level to the analyst.  Set one of the facade theme
		/// type flags before Initialize to show fonts for the appropriate theme.
		/// After initialization, the current Fonts list is that which corresponds
		/// to the current facade theme type that was set prior to initialization.
		/// </summary>
		public static ConsoleFacadeType Facade 
		{ 
			// Fonts are built only once, so changing Facade after the first Initialize does not
			// rebuild them. Colours, however, read the current Facade on every lookup.
			get { return ConsoleFontDef.consoleFacade; }
			set { ConsoleFontDef.consoleFacade = value; }
		}
		private static ConsoleFacadeType consoleFacade = ConsoleFacadeType.UPLC;
	}

	/// <summary>
	/// The console fonts, indexed by a FontStyleType value: its low bits name the style, and the flags beside
	/// them (FontStyleType.Bold, Italic, Underline) are added to that style's font.
	/// </summary>
	[ComVisible( false )]
	public struct ConsoleFontTable
	{
		ConsoleFontDef[] fonts;

		public ConsoleFontTable( ConsoleFontDef[] fonts ) { this.fonts = fonts; }

		public ConsoleFontDef this[ long style ]
		{
			get
			{
				ConsoleFontDef font = fonts[ style & ( ( long )FontStyleType.Bold - 1 ) ];
				FontStyleType flags = ( FontStyleType )style;
				if ( ( flags & FontStyleType.Bold ) != 0 ) font.fontStyle |= FontStyle.Bold;
				if ( ( flags & FontStyleType.Italic ) != 0 ) font.fontStyle |= FontStyle.Italic;
				if ( ( flags & FontStyleType.Underline ) != 0 ) font.fontStyle |= FontStyle.Underline;
				return font;
			}
		}
	}

	/// <summary>
	/// Shared definition of most console user interface style characteristics,
	/// including fonts and sizes.  This struct is used in cooperation with
	/// console resources containing matching names that denote the individual
	/// definition properties which are then used to build the console fonts.
	/// </summary>
	public struct ConsoleStyles
	{
		public static int  Width_MenuImage = 16;
		public static int  Height_MenuImage = 16;
		public static int  Width_ToolBarButton = 40;
		public static int  Height_ToolBarButton = 40;
		public static int  Width_DefaultConsole = 832;
		public static int  Height_DefaultConsole = 532;
		public static int  Width_DefaultScreen = 640;
		public static int  Height_DefaultScreen = 480;
		public static int  Width_InteractiveDisplay = 1024;
		public static int  Height_InteractiveDisplay = 560;
		public static Bitmap groupCornerBm = null; 

		static ConsoleFontDef[] FontList = null;
		public static void Initialize()
		{
			// Runs on every Fonts access, so resource and colour setup repeat even after the font
			// list exists.
			Resources.Initialize( Assembly.GetExecutingAssembly() );

			InitializeColors();

			if ( FontList == null )
			{
				int nBasicFonts = Enum.GetNames( typeof( FontStyleType ) ).Length;
				FontList = new ConsoleFontDef[ nBasicFonts ];
				int i = 0;
				foreach( string menuName in Enum.GetNames( typeof( FontStyleType ) ) )
				{
					// Enum names are walked in declaration order. Entries from CustomFont onward
					// stay default, so FontStyleType values must have the font-backed entries
					// first and be numbered 0, 1, 2 and so on to match indexes.
					if ( ( FontStyleType )Enum.Parse( typeof( FontStyleType ), menuName ) == FontStyleType.CustomFont )
					{
						// we're set now...
						break;
					}
					FontList[ i++ ] = new ConsoleFontDef( menuName );
				}
			}
		}

		public static ConsoleFontTable Fonts
		{
			get
			{
				Initialize();
				return new ConsoleFontTable( FontList );
			}
		}

		static Color [,] Colors = null;
		public static Color GetNamedColor( ConsoleFacadeType facade, BackgroundStyleType s )
		{
			// No bounds check or initialisation here, so this throws until Initialize or GetColor
			// has filled the Colors table.
			return Colors[ ( int )facade, ( int )s ];
		}

		public static void ChangeBackground( Form f, BackgroundStyleType s )
		{
			f.BackColor = GetColor( s );
		}

		public static void ChangeBackground( Control c, BackgroundStyleType s )
		{
			c.BackColor = GetColor( s );
		}

		public static void ChangeFont( Control c, FontStyleType s )
		{
			// Applies the style's own FontStyle; the overload below allows overriding it.
			ConsoleStyles.ChangeFont( c, s, ConsoleStyles.Fonts[ ( int )s ].fontStyle );
		}

		public static Font GetFont( FontStyleType s )
		{
			// Returns a new Font on every call; the caller owns and disposes it.
			Font newFont = new Font( ConsoleStyles.Fonts[ ( int )s ].fontFamily,
					ConsoleStyles.Fonts[ ( int )s ].fontSize,
					ConsoleStyles.Fonts[ ( int )s ].fontStyle,
					GraphicsUnit.Point, 0 );

			return newFont;
		}

		public static void ChangeFont( Control c, FontStyleType s, FontStyle fs )
		{
			Font newFont = new Font( ConsoleStyles.Fonts[ ( int )s ].fontFamily,
					ConsoleStyles.Fonts[ ( int )s ].fontSize,
					fs, GraphicsUnit.Point, 0 );

			c.Font     = newFont;
			c.ForeColor = ConsoleStyles.Fonts[ ( int )s ].color;
		}

		/// <summary>
		/// Create a graphics region with any pixel of a specific color.
		/// Only the region of the image that either does or does not contain
		/// the speficied color is included in the region, depending on the
		/// {equals} parameter.
		/// </summary>
		public static Region GetRegion( Bitmap _img, Color color, bool equals )
		{
			// If colors with an alpha channel are used,
			// it confuses the color comparison...
			Color compareColor = Color.FromArgb( color.R, color.G, color.B );

			// Start with an empty region...
			Region region = new Region();
			// new Region() covers infinite space, so it must be emptied before the unions.
			region.MakeEmpty();

			// Create a one pixel region to test each pixel...
			Rectangle pr = new Rectangle( 0, 0, 1, 1 );
			// GetPixel over every pixel is slow, so this is only suitable for small images.
			for ( int y = 0; y < _img.Height; y++ )
			{
				for ( int x = 0; x < _img.Width; x++ )
				{
					// Is the color of the pixel in the image equal to the color
					// of the {compareColor} parameter?  The {equals} parameter
					// says to add the region for a positive or negative comparison.
					if ( !equals )
					{
						if ( ( _img.GetPixel( x, y ) != compareColor ) )
						{
							pr.X = x;
							pr.Y = y;
							region.Union( pr );
						}
					}
					else
					{
						if ( ( _img.GetPixel( x, y ) == compareColor ) )
						{
							pr.X = x;
							pr.Y = y;
							region.Union( pr );
						}
					}
				}
			}

			return region;
		}

		/// <summary>
		/// groupCornerBm is the top-right corner mask. Black pixels are cut away. Rotating it 90
		/// degrees each time makes masks for the bottom-right and then the bottom-left corner. The
		/// top-left corner is left square.
		/// </summary>
		public static void MakeRoundedCorners( Control panel )
		{
			if(groupCornerBm == null)
				return;

			// Start with a region covering the whole control...
			Rectangle r = new Rectangle( 0, 0, panel.Size.Width, panel.Size.Height );
			Region wr = new Region( r );
			Rectangle pr = new Rectangle( 0, 0, 1, 1 );
			Color cc = Color.FromArgb( 0, 0, 0 );

			// Works on a copy because RotateFlip mutates the bitmap in place and the shared
			// groupCornerBm must stay unrotated.
			Bitmap bb = new Bitmap( groupCornerBm );
			for ( int y = 0; y < bb.Height; y++ )
				for ( int x = 0; x < bb.Width; x ++ )
					if ( bb.GetPixel( x, y ) == cc )  // same color indicates excluded pixel...
					{
						pr.X = r.Width - bb.Width + x;
						pr.Y = y;
						wr.Exclude( pr );
					}

			bb.RotateFlip( RotateFlipType.Rotate90FlipNone );
			for ( int y = 0; y < bb.Height; y++ )
				for ( int x = 0; x < bb.Width; x ++ )
					if ( bb.GetPixel( x, y ) == cc )  // same color indicates excluded pixel...
					{
						pr.X = r.Width - bb.Width + x;
						pr.Y = r.Height - bb.Height + y;
						wr.Exclude( pr );
					}

			bb.RotateFlip( RotateFlipType.Rotate90FlipNone );
			for ( int y = 0; y < bb.Height; y++ )
				for ( int x = 0; x < bb.Width; x ++ )
					if ( bb.GetPixel( x, y ) == cc )  // same color indicates excluded pixel...
					{
						pr.X = x;
						pr.Y = r.Height - bb.Height + y;
						wr.Exclude( pr );
					}

			panel.Region = wr;
		}

		private static void InitializeColors()
		{
			//
			//	This table is indexed by ConsoleFacadeType
			//	and then BackgroundStyleType...
			//
			if ( Colors == null )
			{
				// The table is indexed by [ConsoleFacadeType, BackgroundStyleType]: 3 facades by 8
				// styles. The bounds checks in GetColor depend on these sizes.
				Colors = new Color[ 3, 8 ] 
				{ 
					{ 
						Color.GreenYellow,			// Window_Color
						Color.FromArgb( 213,223,238 ),	// Label_Color
						Color.FromArgb( 226,234,243 ),	// Title_Color
						Color.White,				// Panel_Color
						Color.FromArgb( 240,255,240 ),	// ListBox_Color
						Color.FromArgb( 180,200,222 ),	// Highlight_Color
						Color.White,				// Transparent_Color
						Color.FromArgb( 186,202,222 ),	  // SchematicBackground_Color
					},
					{ 
						Color.GreenYellow,			// Window_Color
						Color.Snow,					// Label_Color
						Color.FromArgb( 243,242,231 ),	// Title_Color
						Color.White,				// Panel_Color
						Color.FromArgb( 240,255,240 ),	// ListBox_Color
						Color.FromArgb( 204,199,186 ),// Highlight_Color
						Color.White,				// Transparent_Color
						Color.FromArgb( 243,242,231 ),	  // SchematicBackground_Color
					},
					{ 
						Color.GreenYellow,			// Window_Color
						Color.FromArgb( 213,223,238 ),	// Label_Color
						Color.FromArgb( 226,234,243 ),	// Title_Color
						Color.White,				// Panel_Color
						Color.FromArgb( 240,255,240 ),	// ListBox_Color
						Color.FromArgb( 180,200,222 ),// Highlight_Color
						Color.White,				// Transparent_Color
						Color.FromArgb( 243,242,231 ),	  // SchematicBackground_Color
					}
				};
			}

			// Brand colours are applied again on every call, overwriting row 0 even after the
			// table exists.
			try
			{
				SetBrandColor( BackgroundStyleType.WindowColor,				CompanyBrand.WindowColor );
				SetBrandColor( BackgroundStyleType.PanelColor,				CompanyBrand.PanelColor );
				SetBrandColor( BackgroundStyleType.SchematicContrastColor,	CompanyBrand.SchematicContrastColor );
				SetBrandColor( BackgroundStyleType.PanelContrastColor,		CompanyBrand.PanelContrastColor );
			}
			catch ( Exception )
			{
				// Some apps using this class might not add a reference to BrandResources...
				//  In that event just use the defaults...
			}
		}

		public static void SetBrandColor( BackgroundStyleType c, Color color )
		{
			// Only the first facade table is updated with the brand colors.
			Colors [ 0, (int)c ] = color;
		}

		public static Color GetColor( BackgroundStyleType c )
		{
			Color color = Color.GreenYellow;
			try
			{
				InitializeColors();

				// Out-of-range styles return GreenYellow. The facade index is not checked, so an
				// invalid Facade still throws.
				if ( ( int )c >= 0  &&  ( int )c < 8 )
					color = Colors[ ( int )ConsoleFontDef.Facade, ( int ) c ];
			}
			finally
			{
			}
			return color;
		}

		public static Color GetColor( BackgroundStyleType c, ConsoleFacadeType t )
		{
			Color color = Color.GreenYellow;
			try
			{
				InitializeColors();

				if ( ( int )c >= 0  &&  ( int )c < 8  &&  ( int )t >= 0  &&  ( int )t <= 2 )
					color = Colors[ ( int )t, ( int )c ];
			}
			finally
			{
			}
			return color;
		}
	}
}
