/*
 * Groups the server library's diagnostics, server class, two instrument interfaces and detector as
 * read-only properties.
 */
using AcquityCMServerLib;
using INSTRUMENTIFCLib;

namespace ElveZa
{
    public interface IServerLib
    {
        ICMDiagnostics IDiag { get; }
        CMServerClass CMServerClass { get; }
        IInstrument IInstr { get; }
        IInstrument3 IInstr3 { get; }
        IDetector IDetector { get; }
    }
}
