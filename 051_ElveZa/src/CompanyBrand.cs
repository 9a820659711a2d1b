/*
 * Exposes brand-specific names, file names, device type codes, option flags and colors as static
 * properties read from an XML document, which one lazily created instance loads from the brand
 * resources. Every getter reaches GetSingleton before it queries the shared static doc, either
 * directly or through Company, so callers need no setup call. Lookups go through GetString,
 * GetBool and GetInt. Each selects the first node matching an XPath and turns a missing node into
 * null, true or -1. Many string properties fall back to a built-in default when the node is
 * missing or empty. The device and process-name properties skip the XML entirely for the default
 * company.
 */
using System;
using System.Text;
using System.Xml;
using System.Resources;
using System.Reflection;
using System.Drawing;

namespace ElveZa
{
	/// <summary>
	/// The CompanyBrand class encapsulates all of the elements which
	/// make the user interface brand-specific.
	/// </summary>
	public class CompanyBrand
	{
		#region Static methods

		/// <summary>
		/// Creates the single instance and parses the brand XML on the first call; later calls find
		/// theBrand set and return at once. The lock stops two threads from both seeing null and
		/// loading the document twice.
		/// </summary>
		internal static void GetSingleton()
		{
			lock (sync)
			{
				if (theBrand == null)
				{
					// We also need to make sure we grab the data from the proper resources
					ResourceManager rm = new ResourceManager("ElveZa",
						Assembly.GetAssembly(typeof(BrandResourcesClass)));
					string addl_brand_info =
						BrandResourcesClass.BrandXml;
					theBrand = new CompanyBrand();
					doc = new XmlDocument();
					doc.LoadXml(addl_brand_info);
				}
			}
		}
		#endregion Static methods

		#region Constructors

		public CompanyBrand()
		{
		}

		/// <summary>
		/// Shared by every static property: theBrand supplies the instance methods GetString,
		/// GetBool and GetInt, and doc is the parsed brand XML they query.
		/// </summary>
		private static CompanyBrand theBrand = null;
		/// <summary>
		/// Lock object used only by GetSingleton.
		/// </summary>
		private static Object sync = new Object();
		private static XmlDocument doc = null;

		#endregion Constructors

		#region Static properties
		public static String Company
		{
			get
			{
				GetSingleton();
				// The // prefix matches a Company element at any depth, and the first one in
				// document order wins. A missing or empty element yields the default below, so
				// Company never returns null or empty.
				String s = theBrand.GetString(@"//Company");
				if (String.IsNullOrEmpty(s))
					s = "Talrelor";
				return s;
			}
		}

		public static String Brand
		{
			get
			{
				GetSingleton();
				String s = theBrand.GetString(@"//Brand");
				if (String.IsNullOrEmpty(s))
					s = "ACQUITY";
				return s;
			}
		}

		public static String SettingsFile
		{
			get
			{
				GetSingleton();
				String s = theBrand.GetString(@"//SettingsFile");
				if (String.IsNullOrEmpty(s))
					s = "AcquitySettings.xml";
				return s;
			}
		}

		public static String SystemTypeFile
		{
			get
			{
				GetSingleton();
				String s = theBrand.GetString(@"//SystemTypeFile");
				if (String.IsNullOrEmpty(s))
					s = "System.xml";
				return s;
			}
		}

		public static String AboutBoxLogoFile
		{
			get
			{
				GetSingleton();
				String s = theBrand.GetString(@"//AboutBoxLogoFile");
				if (String.IsNullOrEmpty(s))
					s = "Logo.png";
				return s;
			}
		}

		public static String DevServerFolder
		{
			get
			{
				GetSingleton();
				String s = theBrand.GetString(@"//DevServerFolder");
				if (String.IsNullOrEmpty(s))
					s = @"Q:\ICS\Console\AcquityServer";
				return s;
			}
		}

		/// <summary>
		/// Unlike the properties above, the help file lookups have no fallback. They return null
		/// when no HelpFile element carries the given type attribute.
		/// </summary>
		public static String HelpFile
		{
			get
			{
				GetSingleton();
				return theBrand.GetString(@"//HelpFiles/HelpFile[@type='main']");
			}
		}
		public static String SystemHelpFile
		{
			get
			{
				GetSingleton();
				return theBrand.GetString(@"//HelpFiles/HelpFile[@type='system']");
			}
		}
		public static String StandaloneHelpFile
		{
			get
			{
				GetSingleton();
				return theBrand.GetString(@"//HelpFiles/HelpFile[@type='standalone']");
			}
		}
		public static String CalculatorHelpFile
		{
			get
			{
				GetSingleton();
				return theBrand.GetString(@"//HelpFiles/HelpFile[@type='calculator']");
			}
		}

