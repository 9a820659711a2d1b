/*
 * Keeps a sorted, in-memory list of Solvent objects that is read from and written to XML. Queries
 * hand out clones of the stored objects, while the add, alias and remove methods change the list
 * itself. Name and alias matching ignores case, using ToLower on both sides.
 */
using System;
using System.Xml;
using System.Collections.Generic;

using ElveZa;

namespace ElveZa
{
  /// <summary>
  /// Provides access to a list of solvent objects.
  /// </summary>
  public class SolventDatabase
  {
    /// <summary>
    /// Limit on aliases per solvent, checked by AddSolventAlias.
    /// </summary>
    public const int MaxAlias = 4;
    protected List<Solvent> solvents = new List<Solvent>();
    
    public SolventDatabase()
    {
    }


    /// <summary>
    /// Builds a separate list and swaps it in only after every Solvent element is read, so a
    /// failure returns false and leaves the current contents as they were. Solvent elements are
    /// found at any depth.
    /// </summary>
    public bool ReadFromXml(string xml)
    {
      try
      {
        if (string.IsNullOrEmpty(xml)) return false;

        XmlDocument doc = new XmlDocument();
        doc.LoadXml(xml);

        List<Solvent> loaded = new List<Solvent>();

        XmlNodeList solventNodes = doc.SelectNodes("//Solvent");
        foreach (XmlElement el in solventNodes)
        {
          Solvent solvent = new Solvent();

          if (!solvent.ReadFromXml(el.OuterXml))
            return false;

          // Each element is read first as a plain Solvent to learn its type; a buffer system is
          // then read again as BufferSystemSolvent, and that object replaces the first.
          if (solvent.Type == SolventCatalog.SolventType_Buffer)
          {
            solvent = new BufferSystemSolvent();
            if (!solvent.ReadFromXml(el.OuterXml))
              return false;
          }

          loaded.Add(solvent);
        }

        // Uses Solvent's own comparison; AddSolvent sorts again after appending, keeping the same
        // order.
        loaded.Sort();

        solvents.Clear();
        solvents.AddRange(loaded);

        return true;
      } catch(Exception)
      { }
      return false;
    }

    public List<Solvent> GetSolvents()
    {
      try
      {
        List<Solvent> list = new List<Solvent>();
        foreach (Solvent solvent in solvents)
          list.Add((Solvent)solvent.Clone());
        return list;
      }
      catch (Exception)
      { }
      return null;
    }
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
      catch (Exception)
      { }

      return null;
    }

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
      catch (Exception)
      { }
      return null;
    }

    public Solvent GetSolventByName(string name)
    {
      try
      {
        if (string.IsNullOrEmpty(name)) return null;

        foreach (Solvent solvent in solvents)
        {
          // The first solvent in list order whose name or any alias matches is returned as a
          // clone.
          if (solvent.Name.ToLower() == name.ToLower()) return (Solvent)solvent.Clone();
          foreach (string alias in solvent.Aliases)
          {
            if (alias.ToLower() == name.ToLower()) return (Solvent)solvent.Clone();
          }
        }
      }
      catch (Exception)
      { }
      return null;
    }
    /// <summary>
    /// Matches on the main name only, not aliases. An overwrite replaces the entry at the same
    /// index without sorting again; a new entry is appended and the list is re-sorted. A clone of
    /// the argument is what gets stored.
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
      } catch(Exception)
      { }
      return false;
    }
     
    public bool AddSolventAlias(string solventName, string aliasName)
    {
      try
      {
        // Rejects an alias already used as any solvent's name or alias. The owner is then found by
        // its main name only, and the alias is added to the stored object itself, not to a clone.
        Solvent existingSolvent = GetSolventByName(aliasName);
        if (existingSolvent != null) return false;

        Solvent solvent = null;
        for (int i = 0; i < solvents.Count; i++)
        {
          if (solvents[i].Name.ToLower() == solventName.ToLower())
          {
            solvent = solvents[i];
            break;
          }
        }

        if (solvent == null) return false;

        // With MaxAlias 4, a solvent that already holds four aliases refuses a fifth.
        if (solvent.Aliases.Count >= MaxAlias) return false;

        solvent.Aliases.Add(aliasName);

        return true;
      } catch(Exception)
      { }
      return false;
    }

    public bool RemoveSolvent(string name)
    {
      try
      {
        int selSolvent = -1;

        // Scans in list order and stops at the first hit. Within one solvent the main name is
        // checked before its aliases. An alias match on an earlier solvent removes only that
        // alias, even when a later solvent has the text as its main name.
        for (int i = 0; i < solvents.Count; i++)
        {
          if (solvents[i].Name.ToLower() == name.ToLower())
          {
            selSolvent = i;
            break;
          }
          else
          {
            foreach (string alias in solvents[i].Aliases)
            {
              if (alias.ToLower() == name.ToLower())
              {
                solvents[i].Aliases.Remove(alias);
                return true;
              }
            }
          }
        }

        if (selSolvent == -1) return false;

        solvents.RemoveAt(selSolvent);

        return true;
      } catch(Exception)
      { }
      return false;
    }
    /// <summary>
    /// The flags let a caller nest the solvents inside an element it opened itself, or have this
    /// method write the SolventLibrary wrapper.
    /// </summary>
    public bool WriteToXml(ref XmlWriter xmlWriter, bool writeStartElement, bool writeEndElement)
    {
      try
      {
        if (writeStartElement) xmlWriter.WriteStartElement("SolventLibrary");

        foreach (Solvent solvent in solvents)
          solvent.WriteToXml(ref xmlWriter, true, true);

        if (writeEndElement) xmlWriter.WriteEndElement();

        return true;
      } catch(Exception)
      { }
      return false;
    }
  }
}
