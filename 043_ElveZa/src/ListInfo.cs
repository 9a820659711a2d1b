namespace ElveZa {
    /// <summary>
    /// A class to hold the list info for the SmartPropertyGrid extended parameters.
    /// </summary>
    class ListInfo
    {
        /// <summary>
        /// The categories for the graph
        /// </summary>
        public string xLabel;

        /// <summary>
        /// The label for the graphed values
        /// </summary>
        public string yLabel;

        /// <summary>
        /// The bar graph drawn for this list
        /// </summary>
        public BarGraph graph = null;

        /// <summary>
        /// graph stays null here, and the bitmap button paints only its label until a graph is
        /// assigned.
        /// </summary>
        public ListInfo(string x, string y)
        {
            xLabel = x;
            yLabel = y;
        }
    }
}