		/// <summary>
		/// Check the XML file for really versatile and tunable help
		/// pointers.
		/// </summary>
		/// <param name="id">the Help ID below //HelpKeywords</param>
		/// <param name="file">Override the file for THIS keyword if provided</param>
		/// <returns></returns>
		public static String HelpKeyword(String id, ref String file)
		{
			// file is cleared first, so it stays null for a missing keyword, for an exception, and
			// for a keyword without a chm attribute.
			file = null;
			String s = null;
			GetSingleton();
			try
			{
				// id is placed inside single quotes in the XPath, so an id of start queries
				// //HelpKeywords/Keyword[@id='start']. An id containing a single quote makes the
				// expression invalid; the resulting exception lands in the catch and the method
				// returns null.
				XmlNode n = doc.SelectSingleNode(String.Format(@"//HelpKeywords/Keyword[@id='{0}']", id));
				if (n != null)
				{
					s = n.InnerText;
					// A matched keyword without a chm attribute keeps its text and leaves
					// file null.
					file = n.Attributes["chm"] != null ? n.Attributes["chm"].InnerText : null;
				}
			}
			catch (Exception)
			{
				file = null;
				s = null;
			}
			return s;
		}
		#endregion Static properties

		#region Dynamic properties
		public static String CompanyPrefix
		{
			get
			{
				// Company is never null or empty, so this is always the company name plus a dot: a
				// Company of X gives X.
				return Company + ".";
			}
		}

		public static String AssemblyPrefix
		{
			get
			{
				// Any brand whose Company differs from "Talrelor" gets the generic Console prefix,
				// which also forms the process names below.
				if (Company == "Talrelor")
					return "ElveZa.";
				else
					return "Talrelor.Console.";
			}
		}

		public static String ClientProcessName
		{
			get
			{
				// For other brands the process name is built from AssemblyPrefix, so it always
				// matches that prefix followed by Client.
				if (Company == "Talrelor")
					return "AcquityConsole";
				else
					return AssemblyPrefix + "Client";
			}
		}

		public static String ServerProcessName
		{
			get
			{
				if (Company == "Talrelor")
					return "AcquityServer";
				else
					return AssemblyPrefix + "Server";
			}
		}

		public static String ServicePassword
		{
			get
			{
				if (Company == "Talrelor")
					return "<service-password>";
				else
					return theBrand.GetString(@"//ServicePassword");
			}
		}
		#endregion Dynamic properties

		#region Static accessors for device information
		/// <summary>
		/// Device type codes are fixed strings for the default company. For any other brand they
		/// come from the Types section and are null if that element is absent. Reading Company
		/// first also runs GetSingleton, which theBrand needs on the else branch.
		/// </summary>
		public static String Pump
		{
			get
			{
				if (Company == "Talrelor")
					return "ACQ-BSM";
				else
					return theBrand.GetString(@"//Types/Pump");
			}
		}
		public static String ColMgr
		{
			get
			{
				if (Company == "Talrelor")
					return "ACQ-CM";
				else
					return theBrand.GetString(@"//Types/ColMgr");
			}
		}
		public static String ColHeater
		{
			get
			{
				if (Company == "Talrelor")
					return "ACQ-COLUMN";
				else
					return theBrand.GetString(@"//Types/ColHtr");
			}
		}
		public static String SampleOrganizer
		{
			get
			{
				if (Company == "Talrelor")
					return "ACQ-SAMPLEORGANIZER";
				else
					return theBrand.GetString(@"//Types/SampleOrganizer");
			}
		}
		public static String Autosampler
		{
			get
			{
				if (Company == "Talrelor")
					return "ACQ-SM";
				else
					return theBrand.GetString(@"//Types/Autosampler");
			}
		}
		public static String UV
		{
			get
			{
				if (Company == "Talrelor")
					return "ACQ-TUV";
				else
					return theBrand.GetString(@"//Types/UV");
			}
		}
		public static String FLR
		{
			get
			{
				if (Company == "Talrelor")
					return "ACQ-FLR";
				else
					return theBrand.GetString(@"//Types/FLR");
			}
		}
		public static String PDA
		{
			get
			{
				if (Company == "Talrelor")
					return "ACQ-PDA";
				else
					return theBrand.GetString(@"//Types/PDA");
			}
		}
		public static String ELS
		{
			get
			{
				if (Company == "Talrelor")
					return "ACQ-ELSD";
				else
					return theBrand.GetString(@"//Types/ELS");
			}
		}
		#endregion Static accessors for device information

		#region Static accessors for options

