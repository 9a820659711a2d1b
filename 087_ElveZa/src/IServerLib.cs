/*
 * Declares the accessors a server library exposes: diagnostics, the RI server class object, and
 * instrument and detector interfaces.
 */
using instrumentifci = INSTRUMENTIFCLib;

namespace ElveZa
{
	public interface IServerLib
	{
		W2414ServerLib.IRIDiagnostics IDiag
		{
			get;
		}

		W2414ServerLib.RIServerClass RIServerClass
		{
			get;
		}

		instrumentifci.IInstrument IInstr
		{
			get;
		}

		instrumentifci.IInstrument3 IInstr3
		{
			get;
		}

		instrumentifci.IDetector IDetector
		{
			get;
		}
	}
}
