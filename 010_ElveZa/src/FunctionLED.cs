/*
 * A checkbox that draws itself from its ImageList. AMTForm sets image 1 when checked and 0 when
 * unchecked. While the mouse button is held, 3 is added to that index, so 0 shows image 3 and 1
 * shows image 4.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;

namespace ElveZa
{
    public class FunctionLED : ConsoleCheckBox
    {
        public FunctionLED()
        {
            // With UserPaint set, OnPaint draws the whole control; double buffering and
            // ResizeRedraw make it repaint cleanly after each press and resize.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        bool mouseButtonDown = false;

        protected override void OnPaint(PaintEventArgs pevent)
        {
            try
            {
                if (DesignMode)
                {
                    base.OnPaint(pevent);
                }
                else
                {
                    Graphics g = pevent.Graphics;
                    int imgIndex = ImageIndex;
                    // Only images 0 and 1 have pressed variants; any other index is drawn
                    // unchanged.
                    if ((mouseButtonDown) && (imgIndex == 0 || imgIndex == 1))
                    {
                        imgIndex += 3;
                    }

                    Image image = ImageList.Images[imgIndex];

                    g.Clear(ConsoleStyles.GetColor(BackgroundStyleType.Control));

                    g.DrawImage(image, pevent.ClipRectangle.Location);
                }
            }
            catch (Exception)
            {
            }
        }


        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            mouseButtonDown = true;
            // Forces a repaint so the pressed image appears at once; OnMouseUp does the same to
            // restore the normal image.
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            mouseButtonDown = false;
            Invalidate();
        }
    }
}
