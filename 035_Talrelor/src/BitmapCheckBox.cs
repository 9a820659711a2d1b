/*
 * A check box that draws a fixed bitmap over itself after each normal paint.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Talrelor
{
    public class BitmapCheckBox : CheckBox
    {
        private Bitmap bitmap;
        private Point bitmapLocation;

        public BitmapCheckBox(Bitmap _bitmap, Point _bitmapLocation): base()
        {
            bitmap = _bitmap;
            bitmapLocation = _bitmapLocation;
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // 0xf is WM_PAINT; drawing after base.WndProc puts the bitmap on top of the standard
            // check box rendering, at the given client coordinates.
            if (m.Msg == 0xf)
            {
                Graphics _graphics = Graphics.FromHwnd(m.HWnd);
                _graphics.DrawImage(bitmap,bitmapLocation.X,bitmapLocation.Y,bitmap.Width,bitmap.Height);                
                _graphics.Dispose();
            }
        } 
    }
}
