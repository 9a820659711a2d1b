using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;
using System.Collections;
using System.Text;
using System.Threading;
using System.Reflection;

namespace ElveZa
{
	public class ColumnCatalog : IColumnLibrary, System.Collections.Generic.IEnumerable<ColumnType>, IDisposable
	{
		public delegate void ColumnCatalogChangedEventHandler(Object sender, EventArgs e);
		public event ColumnCatalogChangedEventHandler ColumnCatalogChanged;

		/// <summary>
		/// invariant value for the ColumnType key to specify no column
		/// </summary>
		public const string ColumnType_None = "None";


		private bool isLoaded = false;

		public bool IsLoaded
		{
			get { return isLoaded; }
		}

		/// <summary>
		/// Internal storage of the column catalog
		/// </summary>
		private XmlDocument xml = new XmlDocument();
		public XmlDocument Xml
		{
            get 
            { 
                return xml; 
            }
		}

		/// <summary>
		/// Gives each catalog a distinct instance number starting at 1 and records it in the shared
		/// table that OnChanged walks. Dispose removes it again.
		/// </summary>
		public static ColumnCatalog Make()
		{
			ColumnCatalog cat = new ColumnCatalog();
			cat.instance = ++lastInstance;
			instances[cat.instance] = cat;
			return cat;
		}

		private static int lastInstance = 0;
		private static Hashtable instances = new Hashtable();
		private int instance = 0;

		/// <summary>
		/// Raises ColumnCatalogChanged on every live catalog created by Make, not only this one,
		/// with this catalog as the sender. A catalog built with the constructor has instance 0 and
		/// is never registered, so it does not hear about changes, not even its own saves.
		/// </summary>
		protected virtual void OnChanged()
		{
			foreach(DictionaryEntry d in instances)
			{
				ColumnCatalog cat = (ColumnCatalog)d.Value;
				if (cat.ColumnCatalogChanged != null)
				{
					cat.ColumnCatalogChanged(this, EventArgs.Empty);
				}
			}
		}
		/// <summary>
		/// Load column catalog from file
		/// </summary>
		/// <param name="factoryDefaults">Specifies that the inbuilt factory defaults file should be loaded.</param>
		public void Load(bool factoryDefaults)
		{
			// Holds the named mutex for the whole read so no other holder is writing the file at
			// the same time.
			using(ColumnCatalogAccess access = new ColumnCatalogAccess())
			{
				xml.Load(GetColumnLibraryPath(factoryDefaults));
				isLoaded = true;
			}
		}

		/// <summary>
		/// Save column catalog to file
		/// </summary>
		public void Save()
		{
			// The change event is raised only after the mutex has been released, so handlers that
			// reload the catalog do not block on this save.
			using(ColumnCatalogAccess access = new ColumnCatalogAccess())
			{
				xml.Save(GetColumnLibraryPath(false));
			}
			OnChanged();
		}

		/// <summary>
		/// Get full path for local file containing column catalog
		/// </summary>
		/// <param name="factoryDefaults">Specifies that the inbuilt factory defaults file path should be used.</param>
		/// <returns>Column catalog local file full path.</returns>
		public static string GetColumnLibraryPath(bool factoryDefaults)
		{
			string filepath = String.Format("{0}\\ColumnLibrary.xml", AcquitySettings.SettingsDirectory);
			if( !File.Exists(filepath) || factoryDefaults)
			{
                Assembly a = AcquitySettings.LoadWithPartialName("ElveZa.AutoMethodTransition");
				Stream inStream = a.GetManifestResourceStream(
					"ElveZa.ColumnLibrary.xml");

				// Copies the resource in chunks of up to 10000 bytes. The loop ends when Read
				// returns 0, so files larger than one buffer are copied whole.
				int bytes = 10000;
				FileStream outFile = File.Create(filepath);
				byte[] buffer = new byte[bytes];
				int length;
				length = inStream.Read(buffer, 0, bytes);
				outFile.Write(buffer, 0, length);
				while(length > 0)
				{
					length = inStream.Read(buffer, 0, bytes);
					if (length > 0) outFile.Write(buffer, 0, length);
				}
				outFile.Close();
			}
			return filepath;
		}

