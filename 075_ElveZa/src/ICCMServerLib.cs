using INSTRUMENTIFCLib;
using AcquityCCMServerLib;
namespace ElveZa
{
	/// <summary>
	/// This is an abstraction interface for the CCM server lib (AcquityCCMServerLibClass) class
	/// </summary>
	public interface ICCMServerLib
	{
		/// <summary>
		/// In the shown implementation IInstr, IInstr3 and IDetector come from `as` casts and may
		/// be null.
		/// </summary>
		ICCMDiagnostics IDiag{get;}
		CCMServerClass CCMServerClass{get;}
		IInstrument IInstr{get;}
		IInstrument3 IInstr3{get;}
		IDetector IDetector{get;}
	}
}
