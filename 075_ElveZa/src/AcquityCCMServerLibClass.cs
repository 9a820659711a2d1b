using AcquityCCMServerLib;
using INSTRUMENTIFCLib;
namespace ElveZa
{
	/// <summary>
	/// This class contains the CCM Server class as well as the ICCMDiagnostics interface.
	/// The properties are what are used by the remote in order to access its methods.
	/// The GUID of the CP that the remote needs to use is also in this piece of code.
	/// </summary>
	public class AcquityCCMServerLibClass:ICCMServerLib
	{
		/// <summary>
		/// The GUID of the CP that the remote needs to load.
		/// </summary>
		public const string GUID_CONTROL_PANEL = "2D499155-9757-492b-90C8-94F22225EADB";

		/// <summary>
		/// This property returns the diagnostics interface in the form of a ICCMDiagnostics interface to the caller.
		/// </summary>
		public ICCMDiagnostics IDiag
		{
			get 
			{
				// IDiag and CCMServerClass hand out the same server instance that was created when
				// this object was constructed.
				return serverClass;
			}
		}

		/// <summary>
		/// This property returns the Server class as an object to the caller.
		/// </summary>
		public CCMServerClass CCMServerClass
		{
			get 
			{
				return serverClass;
			}
		}

		/// <summary>
		/// This property returns the IInstrument interface to the caller.
		/// </summary>
		public IInstrument IInstr
		{
			get 
			{
				// The `as` casts here and below return null when the COM server object lacks that
				// interface, so callers must check the result for null.
				return this.serverClass as IInstrument;
			}
		}

		/// <summary>
		/// This property returns the IInstrument3 interface to the caller.
		/// </summary>
		public IInstrument3 IInstr3
		{
			get 
			{
				return this.serverClass as IInstrument3;
			}
		}

		/// <summary>
		/// This property returns the IDetector(_SysCalDetectorErrors) interface to the caller.
		/// </summary>
		public IDetector IDetector
		{
			get 
			{
				return this.serverClass as IDetector;
			}
		}

		//The class that encapsulates all the methods and properties of the SFCServer
		protected CCMServerClass serverClass = new CCMServerClass();

	}
}
