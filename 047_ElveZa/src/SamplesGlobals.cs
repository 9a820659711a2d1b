namespace ElveZa
{
    /// <summary>
    /// Summary description for SamplesGlobals.
    /// </summary>
    internal class SamplesGlobals
    {
        public SamplesGlobals()
        {
        }

        /// <summary>
        /// Static, so one client is shared by every user; null until assigned.
        /// </summary>
        public static InstrumentSystemClient instrumentSystemClient = null;
	}
}
