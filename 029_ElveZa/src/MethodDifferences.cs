/*
 * Compares two XML method descriptions and builds an XML document listing what was edited, added
 * or deleted. Compare parses both strings and walks the original root's children. Elements whose
 * names are keys of the name dictionary are instruments, which go to InstrumentCompare; all others
 * are system parameters compared by text. InstrumentCompare compares direct fields, titled
 * FieldLists, titleless FieldLists and Tables, and everything it reports lands under one
 * Instrument element. Field results are built with LINQ to XML through AddDifference, while table
 * rows are built in the scratch XmlDocument diffDoc and then reparsed into the LINQ tree.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ElveZa
{
	internal class MethodDifferences
	{
		/// <summary>
		/// Root "Differences" element, created once per instance, so each Compare call appends to
		/// it and the returned string also holds the results of earlier calls on the same instance.
		/// </summary>
		private XElement diffRoot;
		/// <summary>
		/// Scratch document for row diffs that CompareRows replaces on each call; the Create*
		/// helpers build their nodes from whatever document it holds then, because System.Xml will
		/// not append a node created by a different XmlDocument.
		/// </summary>
		private XmlDocument diffDoc = new XmlDocument();
		private XDocument differences = new XDocument();
		/// <summary>
		/// Whether an element's local name is a key here decides if Compare treats it as an
		/// instrument, and the value becomes the Instrument name in the output. The constructor
		/// replaces this empty dictionary with the caller's own instance, so later changes the
		/// caller makes to it are seen here.
		/// </summary>
		private Dictionary<string, string> xmlToNameDictionary = new Dictionary<string, string>();

		public MethodDifferences(Dictionary<string, string> xmltonamedictionary)
		{
			xmlToNameDictionary = xmltonamedictionary;
			diffRoot = new XElement("Differences");
			differences.Add(diffRoot);
		}
		
		/// <summary>
		/// Both strings must be well-formed XML or XDocument.Parse throws. Only top-level elements
		/// present on both sides are compared: an element that exists on just one side produces no
		/// difference at all.
		/// </summary>
		public string Compare(string originalMethod, string changedMethod)
		{
			// Compare two Xml Strings to get an Xml diff.
			XDocument originalDoc = XDocument.Parse(originalMethod);
			XDocument changedDoc = XDocument.Parse(changedMethod);
			XElement originalRoot = originalDoc.Root;
			XElement changedRoot = changedDoc.Root;


			// system, and instrument-independent params [e.g. Col S/N]
			diffRoot.Add(new XElement("Instrument", new XAttribute("name", "System")));

			// Look for System-level differences..
			foreach (XElement element in originalRoot.Elements())
			{
				// Non-instrument elements are single values compared by their whole text Value,
				// which concatenates any nested text.
				if (!xmlToNameDictionary.ContainsKey(element.Name.LocalName))
				{
					XElement changedElement = changedRoot.Element(element.Name.LocalName);
					if (changedElement != null)
					{
						if (element.Value != changedElement.Value)
						{
							XElement diff = diffRoot.Elements("Instrument").Where((x) => x.Attribute("name").Value == "System").First();
							AddDifference(diff, Difference.Edited, element.Name.LocalName, "", element.Value, changedElement.Value);
						}
						// Removing the matched element lets a repeated name in the original pair
						// with the next same-named element in the changed document, since Element
						// returns the first match.
						changedElement.Remove();
					}
				}
				else
				{
					XElement changedElement = changedRoot.Element(element.Name.LocalName);
					if (changedElement != null)
					{
						InstrumentCompare(element, changedElement);
						changedElement.Remove();
					}
				}
			}

			return differences.ToString();
		}

		/// <summary>
		/// Reports into one new Instrument element, in this order: fields directly under the
		/// instrument, titled FieldLists, titleless FieldLists, then Tables.
		/// </summary>
		private void InstrumentCompare(XElement originalInstrRoot, XElement changedInstrRoot)
		{
			// This local diffRoot shadows the field; all results of this method go under the new
			// Instrument element, which is appended to the shared root.
			XElement diffRoot = new XElement("Instrument", new XAttribute("name", xmlToNameDictionary[originalInstrRoot.Name.LocalName]));
			this.diffRoot.Add(diffRoot);

			// Look for Field Container level changes..
			CompareFields(diffRoot, originalInstrRoot, changedInstrRoot);

			//Look For FieldList changes..
			Dictionary<string, XElement> originalTitleGroup = new Dictionary<string, XElement>(); //dictionary<Title, XElement>
			Dictionary<string, XElement> changedTitleGroup = new Dictionary<string, XElement>(); //dictionary<Title, XElement>

			// find all FieldList elements with titles
			foreach (XElement e in originalInstrRoot.Elements("FieldList").Where((x) => x.Element("Title") != null && !String.IsNullOrEmpty(x.Element("Title").Value)))
			{
				string fieldListTitle = e.Element("Title").Value;
				// When titles repeat, only the first list with that title is kept, so later
				// duplicates are never compared.
				if (!originalTitleGroup.ContainsKey(fieldListTitle))
					originalTitleGroup.Add(fieldListTitle, e);
			}
			foreach (XElement e in changedInstrRoot.Elements("FieldList").Where((x) => x.Element("Title") != null && !String.IsNullOrEmpty(x.Element("Title").Value)))
			{
				string fieldListTitle = e.Element("Title").Value;
				if (!changedTitleGroup.ContainsKey(fieldListTitle))
					changedTitleGroup.Add(fieldListTitle, e);
			}

			// find all common FieldList elements with titles
			foreach (string title in originalTitleGroup.Keys.ToList())
			{
				if (changedTitleGroup.ContainsKey(title))
				{
					// Removing matched titles leaves only the unmatched ones for the Deleted and
					// Added passes below.
					CompareFields(diffRoot, originalTitleGroup[title], changedTitleGroup[title]);
					originalTitleGroup.Remove(title);
					changedTitleGroup.Remove(title);
				}
				else
				{
					// A missing titled list is reported once under its title, with no per-field
					// entries, unlike an added list.
					AddDifference(diffRoot, Difference.Deleted, title, "", "", "");
					originalTitleGroup.Remove(title);
				}
			}

			// find all left over changed FieldList elements with titles (added)
			foreach (string title in changedTitleGroup.Keys.ToList())
			{
				AddDifference(diffRoot, Difference.Added, title, "", "", "");
				// The DUMMY element has no Field children, so CompareFields reports every field of
				// the new list as Added.
				CompareFields(diffRoot, new XElement("DUMMY"), changedTitleGroup[title]);
				changedTitleGroup.Remove(title);
			}


			// grab and pair all titleless FieldList elements
			Dictionary<string, List<XElement>> originalTitlelessGroup = new Dictionary<string, List<XElement>>(); //dictionary<ListOfFieldNameTogether, List<XElement>>
			Dictionary<string, List<XElement>> changedTitlelessGroup = new Dictionary<string, List<XElement>>(); //dictionary<ListOfFieldNameTogether, List<XElement>>

			//Look For FieldList changes..
			foreach (XElement e in originalInstrRoot.Elements("FieldList").Where((x) => x.Element("Title") == null || String.IsNullOrEmpty(x.Element("Title").Value)))
			{
				// Titleless lists are keyed by their concatenated field names; lists with the same
				// name sequence share a key and are kept in document order.
				string titlelessListKey = GetTitlelessKey(e);
				if (!originalTitlelessGroup.ContainsKey(titlelessListKey))
				{
					List<XElement> titlelessList = new List<XElement>();
					titlelessList.Add(e);
					originalTitlelessGroup.Add(titlelessListKey, titlelessList);
				}
				else
					originalTitlelessGroup[titlelessListKey].Add(e);
			}
			foreach (XElement e in changedInstrRoot.Elements("FieldList").Where((x) => x.Element("Title") == null || String.IsNullOrEmpty(x.Element("Title").Value)))
			{
				string changedKey = GetTitlelessKey(e);
				if (!changedTitlelessGroup.ContainsKey(changedKey))
				{
					List<XElement> changedList = new List<XElement>();
					changedList.Add(e);
					changedTitlelessGroup.Add(changedKey, changedList);
				}
				else
					changedTitlelessGroup[changedKey].Add(e);
			}

			// find all common titleless FieldLists
			foreach (string listKey in originalTitlelessGroup.Keys.ToList())
			{
				if (changedTitlelessGroup.ContainsKey(listKey))
				{
					List<XElement> originalFieldContainers = originalTitlelessGroup[listKey];
					List<XElement> changedFieldContainers = changedTitlelessGroup[listKey];
					// Lists sharing a key are paired by position. For example, with 3 original and
					// 2 changed lists, indices 0 and 1 are compared and index 2 is compared
					// against an empty DUMMY, so all of its fields are reported Deleted.
					if (originalFieldContainers.Count == changedFieldContainers.Count)
					{
						for (int i = 0; i < originalFieldContainers.Count; i++)
						{
							CompareFields(diffRoot, originalFieldContainers[i], changedFieldContainers[i]);
						}
					}
					else if (originalFieldContainers.Count > changedFieldContainers.Count)
					{
						for (int i = 0; i < originalFieldContainers.Count; i++)
						{
							if (i < changedFieldContainers.Count)
								CompareFields(diffRoot, originalFieldContainers[i], changedFieldContainers[i]);
							else
								CompareFields(diffRoot, originalFieldContainers[i], new XElement("DUMMY"));
						}
					}
					else if (originalFieldContainers.Count < changedFieldContainers.Count)
					{
						for (int i = 0; i < changedFieldContainers.Count; i++)
						{
							if (i < originalFieldContainers.Count)
								CompareFields(diffRoot, originalFieldContainers[i], changedFieldContainers[i]);
							else
								CompareFields(diffRoot, new XElement("DUMMY"), changedFieldContainers[i]);
						}
					}
					originalTitlelessGroup.Remove(listKey);
					changedTitlelessGroup.Remove(listKey);
				}
			}

			// attempt to find potential common titleless FieldLists (includes moved places in the instrument method)
			// by comparing the field name lists
			ResolveFieldLists(originalTitlelessGroup, changedTitlelessGroup);


			// find left over empty lists (deleted)
			foreach (string listKey in originalTitlelessGroup.Keys.ToList())
			{
				// After ResolveFieldLists, a changed group can sit under an original key. Only
				// groups holding a single list are moved that way, so comparing index 0 covers
				// them.
				if (changedTitlelessGroup.ContainsKey(listKey))
				{
					CompareFields(diffRoot, originalTitlelessGroup[listKey][0], changedTitlelessGroup[listKey][0]);

					originalTitlelessGroup.Remove(listKey);
					changedTitlelessGroup.Remove(listKey);
				}
				else
				{
					// Unpaired original lists are reported field by field as Deleted, not as a
					// whole list as titled lists are.
					foreach (XElement e in originalTitlelessGroup[listKey])
					{
						CompareFields(diffRoot, e, new XElement("DUMMY"));
					}
					originalTitlelessGroup.Remove(listKey);
				}
			}
			// find left over empty lists (added)
			foreach (string listKey in changedTitlelessGroup.Keys.ToList())
			{
				// Each field of an unpaired changed list is reported as Added.
				foreach (XElement e in changedTitlelessGroup[listKey])
				{
					CompareFields(diffRoot, new XElement("DUMMY"), e);
				}
				changedTitlelessGroup.Remove(listKey);
			}


			// Tables are matched purely by position; titles play no part in the pairing.
			List<XElement> originalTableContainer = originalInstrRoot.Elements("Table").ToList();
			List<XElement> changedTableContainer = changedInstrRoot.Elements("Table").ToList();

			// Look for Table changes (in order, no grouping)..
			if (originalTableContainer.Count == changedTableContainer.Count)
			{
				for (int table = 0; table < originalTableContainer.Count; table++)
				{
					List<string> columnNames = new List<string>();
					List<string> unitValues = new List<string>();
					// When the counts match, title, column names and units come from the original
					// table. Each table needs a Columns child, and each column needs a name
					// attribute, or this throws.
					string title = originalTableContainer[table].Element("Title") != null ? originalTableContainer[table].Element("Title").Value : String.Empty;
					foreach (XElement column in originalTableContainer[table].Element("Columns").Elements())
					{
						columnNames.Add(column.Attribute("name").Value);
						unitValues.Add(column.Attribute("units") != null ? column.Attribute("units").Value : String.Empty);
					}

					CompareRows(diffRoot, originalTableContainer[table].Element("Rows"), changedTableContainer[table].Element("Rows"), title, columnNames, unitValues);
				}
			}
			else if (originalTableContainer.Count < changedTableContainer.Count)
			{
				// With more changed tables, column definitions and title come from the changed
				// table. Tables past the original count are compared against an empty Rows
				// element, so each of their rows is reported Added.
				for (int table = 0; table < changedTableContainer.Count; table++)
				{
					List<string> columnNames = new List<string>();
					List<string> unitValues = new List<string>();
					string title = changedTableContainer[table].Element("Title") != null ? changedTableContainer[table].Element("Title").Value : String.Empty;
					foreach (XElement column in changedTableContainer[table].Element("Columns").Elements())
					{
						columnNames.Add(column.Attribute("name").Value);
						unitValues.Add(column.Attribute("units") != null ? column.Attribute("units").Value : String.Empty);
					}
					if (table < originalTableContainer.Count)
						CompareRows(diffRoot, originalTableContainer[table].Element("Rows"), changedTableContainer[table].Element("Rows"), title, columnNames, unitValues);
					else
						CompareRows(diffRoot, new XElement("Rows"), changedTableContainer[table].Element("Rows"), title, columnNames, unitValues);
				}
			}
			else if (originalTableContainer.Count > changedTableContainer.Count)
			{
				// With more original tables, definitions come from the original side, and extra
				// tables are compared against an empty Rows element, so their rows are reported
				// Deleted.
				for (int table = 0; table < originalTableContainer.Count; table++)
				{
					List<string> columnNames = new List<string>();
					List<string> unitValues = new List<string>();
					string title = originalTableContainer[table].Element("Title") != null ? originalTableContainer[table].Element("Title").Value : String.Empty;
					foreach (XElement column in originalTableContainer[table].Element("Columns").Elements())
					{
						columnNames.Add(column.Attribute("name").Value);
						unitValues.Add(column.Attribute("units") != null ? column.Attribute("units").Value : String.Empty);
					}

					if (table < changedTableContainer.Count)
						CompareRows(diffRoot, originalTableContainer[table].Element("Rows"), changedTableContainer[table].Element("Rows"), title, columnNames, unitValues);
					else
						CompareRows(diffRoot, originalTableContainer[table].Element("Rows"), new XElement("Rows"), title, columnNames, unitValues);
				}
			}
		} // private method: InstrumentCompare

		/// <summary>
		/// Converts the rows to System.Xml so the row walk can use XmlNodeList, whose indexer
		/// returns null past the end instead of throwing. Both tables must have a Rows child, or
		/// oRows or cRows is null here.
		/// </summary>
		private void CompareRows(XElement diff, XElement oRows, XElement cRows, string title, List<string> columnNames, List<string> unitValues)
		{
			XmlDocument orowsDoc = new XmlDocument();
			orowsDoc.LoadXml(oRows.ToString());
			XmlDocument crowsDoc = new XmlDocument();
			crowsDoc.LoadXml(cRows.ToString());

			ArrayList columnNamesArray = new ArrayList(columnNames);
			ArrayList unitValuesArray = new ArrayList(unitValues);

			// FirstChild is the Rows element itself, because LoadXml of an element's string yields
			// no declaration; its ChildNodes are the rows.
			CompareRows(diff, orowsDoc.FirstChild.ChildNodes, crowsDoc.FirstChild.ChildNodes, title, columnNamesArray, unitValuesArray);
		}

		/// <summary>
		/// Moves changed titleless groups under the key of an original group whose field names
		/// largely overlap, so that lists with reordered, added or removed fields can still be
		/// paired by the caller. Only groups holding exactly one list take part, and oGroup is only
		/// read.
		/// </summary>
		private void ResolveFieldLists(Dictionary<string, List<XElement>> oGroup, Dictionary<string, List<XElement>> cGroup)
		{
			// oGroup and cGroup are still dictionary<Titleless Field Name List, List<FieldLists>>

			// generate dictionary<Titleless Field Name List, FieldNameList>
			Dictionary<string, List<string>> oResolveBox = new Dictionary<string, List<string>>();
			Dictionary<string, List<string>> cResolveBox = new Dictionary<string, List<string>>();

			// collect all those field lists that are unique in terms of having the same union
			foreach (string listKey in oGroup.Keys)
			{
				if (oGroup[listKey].Count == 1) // filter out cases of multiple field lists with indentical unions, not gaining any edge here
				{
					// Names are taken from direct Field children in document order.
					List<string> fieldNames = oGroup[listKey][0].Elements("Field").Attributes("name").Select((att) => att.Value).ToList();
					oResolveBox.Add(listKey, fieldNames);
				}
			}
			foreach (string listKey in cGroup.Keys)
			{
				if (cGroup[listKey].Count == 1) // filter out cases of multiple field lists with indentical unions, not gaining any edge here
				{
					List<string> fieldNames = cGroup[listKey][0].Elements("Field").Attributes("name").Select((att) => att.Value).ToList();
					cResolveBox.Add(listKey, fieldNames);
				}
			}

			// Generate a list of changes
			Dictionary<string, string> newPairList = new Dictionary<string, string>();

			// i.e. Perform Analysis on the unique field lists, analyze overlapping to determine what to change...
			foreach (string oUnion in oResolveBox.Keys)
			{
				List<string> oFieldNames = oResolveBox[oUnion];
				foreach (string cUnion in cResolveBox.Keys)
				{
					List<string> cFieldNames = cResolveBox[cUnion];

					// count union between the two
					List<string> union = new List<string>(oFieldNames);
					int unionCount = 0;
					foreach (string str in cFieldNames)
					{
						if (!union.Contains(str))
						{
							union.Add(str);
						}
					}
					unionCount = union.Count;

					// Shared names divided by all distinct names. For example, A,B,C,D against
					// A,B,C,D,E gives 4/5 = 0.8 and is paired, while A,B,C against A,B,D gives 2/4
					// = 0.5 and is not; exactly 0.7 is not enough.
					if ((double)cFieldNames.Intersect(oFieldNames).Count() / (double)unionCount > 0.7)
					{
						// Pairing is greedy in enumeration order: each original and each changed
						// list takes the first qualifying partner, not the one with the best
						// ratio.
						if (!newPairList.ContainsKey(oUnion) && !newPairList.ContainsValue(cUnion))
							newPairList.Add(oUnion, cUnion);
					}
				}
			}

			// Perform swap
			foreach (string key in newPairList.Keys)
			{
				// swap
				List<XElement> temp = cGroup[newPairList[key]];
				// The caller removed exact key matches before this runs, so no original key is
				// still in cGroup and the Add below cannot collide.
				cGroup.Remove(newPairList[key]);
				cGroup.Add(key, temp);
			}
		} // private Method: ResolveFieldLists

		/// <summary>
		/// Concatenates names with no separator and keeps their order, so Flow then Temp gives
		/// "FlowTemp" and the reverse gives "TempFlow"; reordered lists therefore need
		/// ResolveFieldLists. A list with no fields gets the empty key, and every Field needs a
		/// name attribute.
		/// </summary>
		private string GetTitlelessKey(XElement fieldList)
		{
			string key = "";
			foreach (XElement field in fieldList.Elements("Field"))
			{
				key += field.Attribute("name").Value;
			}
			return key;
		}

		/// <summary>
		/// Matches only direct Field children by name, keeping the first of any duplicate names. An
		/// Edited entry is reported when text Values differ, and a Deleted entry carries the old
		/// value. Added entries come after all original names and carry the new value.
		/// </summary>
		private void CompareFields(XElement diff, XElement originalFieldContainer, XElement changedFieldContainer)
		{
			// Get all the fields first
			Dictionary<string, XElement> originalFieldDictionary = new Dictionary<string, XElement>();
			Dictionary<string, XElement> changedFieldDictionary = new Dictionary<string, XElement>();

			foreach (XElement field in originalFieldContainer.Elements("Field"))
			{
				string fieldName = field.Attribute("name").Value;
				if (!originalFieldDictionary.ContainsKey(fieldName))
					originalFieldDictionary.Add(fieldName, field);
			}
			foreach (XElement field in changedFieldContainer.Elements("Field"))
			{
				string fieldName = field.Attribute("name").Value;
				if (!changedFieldDictionary.ContainsKey(fieldName))
					changedFieldDictionary.Add(fieldName, field);
			}


			foreach (string name in originalFieldDictionary.Keys.ToList())
			{
				// Edited and deleted entries take units from the original field, even if the
				// changed field has other units.
				string units = originalFieldDictionary[name].Attribute("units") != null ? originalFieldDictionary[name].Attribute("units").Value : String.Empty;

				if (changedFieldDictionary.ContainsKey(name))
				{
					// check in the event of an edit..
					if (originalFieldDictionary[name].Value != changedFieldDictionary[name].Value)
						AddDifference(diff, Difference.Edited, name, units, originalFieldDictionary[name].Value, changedFieldDictionary[name].Value);

					originalFieldDictionary.Remove(name);
					changedFieldDictionary.Remove(name);
				}
				else // we know it was deleted, port over all that we got and delete the entry
				{
					AddDifference(diff, Difference.Deleted, name, units, originalFieldDictionary[name].Value, "");
					originalFieldDictionary.Remove(name);
				}
			}

			foreach (string name in changedFieldDictionary.Keys.ToList())
			{
				string units = changedFieldDictionary[name].Attribute("units") != null ? changedFieldDictionary[name].Attribute("units").Value : String.Empty;
				// Names still in the changed dictionary had no original counterpart.
				AddDifference(diff, Difference.Added, name, units, "", changedFieldDictionary[name].Value);
				changedFieldDictionary.Remove(name);
			}
		} // private method: CompareFields

		/// <summary>
		/// Empty units, old or new values are omitted, so an edit from "5" to "" shows only
		/// oldValue. The type attribute is the enum member's name.
		/// </summary>
		private void AddDifference(XElement current, Difference diff, string parameter, string units, string oldValue, string newValue)
		{
			XElement difference = new XElement("Difference", new XAttribute("type", Enum.GetName(typeof(Difference), diff)));
			XElement detail = new XElement("Detail", new XAttribute("parameter", parameter));
			if (!String.IsNullOrEmpty(units))
				detail.Add(new XAttribute("units", units));
			if (!String.IsNullOrEmpty(oldValue))
				detail.Add(new XAttribute("oldValue", oldValue));
			if (!String.IsNullOrEmpty(newValue)) 
				detail.Add(new XAttribute("newValue", newValue));

			difference.Add(detail);
			current.Add(difference);
		} // private method: AddDifference


		/// <summary>
		/// Walks row indices up to the longer list. changedRow is an offset applied to changed rows
		/// once a row has been taken as deleted, while originalRow stays 0. Column names and units
		/// are indexed by cell position, so a row with more cells than columns throws.
		/// </summary>
		private void CompareRows(XElement diff, XmlNodeList originalRows, XmlNodeList changedRows, string title, ArrayList columnNames, ArrayList unitValues)
		{		
			// Fresh document per call; diffNode collects this table's Difference nodes until they
			// are copied into diff below.
			diffDoc = new XmlDocument();
			diffDoc.AppendChild(diffDoc.CreateElement("Root"));
			XmlNode diffNode = diffDoc["Root"];
			
			// Create the Difference nodes..
			int changedRow = 0;
			int originalRow = 0;

			for (int row = 0; row < Math.Max(originalRows.Count, changedRows.Count); row++)
			{
				// A Difference node is made on every pass but is appended only when an added or
				// edited row is reported.
				XmlNode difference = diffDoc.CreateElement("Difference");
				// Is there a discrepancy in the amount of rows in the tables? ADDED
				if (originalRows[row] == null)
				{
					// A null original row means the changed table is longer at this index, so this
					// row is reported Added with all of its cells.
					difference.Attributes.Append(CreateDifferenceAttribute(Difference.Added));
					difference.Attributes.Append(CreateDescriptionAttribute(String.Format("{0} Row {1}", title, row+1)));

					for (int parameterName = 0; parameterName < changedRows[row].ChildNodes.Count; parameterName++)
					{
						difference.AppendChild(CreateDetail((string)columnNames[parameterName], (string)unitValues[parameterName], string.Empty, changedRows[row].ChildNodes[parameterName].InnerText));
					}
					diffNode.AppendChild(difference);

				} // DELETED
				else if (changedRows[row + changedRow] == null)
				{
					DeleteRow(diffNode, row, originalRows, title, columnNames, unitValues);
				}
				else // Use the method to start comparing individual rows in the table..          
				{
                    // Details are attached for every cell, changed or not; the node is reported
                    // only if at least one cell differs and the checks below keep it as an edit.
                    bool editDiscovered = false;
					difference.Attributes.Append(CreateDifferenceAttribute(Difference.Edited));
					difference.Attributes.Append(CreateDescriptionAttribute(String.Format("{0} Row {1}", title, row + 1)));

					// Assumes the changed row has at least as many cells as the original row.
					for (int parameter = 0; parameter < originalRows[row].ChildNodes.Count; parameter++)
					{
						// After a deletion has shifted changedRow, changedRows[row] can be past
						// the end; this check then skips the cell.
						if (originalRows[row] != null && changedRows[row] != null)
						{
							difference.AppendChild(CreateDetail((string)columnNames[parameter], (string)unitValues[parameter], originalRows[row].ChildNodes[parameter].InnerText, changedRows[row].ChildNodes[parameter].InnerText));

                            if (originalRows[row + originalRow].ChildNodes[parameter].InnerText != changedRows[row + changedRow].ChildNodes[parameter].InnerText)
                            {
                                editDiscovered = true;
                            }
						}
					}

                    // Example: original rows R1,R2,R3 and changed rows R1,R3. At row 1, R2 differs
                    // from R3, and the next rows are R3 and nothing, so FindRow finds R3 among the
                    // changed rows: Row 2 is reported Deleted and changedRow becomes -1. At row 2,
                    // changedRows[1] is R3, while changedRows[2] is null, so nothing more is
                    // reported.
                    if (editDiscovered)
                    {
                        // is the next one the same? (for shifting and restructuring methods)
                        if (originalRows[row + 1] != null && changedRows[row + 1] != null && originalRows[row + 1].OuterXml == changedRows[row + 1].OuterXml)
                        {
                            // The next rows match on both sides, so this row is taken as edited in
                            // place.
                            diffNode.AppendChild(difference); //this was the edit
                        }
                        else if (FindRow(originalRows[row + 1], changedRows)) // is the original row present in the method i.e. was the current row deleted?
                        {
                            // Decrementing changedRow makes later rows line up with changed rows
                            // one position earlier.
                            DeleteRow(diffNode, row, originalRows, title, columnNames, unitValues);
                            changedRow--;
                        }
                        else // this row was truely changed (last row case)
                        {
                            diffNode.AppendChild(difference); // this was the edit
                        }
                    }


				}
			} // for each row..

			// Each node is reparsed from its markup into the LINQ tree; if a parse throws, copying
			// stops at that node and the exception is discarded.
			try
			{
				for (int row = 0; row < diffNode.ChildNodes.Count; row++)
				{
					diff.Add(XElement.Parse(diffNode.ChildNodes[row].OuterXml));
				}
			}
			catch	{ }
		} // private method: CompareRows

		/// <summary>
		/// Compares by exact OuterXml, so attribute order and whitespace inside text count. Returns
		/// false when nodeToFind is null, as happens when the current row is the last original row.
		/// </summary>
		private bool FindRow(XmlNode nodeToFind, XmlNodeList nodesToSearch)
		{
			foreach(XmlNode nodeSearched in nodesToSearch)
			{
				if (nodeToFind == null || nodeSearched == null)
					return false;
				if (nodeToFind.OuterXml == nodeSearched.OuterXml)
					return true;
			}
			return false;
		} // private method: FindRow

		/// <summary>
		/// The description uses a 1-based row number, so index 1 becomes "Title Row 2", and every
		/// cell of the original row is given as an old value.
		/// </summary>
		private void DeleteRow(XmlNode diffNode, int row, XmlNodeList originalRows, string title, ArrayList columnNames, ArrayList unitValues)
		{
			XmlNode difference = diffDoc.CreateElement("Difference");
			difference.Attributes.Append(CreateDifferenceAttribute(Difference.Deleted));
			difference.Attributes.Append(CreateDescriptionAttribute(String.Format("{0} Row {1}", title, row+1)));
			for (int parameter = 0; parameter < originalRows[row].ChildNodes.Count; parameter++)
			{
				difference.AppendChild(CreateDetail((string)columnNames[parameter], (string)unitValues[parameter], originalRows[row].ChildNodes[parameter].InnerText, string.Empty));
			}
			diffNode.AppendChild(difference);
		} // private method: DeleteRow

		/// <summary>
		/// Builds a Difference with one Detail and no description in the current diffDoc; diffNode
		/// must belong to that same document.
		/// </summary>
		private void AddDifferenceToXml(XmlNode diffNode, Difference type, string parameter, string units, string oldValue, string newValue)
		{
			XmlNode difference = diffDoc.CreateElement("Difference");
			difference.Attributes.Append(CreateDifferenceAttribute(type));
			difference.AppendChild(CreateDetail(parameter, units, oldValue, newValue));

			diffNode.AppendChild(difference);
		} // private method: AddDifferenceToXml

		// Create a Detail Node from the given values..
		private XmlNode CreateDetail(string parameter, string units, string oldValue, string newValue)
		{
			// Add Parameter Name
			XmlNode detail = diffDoc.CreateElement("Detail");
			// The parameter attribute is always added, even when empty, while units, old and new
			// values are added only when not empty, as in AddDifference.
			XmlAttribute parm = diffDoc.CreateAttribute("parameter");
			parm.InnerText = parameter;
			detail.Attributes.Append(parm);

			// Add Units
			if (units != String.Empty) detail.Attributes.Append(CreateAttribute("units", units));
			// Add Values
			if (oldValue != String.Empty)
			{
				XmlAttribute ov = diffDoc.CreateAttribute("oldValue");
				ov.InnerText = oldValue;
				detail.Attributes.Append(ov);
			}
			if (newValue != String.Empty)
			{
				XmlAttribute nw = diffDoc.CreateAttribute("newValue");
				nw.InnerText = newValue;
				detail.Attributes.Append(nw);
			}

			return detail;
		} // private method: CreateDetail



		/// <summary>
		/// Yields the same text as Enum.GetName in AddDifference, so both output paths write
		/// identical type values.
		/// </summary>
		private XmlAttribute CreateDifferenceAttribute(Difference type)
		{
			XmlAttribute difference = diffDoc.CreateAttribute("type");
			switch (type)
			{
				case Difference.Edited:
					difference.InnerText = "Edited";
					break;
				case Difference.Added:
					difference.InnerText = "Added";
					break;
				case Difference.Deleted:
					difference.InnerText = "Deleted";
					break;
			}

			return difference;
		} // private method: CreateDifferenceAttribute

		private XmlAttribute CreateDescriptionAttribute(string description)
		{
			XmlAttribute desc = diffDoc.CreateAttribute("description");
			desc.InnerText = description;
			return desc;
		} // private method: CreateDescriptionAttribute

		/// <summary>
		/// Used for the units attribute; the node belongs to the current diffDoc.
		/// </summary>
		private XmlAttribute CreateAttribute(string name, string value)
		{
			XmlAttribute attribute = diffDoc.CreateAttribute(name);
			attribute.InnerText = value;
			return attribute;
		} // private method: CreateAttribute

		/// <summary>
		/// The member names themselves become the type attribute text in the output.
		/// </summary>
		enum Difference { Edited, Added, Deleted };
	} // internal class: MethodDifferences
} // namespace: ElveZa
