/*
 * Groups the server-side interfaces a console needs (diagnostics, the CM server class, instrument,
 * instrument3, detector) behind one set of getters.
 */
using AcquityCMServerLib;
using INSTRUMENTIFCLib;

namespace ElveZa
{
	/// <summary>
	/// Interface to common server interfaces.
	/// </summary>
	public interface IServerLib
	{
		AcquityCMServerLib.ICMDiagnostics IDiag { get; }
		AcquityCMServerLib.CMServerClass CMServerClass { get; }
		INSTRUMENTIFCLib.IInstrument IInstr { get; }
		INSTRUMENTIFCLib.IInstrument3 IInstr3 { get; }
		INSTRUMENTIFCLib.IDetector IDetector { get; }
	}

}
