using System;
using System.Reflection;

namespace ElveZa.CompactUtilities
{
	/// <summary>
	/// An instrument on the compact device: the SOAP proxy of its web service (GenericInstrumentControl, the
	/// client assembly's BaseWebService), its page (PageControlInstance: XInterface shows XMainControl of its
	/// assembly) and its menu (MainMenuItem). The service is reached at ServiceIPAddress ("host" or "host:port" of
	/// the machine that serves ICSWebServices), which the device's host gives.
	/// </summary>
	public class InstrumentPageInterface
	{
		static string theSystemName = string.Empty;
		static string theInstrumentType = string.Empty;

		readonly BaseWebService instrumentControl;
		readonly UpdatingPageControl pageControl;
		readonly BaseMenuItem mainMenuItem = new BaseMenuItem();

		public InstrumentPageInterface(string ipaddress)
		{
			Assembly assembly = GetType().Assembly;
			foreach (Type type in assembly.GetTypes())
				if (typeof(BaseWebService).IsAssignableFrom(type) && !type.IsAbstract)
					instrumentControl = (BaseWebService)Activator.CreateInstance(type);
			if (instrumentControl == null)
				throw new InvalidOperationException(assembly.GetName().Name + " has no web service proxy");
			ServiceIPAddress = ipaddress;
			theInstrumentType = instrumentControl.ServiceName;

			mainMenuItem.Text = theInstrumentType;
			mainMenuItem.ReferenceText = theInstrumentType;

			string pageName = GetType().Namespace + "." + GetType().Name.Replace("Interface", "MainControl");
			Type pageType = assembly.GetType(pageName, true);
			pageControl = (UpdatingPageControl)Activator.CreateInstance(pageType);
		}

		/// <summary>
		/// The system the compact device controls; every page's calls name it.
		/// </summary>
		public static string TheSystemName
		{
			get { return theSystemName; }
			set { theSystemName = value ?? string.Empty; }
		}

		/// <summary>
		/// The type of the instrument whose interface was built last (its web service's page name, e.g. ACQ-CM).
		/// </summary>
		public static string TheInstrumentType
		{
			get { return theInstrumentType; }
		}

		/// <summary>
		/// Where the instrument's status stands among the device's instruments (higher comes first).
		/// </summary>
		public int StatusPriority { get; set; }

		public BaseWebService GenericInstrumentControl
		{
			get { return instrumentControl; }
		}

		public UpdatingPageControl PageControlInstance
		{
			get { return pageControl; }
		}

		public BaseMenuItem MainMenuItem
		{
			get { return mainMenuItem; }
		}

		public string ServiceIPAddress
		{
			get { return instrumentControl.ServiceAddress; }
			set { instrumentControl.ServiceAddress = value; }
		}
	}
}
