/*
 * Adapts one RIServerClass instance to IServerLib, handing out that same object as the
 * diagnostics, instrument and detector interfaces. The as casts yield null for any interface it
 * does not implement.
 */
namespace ElveZa
{
	using W2414ServerLib;
	using INSTRUMENTIFCLib;

	public class ServerLibClass : IServerLib
	{
		public const string GUID_CONTROL_PANEL = "AF9E90F9-8424-441B-BFCC-FC11745CD2CF";
		protected RIServerClass serverClass = new RIServerClass();

		
		public  IRIDiagnostics IDiag
		{
			get {return serverClass;}
		}
		public RIServerClass RIServerClass
		{
			get {return serverClass;}
		}
		public IInstrument IInstr
		{
			get {return  serverClass as IInstrument;}
		}
		public IInstrument3 IInstr3
		{
			get {return  serverClass as IInstrument3;}
		}
		public IDetector IDetector
		{
			get {return  serverClass as IDetector;}
		}

	}
}
