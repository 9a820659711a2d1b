/*
 * Remembers a control's starting position so it can be placed again when its container is scaled.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

namespace ElveZa
{
    public class InstrumentImageOverlay
    {
        private System.Drawing.Point location;
        private System.Drawing.Point offset;
        private Control theControl;

        /// <summary>
        /// The stored location is the control's center, computed from its size at construction.
        /// </summary>
        public InstrumentImageOverlay(Control c)
        {
            theControl = c;
            location = c.Location;
            offset = new System.Drawing.Point(c.Width/2, c.Height/2);
            location.X += offset.X;
            location.Y += offset.Y;
        }

        /// <summary>
        /// Subtracting the half-size offset recovers the starting top-left, which is scaled; e.g. a
        /// 20x10 control at (100,50) with scaling 1.5 moves to (150,75), size unchanged.
        /// </summary>
        public void Reposition(float scaling)
        {
            int x = location.X - offset.X;
            int y = location.Y - offset.Y;
            theControl.Location = new System.Drawing.Point((int)(x * scaling), (int)(y * scaling));
        }
    }
}