		/// <summary>
		/// Add a column record to the column catalog - copy the defaults from the row called "Col_Default".
		/// If a column already exists with the given name (case insensitive), then no column will be added.
		/// A column sucessfully sdded to the catalog must have a name which is unique among all columns in the catalog.
		/// </summary>
		/// <param name="name">Column name (must not be null).  Should be unique among all columns in catalog.</param>
        /// <param name="partNumber">If null the vendor of the default column is used; if null or empty the part number is left empty.</param>
		/// <returns>The ID of the newly added column or null if operation failed.</returns>
		public string AddColumn(string name, string partNumber, string columnType)
		{
			// Quotes are replaced by entities so the name can be placed inside the quoted XPath
			// literals used by the lookups. The same escaped form is what gets stored.
			name = MakeQuotable(name);

			ColumnType col = GetColumnByName(name, false);

			if (col != null)
				return null;

			col = ColumnType.CreateNewColumn(this);
			col.Name = name;
			col.Type = columnType;

			ColumnType defaultcol = GetColumnByName("Col_Default", false);
			// When there is no "Col_Default" row, the size and pressure fields keep their empty
			// elements, and their numeric getters return 0.
			if (defaultcol != null)
			{
                // Any non-null part number, including an empty one, sets the vendor to the fixed
                // company name. Only a null part number takes the vendor from the default column.
                col.Vendor = partNumber != null ? "Talrelor" : defaultcol.Vendor;
				col.PartNumber = string.IsNullOrEmpty(partNumber) ? "" : partNumber;
				col.Length = defaultcol.Length;
				col.Diameter = defaultcol.Diameter;
				col.VoidPercent = defaultcol.VoidPercent;
				col.ParticleSize = defaultcol.ParticleSize;
				col.MaxPressure = defaultcol.MaxPressure;
				col.HighPressureAlarm = defaultcol.HighPressureAlarm;
			}

			Save();

			return col.ID;
		}

