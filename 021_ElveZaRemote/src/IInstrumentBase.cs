namespace ElveZa.Remote
{
    /// <summary>
    /// What every instrument driver offers the server and the console: identity, state, exclusive
    /// control and commands. Implemented by the drivers and by CachedRemoteAdapter (console cache).
    /// </summary>
    public interface IInstrumentBase
    {
        string Name { get; }
        string ProductName { get; set; }
        string InstrumentType { get; }
        string SerialNumber { get; }
        string SoftwareVersion { get; }
        int Rank { get; set; }
        SystemRole Role { get; }

        string ConfigurationXml { get; }
        string StatusXml { get; }

        bool IsOnLine { get; }
        bool IsIdle { get; }
        bool IsAvailable { get; }
        bool IsExclusive { get; }
        bool IsInjectionRunning { get; }

        /// <summary>
        /// granted is non-zero when the instrument was given to the caller.
        /// </summary>
        void RequestExclusive(out sbyte granted);
        void ReleaseExclusive();
        void ResetInstrument();

        bool DoCommand(string commandXml);
        bool DoCommand(string commandXml, out string resultXml);
        string GetContext();
        bool GetDiagnosticXmlData(out string resultsXml);

        /// <summary>
        /// Makes the instrument show itself (e.g. blink) for the given time.
        /// </summary>
        void VisualID(int seconds);
    }
}
