namespace ElveZa
{
	/// <summary>
	/// Wrapper for the PDAServer -- implements IServerLib (the root API)
	/// </summary>
	/// <remarks>
	/// This wrapper class implements the IServerLib interface.
	/// This allows us to simplify conditional compilation. Whether
	/// the ServerLibClass directly references the COM components or
	/// uses the socket-based remote access, the rest of the code does
	/// not need to know.
	///
	/// Callers get to the actual COM objects through properties defined
	/// in the interface, making the underlying objects transparent.
	/// </remarks>
	public class ServerLibClass : IServerLib
	{
		#region Data
		/// <summary>
		/// This GUID is an identifier used by callers. Changing it breaks their lookup.
		/// </summary>
		public const string GUID_CONTROL_PANEL = "C9C912F7-72EF-4B35-9D44-0AD6A7D3B826";
		protected AcquityPDAServerLib.PDAServerClass serverClass;
		#endregion

		/// <summary>
		/// IDiag and PDAServerClass both return the same underlying object.
		/// </summary>
		public AcquityPDAServerLib.IPDADiagnostics IDiag
		{
			get
			{
				return serverClass;
			}
		}

		public AcquityPDAServerLib.PDAServerClass PDAServerClass
		{
			get
			{
				return serverClass;
			}
		}

		public INSTRUMENTIFCLib.IInstrument IInstr
		{
			get
			{
				// Uses "as", so each of these returns null if the server object does not implement
				// that interface.
				return serverClass as INSTRUMENTIFCLib.IInstrument;
			}
		}

		public INSTRUMENTIFCLib.IInstrument3 IInstr3
		{
			get
			{
				return serverClass as INSTRUMENTIFCLib.IInstrument3;
			}
		}

		public INSTRUMENTIFCLib.IDetector IDetector
		{
			get
			{
				return serverClass as INSTRUMENTIFCLib.IDetector;
			}
		}

		public ServerLibClass()
		{ 
			// The COM server object is created once per wrapper and shared by all the interface
			// properties.
			serverClass = new AcquityPDAServerLib.PDAServerClass();	
		}
	}
}
