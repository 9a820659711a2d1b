/*
 * Graph node for one column that, when the pointer enters it, sets that node's tooltip to the
 * column name found in the column catalog. The column index and count are fixed at construction,
 * and the catalog is loaded at the same time.
 */
using Northwoods.Go;


namespace ElveZa
{
    public class ColumnMultiPortNode : MultiPortNode
    {
        public ColumnMultiPortNode(IAMTInstrument i, string s, int columnIndex, int columnCount)
            : base(i, s)
        {
            DraggableLabel = true;

            index = columnIndex;
            count = columnCount;

            cat.Load(false);
        }

        public override bool OnEnterLeave(GoObject from, GoObject to, GoView view)
        {
            if (to is ColumnMultiPortNode)  
            {
                string toolTipColId = "";
                // An out-of-range index leaves the tooltip empty. For index 0, if ColumnNumber
                // returns 2, the setting key is Column3, and its stored id is looked up as a name.
                if (index >=0 && index < count)
                {
                    CMFormManagerAMT cm = (CMFormManagerAMT)Info.Instrument;
                    int i = cm.ColumnNumber(index);
                    string tt = AutomationSettings.LoadSystemSetting("Columns", "Column" + (i + 1).ToString());
                    toolTipColId = cat.GetColumnNameById(tt);
                }
                ((ColumnMultiPortNode)to).ToolTipText = toolTipColId;
                                      
            }
            return base.OnEnterLeave(from, to, view);
        }


        private int index = 0;
        private int count = 0;
        private ColumnCatalog cat = new ColumnCatalog();

    }
}
