/*
 * Exposes the diagnostics, server, instrument and detector objects from two server libraries as
 * get-only properties.
 */
using AcquityISMServerLib;
using INSTRUMENTIFCLib;

namespace ElveZa
{
    public interface IServerLib
    {
        IISMDiagnostics         IDiag { get; }
        ISMServerClass ISMServerClass { get; }
        IInstrument             IInstr { get;}
        /// <summary>
        /// Exposed alongside IInstr, so callers can choose either instrument interface.
        /// </summary>
        IInstrument3            IInstr3 { get; }
        IDetector               IDetector { get; }
    }
}
