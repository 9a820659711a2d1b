/*
 * Implements IServerLib over a single TUVServerClass created with each instance, and every
 * property returns that same object, either directly or cast with as.
 */
using INSTRUMENTIFCLib;
using AcquityTUVServerLib;

namespace ElveZa
{
    public class ServerLibClass: IServerLib
    {
        public const string GUID_CONTROL_PANEL = "B2CEA281-8EE9-40cf-B53F-C4500547B9C5";

        protected TUVServerClass serverClass = new TUVServerClass();

        #region IServerLib Members

        public ITUVDiagnostics IDiag
        {
            get { return serverClass; }
        }

        public TUVServerClass TUVServerClass
        {
            get { return serverClass; }
        }

       /// <summary>
       /// The as casts yield null when the server object lacks the requested interface, so callers
       /// must check these three properties for null.
       /// </summary>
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
        #endregion

    }

    
}
