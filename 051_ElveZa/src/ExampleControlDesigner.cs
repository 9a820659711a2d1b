using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace ElveZa
{
    /// <summary>
    /// Designer that lets the control be moved but not resized
    /// </summary>
    public class ExampleControlDesigner : ControlDesigner
    {
        #region ControlDesigner Overrides

        /// <summary>
        /// Clearing AllSizeable drops the grab handles while the Moveable bit from the base rules
        /// is kept, so the control can still be dragged.
        /// </summary>
        public override SelectionRules SelectionRules
        {
            // Remove the resize SelectionRules

            get { return base.SelectionRules & ~SelectionRules.AllSizeable; }
        }

        #endregion ControlDesigner Overrides

        #region Event Operations

        /// <summary>
        /// Repainting on enter and leave lets the control redraw any hover appearance in the
        /// designer.
        /// </summary>
        protected override void OnMouseEnter()
        {
            this.Control.Refresh();
        }

        protected override void OnMouseLeave()
        {
            this.Control.Refresh();
        }

        #endregion Event Operations
    }
}
