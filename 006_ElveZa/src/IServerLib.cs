using W2489ServerLib;
using INSTRUMENTIFCLib;

namespace ElveZa
{
	/// <summary>
	/// Interface for the server library.
	/// </summary>
	public interface IServerLib
	{
		/// <summary>
		/// Implementations may return null for any interface the loaded server does not support.
		/// </summary>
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
