/*
 * Gives typed access to one Solvent element in the catalog's XmlDocument. Getters read child
 * elements or attributes, and setters write straight into the document, which is written to disk
 * only when the catalog saves. CreateNewSolvent builds and inserts a fresh element with default
 * attributes and a new GUID Id. LocalName substitutes a localized string for permanent solvents.
 * The two static methods map type names between their localized labels and the invariant constants
 * the XML stores.
 */
using System;
using System.Xml;

namespace ElveZa
{
	///////////////////////////////////////////////////////////////////////////
	//  Class: SolventType
	//
	//  This is an object wrapper around the XML element of a solvent.
	///////////////////////////////////////////////////////////////////////////
	public class SolventType
	{
		/// <summary>
		/// The catalog's document creates any new nodes, and the catalog is handed back through
		/// Catalog.
		/// </summary>
		SolventCatalog catalog;
		XmlElement xml = null;
		public SolventType( SolventCatalog cat, XmlElement solventXml ) 
		{ 
			catalog = cat;
			xml = solventXml;
		}
    /// <summary>
    /// Leaves xml null; CreateNewSolvent uses this and assigns the element before returning, and
    /// members that read xml need it set.
    /// </summary>
    public SolventType( SolventCatalog cat)
    {
      catalog = cat;
    }
    /// <summary>
    /// The element gets default attributes (not permanent, enabled, current time as date) and the
    /// empty children that the Name, Type, Comment and Concentration setters index into. Without
    /// those children the setters would throw. A new GUID becomes the Id. InsertBefore places the
    /// element ahead of the node the XPath finds, or at the end when the XPath finds nothing. The
    /// caller still sets Name and Type and saves.
    /// </summary>
    public static SolventType CreateNewSolvent(SolventCatalog cat)
    {
      SolventType new_solvent = new SolventType(cat);

      XmlElement el = cat.Xml.CreateElement("Solvent");
      XmlAttribute at_ver = cat.Xml.CreateAttribute("version");
      at_ver.Value = "1";
      el.SetAttributeNode(at_ver);
      XmlAttribute at_perm = cat.Xml.CreateAttribute("permanent");
      at_perm.Value = "false";
      el.SetAttributeNode(at_perm);
      XmlAttribute at_context = cat.Xml.CreateAttribute("context");
      at_context.Value = "all";
      el.SetAttributeNode(at_context);
      XmlAttribute at_ena = cat.Xml.CreateAttribute("enabled");
      at_ena.Value = "true";
      el.SetAttributeNode(at_ena);
      XmlAttribute at_date = cat.Xml.CreateAttribute("date");
      at_date.Value = DateTime.Now.ToString();
      el.SetAttributeNode(at_date);

      el.AppendChild(cat.Xml.CreateElement("Id"));
      el.AppendChild(cat.Xml.CreateElement("Type"));
      el.AppendChild(cat.Xml.CreateElement("NameId"));
      el.AppendChild(cat.Xml.CreateElement("Name"));
      el.AppendChild(cat.Xml.CreateElement("Enabled"));
      el.AppendChild(cat.Xml.CreateElement("Comment"));
      el.AppendChild(cat.Xml.CreateElement("Concentration"));

      Guid g = Guid.NewGuid();
      string id = g.ToString();
      el["Id"].InnerText = id;

      XmlNode solventsNode = cat.Xml.SelectSingleNode("//SolventLibrary");
      XmlNode noneNode = el.SelectSingleNode("(//SolventLibrary/Solvent)[1]");
      solventsNode.InsertBefore(el, noneNode);

      new_solvent.xml = el;

      return new_solvent;
    }

