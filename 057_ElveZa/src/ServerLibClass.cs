using AcquityCMServerLib;
using INSTRUMENTIFCLib;

namespace ElveZa
{
    /// <summary>
    /// Wraps a single CMServerClass instance; every property returns that same object viewed
    /// through a different interface.
    /// </summary>
    public class ServerLibClass : IServerLib
    {
        // GUID string of the IAI ControlPanel function
        public const string GUID_CONTROL_PANEL = "1B101B86-9472-49a3-A346-883BFF5B1058";
        // Cm server class object.
        protected CMServerClass serverClass = new CMServerClass();

        /// <summary>
        /// This property is Diagnostics interface
        /// </summary>
        public ICMDiagnostics IDiag
        {
            // A direct cast throws if the interface is not implemented, while the "as" properties
            // below return null instead.
            get { return (ICMDiagnostics)this.serverClass; }
        }

        /// <summary>
        /// This property is CMServer Class
        /// </summary>
        public CMServerClass CMServerClass
        {
            get { return (CMServerClass)this.serverClass; }
        }

        /// <summary>
        /// This property is Instrument interface
        /// </summary>
        public IInstrument IInstr
        {
            get { return this.serverClass as IInstrument; }
        }

        /// <summary>
        /// This property is Instrument3 interface
        /// </summary>
        public IInstrument3 IInstr3
        {
            get { return this.serverClass as IInstrument3; }
        }
        /// <summary>
        /// THis property is IDetector interface 
        /// </summary>
        public IDetector IDetector
        {
            get { return this.serverClass as IDetector; }
        }

    }
}
