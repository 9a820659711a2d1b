using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Summary description for HeaderControl.
    /// </summary>
    /// <remarks>
    /// Provides full header customization through NativeWindow.
    /// </remarks>

    class HeaderControl : NativeWindow
    {
        /// <summary>
        /// The parent ConsoleListView control.
        /// </summary>
        private ConsoleListView parent;

        // This is not optimal as the mouse could be moved from a button down state,
        // but it should be acceptable for column header purposes in this case.
        private bool mouseDown = false;

        /// <summary>
        /// The SendMessage overloads differ only in how the last argument is marshalled. Each
        /// struct goes by reference so the window can read or fill it.
        /// </summary>
        [DllImport("user32.dll", CharSet=CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr handle, int messg, IntPtr wparam, IntPtr lparam);

        [DllImport("User32.dll",CharSet=CharSet.Auto)] 
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, ref RECT r); 

        [DllImport("User32.dll",CharSet=CharSet.Auto)] 
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref HDHITTESTINFO hti); 

        [DllImport("User32.dll",CharSet=CharSet.Auto)] 
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref HDLAYOUT hdl); 

        [DllImport("User32.dll",CharSet=CharSet.Auto)] 
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref HDITEM hdi); 

        [DllImport("User32.dll",CharSet=CharSet.Auto)] 
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref LVCOLUMN lvc); 

        [DllImport("User32.dll",CharSet=CharSet.Auto)] 
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref DRAWITEMSTRUCT dis); 

        [DllImport("User32.dll",CharSet=CharSet.Auto)]
        public static extern IntPtr BeginPaint(IntPtr hWnd, ref PAINTSTRUCT ps);

        [DllImport("User32.dll",CharSet=CharSet.Auto)]
        public static extern bool EndPaint(IntPtr hWnd, ref PAINTSTRUCT ps);

        [DllImport("User32.dll",CharSet=CharSet.Auto)]
        public static extern int GetUpdateRect(IntPtr hwnd, ref RECT rect, bool erase);

        /// <summary>
        /// Subclasses the list view's header child so that its messages pass through WndProc.
        /// Reading parent.Handle creates the list view window if it does not exist yet.
        /// </summary>
        public HeaderControl(ConsoleListView m)
        {
            parent = m;

            IntPtr h = SendMessage( parent.Handle, (int) LVMessages.LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero ); 

            AssignHandle( h ); 
        }

        protected override void WndProc(ref Message m) 
        { 

            switch( m.Msg ) 
            { 
                case (int)ListViewHeaderMsgs.WM_PAINT: 
                    if( parent.FullyCustomHeader ) 
                    { 
                        // Calculate the update region of the header so we don't need to 
                        // invalidate the entire header when an item needs to be repainted 
                        RECT r = new RECT(); 
                        // A zero result means no part of the header is invalid, so the message is
                        // dropped before BeginPaint.
                        if (GetUpdateRect(m.HWnd, ref r, false) == 0)
                            return; 

                        // Grab a device context to paint to (for the header) 
                        PAINTSTRUCT ps = new PAINTSTRUCT(); 
                        IntPtr dc = BeginPaint( m.HWnd, ref ps ); 

                        // Create a good old .NET Graphics instance around the dc, it works with 
                        // it nicely 
                        Graphics g = Graphics.FromHdc( dc ); 

                        int w = 0; 

                        // Sum up the width of all the header items 
                        RECT rh = new RECT(); 
                        // w ends as the total width of all columns, and rh keeps the rect of the
                        // last column.
                        for( int iIndex = 0; iIndex < parent.Columns.Count; iIndex++ ) 
                        { 
                            SendMessage( m.HWnd, (int) HDMessages.HDM_GETITEMRECT, iIndex, ref rh ); 
                            w+= rh.right - rh.left; 
                        }

                        // Height comes from the last column's rect, so with no columns it is 0.
                        parent.HeaderHeight = rh.bottom - rh.top;

                        // Limit the width to the left edge of the paint area 
                        if( w >= ps.rcPaint.left ) 
                            w = ps.rcPaint.left; 

                        // Create the header area rectangle we will use 
                        Rectangle rectangle = new Rectangle( w, ps.rcPaint.top, ps.rcPaint.right - w, ps.rcPaint.bottom - ps.rcPaint.top ); 

                        Rectangle headerRectangle = new Rectangle( ps.rcPaint.left, ps.rcPaint.top, ps.rcPaint.right - w, ps.rcPaint.bottom - ps.rcPaint.top ); 

                        // The fill starts at the smaller of the columns' total width and the paint
                        // area's left edge, and runs to its right edge. Example: columns 300 wide
                        // and a paint area from 120 to 500 give a fill from 120 that is 380 wide.
                        g.FillRectangle(new SolidBrush(parent.HeaderBackColor), rectangle);

                        // The parent draws its own decoration after the background fill and before
                        // the column items, so the items paint over it.
                        parent.OnDrawHeader(g, rectangle, rh.bottom - rh.top);
                    
                        // Now draw the header items themselves...

                        int iCount = 0;

                        foreach (ColumnHeader ch in parent.Columns)
                        {
                            // Under Windows 2000, the owner draw item must be set to a value of 1 
                            // or sometimes it will totally clear the value and send it to 0 when 
                            // doing DrawItem events internally 

                            DRAWITEMSTRUCT ds = new DRAWITEMSTRUCT(); 

                            ds.ctrlType = (int) ListViewOwnerDrawItemMsgs.ODT_HEADER; 
                            ds.hwnd = m.HWnd;
                            ds.hdc = dc; 
                            // 1 is ODA_DRAWENTIRE, so the whole item is drawn every time.
                            ds.itemAction = 1;
                       
                            ds.itemID = iCount;

                            HDHITTESTINFO hdc = new HDHITTESTINFO();
                            hdc.pt.X = parent.PointToClient(Control.MousePosition).X;
                            hdc.pt.Y = parent.PointToClient(Control.MousePosition).Y;

                            int itemHit = SendMessage(m.HWnd, (int) HDMessages.HDM_HITTEST, 0, ref hdc);

                            // A point above the header, or over another column, counts as no hit
                            // for this column.
                            if (hdc.flags == (int) HDHitTestInfoFlags.HHT_ABOVE || itemHit != iCount)
                                itemHit = -1;

                            // In the Win32 owner-draw states, 1 is ODS_SELECTED and draws the
                            // column pressed, while 32 is ODS_DEFAULT. Pressed needs both the hit
                            // and the left button held.
                            if ( itemHit != -1 && mouseDown)
                               ds.itemState = 1;
                            else
                               ds.itemState = 32;

                            // rh is reused, so it must be refreshed for each column before it goes
                            // into the draw struct.
                            SendMessage( m.HWnd, (int) HDMessages.HDM_GETITEMRECT, iCount, ref rh ); 
                            ds.rcItem = rh;

                            // It is sent, not posted, so the parent paints with dc before EndPaint
                            // releases it.
                            SendMessage( parent.Handle, (int) WindowMessages.WM_DRAWITEM , 0, ref ds ); 

                            // Increment the index by 1
                            iCount += 1;
                    
                        }

                        // Finish doing our custom drawing 
                        EndPaint(m.HWnd, ref ps); 
                    } 
                    else 
                        base.WndProc(ref m); 
                    break; 
                // When the header is fully custom, erasing is skipped and WM_PAINT fills the
                // background itself.
                case (int)ListViewHeaderMsgs.WM_ERASEBKGND: 
                    if( parent.FullyCustomHeader ) 
                        return; 
                    else 
                        base.WndProc(ref m); 
                    break; 
                // The flag is set before default handling so that any repaint it causes already
                // shows the pressed state.
                case (int)ListViewHeaderMsgs.WM_LBUTTONDOWN:
                    mouseDown = true;
                    base.WndProc (ref m);
                    break;
                case (int)ListViewHeaderMsgs.WM_LBUTTONUP:
                    mouseDown = false;
                    base.WndProc (ref m);
                    break;
                case (int)HDMessages.HDM_LAYOUT:
                    base.WndProc(ref m);
                    break;
                case (int)WindowMessages.WM_SETFONT:
                    // Replaces the font handle with a larger one so the header text grows.
                    // Example: an 8.25 pt list font with IncreaseHeaderHeight 2 gives 10.25 pt.
                    // Only the family and size are carried over.
                    if (parent.IncreaseHeaderHeight > 0)
                    {
                        Font f = new Font(parent.Font.Name, parent.Font.SizeInPoints + parent.IncreaseHeaderHeight);
                        m.WParam = f.ToHfont();
                    }
                    base.WndProc(ref m);
                    break;
                default: 
                    base.WndProc(ref m); 
                    break; 
            } 

        }
    }

    /// <summary>
    /// Provides data for a HeaderClicked event.
    /// </summary>
    /// <remarks>
    /// Contains the column header index and the mouse button.
    /// </remarks>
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
            get { return columnIndex; }
        }

        public int MouseButton
        {
            get { return mouseButton; }
        }
    }

    /// <summary>
    /// Provides data for a DrawHeader event.
    /// </summary>
    /// <remarks>
    /// Contains the Graphics object and header rectangle object.
    /// </remarks>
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
            get { return graphics; }
        }

        public Rectangle Bounds
        {
            get { return bounds; }
        }

        /// <summary>
        /// Height of the header items, which can differ from Bounds.Height, the height of the
        /// repainted area.
        /// </summary>
        public int HeaderHeight
        {
            get { return height; }
        }

    }
}
