using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ElveZa
{
	#region HeaderControl Class Definition
	/// <summary>
	/// Subclasses the header window of the given list view so every header message passes through
	/// WndProc first. The list view's handle must already exist when this is constructed.
	/// </summary>
	class HeaderControl : NativeWindow
	{
		private ConsoleListView parent;
		private bool mouseDown=false;

		#region External DLL Calls
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr handle, int messg, IntPtr wparam, IntPtr lparam);
		[DllImport("User32", CharSet=CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, ref RECT r);
		[DllImport("User32", CharSet=CharSet.Auto)]
		public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref HDHITTESTINFO hti);
		[DllImport("User32", CharSet=CharSet.Auto)]
		public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref HDLAYOUT hdl);
		[DllImport("User32", CharSet=CharSet.Auto)]
		public static extern int SendMessage(IntPtr hWnd,int msg, int wParam, ref HDITEM hdi);
		[DllImport("User32", CharSet=CharSet.Auto)]
		public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref LVCOLUMN lvc);
		[DllImport("User32", CharSet=CharSet.Auto)]
		public static extern int SendMessage(IntPtr hWnd,int msg, int wParam, ref DRAWITEMSTRUCT dis);
		[DllImport("User32", CharSet=CharSet.Auto)]
		public static extern IntPtr BeginPaint(IntPtr hWnd, ref PAINTSTRUCT ps);
		[DllImport("User32", CharSet=CharSet.Auto)]
		public static extern bool EndPaint(IntPtr hWnd, ref PAINTSTRUCT ps);
		[DllImport("User32", CharSet=CharSet.Auto)]
		public static extern int GetUpdateRect (IntPtr hwnd, ref RECT rect, bool erase);
		#endregion

		public HeaderControl(ConsoleListView m)
		{
			parent  = m;
			// LVM_GETHEADER
			IntPtr h = SendMessage(parent.Handle,0x101F,System.IntPtr.Zero,System.IntPtr.Zero);
			// From here on, the header's messages arrive in WndProc until the handle is released.
			AssignHandle(h);
		}

		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case Application.WM_PAINT:
					if (parent.FullyCustomHeader) 
					{
						// Want to custom paint the header, we must issue the custom paint code
						// Skip painting by windows is we've handled the background modifications
						RECT r = new RECT();
						// A zero result means nothing needs repainting. Returning here skips both
						// BeginPaint/EndPaint and the default painting.
						if (GetUpdateRect(m.HWnd, ref r, false) == 0)
							return;
						// start paint
						PAINTSTRUCT ps = new PAINTSTRUCT();
						IntPtr hdc = BeginPaint(m.HWnd,ref ps);
						Graphics g = Graphics.FromHdc(hdc);

						// Find the length of all the items in the None OwnerDraw portion of ListView
						int width=0;
						RECT colRect = new RECT();
						// The sum is the right edge of the last column. For example, columns 80,
						// 120 and 50 wide give 250.
						for (int i=0; i < parent.Columns.Count; ++i) 
						{
							SendMessage(m.HWnd, Application.HDM_GETITEMRECT, i, ref colRect);
							width += colRect.right - colRect.left;
						}
						// Set the custom height based on the item height behaviour
						parent.HeaderHeight = colRect.bottom - colRect.top;

						// Start the custom area no further right than the left edge of the paint region
						if(width >= ps.rcPaint.left) width = ps.rcPaint.left;

						// width is now the smaller of the column total and rcPaint.left. For
						// example, a total of 250 with a paint region from 100 to 400 gives bounds
						// at x=100, 300 wide.
						Rectangle bounds = new Rectangle(width,ps.rcPaint.top,ps.rcPaint.right - width, ps.rcPaint.bottom - ps.rcPaint.top);
						Rectangle customHeaderArea = new Rectangle(ps.rcPaint.left,ps.rcPaint.top,ps.rcPaint.right - width, ps.rcPaint.bottom - ps.rcPaint.top);

						// Fill in background for the whole region (no header windows repaint over the custom 
						// portion - they end quite before for this particular type of list view). This
						// fixes problems with whole row select scroll
						g.FillRectangle(new SolidBrush(parent.HeaderBackColor),bounds);

						// Create our event so the custom non OwnerDraw portion of the ListView has a chance
						// to paint it's data
						parent.OnDrawHeader(g, bounds,colRect.bottom - colRect.top);

						int itemIndex=0;
						 
						// Go through the header columns and draw their buttons where appropriate
						foreach(ColumnHeader c in parent.Columns)
						{
							// Each column gets its own DRAWITEMSTRUCT, drawn into the same hdc
							// that BeginPaint returned.
							DRAWITEMSTRUCT dis = new DRAWITEMSTRUCT();
							// ODT_HEADER
							dis.ctrlType = 100;
							dis.hwnd = m.HWnd;
							dis.hdc = hdc;
							// ODA_DRAWENTIRE
							dis.itemAction = 1;
							dis.itemID = itemIndex;

							// get Column state (pressed or not)
							HDHITTESTINFO hti = new HDHITTESTINFO();
							// The hit test uses the current cursor position converted to list view
							// client coordinates, not the point carried by the message.
							hti.pt.X = parent.PointToClient (Control.MousePosition).X;
							hti.pt.Y = parent.PointToClient (Control.MousePosition).Y;
							// A column is drawn pressed only if it is the one under the cursor,
							// the cursor is not on a divider, and a left button press is still
							// held.
							int pressedIndex = SendMessage(m.HWnd, Application.HDM_HITTEST, 0, ref hti);
							// HHT_ONDIVIDER
							if (hti.flags == 4 || pressedIndex != itemIndex) 
								pressedIndex = -1;

							// put item state
							if (pressedIndex != -1 && mouseDown)
								dis.itemState = Application.ODS_SELECTED;
							else
								dis.itemState = Application.ODS_DEFAULT;

							// get rect position
							SendMessage(m.HWnd, Application.HDM_GETITEMRECT, itemIndex, ref colRect);
									
							// Ask windows to render the button appropriately
							dis.rcItem = colRect;
							// Sent to the list view rather than the header, so the list view's
							// draw-item handling renders the button.
							SendMessage(parent.Handle, Application.WM_DRAWITEM , 0, ref dis);

							// itemIndex follows the Columns enumeration order. It serves both as
							// itemID and as the index for HDM_GETITEMRECT.
							itemIndex ++;
						}

						// end paint
						EndPaint (m.HWnd, ref ps);
					}
					// Just call the default processing if we aren't handling a custom paint
					else
						base.WndProc(ref m);
					// The custom path never calls base.WndProc. The BeginPaint/EndPaint pair above
					// validates the update region instead.
					break;
				// WM_ERASEBKGND
				case 0x14:
					// The background is painted along with the custom header
					if (parent.FullyCustomHeader)
						return;
					base.WndProc(ref m);
					break;
				case Application.HDM_LAYOUT:
					// Let the listview determine the header layout and item size
					base.WndProc(ref m);
					break;
				case Application.WM_LBUTTONDOWN:
					// mouseDown changes only on these two messages. The paint pass reads it to
					// choose ODS_SELECTED.
					mouseDown=true;
					base.WndProc(ref m);
					break;
				case Application.WM_LBUTTONUP:
					mouseDown=false;
					base.WndProc(ref m);
					break;
				case Application.WM_SETFONT:
					if (parent.IncreaseHeaderHeight > 0) {
						// IncreaseHeaderHeight is added to the point size before the handle is
						// passed on. For example, 8.25pt plus 2 gives 10.25pt.
						System.Drawing.Font font = new Font(parent.Font.Name, parent.Font.SizeInPoints + parent.IncreaseHeaderHeight);
						m.WParam = font.ToHfont ();
					}
					base.WndProc (ref m);
					break;
				default:
					base.WndProc (ref m);
					break;
			} //switch

		}
	}
	#endregion

	#region Header Events
	/// <summary>
	/// Column index and mouse button are carried as plain ints.
	/// </summary>
	public class HeaderEventArgs : EventArgs
	{
		private int columnIndex;
		private int mouseButton;

		public HeaderEventArgs(int index, int button)
		{
			columnIndex = index;
			mouseButton = button;
		}

		public int ColumnIndex
		{
			get {return columnIndex;}
		}
		public int MouseButton
		{
			get	{return mouseButton;}
		}
	}

	/// <summary>
	/// Graphics wraps the hdc from BeginPaint and is only usable during the paint pass that raised
	/// the event.
	/// </summary>
	public class DrawHeaderEventArgs : EventArgs
	{
		private Graphics graphics;
		private Rectangle bounds;
		private int height;

		public DrawHeaderEventArgs(Graphics dc, Rectangle rect, int h)
		{
			graphics = dc;
			bounds = rect;
			height = h;
		}

		public Graphics Graphics
		{
			get	{ return graphics; }
		}

		public Rectangle Bounds
		{
			get	{ return bounds; }
		}
		
		public int HeaderHeight
		{
			get { return height; }
		}
	}

 
	#endregion
}
