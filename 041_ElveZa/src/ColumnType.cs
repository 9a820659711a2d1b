/*
 * Wraps one Column element of a catalog's XML document and exposes its child elements as typed
 * properties. These properties read and write the node text directly, so changes live in memory
 * until the catalog saves. Static helpers build a new Column element with empty fields, a fresh
 * GUID and default Storage and Flush solvent blocks, and insert it at the head of the Columns
 * list. Numeric getters parse text and fall back to zero, and setters write fixed-decimal text.
 * LocalName and Description combine stored values with resource strings.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Text;

namespace ElveZa 
{
	public class ColumnType
	{
		private ColumnCatalog catalog;
		private XmlElement xml = null;

		/// <summary>
		/// Each property indexes a child element by name. If that child is missing, the indexer
		/// yields null and the access throws.
		/// </summary>
		public ColumnType(ColumnCatalog cat, XmlElement ColumnXml)
		{
			catalog = cat;
			xml = ColumnXml;
		}

		/// <summary>
		/// Leaves the element unset. Only CreateNewColumn assigns it, and property access before
		/// then throws.
		/// </summary>
		public ColumnType(ColumnCatalog cat)
		{
			catalog = cat;
		}

		public static void AppendSolventXml(ColumnCatalog cat, XmlNode solventXml, string solventName, float comp, int pos)
		{
			// Elements are created from the catalog's own document, so they can be appended to its
			// nodes.
			XmlNode sx = solventXml.AppendChild(cat.Xml.CreateElement(solventName));
			sx.AppendChild(cat.Xml.CreateElement("Position"));
			sx["Position"].InnerText = pos.ToString();
			sx.AppendChild(cat.Xml.CreateElement("Percent"));
			// Written with one decimal, so 100 becomes "100.0". The decimal separator follows the
			// current culture.
			sx["Percent"].InnerText = (comp).ToString("F1");
		}

		/// <summary>
		/// Default block: solvent A at 100%, B to D at 0%, all at position 1, flow rate 0.1, ramp
		/// 1.0, with duration measured by time.
		/// </summary>
		public static void AppendFlowXml(ColumnCatalog cat, XmlNode flowXml, string flowName)
		{
			XmlNode fx = flowXml.AppendChild(cat.Xml.CreateElement(flowName));
			fx.AppendChild(cat.Xml.CreateElement("Enable"));
			fx["Enable"].InnerText = "true";

			XmlNode sol = fx.AppendChild(cat.Xml.CreateElement("Quaternary"));
			AppendSolventXml(cat, sol, "A", 100.0f, 1);
			AppendSolventXml(cat, sol, "B", 0.0f, 1);
			AppendSolventXml(cat, sol, "C", 0.0f, 1);
			AppendSolventXml(cat, sol, "D", 0.0f, 1);

			fx.AppendChild(cat.Xml.CreateElement("FlowRate"));
			fx["FlowRate"].InnerText = "0.1";
			fx.AppendChild(cat.Xml.CreateElement("FlowRamp"));
			fx["FlowRamp"].InnerText = "1.0";
			fx.AppendChild(cat.Xml.CreateElement("DurationMode"));
			// The "g" format writes the enum member name as text.
			fx["DurationMode"].InnerText = FlowParameters.VolumeMode.ByTime.ToString("g");
			fx.AppendChild(cat.Xml.CreateElement("Volumes"));
			fx["Volumes"].InnerText = "1.0";
			fx.AppendChild(cat.Xml.CreateElement("Volume"));
			fx["Volume"].InnerText = "1.0";
			fx.AppendChild(cat.Xml.CreateElement("Time"));
			fx["Time"].InnerText = "1.0";
		}

		public  static ColumnType CreateNewColumn(ColumnCatalog cat)
		{
			// create column and set xml

			ColumnType col = new ColumnType(cat);

			// Creates every child element empty. Properties find them by name, not by position.
			XmlElement newcol = cat.Xml.CreateElement("Column");

			XmlAttribute attrib;

			attrib = cat.Xml.CreateAttribute("version");
			attrib.Value = "1";
			newcol.SetAttributeNode(attrib);

			attrib = cat.Xml.CreateAttribute("permanent");
			attrib.Value = "false";
			newcol.SetAttributeNode(attrib);

			newcol.AppendChild(cat.Xml.CreateElement("ID"));
			newcol.AppendChild(cat.Xml.CreateElement("HasEcord"));
			newcol.AppendChild(cat.Xml.CreateElement("Name"));
			newcol.AppendChild(cat.Xml.CreateElement("Type"));
			newcol.AppendChild(cat.Xml.CreateElement("Enabled"));
			newcol.AppendChild(cat.Xml.CreateElement("Vendor"));
			newcol.AppendChild(cat.Xml.CreateElement("PartNumber"));
			newcol.AppendChild(cat.Xml.CreateElement("Length"));
			newcol.AppendChild(cat.Xml.CreateElement("Diameter"));
			newcol.AppendChild(cat.Xml.CreateElement("VoidPercent"));
			newcol.AppendChild(cat.Xml.CreateElement("ParticleSize"));
			newcol.AppendChild(cat.Xml.CreateElement("MaxPressure"));
			newcol.AppendChild(cat.Xml.CreateElement("HighPressureAlarm"));
			newcol.AppendChild(cat.Xml.CreateElement("Temperature"));
			newcol.AppendChild(cat.Xml.CreateElement("EnableTemperature"));
			newcol.AppendChild(cat.Xml.CreateElement("Comment"));
			newcol.AppendChild(cat.Xml.CreateElement("Detail"));
			AppendFlowXml(cat, newcol, "Storage");
			AppendFlowXml(cat, newcol, "Flush");

			// set some default values
			newcol["Enabled"].InnerText = "true";
			Guid guid = Guid.NewGuid(); // always random & unique
			string sg = guid.ToString();
			newcol["ID"].InnerText = sg;
			newcol["HasEcord"].InnerText = "false";

			// Requires a loaded document with a Columns element, otherwise InsertBefore is called
			// on null. AddColumn guarantees the load through its earlier name lookup.
			XmlNode columns = cat.Xml.SelectSingleNode("//Columns");
			// The XPath begins with //, so it searches the whole catalog document. It finds the
			// current first column, or null when there are none.
			XmlNode first = cat.Xml.SelectSingleNode("(//Columns/Column)[1]");
			// A null reference node makes InsertBefore append, so the first column in an empty
			// list is still placed. Otherwise the new column goes to the top.
			columns.InsertBefore(newcol, first);

			col.xml = newcol;
			return col;
		}

		// Collumn properties.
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

		public bool Permanent
		{
			get
			{
				// GetAttribute returns an empty string when the attribute is absent, which reads
				// as not permanent.
				string permanent = xml.GetAttribute("permanent");
				return (permanent == "true");
			}
		}

		public string Name
		{
			get
			{
				string name = xml["Name"].InnerText;
				// Only &apos; is unescaped here. An escaped double quote stays as the literal text
				// &quot;.
				name = name.Replace("&apos;", "'");
				return name;
			}
			set {
				// Only single quotes are escaped, and a null value throws.
				string escapedValue = value.Replace("'", "&apos;");
				xml["Name"].InnerText = escapedValue;
			}
		}

		public string LocalName
		{
			get
			{
				string localName = null;
				if (Permanent) {
					string resKey = Name;
					// Spaces become underscores and "Col_" is added when missing, so "Default
					// Column" looks up "Col_Default_Column". Non-permanent columns, or a null
					// lookup result, fall back to Name.
					if (Name.StartsWith("Col_")) resKey = Name.Replace(' ', '_');
					else resKey = "Col_" + Name.Replace(' ', '_');
					localName = Resources.GetString(resKey);
				}
				return localName == null ? Name : localName;
			}
		}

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

		public string Description
		{
			get
			{
				// build object to be returned
				string description = "";
				string format = null;

				// Diameters of 0.1 or less use the second format, with the diameter times 1000
				// truncated to an integer, so 0.075 gives 75. The Comment is appended on a new
				// line only when a format string was found.
				if (Diameter <= 0.1) {
					format = Resources.GetString("Column_Description2");
					if (!string.IsNullOrEmpty(format))
						description = string.Format(format, Length, (int)(Diameter * 1000), ParticleSize, ColumnVolume);
				} else {
					format = Resources.GetString("Column_Description");
					if (!string.IsNullOrEmpty(format))
						description = string.Format(format, Length, Diameter, ParticleSize, ColumnVolume);
				}
				if (!string.IsNullOrEmpty(format) && Comment.Length > 0) description += "\n" + Comment;
				// return it
				return description;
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

		public int Length
		{
			get {
				int size = 0;

				try {
					// Empty or non-numeric text throws inside Convert and leaves 0.
					size = Convert.ToInt32(xml["Length"].InnerText);
				} catch (Exception) {
					// redundant default assignment
				}

				return size;
			}
			set { xml["Length"].InnerText = value.ToString(); }
		}

		public bool HighPressureAlarm
		{
			get { return xml["HighPressureAlarm"].InnerText == "true"; }
			set { xml["HighPressureAlarm"].InnerText = value ? "true" : "false"; }
		}

		public int MaxPressure
		{
			get {
				int size = 0;

				try {
					// Text that is not a whole number, such as "3.5", also ends in 0.
					size = Convert.ToInt32(xml["MaxPressure"].InnerText);
				} catch (Exception) {
					// redundant default assignment
				}

				return size;
			}
			set { xml["MaxPressure"].InnerText = value.ToString(); }
		}

		public bool EnableTemperature
		{
			get { return xml["EnableTemperature"].InnerText == "true"; }
			set { xml["EnableTemperature"].InnerText = value ? "true" : "false"; }
		}

		public float Temperature
		{
			get {
				float temp = 0.0f;

				try {
					// Parsing follows the current culture, the same culture the setter's "F1"
					// formatting uses. For example, 35 is written as "35.0".
					temp = Convert.ToSingle(xml["Temperature"].InnerText);
				} catch (Exception) {
					// redundant default assignment
				}

				return temp;
			}
			set { xml["Temperature"].InnerText = value.ToString("F1"); }
		}

		public float Diameter
		{
			get {
				float size = 0.0f;

				try {
					size = Convert.ToSingle(xml["Diameter"].InnerText);
				} catch (Exception) {
					// redundant default assignment
				}

				return size;
			}
			// Three decimals, so 4.6 is stored as "4.600".
			set { xml["Diameter"].InnerText = value.ToString("F3"); }
		}

		public float VoidPercent
		{
			get {
				float size = 0.0f;

				try {
					size = Convert.ToSingle(xml["VoidPercent"].InnerText);
				} catch (Exception) {
					// redundant default assignment
				}

				return size;
			}
			// F0 rounds, so 68.4 is stored as "68".
			set { xml["VoidPercent"].InnerText = value.ToString("F0"); }
		}

		public double ColumnVolume
		{
			get
			{
				double l = Length;//mm
				double r = Diameter / 2.0f;//mm
				double p = VoidPercent / 100.0f;//%
				// With Length 150 mm, Diameter 4.6 mm and VoidPercent 70: r is 2.3, π·r² is about
				// 16.62, times 150 is about 2493 mm³, and times 0.7 is about 1745 mm³. Dividing by
				// 1000 gives about 1.745 ml.
				double vcol = l * Math.PI * r * r * p / 1000.0;
				return vcol;//ml
			}
		}

		public float ParticleSize
		{
			get {
				float size = 0.0f;

				try {
					size = Convert.ToSingle(xml["ParticleSize"].InnerText);
				} catch (Exception) {
					// redundant default assignment
				}

				return size;
			}
			set { xml["ParticleSize"].InnerText = value.ToString("F1"); }
		}

		public SolventChange Flush
		{
			// The returned object sits over the live Flush element, so edits through it go
			// straight into the document.
			get { return new SolventChange(xml["Flush"]); }
			set
			{
				// Field-by-field copy into the existing Flush element. The element itself is never
				// replaced.
				SolventChange flush = new SolventChange(xml["Flush"]);
				flush.Enable = value.Enable;
				flush.DurationMode = value.DurationMode;
				flush.FlowRate = value.FlowRate;
				flush.FlowRamp = value.FlowRamp;
				flush.A = value.A;
				flush.B = value.B;
				flush.C = value.C;
				flush.D = value.D;
				flush.PositionA = value.PositionA;
				flush.PositionB = value.PositionB;
				flush.PositionC = value.PositionC;
				flush.PositionD = value.PositionD;
				flush.Time = value.Time;
				flush.Volumes = value.Volumes;
				flush.Volume = value.Volume;
			}
		}

		public SolventChange Store
		{
			// Maps to the element named "Storage".
			get { return new SolventChange(xml["Storage"]); }
			set
			{
				// Same field-by-field copy as Flush, into the existing Storage element.
				SolventChange store = new SolventChange(xml["Storage"]);
				store.Enable = value.Enable;
				store.DurationMode = value.DurationMode;
				store.FlowRate = value.FlowRate;
				store.FlowRamp = value.FlowRamp;
				store.A = value.A;
				store.B = value.B;
				store.C = value.C;
				store.D = value.D;
				store.PositionA = value.PositionA;
				store.PositionB = value.PositionB;
				store.PositionC = value.PositionC;
				store.PositionD = value.PositionD;
				store.Time = value.Time;
				store.Volumes = value.Volumes;
				store.Volume = value.Volume;
			}
		}

		public string DetailXml
		{
			// Throws when the element has no Detail child, as in the factory library's columns.
			get { return xml["Detail"].InnerXml; }
			// The value is parsed as markup into Detail, and invalid markup throws.
			set { xml["Detail"].InnerXml = value; }
		}

		public static string ColumnTypeInvariant(string ColumnType)
		{
			// Only the localized "none" text maps to the invariant "None". Every other value
			// yields an empty string, and the reverse method below behaves the same way.
			if (ColumnType == Resources.GetString("ColumnType_None")) return ColumnCatalog.ColumnType_None;
			return "";
		}

		public static string ColumnTypeFromInvariant(string ColumnType)
		{
			if (ColumnType == ColumnCatalog.ColumnType_None) return Resources.GetString("ColumnType_None");
			return "";
		}

	}
}
