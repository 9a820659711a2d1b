/*
 * Creates one PDAServerClass server object per wrapper and hands that same instance out under
 * several interfaces, so every property refers to one server and its state.
 */
namespace ElveZa
{
    public class ServerLibClass : IServerLib
    {
        public const string GUID_CONTROL_PANEL = "C9C912F7-72EF-4B35-9D44-0AD6A7D3B826";
        protected AcquityPDAServerLib.PDAServerClass serverClass = new AcquityPDAServerLib.PDAServerClass();

        public AcquityPDAServerLib.IPDADiagnostics IDiag
        {
            get { return serverClass; }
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
                // These interface properties use as, so each returns null rather than throwing
                // when the server object lacks that interface; IDiag and PDAServerClass return it
                // directly.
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
    }
}
