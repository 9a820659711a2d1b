namespace ElveZa
{
    /// <summary>
    /// Delegate for the Value Changed Event
    /// </summary>
    public delegate void ScrollValueChangedDelegate(ICustomScrollbar sender, int newValue);
   
    /// <summary>
    /// Interface for a custom scrollbar
    /// </summary>
    public interface ICustomScrollbar
    {
        /// <summary>
        /// Raised with the scrollbar itself as sender and the new Value.
        /// </summary>
        event ScrollValueChangedDelegate ValueChanged;
        int LargeChange { get; set; }
        int SmallChange { get; set; }
        int Maximum { get; set; }
        int Minimum { get; set; }
        int Value { get; set; }
    }
}
