/*
 * Keeps settings in an XmlDocument that is addressed by slash-separated element paths, and saves
 * it to a file. Reading or writing a path creates any missing elements along it under a single
 * root element named by the path's first segment. An empty document gets an XML declaration and
 * that root automatically. A modified flag decides whether Save writes anything; with AutoSave
 * each change is written at once, and with AutoLoad each read reloads the file unless there are
 * unsaved changes. AcquityClipboardXml is a serializable holder for an XML string, and
 * XmlSettingsException reports root and path failures.
 */
namespace ElveZa
{
    using System;
    using System.IO;
    using System.Text;
    using System.Xml;

    /// <summary>
    /// To enable serialization of string resources as Xml.
    /// </summary>
    [Serializable]
    public class AcquityClipboardXml
    {
        #region Constructor & Members
        /// <summary>
        /// Holds the XML as plain text so the object can be serialized.
        /// </summary>
        private string _innerxml = string.Empty;

        /// <summary>
        /// Stores the string as given, with no parsing or checking.
        /// </summary>
        public AcquityClipboardXml(string xml)
        {
            _innerxml = xml;
        }

        /// <summary>
        /// Read and write access to the stored XML text.
        /// </summary>
        public string InnerXML
        {
            get { return _innerxml; }
            set { _innerxml = value; }
        }
        #endregion
    }

    /// <summary>
    /// This represents the Settings for the service.
    /// </summary>
    public class XmlSettings : System.IDisposable
    {
        /// <summary>
        /// Where Save() writes and Load reads. It stays null for the XmlDocument constructor until
        /// set.
        /// </summary>
        public string Filepath			{ get{ return _filepath; }			set{ _filepath = value; } }
        /// <summary>
        /// When true, SetSetting, GetSetting and root creation save immediately after a change.
        /// </summary>
        public bool AutoSave			{ get{ return _autoSave; }			set{ _autoSave = value; } }
        /// <summary>
        /// When true, GetSetting reloads the file before reading, but only if there are no unsaved
        /// changes.
        /// </summary>
        public bool AutoLoad			{ get{ return _autoLoad; }			set{ _autoLoad = value; } }

        /// <summary>
        /// Returns the document's XML, falling back to the type name when the document is empty.
        /// </summary>
        public override string ToString()
        {
            if ((doc != null) && (!String.IsNullOrEmpty(doc.InnerXml))) 
                return doc.InnerXml;
            else return base.ToString ();
        }

        //-- save to optionally different filepath
        public void Save(string filepath)
        {
            // The new path is kept for later saves even when nothing is written.
            if (filepath == null)
                throw new ArgumentNullException("Settings file not specified");

            _filepath = filepath;

            // Writes only when there are changes, and leaves the modified flag as it was.
            if (_modified)
                doc.Save(_filepath);
        }

        //-- save to _filepath
        public void Save()
        {
            // Save() is the overload that clears the flag, so later saves skip writing until
            // something changes again.
            if (_filepath == null)
                throw new XmlSettingsException("Settings file not specified");

            if (_modified)
            {
                doc.Save(_filepath);
                _modified = false;
            }
        }

        //-- save to _filepath
        public void Save(bool forceSave)
        {
            // Marking the document modified makes Save() write it even when nothing changed.
            if (forceSave)
                _modified = true;

            Save();
        }

        //-- load from _filepath
        public void Load()
        {
            // A missing file leaves the current document untouched.
            if (File.Exists(_filepath))
            {
                doc.Load( _filepath); 
            }
        }

        //-- class data
        private string _filepath                  = null;
        /// <summary>
        /// The DOM that every path lookup and change works on.
        /// </summary>
        private XmlDocument	doc                   = null;
        /// <summary>
        /// Root element found by SelectRoot. The first read or write fills it in.
        /// </summary>
        private XmlNode _root                     = null;
        private bool	_autoSave                 = true; 
        private bool    _autoLoad                 = true;
        /// <summary>
        /// True once the DOM differs from the file. Every save and autoload decision depends on it.
        /// </summary>
        private bool    _modified                 = false;
        /// <summary>
        /// Created with each instance and released only by Dispose.
        /// </summary>
        private AcquitySettingsLock _lock         = new AcquitySettingsLock();

