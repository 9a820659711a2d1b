/*
 * Balloon tooltip that shows after half a second, stays five seconds, and uses a light green
 * background with navy text.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ElveZa
{
    public class ImageToolTip : ToolTip
    {
        public ImageToolTip() {
            IsBalloon = true;
            AutoPopDelay = 5000;
            InitialDelay = 500;
            ReshowDelay = 100;
            ShowAlways = true;
            this.BackColor = Color.FromArgb(171, 241, 206);
            this.ForeColor = Color.Navy;
        }
    }
}
