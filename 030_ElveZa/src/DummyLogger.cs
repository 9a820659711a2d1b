namespace ElveZa
{
    /// <summary>
    /// Dummy logger that does nothing with the logging messages. This should not be used unless
    /// the real logger object is not available anywhere.
    /// </summary>
    public class DummyLogger : ILogger
    {
        /// <summary>
        /// Does nothing.
        /// </summary>
        /// <param name="format">Does not care about the format.</param>
        /// <param name="args">Does not actually use the arguments.</param>
        public void WriteLine(string format,  params object[] args)
        {
        }
    }
}
