namespace ElveZa {
    /// <summary>
    /// A class to hold the axis info for the SmartPropertyGrid extended parameters.
    /// </summary>
    class AxisInfo
    {
        /// <summary>
        /// A tick mark on the axis indicating a grid line or a position along the values
        /// </summary>
        public string tickMark;

        /// <summary>
        /// The tick text is stored exactly as given, with null accepted.
        /// </summary>
        public AxisInfo(string tick)
        {
            tickMark = tick;
        }
    }
}
