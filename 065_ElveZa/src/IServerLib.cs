/*
 * Exposes read-only access to the server-library objects for the instrument: diagnostics
 * interfaces, the server class, instrument interfaces and the detector.
 */
using ElveZa.Instrument;
using ElveZa.Remote;

namespace ElveZa { 
    public interface IServerLib
    {
        rAcquityFTNServerLib.IrFTNDiagnostics IDiag { get; }
        rAcquityFTNServerLib.rFTNServerClass rFTNServerClass { get; }
        INSTRUMENTIFCLib.IInstrument IInstr { get; }
        INSTRUMENTIFCLib.IInstrument3 IInstr3 { get; }
        INSTRUMENTIFCLib.IDetector IDetector { get; }
        rAcquityFTNServerLib.IElevatorDiagnostics iElevatorDiagnostics { get; }
    }
}
