using System;
using System.Xml;
using System.Xml.XPath;
using System.ComponentModel;

namespace ElveZa
{
    /// <summary>
    /// Provides the instrument identity settings read from the identity XML document.
    /// </summary>
    public class IdentityInfo
    {
        private const string IdentityManifestResourceCoreName = "identity.xml";
        private const string IdentitySectionDescriptor = "Identity";
        private const string XmlTypeSectionXmlPath = "XMLTypes/XMLType";
        private const string XmlTypeIdAttributeName = "type";
        private const string HelpKeywordSectionXmlPath = "HelpKeywords/Keyword";
        private const string HelpKeywordIdAttributeName = "id";

        private const string HelpDescriptorPrefixMarkerStr = "$$";
        private const string HelpMainFileSelectorMarker = "MAIN$$";
        private const string HelpSubFileSelectorMarker = "SUB$$";
        private const string HelpFileFullNamePostfixStr = ".chm::";

        private const string HelpMainFileDescriptor = "HelpFile";
        private const string HelpSubFileDescriptor = "HelpSubFile";

        private XmlDocument _identityDoc = null;
        private XmlNode _identityRoot = null; // special convenience pointer
        private bool _successfullyLoadedIdentity = false;


        /// <summary>
        /// Create an exemplar of an <c>IdentityInfo</c> to use for executing utility server method invocations.
        /// </summary>
        /// <param name="a">Reference to an assembly expected to contain the embedded "identity.xml" resource.</param>
        public IdentityInfo(System.Reflection.Assembly a)
        {
            // With a null assembly nothing is loaded, the root stays null and every getter below
            // falls back to its empty, false or Unassigned default.
            if (a != null)
            {
                // The embedded copy is loaded first because XMLFileName reads FilenameRoot from
                // it; without it the installed file's name could not be built.
                _identityDoc = GetEmbeddedIdentityDoc(a);    // the one within the SOURCE file
                _identityRoot = _identityDoc.DocumentElement;
                
                // An installed identity file, when found, replaces the embedded document entirely;
                // the two are never merged.
                string identityFileName = XMLFileName;      // from the xml file found in the frontier install location
                if (identityFileName != null)
                {
                    // FileShare.None makes this open fail if another process holds the file, and
                    // the exception leaves the constructor; the stream is not closed if Load
                    // throws.
                    System.IO.FileStream fs = new System.IO.FileStream(identityFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None);
                    XmlDocument doc = new XmlDocument();
                    doc.Load(fs);
                    fs.Close();
                    _identityDoc = doc;
                    _identityRoot = _identityDoc.DocumentElement;
                }

                // An empty document from a missing embedded resource has a null DocumentElement,
                // so IsValid stays false unless the installed file supplied a root.
                if(_identityRoot != null)
                {
                    _successfullyLoadedIdentity = true;
                }
            }
        }

        /// <summary>
        /// the <Identity.xml> document was successfully loaded.
        /// </summary>
        public bool IsValid
        {
            get { return _successfullyLoadedIdentity; }
        }

        /// <summary>
        /// Retrieves the path to the identity.xml file in our frontier install location
        /// </summary>
        public string XMLFileName
        {
            get
            {
                string idFileName = null;
                // The HTML directory is expected to contain "\HTML"; the bin folder is taken as
                // its sibling at the same level.
                string htmlDirRaw = AcquitySettings.ReadHTMLDirectory();   // "......bin\html\ACQUITY"
                // Trailing spaces and slashes are trimmed so the directory ends in a name rather
                // than a separator.
                string htmlDir = htmlDirRaw.TrimEnd(new char[] { ' ', '\\', '/' });
                if (!string.IsNullOrEmpty(htmlDir))
                {
                    // Upper-casing makes the "\HTML" search case-insensitive, and the returned
                    // path is built from this upper-cased text as well.
                    string htmlDirUC = htmlDir.ToUpper();
                    int index = htmlDirUC.IndexOf("\\HTML");
                    // Index 0 is rejected as well as -1, so a directory that begins with "\HTML"
                    // yields no file name.
                    if (index > 0)
                    {
                        // For example "C:\X\HTML\ACQUITY" with a FilenameRoot of "ABC" gives
                        // "C:\X\bin\ABC-Identity.xml".
                        string idDirName = htmlDirUC.Substring(0, index) + "\\bin\\";
                        idFileName = idDirName + FilenameRoot + "-Identity.xml";
                        // Null is returned unless the file exists, which the constructor uses to
                        // keep the embedded document.
                        if (!System.IO.File.Exists(idFileName))
                            idFileName = null;
                    }
                }
                return idFileName;
            }
        }