        //-- ctor that loads file if found
        public XmlSettings(string filepath)
        {
            //-- create Xml DOM object
            doc = new XmlDocument();
            // A null resolver keeps loads from fetching external DTDs or entities.
            doc.XmlResolver = null;

            _filepath           = filepath;

            // A missing file leaves an empty document. The first read or write then creates its
            // root.
            if (File.Exists(_filepath))
            {
                //-- load Xml file into DOM
                doc.Load(_filepath);
            }
        }

        /// <summary>
        /// A supplied document counts as modified, so the first Save writes it. Save() throws until
        /// Filepath is set or Save(string) is used.
        /// </summary>
        public XmlSettings(XmlDocument xmldoc)
        {
            if (xmldoc == null)
                throw new ArgumentNullException();

            _modified = true;

            //-- create Xml DOM object
            doc = xmldoc;
        }

        /// <summary>
        /// For "/Config/Net/Port" the root name is "Config". An empty document gets a declaration
        /// plus a &lt;Config&gt; element and is saved if AutoSave is on.
        /// </summary>
        private void SelectRoot(string path)
        {
            //-- get the root from the path
            string root = GetRootFromPath(path);

            if (doc.DocumentElement == null)
            {
                XmlDeclaration xmldecl;         //-- docment declaration
                XmlElement roote;               //-- root element

                //-- create application settings Xml Declaration
                xmldecl = doc.CreateXmlDeclaration("1.0", Encoding.UTF8.HeaderName, null);
                doc.AppendChild( xmldecl);
               
                //-- create default Root element
                roote = doc.CreateElement( root);
                doc.AppendChild( roote);

                _modified = true;
                if (AutoSave)
                    Save();
            }

            //-- find the specified root element
            _root = doc.DocumentElement.SelectSingleNode("/" + root);

            // An existing document whose root element has another name makes every path that
            // starts with this name fail here.
            if (_root == null)
                throw new XmlSettingsException(String.Format("Unable to select root /{0} in Xml {1}", root, doc.InnerXml));
        }

        /// <summary>
        /// Returns the first non-empty segment, or null when the path has none, such as "/" or "".
        /// </summary>
        private string GetRootFromPath(string path)
        {
            string root = null;

            foreach (string element in path.Split('/'))
            {
                if (!String.IsNullOrEmpty(element))
                {
                    root = element;
                    break;
                }
            }

            return root;
        }

        /// <summary>
        /// An empty path is ignored. Otherwise the element chain is created as needed and its text
        /// replaced.
        /// </summary>
        public void SetSetting(string xpath, string value)
        {
            //-- abort if path not specified
            if (String.IsNullOrEmpty(xpath))
                return;

            //-- validate root node exists, if not will be created
            if (_root == null)
            {
                SelectRoot(xpath);
            }

            XmlNode node = SelectNode(xpath);
            // Only a real change of text sets the modified flag, so writing the same value again
            // triggers no save.
            if (node.InnerText.CompareTo(value) != 0)
                _modified = true;
            node.InnerText = value;
            if (AutoSave)
                Save();
        }


        /// <summary>
        /// Returns the element's text, first writing the default when the element does not exist.
        /// An existing empty element returns "" rather than the default.
        /// </summary>
        public string GetSetting(string xpath,string defaultValue)
        {
            //-- if the file was not found, create it
            if (!File.Exists(_filepath))
            {
                // For a new file this creates the root in memory and, with AutoSave, writes it, so
                // the reload below finds a file.
                SelectRoot(xpath);
            }

            if (_autoLoad)
            {
                // Skipping the reload while there are unsaved changes keeps them from being
                // replaced by the disk copy.
                if (!_modified)
                {
                    doc.Load(_filepath);
                }
            }

            //-- shadow current Xpath by getting its value if it exists
            XmlNode node = doc.SelectSingleNode(xpath);
            // The first lookup only tests whether the node existed. SelectNode then creates any
            // missing elements and returns the leaf.
            XmlNode targetNode = SelectNode(xpath);

            if (node == null)
            {
                _modified = true;
                targetNode.InnerText = defaultValue;

                if (AutoSave)
                    Save();
            }

            return targetNode.InnerText;
        }

