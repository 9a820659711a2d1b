using System;
using System.Collections;
using System.Windows.Forms;
using ElveZa;

namespace ElveZa
{
    /// <summary>
    /// This class is used to compare items in a ConsoleListView control for the purpose
    /// of sorting. Note that this class is used internally by the ConsoleListView, and
    /// is not intended to be referenced directly in client applications. The primary
    /// functionality of this class is to compare items based on the clicked column.
    /// This class implements IComparer interface.
    /// </summary>
    public class ListViewColumnSorter : IComparer 
    {
		private int ColumnToSort;
		/// <summary>
		/// Stays None until set. With None, Compare returns 0 for every pair, so no order is
		/// imposed.
		/// </summary>
		private SortOrder OrderOfSort;
		private CaseInsensitiveComparer ObjectCompare;

		/// <summary>
		/// Class constructor.  Initializes various elements
		/// </summary>
		public ListViewColumnSorter()
		{
			// Initialize the column to '0'
			ColumnToSort = 0;

			// Initialize the sort order to 'none'
			OrderOfSort = SortOrder.None;
			
			// Initialize the CaseInsensitiveComparer object
			ObjectCompare = new CaseInsensitiveComparer();
		}

		/// <summary>
		/// This method is inherited from the IComparer interface.  It compares the two objects passed using a case insensitive comparison.
		/// </summary>
		/// <param name="x">First object to be compared</param>
		/// <param name="y">Second object to be compared</param>
		/// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y' and positive if 'x' is greater than 'y'</returns>
		public int Compare(Object x, Object y) 
		{
			int        IntCompareResult;
			ListViewItem  ListViewX, ListViewY;
        
			// Cast the objects to be compared to ListViewItem objects
			ListViewX = (ListViewItem)x;
			ListViewY = (ListViewItem)y;
 
			// Compare the two items
            string strX="", strY="";
            // A row with fewer subitems than the sort column compares as an empty string. That
            // value fails to parse, so the pair is compared as text.
            if(ColumnToSort < ListViewX.SubItems.Count)
                strX = ListViewX.SubItems[ColumnToSort].Text;
            if(ColumnToSort < ListViewY.SubItems.Count)
                strY = ListViewY.SubItems[ColumnToSort].Text;

            float a,b;
            // Both values must parse for a numeric comparison. If only one is a number, both are
            // compared as text. Parsing uses AcquityResources.NumericFormat, not the current
            // culture.
            if(float.TryParse(strX, System.Globalization.NumberStyles.Float, AcquityResources.NumericFormat, out a) &&
                float.TryParse(strY, System.Globalization.NumberStyles.Float, AcquityResources.NumericFormat, out b))
            {
                // Compared as numbers, 9 sorts before 10, whereas as text "10" sorts before "9".
                IntCompareResult = ObjectCompare.Compare(a, b);
            }
            else
            {
                // Case-insensitive text order, using the culture the comparer was created under.
                IntCompareResult = ObjectCompare.Compare(strX, strY);
            }

			// Calculate correct return value based on object comparison
			if (OrderOfSort == SortOrder.Ascending)
			{
				// Ascending sort is selected, return normal result of compare operation
				return IntCompareResult;
			} 
            else if (OrderOfSort == SortOrder.Descending)
			{
				// Descending sort is selected, return negative result of compare operation
				return (-IntCompareResult);
			} 
            else 
            {
				// Return '0' to indicate they are equal
				return 0;
			}
		}

		
		/// <summary>
		/// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
		/// </summary>
		public int SortColumn 
        {
			set 
            {
				// No range check is made here; a column past a row's subitems makes that row
				// compare as empty text.
				ColumnToSort = value;
			}
			get 
            {
				return ColumnToSort;
			}
		}

        /// <summary>
        /// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
        /// </summary>
        public SortOrder Order 
        {
			set 
            {
				OrderOfSort = value;
			}
			get 
            {
				return OrderOfSort;
			}
		}
    }
}
