/*
 * Holds one ELSD server object and hands it out through several interface views, so every caller
 * shares that instance.
 */
using W2424ServerLib;
using INSTRUMENTIFCLib;

namespace ElveZa
{
	public class ServerLibClass : IServerLib
	{
		// Unique control panel UID assigned to this control panel
		public const string	GUID_CONTROL_PANEL	= "C26AC416-8A07-41E6-8AC3-6386EA38F957";

		public IELSDDiagnostics IDiag
		{
			get	{ return serverClass; }
		}

		public ELSDServerClass ELSDServerClass
		{
			get { return serverClass; }
		}

		public IInstrument IInstr
		{
			// An as cast yields null rather than throwing when the server lacks that interface.
			get { return serverClass as IInstrument; }
		}

		public IInstrument3 IInstr3
		{
			get { return serverClass as IInstrument3; }
		}

		public IDetector IDetector
		{
			get { return serverClass as IDetector; }
		}

		protected ELSDServerClass serverClass = new ELSDServerClass();
	}
}
