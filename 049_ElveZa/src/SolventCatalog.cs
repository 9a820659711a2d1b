/*
 * Keeps a solvent library as one XML document held in memory and written back to
 * SolventLibrary.xml in the settings directory, seeding that file from an embedded resource when
 * it is missing. Most public methods first call Load(false) if nothing is loaded yet, then run
 * XPath queries against the shared document. SolventType objects wrap single Solvent elements of
 * that same document, so their setters change it in place, and each catalog method that changes
 * the library calls Save afterwards. Name look-ups go through GetSolventByName, which several
 * other methods reuse, and enumeration walks the Solvent elements through SolventTypeEnum.
 */
using System;
using System.Collections;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace ElveZa
{
	public class SolventCatalog : ISolventLibrary, IEnumerable<SolventType>, IDisposable
	{
		public SolventCatalog()
		{
		}

		public const string SolventType_None = "None";
		public const string SolventType_Acid = "Acid";
		public const string SolventType_Base = "Base";
		public const string SolventType_Aqueous = "Aqueous";
		public const string SolventType_Buffer = "BufferSystem";
		public const string SolventType_Modifier = "Modifier";
		public const string SolventType_Salt = "Salt";

		/// <summary>
		/// Set only by Load; the look-up methods check it and load the user copy on first use, so
		/// callers need not call Load themselves.
		/// </summary>
		private bool isLoaded = false;
		/// <summary>
		/// The one document that every SolventType wrapper and enumerator reads and edits; Xml
		/// exposes it so SolventType can create nodes in it.
		/// </summary>
		private XmlDocument xml = new XmlDocument();

		public XmlDocument Xml { get { return xml; } }

		/// <summary>
		/// With factoryDefaults true, GetSolventLibraryPath first overwrites the user file with the
		/// embedded copy, so earlier changes on disk are discarded.
		/// </summary>
		public void Load(bool factoryDefaults)
		{
			xml.Load(GetSolventLibraryPath(factoryDefaults));
			isLoaded = true;
		}

		public void Save()
		{
			xml.Save(GetSolventLibraryPath(false));
		}

		public static string GetSolventLibraryPath(bool factoryDefaults)
		{
			// When the file is absent, or factory defaults are asked for, the embedded resource is
			// streamed into it in 8000-byte chunks, replacing any existing file; otherwise the
			// file on disk is used as is.
			string library = String.Format("{0}\\SolventLibrary.xml", AcquitySettings.SettingsDirectory);
            if( ! File.Exists(library) || factoryDefaults )
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                Stream txtStream = assembly.GetManifestResourceStream(
                    "ElveZa.SolventLibrary.xml");
                FileStream fStream = File.Create(library);
                //Buffer to read file
                byte[] fileBytes = new byte[8000];
                int readbytes = 0;
                do
                {
                    readbytes = txtStream.Read(fileBytes, 0, fileBytes.Length);
                    //Write to file
                    if (readbytes > 0) fStream.Write(fileBytes, 0, readbytes);
                } while (readbytes > 0);

                //Close file
                fStream.Close();
            }

			return library;
		}

		/// <summary>
		/// Returns null when the name already resolves to a solvent, counting case-insensitive
		/// names, localized names of permanent solvents and aliases; otherwise the new element gets
		/// a fresh GUID plus the given name and type, the library is saved, and the GUID is
		/// returned.
		/// </summary>
		public string AddSolvent(string name, string solventType)
		{
			SolventType solvent = GetSolventByName(name, false);
			if (solvent != null) return null;

			solvent = SolventType.CreateNewSolvent(this);
			solvent.Name = name;
			solvent.Type = solventType;

			Save();
			return solvent.ID;
		}

		/// <summary>
		/// Turns each ' and " into entity text so the value cannot end the single-quoted XPath
		/// literal it is placed in; for example a'b becomes a&amp;apos;b. Null passes through
		/// unchanged.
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

		public bool RemoveSolvent(string name)
		{
			if (!isLoaded) Load(false);

			// Try to find a matching solvent name
			// Quotes are turned into entity text before going into the XPath literal, so a name
			// containing an apostrophe is matched against that entity text, not the raw character.
			var solvent = xml.SelectSingleNode(String.Format("//SolventLibrary/Solvent[Name='{0}']", MakeQuotable(name)));
			if (solvent != null)
			{
				// A name match removes the whole Solvent element; an alias match below removes
				// only that Alias child and keeps the solvent.
				solvent.ParentNode.RemoveChild(solvent);
				Save();
				return true;
			}

			// Try to find an alias
			XmlNode alias = xml.SelectSingleNode(String.Format("//SolventLibrary/Solvent/Alias[.='{0}']", MakeQuotable(name)));
			if (alias != null)
			{
				XmlNode node = alias.ParentNode;
				node.RemoveChild(alias);
				Save();
				return true;
			}

			return false;
		}

		/// <summary>
		/// Matching ignores case on both sides: the argument is lowered here and the stored Id is
		/// lowered by translate, so ABC matches abc. Null or empty input returns null.
		/// </summary>
		public SolventType GetSolventById(string guid)
		{
			if (!isLoaded) Load(false);
			if (!string.IsNullOrEmpty(guid))
			{
				guid = guid.ToLower();	//because XPath 1.0 does not support lower-case and upper-case conversion methods
				string query = string.Format("//SolventLibrary/Solvent[translate(Id, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') = '{0}']", MakeQuotable(guid));
				XmlElement xmlElement = xml.SelectSingleNode(query) as XmlElement;
				if (xmlElement != null) return new SolventType(this, xmlElement);
			}
			return null;
		}

		/// <summary>
		/// Resolution runs in three stages and stops at the first hit: the stored Name, then the
		/// localized name of each permanent solvent, then any Alias. With caseSensitive false the
		/// XPath stages compare lowered text and the middle stage compares upper-cased text. Null
		/// or empty names return null.
		/// </summary>
		public SolventType GetSolventByName(string name, bool caseSensitive)
		{
			if (!isLoaded) Load(false);
			if (!String.IsNullOrEmpty(name))
			{
				XmlElement xmlElement;
				string lowerCaseName = name.ToLower();	//because XPath 1.0 does not support lower-case and upper-case conversion methods

				if (caseSensitive)
					xmlElement = xml.SelectSingleNode(String.Format("//SolventLibrary/Solvent[Name='{0}']", MakeQuotable(name))) as XmlElement;
				else
				{
					xmlElement = xml.SelectSingleNode(String.Format("//SolventLibrary/Solvent[translate(Name, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') = '{0}']", MakeQuotable(lowerCaseName))) as XmlElement;
				}

				if (xmlElement == null)
				{
					// Only permanent solvents are checked here, since their LocalName can come
					// from resources and differ from the stored Name.
					foreach (SolventType solvent in this)
					{
						if (solvent.Permanent && caseSensitive && (solvent.LocalName == name))
							return solvent;
						if (solvent.Permanent && !caseSensitive && (solvent.LocalName.ToUpper() == name.ToUpper()))
							return solvent;
					}
				}

				if (xmlElement == null)
				{
					if (caseSensitive)
					{
						// Try to find an alias
						xmlElement = xml.SelectSingleNode(String.Format("//SolventLibrary/Solvent[Alias[.='{0}']]", MakeQuotable(name))) as XmlElement;
					}
					else
					{
						// Try to find an alias
						xmlElement = xml.SelectSingleNode(String.Format("//SolventLibrary/Solvent[Alias[translate(., 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz')='{0}']]", MakeQuotable(lowerCaseName))) as XmlElement;
					}
				}

				if (xmlElement != null) 
					return new SolventType(this, xmlElement);
			}
			return null;
		}

		/// <summary>
		/// Collects, in document order, the display name of each enabled solvent whose Type equals
		/// solventType exactly, each followed by its aliases; "All" selects every type. Duplicates
		/// are kept.
		/// </summary>
		public string[] GetSolventNamesByType(string solventType)
		{
			if (!isLoaded) Load(false);
			string s = solventType;

			ArrayList nameList = new ArrayList(100);
			foreach (SolventType solvent in this)
			{
				if (!solvent.Enabled) continue;	//if its hidden, don't show it to the customer
				if (s == "All" || (s == solvent.Type))
				{
					nameList.Add(solvent.LocalName);
					if (solvent.Aliases != null)
						foreach (string a in solvent.Aliases)
							nameList.Add(a);
				}
			}

			string[] names = new string[nameList.Count];
			for (int i = 0; i < names.Length; i++) names[i] = (string)nameList[i];

			return names;
		}



		/// <summary>
		/// Only a solvent of type BufferSystem yields a result: the inner text of the Acid and Base
		/// nodes under BufferSystem in its detail XML. Detail that is empty or malformed, or lacks
		/// either node, throws inside the try and returns null.
		/// </summary>
		public string[] GetConstituentSolventNames(string solventName)
		{
			try
			{
				if (!isLoaded) Load(false);
				var solventType = GetSolventByName(solventName, false);
				if ((solventType != null) && (solventType.Type == SolventType_Buffer) && (solventType.DetailXml != null))
				{
					var xmldoc = new XmlDocument();
					xmldoc.LoadXml(solventType.DetailXml);
					var acidNode = xmldoc.SelectSingleNode("//BufferSystem/Acid");
					var baseNode = xmldoc.SelectSingleNode("//BufferSystem/Base");
					return new string[] { acidNode.InnerText, baseNode.InnerText };
				}
			}
			catch (Exception) { }
			return null;
		}


		/// <summary>
		/// Returns an empty string rather than null when no solvent has that ID.
		/// </summary>
		public string GetSolventNameById(string guid)
		{
			if (!isLoaded) Load(false);
			string s = "";
			SolventType solvent = GetSolventById(guid);
			if (solvent != null) s = solvent.LocalName;
			return s;
		}

		public string GetSolventXMLByName(string solventName)
		{
			if (!isLoaded) Load(false);
			SolventType solvent = GetSolventByName(solventName, false);
			if (solvent != null) return GetSolventXMLById(solvent.ID);
			return null;
		}

		/// <summary>
		/// Unlike GetSolventById, this compares the Id text exactly, so case must match; the result
		/// is the whole Solvent element as XML, or null.
		/// </summary>
		public string GetSolventXMLById(string guid)
		{
			if (!isLoaded) Load(false);
			string s = null;
			var solventElement = xml.SelectSingleNode(String.Format("//SolventLibrary/Solvent[Id='{0}']", MakeQuotable(guid))) as XmlElement;
			if (solventElement != null) s = solventElement.OuterXml;
			return s;
		}

		/// <summary>
		/// solventXml must be a whole Solvent element with an Id child. If an element with that ID
		/// exists, its children are replaced and its attributes kept, with Id forced to guid;
		/// otherwise the element is appended as given at the end of SolventLibrary. Any exception
		/// or a missing SolventLibrary root returns false.
		/// </summary>
		public bool SetSolventXMLById(string guid, string solventXml)
		{
			try
			{
				if (!isLoaded) Load(false);

				XmlDocument sourceXmlDoc = new XmlDocument();
				sourceXmlDoc.LoadXml(solventXml);

				if (!string.IsNullOrEmpty(sourceXmlDoc.InnerXml))
				{
					if (guid == null) guid = sourceXmlDoc.DocumentElement["Id"].InnerText;	//if no GUID passed, use the one from the xml

					//replace existing solvent else add new solvent
					var solventElement = xml.SelectSingleNode(String.Format("//SolventLibrary/Solvent[Id='{0}']", MakeQuotable(guid))) as XmlElement;
					if (solventElement != null)
					{
						sourceXmlDoc.DocumentElement["Id"].InnerText = guid;
						solventElement.InnerXml = sourceXmlDoc.DocumentElement.InnerXml;
						Save();
						return true;
					}
					else
					{
						var solvents = xml.SelectSingleNode("//SolventLibrary") as XmlElement;
						if (solvents != null)
						{
							var insertFragment = xml.CreateDocumentFragment();
							insertFragment.InnerXml = sourceXmlDoc.DocumentElement.OuterXml;
							solvents.AppendChild(insertFragment);
							Save();
							return true;
						}
					}
				}
			}
			catch (Exception) { }
			return false;
		}

		/// <summary>
		/// Refuses an alias that already resolves to a solvent by name, localized name or alias.
		/// The ID is resolved to its display name and then back to a solvent through
		/// GetSolventByName.
		/// </summary>
		public bool SetSolventAlias(string guid, string aliasName)
		{
			if (!isLoaded) Load(false);

			if (GetSolventByName(aliasName, false) != null) return false;

			string solventName = GetSolventNameById(guid);
			if (!string.IsNullOrEmpty(solventName))
			{
				SolventType solvent = GetSolventByName(solventName, false);
				// A solvent with no aliases yet has Aliases null, taken as an empty list, so it
				// gets its first one here; at most four aliases are kept.
				if (solvent != null && (solvent.Aliases == null || solvent.Aliases.Length < 4))
				{
					string[] oldAliases = solvent.Aliases ?? new string[0];
					string[] newAliases = new string[oldAliases.Length + 1];
					for (int i = 0; i < oldAliases.Length; i++) newAliases[i] = oldAliases[i];
					newAliases[oldAliases.Length] = aliasName;
					solvent.Aliases = newAliases;
					Save();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Reads the ID element under a Solvent element in the given XML and returns that solvent's
		/// display name; no match, empty input or malformed XML returns null.
		/// </summary>
		public string GetSolventNameByXML(string xml)
		{
			try
			{
				if (!isLoaded) Load(false);
				if (!string.IsNullOrEmpty(xml))
				{
					XmlDocument resultXmlDoc = new XmlDocument();
					resultXmlDoc.LoadXml(xml);
					var solventElementId = resultXmlDoc.SelectSingleNode("//Solvent/ID") as XmlElement;
					if (solventElementId != null)
					{
						string id = solventElementId.InnerText;
						SolventType solvent = GetSolventById(id);
						if (solvent != null) return solvent.LocalName;
					}
				}
			}
			catch (Exception) { }
			return null;
		}

		#region IEnumerable Members

		public IEnumerator<SolventType> GetEnumerator()
		{
			return new SolventTypeEnum(this, Xml);
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new SolventTypeEnum(this, Xml);
		}

		#endregion
		#region IDisposable Members

		/// <summary>
		/// Disposing writes the document to the user file, so a using block saves changes even
		/// without an explicit Save.
		/// </summary>
		public void Dispose()
		{
			Save();
		}

		#endregion
	}
	class SolventTypeEnum : IEnumerator<SolventType>
	{
		public SolventTypeEnum(SolventCatalog cat, XmlDocument _xml)
		{
			catalog = cat;
			xml = _xml;
			solvents = xml.SelectNodes("//SolventLibrary/Solvent");
		}

		XmlDocument xml;
		XmlNodeList solvents;
		int position = -1;
		SolventCatalog catalog;

		public SolventType Current
		{
			get
			{
				// Before the first MoveNext or past the end, Current is null instead of throwing.
				if (0 <= position && position < solvents.Count)
				{
					XmlElement xmlElement = solvents.Item(position) as XmlElement;
					if (xmlElement != null)
						return new SolventType(catalog, xmlElement);
				}
				return null;
			}
		}

		public void Dispose()
		{
		}

		object System.Collections.IEnumerator.Current
		{
			get { return Current; }
		}

		public bool MoveNext()
		{
			// Past the last element the position falls back to -1, so MoveNext returns false once
			// and a further call starts again at the first element. With two solvents, four calls
			// return true, true, false, true.
			if(++position >= solvents.Count) position = -1;
			return (position>=0 && position < solvents.Count);
		}

		public void Reset()
		{
			position = -1;
		}
	}
}
