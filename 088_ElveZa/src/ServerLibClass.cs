/*
 * Exposes one TUV server object under several interface views, so callers such as RemoteTUV reach
 * diagnostics, instrument and detector members through a single IServerLib instance.
 */
namespace ElveZa
{
    public interface IServerLib
    {
        W2489ServerLib.ITUVDiagnostics IDiag
        {
            get;
        }
        W2489ServerLib.TUVServerClass TUVServerClass
        {
            get;
        }

        INSTRUMENTIFCLib.IInstrument IInstr
        {
            get;
        }
        INSTRUMENTIFCLib.IInstrument3 IInstr3
        {
            get;
        }
        INSTRUMENTIFCLib.IDetector IDetector
        {
            get;
        }

    }

    public class ServerLibClass : IServerLib
    {

        public const string GUID_CONTROL_PANEL = "EB00FA3D-E151-40dd-9AD1-6F47052D4879";

        /// <summary>
        /// Created once per ServerLibClass instance at construction; every property below returns
        /// this same object.
        /// </summary>
        protected W2489ServerLib.TUVServerClass serverClass = new W2489ServerLib.TUVServerClass();


        public W2489ServerLib.ITUVDiagnostics IDiag
        {
            get { return serverClass; }
        }

        public W2489ServerLib.TUVServerClass TUVServerClass
        {
            get { return serverClass; }
        }

        /// <summary>
        /// These three use as, so each returns null instead of throwing when serverClass does not
        /// implement the requested interface.
        /// </summary>
        public INSTRUMENTIFCLib.IInstrument IInstr
        {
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

    }
}
