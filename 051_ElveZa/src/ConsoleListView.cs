#region Using Directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
#endregion

namespace ElveZa
{
	/// <summary>
	/// Base class for Console list views: console font and background styles, a header that can be
	/// painted by the owner (FullyCustomHeader, through HeaderControl) and an optional outside
	/// vertical scrollbar (VScrollbar) that scrolls the list.
	/// </summary>
	public class ConsoleListView : ListView, IConsoleControl, ISupportInitialize
	{
		bool initializing = false;
		private FontStyleType consoleFontStyle = FontStyleType.FontNotSet;
		private BackgroundStyleType consoleBackStyle = BackgroundStyleType.ColorNotSet;
		private bool offline = false;
		private bool exclusive = false;
		private bool defaultCustomDraw = false;
		private bool fullyCustomHeader = false;
		private int headerHeight = 0;
		private int increaseHeaderHeight = 0;
		private Color headerBackColor = SystemColors.Control;
		private ICustomScrollbar vScrollbar = null;
		private HeaderControl header = null;
		private string toolTipText = "";

		/// <summary>
		/// Raised while the header is painted by the owner, after its background is filled.
		/// </summary>
		public event DrawHeaderEventHandler DrawHeader;

		public ConsoleListView()
		{
		}

		protected override void OnHandleCreated( EventArgs e )
		{
			base.OnHandleCreated( e );
			// HeaderControl subclasses the native header through user32, which only Windows has.
			if ( header == null && Environment.OSVersion.Platform == PlatformID.Win32NT )
				header = new HeaderControl( this );
		}

		protected override void OnHandleDestroyed( EventArgs e )
		{
			if ( header != null )
			{
				header.ReleaseHandle();
				header = null;
			}
			base.OnHandleDestroyed( e );
		}

		/// <summary>
		/// Called by HeaderControl while it paints the header.
		/// </summary>
		internal void OnDrawHeader( Graphics g, Rectangle bounds, int height )
		{
			if ( DrawHeader != null )
				DrawHeader( new DrawHeaderEventArgs( g, bounds, height ) );
		}

		private void SetupFont()
		{
			if ( consoleFontStyle == FontStyleType.CustomFont )
				return;
			this.Font = ConsoleStyles.GetFont( consoleFontStyle );
			this.ForeColor = ConsoleStyles.Fonts[ ( int )consoleFontStyle ].color;
		}

		#region Console Style Properties

		[Category( "AcQuity Style" ),
			RefreshProperties( RefreshProperties.All ),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public FontStyleType ConsoleFontStyle
		{
			get { return consoleFontStyle; }
			set
			{
				consoleFontStyle = value;
				if ( !initializing )
					SetupFont();
			}
		}

		[RefreshProperties( RefreshProperties.All ), Category( "AcQuity Style" )]
		public BackgroundStyleType ConsoleBackStyle
		{
			get { return consoleBackStyle; }
			set
			{
				consoleBackStyle = value;
				if ( consoleBackStyle != BackgroundStyleType.CustomColor )
					this.BackColor = ConsoleStyles.GetColor( consoleBackStyle );
			}
		}

		public bool Offline
		{
			get { return offline; }
			set { offline = value; }
		}

		public bool Exclusive
		{
			get { return exclusive; }
			set { exclusive = value; }
		}

		public string ToolTip
		{
			get { return toolTipText; }
			set { toolTipText = value; }
		}

		/// <summary>
		/// Items are drawn by the owner, each in its default look.
		/// </summary>
		[Category( "AcQuity Style" )]
		public bool DefaultCustomDraw
		{
			get { return defaultCustomDraw; }
			set
			{
				defaultCustomDraw = value;
				OwnerDraw = value;
			}
		}

		protected override void OnDrawItem( DrawListViewItemEventArgs e )
		{
			e.DrawDefault = true;
			base.OnDrawItem( e );
		}

		protected override void OnDrawSubItem( DrawListViewSubItemEventArgs e )
		{
			e.DrawDefault = true;
			base.OnDrawSubItem( e );
		}

		protected override void OnDrawColumnHeader( DrawListViewColumnHeaderEventArgs e )
		{
			e.DrawDefault = true;
			base.OnDrawColumnHeader( e );
		}

		#endregion

		#region Header

		/// <summary>
		/// The owner paints the whole header: its background in HeaderBackColor, then DrawHeader.
		/// </summary>
		[Category( "AcQuity Style" )]
		public bool FullyCustomHeader
		{
			get { return fullyCustomHeader; }
			set
			{
				fullyCustomHeader = value;
				if ( IsHandleCreated )
					Invalidate( true );
			}
		}

		/// <summary>
		/// Height of the header items, as last measured while painting the header.
		/// </summary>
		public int HeaderHeight
		{
			get { return headerHeight; }
			set { headerHeight = value; }
		}

		/// <summary>
		/// Points added to the list font for the header text.
		/// </summary>
		public int IncreaseHeaderHeight
		{
			get { return increaseHeaderHeight; }
			set { increaseHeaderHeight = value; }
		}

		public Color HeaderBackColor
		{
			get { return headerBackColor; }
			set { headerBackColor = value; }
		}

		#endregion

		#region Scrolling

		/// <summary>
		/// Shows or hides the list's own scrollbars.
		/// </summary>
		public bool ShowScrollBars
		{
			get { return Scrollable; }
			set { Scrollable = value; }
		}

		/// <summary>
		/// An outside scrollbar; its Value is the pixel offset of the list's top.
		/// </summary>
		[Browsable( false )]
		public ICustomScrollbar VScrollbar
		{
			get { return vScrollbar; }
			set
			{
				if ( vScrollbar != null )
					vScrollbar.ValueChanged -= new ScrollValueChangedDelegate( vScrollbar_ValueChanged );
				vScrollbar = value;
				if ( vScrollbar != null )
					vScrollbar.ValueChanged += new ScrollValueChangedDelegate( vScrollbar_ValueChanged );
			}
		}

		private void vScrollbar_ValueChanged( ICustomScrollbar sender, int newValue )
		{
			if ( Items.Count == 0 )
				return;
			int itemHeight = GetItemRect( 0 ).Height;
			int index = itemHeight > 0 ? newValue / itemHeight : 0;
			if ( index >= Items.Count )
				index = Items.Count - 1;
			TopItem = Items[ Math.Max( index, 0 ) ];
		}

		#endregion

		#region ISupportInitialize Implementation

		public void BeginInit()
		{
			initializing = true;
			if ( DesignMode )
				Utilities.DemandLoad();
		}

		public void EndInit()
		{
			initializing = false;
			SetupFont();
		}

		#endregion
	}
}
