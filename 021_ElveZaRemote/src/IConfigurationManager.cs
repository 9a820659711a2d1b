namespace ElveZa.Remote
{
    /// <summary>
    /// The server's instrument configuration (the configured instruments and the system XML built
    /// from them); implemented by InstrumentConfigurationManager.
    /// </summary>
    public interface IConfigurationManager
    {
        bool IsValidConfig { get; }
        void Initialize();
        /// <summary>
        /// Rescans the instruments on the network; reInitialize reloads the configuration first.
        /// </summary>
        void Scan(bool reInitialize);
        string GetSystemXml();
    }
}
