using System.Web.Services;

namespace ElveZa
{
	/// <summary>
	/// Base of an instrument's SOAP web service: each web method forwards to the instrument's back end
	/// (an InstrCom the service reaches over remoting).
	/// </summary>
	public abstract class InstrWebControl : WebService
	{
		protected abstract InstrCom BaseInstrCom { get; }

		/// <summary>
		/// The defaults (limits, ...) of a page's controls, as XML; empty when the page has none.
		/// </summary>
		[WebMethod]
		public string GetPageControlDefaultsXml(string systemname, string pagecontrolname)
		{
			return BaseInstrCom.GetPageControlDefaultsXml(systemname, pagecontrolname);
		}
	}
}
