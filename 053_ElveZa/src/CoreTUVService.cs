/*
 * Exposes the TUV's remote operations as SOAP calls, each as a blocking method plus a Begin/End
 * pair for asynchronous use. Every call passes the system name so the service can address a named
 * system. Status and page-control defaults come back as XML strings, while reset, auto-zero, lamp
 * and wavelength commands are one-way and return nothing. CoreTUVInterface casts its generic
 * instrument control to this type and calls LampOn, AutoZero and ResetInstrument from its menu
 * handlers.
 */
namespace ElveZa
{

    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="TUVServiceSoap", Namespace="http://tempuri.org/")]
    public class CoreTUVService : ElveZa.BaseWebService
    {

        /// <remarks/>
        public CoreTUVService()
        {
            // Every instance starts with this endpoint; assigning Url later redirects the calls
            // that follow.
            this.Url = "http://10.4.109.179/ICSWebServices/ACQ-TUV.asmx";
    }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetControlStatusXml", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetControlStatusXml(string systemname) {
            // Invoke finds the operation by this name, so the string must match the method
            // carrying the SoapDocumentMethod attribute; the array supplies arguments in parameter
            // order.
            object[] results = this.Invoke("GetControlStatusXml", new object[] {
                        systemname});
            // The operation's return value is the first result element; the cast expects a string
            // and throws InvalidCastException on any other type.
            return ((string)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginGetControlStatusXml(string systemname, System.AsyncCallback callback, object asyncState) {
            // Starts the same operation without blocking; callback runs on completion and
            // asyncState comes back through the IAsyncResult.
            return this.BeginInvoke("GetControlStatusXml", new object[] {
                        systemname}, callback, asyncState);
        }

        /// <remarks/>
        public string EndGetControlStatusXml(System.IAsyncResult asyncResult) {
            // Needs the IAsyncResult from BeginGetControlStatusXml; EndInvoke waits for the reply
            // and rethrows any fault raised by the call.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ResetInstrument", RequestNamespace="http://tempuri.org/", OneWay=true, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ResetInstrument(string systemname) {
            // OneWay in the attribute means the client does not wait for a response body, so this
            // returns once the request is sent and a failure on the instrument side is not
            // reported here.
            this.Invoke("ResetInstrument", new object[] {
                        systemname});
        }

        /// <remarks/>
        public System.IAsyncResult BeginResetInstrument(string systemname, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResetInstrument", new object[] {
                        systemname}, callback, asyncState);
        }

        /// <remarks/>
        public void EndResetInstrument(System.IAsyncResult asyncResult) {
            // Completes a BeginResetInstrument call; nothing comes back because the operation is
            // one-way.
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AutoZero", RequestNamespace="http://tempuri.org/", OneWay=true, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AutoZero(string systemname) {
            // One-way like ResetInstrument, so returning gives no confirmation that the auto-zero
            // finished.
            this.Invoke("AutoZero", new object[] {
                        systemname});
        }

        /// <remarks/>
        public System.IAsyncResult BeginAutoZero(string systemname, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AutoZero", new object[] {
                        systemname}, callback, asyncState);
        }

        /// <remarks/>
        public void EndAutoZero(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/LampOn", RequestNamespace="http://tempuri.org/", OneWay=true, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void LampOn(string systemname, bool on) {
            // Array order must stay systemname then on; on is the desired state, which the
            // interface computes by negating the current LampOn value.
            this.Invoke("LampOn", new object[] {
                        systemname,
                        on});
        }

        /// <remarks/>
        public System.IAsyncResult BeginLampOn(string systemname, bool on, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LampOn", new object[] {
                        systemname,
                        on}, callback, asyncState);
        }

        /// <remarks/>
        public void EndLampOn(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetAWaveLength", RequestNamespace="http://tempuri.org/", OneWay=true, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetAWaveLength(string systemname, float wavelength) {
            this.Invoke("SetAWaveLength", new object[] {
                        systemname,
                        wavelength});
        }

        /// <remarks/>
        public System.IAsyncResult BeginSetAWaveLength(string systemname, float wavelength, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetAWaveLength", new object[] {
                        systemname,
                        wavelength}, callback, asyncState);
        }

        /// <remarks/>
        public void EndSetAWaveLength(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetBWaveLength", RequestNamespace="http://tempuri.org/", OneWay=true, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetBWaveLength(string systemname, float wavelength) {
            // Same shape as SetAWaveLength; only the operation name differs.
            this.Invoke("SetBWaveLength", new object[] {
                        systemname,
                        wavelength});
        }

        /// <remarks/>
        public System.IAsyncResult BeginSetBWaveLength(string systemname, float wavelength, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetBWaveLength", new object[] {
                        systemname,
                        wavelength}, callback, asyncState);
        }

        /// <remarks/>
        public void EndSetBWaveLength(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPageControlDefaultsXml", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetPageControlDefaultsXml(string systemname, string pagecontrolname) {
            // Unlike the command operations this is request/response, so the call blocks until the
            // defaults XML for the named page control arrives.
            object[] results = this.Invoke("GetPageControlDefaultsXml", new object[] {
                        systemname,
                        pagecontrolname});
            // Same handling as GetControlStatusXml: the first element holds the XML string.
            return ((string)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginGetPageControlDefaultsXml(string systemname, string pagecontrolname, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPageControlDefaultsXml", new object[] {
                        systemname,
                        pagecontrolname}, callback, asyncState);
        }

        /// <remarks/>
        public string EndGetPageControlDefaultsXml(System.IAsyncResult asyncResult) {
            // Pairs with BeginGetPageControlDefaultsXml and blocks if the reply has not yet
            // arrived.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
}