        /// <summary>
        /// Walks the path one segment at a time, evaluating "/Config", then "/Config/Net", and so
        /// on. Found elements are used as they are, and missing ones are created under the previous
        /// node. For "/Config/Net/Port" with only Config present, it adds Net and then Port and
        /// returns Port.
        /// </summary>
        private XmlNode SelectNode(string xpath)
        {
            string[] nodes = xpath.Split('/');
            string current = null;
            XmlNode node = null;

            //-- find or create root
            if (_root == null)
            {
                SelectRoot(xpath);
            }

            XmlNode startNode = doc.DocumentElement;

            //-- find or create last element
            foreach (string element in nodes)
            {
                // Skips the empty segments produced by a leading, trailing or doubled slash.
                if ((element == null) || (element.Length == 0))
                    continue;

                current = current + "/" + element;

                //-- shadow change by retrieving current node
                XmlNode workingNode = startNode.SelectSingleNode(current);
                if (workingNode == null)
                {
                    _modified = true;
                    XmlElement newElement = CreateElement(element);
                    // A new element is attached only under an existing parent. Without one it
                    // stays detached and node remains null.
                    if (node != null)
                        node = node.AppendChild(newElement);
                }
                else
                    node = workingNode;
            }

            return node;
        }

        /// <summary>
        /// Runs a raw XPath query with no element creation and no reload.
        /// </summary>
        public XmlNodeList SelectNodes(string xpath)
        {
            if (doc == null)
                return null;

            return doc.SelectNodes(xpath);
        }

        /// <summary>
        /// Resolves or creates the context path, then adds a new child element with the given name
        /// and returns it, or null if there is no document or no context node.
        /// </summary>
        public XmlNode AppendNode(String xpath, String element)
        {
            if (doc == null)
                return null;

            XmlNode node = SelectNode(xpath);                   //-- context node of xpath

            if (node == null)
                return null;

            XmlElement newElement = CreateElement(element);		//-- new element to create

            if (newElement == null)
                return null;

            node.AppendChild(newElement);

            return newElement;
        }

        /// <summary>
        /// Each match is emptied of children and attributes, then detached. Only detached matches
        /// set the modified flag.
        /// </summary>
        public void DeleteNodes(String xpath)
        {
            XmlNodeList list = doc.SelectNodes(xpath);

            foreach (XmlNode node in list)
            {
                node.RemoveAll();
                if (node.ParentNode != null)
                {
                    node.ParentNode.RemoveChild(node);
                    _modified = true;
                }
            }
        }

        /// <summary>
        /// Creates an element owned by this document but not yet attached, ready to pass to
        /// AppendChild.
        /// </summary>
        public XmlElement CreateElement(String element)
        {
            return doc.CreateElement(element);
        }

        /// <summary>
        /// Releases only the lock. Unsaved changes are not written.
        /// </summary>
        public void Dispose()
        {
            _lock.Dispose();
        }
    }

    /// <summary>
    /// Standard exception constructors, including the serialization constructor so the exception
    /// can cross serialization boundaries.
    /// </summary>
    [Serializable]
    public class XmlSettingsException : ApplicationException
    {
        public XmlSettingsException() { }
        public XmlSettingsException( string message ) : base( message ) { }
        public XmlSettingsException( string message, System.Exception inner ) : base ( message, inner) { }

        protected XmlSettingsException( 
            System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext context )
            : base( info, context ) { }
    }
}
