using AcquityPDAServerLib;
using INSTRUMENTIFCLib;

namespace ElveZa
{
  /// <summary>
  /// Wrapper interface provides direct access to the server PDA objects. The objects can change from association with one server to association with another if the original PDA server dies (since no interprocess communications are always used.)
  /// </summary>
  public interface IServerLib
  {
    /// <summary>
    /// Gets the main PDA server interface.
    /// </summary>
    IPDADiagnostics IDiag { get; }
    /// <summary>
    /// Gets the PDA server class object.
    /// </summary>
    PDAServerClass PDAServerClass { get; }
    /// <summary>
    /// Gets the main (generic) instrument instrument interface.
    /// </summary>
    IInstrument IInstr{ get; }
    /// <summary>
    /// Gets the IInstrument3 interface.
    /// </summary>
    IInstrument3 IInstr3{ get; }
    /// <summary>
    /// Gets the IDetecor interface.
    /// </summary>
    IDetector IDetector { get; }
  }
}
