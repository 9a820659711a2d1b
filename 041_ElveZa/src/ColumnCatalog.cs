/*
 * Keeps a column library as one XML document, read from a file in the settings directory. The file
 * is first written from an embedded resource when it is absent or when factory defaults are asked
 * for. Most lookup and edit methods load the document on first use and query it with XPath. They
 * wrap matched Column elements in ColumnType objects that read and write those same in-memory
 * nodes. Edits stay in memory until Save writes the file and raises the changed event on every
 * catalog created through Make. ColumnTypeEnum walks the Column elements for foreach.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Xml;
using System.IO;
using System.Text;
using System.Collections.Generic;


namespace ElveZa 
{
	public class ColumnCatalog : IColumnLibrary, IEnumerable<ColumnType>, IDisposable
	{
		public delegate void ColumnCatalogChangedEventHandler(object sender, System.EventArgs e);
		public event ColumnCatalogChangedEventHandler ColumnCatalogChanged;

		/// <summary>
		/// A constant for the type string of the column type value representing no column.
		/// </summary>
		public const string ColumnType_None = "None";

		//
		// Static variables
		//

		private static int lastInstance = 0;
		/// <summary>
		/// Registry of catalogs created by Make, keyed by their instance number. OnChanged walks it
		/// so that subscribers of every registered catalog hear about a save, and Dispose removes
		/// the entry. Catalogs built with the public constructor keep instance 0 and are never
		/// added.
		/// </summary>
		private static Hashtable instances = new Hashtable();

		//
		// Static properties
		//

		/// <summary>
		/// Encloses the column name in square brackets.
		/// </summary>
		/// <param name="name">A column name</param>
		/// <returns>The column name prefixed by an open square bracket
		/// and suffixed by a close square bracket.</returns>
		public static string BracketedName(string name)
		{
			// For example, "Default" becomes "[Default]".
			return string.Format("[{0}]", name);
		}

		/// <summary>
		/// Uses the localized resource text, while the Invariant twins below use fixed English
		/// words.
		/// </summary>
		public static string DefaultColumnName
		{
			get
			{
				return BracketedName(Resources.GetString("Col_Default"));
			}
		}

		public static string NewColumnName
		{
			get
			{
				return BracketedName(Resources.GetString("New"));
			}
		}

		public static string DefaultColumnNameInvariant
		{
			get
			{
				return BracketedName("Default");
			}
		}

		public static string NewColumnNameInvariant
		{
			get
			{
				return BracketedName("New");
			}
		}

		//
		// Instance variables
		//

		private bool isLoaded = false;
		private XmlDocument xml = new XmlDocument();

		/// <summary>
		/// Zero means the catalog was not created through Make, so it is not in the registry.
		/// </summary>
		private int instance = 0;

		public ColumnCatalog()
		{
		}

		//
		// Static methods
		//

		public static ColumnCatalog Make()
		{
			ColumnCatalog cat = new ColumnCatalog();
			// Pre-increment gives the first registered catalog the number 1, which leaves 0 free
			// to mean "unregistered".
			cat.instance = ++lastInstance;
			instances[cat.instance] = cat;
			return cat;
		}

		//
		// Instance properties
		//

		public bool IsLoaded
		{
			get { return isLoaded; }
		}

		public XmlDocument Xml
		{
			get { return xml; }
		}

		//
		// Instance methods
		//

		protected virtual void OnChanged()
		{
			// The saving catalog is passed as sender, so subscribers on other catalogs can tell
			// which one wrote the file.
			foreach (ColumnCatalog cat in instances.Values) {
				if (cat.ColumnCatalogChanged != null) {
					cat.ColumnCatalogChanged(this, EventArgs.Empty);
				}
			}
		}

		public void Load(bool factoryDefaults)
		{
			using (new ColumnCatalogAccess()) {
				// With factoryDefaults true, the path lookup first overwrites the file with the
				// embedded copy, so earlier saved edits are lost before the load.
				xml.Load(GetColumnLibraryPath(factoryDefaults));
				isLoaded = true;
			}
		}

		public void Save()
		{
			using (new ColumnCatalogAccess()) {
				xml.Save(GetColumnLibraryPath(false));
			}

			// Raised only after the access scope has been disposed.
			OnChanged();
		}

		public static string GetColumnLibraryPath(bool factoryDefaults)
		{
			// The file name is joined with a backslash separator.
			string path = string.Format("{0}\\ColumnLibrary.xml", AcquitySettings.SettingsDirectory);

			// copy new xml if not found or forced new
			if (!File.Exists(path) || factoryDefaults) {
				// Loads the assembly that carries the default library as an embedded resource.
				Assembly asm = AcquitySettings.LoadWithPartialName(CompanyBrand.AssemblyPrefix + "AutoMethodTransition");
				Stream source = asm.GetManifestResourceStream("ElveZa.ColumnLibrary.xml");
				int buffSize = 10000;
				FileStream target = File.Create(path);
				byte[] buffer = new byte[buffSize];
				// Copies in 10000-byte chunks until Read returns 0. For example, a 25000-byte
				// resource is written as 10000, 10000 and then 5000 bytes.
				int count = source.Read(buffer, 0, buffSize);
				target.Write(buffer, 0, count);
				while ((count = source.Read(buffer, 0, buffSize)) > 0) target.Write(buffer, 0, count);
				target.Close();
			}

			return path;
		}

		/// <summary>
		/// Returns null when a column with this name already exists. The check is case-insensitive
		/// and also matches localized names of permanent columns. Otherwise it inserts a new
		/// element at the head of the list, copies physical defaults from the default column,
		/// saves, and returns the new GUID.
		/// </summary>
		public string AddColumn(string name, string partNumber, string columnType)
		{
			// The name is escaped before both the lookup and the store, so the stored text holds
			// the entity text. For example, Lab's becomes Lab&apos;s.
			name = MakeQuotable(name);
			ColumnType col = GetColumnByName(name, false);
			if (col != null) return null;

			col = ColumnType.CreateNewColumn(this);
			col.Name = name;
			col.Type = columnType;

			ColumnType defCol = GetColumnByName("Col_Default", false);
			if (defCol != null) {
				// A null part number takes the vendor from the default column. Any non-null value,
				// even an empty one, sets the vendor to Talrelor.
				col.Vendor = (partNumber != null) ? "Talrelor" : defCol.Vendor;

				// Both null and empty become an empty PartNumber element.
				col.PartNumber = string.IsNullOrEmpty(partNumber) ? "" : partNumber;

				col.Length = defCol.Length;
				col.Diameter = defCol.Diameter;
				col.VoidPercent = defCol.VoidPercent;
				col.ParticleSize = defCol.ParticleSize;

				col.MaxPressure = defCol.MaxPressure;
				col.HighPressureAlarm = defCol.HighPressureAlarm;
			}

			Save();

			return col.ID;
		}

		/// <summary>
		/// Turns quotes into entity text so the value can sit inside a single-quoted XPath literal.
		/// Stored names carry the same text, so the comparisons match, and null passes through as
		/// null.
		/// </summary>
		private string MakeQuotable(string s)
		{
			if (s != null) {
				s = s.Replace("'", "&apos;"); //single-quote and apostrophe
				s = s.Replace("\"", "&quot;"); //double-quote
			}
			return s;
		}

		public bool RemoveColumn(string name)
		{
			// Matches the stored Name exactly and case-sensitively, and removes only the first
			// match. It returns false without saving when nothing matches.
			if (!isLoaded) Load(false);

			XmlNode columns = xml.SelectSingleNode("//Columns");
			XmlNode column = xml.SelectSingleNode(string.Format("//Columns/Column[Name='{0}']", MakeQuotable(name)));

			if (column != null) {
				columns.RemoveChild(column);
				Save();
				return true;
			}

			return false;
		}

		public ColumnType GetColumnById(string guid)
		{
			if (!isLoaded) Load(false);

			if (!string.IsNullOrEmpty(guid)) {
				// The GUID text goes into the XPath unescaped. An empty or null argument skips the
				// query and returns null.
				XmlElement el = xml.SelectSingleNode(string.Format("//Columns/Column[ID='{0}']", guid)) as XmlElement;
				if (el != null) return new ColumnType(this, el);
			}

			return null;
		}


		public List<ColumnType> GetColumnsByPartNumber(string pn)
		{
			if (!isLoaded) Load(false);

			if (!string.IsNullOrEmpty(pn)) {
				string spn = pn.ToLower();
				// translate lowercases only ASCII A–Z in the stored value, while the input goes
				// through ToLower. When nothing matches, an empty list comes back. Null is
				// returned only for a null or empty part number.
				XmlNodeList nodes = xml.SelectNodes(string.Format("//Columns/Column[translate(PartNumber, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') = '{0}']", MakeQuotable(spn)));

				if (nodes != null) {
					List<ColumnType> cols = new List<ColumnType>();
					foreach (XmlNode node in nodes) {
						cols.Add(new ColumnType(this, node as XmlElement));
					}
					return cols;
				}
			}

			return null;
		}

		/// <summary>
		/// Tries four things in order. First, an exact or ASCII case-insensitive match on the
		/// stored Name. Second, for names starting "Col_", a match on that resource's localized
		/// text. Third, a scan of permanent columns comparing LocalName. If all fail, it returns
		/// null.
		/// </summary>
		public ColumnType GetColumnByName(string name, bool caseSensitive)
		{
			if (!isLoaded) Load(false);

			if (!string.IsNullOrEmpty(name)) {
				XmlElement el;
				string localized = null;
				if (name.StartsWith("Col_")) localized = Resources.GetString(name);
				string uc = name.ToLower();
				if (caseSensitive) {
					el = xml.SelectSingleNode(string.Format("//Columns/Column[Name='{0}']", MakeQuotable(name))) as XmlElement;
				} else {
					el = xml.SelectSingleNode(string.Format("//Columns/Column[translate(Name, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') = '{0}']", MakeQuotable(uc))) as XmlElement;
				}
				if (el == null) el = xml.SelectSingleNode(string.Format("//Columns/Column[Name='{0}']", MakeQuotable(localized))) as XmlElement;
				if (el == null) {
					// The full enumeration runs only when both XPath lookups miss, and it
					// considers permanent columns only.
					foreach (ColumnType c in this) {
						if (c.Permanent && caseSensitive && (c.LocalName == name)) return c;
						if (c.Permanent && !caseSensitive && (c.LocalName.ToUpper() == name.ToUpper())) return c;
					}
				}
				if (el != null) return new ColumnType(this, el);
			}

			return null;
		}

		/// <summary>
		/// List column names for enabled columns of specified or all types.
		/// </summary>
		/// <param name="ColumnType">Column type to filter results. When "All", return enabled columns of all types. Otherwise return enabled columns of the specified type.</param>
		/// <returns>Array of column names.</returns>
		public string[] GetColumnNamesByType(string ColumnType)
		{
			// "All" is a literal keyword here. Any other value must equal the stored Type exactly,
			// and disabled columns are skipped. Names come back in document order as LocalName, so
			// permanent columns appear localized.
			if (!isLoaded) Load(false);


			string cType = ColumnType;
			ArrayList names = new ArrayList(100);

			foreach (ColumnType col in this) {
				if (!col.Enabled) continue;
				if ((cType == "All") || (cType == col.Type ))
					names.Add(col.LocalName);
			}

			string[] results = new string[names.Count];
			for (int i = 0; i < results.Length; ++i) results[i] = (string)names[i];
			return results;
		}

		public string GetColumnNameById(string guid)
		{
			if (!isLoaded) Load(false);

			// Returns the raw element text, so escaped quotes stay as entity text, unlike the Name
			// property.
			XmlElement el = xml.SelectSingleNode(string.Format("//Columns/Column[ID='{0}']/Name", guid)) as XmlElement;
			if (el != null) return el.InnerText;

			return null;
		}

		public string GetColumnXMLByName(string ColumnName)
		{
			if (!isLoaded) Load(false);

			ColumnType column = GetColumnByName(ColumnName, false);
			if (column != null) return GetColumnXMLById(column.ID);


			return null;
		}

		public string GetColumnXMLById(string guid)
		{
			string ColumnXml = null;

			if (!isLoaded) Load(false);

			// Returns the whole Column element's markup, attributes included, or null when the ID
			// is unknown.
			XmlElement el = xml.SelectSingleNode(string.Format("//Columns/Column[ID='{0}']", guid)) as XmlElement;

			if (el != null) ColumnXml = el.OuterXml;

			return ColumnXml;
		}

		/// <summary>
		/// Parses the given markup. A null guid takes the ID from that markup. A known ID has its
		/// children replaced, and an unknown ID appends the column. Any exception, such as
		/// malformed XML or a missing ID element, ends in false.
		/// </summary>
		public bool SetColumnXMLById(string guid, string ColumnXml)
		{
			try {
				if (!isLoaded) Load(false);

				XmlDocument xdoc = new XmlDocument();
				xdoc.LoadXml(ColumnXml);

				if (!string.IsNullOrEmpty(xdoc.InnerXml)) {
					// in case no ID was passed in, use the one in the xml
					if (guid == null) guid = xdoc.DocumentElement["ID"].InnerText;

					XmlElement this_xml = xml.SelectSingleNode(string.Format("//Columns/Column[ID='{0}']", guid)) as XmlElement;

					if (this_xml != null) {
						xdoc.DocumentElement["ID"].InnerText = guid;
						// Only the children are replaced, so the existing element keeps its own
						// attributes, such as permanent. The incoming element's attributes are
						// dropped.
						this_xml.InnerXml = xdoc.DocumentElement.InnerXml;
						Save();
						return true;
					} else {
						XmlElement columns = xml.SelectSingleNode("//Columns") as XmlElement;
						if (columns != null) {
							// An unknown ID appends the column as given, ID included, and
							// reports true once it is saved.
							XmlDocumentFragment frag = xml.CreateDocumentFragment();
							// The fragment reparses the markup inside this document, because a
							// node owned by the parsed document cannot be appended here directly.
							frag.InnerXml = xdoc.DocumentElement.OuterXml;
							columns.AppendChild(frag);
							Save();
							return true;
						}
					}
				}
			} catch (Exception) {
			}

			return false;
		}

		public string GetColumnNameByXML(string xml)
		{
			try {
				if (!isLoaded) Load(false);

				if (!string.IsNullOrEmpty(xml)) {
					XmlDocument xdoc = new XmlDocument();
					// The parameter shadows the xml field, so the catalog document is reached only
					// through GetColumnById.
					xdoc.LoadXml(xml);

					// Takes the first Column/ID anywhere in the given markup.
					XmlElement id = xdoc.SelectSingleNode("//Column/ID") as XmlElement;

					if (id != null) {
						string guid = id.InnerText;
						ColumnType column = GetColumnById(guid);
						if (column != null)
							return column.LocalName;
					}
				}
			} catch (Exception) {
			}

			return null;
		}

		#region IEnumerable Implementation

		public IEnumerator<ColumnType> GetEnumerator()
		{
			// This does not call Load, so foreach over an unloaded catalog sees no columns. The
			// methods here that enumerate load first.
			return new ColumnTypeEnum(this, Xml);
		}

		// Explicit interface implemenation
		IEnumerator IEnumerable.GetEnumerator()
		{
			//Calls the GetEnumerator method defined above.
			return new ColumnTypeEnum(this, Xml);
		}

		#endregion

		#region IDisposable Implementation

		public void Dispose()
		{
			// Dispose writes the document back only when it has been loaded.
			if (isLoaded) Save();
			// Save runs before unregistering, so this catalog's own subscribers still get the
			// changed event.
			if (instance > 0) instances.Remove(instance);
		}

		#endregion
	}

	/// <summary>
	/// A cursor over the Column elements selected when the enumerator is built. Each Current call
	/// builds a fresh ColumnType over the element at the cursor.
	/// </summary>
	class ColumnTypeEnum : IEnumerator<ColumnType>
	{
		private XmlDocument xml;
		private XmlNodeList Columns;
		private ColumnCatalog catalog;
		private int position = -1;

		//Constructors
		public ColumnTypeEnum(ColumnCatalog cat, XmlDocument _xml)
		{
			catalog = cat;
			xml = _xml;
			Columns = xml.SelectNodes("//Columns/Column");
		}

		// Current is the body of the foreach loop
		public ColumnType Current
		{
			get
			{
				// Outside the valid range, Current returns null instead of throwing.
				if ((position >= 0) && (position < Columns.Count)) {
					XmlElement el = Columns.Item(position) as XmlElement;
					if (el != null) return new ColumnType(catalog, el);
				}

				return null;
			}
		}

		public void Dispose()
		{
		}

		object IEnumerator.Current
		{
			get { return Current; }
		}

		// Called first in while loop
		public bool MoveNext()
		{
			// With two columns, MoveNext goes -1 to 0 (true), 1 (true), then 2, which is reset to
			// -1 (false). Another call would start over at 0.
			if ((++position) >= Columns.Count) position = -1; // if 1 too big, set to -1 (stop)
			return ((position >= 0) && (position < Columns.Count));
		}

		// called in response to a modification of the collection
		public void Reset()
		{
			position = -1;
		}
	}
}
