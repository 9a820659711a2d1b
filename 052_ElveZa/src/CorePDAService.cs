/*
 * Acts as the client proxy for the detector's SOAP web service, with four operations: instrument
 * reset, lamp switching, control status and page control defaults. Each operation has a blocking
 * method plus a Begin/End pair. The End call must receive the IAsyncResult its Begin returned, and
 * it is where the reply or the call's error is collected. Arguments go over the wire in the order
 * of the object array, which matches the method's parameters.
 */
namespace ElveZa
{
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;

    /// <summary>
    /// Represents the ACQUITY PDA
    /// </summary>
    /// <remarks>
    /// ResetInstrument
    /// LampOn
    /// GetControlStatus
    /// </remarks>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name = "PDAServiceSoap", Namespace = "http://tempuri.org/")]
    public class CorePDAService : BaseWebService
    {

        /// <summary>
        /// Sets a default endpoint; Url can be reassigned before the first call to reach another
        /// host.
        /// </summary>
        public CorePDAService()
        {
            this.Url = "http://203.0.113.10/ICSWebServices/ACQ-PDA.asmx";
        }

        /// <summary>
        /// The operation is marked one-way, so the request is sent without waiting for a reply, and
        /// the returned array is never read.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/ResetInstrument", RequestNamespace = "http://tempuri.org/", OneWay = true, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ResetInstrument(string systemname)
        {
            object[] results = this.Invoke("ResetInstrument", new object[] {
                    systemname});
        }

        /// <summary>
        /// Starts the reset without blocking; the callback runs when the call completes, and
        /// asyncState is handed back through the returned result.
        /// </summary>
        public System.IAsyncResult BeginResetInstrument(string systemname, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("ResetInstrument", new object[] {
                        systemname}, callback, asyncState);
        }

        /// <summary>
        /// Finishes a reset started by BeginResetInstrument; it needs that method's IAsyncResult.
        /// </summary>
        public void EndResetInstrument(System.IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Returns the service's status for the named system as XML text, taken from the first
        /// element of the reply and cast to string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetControlStatusXml", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetControlStatusXml(string systemname)
        {
            object[] results = this.Invoke("GetControlStatusXml", new object[] {
                    systemname});
            return ((string)(results[0]));
        }

        public System.IAsyncResult BeginGetControlStatusXml(string systemname, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetControlStatusXml", new object[] {
                        systemname}, callback, asyncState);
        }

        /// <summary>
        /// As in the blocking form, the first result element is the XML string.
        /// </summary>
        public string EndGetControlStatusXml(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <summary>
        /// One-way like ResetInstrument; on is sent as given, so the caller decides whether the
        /// lamp turns on (true) or off (false).
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/LampOn", RequestNamespace = "http://tempuri.org/", OneWay = true, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void LampOn(string systemname, bool on)
        {
            object[] results = this.Invoke("LampOn", new object[] {
                    systemname,
                    on});
        }

        public System.IAsyncResult BeginLampOn(string systemname, bool on, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("LampOn", new object[] {
                        systemname,
                        on}, callback, asyncState);
        }

        /// <summary>
        /// Completes a BeginLampOn call and has no value to return.
        /// </summary>
        public void EndLampOn(System.IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Takes the system name and then the page control name, in that order, and returns that
        /// control's defaults as XML.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetPageControlDefaultsXml", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetPageControlDefaultsXml(string systemname, string pagecontrolname)
        {
            object[] results = this.Invoke("GetPageControlDefaultsXml", new object[] {
                    systemname,
                    pagecontrolname});
            return ((string)(results[0]));
        }

        public System.IAsyncResult BeginGetPageControlDefaultsXml(string systemname, string pagecontrolname, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetPageControlDefaultsXml", new object[] {
                        systemname,
                        pagecontrolname}, callback, asyncState);
        }

        /// <summary>
        /// Pairs with BeginGetPageControlDefaultsXml; it ends the call and returns the XML string.
        /// </summary>
        public string EndGetPageControlDefaultsXml(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
}
