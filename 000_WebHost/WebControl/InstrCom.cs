using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Xml;

namespace ElveZa
{
	/// <summary>
	/// Base of an instrument's web back end, published over remoting to its web service (CMCom, PDACom, TUVCom,
	/// ISMCom). It keeps the page document the status calls fill in (XD: Pages/Page with Name, GeneralStatus,
	/// ControlsState) and reaches the instrument through the console's connection to the system (Globals).
	/// What an assembly's page serves comes from its page configuration file, PageConfigFilename + ".xml" beside
	/// the assembly: the instrument type and its ICS resources (Instrument element) and each page's control
	/// defaults (Page elements). The strings are the assembly's resources of the same name.
	/// </summary>
	public abstract class InstrCom : MarshalByRefObject
	{
		protected XmlDocument XD;
		protected XmlNode PageRoot;
		protected XmlNode PageGeneralStatus;
		protected XmlNode PageControlsState;
		readonly XmlDocument pageConfig = new XmlDocument();
		readonly string instrumentType;
		readonly PageResources resources;

		protected abstract string PageConfigFilename { get; }

		protected PageResources Resources
		{
			get { return resources; }
		}

		protected InstrCom()
		{
			Assembly assembly = GetType().Assembly;
			pageConfig.XmlResolver = null;
			pageConfig.Load(Path.Combine(Path.GetDirectoryName(assembly.Location), PageConfigFilename + ".xml"));
			XmlElement instrument = pageConfig.DocumentElement["Instrument"];
			instrumentType = instrument.GetAttribute("Type");
			resources = new PageResources(PageConfigFilename, assembly, instrumentType,
				instrument.GetAttribute("IcsToken"), instrument.GetAttribute("IcsFile"));

			XD = new XmlDocument();
			// The page sits in an outer element, as the compact pages read it (DocumentElement.FirstChild is the page).
			XD.LoadXml("<Pages><Page><Name /><GeneralStatus /><ControlsState /></Page></Pages>");
			PageRoot = XD.DocumentElement.FirstChild;
			PageGeneralStatus = PageRoot["GeneralStatus"];
			PageControlsState = PageRoot["ControlsState"];
			XmlInitialization();
		}

		/// <summary>
		/// The general status every page has; a page adds its own elements first.
		/// </summary>
		protected virtual void XmlInitialization()
		{
			PageGeneralStatus.AppendChild(XD.CreateElement("Offline"));
			PageGeneralStatus.AppendChild(XD.CreateElement("Exclusive"));
			PageGeneralStatus.AppendChild(XD.CreateElement("Error"));
			PageGeneralStatus.AppendChild(XD.CreateElement("StatusMessage"));
		}

		/// <summary>
		/// The page's entry of the page configuration file, or "" when it has none.
		/// </summary>
		public virtual string GetPageControlDefaultsXml(string systemname, string pagecontrolname)
		{
			XmlElement page = FindPage(pageConfig.DocumentElement, pagecontrolname);
			return page == null ? "" : page.OuterXml;
		}

		/// <summary>
		/// Sets a default (Page/ControlsDefaults/control/property) in a page defaults document.
		/// </summary>
		protected void setPropertyXml(XmlDocument doc, string pagename, string controlname, string propertyname, string value)
		{
			XmlElement page = FindPage(doc, pagename);
			XmlElement control = Child(Child(page, "ControlsDefaults"), controlname);
			Child(control, propertyname).InnerText = value;
		}

		static XmlElement FindPage(XmlNode node, string pagename)
		{
			foreach (XmlElement page in node.SelectNodes("descendant-or-self::Page"))
				if (page["Name"] != null && page["Name"].InnerText == pagename)
					return page;
			return null;
		}

		static XmlElement Child(XmlElement parent, string name)
		{
			XmlElement child = parent[name];
			if (child == null)
				child = (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(name));
			return child;
		}

		/// <summary>
		/// The remote interface of this page's instrument in the system the host serves (null when it has none).
		/// The system is the console's (Globals.s_IRemote): the host's start arguments name it; otherwise the first
		/// call connects to the named system as the console does.
		/// </summary>
		protected object GetInstrumentInterface(string systemname)
		{
			return GetInstrumentInterface(systemname, instrumentType);
		}

		/// <summary>
		/// The remote interface of an instrument (its type or full ID) in the system the host serves.
		/// </summary>
		protected object GetInstrumentInterface(string systemname, string instrumentid)
		{
			Globals.CreateRemoteSystem("System=\"" + systemname + "\"");
			return Globals.s_IRemote.GetRemoteInterface(instrumentid);
		}

		/// <summary>
		/// The page's LED selection for an instrument's LedState text (the console's names; others are off).
		/// </summary>
		protected string LEDHelper(string ledState)
		{
			switch (ledState)
			{
				case "Green": return LEDHelper(LED.Mode.Green);
				case "Green Flashing": return LEDHelper(LED.Mode.FlashingGreen);
				case "Yellow": return LEDHelper(LED.Mode.Yellow);
				case "Red": return LEDHelper(LED.Mode.Red);
				case "Red Flashing": return LEDHelper(LED.Mode.FlashingRed);
				case "Visual Identify": return LEDHelper(LED.Mode.VisualID);
				default: return LEDHelper(LED.Mode.Off);
			}
		}

		protected string LEDHelper(LED.Mode mode)
		{
			// By index: LED.Mode has other names for the same values, so its ToString may give any of them.
			return mode >= LED.Mode.Off && mode <= LED.Mode.Yellow ? ledNames[(int)mode] : ledNames[0];
		}

		static readonly string[] ledNames = { "Off", "Green", "FlashingGreen", "Red", "FlashingRed", "VisualID", "Yellow" };

		/// <summary>
		/// Published as a singleton: it lives as long as the host.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		/// <summary>
		/// The page's strings (the assembly's resources named after the page configuration) and the ICS
		/// enumeration texts of its instrument type.
		/// </summary>
		protected class PageResources : AcquityResources
		{
			readonly string name;
			readonly Assembly assembly;
			readonly string icsToken;
			ResourceManager rm;

			public PageResources(string name, Assembly assembly, string instrumentType, string icsToken, string icsFile)
			{
				this.name = name;
				this.assembly = assembly;
				this.icsToken = icsToken;
				rm = AcquityResources.Initialize(name, assembly);
				AcquityResources.AddICSResources(instrumentType, icsToken, icsFile);
			}

			public new string GetString(string resourceName)
			{
				return AcquityResources.GetString(resourceName, name, assembly, ref rm);
			}

			public string GetICSEnumeration(string typeName, string id)
			{
				return AcquityResources.GetICSEnumeration(icsToken, typeName, id);
			}
		}
	}
}
