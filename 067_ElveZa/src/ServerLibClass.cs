/*
 * Creates one TUV server object per instance and exposes it through several interface-typed
 * properties, so every caller works on that same object.
 */
namespace ElveZa
{
	//Represents the device you are trying to connect to.
	public class ServerLibClass:IServerLib
	{
		//overall server states GUIDs
		public const string GUID_CONTROL_PANEL         = "B2CEA281-8EE9-40cf-B53F-C4500547B9C5";

		public AcquityTUVServerLib.ITUVDiagnostics IDiag
		{
			get{return serverClass;}
		}

		public AcquityTUVServerLib.TUVServerClass TUVServerClass
		{
			get{return serverClass;}
		}

		public INSTRUMENTIFCLib.IInstrument IInstr
		{
			// The as cast gives null instead of throwing if the object lacks this interface;
			// IInstr3 and IDetector do the same.
			get{return serverClass as INSTRUMENTIFCLib.IInstrument;}
		}

		public INSTRUMENTIFCLib.IInstrument3 IInstr3
		{
			get{return serverClass as INSTRUMENTIFCLib.IInstrument3;}
		}

		public INSTRUMENTIFCLib.IDetector IDetector
		{
			get{return serverClass as INSTRUMENTIFCLib.IDetector;}
		}

		protected AcquityTUVServerLib.TUVServerClass  serverClass = new AcquityTUVServerLib.TUVServerClass() ;
	}
}
