using System;
using System.Globalization;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace ElveZa
{
    /// <summary>
    /// This class is a base class for all solvent types. 
    /// </summary>
    public class Solvent : ICloneable, IComparable<Solvent>
    {
        /// <summary>
        /// Indicates the version of the Solvent class. Used when (de)serializing.
        /// </summary>
        protected const int Version = 1;

        /// <summary>
        /// Indicates if this solvent is permanent (cannot be edited). Used when (de)serializing.
        /// </summary>
        protected bool permanent = false;

        /// <summary>
        /// Indicates the user profile to which this solvent belongs. Used when (de)serializing.
        /// </summary>
        protected string context = "all";

        /// <summary>
        /// Indicates if the user wants to use this solvent. Used when (de)serializing.
        /// </summary>
        protected bool enabled = true;

        /// <summary>
        /// Indicates the last time this solvent was modified. Used when (de)serializing.
        /// </summary>
        protected DateTime date = DateTime.Now;

        /// <summary>
        /// Stores a globally unique identifier. Used when (de)serializing.
        /// </summary>
        protected string id = Guid.NewGuid().ToString();

        /// <summary>
        /// Indicates the type of this solvent. Used when (de)serializing.
        /// </summary>
        protected string type = "None";

        /// <summary>
        /// Stores a string ID that can be used to retrieve a localized name. Used when (de)serializing.
        /// </summary>
        protected string nameId = "";

        /// <summary>
        /// Stores a non-localized name. Used when (de)serializing.
        /// </summary>
        protected string name = "";

        /// <summary>
        /// Stores a list of all aliases for this solvent. Used when (de)serializing.
        /// </summary>
        protected List<string> aliases = new List<string>();

        /// <summary>
        /// Stores a comment associated with this solvent. Used when (de)serializing.
        /// </summary>
        protected string comment = "";

        /// <summary>
        /// Stores the concentration of this solvent. Used when (de)serializing.
        /// </summary>
        protected int concentration = 0;

        /// <summary>
        /// Stores the viscosity of this solvent. Used when (de)serializing.
        /// </summary>
        protected float viscosity = 1.0f;

        /// <summary>
        /// Constructor.
        /// </summary>
        public Solvent()
        { }

        /// <summary>
        /// Gets a value indicating if this solvent is permanent (cannot be edited).
        /// </summary>
        public virtual bool Permanent { get { return permanent; } }

        /// <summary>
        /// Gets/sets a value indicating the user profile to which this solvent belongs.
        /// </summary>
        public virtual string Context { get { return context; } set { if (context != value) date = DateTime.Now; context = value; } }

        /// <summary>
        /// Gets/sets a value indicating if the user wants to use this solvent.
        /// </summary>
        public virtual bool Enabled { get { return enabled; } set { if (enabled != value) date = DateTime.Now; enabled = value; } }

        /// <summary>
        /// Gets a value indicating the last time this solvent was modified.
        /// </summary>
        public virtual DateTime Date { get { return date; } }

        /// <summary>
        /// Gets a value indicating a globally unique identifier.
        /// </summary>
        public virtual string Id { get { return id; } }

        /// <summary>
        /// Gets/Sets a value indicating the type of this solvent.
        /// </summary>
        public virtual string Type
        {
            get
            {
                return type;
            }
            set
            {
                // The value is normalized first, so setting a localized or alternate spelling of
                // the same type does not count as a change.
                string invariantSolventType = SolventTypes.GetInvariantSolventType(value);
                if (type != invariantSolventType)
                    date = DateTime.Now;
                type = invariantSolventType;
            }
        }

        /// <summary>
        /// Gets a value indicating a summary of this solvent.
        /// </summary>
        public virtual string Summary { get { return ""; } }

        /// <summary>
        /// Gets a value indicating a string ID that can be used to retrieve a localized name.
        /// </summary>
        public virtual string NameId { get { return nameId; } }

        /// <summary>
        /// Gets/Sets a value indicating a non-localized name.
        /// </summary>
        public virtual string Name
        {
            get
            {
                // For a permanent solvent the shown name comes from resources by nameId, so the
                // stored name field is ignored until a set turns the solvent non-permanent.
                if (permanent)
                {
                    return Resources.GetString(nameId);
                }
                return name;
            }
            set
            {
                // The setter compares against the raw name field, not the localized one, so
                // assigning the displayed name to a permanent solvent still counts as an edit.
                if (name != value)
                {
                    date = DateTime.Now;
                    name = value;
                    // Any user rename detaches the solvent from its resource key, making it an
                    // ordinary editable entry from then on.
                    permanent = false;
                    nameId = string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets/Sets a list of all aliases for this solvent.
        /// </summary>
        public virtual List<string> Aliases
        {
            get
            {
                // The live list is returned; editing it directly bypasses the setter and does not
                // update the date.
                return aliases;
            }
            set
            {
                // The date changes only for a non-null list whose count or order differs; null
                // empties the aliases without recording a change.
                if ((value != null) && (aliases.Count != value.Count))
                    date = DateTime.Now;
                else if ((value != null) && (aliases.Count == value.Count))
                {
                    for (int index = 0; index < aliases.Count; index++)
                    {
                        if (aliases[index] != value[index])
                        {
                            date = DateTime.Now;
                            break;
                        }
                    }
                }
                // The list is copied, not kept, so the caller's list and this one stay
                // independent; a snapshot is taken first so the getter's own list can be passed back.
                if (value != null)
                    value = new List<string>(value);
                aliases.Clear();
                if (value != null)
                {
                    foreach (string alias in value)
                        aliases.Add((string)alias.Clone());
                }
            }
        }

        /// <summary>
        /// Gets/Sets a comment associated with this solvent.
        /// </summary>
        public virtual string Comment { get { return comment; } set { if (comment != value) date = DateTime.Now; comment = value; } }

        /// <summary>
        /// Gets/Sets the concentration of this solvent.
        /// </summary>
        public virtual int Concentration { get { return concentration; } set { if (concentration != value) date = DateTime.Now; concentration = value; } }

        /// <summary>
        /// Gets/Sets the viscosity of this solvent.
        /// </summary>
        public virtual float Viscosity { get { return viscosity; } set { if (CompareFloat(viscosity, value, 3) != 0) date = DateTime.Now; viscosity = value; } }

        /// <summary>
        /// Reads a string from the xml data provided.
        /// </summary>
        /// <param name="root">The root xml element.</param>
        /// <param name="elementName">The element of interest.</param>
        /// <param name="defaultValue">The value to return if the eleemnt of interest could not be found.</param>
        /// <returns>
        /// The value read from xml data or the default value if the element of interest could not be found.
        /// </returns>
        /// <remarks>If the element is found, InnerText is returned. Otherwise, the default value is returned.</remarks>
        private string ReadStringFromXml(System.Xml.XmlElement root, string elementName, string defaultValue)
        {
            string value = defaultValue;
            XmlElement element = root[elementName];
            if (element != null)
                value = element.InnerText;
            return value;
        }

        /// <summary>
        /// Reads an Int32 from the xml data provided.
        /// </summary>
        /// <param name="root">The root xml element.</param>
        /// <param name="elementName">The element of interest.</param>
        /// <param name="defaultValue">The value to return if the eleemnt of interest could not be found.</param>
        /// <returns>
        /// The value read from xml data or the default value if the element of interest could not be found.
        /// </returns>
        /// <remarks>If the element is found, InnerText is returned. Otherwise, the default value is returned.</remarks>
        private int ReadIntFromXml(System.Xml.XmlElement root, string elementName, int defaultValue)
        {
            int value = defaultValue;
            XmlElement element = root[elementName];
            if (element != null)
                value = Convert.ToInt32(element.InnerText);
            return value;
        }

        /// <summary>
        /// Reads a float from the xml data provided.
        /// </summary>
        /// <param name="root">The root xml element.</param>
        /// <param name="elementName">The element of interest.</param>
        /// <param name="defaultValue">The value to return if the eleemnt of interest could not be found.</param>
        /// <returns>
        /// The value read from xml data or the default value if the element of interest could not be found.
        /// </returns>
        /// <remarks>If the element is found, InnerText is returned. Otherwise, the default value is returned.</remarks>
        private float ReadFloatFromXml(System.Xml.XmlElement root, string elementName, float defaultValue)
        {
            float value = defaultValue;
            XmlElement element = root[elementName];
            if (element != null)
                value = Convert.ToSingle(element.InnerText, NumberFormatInfo.InvariantInfo);
            return value;
        }

        /// <summary>
        /// Reads a boolean from the xml data provided.
        /// </summary>
        /// <param name="root">The root xml element.</param>
        /// <param name="elementName">The element of interest.</param>
        /// <param name="defaultValue">The value to return if the eleemnt of interest could not be found.</param>
        /// <returns>
        /// The default value.
        /// </returns>
        private bool ReadBoolFromXml(System.Xml.XmlElement root, string elementName, bool defaultValue)
        {
            bool value = defaultValue;
            XmlElement element = root[elementName];
            // The element's text is never parsed, so the default is always returned.
            if (element != null)
            {
            }
            return value;
        }

        /// <summary>
        /// Reads its data from the xml data provided.
        /// </summary>
        /// <param name="xml">The xml data to read from.</param>
        /// <returns>True if its data could be read from the xml data, false otherwise.</returns>
        public virtual bool ReadFromXml(string xml)
        {
            try
            {
                if (string.IsNullOrEmpty(xml))
                    return false;

                XmlDocument xmlDoc = new XmlDocument();
                // A null resolver stops LoadXml from fetching external DTDs or entities named in
                // the text.
                xmlDoc.XmlResolver = null;
                // Any malformed text throws here; because fields are assigned one by one, a
                // failure part way through leaves earlier fields already overwritten when false is
                // returned.
                xmlDoc.LoadXml(xml);
                XmlElement root = xmlDoc.DocumentElement;

                // A missing version attribute yields an empty string, which Convert.ToInt32
                // rejects with FormatException, so the catch below returns false; the value read
                // is not otherwise used.
                int version = Convert.ToInt32(root.GetAttribute("version"));
                // Convert.ToBoolean accepts "true"/"false" in any case, matching the lower-cased
                // text WriteToXml emits; a missing attribute throws and the read fails as a whole.
                permanent = Convert.ToBoolean(root.GetAttribute("permanent"));
                context = root.GetAttribute("context");
                enabled = Convert.ToBoolean(root.GetAttribute("enabled"));
                // Parsed with en-US formats to mirror the writer, so a file saved on one machine
                // reads back the same on another whatever its current culture.
                date = Convert.ToDateTime(root.GetAttribute("date"), new CultureInfo("en-US", false).DateTimeFormat);
                // Fields are assigned directly rather than through the properties, so loading
                // never updates the modification date and never runs the Name setter that clears
                // permanent.
                id = ReadStringFromXml(root, "Id", "");
                type = ReadStringFromXml(root, "Type", "");
                nameId = ReadStringFromXml(root, "NameId", "");
                name = ReadStringFromXml(root, "Name", "");
                aliases = new List<string>();
                // The leading "//" searches the whole document, so Alias elements at any depth are
                // collected, not just children of the root.
                XmlNodeList list = xmlDoc.SelectNodes("//Alias");
                foreach (XmlElement alias in list)
                    aliases.Add(alias.InnerText);
                comment = ReadStringFromXml(root, "Comment", "");
                concentration = ReadIntFromXml(root, "Concentration", 0);
                viscosity = ReadFloatFromXml(root, "Viscosity", 1.0f);
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Writes its data to the xml data provided.
        /// </summary>
        /// <param name="xmlWriter">The xml data to write to.</param>
        /// <param name="writeStartElement">True to writes the start element, false otherwise.</param>
        /// <param name="writeEndElement">True to writes the end element, false otherwise.</param>
        /// <returns>True if its data could be written to the xml data, false otherwise.</returns>
        public virtual bool WriteToXml(ref XmlWriter xmlWriter, bool writeStartElement, bool writeEndElement)
        {
            try
            {
                // Passing false lets a subclass open the element itself and add attributes of its
                // own before calling the base, since attributes must precede child elements.
                if (writeStartElement)
                    xmlWriter.WriteStartElement("Solvent");

                // Attributes are written before any element; XmlWriter throws if an attribute
                // follows element content, which the catch turns into false.
                xmlWriter.WriteAttributeString("version", Version.ToString());
                xmlWriter.WriteAttributeString("permanent", permanent.ToString().ToLower());
                xmlWriter.WriteAttributeString("context", context);
                xmlWriter.WriteAttributeString("enabled", enabled.ToString().ToLower());
                // The date goes through the same en-US format used by ReadFromXml; changing one
                // side without the other breaks round trips.
                xmlWriter.WriteAttributeString("date", date.ToString(new CultureInfo("en-US", false).DateTimeFormat));

                xmlWriter.WriteElementString("Id", id);
                xmlWriter.WriteElementString("Type", type);
                xmlWriter.WriteElementString("NameId", nameId);
                // Name is written through the property, so a permanent solvent stores its
                // localized display name here, while NameId still carries the key used on reload.
                xmlWriter.WriteElementString("Name", Name);
                foreach (string alias in aliases)
                    xmlWriter.WriteElementString("Alias", alias);
                xmlWriter.WriteElementString("Comment", comment);
                xmlWriter.WriteElementString("Concentration", concentration.ToString());
                // Three fixed decimals in invariant culture, e.g. 0.8567 is stored as "0.857", the
                // same precision CompareFloat uses, so a saved value compares equal to its source.
                xmlWriter.WriteElementString("Viscosity", viscosity.ToString("F3", NumberFormatInfo.InvariantInfo));

                if (writeEndElement)
                    xmlWriter.WriteEndElement();

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Adds a print row to the xml writer.
        /// </summary>
        /// <param name="xw">The XmlWriter.</param>
        /// <param name="label">The label info.</param>
        /// <param name="value">The value info.</param>
        protected void AddPrintRow(XmlWriter xw, string label, string value)
        {
            AddPrintRow(xw, label, value, false, null);
        }

        /// <summary>
        /// Adds a print row to the xml writer.
        /// </summary>
        /// <param name="xw">The XmlWriter.</param>
        /// <param name="label">The label info.</param>
        /// <param name="value">The value info.</param>
        /// <param name="fullOnly">A value indicating to print if full reciepe or not.</param>
        /// <param name="units">Units.</param>
        protected void AddPrintRow(XmlWriter xw, string label, string value, bool fullOnly, string units)
        {
            xw.WriteStartElement("Row");

            if (fullOnly)
            {
                // Rows marked full appear only in the full print option; the aliases and comment
                // rows use it, concentration does not.
                xw.WriteAttributeString("option", "full");
            }

            xw.WriteElementString("Value", label);

            // A null or empty unit writes a plain Value element, so the label and value rows keep
            // the same shape either way.
            if (string.IsNullOrEmpty(units))
            {
                xw.WriteElementString("Value", value);
            }
            else
            {
                xw.WriteStartElement("Value");
                xw.WriteAttributeString("units", units);
                xw.WriteString(value);
                xw.WriteEndElement();
            }

            xw.WriteEndElement();
        }

        /// <summary>
        /// Gets the print Xml.
        /// </summary>
        public string PrintXml
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                XmlWriterSettings settings = new XmlWriterSettings();
                // Fragment conformance allows PrintSolventInfo and subclass tables to write
                // sibling elements without a document-level check.
                settings.ConformanceLevel = ConformanceLevel.Fragment;
                settings.OmitXmlDeclaration = true;
                settings.Indent = true;
                XmlWriter xw = XmlWriter.Create(sb, settings);
                xw.WriteStartElement("PrintSolvent");
                PrintSolventInfo(xw);
                PrintSpecializedTables(xw);
                xw.WriteEndElement();
                xw.Flush();
                // Closing flushes the writer into sb; reading sb before this could miss buffered
                // output.
                xw.Close();

                return sb.ToString();
            }
        }

        /// <summary>
        /// Gets the basic solvent summary data to print.
        /// </summary>
        /// <param name="xw">XML writer stream to append to.</param>
        internal virtual void PrintSolventInfo(XmlWriter xw)
        {

            xw.WriteStartElement("Table");

            // These attributes are read by whatever renders the print XML; their meaning is not
            // set here.
            xw.WriteAttributeString("fixed", "25");
            xw.WriteAttributeString("boldheaders", "false");
            xw.WriteAttributeString("prefix", SolventTypes.GetLocalizedSolventType(this.Type));
            xw.WriteElementString("Title", this.Name);

            // Do the aliases need to be printed?
            if (Aliases.Count > 0)
            {
                // Get the string representation of all pacakged aliases
                string printAliases = "";

                foreach (string alias in Aliases)
                    if (printAliases.Length == 0)
                        printAliases = alias;
                    else
                        printAliases += ", " + alias;

                AddPrintRow(xw, Resources.GetString("PrintSolvent_Aliases"), printAliases, true, null);
            }


            // Only these types print a concentration row; comparisons use the invariant stored
            // type, so localized names never match here.
            if (Type == "Acid" ||
                Type == "Base" ||
                Type == "Salt" ||
                Type == "Modifier"
                )
            {
                string units = null;
                string value = Concentration.ToString();

                // Modifiers take the organic-concentration unit label, the other three the general
                // one.
                if (Type == "Modifier")
                    units = Resources.GetString("PrintSolvent_UnitsOrganicConc");
                else
                    units = Resources.GetString("PrintSolvent_UnitsConc");

                AddPrintRow(xw, Resources.GetString("PrintSolvent_Concentration"), value, false, units);
            }

            if (Comment.Length > 0)
                AddPrintRow(xw, Resources.GetString("PrintSolvent_Comment"), Comment, true, null);


            xw.WriteEndElement();
        }

        /// <summary>
        ///  Allows inherited types to return specialized solvent data.
        /// </summary>
        /// <param name="xw">XML writer stream to append to.</param>
        protected virtual void PrintSpecializedTables(XmlWriter xw)
        {
        }

        ///
        /// <summary>
        /// Returns a String that represents the current Object.
        /// </summary>
        ///
        /// <returns>
        /// A String that represents the current Object.
        /// </returns>
        public override string ToString()
        {
            try
            {
                StringBuilder result = new StringBuilder();
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.OmitXmlDeclaration = true;
                XmlWriter Writer = XmlWriter.Create(result, settings);
                // A failed write returns empty text rather than partial XML.
                if (WriteToXml(ref Writer, true, true) == false)
                    return string.Empty;
                Writer.Flush();
                Writer.Close();
                return result.ToString();
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// Compares 2 floats and returns an indication of their relative values.  
        /// </summary>
        /// <param name="f1">The float to compare.</param>
        /// <param name="f2">The float to compare.</param>
        /// <param name="prec">The precision to consider.</param>
        /// <returns>
        ///  Less than zero	f1 is less than f2
		///  Zero	f1 equals f2
		///  Greater than zero	f1 is greater than f2
        /// </returns>
        public int CompareFloat(float f1, float f2, int prec)
        {
            // Values are compared by their rounded text, so 1.0004 and 1.0001 both give "1.000"
            // and count as equal; the raw comparison only orders unequal ones.
            string fmt = "F" + prec.ToString();

            string s1 = f1.ToString(fmt, NumberFormatInfo.InvariantInfo);
            string s2 = f2.ToString(fmt, NumberFormatInfo.InvariantInfo);

            if (s1 == s2)
                return 0;

            // Reached only when the rounded texts differ.
            if (f1 < f2)
                return -1;

            return 1;
        }

        /// <summary>
        /// IComparable.CompareTo implementation.
        /// </summary>
        /// 
        /// <remarks>
        /// Tells the ordering of the received object and "this" object respectively.
        /// </remarks>
        /// 
        /// <param name="rhs">The object to compare against.</param>
        /// 
        /// <returns>
        /// Less than zero	"This" is less than rhs.
        /// Zero	"This" equals rhs.
        /// Greater than zero	"This" is greater than rhs.
        /// </returns>
        public int CompareTo(Solvent rhs)
        {
            // Ordered by displayed name, so permanent solvents sort by their localized names; a
            // null rhs throws.
            return Name.CompareTo(rhs.Name);
        }

        /// <summary>
        /// Determines whether this solvent instance is equivalent to the specified solvent instance.
        ///  The Context, Enabled, Date, and Id properties are ignored.
        /// </summary>
        /// <param name="solvent">The solvent instance to compare.</param>
        /// <returns>True if the specified solvent is equivalent to this solvent, false otherwise.</returns>
        public virtual bool IsEquivalent(Solvent solvent)
        {
            try
            {
                // Raw fields are compared, so two permanent solvents with different nameId but the
                // same empty name field pass this check, since nameId is not compared.
                if (type != solvent.type)
                    return false;

                if (name != solvent.name)
                    return false;

                if (aliases.Count != solvent.aliases.Count)
                    return false;
                // Aliases must match in order as well as content; the same set in a different
                // order is not equivalent.
                for (int index = 0; index < aliases.Count; index++)
                {
                    if (aliases[index] != solvent.aliases[index])
                        return false;
                }

                if (comment != solvent.comment)
                    return false;

                if (concentration != solvent.concentration)
                    return false;

                if (CompareFloat(viscosity, solvent.viscosity, 3) != 0)
                    return false;

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Implementation of IClonable::Clone.
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            // Subclasses must override this to return their own type, or a clone loses its derived
            // data.
            return new Solvent(this);
        }

        /// <summary>
        /// Copy constructor. 
        /// </summary>
        /// <remarks>Initializes the solvent to an exact copy of the specified solvent.</remarks>
        /// <param name="original">The solvent to copy from.</param>
        protected Solvent(Solvent original)
        {
            // Copies every field, including id and date, so a clone is indistinguishable until
            // MakeCloneUnique is called.
            permanent = original.permanent;
            context = (string)original.context.Clone();
            enabled = original.enabled;
            date = original.date;
            id = (string)original.id.Clone();
            type = (string)original.type.Clone();
            nameId = (string)original.nameId.Clone();
            name = (string)original.name.Clone();
            aliases = new List<string>();
            foreach (string alias in original.aliases)
                aliases.Add((string)alias.Clone());
            comment = (string)original.comment.Clone();
            concentration = original.concentration;
            viscosity = original.viscosity;
        }

        /// <summary>
        /// Makes this instance's identification unique from the original this instance was created from.
        /// </summary>
        /// <remarks>Define Unique.
        /// (1) A permanent solvent used to create this instance becomes non-permanent (see the Permanent property)
        /// (2) The Date property is set to the current date and time.
        /// (3) The Id property is initialized to a new, unique value.
        /// (4) The name, name ID and aliases are cleared.</remarks>
        public void MakeCloneUnique()
        {
            // Dropping permanent together with nameId means Name now reads the empty stored name
            // instead of a resource string.
            permanent = false;
            date = DateTime.Now;
            id = Guid.NewGuid().ToString();
            nameId = "";
            name = "";
            // A new list is assigned rather than cleared, so a list obtained earlier from Aliases
            // is left untouched.
            aliases = new List<string>();
        }
    }
}