        /// <summary>
        /// The XmlDocument of the Identity file.
        /// Note, resulting XmlDocument may be new, empty and invalid if the identity data did not obtain.
        /// </summary>
        public XmlDocument IdentityXML
        {
            get { return _identityDoc; }
        }

        /// <summary>
        /// The system type to use by default on this uninstall/install event.
        /// </summary>
        public AcquitySettings.SystemTypes DefaultSystemType
        {
            get
            {
                return GetIdentitySystemType("DefaultSystemType");
            }
        }

        /// <summary>
        /// The visible name of this instrument type.
        /// </summary>
        public string InstrumentName
        {
             get
             {
                 return GetIdentityString("InstrumentName");
             }
        }

        /// <summary>
        /// A subjective descriptor for the type of instrument: Board, Desktop, ...
        /// </summary>
        public string InstrumentType
        {
             get
             {
                 return GetIdentityString("InstrumentType");
             }
        }

        /// <summary>
        /// Whether the profile host should perform leak check before starting flows.
        /// </summary>
        public bool HasLeakDetector
        {
            get
            {
                return GetIdentityBool("HasLeakDetector");
            }
        }

        /// <summary>
        /// The SuPD file name for this instrument, prelimited to the acquity set.
        /// </summary>
        public string FilenameRoot
        {
            get
            {
                return GetIdentityString("FilenameRoot");
            }
        }

        /// <summary>
        /// The family consist with CU registry file name.
        /// </summary>
        public string ProductRoot
        {
            get
            {
                return GetIdentityString("ProductRoot");
            }
        }

        /// <summary>
        /// The platform id used to differentiate instruments with different Families on Empower System
        /// </summary>
        public string Family
        {
            get
            {
                return GetIdentityString("Family");
            }
        }

        /// <summary>
        /// The GUID for this instrument type.
        /// </summary>
        public Guid InstrTypeLib
        {
             get
             {
                 return GetIdentityGuid("InstrTypeLib");
             }
        }

        /// <summary>
        /// The .NET (Core) assembly name.
        /// </summary>
        public string EditorExtName
        {
            get
            {
                return GetIdentityString("EditorExtName");
            }
        }

        /// <summary>
        /// The .NET (Core) assembly name of the MANAGED resource library
        /// </summary>
        public string CoreResources
        {
            get
            {
                return GetIdentityString("CoreResources");
            }
        }

        /// <summary>
        /// The .NET (Core) resource (library) for end-user text (i.e., messages) as the prefix.
        /// </summary>
        public string Resources
        {
            get
            {
                return GetIdentityString("Resources");
            }
        }

        /// <summary>
        /// TEST UTILITY: Server (console) image executable
        /// </summary>
        public string ConsoleAssy
        {
            get
            {
                return GetIdentityString("ConsoleAssy");
            }
        }

        /// <summary>
        /// The HelpFile (global default) attribute path\filename.
        /// </summary>
        public string HelpFile
        {
            get
            {
                return GetIdentityString(HelpMainFileDescriptor);
            }
        }

        /// <summary>
        /// The Sub-HelpFile (global default) attribute path\filename.
        /// </summary>
        public string HelpSubFile
        {
            get
            {
                return GetIdentityString(HelpSubFileDescriptor);
            }
        }

        /// <summary>
        /// The Alarm (catch-all) HelpFile attribute path\filename.
        /// </summary>
        public string HelpFileAlarmPage
        {
            get
            {
                return GetIdentityString("HelpFileAlarmPage");
            }
        }

        /// <summary>
        /// The Alarm (catch-all) Sub-HelpFile (global default) attribute path\filename.
        /// </summary>
        public string HelpSubFileAlarmPage
        {
            get
            {
                return GetIdentityString("HelpSubFileAlarmPage");
            }
        }

        /// <summary>
        /// XML root element name.
        /// </summary>
        public string RootElement(string xmlTypeIdentifier)
        {
            return GetXmlTypeEntity("RootElement", xmlTypeIdentifier);
        }

