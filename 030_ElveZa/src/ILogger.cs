namespace ElveZa
{
    /// <summary>
    /// Journal interface.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Write line.
        /// </summary>
        void WriteLine(string format, params object[] args);
    }
}
