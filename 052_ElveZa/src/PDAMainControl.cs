/*
 * A concrete page control that runs its own designer setup, then the base Initialize.
 */
using ElveZa.CompactUtilities;
using System.Windows.Forms;

namespace ElveZa
{
    public partial class PDAMainControl : CorePDAControl
    {
        public PDAMainControl()
        {
            InitializeComponent();
            base.Initialize();
        }
    }
}
