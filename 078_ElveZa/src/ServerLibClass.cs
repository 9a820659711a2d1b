/*
 * Wraps one ELSDServerClass, created along with the object, and returns it through every
 * IServerLib property, so all these views share that single instance.
 */
namespace ElveZa
{
    public class ServerLibClass : IServerLib
    {
        protected AcquityELSDServerLib.ELSDServerClass serverClass = new AcquityELSDServerLib.ELSDServerClass();
        public const string GUID_CONTROL_PANEL = "F22627AC-45D6-4288-827C-FDDD0B60BF1C";
        public AcquityELSDServerLib.IELSDDiagnostics IDiag { get { return this.serverClass; } }
        public AcquityELSDServerLib.ELSDServerClass ELSDServerClass { get { return this.serverClass; } }
        /// <summary>
        /// The as casts yield null when the server object does not implement the requested
        /// instrument or detector interface.
        /// </summary>
        public INSTRUMENTIFCLib.IInstrument IInstr { get { return this.serverClass as INSTRUMENTIFCLib.IInstrument; } }
        public INSTRUMENTIFCLib.IInstrument3 IInstr3 { get { return this.serverClass as INSTRUMENTIFCLib.IInstrument3; } }
        public INSTRUMENTIFCLib.IDetector IDetector { get { return this.serverClass as INSTRUMENTIFCLib.IDetector; } }
    }
}
