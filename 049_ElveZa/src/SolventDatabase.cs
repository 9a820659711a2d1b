/*
 * Holds an in-memory list of Solvent objects loaded from XML and kept sorted. It serves lookups by
 * type, id and case-insensitive name or alias, and it can add, replace, alias and remove entries.
 * Readers return Clone results rather than the stored objects, and additions store clones too.
 * Errors come back as false or null instead of exceptions. ReadFromXml fills the list and
 * WriteToXml serializes it back out.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace ElveZa
{
    public class SolventDatabase
    {
        /// <summary>
        /// Limit enforced by AddSolventAlias: a solvent that already has 4 aliases cannot take a
        /// fifth.
        /// </summary>
        public const int MaxAlias = 4;

        /// <summary>
        /// Sorted with List.Sort after loading and after each append, which relies on Solvent's own
        /// comparison.
        /// </summary>
        protected List<Solvent> solvents = new List<Solvent>();

        public SolventDatabase()
        {
        }

        /// <summary>
        /// Returns false for null or empty text, malformed XML, or any Solvent element that fails
        /// to parse. The list is cleared only after LoadXml succeeds, so a malformed document
        /// leaves the old entries in place, while a bad element leaves the list partly filled.
        /// </summary>
        public bool ReadFromXml(string xml)
        {
            try
            {
                if (string.IsNullOrEmpty(xml)) return false;

                XmlDocument doc = new XmlDocument();
                // With a null resolver, external references in the XML are not resolved during
                // load.
                doc.XmlResolver = null;
                doc.LoadXml(xml);

                // Initialize the solvents list.
                solvents.Clear();

                // The //Solvent path matches Solvent elements at any depth, not only direct
                // children of the root.
                XmlNodeList nodes = doc.SelectNodes("//Solvent");
                foreach (XmlElement node in nodes)
                {
                    Solvent solvent = new Solvent();
                
                    // Each element is first read as a plain Solvent only to learn its Type.
                    if (!solvent.ReadFromXml(node.OuterXml))
                    {
                        return false;
                    }
                    
                    if (solvent.Type == "BufferSystem")
                    {
                        // BufferSystem elements are read again into the subclass, so the list
                        // holds a BufferSystemSolvent for each of them.
                        solvent = new BufferSystemSolvent();
                        if (!solvent.ReadFromXml(node.OuterXml))
                        {
                            return false;
                        }
                    }

                    solvents.Add(solvent);
                }
                solvents.Sort();
            }
            catch (Exception )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null if any Clone throws, and an empty list when nothing is loaded.
        /// </summary>
        public List<Solvent> GetSolvents()
        {
            List<Solvent> list = new List<Solvent>();
            try
            {
                foreach (Solvent solvent in solvents)
                {
                    list.Add((Solvent)solvent.Clone());
                }
            }
            catch (Exception )
            {
                return null;
            }
            return list;
        }


        /// <summary>
        /// The type match is exact and case-sensitive. A null or empty type gives null, and no
        /// match gives an empty list.
        /// </summary>
        public List<Solvent> GetSolventsByType(string type)
        {
            try
            {
                if (string.IsNullOrEmpty(type)) return null;
                List<Solvent> list = new List<Solvent>();
                foreach (Solvent solvent in solvents)
                {
                    if (solvent.Type == type)
                        list.Add((Solvent)solvent.Clone());
                }
                return list;
            }
            catch (Exception )
            {
                return null;
            }
        }

        /// <summary>
        /// Returns a clone of the first exact id match. An empty id, no match or an exception all
        /// give null.
        /// </summary>
        public Solvent GetSolventById(string id)
        {
            try
            {
                if (string.IsNullOrEmpty(id)) return null;

                foreach (Solvent solvent in solvents)
                {
					if (solvent.Id == id)
						return (Solvent)solvent.Clone();
                }
            }
            catch (Exception )
            {
            }
            return null;
        }

        /// <summary>
        /// Checks each solvent's name and then its aliases using ToLower and returns the first hit
        /// in list order. For example, "WATER" finds a solvent named "Water".
        /// </summary>
        public Solvent GetSolventByName(string name)
        {
            try
            {
                if (string.IsNullOrEmpty(name)) return null;

                foreach (Solvent solvent in solvents)
                {
                    if (solvent.Name.ToLower() == name.ToLower())
                        return (Solvent)solvent.Clone();

                    foreach (string alias in solvent.Aliases)
                    {
                        if (alias.ToLower() == name.ToLower())
                            return (Solvent)solvent.Clone();
                    }
                }
            }
            catch (Exception )
            {
            }
            return null;
        }

        /// <summary>
        /// Matches on name only, ignoring case. A match is replaced in place when overwriteExisting
        /// is true and refused otherwise. A new entry is appended and the list is re-sorted.
        /// Aliases are not compared, so a name equal to another solvent's alias is accepted.
        /// </summary>
        public bool AddSolvent(Solvent solvent, bool overwriteExisting)
        {
            try
            {
                for (int i = 0; i < solvents.Count; i++)
                {
                    if (solvents[i].Name.ToLower() == solvent.Name.ToLower())
                    {
                        if (!overwriteExisting)
                            return false;
                        
                        solvents[i] = (Solvent)solvent.Clone();
                        return true;
                    }
                }
                solvents.Add((Solvent)solvent.Clone());
                solvents.Sort();
                return true;
            }
            catch (Exception )
            {
            }
            return false;
        }

        /// <summary>
        /// Refuses an alias that already resolves as any name or alias, then finds the owner by
        /// name only. The alias is added to the stored Solvent itself, not to a clone.
        /// </summary>
        public bool AddSolventAlias(string solventName, string aliasName)
        {
            try
            {
                Solvent s = GetSolventByName(aliasName);
                if (s != null) return false;

                for (int i = 0; i < solvents.Count; i++)
                {
                    if (solvents[i].Name.ToLower() == solventName.ToLower())
                    {
                        s = solvents[i];
                        break;
                    }
                }
                if (s == null) return false;
                if (s.Aliases.Count >= MaxAlias) return false;

                s.Aliases.Add(aliasName);
                return true;
            }
            catch (Exception )
            {
            }
            return false;
        }

        /// <summary>
        /// A name match removes the whole solvent. An alias match removes only that alias and
        /// returns at once. Entries are checked in list order, so the first entry that matches
        /// either way decides the result.
        /// </summary>
        public bool RemoveSolvent(string name)
        {
            try
            {
                int index = -1;
                for (int i = 0; i < solvents.Count; i++)
                {
                    if (solvents[i].Name.ToLower() == name.ToLower())
                    {
                        index = i;
                        break;
                    }
                    else
                    {
                        foreach (string alias in solvents[i].Aliases)
                        {
                            if (alias.ToLower() == name.ToLower())
                            {
                                // Returning straight after Remove means the alias loop never
                                // advances over the changed collection.
                                solvents[i].Aliases.Remove(alias);
                                return true;
                            }
                        }
                    }
                }
                if (index == -1) return false;
                solvents.RemoveAt(index);
                return true;
            }
            catch (Exception )
            {
            }
            return false;
        }

        /// <summary>
        /// Writes every solvent, optionally inside a SolventLibrary element. The flags let a caller
        /// place the entries inside an element it has already opened itself. Any exception from the
        /// writer gives false.
        /// </summary>
        public bool WriteToXml(ref XmlWriter xmlWriter, bool writeStartElement, bool writeEndElement)
        {
            try
            {
                if (writeStartElement)
                    xmlWriter.WriteStartElement("SolventLibrary");
                foreach (Solvent solvent in solvents)
                {
                    solvent.WriteToXml(ref xmlWriter, true, true);
                }
                if (writeEndElement)
                    xmlWriter.WriteEndElement();
                return true;
            }
            catch (Exception )
            {
            }
            return false;
        }
    }
}
