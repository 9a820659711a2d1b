namespace ElveZa
{
    /// <summary>
    /// IInstrumentImage
    /// </summary>
    public interface IInstrumentImage
    {
        /// <summary>
        /// ImageModuleName.
        /// </summary>
        string ImageModuleName { get; }
    }
}
