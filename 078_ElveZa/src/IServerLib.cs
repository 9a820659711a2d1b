/*
 * Declares the diagnostics, server-class, instrument and detector views that a server library
 * object exposes as read-only properties.
 */
namespace ElveZa
{
    public interface IServerLib
    {
        AcquityELSDServerLib.IELSDDiagnostics IDiag { get; }
        AcquityELSDServerLib.ELSDServerClass ELSDServerClass { get; }

        INSTRUMENTIFCLib.IInstrument IInstr { get; }
        INSTRUMENTIFCLib.IInstrument3 IInstr3 { get; }
        INSTRUMENTIFCLib.IDetector IDetector { get; }
    }
}
