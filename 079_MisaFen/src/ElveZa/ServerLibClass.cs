using AcquityISMServerLib;
using INSTRUMENTIFCLib;

namespace ElveZa
{
    /// <summary>
    /// The ISM pump's COM server object and its interfaces, as the driver reaches them (IServerLib).
    /// </summary>
    public class ServerLibClass : IServerLib
    {
        /// <summary>
        /// The GUID of the control panel the remote's family loads (CoreISMControlPanelContainer).
        /// </summary>
        public const string GUID_CONTROL_PANEL = "1C4B8EBE-8FF8-49d0-AE79-D8C6AD49E2E2";

        public IISMDiagnostics IDiag
        {
            get { return serverClass; }
        }

        public ISMServerClass ISMServerClass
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

        protected ISMServerClass serverClass = new ISMServerClass();
    }
}
