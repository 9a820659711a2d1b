using System;
using System.Web.Services.Protocols;

namespace ElveZa
{
	/// <summary>
	/// Base of the compact clients' SOAP proxies (CoreCMService, CorePDAService, CoreTUVService). A proxy names its
	/// service's page (http://host/ICSWebServices/ACQ-X.asmx); the instrument page interface points it at the
	/// address of the machine that serves the web services.
	/// </summary>
	public class BaseWebService : SoapHttpClientProtocol
	{
		public BaseWebService()
		{
			// A status poll must not hold the page for long when the service is gone.
			Timeout = 10000;
		}

		/// <summary>
		/// The address ("host" or "host:port") of the web services; the path of the proxy's URL stays.
		/// </summary>
		public string ServiceAddress
		{
			get { return new Uri(Url).Authority; }
			set
			{
				Uri url = new Uri(Url);
				Url = url.Scheme + "://" + value + url.PathAndQuery;
			}
		}

		/// <summary>
		/// The name of the service's page without its extension (ACQ-CM.asmx gives ACQ-CM), the instrument type.
		/// </summary>
		public string ServiceName
		{
			get { return System.IO.Path.GetFileNameWithoutExtension(new Uri(Url).AbsolutePath); }
		}
	}
}
