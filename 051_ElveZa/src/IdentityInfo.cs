using System;
using System.Reflection;
using System.Xml;
using System.ComponentModel;
using System.IO;

namespace ElveZa
{
    /// <summary>
    /// Represents identity information from identity.xml
	/// or properties of the instrument considered to be interesting from an
	/// identity management perspective
    /// </summary>
    public class IdentityInfo
    {
        const string IdentityManifestResourceCoreName = "identity.xml";
        const string IdentitySectionDescriptor = "Identity";
        const string XmlTypeSectionXmlPath = "XMLTypes/XMLType";
        const string XmlTypeIdAttributeName = "type";
        const string HelpKeywordSectionXmlPath = "HelpKeywords/Keyword";
        const string HelpKeywordIdAttributeName = "id";
        const string HelpDescriptorPrefixMarkerStr = "$$";
        const string HelpMainFileSelectorMarker = "MAIN" + HelpDescriptorPrefixMarkerStr;
        const string HelpSubFileSelectorMarker = "SUB" + HelpDescriptorPrefixMarkerStr;
        const string HelpFileFullNamePostfixStr = ".chm::";
        const string HelpMainFileDescriptor = "HelpFile";
        const string HelpSubFileDescriptor = "HelpSubFile";

        /// <summary>
        /// The source of all identity information. 
        /// </summary>
        private XmlDocument _identityDoc = null;

        /// <summary>
        /// The root node of _identityDoc.
        /// </summary>
        private XmlNode _identityRoot = null;

        //The instrument information is only valid when successfully loaded
        bool _successfullyLoadedIdentity = false;

        /// <summary>
        /// Instantiate IdentityInfo with version info assembly
        /// for embedded identity.xml
        /// </summary>
        /// <param name="a">version info assembly</param>
        public IdentityInfo( Assembly a )
        {
            if( null != a )
            {
                // The embedded resource is always loaded first, because XMLFileName reads
                // FilenameRoot from it to build the override path.
                _identityDoc = GetEmbeddedIdentityDoc(a);
                 _identityRoot = _identityDoc.DocumentElement;
                string fullName = XMLFileName;
                if (null != fullName)
                {
                    // FileShare.None fails this load with an IOException while another process has
                    // the override file open; that exception leaves the constructor.
                    using (System.IO.FileStream fs = new System.IO.FileStream(fullName,System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None))
                    {
                        XmlDocument doc = new XmlDocument();
                        // With no resolver, external DTDs and entities in the file are not
                        // fetched.
                        doc.XmlResolver = null;
                        doc.Load(fs);
                        // A file on disk replaces the embedded document wholesale rather than
                        // merging with it, so it must carry every node the getters read.
                        _identityDoc = doc;
                        _identityRoot = _identityDoc.DocumentElement;
                    }
                }

				// A missing assembly or an empty embedded document leaves the root null, and
				// IsValid stays false.
				if( null != _identityRoot )
					_successfullyLoadedIdentity = true;
			}
        }
        
        /// <summary>
        /// Reflects whether the identityInfo has been successfully loaded
        /// this should be confirmed before the IdentityInfo object gets used
        /// for any purpose.
        /// </summary>
        public bool IsValid {
			get { return _successfullyLoadedIdentity; }
		}
        //The path and filename to the Identity.xml override file
        public string XMLFileName
        {
            get
            {
                string fullName = null;
                // The help file directory decides where the override lives, so changing that
                // setting moves the override file too.
                string path = AcquitySettings.ReadHTMLDirectory();
                string testPath = path.TrimEnd(new char[] { ' ', '\\', '/' });
                if (!string.IsNullOrEmpty(testPath))
                {
                    string pathU = testPath.ToUpper();
                    // The match is done on the upper-cased copy, so the stem keeps that casing;
                    // for example "c:\prog\html" gives "C:\PROG\bin\" followed by FilenameRoot and
                    // "-Identity.xml".
                    int i = pathU.IndexOf(@"\HTML");
                    // A path that starts with "\HTML" (index 0) is treated the same as one with no
                    // such segment, and no override is used.
                    if (i > 0)
                    {
                        string stem = pathU.Substring(0, i) + @"\bin\";
                        fullName = stem + FilenameRoot + "-Identity.xml";
                        if( !System.IO.File.Exists(fullName))
                            fullName = null;
                    }
                }
                return fullName;
            }
        }
        
