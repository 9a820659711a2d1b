/*
 * Wraps a single PDA server object and exposes it under several interface views. IDiag and
 * PDAServerClass return it directly. The instrument and detector views use as-casts, so each
 * yields null if the object lacks that interface.
 */
using System;
using INSTRUMENTIFCLib;

namespace ElveZa
{
    #region IServerLib

    /// <summary>
    /// Lists the views of the server that callers can ask for.
    /// </summary>
    public interface IServerLib
    {
        AcquityPDAServerLib.IPDADiagnostics   IDiag { get; }
        AcquityPDAServerLib.PDAServerClass PDAServerClass { get; }
        INSTRUMENTIFCLib.IInstrument IInstr { get; }
        INSTRUMENTIFCLib.IInstrument3 IInstr3 { get; }
        INSTRUMENTIFCLib.IDetector IDetector { get; }
    }

    #endregion

    public class ServerLibClass : IServerLib
    {
        public const String GUID_CONTROL_PANEL = "C9C912F7-72EF-4B35-9D44-0AD6A7D3B826";

        #region IServerLib Members

        #region Indexor

        /// <summary>
        /// Returned without a cast, since the server class converts implicitly to the diagnostics
        /// interface.
        /// </summary>
        public AcquityPDAServerLib.IPDADiagnostics IDiag { get { return serverClass; } }

        public AcquityPDAServerLib.PDAServerClass PDAServerClass { get { return serverClass; } }

        /// <summary>
        /// Cast IInstrument from AcquityServer
        /// </summary>
        public IInstrument IInstr { get { return serverClass as IInstrument; } }

        /// <summary>
        /// Cast IInstrument3 from AcquityServer
        /// </summary>
        public IInstrument3 IInstr3 { get { return serverClass as IInstrument3; } }

        /// <summary>
        /// Cast IDetector from AcquityServer
        /// </summary>
        public IDetector IDetector { get { return serverClass as IDetector; } }

        #endregion Indexor

        #endregion

        #region Members

        /// <summary>
        /// Created with the wrapper, and every property reads this same object, so all views share
        /// one server instance.
        /// </summary>
        protected AcquityPDAServerLib.PDAServerClass serverClass = new AcquityPDAServerLib.PDAServerClass();

        #endregion
    }
}
