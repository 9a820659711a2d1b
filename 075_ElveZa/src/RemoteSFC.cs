using AcquityCCMServerLib;
using ElveZa.Remote;
namespace ElveZa
{                         
	/// <summary>
	/// This class is a diagnostics class used specifically for the CCMServer code.
	/// This class creates the ServerLib object that is used as an abstraction layer.
	/// TDCPG support has been added in order to make sure that event IDs can be accessed
	/// by any interested ChannelBufferGroups
	/// </summary>
	public class RemoteSFC : RemoteCoreSFC
	{
		public RemoteSFC(
			object	temp,
			string id
			)
		{
			// The base constructor does nothing. serverLib must be assigned before Initialize,
			// which reads its interfaces.
			serverLib = new AcquityCCMServerLibClass();
			Initialize(temp, id);
		}
	}
}
