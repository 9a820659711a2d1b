using ElveZa;
using W2489ServerLib;
using INSTRUMENTIFCLib;

namespace ElveZa
{
	/// <summary>
	/// Class to load and expose a server library.
	/// </summary>
	public class ServerLibClass : IServerLib
	{
		/// <summary>
		/// The GUID used for control panel requests.
		/// </summary>
		public const string GUID_CONTROL_PANEL = @"EB00FA3D-E151-40dd-9AD1-6F47052D4879";

		/// <summary>
		/// Gets the diagnostics interface for the instrument.
		/// </summary>
		public ITUVDiagnostics IDiag
		{
			get
			{
				 // The cast uses "as", so this returns null when the server does not implement the
				 // diagnostics interface instead of throwing.
				 return serverClass as ITUVDiagnostics;
			}
		}

		/// <summary>
		/// Gets the server class.
		/// </summary>
		public TUVServerClass TUVServerClass
		{
			get
			{
				return serverClass;
			}
		}

		/// <summary>
		/// Gets the instrument interface for the server.
		/// </summary>
		public INSTRUMENTIFCLib.IInstrument IInstr
		{
			// Null when the server does not implement this interface, so callers must check before
			// use.
			get { return serverClass as INSTRUMENTIFCLib.IInstrument; }
		}
		
		/// <summary>
		/// Gets the instrument interface for the server.
		/// </summary>
		public INSTRUMENTIFCLib.IInstrument3 IInstr3
		{
			// Null when the server does not implement this newer interface, so callers should fall
			// back to IInstr.
			get { return serverClass as INSTRUMENTIFCLib.IInstrument3; }
		}
		
		/// <summary>
		/// Gets the detector interface for the server.
		/// </summary>
		public INSTRUMENTIFCLib.IDetector IDetector
		{
			get { return serverClass as INSTRUMENTIFCLib.IDetector; }
		}

		/// <summary>
		/// One server object is created per instance when the field initializes, and every property
		/// below returns this same object.
		/// </summary>
		protected W2489ServerLib.TUVServerClass serverClass = new W2489ServerLib.TUVServerClass();
	}
}
