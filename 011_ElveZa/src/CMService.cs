/*
 * Exposes web methods that pass a system name, and for instrument status also an instrument id, to
 * a remote CMCom object and return its XML string unchanged; each call casts the proxy from
 * BaseInstrCom.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;


namespace ElveZa
{
    public class CMService : CoreCMService
    {
        private CMCom com;


        public CMService()
        {
        }


        protected override InstrCom BaseInstrCom
        {
            get
            {
                // GetObject builds a new proxy on every read without contacting the endpoint, so a
                // failed connection only shows up on the first method call.
                com = (CMCom)Activator.GetObject(typeof(CMCom), "Tcp://localhost:8584/CMCom");
                return com;
            }
        }

        [WebMethod]
        public string GetControlStatusXml(string systemname)
        {
            return ((CMCom)BaseInstrCom).GetControlStatusXml(systemname);
        }

        [WebMethod]
        public string GetConfigXml(string systemname)
        {
            return ((CMCom)BaseInstrCom).GetConfigXml(systemname);
        }

        [WebMethod]
        public string GetInstrumentStatusXml(string systemname, string instrumentid)
        {
            return ((CMCom)BaseInstrCom).GetInstrumentStatusXml(systemname, instrumentid);
        }

    }
}
