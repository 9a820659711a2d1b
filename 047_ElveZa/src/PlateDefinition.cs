namespace ElveZa
{
    /// <summary>
    /// Summary description for PlateDefinition.
    /// </summary>
    public class PlateDefinition
    {
        /// <summary>
        /// Zero until set, so the default constructor gives a 0 by 0 plate.
        /// </summary>
        private int rows = 0;
        private int columns = 0;

        public PlateDefinition()
        {
        }

        /// <summary>
        /// Values are stored as given; zero or negative counts are not rejected.
        /// </summary>
        public PlateDefinition(int rowCount, int columnCount)
        {
            Rows = rowCount;
            Columns = columnCount;
        }

        /// <summary>
        /// Get / set the number of rows for the plate
        /// </summary>
        public int Rows
        {
            get { return this.rows; }
            set { this.rows = value; }
        }

        /// <summary>
        /// Get / set the number of columns for the plate
        /// </summary>
        public int Columns
        {
            get { return this.columns; }
            set { this.columns = value; }
        }
    }
}
