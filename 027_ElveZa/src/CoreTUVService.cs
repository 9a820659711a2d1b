using System.Web;
using System.Web.Services;

namespace ElveZa
{
	/// <summary>
	/// Each method casts BaseInstrCom to CoreTUVCom, so a subclass must return that type or every
	/// call throws InvalidCastException.
	/// </summary>
	public abstract class CoreTUVService : InstrWebControl
	{
		#region [====== web methods ======]

        /// <summary>
        /// The commands are not one-way: Mono's ASP.NET does not run one-way web methods (its
        /// WorkItem.Post is not supported). The caller waits for the back end, which only logs
        /// failures, so they are never reported back. The same holds for every method below.
        /// </summary>
        [WebMethod()]
        [System.Web.Services.Protocols.SoapDocumentMethod]
        public void ResetInstrument(string systemname)
        {
            ((CoreTUVCom)(this.BaseInstrCom)).ResetInstrument(systemname);
        }

        [WebMethod()]
        [System.Web.Services.Protocols.SoapDocumentMethod]
        public void AutoZero(string systemname)
        {
            ((CoreTUVCom)(this.BaseInstrCom)).AutoZero(systemname);
        }

        [WebMethod()]
        [System.Web.Services.Protocols.SoapDocumentMethod]
        public void LampOn(string systemname, bool on)
        {
            ((CoreTUVCom)(this.BaseInstrCom)).LampOn(systemname, on);
        }

        [WebMethod()]
        [System.Web.Services.Protocols.SoapDocumentMethod]
        public void SetAWaveLength(string systemname, float wavelength)
        {
            ((CoreTUVCom)(this.BaseInstrCom)).SetAWaveLength(systemname, wavelength);
        }

        [WebMethod()]
        [System.Web.Services.Protocols.SoapDocumentMethod]
        public void SetBWaveLength(string systemname, float wavelength)
        {
            ((CoreTUVCom)(this.BaseInstrCom)).SetBWaveLength(systemname, wavelength);
        }

        #endregion
    }
}
