/*
 * Wraps one ELSDServerClass instance, created along with each wrapper, and exposes that same
 * object through several interface-typed properties.
 */
using W2424ServerLib;
using INSTRUMENTIFCLib;

namespace ElveZa
{
	public class ServerLibClass : IServerLib
	{
		public ServerLibClass()
		{
		}

		public const string GUID_CONTROL_PANEL = "C26AC416-8A07-41E6-8AC3-6386EA38F957";

		/// <summary>
		/// Property to return the detector diagnostics interface
		/// </summary>
		public IELSDDiagnostics IDiag
		{
			get{ return serverClass ;}
		}

		/// <summary>
		/// Property to return the ELSDServerClass
		/// </summary>
		public ELSDServerClass ELSDServerClass
		{
			get { return serverClass; }
		}
		public IInstrument IInstr
		{
			// The as casts give null instead of throwing when the server object lacks the
			// interface, so callers of IInstr, IInstr3 and IDetector must check for null.
			get{ return serverClass as IInstrument;}
		}

		public IInstrument3 IInstr3
		{
			get{ return serverClass as IInstrument3;}
		}

		public IDetector IDetector
		{
			get{ return serverClass as IDetector;}
		}
		// declarations
		#region Declare
		protected W2424ServerLib.ELSDServerClass serverClass = new W2424ServerLib.ELSDServerClass();
		#endregion
	}
}