        /// <summary>
        /// gets the identityxml document. This property
        /// may be of more use for external projects like
        /// the NetDiagnostics application.
        /// </summary>
        public XmlDocument IdentityXML
        {
            get
            {
                return _identityDoc;
            }
        }

        /// <summary>
        /// The default system type of the instrument.
        /// </summary>
        public AcquitySettings.SystemTypes DefaultSystemType
        {
            get
            {
                return GetIdentitySystemType("DefaultSystemType");
            }
        }

        /// <summary>
        /// The name of the instrument.
        /// </summary>
        public string InstrumentName
        {
            get
            {
                return GetIdentityString("InstrumentName");
            }
        }

        /// <summary>
        /// The type of the instrument.
        /// </summary>
        public string InstrumentType
        {
            get
            {
                return GetIdentityString("InstrumentType");
            }
        }

        /// <summary>
        /// Whether the instrument has a leak detector.
        /// </summary>
        public bool HasLeakDetector
        {
            get
            {
                return GetIdentityBool("HasLeakDetector");
            }
        }

        /// <summary>
        /// The root of the instrument's file names.
        /// </summary>
        public string FilenameRoot
        {
            get
            {
                return GetIdentityString("FilenameRoot");
            }
        }

        /// <summary>
        /// The product root.
        /// </summary>
        public string ProductRoot
        {
            get
            {
                return GetIdentityString("ProductRoot");
            }
        }

        /// <summary>
        /// The instrument family.
        /// </summary>
        public string Family
        {
            get
            {
                return GetIdentityString("Family");
            }
        }

        /// <summary>
        /// The instrument type library Guid.
        /// </summary>
        public Guid InstrTypeLib
        {
            get
            {
                return GetIdentityGuid("InstrTypeLib");
            }
        }

        /// <summary>
        /// The editor extension name.
        /// </summary>
        public string EditorExtName
        {
            get
            {
                return GetIdentityString("EditorExtName");
            }
        }

        /// <summary>
        /// The core resources name.
        /// </summary>
        public string CoreResources
        {
            get
            {
                return GetIdentityString("CoreResources");
            }
        }

        /// <summary>
        /// The resources name.
        /// </summary>
        public string Resources
        {
            get
            {
                return GetIdentityString("Resources");
            }
        }

        /// <summary>
        /// The console assembly name.
        /// </summary>
        public string ConsoleAssy
        {
            get
            {
                return GetIdentityString("ConsoleAssy");
            }
        }

        /// <summary>
        /// Returns the contents of the XmlType/RootElement nodes in _identityDoc
        /// where {type} == xmlTypeIdentifier
        /// </summary>
        /// <param name="xmlTypeIdentifier">type attribute of XmlType node</param>
        /// <returns>inner text of RootElement node</returns>
        public string RootElement(string xmlTypeIdentifier)
        {
            return GetXmlTypeEntity("RootElement", xmlTypeIdentifier);
        }