		/// <summary>
		/// Leaves null unchanged. Only apostrophes and double quotes are replaced.
		/// </summary>
		private string MakeQuotable(string s)
		{
			if (s != null)
			{
				s = s.Replace("'", "&apos;");
				s = s.Replace("\"", "&quot;");
			}
			return s;
		}
		/// <summary>
		/// Remove a column record from the column catalog.  If the given column name does not exist then nothing happens.
		/// </summary>
		/// <param name="name">The name of the column to remove.</param>
		/// <returns>True if removed or false otherwise.</returns>
		public bool RemoveColumn(string name)
		{
			if (!isLoaded)
				Load(false);

			// The Name test here is case-sensitive, unlike AddColumn's duplicate check. The file
			// is saved and listeners are notified only when a column was actually removed.
			XmlNode cols = xml.SelectSingleNode("//Columns");
			XmlNode col = xml.SelectSingleNode(string.Format("//Columns/Column[Name='{0}']", MakeQuotable(name)));

			if (col != null)
			{
				cols.RemoveChild(col);
				Save();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Get Column details for the specified Column ID.
		/// </summary>
		/// <param name="guid">The ID of the column to search for.</param>
		/// <returns>ColumnType object representing given column.</returns>
		public ColumnType GetColumnById(string guid)
		{
			if (!isLoaded)
				Load(false);

			if (!string.IsNullOrEmpty(guid))
			{
				XmlElement colxml = xml.SelectSingleNode(string.Format("//Columns/Column[ID='{0}']", guid)) as XmlElement;
				if (colxml != null)
					return new ColumnType(this, colxml);
			}
			return null;
		}

		/// <summary>
		/// Get Column details for the specified Column part number.
		/// </summary>
		/// <param name="pn">The part number of the columns to search for (case insensitive).</param>
		/// <returns>List of ColumnType objects representing the matching columns.</returns>
		public List<ColumnType> GetColumnsByPartNumber(string pn)
		{
			if (!isLoaded)
				Load(false);

			if (!string.IsNullOrEmpty(pn))
			{
				string pnl = pn.ToLower();

				XmlNodeList nodes = xml.SelectNodes(string.Format("//Columns/Column[translate(PartNumber, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') = '{0}']", MakeQuotable(pnl)));
				if (nodes != null)
				{
					List<ColumnType> cols = new List<ColumnType>();
					foreach(XmlNode colxml in nodes)
						cols.Add(new ColumnType(this, colxml as XmlElement));
					return cols;
				}
			}

			return null;
		}
		/// <summary>
		/// Get Column details for the specified Column name.
		/// </summary>
		/// <param name="name">The name of the column to search for.</param>
		/// <param name="caseSensitive">If true the match is case sensitive.</param>
		/// <returns>ColumnType object representing given column.</returns>
		public ColumnType GetColumnByName(string name, bool caseSensitive)
		{
			if (!isLoaded)
				Load(false);

			if (!string.IsNullOrEmpty(name))
			{
				XmlElement colxml;
				string defaultXmlColumn = null;
				// Only names beginning with "Col_" are treated as resource keys. For all other
				// names defaultXmlColumn stays null.
				if (name.StartsWith("Col_"))
					defaultXmlColumn = Resources.GetString(name);

				string nl = name.ToLower();

				if (caseSensitive)
				{
					colxml = xml.SelectSingleNode(string.Format("//Columns/Column[Name='{0}']", MakeQuotable(name))) as XmlElement;
				}
				else
				{
					// translate folds only the ASCII letters A to Z, so non-ASCII letters still
					// have to match case exactly.
					colxml = xml.SelectSingleNode(string.Format("//Columns/Column[translate(Name, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') = '{0}']", MakeQuotable(nl))) as XmlElement;
				}

				// if didn't find a match by the name specified and the name was actually a translation key for the default columns then try again
				if (colxml == null)
				{
					colxml = xml.SelectSingleNode(string.Format("//Columns/Column[Name='{0}']", MakeQuotable(defaultXmlColumn))) as XmlElement;
				}

				// if it didn't find the column but the given name was for a permanent column then try to find the column
				// by name in the given locale
				if (colxml == null)
				{
					// This is a full scan that builds a ColumnType for every column. It only runs
					// when both XPath lookups fail.
					foreach(ColumnType col in this)
					{
						if( col.Permanent && caseSensitive && col.LocalName == name)
							return col;
						if( col.Permanent && !caseSensitive && col.LocalName.ToUpper() == name.ToUpper())
							return col;
					}
				}

				if (colxml != null)
					return new ColumnType(this, colxml);
			}
			return null;
		}

		/// <summary>
		/// Extract the column names only for a specified column type.
		/// </summary>
		/// <param name="ColumnType">Type of column to search in for columns.</param>
		/// <returns>Array of column names</returns>
		public string[] GetColumnNamesByType(string ColumnType)
		{
			if (!isLoaded)
				Load(false);

			string type = ColumnType;
			ArrayList list = new ArrayList(100);

			// add names to the list, for each column in the column library if the column is enabled
			// and the type matches then add it
			foreach (ColumnType col in this)
			{
				if (col.Enabled && (type == "All" || type == col.Type))
				{
					list.Add(col.LocalName);
				}
			}

			// convert to array of strings from arraylist
			string[] ret = new string[list.Count];
			for (int i = 0; i < ret.Length; i++)
				ret[i] = (string)list[i];

			return ret;
		}

		/// <summary>
		/// Returns the raw stored Name, not the localised LocalName.
		/// </summary>
		public string GetColumnNameById(string guid)
		{
			if (!isLoaded)
				Load(false);

			XmlElement colxml = xml.SelectSingleNode(string.Format("//Columns/Column[ID='{0}']/Name", guid)) as XmlElement;
			if (colxml != null)
				return colxml.InnerText;
			else return null;
		}
        /// <summary>
        /// Find an id for the column name (case insensitive) and then return the columns entry in xml format
        /// </summary>
        /// <param name="ColumnName">The name of the column to retrieve</param>
        /// <returns>The xml block representing the column, or null if it is not found</returns>
		public string GetColumnXMLByName(string ColumnName)
		{
			if (!isLoaded)
				Load(false);

			ColumnType ct = GetColumnByName(ColumnName, false);

			if (ct != null)
				return GetColumnXMLById(ct.ID);
            else
                return null;
        }
        /// <summary>
        /// Get the xml representation of the column with the specified column column id
        /// </summary>
        /// <param name="guid">The Column Id (case sensitive)</param>
        /// <returns>If found then this is an XML block else this is null</returns>
		public string GetColumnXMLById(string guid)
		{
			if (!isLoaded)
				Load(false);

			string val = null;

			XmlElement colxml = xml.SelectSingleNode(string.Format("//Columns/Column[ID='{0}']", guid)) as XmlElement;
			if (colxml != null)
				val = colxml.OuterXml;
			return val;
		}

		/// <summary>
		/// Take the XML in ColumnXml and update the Columns list to reflect the changes specified.
		/// </summary>
		/// <param name="guid">ID of column to update or null to find it in the xml block</param>
		/// <param name="ColumnXml">Column xml to update or add to columns list.</param>
		/// <returns>True if the column has been updated in or added to the column catalog, false on failure.</returns>
		public bool SetColumnXMLById(string guid, string ColumnXml)
		{
			try
			{
				if (!isLoaded)
					Load(false);

				XmlDocument doc = new XmlDocument();
				// With a null resolver, no external DTD or entity is fetched while the caller's
				// text is parsed.
				doc.XmlResolver = null;
				doc.LoadXml(ColumnXml);

				if (!string.IsNullOrEmpty(doc.InnerXml))
				{
					if (guid == null)
						guid = doc.DocumentElement["ID"].InnerText;

					XmlElement colxml = xml.SelectSingleNode(string.Format("//Columns/Column[ID='{0}']", guid)) as XmlElement;
					if (colxml != null)
					{
						// The ID inside the block is forced to the guid argument, so the stored
						// element keeps the ID it was found by even if the block carried another
						// one.
						doc.DocumentElement["ID"].InnerText = guid;
						// Only the children are replaced. The element's own attributes, such as
						// permanent and version, are kept.
						colxml.InnerXml = doc.DocumentElement.InnerXml;
						Save();
						return true;
					}
					else
					{
						XmlElement cols = xml.SelectSingleNode("//Columns") as XmlElement;
						if (cols != null)
						{
							XmlDocumentFragment c = xml.CreateDocumentFragment();
							c.InnerXml = doc.DocumentElement.OuterXml;
							cols.AppendChild(c);
							Save();
							return true;
						}
					}
				}
			}
			catch(Exception e) { }
			return false;
		}


		/// <summary>
		/// Take the whole XML text for the details of a COlumn and return the name for that column
		/// </summary>
		/// <param name="xml">xml to find name of column for</param>
		/// <returns>The column name, or null if can't find it.</returns>
		public string GetColumnNameByXML(string xml)
		{
			try
			{
				if (!isLoaded)
					Load(false);

				if (!string.IsNullOrEmpty(xml))
				{
					XmlDocument doc = new XmlDocument();
					doc.XmlResolver = null;
					doc.LoadXml(xml);

					XmlElement colxml = doc.SelectSingleNode("//Column/ID") as XmlElement;
					if (colxml != null)
					{
						string id = colxml.InnerText;
						ColumnType ct = GetColumnById(id);
						if (ct != null)
							return ct.LocalName;
					}
				}
			}
			catch(Exception e) { }
			return null;
		}

		public IEnumerator<ColumnType> GetEnumerator()
		{
			return new ColumnTypeEnum(this, Xml);
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
            return new ColumnTypeEnum(this, Xml);
		}

		public void Dispose()
		{
			if (isLoaded)
				Save();
			if (instance > 0)
				instances.Remove(instance);
		}

		public static string BracketedName(string name)
		{
			return String.Format("[{0}]", name);
		}
		public static string DefaultColumnName
		{
			get { return ColumnCatalog.BracketedName(Resources.GetString("Col_Default")); }
		}
		public static string NewColumnName
		{
			get { return ColumnCatalog.BracketedName(Resources.GetString("New")); }
		}
		public static string DefaultColumnNameInvariant
		{
			get { return ColumnCatalog.BracketedName("Default"); }
		}
		public static string NewColumnNameInvariant
		{
			get { return ColumnCatalog.BracketedName("New"); }
		}
	}

	class ColumnTypeEnum : IEnumerator<ColumnType>
	{
		private XmlDocument xml;
		private XmlNodeList Columns;
		private ColumnCatalog catalog;
		private int position = -1;

		public ColumnTypeEnum(ColumnCatalog cat, XmlDocument _xml)
		{
            catalog = cat;
			xml = _xml;
			Columns = xml.SelectNodes("//Columns/Column");
		}

		#region IEnumerator members

		public ColumnType Current
		{
			get
			{
				if (position >= 0 && position < Columns.Count)
				{
					XmlElement col = Columns.Item(position) as XmlElement;
					if (col != null)
						return new ColumnType(catalog, col);
				}
				return null;
			}
		}
		public void Dispose()
		{
		}
		object IEnumerator.Current
		{
			get
			{
				return Current;
			}
		}

		/// <summary>
		/// After the last column the position drops back to -1, so one more call starts over at the
		/// first column. The node list is taken once in the constructor.
		/// </summary>
		public bool MoveNext()
		{
			position = ++position;
		
			if (position >= Columns.Count)
				position = -1;
			return (position >= 0 && position < Columns.Count);
		}

		public void Reset()
		{
			position = -1;
		}

		#endregion

	}

	/// <summary>
	/// Column type represents a Column and its Cataglog data (e.g. name, vendor etc) together with
	/// its storage and flush solvent settings.
	/// </summary>
	public class ColumnType
	{
		private ColumnCatalog catalog;
		private XmlElement xml = null;

        /// <summary>
        /// Create this object as a column to load or lookup from a column catalog.
        /// </summary>
        /// <param name="cat">The column catalog object</param>
        /// <param name="ColumnXml">The Xml associated with the column</param>
		public ColumnType(ColumnCatalog cat, XmlElement ColumnXml)
		{
			catalog = cat;
			xml = ColumnXml;
		}

        /// <summary>
        /// Create this object as a column to create or lookup from a column catalog.
        /// </summary>
        /// <param name="cat">The column catalog object</param>
		public ColumnType(ColumnCatalog cat)
		{
			catalog = cat;
		}

        /// <summary>
        /// Add a solvent xml sub-xml block
        /// </summary>
        /// <param name="cat">catalog that this is to be added to</param>
        /// <param name="solventXml">The solvent xml that currently exists</param>
        /// <param name="solventName">The channel that this new block is to be added for</param>
        /// <param name="comp">The composition of the column solvent channel</param>
        /// <param name="pos">The position of the solvent.</param>
		public static void AppendSolventXml(ColumnCatalog cat, XmlNode solventXml, string solventName, float comp, int pos)
		{
			XmlNode node = solventXml.AppendChild(cat.Xml.CreateElement(solventName));
			node.AppendChild(cat.Xml.CreateElement("Position"));
			node["Position"].InnerText = pos.ToString();
			node.AppendChild(cat.Xml.CreateElement("Percent"));
			node["Percent"].InnerText = comp.ToString("F1");
		}

        /// <summary>
        /// Add a flow xml sub-xml block to a solvent xml block.
        /// </summary>
        /// <param name="cat">catalog that this is to be added to</param>
        /// <param name="flowXml">The flow xml that currently exists</param>
        /// <param name="flowName">The name of the flow that this block refers to</param>
		public static void AppendFlowXml(ColumnCatalog cat, XmlNode flowXml, string flowName)
		{
			XmlNode fc = flowXml.AppendChild(cat.Xml.CreateElement(flowName));
			fc.AppendChild(cat.Xml.CreateElement("Enable"));
			fc["Enable"].InnerText = "true";
			XmlNode fcQuaternary = fc.AppendChild(cat.Xml.CreateElement("Quaternary"));
			ColumnType.AppendSolventXml(cat, fcQuaternary, "A", 100.0F, 1);
			ColumnType.AppendSolventXml(cat, fcQuaternary, "B", 0.0F, 1);
			ColumnType.AppendSolventXml(cat, fcQuaternary, "C", 0.0F, 1);
			ColumnType.AppendSolventXml(cat, fcQuaternary, "D", 0.0F, 1);
			fc.AppendChild(cat.Xml.CreateElement("FlowRate"));
			fc["FlowRate"].InnerText = "0.1";
			fc.AppendChild(cat.Xml.CreateElement("FlowRamp"));
			fc["FlowRamp"].InnerText = "1.0";
			fc.AppendChild(cat.Xml.CreateElement("DurationMode"));
			fc["DurationMode"].InnerText = FlowParameters.VolumeMode.ByTime.ToString("g");
			fc.AppendChild(cat.Xml.CreateElement("Volumes"));
			fc["Volumes"].InnerText = "1.0";
			fc.AppendChild(cat.Xml.CreateElement("Volume"));
			fc["Volume"].InnerText = "1.0";
			fc.AppendChild(cat.Xml.CreateElement("Time"));
			fc["Time"].InnerText = "1.0";
		}

		/// <summary>
		/// Create a new Column type inside a catalog, but only as a new column instance rather than an existing column.
		/// </summary>
		/// <param name="cat">The catalog that contains the new column.</param>
		/// <returns>A new column type ready to save via the catalog.Save method.</returns>
		public static ColumnType CreateNewColumn(ColumnCatalog cat)
		{
			ColumnType coltype = new ColumnType(cat);

			XmlElement col = cat.Xml.CreateElement("Column");
			XmlAttribute att = cat.Xml.CreateAttribute("version");
			att.Value = "1";
			col.SetAttributeNode(att);

			// Marked non-permanent, so LocalName for this column is always its stored Name.
			att = cat.Xml.CreateAttribute("permanent");
			att.Value = "false";
			col.SetAttributeNode(att);

			col.AppendChild(cat.Xml.CreateElement("ID"));
			col.AppendChild(cat.Xml.CreateElement("HasEcord"));
			col.AppendChild(cat.Xml.CreateElement("Name"));
			col.AppendChild(cat.Xml.CreateElement("Type"));
			col.AppendChild(cat.Xml.CreateElement("Enabled"));
			col.AppendChild(cat.Xml.CreateElement("Vendor"));
			col.AppendChild(cat.Xml.CreateElement("PartNumber"));
			col.AppendChild(cat.Xml.CreateElement("Length"));
			col.AppendChild(cat.Xml.CreateElement("Diameter"));
			col.AppendChild(cat.Xml.CreateElement("VoidPercent"));
			col.AppendChild(cat.Xml.CreateElement("ParticleSize"));
			col.AppendChild(cat.Xml.CreateElement("MaxPressure"));
			col.AppendChild(cat.Xml.CreateElement("HighPressureAlarm"));
			col.AppendChild(cat.Xml.CreateElement("Temperature"));
			col.AppendChild(cat.Xml.CreateElement("EnableTemperature"));
			col.AppendChild(cat.Xml.CreateElement("Comment"));
			col.AppendChild(cat.Xml.CreateElement("Detail"));

			// Storage and Flush each start enabled with 100% on channel A, 0% on B, C and D, all
			// at position 1, a flow of 0.1 and a ramp of 1.0, timed by duration.
			ColumnType.AppendFlowXml(cat, col, "Storage");
            ColumnType.AppendFlowXml(cat, col, "Flush");

			col["Enabled"].InnerText = "true";

			Guid g = System.Guid.NewGuid();
            
			string colid = g.ToString();
			col["ID"].InnerText = colid;
			// Every new column starts with HasEcord set to false.
			col["HasEcord"].InnerText = "false";			// must set to false

			XmlNode cols = cat.Xml.SelectSingleNode("//Columns");
			// The path starts with //, so it searches the whole catalog document for the current
			// first column.
			XmlNode firstColumn = cat.Xml.SelectSingleNode("(//Columns/Column)[1]");
			cols.InsertBefore(col, firstColumn);

			coltype.xml = col;			// finally initialise the column type

			return coltype;
		}

		// get the currently defined catalog data for this column

		public ColumnCatalog Catalog
		{
			get { return catalog; }
		}
		public string ID
		{
			get { return xml["ID"].InnerText; }
		}
		public bool HasEcord
		{
			get { return xml["HasEcord"].InnerText == "true"; }
			set { xml["HasEcord"].InnerText = value ? "true" : "false"; }
		}

		/// <summary>
		/// Returns true if this is one of the permanent columns in the column library, or false if it has been added by the user
		/// </summary>
		public bool Permanent
		{
			get
			{
				string att = xml.GetAttribute("permanent");
				return att == "true";
			}
		}

		/// <summary>
		/// Column name as stored in the column library
		/// </summary>
		public string Name
		{
			get
			{
				string val = xml["Name"].InnerText;
				val = val.Replace("&apos;", "'");
				return val;
			}
			set
			{
				string val = value.Replace("'", "&apos;");
				xml["Name"].InnerText = val;
			}
		}

		/// <summary>
		/// Column name in the UI (this is the same as the Name except for the permanent columns
		/// in the column library, whose local name is looked up from the string resources using
		/// the key "Col_xxxx")
		/// </summary>
		public string LocalName
		{
			get
			{
				string val = null;
				if( Permanent )
				{
					string defaultKey = this.Name;
					if (this.Name.StartsWith("Col_"))
						defaultKey = this.Name.Replace(' ', '_');
					else
						defaultKey = "Col_" + this.Name.Replace(' ', '_');
					val = Resources.GetString(defaultKey);
				}
				return val == null ? this.Name : val;
			}
		}

		/// <summary>
		/// Column type with respect to the UI
		/// </summary>
		public string Type
		{
			get { return xml["Type"].InnerText; }
			set { xml["Type"].InnerText = value; }
		}

		public bool Enabled
		{
			get { return xml["Enabled"].InnerText == "true"; }
			set { xml["Enabled"].InnerText = value ? "true" : "false"; }
		}
		public string Comment
		{
			get { return xml["Comment"].InnerText; }
			set { xml["Comment"].InnerText = value; }
		}
		/// <summary>
		/// Columns with a diameter of 0.1 or less use the nano format, where the diameter is shown
		/// multiplied by 1000 and truncated. For example, 0.075 is shown as 75. The comment is
		/// added on a new line only when a format string was found.
		/// </summary>
		public string Description
		{
			get
			{
				string desc = "";
			
				// get the description text format from the string resources
				string colDescription = null;

				if (Diameter <= 0.1)
				{
					colDescription = Resources.GetString("Column_Description2");
                    // for nano columns
					if (!string.IsNullOrEmpty(colDescription))
						desc = string.Format(colDescription, Length, (int)(Diameter * 1000), ParticleSize, ColumnVolume);
				}
				else
				{
					colDescription = Resources.GetString("Column_Description");
					// for normal columns
					if (!string.IsNullOrEmpty(colDescription))
						desc = string.Format(colDescription, Length, Diameter, ParticleSize, ColumnVolume);
				}
				if (!string.IsNullOrEmpty(colDescription) && Comment.Length > 0)
					desc = desc + "\n" + Comment;
				return desc;
			}
		}

		public string Vendor
		{
			get { return xml["Vendor"].InnerText; }
			set { xml["Vendor"].InnerText = value; }
		}

		public string PartNumber
		{
			get { return xml["PartNumber"].InnerText; }
			set { xml["PartNumber"].InnerText = value; }
		}
	
		/// <summary>
		/// The numeric getters in this class and in SolventChange return 0 when the text is empty
		/// or does not parse, instead of throwing. The setters write fixed decimal places, and the
		/// number of places differs from field to field.
		/// </summary>
		public int Length
		{
			get
			{
				int val = 0;
				try { val = Convert.ToInt32(xml["Length"].InnerText); }
				catch (Exception e) { }
				return val;
			}
			set
			{
				xml["Length"].InnerText = value.ToString();
			}
		}
		public bool HighPressureAlarm
		{
			get { return xml["HighPressureAlarm"].InnerText == "true"; }
			set { xml["HighPressureAlarm"].InnerText = value ? "true" : "false"; }
		}
		public int MaxPressure
		{
			get
			{
				int val = 0;
				try { val = Convert.ToInt32(xml["MaxPressure"].InnerText); }
				catch (Exception e) { }
				return val;
			}
			set
			{
				xml["MaxPressure"].InnerText = value.ToString();
			}
		}
		public bool EnableTemperature
		{
			get { return xml["EnableTemperature"].InnerText == "true"; }
			set { xml["EnableTemperature"].InnerText = value ? "true" : "false"; }
		}
		public float Temperature
		{
			get
			{
				float val = 0;
				try { val = Convert.ToSingle(xml["Temperature"].InnerText); }
				catch (Exception e) { }
				return val;
			}
			set
			{
				xml["Temperature"].InnerText = value.ToString("F1");
			}
		}
		public float Diameter
		{
			get
			{
				float val = 0;
				try { val = Convert.ToSingle(xml["Diameter"].InnerText); }
                catch (Exception e) { }
				return val;
			}
			set
			{
				xml["Diameter"].InnerText = value.ToString("F3");
			}
		}
		public float VoidPercent
		{
			get
			{
				float val = 0;
				try { val = Convert.ToSingle(xml["VoidPercent"].InnerText); }
                catch (Exception e) { }
				return val;
			}
			set
			{
				xml["VoidPercent"].InnerText = value.ToString("F0");
			}
		}

		/// <summary>
		/// The volume is length × π × radius² × void fraction, then divided by 1000. For example,
		/// length 50, diameter 2.1 and 60% void give 50 × π × 1.05² × 0.6 / 1000 ≈ 0.104.
		/// </summary>
		public double ColumnVolume
		{
			get
			{
				double len = this.Length;
				double rad = this.Diameter / 2.0;
				double vol = this.VoidPercent / 100.0F;
				// length (mm) pi * radius (mm) * radius (mm) * void %
				double calc = len * Math.PI * rad * rad * vol / 1000.0;		// and return in ul
				return calc;
			}
		}
		public float ParticleSize
		{
			get
			{
				float val = 0;
				try { val = Convert.ToSingle(xml["ParticleSize"].InnerText); }
                catch (Exception e) { }
				return val;
			}
			set
			{
				xml["ParticleSize"].InnerText = value.ToString("F1");
			}
		}
		/// <summary>
		/// The setter copies each value into the existing Flush element instead of replacing the
		/// node, so the element stays attached to this column's XML.
		/// </summary>
		public SolventChange Flush
		{
			get { return new SolventChange(xml["Flush"]); }
			set
			{
				SolventChange sc = new SolventChange(xml["Flush"]);
				sc.Enable = value.Enable;
				sc.DurationMode = value.DurationMode;
				sc.FlowRate = value.FlowRate;
				sc.FlowRamp = value.FlowRamp;
				sc.A = value.A;
				sc.B = value.B;
				sc.C = value.C;
				sc.D = value.D;
				sc.PositionA = value.PositionA;
				sc.PositionB = value.PositionB;
				sc.PositionC = value.PositionC;
				sc.PositionD = value.PositionD;
				sc.Time = value.Time;
				sc.Volumes = value.Volumes;
				sc.Volume = value.Volume;
			}
		}
		public SolventChange Store
		{
			get { return new SolventChange(xml["Storage"]); }
			set
			{
				SolventChange sc = new SolventChange(xml["Storage"]);
				sc.Enable = value.Enable;
				sc.DurationMode = value.DurationMode;
				sc.FlowRate = value.FlowRate;
				sc.FlowRamp = value.FlowRamp;
				sc.A = value.A;
				sc.B = value.B;
				sc.C = value.C;
				sc.D = value.D;
				sc.PositionA = value.PositionA;
				sc.PositionB = value.PositionB;
				sc.PositionC = value.PositionC;
				sc.PositionD = value.PositionD;
				sc.Time = value.Time;
				sc.Volumes = value.Volumes;
				sc.Volume = value.Volume;
			}
		}
		public string DetailXml
		{
			get { return xml["Detail"].InnerXml; }
			set { xml["Detail"].InnerXml = value; }
		}
		/// <summary>
		/// Returns "None" only for the localised ColumnType_None text. Any other input returns an
		/// empty string.
		/// </summary>
		public static string ColumnTypeInvariant(string ColumnType)
		{
			if (ColumnType == Resources.GetString("ColumnType_None"))
				return "None";
			else
				return "";
		}
		/// <summary>
		/// The reverse mapping: any input other than "None" returns an empty string.
		/// </summary>
		public static string ColumnTypeFromInvariant(string ColumnType)
		{
			if (ColumnType == "None")
				return Resources.GetString("ColumnType_None");
			else
				return "";
		}
	}

    /// <summary>
    /// Wraps one Storage or Flush element. Reads and writes go straight to that node, so changes
    /// reach the file only when the owning catalog is saved.
    /// </summary>
    public class SolventChange : IComparable
	{
		private XmlNode xml;
		public SolventChange(XmlNode solventChangeNode)
		{
			xml = solventChangeNode;
		}

		public float FlowRate
		{
			get
			{
				float val = 0;
				try { val = Convert.ToSingle(xml["FlowRate"].InnerText); }
				catch (Exception e) { }
				return val;
			}
			set
			{
				xml["FlowRate"].InnerText = value.ToString("F3");
			}
		}
		public float Volumes
		{
			get
			{
				float val = 0;
				try { val = Convert.ToSingle(xml["Volumes"].InnerText); }
				catch (Exception e) { }
				return val;
			}
			set
			{
				xml["Volumes"].InnerText = value.ToString("F1");
			}
		}
		public float Volume
		{
			get
			{
				float val = 0;
				try { val = Convert.ToSingle(xml["Volume"].InnerText); }
				catch (Exception e) { }
				return val;
			}
			set
			{
				xml["Volume"].InnerText = value.ToString("F1");
			}
		}
		public float Time
		{
			get
			{
				float val = 0;
				try { val = Convert.ToSingle(xml["Time"].InnerText); }
				catch (Exception e) { }
				return val;
			}
			set
			{
				xml["Time"].InnerText = value.ToString("F1");
			}
		}
		public float FlowRamp
		{
			get
			{
				float val = 0;
				try { val = Convert.ToSingle(xml["FlowRamp"].InnerText); }
				catch (Exception e) { }
				return val;
			}
			set
			{
				xml["FlowRamp"].InnerText = value.ToString("F2");
			}
		}

		public float A
		{
			get
			{
				float val = 0;
				try { val = Convert.ToSingle(xml["Quaternary"]["A"]["Percent"].InnerText); }
				catch (Exception e) { }
				return val;
			}
			set
			{
				xml["Quaternary"]["A"]["Percent"].InnerText = value.ToString("F1");
			}
		}
		public float B
		{
			get
			{
				float val = 0;
				try { val = Convert.ToSingle(xml["Quaternary"]["B"]["Percent"].InnerText); }
				catch (Exception e) { }
				return val;
			}
			set
			{
				xml["Quaternary"]["B"]["Percent"].InnerText = value.ToString("F1");
			}
		}
		public float C
		{
			get
			{
				float val = 0;
				try { val = Convert.ToSingle(xml["Quaternary"]["C"]["Percent"].InnerText); }
				catch (Exception e) { }
				return val;
			}
			set
			{
				xml["Quaternary"]["C"]["Percent"].InnerText = value.ToString("F1");
			}
		}
		public float D
		{
			get
			{
				float val = 0;
				try { val = Convert.ToSingle(xml["Quaternary"]["D"]["Percent"].InnerText); }
				catch (Exception e) { }
				return val;
			}
			set
			{
				xml["Quaternary"]["D"]["Percent"].InnerText = value.ToString("F1");
			}
		}
		public int PositionA
		{
			get
			{
				int val = 0;
				try { val = Convert.ToInt32(xml["Quaternary"]["A"]["Position"].InnerText); }
				catch (Exception e) { }
				return val;
			}
			set
			{
				xml["Quaternary"]["A"]["Position"].InnerText = value.ToString();
			}
		}
		public int PositionB
		{
			get
			{
				int val = 0;
				try { val = Convert.ToInt32(xml["Quaternary"]["B"]["Position"].InnerText); }
				catch (Exception e) { }
				return val;
			}
			set
			{
				xml["Quaternary"]["B"]["Position"].InnerText = value.ToString();
			}
		}
		public int PositionC
		{
			get
			{
				int val = 0;
				try { val = Convert.ToInt32(xml["Quaternary"]["C"]["Position"].InnerText); }
				catch (Exception e) { }
				return val;
			}
			set
			{
				xml["Quaternary"]["C"]["Position"].InnerText = value.ToString();
			}
		}
		public int PositionD
		{
			get
			{
				int val = 0;
				try { val = Convert.ToInt32(xml["Quaternary"]["D"]["Position"].InnerText); }
				catch (Exception e) { }
				return val;
			}
			set
			{
				xml["Quaternary"]["D"]["Position"].InnerText = value.ToString();
			}
		}

		public bool Enable
		{
			get { return xml["Enable"].InnerText == "true"; }
			set { xml["Enable"].InnerText = value ? "true" : "false"; }
		}

		/// <summary>
		/// Any text not recognised as ByColumnVolumes or ByVolume is read as ByTime.
		/// </summary>
		public FlowParameters.VolumeMode DurationMode
		{
			get
			{
				string val = xml["DurationMode"].InnerText;
				if (val == FlowParameters.VolumeMode.ByColumnVolumes.ToString("g"))
					return FlowParameters.VolumeMode.ByColumnVolumes;
				else if (val == FlowParameters.VolumeMode.ByVolume.ToString("g"))
					return FlowParameters.VolumeMode.ByVolume;
				else
					return FlowParameters.VolumeMode.ByTime;
			}
			set
			{
				xml["DurationMode"].InnerText = value.ToString("g");
			}
		}

        /// <summary>
        /// Compares for equal solvent change settings, not identical objects though.
        /// </summary>
        /// <param name="obj">The solvent change to compare with</param>
        /// <returns>0 if all settings are equal, otherwise 1</returns>
        public int CompareTo(object obj)
		{
			SolventChange colObj = (SolventChange)obj;

			if (this.FlowRate != colObj.FlowRate)
				return 1;
			if (this.Volumes != colObj.Volumes)
				return 1;
			if (this.Volume != colObj.Volume)
				return 1;
			if (this.Time != colObj.Time)
				return 1;
			if (this.FlowRamp != colObj.FlowRamp)
				return 1;
			if (this.A != colObj.A)
				return 1;
			if (this.B != colObj.B)
				return 1;
			if (this.C != colObj.C)
				return 1;
			if (this.D != colObj.D)
				return 1;
			if (this.PositionA != colObj.PositionA)
				return 1;
			if (this.PositionB != colObj.PositionB)
				return 1;
			if (this.PositionC != colObj.PositionC)
				return 1;
			if (this.PositionD != colObj.PositionD)
				return 1;
			if (this.Enable != colObj.Enable)
				return 1;
			if (this.DurationMode != colObj.DurationMode)
				return 1;
			return 0;
		}
	}

	/// <summary>
	/// This is intended to be used in a using() bracket to access the column catalog file
	/// in a serialized manner to ensure that other users don't read data whilst one page is writing the file.
	/// </summary>
	public class ColumnCatalogAccess : IDisposable
	{
		/// <summary>
		/// A named Mutex is system-wide, so this serialises access across processes as well as
		/// threads. WaitOne has no timeout and blocks until the current holder disposes its access
		/// object.
		/// </summary>
		private static Mutex m = new Mutex(false, "ColumnCatalogMutex");

		public ColumnCatalogAccess()
		{
			m.WaitOne();
		}

		/// <summary>
		/// ReleaseMutex must be called on the same thread that called WaitOne in the constructor.
		/// </summary>
		public void Dispose()
		{
			m.ReleaseMutex();
		}
	}
}