        /// <summary>
        /// Canned XML stream.
        /// </summary>
        public string Instance(string xmlTypeIdentifier)
        {
            return GetXmlTypeEntity("Instance", xmlTypeIdentifier);
        }

        /// <summary>
        /// Reserved, not used.
        /// </summary>
        public string Schema(string xmlTypeIdentifier)
        {
            return GetXmlTypeEntity("Schema", xmlTypeIdentifier);
        }

        /// <summary>
        /// XSLT stylesheet.
        /// </summary>
        public string Transform(string xmlTypeIdentifier)
        {
            return GetXmlTypeEntity("Transform", xmlTypeIdentifier);
        }

        /// <summary>
        /// Retrieve a particular entity value via a given set.
        /// NOTE!! Inefficient algo.
        /// </summary>
        /// <param name="entityName">The name of the entity to retrieve.</param>
        /// <param name="entityValue">The associated entity that matches the sibling.</param>
        /// <param name="reqEntityName">The name of the entity to match.</param>
        public string GetXmlTypeEntityBySibling(string entityName, string entityValue, string reqEntityName)
        {
            string returnValue = string.Empty;
            if (_identityRoot != null)
            {
                XmlNodeList xnl = _identityRoot.SelectNodes(XmlTypeSectionXmlPath);
                foreach (XmlNode xn in xnl)
                {
                    // Every XMLType node must have both child elements; a missing one makes the
                    // indexer return null and this throws.
                    if (xn[entityName].InnerText.Equals(entityValue))
                    {
                        returnValue = xn[reqEntityName].InnerText;
                        break;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Retrieves help file name for the given keyword or id.
        /// </summary>
        public string HelpFileFullName(string helpTopicIdentifier)
        {
            string returnValue = string.Empty;
            if (_identityRoot != null)
            {
                XmlNodeList xnl = _identityRoot.SelectNodes(HelpKeywordSectionXmlPath);
                foreach (XmlNode xn in xnl)
                {
                    // A Keyword node without an "id" attribute throws here, unlike HelpKeyword,
                    // which skips such nodes.
                    if (xn.Attributes[HelpKeywordIdAttributeName].Value.Equals(helpTopicIdentifier))
                    {
                        // check for custom chm
                        XmlNode subFileAttr = xn.Attributes["chm"];
                        if (subFileAttr != null)
                        {
                            string chmName = subFileAttr.InnerText;
                            // A "chm" value that already has the extension gets only the "::"
                            // separator; otherwise ".chm::" is appended, so "Pump" becomes
                            // "Pump.chm::".
                            int extIdx = chmName.LastIndexOf(".chm");
                            if (extIdx >= 0)
                            {
                                returnValue = chmName + "::";
                            }
                            else
                            {
                                returnValue = chmName + HelpFileFullNamePostfixStr;
                            }
                        }
                        else
                        {
                            // check for embedded markers
                            string helpFileAttrDescriptor = xn.InnerText;
                            string descriptorContainerTag = string.Empty;
                            // Only the "SUB$$" marker selects a file; "MAIN$$" and unmarked text
                            // leave the tag empty, so the result stays an empty string.
                            if (helpFileAttrDescriptor.StartsWith(HelpSubFileSelectorMarker))
                                descriptorContainerTag = HelpSubFileDescriptor;

                            // get identity file name and embed into FullName
                            if (!string.IsNullOrEmpty(descriptorContainerTag))
                            {
                                string helpFileAttr = GetIdentityString(descriptorContainerTag);
                                if (!string.IsNullOrEmpty(helpFileAttr))
                                    returnValue = helpFileAttr + HelpFileFullNamePostfixStr;
                            }
                        }
                        // The first Keyword with a matching id wins, even when it produced no file
                        // name.
                        break;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Retrieves help keyword for the given keyword or id.
        /// </summary>
        /// <remarks>ASSUMES can grab the keyword or default ID returned from the tagged info ("$$" separator)</remarks>
        public string HelpKeyword(string helpTopicIdentifier)
        {
            string returnValue = string.Empty;
            if (_identityRoot != null)
            {
                XmlNodeList xnl = _identityRoot.SelectNodes(HelpKeywordSectionXmlPath);
                foreach (XmlNode xn in xnl)
                {
                    if (xn.Attributes[HelpKeywordIdAttributeName] != null)
                    {
                        if (xn.Attributes[HelpKeywordIdAttributeName].Value.Equals(helpTopicIdentifier))
                        {
                            // get value and strip the identifying prefix
                            string qualifiedKeyword = xn.InnerText;
                            // The keyword is the text after the last "$$", so "SUB$$Pump" gives
                            // "Pump" and unmarked text is returned as is.
                            int tagPosition = qualifiedKeyword.LastIndexOf(HelpDescriptorPrefixMarkerStr);
                            if (tagPosition >= 0)
                                returnValue = qualifiedKeyword.Substring(tagPosition + HelpDescriptorPrefixMarkerStr.Length);
                            else
                                returnValue = qualifiedKeyword;
                            break;
                        }
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Retrieves config var name for the given channel.
        /// </summary>
        public string ConfigVarName(string channelID)
        {
            //Added try as sometimes the config var settings like <ConfigVarName>Absorbance A</ConfigVarname> are missing in the identity file
            //Case: iTunes-11153, macro in dotnet code throws if we disable sample check and take mulitple injection
            string retConfigVarName = string.Empty;
            // The catch also covers an XPath error from a channel ID containing a quote, which is
            // spliced into the query unescaped.
            try
            {
                if (_identityRoot != null)
                {
                    // An absent channel or element yields an empty string rather than an
                    // exception.
                    XmlNode node = _identityRoot.SelectSingleNode("Channels/Channel[ID='" + channelID + "']/ConfigVarName");
                    if (node != null)
                        retConfigVarName = node.InnerText;
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "Error in IdentityInfo.ConfigVarName");
            }
            return retConfigVarName;

        }

        /// <summary>
        /// True only when the channel's ChannelType is exactly "Both" or "ConsolePlot"; the
        /// comparison is culture-sensitive, and any error or absence gives false.
        /// </summary>
        public bool IsConsolePlot(string channelID)
        {
            bool isConsolePlot = false;

            try
            {
                if (_identityRoot != null)
                {
                    XmlNode node = _identityRoot.SelectSingleNode("Channels/Channel[ID='" + channelID + "']/ChannelType");
                    if (node != null)
                        isConsolePlot = (node.InnerText.CompareTo("Both") == 0 || node.InnerText.CompareTo("ConsolePlot") == 0);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "Error in IdentityInfo.IsConsolePlot");
            }
            return isConsolePlot;

        }
        #region Private member data

        /// <summary>
        /// Get a builtin system type from current instrument configuration
        /// </summary>
        private AcquitySettings.SystemTypes GetIdentitySystemType(string sysTypeDescriptor)
        {
            if (_identityRoot != null)
            {
                // A missing Identity section or element throws here rather than falling back to
                // Unassigned.
                string strType = _identityRoot[IdentitySectionDescriptor][sysTypeDescriptor].InnerText;
                // IsDefined is checked first so an unknown name returns Unassigned instead of
                // Enum.Parse throwing.
                if (Enum.IsDefined(typeof(AcquitySettings.SystemTypes), strType))
                    return (AcquitySettings.SystemTypes)Enum.Parse(typeof(AcquitySettings.SystemTypes), strType);
            }
            return AcquitySettings.SystemTypes.Unassigned;
        }

        /// <summary>
        /// HELPER func.
        /// </summary>
        public Guid GetIdentityGuid(string guidDescriptor)
        {
            Guid identityGuid = Guid.Empty;
            if (_identityRoot != null)
            {
                // A missing element throws, and so does a non-GUID value in ConvertFrom; only an
                // empty value gives Guid.Empty.
                string strGuid = _identityRoot[IdentitySectionDescriptor][guidDescriptor].InnerText;
                if (!string.IsNullOrEmpty(strGuid))
                {
                    // Braces are trimmed before conversion, so both "{...}" and bare forms are
                    // accepted.
                    char[] charsToTrimOff = { '{', '}' };
                    //strip off leading '{' and tail '}'
                    strGuid = strGuid.Trim(charsToTrimOff);

                    identityGuid = (Guid) TypeDescriptor.GetConverter(identityGuid).ConvertFrom(strGuid);
                }
            }
            return identityGuid;
        }

        /// <summary>
        /// HELPER func.
        /// </summary>
        public string GetIdentityString(string stringDescriptor)
        {
            // Returns empty when no document is loaded, but null when the section or element is
            // missing, so callers must handle both.
            string identityStr = string.Empty;
            try
            {
                if (_identityRoot != null)
                    identityStr = _identityRoot[IdentitySectionDescriptor][stringDescriptor].InnerText;
            }
            catch(Exception)
            {
                identityStr = null;
            }
            return identityStr;
        }

        /// <summary>
        /// HELPER func.
        /// </summary>
        public bool GetIdentityBool(string boolDescriptor)
        {
            bool b = false;

            if (_identityRoot != null)
            {
                // A missing element throws; only badly formatted text is caught and read as false.
                string st = _identityRoot[IdentitySectionDescriptor][boolDescriptor].InnerText;
                try
                {
                    b = Convert.ToBoolean(st);
                }
                catch (FormatException)
                {
                }
            }

            return b;
        }

        /// <summary>
        /// HELPER func.
        /// </summary>
        public double GetIdentityFloat(string floatDescriptor)
        {
            double d = 0.0;
            
            if (_identityRoot != null)
            {
                string st = _identityRoot[IdentitySectionDescriptor][floatDescriptor].InnerText;
                try
                {
                    d = Convert.ToDouble(st);
                }
                catch (FormatException)
                {
                }
            }

            return d;
        }

        /// <summary>
        /// GETTER
        /// </summary>
        public string GetCustomString(string stringDescriptor)
        {
            string identityStr = string.Empty;
            try
            {
                // Unlike the Identity helpers this has no root check, but the catch turns a
                // missing root, section or element into null.
                identityStr = _identityRoot["Custom"][stringDescriptor].InnerText;
            }
            catch (Exception)
            {
                identityStr = null;
            }
            return identityStr;
        }

        /// <summary>
        /// GETTER
        /// </summary>
        public bool GetCustomBool(string boolDescriptor)
        {
            bool b = false;
            // With no root check and the read placed outside the try, a missing root, Custom
            // section or element throws.
            string st = _identityRoot["Custom"][boolDescriptor].InnerText;
            try
            {
                b = Convert.ToBoolean(st);
            }
            catch (FormatException)
            {
            }
            return b;
        }

        /// <summary>
        /// GETTER
        /// </summary>
        public double GetCustomFloat(string floatDescriptor)
        {
            double d = 0.0;
            // As in GetCustomBool, only a FormatException is caught, so missing nodes throw.
            string st = _identityRoot["Custom"][floatDescriptor].InnerText;
            try
            {
                d = Convert.ToDouble(st);
            }
            catch (FormatException)
            {
            }
            return d;
        }
        #endregion

        #region Private func.

        private string GetXmlTypeEntity(string entityName, string xmlTypeIdentifier)
        {
            string returnValue = string.Empty;
            if (_identityRoot != null)
            {
                XmlNodeList xnl = _identityRoot.SelectNodes(XmlTypeSectionXmlPath);
                foreach (XmlNode xn in xnl)
                {
                    // Each XMLType node needs a "type" attribute, and the requested child must
                    // exist on the first match or this throws.
                    if (xn.Attributes[XmlTypeIdAttributeName].Value.Equals(xmlTypeIdentifier))
                    {
                        returnValue = xn[entityName].InnerText;
                        break;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// HELPER method to read the embedded resource xml file whose name *partially* matches the given input
        /// </summary>
        /// <param name="asmbly">a valid reference to an extant loaded assembly</param>
        /// <returns>an (potentially invalid) XmlDocument constructed from the readonly stream retrieved from the given named source</returns>
        private XmlDocument GetEmbeddedIdentityDoc(System.Reflection.Assembly asmbly)
        {
            string[] manifestResources = asmbly.GetManifestResourceNames();
            string fullResourceName = string.Empty;
            foreach (string resourceName in manifestResources)
            {                
                // The match is on a lower-cased substring, so any resource whose name contains
                // "identity.xml" is taken, and the first in manifest order wins.
                if (resourceName.ToLower().Contains(IdentityManifestResourceCoreName))
                {
                    //a match
                    fullResourceName = resourceName;
                    break;
                }
            }
            XmlDocument doc = new XmlDocument();
            if (!string.IsNullOrEmpty(fullResourceName))
            {
                System.IO.Stream strm = asmbly.GetManifestResourceStream(fullResourceName);
                // Whitespace is preserved so InnerText values keep their spacing as written in the
                // resource.
                doc.PreserveWhitespace = true; // no auto-indenting
                doc.Load(strm);
            }

            return doc;
        }
        #endregion
    }
	
}
