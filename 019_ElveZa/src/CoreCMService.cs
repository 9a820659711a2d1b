/*
 * A SOAP client proxy for the column manager's web service, built on BaseWebService. Each method
 * packs its arguments into an object array in the order of the web method's parameters and passes
 * it, with the method name, to Invoke. ResetInstrument, SetColumnTemp and SetValvePosition are
 * one-way and return nothing. The Get methods wait for the reply and return its first element as
 * an XML string. Every call names the target system through systemname, and all calls go to the
 * single Url.
 */
namespace ElveZa
{
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;

    /// <summary>
    /// SOAP proxy of the column manager's web service (ICSWebServices/ACQ-CM.asmx): the web methods the compact CM
    /// pages call. The instrument page interface points Url at the machine that serves the web services.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name = "CMServiceSoap", Namespace = "http://tempuri.org/")]
    public class CoreCMService : BaseWebService
    {
        public CoreCMService()
        {
            // The default endpoint is on the local machine, so a caller must set Url before the
            // first call to reach another server.
            this.Url = "http://localhost/ICSWebServices/ACQ-CM.asmx";
        }

        /// <summary>
        /// Marked OneWay, so the call returns once the request is sent; no result and no
        /// server-side fault come back to the caller.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/ResetInstrument", RequestNamespace = "http://tempuri.org/", OneWay = true, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ResetInstrument(string systemname)
        {
            this.Invoke("ResetInstrument", new object[] {
                    systemname});
        }

        [SoapDocumentMethod("http://tempuri.org/SetColumnTemp", RequestNamespace = "http://tempuri.org/", OneWay = true, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetColumnTemp(string systemname, float columntempsetpoint)
        {
            // The array order must match the web method's parameters: system name first, then the
            // set point as a float.
            this.Invoke("SetColumnTemp", new object[] {
                    systemname,
                    columntempsetpoint});
        }

        [SoapDocumentMethod("http://tempuri.org/SetValvePosition", RequestNamespace = "http://tempuri.org/", OneWay = true, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetValvePosition(string systemname, int columnposition)
        {
            // The position is sent as a plain int; its meaning belongs to the service.
            this.Invoke("SetValvePosition", new object[] {
                    systemname,
                    columnposition});
        }

        [SoapDocumentMethod("http://tempuri.org/GetControlStatusXml", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetControlStatusXml(string systemname)
        {
            // The service returns a single value at index 0; a null reply passes through the cast
            // as null.
            object[] results = this.Invoke("GetControlStatusXml", new object[] {
                    systemname});
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/GetPageControlDefaultsXml", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetPageControlDefaultsXml(string systemname, string pagecontrolname)
        {
            // The second argument names the page control whose default values the service returns.
            object[] results = this.Invoke("GetPageControlDefaultsXml", new object[] {
                    systemname,
                    pagecontrolname});
            return ((string)(results[0]));
        }

        /// <summary>
        /// The instrument's configuration XML (columns, column heaters, temperature limits).
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetConfigXml", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetConfigXml(string systemname)
        {
            // Same single-string reply as the other Get methods, keyed only by system name.
            object[] results = this.Invoke("GetConfigXml", new object[] {
                    systemname});
            return ((string)(results[0]));
        }

        /// <summary>
        /// The instrument's own status XML (set point, temperature).
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetInstrumentStatusXml", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetInstrumentStatusXml(string systemname, string instrumentid)
        {
            // instrumentid picks one instrument of the named system.
            object[] results = this.Invoke("GetInstrumentStatusXml", new object[] {
                    systemname,
                    instrumentid});
            return ((string)(results[0]));
        }
    }
}
