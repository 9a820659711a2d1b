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
        /// With OneWay, the caller gets no reply and does not wait, so failures in the instrument
        /// process are never reported back. The same holds for every method below.
        /// </summary>
        [WebMethod()]
        [System.Web.Services.Protocols.SoapDocumentMethod(OneWay = true)]
        public void ResetInstrument(string systemname)
        {
            ((CoreTUVCom)(this.BaseInstrCom)).ResetInstrument(systemname);
        }

        [WebMethod()]
        [System.Web.Services.Protocols.SoapDocumentMethod(OneWay = true)]
        public void AutoZero(string systemname)
        {
            ((CoreTUVCom)(this.BaseInstrCom)).AutoZero(systemname);
        }

        [WebMethod()]
        [System.Web.Services.Protocols.SoapDocumentMethod(OneWay = true)]
        public void LampOn(string systemname, bool on)
        {
            ((CoreTUVCom)(this.BaseInstrCom)).LampOn(systemname, on);
        }

        [WebMethod()]
        [System.Web.Services.Protocols.SoapDocumentMethod(OneWay = true)]
        public void SetAWaveLength(string systemname, float wavelength)
        {
            ((CoreTUVCom)(this.BaseInstrCom)).SetAWaveLength(systemname, wavelength);
        }

        [WebMethod()]
        [System.Web.Services.Protocols.SoapDocumentMethod(OneWay = true)]
        public void SetBWaveLength(string systemname, float wavelength)
        {
            ((CoreTUVCom)(this.BaseInstrCom)).SetBWaveLength(systemname, wavelength);
        }

        #endregion
    }
}
