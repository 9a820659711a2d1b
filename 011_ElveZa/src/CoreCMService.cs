/*
 * Supplies shared SOAP web methods that set valve position, set column temperature and reset an
 * instrument, each casting the subclass's BaseInstrCom to CoreCMCom and passing the system name
 * and value straight through unchecked.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace ElveZa
{
    public abstract class CoreCMService : InstrWebControl
    {
        [WebMethod]
        [SoapDocumentMethod]
        public void SetValvePosition(string systemname, int columnposition)
        {
            ((CoreCMCom)BaseInstrCom).SetValvePosition(systemname, columnposition);
        }


        [WebMethod]
        [SoapDocumentMethod]
        public void SetColumnTemp(string systemname, float columntempsetpoint)
        {
            ((CoreCMCom)BaseInstrCom).SetColumnTemp(systemname, columntempsetpoint);
        }

        [SoapDocumentMethod]
        [WebMethod]
        public void ResetInstrument(string systemname)
        {
            ((CoreCMCom)BaseInstrCom).ResetInstrument(systemname);
        }

    }
}
