using System;
using System.Collections;
using System.Windows.Forms;
using System.Globalization;

namespace ElveZa
{
    /// <summary>
    /// This class is an implementation of the 'IComparer' interface.
    /// </summary>

    public class ListViewColumnSorter : IComparer
    {
        /// <summary>
        /// Specifies the column to be sorted
        /// </summary>
        private int ColumnToSort;
        /// <summary>
        /// Specifies the order in which to sort (i.e. 'Ascending').
        /// </summary>
        private SortOrder OrderOfSort;
        /// <summary>
        /// Case insensitive comparer object
        /// </summary>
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
        public int Compare(object x, object y)
        {
            // Any order other than Ascending or Descending makes every pair compare equal.
            int compareResult;

            // Cast the objects to be compared to ListViewItem objects
            ListViewItem listviewX = (ListViewItem)x;
            ListViewItem listviewY = (ListViewItem)y;

            // Compare the two items
            string xText = "";
            // A row with fewer subitems than the sort column compares as empty text instead of
            // throwing.
            if (ColumnToSort < listviewX.SubItems.Count)
                xText = listviewX.SubItems[ColumnToSort].Text;
            string yText = "";
            if (ColumnToSort < listviewY.SubItems.Count)
                yText = listviewY.SubItems[ColumnToSort].Text;
            // Numeric order is used only when both texts parse as floats in
            // AcquityResources.NumericFormat; otherwise both compare as case-insensitive text.
            // Example: "10" and "9" sort as 9, 10, but "10" and "n/a" fall back to text.
            if (float.TryParse(xText, NumberStyles.Float, AcquityResources.NumericFormat, out float xNumber)
                && float.TryParse(yText, NumberStyles.Float, AcquityResources.NumericFormat, out float yNumber))
                compareResult = ObjectCompare.Compare(xNumber, yNumber);
            else
                compareResult = ObjectCompare.Compare(xText, yText);

            // Calculate correct return value based on object comparison
            if (OrderOfSort == SortOrder.Ascending)
            {
                // Ascending sort is selected, return normal result of compare operation
                return compareResult;
            }
            else if (OrderOfSort == SortOrder.Descending)
            {
                // Descending sort is selected, return negative result of compare operation
                return (-compareResult);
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
                // Only stores the index, where 0 is the item's own text. The list is re-ordered
                // only when the ListView next sorts.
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
                // Only stores the order; Descending negates the comparison result.
                OrderOfSort = value;
            }
            get
            {
                return OrderOfSort;
            }
        }
    }
}
