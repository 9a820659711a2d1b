using INSTRUMENTIFCLib;
using W2424ServerLib;
using System.Runtime.CompilerServices;

namespace ElveZa {
    /// <summary>
    /// Wrapper interface for the server library classes
    /// </summary>
    public interface IServerLib {
        /// <summary>
        /// Diagnostics interface of the detector's server objects.
        /// </summary>
        IELSDDiagnostics IDiag { get; }

        /// <summary>
        /// Exposes the server class itself rather than an interface.
        /// </summary>
        ELSDServerClass ELSDServerClass { get; }

        IInstrument IInstr { get; }

        IInstrument3 IInstr3 { get; }

        IDetector IDetector { get; }

    }
}
