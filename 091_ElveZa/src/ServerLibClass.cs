using W2998ServerLib;
using INSTRUMENTIFCLib;

namespace ElveZa
{
	/// <summary>
	/// Wraps the PDA server class and exposes its interfaces.
	/// </summary>
	public class ServerLibClass : IServerLib
	{
		public const string GUID_CONTROL_PANEL = "6DE82A45-1B78-42DD-B301-569B82FCD1C4";

        /// <summary>
        /// Returns the diagnostics interface of the existing PDAServerClass,
        /// so that callers need not hold their own reference to the server.
        /// </summary>
        public W2998ServerLib.IPDADiagnostics IDiag
        {
            // The server object is returned directly as its diagnostics interface, so every caller
            // shares the single server instance held by this wrapper.
            get { return serverClass; }
        }
        public W2998ServerLib.PDAServerClass PDAServerClass
        {
            get { return serverClass; }
        }
        public INSTRUMENTIFCLib.IInstrument IInstr
        {
            // These are 'as' casts, so each property returns null when the server object does not
            // implement that interface.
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
        /// The server object is created when this wrapper is constructed, and each wrapper owns its
        /// own server instance.
        /// </summary>
        protected W2998ServerLib.PDAServerClass serverClass = new W2998ServerLib.PDAServerClass();

		/// <summary>
		/// Behavior for constructor...
		/// </summary>
		public ServerLibClass()
		{
		}
	}
}