        /// <summary>
        /// Returns the contents of the XmlType/Instance nodes in _identityDoc
        /// where {type} == xmlTypeIdentifier
        /// </summary>
        /// <param name="xmlTypeIdentifier">type attribute of XmlType node</param>
        /// <returns>inner text of Instance node</returns>
        public string Instance(string xmlTypeIdentifier)
        {
            return GetXmlTypeEntity("Instance", xmlTypeIdentifier);
        }
        /// <summary>
        /// Returns the contents of the XmlType/Instance nodes in _identityDoc
        /// where {Instance} == entity value
        /// </summary>
        /// <param name="entityName">nested element to search in XmlType node</param>
        /// <param name="entityValue">entity value to search for during node iteration</param>
        /// <param name="reqEntityName">nested element to extract from XmlType node</param>
        /// <returns></returns>
        public string GetXmlTypeEntityBySibling(string entityName, string entityValue, string reqEntityName)
        {
            string entity = string.Empty;
            if (null != _identityRoot)
            {
                XmlNodeList nodeList = _identityRoot.SelectNodes(XmlTypeSectionXmlPath);
                foreach (XmlNode node in nodeList)
                {
                    // Every XMLType node must contain the entityName element; a node without it
                    // throws a NullReferenceException here, and so does one matched without
                    // reqEntityName.
                    if (node[entityName].InnerText.Equals(entityValue))
                    {
                        entity = node[reqEntityName].InnerText;
                        break;
                    }
                }
            }
            return entity;
        }
        /// <summary>
        /// Returns the contents of the XmlType/Schema nodes in _identityDoc
        /// where {type} == xmlTypeIdentifier
        /// </summary>
        /// <param name="xmlTypeIdentifier">type attribute of XmlType node</param>
        /// <returns>inner text of Schema node</returns>
        public string Schema(string xmlTypeIdentifier)
        {
            return GetXmlTypeEntity("Schema", xmlTypeIdentifier);
        }

        /// <summary>
        /// Returns the contents of the XmlType/Transform nodes in _identityDoc
        /// where {type} == xmlTypeIdentifier
        /// </summary>
        /// <param name="xmlTypeIdentifier">type attribute of XmlType node</param>
        /// <returns>inner text of Transform node></returns>
        public string Transform(string xmlTypeIdentifier)
        {
            return GetXmlTypeEntity("Transform", xmlTypeIdentifier);
        }

