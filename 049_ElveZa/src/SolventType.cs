/*
 * Wraps one Solvent element of the catalog's shared XML document, reading child elements and
 * attributes on demand and writing setters straight into that document, so edits reach disk only
 * when the catalog saves. New solvents are built from a fixed template by CreateNewSolvent, and
 * copies start from that template too. Static helpers map localized solvent type names to the
 * invariant ones and back. BufferSystemDetailXmlHelper turns buffer-system detail XML, holding
 * component solvent XML, pKa settings and pH calibration rows, into fields and back.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Text;

namespace ElveZa
{
	public class SolventType
	{
		private SolventCatalog catalog;
		/// <summary>
		/// Null for a wrapper from the catalog-only constructor until CreateNewSolvent assigns it;
		/// every property reads through it.
		/// </summary>
		private XmlElement xml = null;

		public SolventType(SolventCatalog cat, XmlElement solventXml)
		{
			catalog = cat;
			xml = solventXml;
		}
		public SolventType(SolventCatalog cat)
		{
			catalog = cat;
		}

		/// <summary>
		/// Builds a Solvent element with default attributes and empty children, gives it a fresh
		/// GUID, and inserts it into SolventLibrary before the node the positional query returns,
		/// or at the end when that query returns null. The caller then sets Name and Type and
		/// saves.
		/// </summary>
		public static SolventType CreateNewSolvent(SolventCatalog cat)
		{
			SolventType newType = new SolventType(cat);


            var solventElement = cat.Xml.CreateElement("Solvent");

            var attribute = cat.Xml.CreateAttribute("version");
            attribute.Value = "1";
            solventElement.SetAttributeNode(attribute);

            attribute = cat.Xml.CreateAttribute("permanent");
            attribute.Value = "false";
            solventElement.SetAttributeNode(attribute);

            attribute = cat.Xml.CreateAttribute("context");
            attribute.Value = "all";
            solventElement.SetAttributeNode(attribute);

            attribute = cat.Xml.CreateAttribute("enabled");
            attribute.Value = "true";
            solventElement.SetAttributeNode(attribute);

            attribute = cat.Xml.CreateAttribute("date");
            // Written in the current culture's default date and time format.
            attribute.Value = DateTime.Now.ToString();
            solventElement.SetAttributeNode(attribute);

            // The child elements are created empty so the setters can index them with xml[...];
            // Detail is not among them; the DetailXml setter creates it when first needed.
            solventElement.AppendChild(cat.Xml.CreateElement("Id"));
            solventElement.AppendChild(cat.Xml.CreateElement("Type"));
            solventElement.AppendChild(cat.Xml.CreateElement("NameId"));
            solventElement.AppendChild(cat.Xml.CreateElement("Name"));
            solventElement.AppendChild(cat.Xml.CreateElement("Enabled"));
            solventElement.AppendChild(cat.Xml.CreateElement("Comment"));
            solventElement.AppendChild(cat.Xml.CreateElement("Concentration"));
            solventElement.AppendChild(cat.Xml.CreateElement("pH"));

			Guid id = Guid.NewGuid();
			string idString = id.ToString();
            solventElement["Id"].InnerText = idString;
			var solvents = cat.Xml.SelectSingleNode("//SolventLibrary");
			var before = solventElement.SelectSingleNode("(//SolventLibrary/Solvent)[1]");
			solvents.InsertBefore(solventElement, before);
			newType.xml = solventElement;

			return newType;
		}

		/// <summary>
		/// Copies Type, Comment, Concentration and pH only; aliases and detail XML are not carried
		/// over, and the copy has its own new ID.
		/// </summary>
		public static SolventType CreateNewCopy(SolventType solvent, SolventCatalog solventCatalog)
		{
			SolventType newType = CreateNewSolvent(solventCatalog);

			//copy relevant details from the original solvent to the new one
            newType.Name = "";	//name cleared so user has to type a name!
            newType.Type = solvent.Type ;
            newType.Comment =  solvent.Comment;
            newType.Concentration = solvent.Concentration;
            newType.pH = solvent.pH;

			return newType;
		}

		public SolventCatalog Catalog { get { return catalog; } }

		/// <summary>
		/// s is an XPath relative to this Solvent element; a missing node reads as an empty string.
		/// </summary>
		string GetMember(string s)
		{
			XmlNode node = xml.SelectSingleNode(s);
            return node == null ? "" : node.InnerText;
		}

		public string ID { get { return GetMember("Id"); } }
		public bool Permanent
		{
			// Only the exact text true counts; a missing attribute reads as an empty string and so
			// as not permanent.
			get { string p = xml.GetAttribute("permanent"); return p == "true"; }
		}
		public string Name { get { return GetMember("Name"); } set { xml["Name"].InnerText = value; } }
		public string NameId { get { return GetMember("NameId"); } }
		/// <summary>
		/// Permanent solvents take their display name from resources keyed by NameId; a null
		/// result, or any non-permanent solvent, falls back to the stored Name.
		/// </summary>
		public string LocalName
		{
			get
			{
				string localName = null;
				if (Permanent) localName = Resources.GetString(NameId);
                return localName == null ? Name : localName;
			}
		}

		public string[] Aliases
		{
			get
			{
				string[] aliasNames = null;
				// Returns null, not an empty array, when there are no aliases; nodes are matched
				// by this solvent's ID directly under the Solvent, where the setter writes them.
				XmlNodeList nodeList = xml.SelectNodes(String.Format("//SolventLibrary/Solvent[Id='{0}']/Alias", ID));
				if (nodeList.Count > 0)
				{
					aliasNames = new string[nodeList.Count];
					// Each alias is fetched again by its 1-based position, so Alias[1] fills index
					// 0.
					for (int i = 0; i < aliasNames.Length; i++)
					{
						XmlNode alias = xml.SelectSingleNode(String.Format("//SolventLibrary/Solvent[Id='{0}']/Alias[{1}]", ID, i + 1));
						aliasNames[i] = alias.InnerText;
					}
				}
				return aliasNames;
			}
			set
			{
				// The setter replaces the Alias nodes directly under Solvent, where the getter and
				// the catalog's name look-ups read them.
				XmlNode node = xml.SelectSingleNode(string.Format("//SolventLibrary/Solvent[Id='{0}']", ID));
				if (node != null)
				{
					XmlNodeList aliases = node.SelectNodes("Alias");
					// Removes from the last to the first so lower indexes stay valid while
					// children are detached; the new values are then appended in array order.
					for (int i = aliases.Count - 1; i >= 0; i--) node.RemoveChild(aliases[i]);
					if (value != null)
					{
						for (int i = 0; i < value.Length; i++)
						{
							XmlNode alias = node.AppendChild(catalog.Xml.CreateElement("Alias"));
							alias.InnerText = value[i];
						}
					}
				}
			}
		}

		/// <summary>
		/// Exact, case-sensitive comparison against the stored aliases.
		/// </summary>
		public bool IsAlias(string name)
		{
			if (Aliases != null)
			{
				foreach (string s in Aliases)
				{
					if (s == name) return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Replaces only the first alias equal to oldName and rewrites the whole list through the
		/// setter, keeping its order; with aliases a, b, c and oldName b, the list becomes a,
		/// newName, c. Returns false when there are no aliases or no match.
		/// </summary>
		public bool ReplaceAlias(string oldName, string newName)
		{
			string[] aliases = Aliases;
			if (aliases != null)
			{
				for (int i = 0; i < aliases.Length; i++)
				{
					if (aliases[i] == oldName)
					{
						aliases[i] = newName;
						Aliases = aliases;
						return true;
					}
				}
			}
			return false;
		}

		public string Type { get { return GetMember("Type"); } set { xml["Type"].InnerText = value; } }

		/// <summary>
		/// Reads and writes the enabled attribute, not the Enabled child element; only the text
		/// true reads as enabled.
		/// </summary>
		public bool Enabled
		{
			get { return xml.Attributes["enabled"].InnerText == "true"; }
			set { xml.Attributes["enabled"].InnerText = value?"true":"false"; }
		}

		public string Comment { get { return GetMember("Comment"); } set { xml["Comment"].InnerText = value; } }

		/// <summary>
		/// Unparsable text reads as 0 because the conversion exception is swallowed: 12 reads as
		/// 12, while 12.5 or an empty element reads as 0.
		/// </summary>
		public int Concentration
		{
			get
			{
				int concentration = 0;
				try { concentration = Convert.ToInt32(GetMember("Concentration")); }
				catch (Exception) { };
				return concentration;
			}
			set { xml["Concentration"].InnerText = value.ToString(); }
		}
		/// <summary>
		/// Parsed in the current culture, as the setter formats it, so stored values round-trip;
		/// the setter keeps one decimal, so 6.84 is stored as 6.8. Bad text reads as 0.
		/// </summary>
		public float pH
		{
			get
			{
				float ph = 0f;
				try { ph = Convert.ToSingle(GetMember("pH")); }
				catch (Exception) { };
				return ph;
			}
			set { xml["pH"].InnerText = value.ToString("F1"); }
		}
		/// <summary>
		/// The getter returns the Detail child's inner XML or an empty string. The setter creates
		/// Detail at the end of the Solvent on first use, then replaces its inner XML, so the value
		/// must parse as an XML fragment.
		/// </summary>
		public string DetailXml { get { return (xml["Detail"] == null) ? "" : xml["Detail"].InnerXml; } set { if (xml["Detail"] == null) xml.AppendChild(catalog.Xml.CreateElement("Detail")); xml["Detail"].InnerXml = value; } }
		/// <summary>
		/// True only for the invariant BufferSystem type, the one whose detail names component
		/// solvents.
		/// </summary>
		public bool IsSolventSet
		{
			get { return Type == SolventCatalog.SolventType_Buffer; }
		}


		/// <summary>
		/// Compares against each localized type name in a fixed order and returns the invariant
		/// name of the first match; an unknown value gives an empty string.
		/// </summary>
		public static string SolventTypeInvariant(string solventType)
		{
			//map the language dependant solvent type to its language (EN_US) equivalent
			if (solventType == Resources.GetString("SolventTypeNone")) return SolventCatalog.SolventType_None;
			if (solventType == Resources.GetString("SolventTypeAcid")) return SolventCatalog.SolventType_Acid;
			if (solventType == Resources.GetString("SolventTypeBase")) return SolventCatalog.SolventType_Base;
			if (solventType == Resources.GetString("SolventTypeAqueous")) return SolventCatalog.SolventType_Aqueous;
			if (solventType == Resources.GetString("SolventTypeBufferSystem")) return SolventCatalog.SolventType_Buffer;
			if (solventType == Resources.GetString("SolventTypeModifier")) return SolventCatalog.SolventType_Modifier;
			if (solventType == Resources.GetString("SolventTypeSalt")) return SolventCatalog.SolventType_Salt;
			return "";
		}

		/// <summary>
		/// Inverse of SolventTypeInvariant; anything other than the seven invariant names gives an
		/// empty string.
		/// </summary>
		public static string SolventTypeFromInvariant(string solventType)
		{
			//map the language (EN_US) equivalent to language dependant solvent type
			if (solventType == SolventCatalog.SolventType_None) return Resources.GetString("SolventTypeNone");
			if (solventType == SolventCatalog.SolventType_Acid) return Resources.GetString("SolventTypeAcid");
			if (solventType == SolventCatalog.SolventType_Base) return Resources.GetString("SolventTypeBase");
			if (solventType == SolventCatalog.SolventType_Aqueous) return Resources.GetString("SolventTypeAqueous");
			if (solventType == SolventCatalog.SolventType_Buffer) return Resources.GetString("SolventTypeBufferSystem");
			if (solventType == SolventCatalog.SolventType_Modifier) return Resources.GetString("SolventTypeModifier");
			if (solventType == SolventCatalog.SolventType_Salt) return Resources.GetString("SolventTypeSalt");
			return "";
		}
	}


	/// <summary>
	/// Holds the parsed detail of a buffer system: the XML of its acid, base, salt and aqueous
	/// components, whether a pKa value is used and its value, and the pH calibration rows.
	/// </summary>
	public class BufferSystemDetailXmlHelper
	{
		public string acidXml = "";
		public string baseXml = "";
		public string saltXml = "";
		public string aqueousXml = "";
		public bool usePka = true;
		public float pka = 0.0f;
		public List<PhCalibrationTableRow> phCalibrationTable = new List<PhCalibrationTableRow>();
		
		public BufferSystemDetailXmlHelper() { }

		/// <summary>
		/// Every listed child must exist under the root; a missing one, an unparsable number or
		/// malformed XML makes this return false, with fields read before the failure keeping their
		/// new values. Empty input returns false without touching any field. Rows are found
		/// anywhere in the document.
		/// </summary>
		public bool LoadFromDetailXml(string detailXml)
		{
			try
			{
				if (string.IsNullOrEmpty(detailXml))
					return false;

				XmlDocument doc = new XmlDocument();
				doc.LoadXml(detailXml);
				XmlElement rootElement = doc.DocumentElement;

				this.acidXml = rootElement["AcidXml"].InnerText;
				this.baseXml = rootElement["BaseXml"].InnerText;
				this.saltXml = rootElement["SaltXml"].InnerText;
				this.aqueousXml = rootElement["AqueousXml"].InnerText;
				this.usePka = Convert.ToBoolean(rootElement["UsePka"].InnerText);
				this.pka = Convert.ToSingle(rootElement["Pka"].InnerText);

				// Cleared only after the scalar fields have parsed, so a failure before this point
				// leaves the old rows in place.
				this.phCalibrationTable.Clear();

				XmlNodeList list = doc.SelectNodes("//PhCalibrationTableRow");
				foreach (XmlElement element in list)
				{
					PhCalibrationTableRow row = new PhCalibrationTableRow();
					row.percentAcid = Convert.ToSingle(element["PercentAcid"].InnerText);
					row.percentBase = Convert.ToSingle(element["PercentBase"].InnerText);
					row.percentSalt = Convert.ToSingle(element["PercentSalt"].InnerText);
					row.percentAqueous = Convert.ToSingle(element["PercentAqueous"].InnerText);
					row.ph = Convert.ToSingle(element["Ph"].InnerText);

					this.phCalibrationTable.Add(row);
				}
				return true;
			}
			catch (Exception) { }
			return false;
		}

		/// <summary>
		/// Writes a BufferSystem fragment with no declaration; numbers get one decimal in
		/// AcquityResources.NumericFormat, so 12.34 becomes 12.3, and UsePka is written as True or
		/// False, which Convert.ToBoolean reads back. On any exception detailXml stays empty and
		/// false is returned.
		/// </summary>
		public bool SaveToDetailXml(out string detailXml)
		{
			detailXml = "";
			try
			{
				StringBuilder sb = new StringBuilder();
				XmlWriterSettings writerSettings = new XmlWriterSettings();
				writerSettings.ConformanceLevel = ConformanceLevel.Fragment;
				writerSettings.Indent = true;
				writerSettings.OmitXmlDeclaration = true;
				XmlWriter writer = XmlWriter.Create(sb, writerSettings);

				writer.WriteStartElement("BufferSystem");
				// WriteElementString escapes its text, so the component XML is stored as escaped
				// text and LoadFromDetailXml reads it back with InnerText, which removes that escaping.
				writer.WriteElementString("AcidXml", this.acidXml);
				writer.WriteElementString("BaseXml", this.baseXml);
				writer.WriteElementString("SaltXml", this.saltXml);
				writer.WriteElementString("AqueousXml", this.aqueousXml);
				writer.WriteElementString("UsePka", this.usePka.ToString());
				writer.WriteElementString("Pka", this.pka.ToString("F1", AcquityResources.NumericFormat));

				writer.WriteStartElement("PhCalibrationTable");

				foreach (PhCalibrationTableRow row in phCalibrationTable)
				{
					writer.WriteStartElement("PhCalibrationTableRow");

					writer.WriteElementString("PercentAcid", row.percentAcid.ToString("F1", AcquityResources.NumericFormat));
					writer.WriteElementString("PercentBase", row.percentBase.ToString("F1", AcquityResources.NumericFormat));
					writer.WriteElementString("PercentSalt", row.percentSalt.ToString("F1", AcquityResources.NumericFormat));
					writer.WriteElementString("PercentAqueous", row.percentAqueous.ToString("F1", AcquityResources.NumericFormat));
					writer.WriteElementString("Ph", row.ph.ToString("F1", AcquityResources.NumericFormat));

					writer.WriteEndElement();
				}

				// Closes PhCalibrationTable and then BufferSystem.
				writer.WriteEndElement();
				writer.WriteEndElement();
				writer.Flush();
				writer.Close();

				detailXml = sb.ToString();
				return true;
			}
			catch (Exception) { }
			return false;
		}

		/// <summary>
		/// Parses the acid component XML and returns its root's Name text, or an empty string when
		/// no acid is set; parse errors and a missing Name element are not caught here.
		/// </summary>
		public string AcidName
		{
			get
			{
				string name = "";
				if (!string.IsNullOrEmpty(this.acidXml))
				{
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(this.acidXml);
					XmlElement root = doc.DocumentElement;
					name = root["Name"].InnerText;
				}
				return name;
			}
		}

		/// <summary>
		/// Same as AcidName, for the base component.
		/// </summary>
		public string BaseName
		{
			get
			{
				string name = "";
				if (!string.IsNullOrEmpty(this.baseXml))
				{
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(this.baseXml);
					XmlElement root = doc.DocumentElement;
					name = root["Name"].InnerText;
				}
				return name;
			}
		}

		/// <summary>
		/// Same as AcidName, for the salt component.
		/// </summary>
		public string SaltName
		{
			get
			{
				string name = "";
				if (!string.IsNullOrEmpty(this.saltXml))
				{
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(this.saltXml);
					XmlElement root = doc.DocumentElement;
					name = root["Name"].InnerText;
				}
				return name;
			}
		}

		/// <summary>
		/// Same as AcidName, for the aqueous component.
		/// </summary>
		public string AqueousName
		{
			get
			{
				string name = "";
				if (!string.IsNullOrEmpty(this.aqueousXml))
				{
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(this.aqueousXml);
					XmlElement root = doc.DocumentElement;
					name = root["Name"].InnerText;
				}
				return name;
			}
		}

		/// <summary>
		/// One calibration point: the percentage of each component and the pH it gives.
		/// </summary>
		public class PhCalibrationTableRow
		{
			public float percentAcid = 0f;
			public float percentBase = 0f;
			public float percentSalt = 0f;
			public float percentAqueous = 0f;
			public float ph = 0f;

			public PhCalibrationTableRow() { }
		}

	}
}
