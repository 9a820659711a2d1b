namespace ElveZa.Remote
{
    /// <summary>
    /// The system as a whole: its instruments, their configuration and the system-wide exclusive
    /// and interactive control. Implemented by the server's RemoteInstr.
    /// </summary>
    public interface IRemoteSystem
    {
        void InitializeSystem();
        object GetInstrumentSystem();

        bool IsInteractive { get; }
        bool IsExclusive { get; }
        bool RequestInteractive();
        void ReleaseInteractive();
        bool RequestExclusive();
        void ReleaseExclusive();
        ExclusiveOperationState ExclusiveOperation { get; set; }

        string GetContext();
        bool HasInstrument(string instrument);
        string MachineName { get; }
        string InstrumentList { get; }
        string SystemConfigXml { get; }

        /// <summary>
        /// All instruments of the system that have the given role.
        /// </summary>
        IInstrumentBase[] SimilarModules(SystemRole role);
        IInstrumentBase Autosampler(int index);
        IInstrumentBase Pump(int index);
    }
}