        /// <summary>
        /// Parses the unified help manifest for a clean file name that is safe to be passed 
        /// into the HTMLHelpAX.OCX
        /// </summary>
        /// <param name="helpTopicIdentifier">Lookup Identifier in Manifest</param>
        /// <returns>clean help manifest filename</returns>
        public string HelpFileFullName(string helpTopicIdentifier)
        {
			string value = string.Empty;
            if (null != _identityRoot)
            {
                XmlNodeList nodeList = _identityRoot.SelectNodes(HelpKeywordSectionXmlPath);
                // There is no break in this loop, so when several Keyword nodes share the id, the
                // last one wins; HelpKeyword takes the first instead.
                foreach (XmlNode node in nodeList)
                {
                    // Every Keyword node must carry the id attribute (and the matched one a chm
                    // attribute), or a NullReferenceException is thrown.
                    if (node.Attributes[HelpKeywordIdAttributeName].Value.Equals(helpTopicIdentifier))
                    {
                        string helpkeywords = node.Attributes["chm"].InnerText;    
                        // The result has the form "name.chm::", the prefix F1HelpFilter puts in
                        // front of the keyword.
                        value = helpkeywords + HelpFileFullNamePostfixStr;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Parses the unified help manifest for a clean keyword string that is safe to be passed 
        /// into the HTMLHelpAX.OCX
        /// </summary>
        /// <param name="helpTopicIdentifier">Lookup Identifier in Manifest</param>
        /// <returns>clean help manifest keyword</returns>
        public string HelpKeyword(string helpTopicIdentifier)
        {
            string foundKeyword = string.Empty;
            if (null != _identityRoot)
            {
                XmlNodeList nodeList = _identityRoot.SelectNodes(HelpKeywordSectionXmlPath);
                foreach (XmlNode node in nodeList)
                {
                    if (node.Attributes[HelpKeywordIdAttributeName].Value.Equals(helpTopicIdentifier))
                    {
                        string helpKeyword = node.InnerText;
                        // LastIndexOf keeps only the text after the final "$$"; for example
                        // "MAIN$$Topic.htm" gives "Topic.htm".
                        int idxOfPrefix = helpKeyword.LastIndexOf(HelpDescriptorPrefixMarkerStr);
                        if (idxOfPrefix >= 0)
                            foundKeyword = helpKeyword.Substring(idxOfPrefix + HelpDescriptorPrefixMarkerStr.Length);
                        else
                            foundKeyword = helpKeyword;
                        break;
                    }
                }
            }
            return foundKeyword;
        }

		#region Gets from identity.xml
		/// <summary>
		/// Gets the configuration variable name 
		/// </summary>
		/// <param name="channelID">Channel Identifier as defined in identity.xml</param>
		/// <returns>configuration variable name</returns>
		public string ConfigVarName( string channelID )
		{
			string strConfigVarName = string.Empty;
			try
			{
				if( null != _identityRoot )
				{
					XmlNode node = SelectChannelChild(channelID, "ConfigVarName");
					if (node != null)
						strConfigVarName = node.InnerText;
				}
			}
			catch (Exception e)
			{
				// Any failure while reading the channel is logged and the method returns an empty
				// string.
				TraceLog.WriteException(e, "Error in IdentityInfo.ConfigVarName");
			}
			return strConfigVarName;
		}

		/// <summary>
		/// Determine if a given channel is to be shown on the console plot.
		/// </summary>
		/// <param name="channelID">Channel Identifier as defined in identity.xml</param>
		/// <returns>true if the channel is to be displayed on the console plot</returns>
		public bool IsConsolePlot( string channelID )
		{
			bool isRealTimePlot = false;
			try
			{
				if( null != _identityRoot )
				{
					XmlNode node = SelectChannelChild(channelID, "ChannelType");
					if (node != null)
					{
						// The comparison is ordinal-like and case-sensitive, so only the exact
						// values "Both" and "ConsolePlot" count.
						isRealTimePlot = (node.InnerText.CompareTo("Both") == 0) ||
							(node.InnerText.CompareTo("ConsolePlot") == 0) ;
					}
				}
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e, "Error in IdentityInfo.IsConsolePlot");
			}
			return isRealTimePlot;
		}

		/// <summary>
		/// Returns the {childName} node of the Channels/Channel node
		/// whose ID equals {channelID}
		/// </summary>
		private XmlNode SelectChannelChild( string channelID, string childName )
		{
			foreach (XmlNode channel in _identityRoot.SelectNodes("Channels/Channel"))
			{
				XmlNode idNode = channel["ID"];
				XmlNode child = channel[childName];
				// Channels lacking an ID or the requested child are skipped rather than failing
				// the lookup.
				if (idNode != null && child != null && idNode.InnerText == channelID)
					return child;
			}
			return null;
		}

		/// <summary>
		/// Returns an AcquitySettings.SystemTypes from
		/// the contents of Series/Descriptor node in _identityDoc
		/// </summary>
		/// <param name="sysTypeDescriptor">xml node value</param>
		/// <returns>System type, or SystemTypes.Unassigned if {sysTypeDescriptor} cannot 
		/// be converted to SystemTypes</returns>
		private AcquitySettings.SystemTypes GetIdentitySystemType(string sysTypeDescriptor)
		{
			if (null != _identityRoot)
			{
				// A missing Identity section or descriptor element throws a NullReferenceException
				// here; it is not caught.
				string strSysType = _identityRoot[IdentitySectionDescriptor][sysTypeDescriptor].InnerText;
                // IsDefined is case-sensitive and rejects numeric strings, so only an exact enum
                // member name is parsed.
                if (System.Enum.IsDefined(typeof(AcquitySettings.SystemTypes), strSysType))
					return (AcquitySettings.SystemTypes)Enum.Parse(typeof(AcquitySettings.SystemTypes), strSysType);
			}
			return AcquitySettings.SystemTypes.Unassigned;
		}

        /// <summary>
        /// Returns a Guid from the contents of Series/Descriptor node in _identityDoc
        /// </summary>
        /// <param name="guidDescriptor">xml node value</param>
        /// <returns>Guid</returns>
        public Guid GetIdentityGuid(string guidDescriptor)
        {
            Guid value = Guid.Empty;
            if ( null != _identityRoot )
            {
                string strGuid = _identityRoot[IdentitySectionDescriptor][guidDescriptor].InnerText;
                if (false == string.IsNullOrEmpty(strGuid))
                {
                    // Braces are removed so that both "{…}" and bare Guid text are accepted;
                    // malformed text still throws from the converter.
                    strGuid = strGuid.Trim(new char[] { '{', '}' });
                    value = (Guid)TypeDescriptor.GetConverter(value).ConvertFrom(strGuid);
                }
            }
            return value;
        }

        /// <summary>
        /// Returns a string from the contents of Series/Descriptor node in _identityDoc
        /// </summary>
        /// <param name="stringDescriptor">xml node value</param>
        /// <returns>string or empty string; null if error retrieving value</returns>
        public string GetIdentityString( string stringDescriptor )
        {
            string strValue = string.Empty;
			try
			{
				if( null != _identityRoot )
					strValue = _identityRoot[IdentitySectionDescriptor][stringDescriptor].InnerText;
			}
			catch( Exception )
			{
				strValue = null;
			}
            return strValue;
        }

        /// <summary>
        /// Returns a bool from the contents of Series/Descriptor node in _identityDoc
        /// </summary>
        /// <param name="boolDescriptor">xml node value</param>
        /// <returns>bool or false if the value cannot be converted to a bool.</returns>
        public bool GetIdentityBool(string boolDescriptor)
        {
            bool value = false;
            if( null != _identityRoot )
            {
                string strValue = _identityRoot[IdentitySectionDescriptor][boolDescriptor].InnerText;
                try
                {
                    // Only FormatException is caught, so a missing element throws a
                    // NullReferenceException before the try is reached.
                    value = Convert.ToBoolean(strValue);
                }
                catch (FormatException) {}
            }
            return value;
        }
        /// <summary>
        /// Returns a double from the contents of Series/Descriptor node in _identityDoc
        /// </summary>
        /// <param name="floatDescriptor">xml node value</param>
        /// <returns>double or 0 if the value cannot be converted to a double.</returns>
        public double GetIdentityFloat( string floatDescriptor )
        {
			double value = 0.0;
			if( null != _identityRoot )
			{
				string strValue = _identityRoot[IdentitySectionDescriptor][floatDescriptor].InnerText;
				try
				{
					value = Convert.ToDouble( strValue );
				}
				catch( FormatException ) {}
			}
            return value;
        }
        #region "Help file related properties"
        /// <summary>
        /// The main HTML help HHP file.
        /// </summary>
        public string HelpFile
        {
            get
            {
                return GetIdentityString(HelpMainFileDescriptor);
            }
        }

        /// <summary>
        /// The sub HTML help HHP file.
        /// </summary>
        public string HelpSubFile
        {
            get
            {
                return GetIdentityString(HelpSubFileDescriptor);
            }
        }

        /// <summary>
        /// HTML Help subfilename containing driver alarm descriptions.
        /// </summary>
        public string HelpFileAlarmPage
        {
            get
            {
                return GetIdentityString("HelpFileAlarmPage");
            }
        }
        /// <summary>
        /// HTML subdirectory of subfile HelpSubFile containing driver alarm descriptions.
        /// </summary>
        public string HelpSubFileAlarmPage
        {
            get
            {
                return GetIdentityString("HelpSubFileAlarmPage");
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Returns a string from the contents of Custom/Descriptor node in _identityDoc
        /// </summary>
        /// <param name="stringDescriptor">xml node value</param>
        /// <returns>string or empty string; null if error retrieving value</returns>
        public string GetCustomString( string stringDescriptor )
        {
            string value = string.Empty;
            try
            {
                // This has no null check on the root, so on an invalid instance it returns null
                // instead of an empty string.
                value = _identityRoot["Custom"][stringDescriptor].InnerText;
            }
            catch(Exception)
            {
                value = null;
            }
            return value;
        }

        /// <summary>
        /// Returns a bool from the contents of Custom/Descriptor node in _identityDoc
        /// </summary>
        /// <param name="boolDescriptor">xml node value</param>
        /// <returns>bool or false if the value cannot be converted to a bool.</returns>
        public bool GetCustomBool(string boolDescriptor)
        {
            bool value = false;
            // Unlike GetCustomString, a missing Custom section or element throws here.
            string strValue = _identityRoot["Custom"][boolDescriptor].InnerText;
            try
            {
                value = Convert.ToBoolean(strValue);
            }
            catch (FormatException) {}
            return value;
        }

        /// <summary>
        /// Returns a double from the contents of Custom/Descriptor node in _identityDoc
        /// </summary>
        /// <param name="floatDescriptor">xml node value</param>
        /// <returns>double or 0 if the value cannot be converted to a double.</returns>
        public double GetCustomFloat(string floatDescriptor)
        {
            double value = 0;
            string strValue = _identityRoot["Custom"][floatDescriptor].InnerText;
            try
            {
                value = Convert.ToDouble(strValue);
            }
            catch (FormatException) {}
            return value;
        }

        /// <summary>
        /// Returns the contents of the {entityName} node of the XmlType node in _identityDoc
        /// where {type} == {xmlTypeIdentifier}
        /// </summary>
        /// <param name="xmlTypeIdentifier">type attribute of XmlType node</param>
        /// <returns>inner text of {entityName} in sought node</returns>
        private string GetXmlTypeEntity(string entityName, string xmlTypeIdentifier)
        {
			string entity = string.Empty;
            if (null != _identityRoot)
            {
				XmlNodeList nodeList = _identityRoot.SelectNodes(XmlTypeSectionXmlPath);
				foreach(XmlNode node in nodeList)
				{
					// Every XMLType node must have the type attribute, and the matched one the
					// requested child element, or a NullReferenceException is thrown.
					if (node.Attributes[XmlTypeIdAttributeName].Value.Equals(xmlTypeIdentifier))
					{
						entity = node[entityName].InnerText;
						break;
					}
				}
            }
            return entity;
        }

        /// <summary>
        /// Reads the embedded identity.xml
        /// for picking up the fallback/default/static
        /// values for all identity related properties.
        /// </summary>
        /// <param name="asmbly">the assembly embedding identity.xml</param>
        /// <returns>loaded identity.xml</returns>
        private XmlDocument GetEmbeddedIdentityDoc(Assembly asmbly)
        {
            // Retrieve the manifest names from the main assembly
            string[] resNames = asmbly.GetManifestResourceNames();
            // Find the identity resource name
            string regResName = string.Empty;
            foreach (string s in resNames)
            {
                // The first resource whose lower-cased name contains "identity.xml" is used, so
                // the resource name may carry a namespace prefix.
                if (s.ToLower().Contains(IdentityManifestResourceCoreName))
                {
                    regResName = s;
                    break;
                }
            }

            XmlDocument staticIdentityInfoDoc = new XmlDocument();
            staticIdentityInfoDoc.XmlResolver = null;
            if (false == string.IsNullOrEmpty(regResName))
            {
                // Load the resource stream out of the assembly
                System.IO.Stream regResStream = asmbly.GetManifestResourceStream(regResName);
                // Whitespace is kept only for the embedded document; a file override is loaded
                // without it, which changes InnerText of mixed nodes.
                staticIdentityInfoDoc.PreserveWhitespace = true;
                staticIdentityInfoDoc.Load(regResStream);
            }
            return staticIdentityInfoDoc;
        }
    }
}
