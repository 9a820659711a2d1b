/*
 * Lets foreach walk the catalog's Solvent elements, which are selected when the enumerator is
 * built. Each element is handed out as a new SolventType wrapper.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace ElveZa
{
	///////////////////////////////////////////////////////////////////////////
	// Implementation of .NET enumerator interface for the catalog, allowing 
	// it to be used in a "foreach" statement.
	///////////////////////////////////////////////////////////////////////////
	internal class SolventTypeEnum : IEnumerator<SolventType>
	{
		XmlDocument xml;
		XmlNodeList solvents;
		int position = -1;
		SolventCatalog catalog;

		public SolventTypeEnum( SolventCatalog cat, XmlDocument _xml )
		{
			catalog = cat;
			xml = _xml;
			solvents = xml.SelectNodes("//SolventLibrary/Solvent");
		}

		public SolventType Current
		{
			get 
				{
					// Don't overrun the list!
					if ( position >= 0 && position < solvents.Count )
					{
						XmlElement el = solvents.Item(position) as XmlElement;
						if ( el != null ) return new SolventType( catalog, el );
					}
					return null; 
				}
		}

		public void Dispose() { }
		object System.Collections.IEnumerator.Current
		{
			get	{ return Current; }
		}
		/// <summary>
		/// Running past the end resets position to -1, so Current then returns null, and another
		/// MoveNext starts again at the first element.
		/// </summary>
		public bool MoveNext()
		{
			position++;
			if ( position >= solvents.Count ) position = -1;
			return ( position >= 0 && position < solvents.Count );
		}

		public void Reset()
		{
			position = -1;
		}
	}
}
