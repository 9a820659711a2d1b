using INSTRUMENTIFCLib;
using AcquityPDAServerLib;

namespace ElveZa
{
	/// <summary>
	/// Interface for the primary API for local users of ServerLib
	/// </summary>
	/// <remarks>
	/// This interface was added to make it easier to select other instruments or
	/// various remote server libraries. Since most programming languages do not allow
	/// casting an object to an interface to which the object does not subscribe,
	/// any control panel file that will use all three interfaces will need to cast objects
	/// from the ServerLibClass to IServerLib.
	/// </remarks>
	public interface IServerLib
	{
		/// <summary>
		/// All members expose the same server object through different COM interfaces.
		/// </summary>
		IPDADiagnostics IDiag { get; }
		PDAServerClass PDAServerClass{get;}
		/// <summary>
		/// Callers should check these for null, since the implementation casts with "as".
		/// </summary>
		IInstrument IInstr { get; }
		IInstrument3 IInstr3 { get; }
		IDetector IDetector { get; }
	}
}
