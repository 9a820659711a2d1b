using System.Windows.Forms;
using System.Resources;
using AcquityCCMServerLib;
using INSTRUMENTIFCLib;


namespace ElveZa
{
	/// <summary>
	/// Summary description for AcquityCCMServerLibClass.
	/// </summary>
	public class AcquityCCMServerLibClass : ICCMServerLib
	{
		/// <summary>
		/// Identifier of the control panel, kept as a constant string.
		/// </summary>
		public const string GUID_CONTROL_PANEL = "2D499155-9757-492b-90C8-94F22225EADB";

		protected CCMServerClass serverClass = new CCMServerClass();

		public AcquityCCMServerLibClass()
		{
		}


		/// <summary>
		/// Returns a class instance of the defined COM.
		/// </summary>
		public ICCMDiagnostics IDiag
		{
			get
			{
				// Every property exposes the same server instance, created once per wrapper.
				return serverClass;
			}
		}
		

		/// <summary>
		/// Returns a class instance of the defined COM.
		/// </summary>
		public CCMServerClass CCMServerClass
		{
			get
			{
				return serverClass;
			}
		}


		/// <summary>
		/// Returns a class instance of the defined COM.
		/// </summary>
		public IInstrument IInstr
		{
			get
			{
				// The as casts return null when the COM server does not implement the requested
				// interface, so callers must check.
				return serverClass as IInstrument;
			}
		}


		/// <summary>
		/// Returns a class instance of the defined COM.
		/// </summary>
		public IInstrument3 IInstr3
		{
			get
			{
				return serverClass as IInstrument3;
			}
		}


		/// <summary>
		/// Returns a class instance of the defined COM.
		/// </summary>
		public IDetector IDetector
		{
			get
			{
				return serverClass as IDetector;
			}
		}
	}

}
