/*
 * Loads an XML identity description from a resource embedded in the executing assembly, switches
 * to a disk copy when one exists in a bin folder derived from a registry path, and answers lookups
 * against it. Identity caches a single IdentityInfo for the process, and its accessors read child
 * elements of the Identity and Custom sections, XMLType entries, help keywords and channel
 * entries. F1HelpFilter keeps the current help file, keyword and owner in one shared singleton.
 * The SetHelpID overloads fill that singleton, often from IdentityInfo help lookups. When the
 * filter sees its key message, ShowContextHelp combines the stored values with a compiled help
 * path built from the registry.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Windows.Forms;
using System.IO;

using Microsoft.Win32;

namespace ElveZa.V140
{
	public class Identity
	{
		/// <summary>
		/// Created on the first call to Info from the assembly containing this code, then reused
		/// for every later call.
		/// </summary>
		static IdentityInfo info;
		public static IdentityInfo Info()
		{
			if (info == null)
			{
				info = new IdentityInfo(Assembly.GetExecutingAssembly());
			}
			return info;
		}
	}

	public class IdentityInfo
	{
		#region Private Constants
		// identity form for an xml file -- $Pkg_Root$-Identity.xml 

		private const string IdentityManifestResourceCoreName = "identity.xml";
		private const string IdentitySectionDescriptor = "Identity" ;
		private const string XmlTypeSectionXmlPath = "XMLTypes/XMLType" ;
		private const string XmlTypeIdAttributeName = "type" ;
		private const string HelpKeywordSectionXmlPath = "HelpKeywords/Keyword" ;
		private const string HelpKeywordIdAttributeName = "id" ;
		private const string HelpDescriptorPrefixMarkerStr = "$$" ;
		private const string HelpMainFileSelectorMarker = "MAIN" + HelpDescriptorPrefixMarkerStr ;
		private const string HelpSubFileSelectorMarker = "SUB" + HelpDescriptorPrefixMarkerStr ;
		private const string HelpFileFullNamePostfixStr = ".chm::" ;
		private const string HelpMainFileDescriptor = "HelpFile";				//internal to comp
		private const string HelpSubFileDescriptor = "HelpSubFile";			//internal to comp
		#endregion
		#region Private Attributes
	       /// <summary>
	       /// Starts as the embedded document and is replaced by the disk document when one is
	       /// found; IdentityXML returns whichever is current.
	       /// </summary>
	       XmlDocument 		_identityDoc;
	       XmlNode 		_identityRoot;
		/// <summary>
		/// Set only when a document element was obtained, so it stays false when no resource
		/// matched and no disk file replaced it.
		/// </summary>
		bool _successfullyLoadedIdentity;
		#endregion
		#region flat accessors 
		public IdentityInfo(Assembly a)
		{
			if (a != null)
			{
				// An assembly with no matching resource yields an empty document whose
				// DocumentElement is null.
				_identityDoc = GetEmbeddedIdentityDoc(a);		
				_identityRoot = _identityDoc.DocumentElement;

				// Must come after the embedded root is set, because XMLFileName reads FilenameRoot
				// from that root to build the disk path.
				string fileName = this.XMLFileName;

				if (fileName != null)
				{
					// The file is known to exist because XMLFileName checked it; read or parse
					// errors here are not caught and leave the constructor.
					FileStream fs = new FileStream (fileName, FileMode.Open, FileAccess.Read, FileShare.None);
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.Load(fs);
					// override embedded identity with disk file if disk file has previously been downloaded.  not often true
					_identityDoc = xmlDoc;
					_identityRoot = _identityDoc.DocumentElement;
				}
				if (_identityRoot != null)
				{
					_successfullyLoadedIdentity = true;
				}
			}
		}
		public bool	IsValid {		get {	return 			_successfullyLoadedIdentity;		}		}

		/// <summary>
		/// Returns null when the registry key is absent, the path has no \HTML after its first
		/// character, or the file does not exist. Example: "C:\App\HTML\" trims to "C:\App\HTML",
		/// upper-cases to "C:\APP\HTML", finds \HTML at index 6 and gives "C:\APP\bin\" +
		/// FilenameRoot + "-Identity.xml".
		/// </summary>
		public string XMLFileName
		{
			get
			{
				string		IPLXMLFileName = null;		//"c:\Foo.xml"

				// The HTML dir read from the registry looks like "c:\...\HTML".
				// It has to be changed to:  $Root$\bin\
				//   where $Root$ is the part of the path in front of "\HTML"
				string		rootDir = "";

				using (RegistryKey instrKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Talrelor\Instruments", false))
				{
					if (instrKey!=null)
					{
						string defaultString = @"C:\Empower\Instruments\HTML";
						string fullPath = (string)instrKey.GetValue("HTMLDirectory", defaultString);
						// Strips trailing spaces and slashes so a value ending in \HTML\ still
						// ends in \HTML for the search below.
						rootDir = fullPath.TrimEnd(@" \/".ToCharArray());
					}
				}

				if (!string.IsNullOrEmpty(rootDir))
				{
					// To convert this to root, we find the "HTML" portion and then we take the root
					// portion from the string, tacking on "\bin\" to create the proper root.
					string cRootUpper = rootDir.ToUpper();
					int index = cRootUpper.IndexOf(@"\HTML");
					// Index 0 is rejected along with -1, so a path that begins with \HTML gives no
					// file name.
					if (index > 0)
					{
						// At this point, index is in a valid range and the remainder of the converion is simple.
						string cRootConvert = cRootUpper.Substring(0, index) + @"\bin\";
						IPLXMLFileName = cRootConvert + this.FilenameRoot + "-Identity.xml";
						if (!File.Exists(IPLXMLFileName))
							IPLXMLFileName = null;
					}
				}
				return IPLXMLFileName;
			}
		}	//end of read only attribute

		public XmlDocument	IdentityXML{		get {	return _identityDoc;		}		}
		#endregion

		/// <summary>
		/// Falls back to the enum's default value when the text is not a defined member name; the
		/// parse is case-sensitive.
		/// </summary>
		public AcquitySettings.SystemTypes DefaultSystemType {		get {		return GetIdentitySystemType("DefaultSystemType");	}		}
		public string 	InstrumentName {			get {			return GetIdentityString("InstrumentName");	}		}
		public string 	InstrumentType {			get {			return GetIdentityString("InstrumentType");	}		}
		public bool 	HasLeakDetector {			get {			return GetIdentityBool("HasLeakDetector");	}		}

		public string  	FilenameRoot {			get {			return GetIdentityString("FilenameRoot");		}		}
		public string  	ProductRoot {			get {			return GetIdentityString("ProductRoot");		}		}
		public string  	Family {			get {			return GetIdentityString("Family");	}		}
		public Guid	InstrTypeLib {			get {			return GetIdentityGuid("InstrTypeLib");	}		}
		public string  	EditorExtName {			get {			return GetIdentityString("EditorExtName");	}		}

		public string  	CoreResources {			get {			return GetIdentityString("CoreResources");	}		}
		public string   Resources {			get {			return GetIdentityString("Resources");	}		}
		public string     ConsoleAssy {				get {				return GetIdentityString("ConsoleAssy");			}		}

		/// <summary>
		/// These read the raw HelpFile and HelpSubFile values; HelpFileFullName uses the second
		/// when a keyword carries the SUB marker.
		/// </summary>
		public string HelpFile {			get {	return GetIdentityString(HelpMainFileDescriptor);	}		}
		public string HelpSubFile {			get {	return GetIdentityString(HelpSubFileDescriptor);	}		}

		public string HelpFileAlarmPage
		{
			get
			{
				return GetIdentityString("HelpFileAlarmPage");
			}
		}
		public string HelpSubFileAlarmPage
		{
			get
			{
				return GetIdentityString("HelpSubFileAlarmPage");
			}
		}

		/// <summary>
		/// Each returns the named child's text from the first XMLType entry whose type attribute
		/// equals the identifier, or empty text when no entry matches or no root is loaded.
		/// </summary>
		public string RootElement(string xmlTypeIdentifier)  { return GetXmlTypeEntity("RootElement", xmlTypeIdentifier);	}
		public string Instance(string xmlTypeIdentifier)  { return GetXmlTypeEntity("Instance", xmlTypeIdentifier);	}
		public string Schema(string xmlTypeIdentifier)  { return GetXmlTypeEntity("Schema", xmlTypeIdentifier);	}
		public string Transform(string xmlTypeIdentifier)  { return GetXmlTypeEntity("Transform", xmlTypeIdentifier);	}

		/// <summary>
		/// Scans XMLType entries for the first one whose entityName child text equals entityValue
		/// and returns that entry's reqEntityName child text; empty when nothing matches.
		/// </summary>
		public string GetXmlTypeEntityBySibling(string entityName, string entityValue, string reqEntityName)
		{
			String entityValueString  = String.Empty; 
			if (_identityRoot != null)
			{
				XmlNodeList xmlTypeList = _identityRoot.SelectNodes(XmlTypeSectionXmlPath);
				foreach (XmlNode child in xmlTypeList)
				{
					if (child[entityName].InnerText.Equals(entityValue))
					{
						entityValueString = child[reqEntityName].InnerText;
						break;
					}
				}
			}
			return entityValueString;
		}

		#region Help Identifier Computations
		/// <summary>
		/// Finds the first Keyword whose id attribute equals the identifier. When its text starts
		/// with SUB$$, the HelpSubFile value gets .chm:: appended. Example: text "SUB$$topic.htm"
		/// with HelpSubFile "sub" gives "sub.chm::", which ShowContextHelp later joins with the
		/// keyword. Each early break leaves the result empty.
		/// </summary>
		public string HelpFileFullName(string helpTopicIdentifier)
		{
			String helpfileFullName  = String.Empty; 
			if (_identityRoot != null)
			{
				XmlNodeList helpKeywordList = _identityRoot.SelectNodes(HelpKeywordSectionXmlPath);
				foreach (XmlNode child in helpKeywordList)
				{
					if (child.Attributes[HelpKeywordIdAttributeName].Value.Equals(helpTopicIdentifier))
					{
						string helpSelectorAndKeyword = child.InnerText;
						string helpSelector = string.Empty;
						if (helpSelectorAndKeyword.StartsWith(HelpSubFileSelectorMarker))
							helpSelector = HelpSubFileDescriptor;
						if (String.IsNullOrEmpty(helpSelector))
							break;

						String helpfileRoot = GetIdentityString(helpSelector);
						if (String.IsNullOrEmpty(helpfileRoot))
							break;

						helpfileFullName = helpfileRoot + HelpFileFullNamePostfixStr;
						break;
					}
				}
			}
			return helpfileFullName;
		}

		/// <summary>
		/// Returns the text after the last $$ in the matching Keyword. For example,
		/// "SUB$$topic.htm" gives "topic.htm". Text without a marker, or no matching id, gives
		/// empty.
		/// </summary>
		public string HelpKeyword(string helpTopicIdentifier)
		{
			String helpKeyword  = String.Empty; 
			if (_identityRoot != null)
			{
				XmlNodeList helpKeywordList = _identityRoot.SelectNodes(HelpKeywordSectionXmlPath);
				foreach (XmlNode child in helpKeywordList)
				{
					if (child.Attributes[HelpKeywordIdAttributeName].Value.Equals(helpTopicIdentifier))
					{
						string helpSelectorAndKeyword = child.InnerText;
						int keywordIndex = helpSelectorAndKeyword.LastIndexOf(HelpDescriptorPrefixMarkerStr);
						if (keywordIndex < 0)
							break;
						helpKeyword = helpSelectorAndKeyword.Substring(keywordIndex + HelpDescriptorPrefixMarkerStr.Length);
						break;
					}
				}
			}
			return helpKeyword;
		}
		#endregion
		/// <summary>
		/// Selects ConfigVarName under the Channel whose ID child equals channelID; a missing node
		/// gives empty text, and errors are logged and also give empty text.
		/// </summary>
		public string ConfigVarName(string channelID)
		{
			string sConfigVarName = String.Empty; 
			try
			{
				if (_identityRoot != null)
				{
					XmlNode channelChannelConfigVarName = _identityRoot.SelectSingleNode(@"Channels/Channel[ID='"+channelID+"']/ConfigVarName");
					if  (channelChannelConfigVarName != null)
					{
						sConfigVarName = channelChannelConfigVarName.InnerText;
					}
				}
			}
			catch (Exception x)
			{
				TraceLog.WriteException (x, "Error in IdentityInfo.ConfigVarName");
			}
			return sConfigVarName;
		}
		/// <summary>
		/// True only when the channel's ChannelType text is exactly Both or ConsolePlot; a missing
		/// channel, a missing type or an error gives false.
		/// </summary>
		public bool IsConsolePlot(string channelID)
		{
			bool ptt = false;
			try
			{
				if (_identityRoot != null)
				{
					XmlNode channelType = _identityRoot.SelectSingleNode(@"Channels/Channel[ID='"+channelID+"']/ChannelType");
					if  (channelType != null)
					{
						ptt = channelType.InnerText.CompareTo("Both") == 0 || channelType.InnerText.CompareTo("ConsolePlot") == 0;
					}
				}
			}
			catch (Exception x)
			{
				TraceLog.WriteException (x, "Error in IdentityInfo.IsConsolePlot");
			}
			return ptt;
		}

		#region generic access
		private AcquitySettings.SystemTypes GetIdentitySystemType(string sysTypeDescriptor)
		{
			AcquitySettings.SystemTypes sysType = default(AcquitySettings.SystemTypes);
			if (_identityRoot != null)
			{
				string sysTypeString = _identityRoot[IdentitySectionDescriptor][sysTypeDescriptor].InnerText;
				if (Enum.IsDefined(typeof(AcquitySettings.SystemTypes),sysTypeString)) //just in case
				{
					sysType = (AcquitySettings.SystemTypes) Enum.Parse(typeof(AcquitySettings.SystemTypes),sysTypeString, false);
				}
			}
			return sysType;
		}

		/// <summary>
		/// Trims braces from both ends before conversion, so "{...}" and the bare form parse alike;
		/// empty text keeps Guid.Empty.
		/// </summary>
		public Guid GetIdentityGuid(string guidDescriptor)
		{
			Guid g = Guid.Empty;
			if (_identityRoot != null)
			{
				string gString = _identityRoot[IdentitySectionDescriptor][guidDescriptor].InnerText;
				if (!string.IsNullOrEmpty(gString))
				{
					Char[] cTrim = {'{', '}'};
					gString = gString.Trim(cTrim);
					g = (Guid)System.ComponentModel.TypeDescriptor.GetConverter(g).ConvertFrom(gString);
				}
			}
			return g;
		}

		/// <summary>
		/// Callers can tell two cases apart: empty means no root is loaded, while null means the
		/// section or element is missing, because the null child access throws and is caught here.
		/// </summary>
		public string GetIdentityString(string stringDescriptor)
		{
			string s =string.Empty;
			try
			{
				if (_identityRoot != null)
				{
					s = _identityRoot[IdentitySectionDescriptor][stringDescriptor].InnerText;
				}
			}
			catch (Exception)
			{
				s = null;
			}
			return s;
		}
		/// <summary>
		/// Text that Convert.ToBoolean cannot parse gives false; only FormatException is caught.
		/// </summary>
		public bool GetIdentityBool(string boolDescriptor)
		{
			bool b = false;
			if (_identityRoot != null)
			{
				String sBool = _identityRoot[IdentitySectionDescriptor][boolDescriptor].InnerText;
				try
				{
					b = Convert.ToBoolean(sBool) ;
				}
				catch (FormatException )
				{}
			}
			return b;
		}

		/// <summary>
		/// Parsed with the current culture's number format; text that does not parse gives 0.0.
		/// </summary>
		public double GetIdentityFloat(string floatDescriptor)
		{
			double b = 0.0;
			if (_identityRoot != null)
			{
				String sFloat = _identityRoot[IdentitySectionDescriptor][floatDescriptor].InnerText;
				try
				{
					b = Convert.ToDouble(sFloat) ;
				}
				catch (FormatException )
				{}
			}
			return b;
		}

		//for custom folder 
		public string GetCustomString(string stringDescriptor)
		{
			string s = string.Empty;
			try
			{
				s = _identityRoot["Custom"][stringDescriptor].InnerText;
			}
			catch (Exception)
			{
				s = null;
			}
			return s;
		}
		/// <summary>
		/// Text that does not parse as a bool gives false.
		/// </summary>
		public bool GetCustomBool(string boolDescriptor)
		{
			bool b = false;
			String sBool = _identityRoot["Custom"][boolDescriptor].InnerText;
			try
			{
				b = Convert.ToBoolean(sBool) ;
			}
			catch (FormatException )
			{}
			return b;
		}

		/// <summary>
		/// Parsed with the current culture; text that does not parse gives 0.0.
		/// </summary>
		public double GetCustomFloat(string floatDescriptor)
		{
			double b = 0.0;
			String sFloat = _identityRoot["Custom"][floatDescriptor].InnerText;
			try
			{
				b = Convert.ToDouble(sFloat) ;
			}
			catch (FormatException )
			{}
			return b;
		}
		#endregion
		
		#region Internal Methods
		private string GetXmlTypeEntity(string entityName, string xmlTypeIdentifier)
		{
			String entityString  = String.Empty; 
			if (_identityRoot != null)
			{
				XmlNodeList xmlTypeList = _identityRoot.SelectNodes(XmlTypeSectionXmlPath);
				foreach (XmlNode child in xmlTypeList)
				{
					if (child.Attributes[XmlTypeIdAttributeName].Value.Equals(xmlTypeIdentifier))
					{
						entityString = child[entityName].InnerText;
						break;
					}
				}
			}
			return entityString ;
		}
		/// <summary>
		/// Picks the first resource whose lower-cased name contains identity.xml, so a name such as
		/// "Pkg.Identity.xml" matches. Whitespace is preserved on load. With no match the document
		/// stays empty.
		/// </summary>
		private XmlDocument GetEmbeddedIdentityDoc(Assembly asmbly)
		{
			XmlDocument	identityDoc = new System.Xml.XmlDocument();
			string[] resNames = asmbly.GetManifestResourceNames();

			string identXmlRes = string.Empty;
			foreach (string name in resNames)
			{
				if (name.ToLower().Contains(IdentityManifestResourceCoreName))
				{
					identXmlRes = name;
					break;
				}
			}
			if (!string.IsNullOrEmpty(identXmlRes))
			{
				Stream manifestStream = asmbly.GetManifestResourceStream(identXmlRes);
				identityDoc.PreserveWhitespace = true;
				identityDoc.Load(manifestStream);
			}
			return identityDoc;
		}

		#endregion
	}

	///Extends the functionality of the Form class. Add this Form message filter to your message loop to show help using F1
	/// key.
	public class F1HelpFilter : IMessageFilter
	{
		/// <summary>
		/// if you want your form keyword to be shown when you press F1 in any child control, 
		/// you need to assing it to this variable
		/// </summary>
		public static Form parentForm = null ;
		/// <summary>
		/// Singleton value
		/// </summary>
		public static F1HelpFilter Singleton = new F1HelpFilter();
		/// <summary>
		/// Each SetHelpID overload sets one of these two and clears the other; ShowContextHelp
		/// prefers a form.
		/// </summary>
		public Form HelpParentForm ;
		public Control HelpParentControl ;
		/// <summary>
		/// When set from IdentityInfo, filename ends in .chm:: and keyword is the topic appended
		/// after it.
		/// </summary>
		public string filename = null;
		public string keyword = null;

		/// <summary>
		/// Empty means ShowContextHelp chooses the help file from system parameters instead.
		/// </summary>
		public string chmFileName = string.Empty;

		/// <summary>
		/// Returns false so every message still reaches its target; only the checked message and
		/// key code trigger help.
		/// </summary>
		public bool PreFilterMessage(ref Message m)
		{
			if(m.Msg == 0x100 && m.WParam.ToInt32() == 0x70)
				ShowContextHelp();
			return false;
		}

		public static void SetHelpID(Form f)
		{
			F1HelpFilter.Singleton.HelpParentForm = f;
			F1HelpFilter.Singleton.HelpParentControl = null;
		}
		public static void SetHelpID(Form f, string filename, string keyword)
		{
			F1HelpFilter.Singleton.HelpParentForm = f;
			F1HelpFilter.Singleton.HelpParentControl = null;
			F1HelpFilter.Singleton.filename = filename;
			F1HelpFilter.Singleton.keyword = keyword;
			F1HelpFilter.Singleton.chmFileName = string.Empty;
		}
		public static void SetHelpID(Control c, string filename, string keyword)
		{
			F1HelpFilter.Singleton.HelpParentForm = null;
			F1HelpFilter.Singleton.HelpParentControl = c;
			F1HelpFilter.Singleton.filename = filename;
			F1HelpFilter.Singleton.keyword = keyword;
			F1HelpFilter.Singleton.chmFileName = string.Empty;
		}
		public static void SetHelpID(Form f, string filename, string keyword, string chmFileName)
		{
			F1HelpFilter.Singleton.HelpParentForm = f;
			F1HelpFilter.Singleton.HelpParentControl = null;
			F1HelpFilter.Singleton.filename = filename;
			F1HelpFilter.Singleton.keyword = keyword;
			F1HelpFilter.Singleton.chmFileName = chmFileName;
		}
		public static void SetHelpID(Control c, string filename, string keyword, string chmFileName)
		{
			F1HelpFilter.Singleton.HelpParentForm = null;
			F1HelpFilter.Singleton.HelpParentControl = c;
			F1HelpFilter.Singleton.filename = filename;
			F1HelpFilter.Singleton.keyword = keyword;
			F1HelpFilter.Singleton.chmFileName = chmFileName;
		}

		/// <summary>
		/// Leaves all earlier settings untouched when the identity is missing or failed to load.
		/// </summary>
		public static void SetHelpID(IdentityInfo identInfo, Form f, string helpTopicIdentifier)
		{
			if (identInfo == null || !identInfo.IsValid)
				return;
			F1HelpFilter.Singleton.HelpParentForm = f;
			F1HelpFilter.Singleton.HelpParentControl = null;
			F1HelpFilter.Singleton.filename = identInfo.HelpFileFullName(helpTopicIdentifier);
			F1HelpFilter.Singleton.keyword = identInfo.HelpKeyword(helpTopicIdentifier);
			F1HelpFilter.Singleton.chmFileName = string.Empty;
		}
		public static void SetHelpID(IdentityInfo identInfo, Control c, string helpTopicIdentifier)
		{
			if (identInfo == null || !identInfo.IsValid)
				return;
			F1HelpFilter.Singleton.HelpParentForm = null;
			F1HelpFilter.Singleton.HelpParentControl = c;
			F1HelpFilter.Singleton.filename = identInfo.HelpFileFullName(helpTopicIdentifier);
			F1HelpFilter.Singleton.keyword = identInfo.HelpKeyword(helpTopicIdentifier);
			F1HelpFilter.Singleton.chmFileName = string.Empty;
		}
		/// <summary>
		/// Resets to the built-in default topic with no file, form, control or explicit help file
		/// name.
		/// </summary>
		public static void SetDefaultHelpID()
		{
			F1HelpFilter.Singleton.keyword = "Getting_Started_with_the_DALLENOR_UPLC_Console/monitoring_system_status_and_performance_from_the_console.htm";
			F1HelpFilter.Singleton.HelpParentForm = null;
			F1HelpFilter.Singleton.HelpParentControl = null;
			F1HelpFilter.Singleton.filename = null;
			F1HelpFilter.Singleton.chmFileName = string.Empty;
		}
		public static void SetPreviousHelpID(string filename, string keyword)
		{
			F1HelpFilter.Singleton.HelpParentForm = null;
			F1HelpFilter.Singleton.HelpParentControl = null;
			F1HelpFilter.Singleton.filename = filename;
			F1HelpFilter.Singleton.keyword = keyword;
			F1HelpFilter.Singleton.chmFileName = string.Empty;
		}
		/// <summary>
		/// Clears only the owner form and control, keeping the file, keyword and help file name.
		/// </summary>
		public static void SetPreviousHelpID()
		{
			F1HelpFilter.Singleton.HelpParentForm = null;
			F1HelpFilter.Singleton.HelpParentControl = null;
		}
		/// <summary>
		/// Reads the same pair that SetPreviousHelpID(string, string) writes back.
		/// </summary>
		public static void GetHelpID(ref string filename, ref string keyword)
		{
			filename = F1HelpFilter.Singleton.filename;
			keyword = F1HelpFilter.Singleton.keyword;
		}
		
		/// <summary>
		/// Builds the help path from the registry HTML directory, a Help folder, the neutral
		/// culture name and the chosen .chm name. It then opens the topic on parentForm, or on
		/// HelpParentControl when there is no form; with neither, nothing is shown.
		/// </summary>
		public static void ShowContextHelp()
		{
			string  chmHelpName;
			if (string.IsNullOrEmpty(F1HelpFilter.Singleton.chmFileName))
			{
				if (SystemParameters.ToBool("IsTalrelorConsole"))
				{
					chmHelpName = "watersconsl.chm";
				}
				else if (SystemParameters.ToBool("IsNano"))
				{
					chmHelpName = "nanoacqconsl.chm";
				}
				else
				{
					chmHelpName = "acqconsl.chm";
				}
			}
			else
			{
				chmHelpName = F1HelpFilter.Singleton.chmFileName;
			}

			// Adds the nano prefix once. For example, "sub.chm::" becomes "nanosub.chm::" when the
			// chosen help file starts with nano; a name already starting with nano is left as it
			// is.
			if (chmHelpName.StartsWith("nano") && 
				F1HelpFilter.Singleton.filename != null && 
				!F1HelpFilter.Singleton.filename.StartsWith("nano"))
					F1HelpFilter.Singleton.filename = "nano" + F1HelpFilter.Singleton.filename;

			RegistryKey instrKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Talrelor\Instruments");
			// No help is shown if the key or the value is missing, unlike the fallback used in
			// XMLFileName.
			string HTMLDir = instrKey == null ? null : (string)instrKey.GetValue("HTMLDirectory");
			if (HTMLDir == null)
				return;
			string rm = "HTML\\";
			HTMLDir = HTMLDir.Trim(rm.ToCharArray());	//remove the trailing "\HTML\" to get back to root directory

			string helpFile = string.Format("{0}\\{1}\\{2}\\{3}", HTMLDir, "Help", AcquityResources.NeutralCulture, chmHelpName);

			Control control = null;

			// parentForm is static and is overwritten only when a form is set, so it keeps the
			// last form across calls.
			if (F1HelpFilter.Singleton.HelpParentForm != null)
				parentForm = F1HelpFilter.Singleton.HelpParentForm;

			// An empty keyword is replaced by the default topic and stored back in the singleton.
			if (String.IsNullOrEmpty(F1HelpFilter.Singleton.keyword))
				F1HelpFilter.Singleton.keyword = "Getting_Started_with_the_DALLENOR_UPLC_Console/monitoring_system_status_and_performance_from_the_console.htm";

			string chmFileName;	// this is the file name + the topic name, which are the last argument to the showHelp() call

			// Example: filename "sub.chm::" and keyword "topic.htm" give "sub.chm::topic.htm",
			// which is passed as the topic argument.
			if (!String.IsNullOrEmpty(F1HelpFilter.Singleton.filename))
				chmFileName = F1HelpFilter.Singleton.filename + F1HelpFilter.Singleton.keyword;
			else
				chmFileName = F1HelpFilter.Singleton.keyword;

			if (parentForm == null)
			{
				control = F1HelpFilter.Singleton.HelpParentControl;
				if (control != null)
				{
					Help.ShowHelp(control, helpFile, HelpNavigator.Topic, chmFileName);
					return;
				}
			}
			else
			{
					Help.ShowHelp(parentForm, helpFile, HelpNavigator.Topic, chmFileName);
			}
		}
	}
	


}