    /// <summary>
    /// The copy gets a new Id, an empty name, and the source's type, comment, concentration and pH;
    /// aliases and Detail are not copied. A source with no pH element reads as 0, so the copy is
    /// given a pH of "0.0".
    /// </summary>
    public static SolventType CreateNewCopy(SolventType solvent, SolventCatalog solventCatalog)
    {
      SolventType new_solvent = CreateNewSolvent(solventCatalog);
      new_solvent.Name = "";
      new_solvent.Type = solvent.Type;
      new_solvent.Comment = solvent.Comment;
      new_solvent.Concentration = solvent.Concentration;
      new_solvent.pH = solvent.pH;

      return new_solvent;
    }
	public SolventCatalog Catalog { 
			get { 
				return this.catalog; 
			} 
		}
		/// <summary>
		/// Takes an XPath relative to the solvent element and returns the first match's text, or ""
		/// when there is none, so getters built on it never return null.
		/// </summary>
		private string GetMember( string s )
		{
			XmlNode xn = xml.SelectSingleNode( s );
			return (xn == null) ? "" : xn.InnerText;
		}
		public string ID          
		{
			get
			{
				return GetMember( "Id" );
			}
		}
		public bool   Permanent   
		{
			get
			{
        // Only the exact lower-case "true" counts; GetAttribute gives "" for a missing attribute,
        // which reads as false.
        string attr = xml.GetAttribute("permanent");
        return ( attr == "true" );
			}
		}
		public string Name        
		{
			get
			{
				return GetMember( "Name" );
			}
			set
			{
				xml["Name"].InnerText = value;
			}
		}
		public string NameId      
		{
			get
			{
        return GetMember( "NameId" );
			}
		}
    public string LocalName
    {
      get 
      {
        string localName = null;
        // Permanent solvents take their display name from resources keyed by NameId, falling back
        // to Name when that look-up gives null; other solvents show Name.
        if(Permanent) localName = Resources.GetString(NameId);
        return (localName == null) ? Name : localName;
      }
    }
    /// <summary>
    /// Returns null rather than an empty array when there are no aliases, so callers must test for
    /// null.
    /// </summary>
    public string[] Aliases
    {
      get 
      {
        string[] aliasList = null;

        // Matches Alias directly under Solvent, where the setter writes them; the XPath is
        // document-wide and keyed by the id.
        XmlNodeList xmlAliasNodeList = xml.SelectNodes("//SolventLibrary/Solvent[Id='"+ID+"']/Alias");
        if(xmlAliasNodeList.Count > 0)
        {
          aliasList = new string[xmlAliasNodeList.Count];
          for(int i = 0; i < aliasList.Length; i++)
          {
            // XPath positions start at 1, so i+1 fetches the alias stored at index i.
            XmlNode alias = xml.SelectSingleNode("//SolventLibrary/Solvent[Id='"+ID+"']/Alias["+(i+1)+"]");
            aliasList[i] = alias.InnerText;
          }
        }
        return aliasList;
      }
      set
      {
        XmlNode solvent = xml.SelectSingleNode("//SolventLibrary/Solvent[Id='"+ID+"']");

        if (solvent != null) 
        {
          // Remove all the existing alias entries; the whole list is rewritten in order from the
          // given value, directly under Solvent, where the library file and the name look-ups
          // keep them.
          XmlNodeList aliases = solvent.SelectNodes("Alias");
          for (int i = aliases.Count - 1; i >= 0; i--) solvent.RemoveChild(aliases[i]);
          if (value != null) 
          {
            // Add the new alias entries
            for (int i = 0; i < value.Length; i++) 
            {
              XmlNode alias = solvent.AppendChild(catalog.Xml.CreateElement("Alias"));
              alias.InnerText = value[i];
            }
          }
        }
      }
    }

