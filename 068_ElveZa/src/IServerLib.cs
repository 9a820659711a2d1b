/*
 * Exposes one TUV server through several typed views: its diagnostics interface, the concrete
 * server class, and the instrument, instrument3 and detector interfaces.
 */
using INSTRUMENTIFCLib;
using AcquityTUVServerLib;

namespace ElveZa
{
    public interface IServerLib
    {
        ITUVDiagnostics IDiag
        {
            get;
        }

        TUVServerClass TUVServerClass
        {
            get;
        }

        IInstrument IInstr
        {
            get;
        }

        IInstrument3 IInstr3
        {
            get;
        }

        IDetector IDetector
        {
            get;
        }
    }
}
