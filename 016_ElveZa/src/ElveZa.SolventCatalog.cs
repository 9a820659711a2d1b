/*
 * Wraps the solvent library, an XML file in the settings directory that is seeded from an embedded
 * resource when it is missing or when factory defaults are requested. The catalog holds one
 * XmlDocument. Look-ups run XPath over it and return SolventType wrappers bound to live elements,
 * so setting a property on a wrapper edits the document. Mutating methods call Save to write the
 * whole document back. Most public methods load the file on first use through the isLoaded flag.
 * Enumerating yields a wrapper for each Solvent element, and disposing the catalog saves it.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

using ElveZa;

namespace ElveZa
{
	///////////////////////////////////////////////////////////////////////////////
	//
	// CLASS: SolventCatalog
	//
	//	Provides access to the solvent library.
	//
	///////////////////////////////////////////////////////////////////////////////
	public class SolventCatalog : ISolventLibrary, IEnumerable<SolventType>, IDisposable
  {
    public const string SolventType_None        = "None";
    public const string SolventType_Acid        = "Acid";
    public const string SolventType_Base        = "Base";
    public const string SolventType_Aqueous     = "Aqueous";
    public const string SolventType_Buffer      = "BufferSystem";
    public const string SolventType_Modifier    = "Modifier";
    public const string SolventType_Salt        = "Salt";

    /// <summary>
    /// Set only by Load. Methods that check it call Load(false) lazily, so the first query reads
    /// the file instead of seeing an empty document.
    /// </summary>
    private bool isLoaded = false;
		private XmlDocument xml = new XmlDocument();

    public SolventCatalog() {}

    public XmlDocument Xml { 
			get { 
				return this.xml; 
			} 
		}

    /// <summary>
    /// Passing true overwrites the settings copy with the embedded resource before reading it,
    /// replacing whatever the settings copy held.
    /// </summary>
    public void Load( bool factoryDefaults )
    {
      xml.Load( GetSolventLibraryPath( factoryDefaults ) );
      isLoaded = true;
    }

    /// <summary>
    /// GetSolventLibraryPath(false) recreates the file from the resource only when it is missing,
    /// and this save then overwrites it.
    /// </summary>
    public void Save()
    {
      xml.Save( GetSolventLibraryPath( false ) );
    }

		///////////////////////////////////////////////////////////////////////////
    //	This method gets the path name to the Solvent Library, and if it does
		//	not actually exist in the dynamic data location, it reads the XML and just
		//	writes it to the same place.
		///////////////////////////////////////////////////////////////////////////
    public static string GetSolventLibraryPath( bool factoryDefaults )
    {
      string FileName = AcquitySettings.SettingsDirectory + "\\SolventLibrary.xml";

      if ( !File.Exists( FileName ) || factoryDefaults ) {
        Assembly asm = Assembly.GetExecutingAssembly();
        Stream mfStream = asm.GetManifestResourceStream("ElveZa.SolventLibrary.xml");
        FileStream tfStream = File.Create( FileName );
        // Copies the resource in 8000-byte chunks until Read returns 0, writing only the bytes
        // actually read, so a short final chunk is not padded.
        byte[] buffer = new byte[8000];
        int bytes = 0;
        do
        {
          bytes = mfStream.Read( buffer, 0, buffer.Length );
          if ( bytes > 0 ) tfStream.Write( buffer, 0, bytes );
        } while ( bytes > 0 );
        tfStream.Close();
      }
      return FileName;
    }

    /// <summary>
    /// Returns null when the name already resolves under the case-insensitive search, which also
    /// matches localized names of permanent solvents and aliases. Otherwise it creates the element,
    /// fills Name and Type, saves and returns the new GUID text.
    /// </summary>
    public string AddSolvent( string name, string solventType )
    {
      SolventType s = GetSolventByName( name, false );
      if ( s != null ) return null;

      s = SolventType.CreateNewSolvent( this );
      s.Name = name;
      s.Type = solventType;
      Save();
      return s.ID;
    }

    /// <summary>
    /// Builds an XPath 1.0 string literal; that language has no escape characters. The value is
    /// wrapped in single quotes when it has none, in double quotes when it has no double quote, and
    /// otherwise split into a concat call. For a'b"c the replace gives a',"'",'b"c, which wrapped
    /// becomes concat('a',"'",'b"c'). Null is treated as "".
    /// </summary>
    private string MakeQuotable( string s )
    {
      if ( s == null ) s = "";
      if ( s.IndexOf('\'') < 0 ) return "'" + s + "'";
      if ( s.IndexOf('"') < 0 ) return "\"" + s + "\"";
      return "concat('" + s.Replace("'", "',\"'\",'") + "')";
    }

    public bool RemoveSolvent( string name )
    {
      if ( !isLoaded ) Load(false);

      // The Solvent node is removed from its parent, the //SolventLibrary node.
      XmlNode library = xml.SelectSingleNode("//SolventLibrary");
      // The name match is exact, case included, and removes the whole solvent. Only when no name
      // matches is an alias with that text removed, and its solvent stays in place.
      XmlNode node = xml.SelectSingleNode( "//SolventLibrary/Solvent[Name=" + MakeQuotable(name) + "]" );
      if ( node != null )
      {
        library.RemoveChild( node );
        Save();
        return true;
      }

      XmlNode alias = xml.SelectSingleNode( "//SolventLibrary/Solvent/Alias[.=" + MakeQuotable(name) + "]" );
      if ( alias != null )
      {
        XmlNode parent = alias.ParentNode;
        parent.RemoveChild( alias );
        Save();
        return true;
      }

      return false;
    }

    /// <summary>
    /// Matching ignores case for ASCII letters: the argument is lowered and translate lowers the
    /// stored Id, so "ABC-1" and "abc-1" find the same element. Null or empty input returns null.
    /// </summary>
    public SolventType GetSolventById( string guid )
    {
      if ( !isLoaded ) Load(false);

      // Convert entity to lower case
      if ( guid != null && guid.Length > 0 ) 
			{
        guid = guid.ToLower();

				string sXP = "//SolventLibrary/Solvent[translate(Id, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') = " + MakeQuotable(guid) + "]";
				XmlElement solventElement = xml.SelectSingleNode( sXP ) as XmlElement;

				if ( solventElement != null ) return new SolventType( this, solventElement );
			}
			
			return null;
    }

    /// <summary>
    /// Searches in three stages and stops at the first hit: the Name element, then the localized
    /// names of permanent solvents, then aliases. In case-insensitive mode, Name and aliases are
    /// lowered by translate and compared with the lowered argument. Localized names are compared
    /// with ToUpper on both sides.
    /// </summary>
    public SolventType GetSolventByName( string name, bool caseSensitive )
    {
      if ( !isLoaded ) Load(false);

      if (name != null && name.Length > 0) 
      {
				string Name = name.ToLower();
				XmlElement el;

				if ( caseSensitive )
					el = xml.SelectSingleNode( "//SolventLibrary/Solvent[Name=" + MakeQuotable(name) + "]" ) as XmlElement;
				else
					el = xml.SelectSingleNode( "//SolventLibrary/Solvent[translate(Name, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') = " + MakeQuotable(Name) + "]" ) as XmlElement;

        if ( el == null )
        {
          // Only permanent solvents take part here, because their displayed name can come from
          // resources instead of the Name element.
          foreach ( SolventType s in this )
          {
            if ( s.Permanent && caseSensitive && s.LocalName == name )
              return s;
            if ( s.Permanent && !caseSensitive && s.LocalName.ToUpper() == name.ToUpper() )
              return s;
          }
        }

        if ( el == null ) 
				{
					if ( caseSensitive )
						el = xml.SelectSingleNode("//SolventLibrary/Solvent[Alias[.=" + MakeQuotable(name) + "]]") as XmlElement;
					else 
						el = xml.SelectSingleNode("//SolventLibrary/Solvent[Alias[translate(., 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz')=" + MakeQuotable(Name) + "]]") as XmlElement;
				}

				if ( el != null ) return new SolventType( this, el );
			}

      return null;
    }

    /// <summary>
    /// "All" selects every enabled solvent; any other value must equal the stored type exactly.
    /// Each solvent adds its localized name followed by its aliases, so the array can be longer
    /// than the solvent count. Disabled solvents add nothing, aliases included.
    /// </summary>
    public string[] GetSolventNamesByType( string solventType )
    {
      if ( !isLoaded ) Load(false);

      string Type = solventType;

      ArrayList list = new ArrayList(100);
      foreach ( SolventType s in this ) 
      {
        if ( s.Enabled ) {
          if ( Type == "All" || Type == s.Type ) 
          {
            list.Add( s.LocalName );
            if (s.Aliases != null) {
              foreach (string alias in s.Aliases)
                list.Add(alias);
            }
          }
        }
      }

      string[] sa = new string[list.Count];
      for (int i = 0; i < sa.Length; i++) sa[i] = (string)list[i];
      return sa;
    }

    /// <summary>
    /// For a buffer-system solvent, returns the text of the Acid and Base elements under
    /// BufferSystem in its detail XML, acid first. The result is null for another type or an
    /// unknown name. Unparsable detail or a missing Acid or Base element also gives null, through
    /// the catch.
    /// </summary>
    public string[] GetConstituentSolventNames( string solventName )
    {
      try 
			{
				if ( !isLoaded ) Load(false);

        SolventType solvent = GetSolventByName( solventName, false );

        if ( solvent != null )
        {
          if ( solvent.Type == SolventType_Buffer && solvent.DetailXml != null )
          {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml( solvent.DetailXml );
            XmlNode acid = doc.SelectSingleNode( "//BufferSystem/Acid" );
            XmlNode _base = doc.SelectSingleNode( "//BufferSystem/Base" );
            return new string[] { acid.InnerText, _base.InnerText };
          }
        }
      }
			catch ( Exception )
			{ 
			}

      return null;
    }

    /// <summary>
    /// Returns "" rather than null when no solvent has the id.
    /// </summary>
    public string GetSolventNameById( string guid )
    {
      if ( !isLoaded ) Load(false);

      string name = "";
      
			SolventType solvent = GetSolventById( guid );
      if ( solvent != null ) name = solvent.LocalName;

      return name;
    }

    public string GetSolventXMLByName(string solventName)
    {
      if ( !isLoaded ) Load(false);

      SolventType solvent = GetSolventByName( solventName, false );
      if ( solvent != null ) 
        return GetSolventXMLById( solvent.ID );

      return null;
    }

    public string GetSolventXMLById( string guid )
    {
      if ( !isLoaded ) Load(false);

      string solventXml = null;
      
			// Unlike GetSolventById, this Id match is exact, case included. GetSolventXMLByName
			// passes the Id read from the element itself.
			XmlElement el = xml.SelectSingleNode( "//SolventLibrary/Solvent[Id=" + MakeQuotable(guid) + "]" ) as XmlElement;
      if ( el != null ) solventXml = el.OuterXml;
      
			return solventXml;
    }

		/// <summary>
		/// A null guid takes the Id from the given XML. If a solvent with that Id exists, its
		/// children are replaced, its attributes are kept and the Id child is forced to guid.
		/// Otherwise the given element, attributes included, is appended at the end of the library
		/// and keeps whatever Id it carries. The method returns false on a parse failure, a missing
		/// library node or any exception.
		/// </summary>
		public bool SetSolventXMLById( string guid, string solventXml )
		{
			try 
			{
				if ( !isLoaded ) Load(false);

				XmlDocument doc = new XmlDocument();
				doc.LoadXml( solventXml );

        if ( doc.InnerXml.Length > 0 )
        {
          if ( guid == null )
            guid = doc.DocumentElement["Id"].InnerText;

          XmlElement oldEl = xml.SelectSingleNode( "//SolventLibrary/Solvent[Id=" + MakeQuotable(guid) + "]" ) as XmlElement;

          // Replacing an existing solvent
          if ( oldEl != null ) 
          {
            doc.DocumentElement["Id"].InnerText = guid;
            oldEl.InnerXml = doc.DocumentElement.InnerXml;
            Save();
            return true;
          }

          // Adding a new solvent
          XmlElement container = xml.SelectSingleNode("//SolventLibrary") as XmlElement;
          if ( container != null )
          {
            XmlDocumentFragment fragment = xml.CreateDocumentFragment();
            // Then we load the fragment with the solvent element you want to insert
            fragment.InnerXml = doc.DocumentElement.OuterXml;
            // Finally we insert the fragment as a child of the target node we want
            container.AppendChild(fragment);
            Save();
            return true;
          }
        }
			}
			catch ( Exception )
			{ 
			}
			return false;
		}

    /// <summary>
    /// Fails if the alias already resolves to any solvent by name, localized name or alias,
    /// ignoring case. The target is found by id and then again by its localized name. The alias
    /// goes after the existing ones, up to four in all.
    /// </summary>
    public bool SetSolventAlias( string guid, string aliasName )
    {
      if ( !isLoaded ) Load(false);

      SolventType alias = GetSolventByName( aliasName, false );
      if ( alias != null )
      {
        // Alias name is already used so... can't do this
        return false;
      }
      
			string solventName = GetSolventNameById( guid );
      if ( solventName != null && solventName.Length > 0 )
      {
        SolventType solvent = GetSolventByName( solventName, false );
        // At most 4 aliases are allowed; Aliases is null when there are none, which counts as an
        // empty list, so a solvent with no aliases gets its first one here.
        if ( solvent != null && ( solvent.Aliases == null || solvent.Aliases.Length < 4 ) )
        {
          string[] AliasList;
          int i;

          string[] a = solvent.Aliases ?? new string[0];
          AliasList = new string[a.Length+1];
          for( i = 0; i < a.Length; i++ ) AliasList[i] = a[i];
          AliasList[a.Length] = aliasName;
          solvent.Aliases = AliasList;
          Save();
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// The parameter hides the xml field, so here xml is the caller's string, not the catalog
    /// document. The first Solvent/Id anywhere in it is looked up by id and that solvent's
    /// localized name returned; any failure gives null.
    /// </summary>
    public string GetSolventNameByXML( string xml )
    {
      try 
			{
				if ( !isLoaded ) Load(false);

				if ( xml != null && xml.Length > 0 ) 
				{
					XmlDocument doc = new XmlDocument();
					doc.LoadXml( xml );

					XmlNode xn = doc.SelectSingleNode( "//Solvent/Id" );

          if ( xn != null ) 
          {
            XmlElement el = xn as XmlElement;
            if ( el != null ) 
            {
              string id = el.InnerText;
              SolventType solvent = GetSolventById( id );
              if ( solvent != null ) return solvent.LocalName;
            }
          }
        }        
      }
			catch ( Exception )
			{ 
			}

      return null;
    }
    
		/// <summary>
		/// Each call builds a new enumerator, so nested or repeated foreach loops keep separate
		/// positions.
		/// </summary>
		public IEnumerator<SolventType> GetEnumerator() 
			{ return new SolventTypeEnum( this, this.Xml ); }
		IEnumerator IEnumerable.GetEnumerator()
		{ return new SolventTypeEnum( this, this.Xml ); }
		/// <summary>
		/// A using block around the catalog therefore writes the file when it ends, even if nothing
		/// changed.
		/// </summary>
		public void Dispose() { Save(); }
	}

}