    /// <summary>
    /// The comparison is exact, case included, unlike the catalog's name look-ups.
    /// </summary>
    public bool IsAlias(string name)
    {
      string[] s = Aliases;
      if(s != null) {
        foreach(string a in s) {
          if(a == name) return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Replaces only the first exact match and writes the whole list back, so the new name keeps
    /// the old one's position: aliases A, B, C with oldName B become A, newName, C.
    /// </summary>
    public bool ReplaceAlias(string oldName, string newName)
    {
      string[] s = Aliases;
      if(s != null) {
        for(int i=0; i<s.Length; i++) {
          if(s[i] == oldName) {
            s[i] = newName;
            Aliases = s;
            return true;
          }
        }
      }
      return false;
    }
    
		public string Type        
		{
			get
			{
				return GetMember( "Type" );
			}
      set
      {
        xml["Type"].InnerText = value;
      }
		}
    public bool Enabled       
		{
			get
			{
        // Reads the enabled attribute, not the Enabled child that CreateNewSolvent also adds; a
        // missing attribute makes the indexer return null and this line throw.
        return ( xml.Attributes["enabled"].InnerText == "true" );
			}
      set
      {
        xml.Attributes["enabled"].InnerText = value ? "true" : "false";
      }
		}
		public string Comment     
		{
			get
			{
				return GetMember( "Comment" );
			}
			set
			{
				xml["Comment"].InnerText = value;
			}
		}

    /// <summary>
    /// A missing value gives "" from GetMember, and the conversion failure is caught, so missing or
    /// non-numeric text reads as 0.
    /// </summary>
    public int Concentration
    {
      get
      {
        int concentration = 0;
        try
        {
          concentration = Convert.ToInt32(GetMember("Concentration"));
        }
        catch(Exception)
        { }
        return concentration;
      }
      set
      {
        xml["Concentration"].InnerText = value.ToString();
      }
    }

    /// <summary>
    /// Parsed and formatted with the current culture and one decimal, so 7.26 is stored as "7.3".
    /// Missing or unparsable text reads as 0. New solvents have no pH element, so the setter
    /// creates one on first use.
    /// </summary>
    public float pH
    {
      get
      {
        float ph = 0.0f;
        try
        {
          ph = Convert.ToSingle(GetMember("pH"));
        }
        catch(Exception)
        { }
        return ph;
      }
      set
      {
        if (xml["pH"] == null) xml.AppendChild(xml.OwnerDocument.CreateElement("pH"));
        xml["pH"].InnerText = value.ToString("F1");
      }
    }
    public string DetailXml
    {
      get
      {
        // The getter reads InnerXml as the setter writes it, so markup survives a round trip
        // through this property; a missing Detail gives "".
        return (xml["Detail"] == null) ? "" : xml["Detail"].InnerXml;
      }
      set
      {
        // Detail is not among the children CreateNewSolvent makes, so it is created on the first set.
        if (xml["Detail"] == null) xml.AppendChild(xml.OwnerDocument.CreateElement("Detail"));
        xml["Detail"].InnerXml = value;
      }
    }
    public bool IsSolventSet
    {
      get
      {
        return (Type == SolventCatalog.SolventType_Buffer);
      }
    }
    /// <summary>
    /// Maps a localized type label back to the invariant constant stored in the XML; any text
    /// matching none of the seven labels gives "".
    /// </summary>
    public static string SolventTypeInvariant(string solventType)
    {
      if(solventType == Resources.GetString("SolventTypeNone")) return SolventCatalog.SolventType_None; //"None";
      else if(solventType == Resources.GetString("SolventTypeAcid")) return SolventCatalog.SolventType_Acid ; //"Acid";
      else if(solventType == Resources.GetString("SolventTypeBase")) return SolventCatalog.SolventType_Base ; //"Base";
      else if(solventType == Resources.GetString("SolventTypeAqueous")) return SolventCatalog.SolventType_Aqueous; //"Aqueous";
      else if(solventType == Resources.GetString("SolventTypeBufferSystem")) return SolventCatalog.SolventType_Buffer ; //"BufferSystem";
      else if(solventType == Resources.GetString("SolventTypeModifier")) return SolventCatalog.SolventType_Modifier ; //"Modifier";
      else if(solventType == Resources.GetString("SolventTypeSalt")) return SolventCatalog.SolventType_Salt; //"Salt";
      else return "";
    }
    /// <summary>
    /// Maps an invariant constant to its localized label, also giving "" for anything it does not
    /// recognize.
    /// </summary>
    public static string SolventTypeFromInvariant(string solventType)
    {
      if(solventType == SolventCatalog.SolventType_None) return Resources.GetString("SolventTypeNone"); //"None";
      else if(solventType == SolventCatalog.SolventType_Acid) return Resources.GetString("SolventTypeAcid"); // "Acid";
      else if(solventType == SolventCatalog.SolventType_Base) return Resources.GetString("SolventTypeBase"); //"Base";
      else if(solventType == SolventCatalog.SolventType_Aqueous) return Resources.GetString("SolventTypeAqueous"); //"Aqueous";
      else if(solventType == SolventCatalog.SolventType_Buffer) return Resources.GetString("SolventTypeBufferSystem"); //"BufferSystem";
      else if(solventType == SolventCatalog.SolventType_Modifier) return Resources.GetString("SolventTypeModifier"); //"Modifier";
      else if(solventType == SolventCatalog.SolventType_Salt) return Resources.GetString("SolventTypeSalt"); // "Salt";
      else return "";
    }
	}
}
