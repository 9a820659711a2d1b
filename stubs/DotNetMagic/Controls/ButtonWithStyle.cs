// Stand-in for the outside UI library's ButtonWithStyle (no registry serves the library).
// A flat Windows Forms button, as the parts use it for image buttons on their control panels.
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
    public class ButtonWithStyle : Button
    {
        public ButtonWithStyle()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
        }
    }
}