		/// <summary>
		/// Options use GetBool, so an option absent from the XML counts as enabled. Only the exact
		/// text false turns it off; False or 0 still read as true.
		/// </summary>
		public static bool HasConnectionsINSIGHT
		{
			get
			{
				GetSingleton();
				return theBrand.GetBool(@"//Options/ConnectionsINSIGHT");
			}
		}

		public static bool HasColumnCareAndUse
		{
			get
			{
				GetSingleton();
				return theBrand.GetBool(@"//Options/ColumnCareAndUse");
			}
		}

		public static bool HasAutoBlendPlus
		{
			get
			{
				GetSingleton();
				return theBrand.GetBool(@"//Options/AutoBlendPlus");
			}
		}

		public static bool HasCMAdvancedMode
		{
			get
			{
				GetSingleton();
				return theBrand.GetBool(@"//Options/CMAdvancedMode");
			}
		}

		public static String ColumnCalculatorName
		{
			get
			{
				GetSingleton();
				return theBrand.GetString(@"//Options/ColumnCalculator");
			}
		}

		public static bool DefaultReducedIO
		{
			get
			{
				GetSingleton();
				return theBrand.GetBool(@"//Options/DefaultReducedIO");
			}
		}

		public static bool HasCMAuxSupport
		{
			get
			{
				GetSingleton();
				return theBrand.GetBool(@"//Options/CMAuxSupported");
			}
		}
		#endregion
		#region Static accessors for colors
		public static Bitmap AboutBoxLogo
		{
			// The first argument is AssemblyPrefix plus BrandResources, and the second is ElveZa.
			// plus AboutBoxLogoFile, which is ElveZa.Logo.png when the default file name applies.
			get
			{ return Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap(AssemblyPrefix + @"BrandResources", @"ElveZa." + AboutBoxLogoFile, new Point(0, 0)); }
		}

		public static Color WindowColor
		{
			get
			{
				GetSingleton();
				// All three components come from GetInt, so each element must exist and hold an
				// integer from 0 to 255. A missing element gives -1, and Color.FromArgb accepts
				// only 0-255. Red, Green and Blue of 240 each give an opaque light gray.
				int red = theBrand.GetInt(@"//Styles/Colors/WindowColor/Red");
				int green = theBrand.GetInt(@"//Styles/Colors/WindowColor/Green");
				int blue = theBrand.GetInt(@"//Styles/Colors/WindowColor/Blue");
				return Color.FromArgb(red, green, blue);
			}
		}
		public static Color PanelColor
		{
			get
			{
				GetSingleton();
				int red = theBrand.GetInt(@"//Styles/Colors/PanelColor/Red");
				int green = theBrand.GetInt(@"//Styles/Colors/PanelColor/Green");
				int blue = theBrand.GetInt(@"//Styles/Colors/PanelColor/Blue");
				return Color.FromArgb(red, green, blue);
			}
		}
		public static Color SchematicContrastColor
		{
			get
			{
				GetSingleton();
				int red = theBrand.GetInt(@"//Styles/Colors/SchematicContrastColor/Red");
				int green = theBrand.GetInt(@"//Styles/Colors/SchematicContrastColor/Green");
				int blue = theBrand.GetInt(@"//Styles/Colors/SchematicContrastColor/Blue");
				return Color.FromArgb(red, green, blue);
			}
		}
		public static Color PanelContrastColor
		{
			get
			{
				GetSingleton();
				int red = theBrand.GetInt(@"//Styles/Colors/PanelContrastColor/Red");
				int green = theBrand.GetInt(@"//Styles/Colors/PanelContrastColor/Green");
				int blue = theBrand.GetInt(@"//Styles/Colors/PanelContrastColor/Blue");
				return Color.FromArgb(red, green, blue);
			}
		}
		#endregion Static accessors for colors

		#region Private Accessor methods

		#region Retrieval methods
		internal String GetString(String xpath)
		{
			// Returns the InnerText of the first matching node, so an element with child elements
			// yields their text joined together; null means no match.
			XmlNode n = doc.SelectSingleNode(xpath);
			if (n != null)
				return n.InnerText;
			return null;
		}

		internal bool GetBool(String xpath)
		{
			// Only the exact lowercase text false gives false; any other text, and a missing node,
			// give true.
			XmlNode n = doc.SelectSingleNode(xpath);
			if (n != null)
				return (n.InnerText != "false");
			return true;
		}

		internal int GetInt(String xpath)
		{
			// -1 marks a missing node. Text that is not an integer makes Convert.ToInt32 throw.
			XmlNode n = doc.SelectSingleNode(xpath);
			if ( n != null )
				return Convert.ToInt32(n.InnerText);
			return -1;
		}
		#endregion Retrieval methods

		#endregion Private Accessor methods

		#region Member variables
		private ResourceManager rm = null;
		#endregion Member variables
	}
}
