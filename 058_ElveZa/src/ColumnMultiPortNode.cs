/*
 * A diagram node for one column that, as the pointer moves onto a column node, sets that node's
 * tooltip to the catalog name of the column configured for this node's position. The column
 * catalog is loaded once per node at construction, and the index and count set which positions get
 * a name.
 */
using Northwoods.Go;

namespace ElveZa
{
    public class ColumnMultiPortNode : MultiPortNode
    {
        private int index = 0;
        private int count = 0;

        // Loaded column catalog
        private ColumnCatalog cat = new ColumnCatalog();
        
        public ColumnMultiPortNode(IAMTInstrument i, string s, int columnIndex, int columnCount)
            : base(i, s)
        {
            DraggableLabel = true;

            index = columnIndex;
            count = columnCount;

            // Load the column catalog in memory
            cat.Load(false);
        }
        
        /// <summary>
        /// The tooltip goes on the target node but comes from this node's index. An index outside 0
        /// to count-1 gives an empty tooltip. For example, if ColumnNumber returns 2, the "Column3"
        /// system setting supplies the catalog ID.
        /// </summary>
        public override bool OnEnterLeave(Northwoods.Go.GoObject from, Northwoods.Go.GoObject to, Northwoods.Go.GoView view)
        {
            if (to is ColumnMultiPortNode)
            {
                string description_loadString = "";
                if (index >= 0 && index <count)
                {
                    // A direct cast, so an instrument of any other type throws
                    // InvalidCastException.
                    CMFormManagerAMT test = (CMFormManagerAMT)Info.Instrument;
                    int colID = test.ColumnNumber(index);
                    string columnCatalog_id = AutomationSettings.LoadSystemSetting("Columns", "Column" + (colID+1).ToString());
                    description_loadString = cat.GetColumnNameById(columnCatalog_id);
                }
                ((MultiPortNode)to).ToolTipText = description_loadString;

            }
           return base.OnEnterLeave(from, to, view);
        }
    }
}
