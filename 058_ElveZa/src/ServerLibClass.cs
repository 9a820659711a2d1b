using AcquityCMServerLib;
using INSTRUMENTIFCLib;

namespace ElveZa
{
	/// <summary>
	/// Every getter returns the same server object, typed as a different interface.
	/// </summary>
	public class ServerLibClass : IServerLib
	{
		public const string GUID_CONTROL_PANEL = "1B101B86-9472-49a3-A346-883BFF5B1058";

		public AcquityCMServerLib.ICMDiagnostics IDiag { get { return serverClass; } }
		public AcquityCMServerLib.CMServerClass CMServerClass { get { return serverClass; } }
		public INSTRUMENTIFCLib.IInstrument IInstr
		{
			// The 'as' cast yields null when the server object does not implement IInstrument, so
			// callers must check for null.
			get { return serverClass as INSTRUMENTIFCLib.IInstrument; }
		}
		public INSTRUMENTIFCLib.IInstrument3 IInstr3
		{
			get { return serverClass as INSTRUMENTIFCLib.IInstrument3; }
		}
		public INSTRUMENTIFCLib.IDetector IDetector
		{
			get { return serverClass as INSTRUMENTIFCLib.IDetector; }
		}

		/// <summary>
		/// Each ServerLibClass instance creates its own server object when it is constructed.
		/// </summary>
		protected CMServerClass serverClass = new CMServerClass();
		public ServerLibClass()
		{
		}
	}
}
