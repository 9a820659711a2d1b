/*
 * Web methods here and in CoreTUVService forward to one remoting proxy of TUVCom that BaseInstrCom
 * creates lazily. The base class casts that proxy to CoreTUVCom.
 */
using System;

namespace ElveZa
{
    public class TUVService : CoreTUVService
	{
	    private TUVCom com;

        #region [====== overwritten properties ======]

    	protected override InstrCom BaseInstrCom
    	{
    		get
    		{
                // The proxy is created on first access and reused by later calls on this instance.
                if (com == null)
                    com = (TUVCom)Activator.GetObject(typeof(TUVCom), "Tcp://localhost:8584/TUVCom");
                return com;
    		}
    	}

        #endregion

        #region [====== web methods ======]

    	[System.Web.Services.WebMethod()]
        public string GetControlStatusXml(string systemname)
        {
            return ((TUVCom)(this.BaseInstrCom)).GetControlStatusXml(systemname);
        }

        #endregion
    }
}
