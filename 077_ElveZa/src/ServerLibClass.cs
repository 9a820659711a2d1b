using INSTRUMENTIFCLib;
using AcquityCMServerLib;

namespace ElveZa
{
	/// <summary>
	/// Encapsulates the server library, allows for simulation
	/// </summary>
	/// <remarks>This is coded to support three use cases:
	/// - Run the local client
	/// - Run the Remoting Layer stand-alone
	/// - Run the Remoting Layer under Application Plugins
	/// </remarks>
	public class ServerLibClass : IServerLib
	{
		#region constants

    public const string GUID_CONTROL_PANEL = "1B101B86-9472-49a3-A346-883BFF5B1058";

		#endregion constants

		#region IServerLibClass Members

    public ICMDiagnostics IDiag
    {
      // The cast-based properties below return null when the server object does not implement that
      // interface.
      get { return serverClass; }
    }

    public CMServerClass CMServerClass
    {
      get { return serverClass; }
    }

    public IInstrument IInstr
    {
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

    #endregion IServerLibClass Members

    #region internal implementation

		/// <summary>
		/// One server COM object per instance. All of the interface properties return this same
		/// object, cast as needed.
		/// </summary>
		protected CMServerClass serverClass = new CMServerClass();
		#endregion internal implementation

	}

	/// <summary>
	/// Implementation of remote interface for AMT
	/// </summary>
	public class RemoteCMAMT : RemoteCoreCMAMT
	{
		/// <summary>
		/// Explicit constructor - needed by ACES for AMT
		/// </summary>
		public RemoteCMAMT(object temp, string id)
			: base()
		{
			// The server library must be assigned before Initialize runs, because the base class
			// uses it.
			serverLib = new ServerLibClass();
			Initialize(temp, id);
		}
	}

	/// <summary>
	/// Singleton accessor for CM DLLs
	/// </summary>
	public interface IServerLib
	{
		ICMDiagnostics IDiag { get; }

    CMServerClass CMServerClass { get; }

    IInstrument IInstr { get; }

    IInstrument3 IInstr3 { get; }

    IDetector IDetector { get; }
	}
}
