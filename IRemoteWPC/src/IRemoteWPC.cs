using ElveZa.Remote;

namespace Talrelor.WPC.IRemote
{
    /// <summary>
    /// The WPC pump system as the server's driver (RemoteWPC) offers it to the console: the pump
    /// modules' status and configuration and the pump commands.
    /// </summary>
    public interface IRemoteWPC : IInstrumentBase2, IInstrumentBase, IPumpBase
    {
        string PumpName { get; }

        /// <summary>
        /// The configuration XML, read from the instrument on each access.
        /// </summary>
        string PumpConfig { get; }

        /// <summary>
        /// The status detail XML: the system's State, Function and IsExclusive and one element per
        /// pump module (W600_n, BGM_n, CFO/SFO/FO_n, PCM_n, W1525_n, W2767_n).
        /// </summary>
        string PumpStatusXml { get; set; }
        string PumpIcsStatus { get; set; }
        bool IsPumpPriming { get; }

        /// <summary>
        /// The number of pump modules configured in the registry.
        /// </summary>
        int ModuleCount { get; }

        bool StopPump();
        void ResetPump();
        void AbortPump();
        void UpdateStatus();
        bool GetDiagnosticData(out string resultsXml);
        bool SetSerialNumber(string serialNumber);
    }
}
