/*
 * Computes the differences between two XML method documents and returns them as an XML report with
 * a Differences root. The constructor's dictionary decides which top-level elements count as
 * instruments. Compare pairs the plain top-level elements by name and reports changed text under a
 * "System" Instrument element. It hands each instrument pair to InstrumentCompare, which compares
 * loose Fields, titled FieldLists, untitled FieldLists (grouped by field names, with a similarity
 * rule for near matches) and Tables. Table rows are diffed in a scratch XmlDocument held in a
 * field, so the row helpers only work during a CompareRows call.
 */
using System;
using System.Xml;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Collections;
using System.Collections.Generic;

namespace ElveZa
{
    /// <summary>
    /// Holds the report for its whole lifetime, so each Compare call adds to the same Differences
    /// root and returns everything recorded so far.
    /// </summary>
    class MethodDifferences
    {
        /// <summary>
        /// Scratch document that owns every node made by the row helpers; CompareRows replaces it
        /// on each call, so nodes from one call can't be appended under another call's root.
        /// </summary>
        private XmlDocument diffDoc = new XmlDocument();

        /// <summary>
        /// Result document whose root is diffRoot; Compare serializes all of it.
        /// </summary>
        XDocument differences = new XDocument();
        /// <summary>
        /// Parent for every Instrument element; set in the constructor before any comparison.
        /// </summary>
        XElement diffRoot = null;

        /// <summary>
        /// Keys are element local names treated as instruments; values become the name attribute of
        /// their Instrument element. A name missing here is compared as one plain text value.
        /// </summary>
        Dictionary<string, string> xmlToNameDictionary = new Dictionary<string, string>();

        /// <summary>
        /// The member names are written verbatim as the type attribute of each Difference element,
        /// by both AddDifference and CreateDifferenceAttribute.
        /// </summary>
        private enum Difference
        {
            Edited,
            Added,
            Deleted
        }

        /// <summary>
        /// Stores the caller's dictionary as given and creates the empty Differences root that all
        /// later calls add to.
        /// </summary>
        public MethodDifferences(Dictionary<string, string> xmltonamedictionary)
        {
            xmlToNameDictionary = xmltonamedictionary;
            diffRoot = new XElement("Differences");
            differences.Add(diffRoot);
        }

        /// <summary>
        /// Both arguments must parse as XML documents with a root element, or XDocument.Parse
        /// throws. A child that exists on only one side produces no entry at this level; only pairs
        /// found on both sides are compared.
        /// </summary>
        public string Compare(string originalMethod, string changedMethod)
        {
            XDocument originalMethodXDoc = XDocument.Parse(originalMethod);
            XDocument changedMethodXDoc = XDocument.Parse(changedMethod);

            XElement originalMethodRoot = originalMethodXDoc.Root;
            XElement changedMethodRoot = changedMethodXDoc.Root;

            // A new System Instrument is added on every call, even when no plain element changes,
            // so repeated calls produce several of them.
            diffRoot.Add(new XElement("Instrument", new XAttribute("name", "System")));

            foreach (XElement xElement in originalMethodRoot.Elements())
            {
                // Elements not mapped to an instrument are compared as one value each.
                if (!xmlToNameDictionary.ContainsKey(xElement.Name.LocalName))
                {
                    // Element returns the first changed child with this name that is still in the
                    // tree.
                    XElement foundElement = changedMethodRoot.Element(xElement.Name.LocalName);
                    if (foundElement != null)
                    {
                        // Value joins all descendant text, so a change anywhere inside a nested
                        // element shows up as one edit of the whole flattened text.
                        if (xElement.Value != foundElement.Value)
                        {
                            // Takes the first System Instrument in diffRoot; after repeated calls
                            // this is the one from the first call.
                            XElement instrument = diffRoot.Elements("Instrument").Where(x => x.Attribute("name").Value == "System").First();
                            AddDifference(instrument, Difference.Edited, xElement.Name.LocalName, "", xElement.Value, foundElement.Value);
                        }
                        // Removing the matched element from the changed tree makes the next
                        // original child with the same name pair with the next changed one, not
                        // the same one again.
                        foundElement.Remove();
                    }
                    else
                    {
                    }
                }
                else
                {
                    // Instrument elements are paired by name the same way, and each changed match
                    // is removed after use.
                    XElement foundElement = changedMethodRoot.Element(xElement.Name.LocalName);
                    if (foundElement != null)
                    {
                        // Writes a new Instrument element and all its differences under diffRoot.
                        InstrumentCompare(xElement, foundElement);
                        foundElement.Remove();
                    }
                    else {}
                }
            }

            // The serialized text covers every call so far, not just this pair.
            string toReturn = differences.ToString();

            return toReturn;
        }

        /// <summary>
        /// Compares two instrument elements in five passes, in this order: direct Field children,
        /// titled FieldLists, untitled FieldLists, leftover untitled groups, then Tables by
        /// position. Every difference goes under one new Instrument element. The root's local name
        /// must be a key of xmlToNameDictionary, or the indexer throws.
        /// </summary>
        private void InstrumentCompare(XElement originalInstrRoot, XElement changedInstrRoot)
        {
            // Added before any comparison, so an instrument with no differences still appears as
            // an empty Instrument element.
            XElement instrument = new XElement("Instrument", new XAttribute("name", xmlToNameDictionary[originalInstrRoot.Name.LocalName]));
            diffRoot.Add(instrument);

            // Fields sitting directly under the instrument root, outside any FieldList.
            CompareFields(instrument, originalInstrRoot, changedInstrRoot);

            Dictionary<string, XElement> originalFieldLists = new Dictionary<string, XElement>();
            Dictionary<string, XElement> changedFieldLists = new Dictionary<string, XElement>();

            // Titled FieldLists are keyed by their Title text. If two share a title, only the
            // first is kept and later ones are ignored.
            foreach (XElement fieldListElement in originalInstrRoot.Elements("FieldList").Where(x => x.Element("Title") != null && !String.IsNullOrEmpty(x.Element("Title").Value)))
            {
                XElement fieldList = fieldListElement;
                string title = fieldList.Element("Title").Value;
                // Same first-wins rule as the original side.
                if (!originalFieldLists.ContainsKey(title))
                    originalFieldLists.Add(title, fieldList);
                else {}
            }
            foreach (XElement fieldListElement in changedInstrRoot.Elements("FieldList").Where(x => x.Element("Title") != null && !String.IsNullOrEmpty(x.Element("Title").Value)))
            {
                XElement fieldList = fieldListElement;
                string title = fieldList.Element("Title").Value;
                if (!changedFieldLists.ContainsKey(title))
                    changedFieldLists.Add(title, fieldList);
                else { }
            }

            // The keys are copied to a list because entries are removed from the dictionary inside
            // the loop.
            List<string> keys = originalFieldLists.Keys.ToList();
            foreach (string key in keys)
            {
                string title = key;
                if (changedFieldLists.ContainsKey(title))
                {
                    CompareFields(instrument, originalFieldLists[title], changedFieldLists[title]);
                    originalFieldLists.Remove(title);
                    changedFieldLists.Remove(title);
                }
                else //cant find it in the changed methods
                {
                    // A titled list missing from the changed side is reported once, by title, with
                    // no values and none of its fields.
                    AddDifference(instrument, Difference.Deleted, title, "", "", "");
                    originalFieldLists.Remove(title);
                }
            }

            // What remains here are the titles found only on the changed side.
            keys = changedFieldLists.Keys.ToList();
            foreach (string key in keys)
            {
                string title = key;
                AddDifference(instrument, Difference.Added, title, "", "", "");
                // Comparing against an empty DUMMY element makes CompareFields report every field
                // of the new list as Added.
                CompareFields(instrument, new XElement("DUMMY"), changedFieldLists[title]);
                changedFieldLists.Remove(title);
            }

            // The key joins the field names in document order, so lists with the same fields in a
            // different order get different keys.
            Dictionary<string, List<XElement>> originalGroupedFL = new Dictionary<string, List<XElement>>(); // Grouped By Fields.....Cause thats how we determine similarity.
            Dictionary<string, List<XElement>> changedGroupedFL = new Dictionary<string, List<XElement>>(); // Grouped By Fields.....Cause thats how we determine similarity.
            foreach (XElement fieldListElement in originalInstrRoot.Elements("FieldList").Where(x => x.Element("Title") == null || String.IsNullOrEmpty(x.Element("Title").Value)))
            {
                XElement fieldList = fieldListElement;
                // A list with no fields gets the empty key, and all such lists fall into one
                // group.
                string title = GetTitlelessKey(fieldList);
                if (!originalGroupedFL.ContainsKey(title))
                {
                    List<XElement> fl = new List<XElement>();
                    fl.Add(fieldList);
                    originalGroupedFL.Add(title, fl);
                }
                else
                {
                    originalGroupedFL[title].Add(fieldList);
                }
            }
            foreach (XElement fieldListElement in changedInstrRoot.Elements("FieldList").Where(x => x.Element("Title") == null || String.IsNullOrEmpty(x.Element("Title").Value)))
            {
                XElement fieldList = fieldListElement;
                string title = GetTitlelessKey(fieldList);
                if (!changedGroupedFL.ContainsKey(title))
                {
                    List<XElement> fl = new List<XElement>();
                    fl.Add(fieldList);
                    changedGroupedFL.Add(title, fl);
                }
                else
                {
                    changedGroupedFL[title].Add(fieldList);
                }
            }

            // Exact-key groups are handled first; only keys missing from the changed side go on to
            // the partial matching in ResolveFieldLists.
            List<string> originalTitles = originalGroupedFL.Keys.ToList();
            //If keys are found in both, compare the lists by count and cmp fields
            foreach (string title in originalTitles)
            {
                if (changedGroupedFL.ContainsKey(title))
                {
                    List<XElement> originalEls = originalGroupedFL[title];
                    List<XElement> changedEls = changedGroupedFL[title];

                    // Lists sharing a key are paired by position within the group. For example,
                    // three original and two changed lists give pairs 0-0 and 1-1, and list 2 is
                    // compared against DUMMY.
                    if (originalEls.Count == changedEls.Count)
                    {
                        for (int i = 0; i < originalEls.Count; i++)
                        {
                            CompareFields(instrument, originalEls[i], changedEls[i]);
                        }
                    }
                    else if (originalEls.Count > changedEls.Count)
                    {
                        // Original lists past the end of the changed group have all their fields
                        // reported as Deleted.
                        for (int i = 0; i < originalEls.Count; i++)
                        {
                            if (i < changedEls.Count)
                            {
                                CompareFields(instrument, originalEls[i], changedEls[i]);
                            }
                            else
                            {
                                // An empty DUMMY container turns each field of this list into a
                                // Deleted difference with its old value.
                                CompareFields(instrument, originalEls[i], new XElement("DUMMY"));
                            }
                        }
                    }
                    else if (originalEls.Count < changedEls.Count)
                    {
                        for (int i = 0; i < changedEls.Count; i++)
                        {
                            if (i < originalEls.Count)
                            {
                                CompareFields(instrument, originalEls[i], changedEls[i]);
                            }
                            else
                            {
                                CompareFields(instrument, new XElement("DUMMY"), changedEls[i]);
                            }
                        }
                    }

                    // Removing matched keys from both groups leaves only unmatched keys for
                    // ResolveFieldLists and the passes after it.
                    originalGroupedFL.Remove(title);
                    changedGroupedFL.Remove(title);
                }
            }

            //Resolve the remaining partial matches based on the 70% rule -- considers a match if they have similar keys (tolerance factor of 30%) 
            ResolveFieldLists(originalGroupedFL, changedGroupedFL);

            //After resolving partial matches, any remaining match is by key : can compare fields
            //Resolve added or deleted etc in the next block

            originalTitles = originalGroupedFL.Keys.ToList();
            //If keys are found in both, compare the lists by count and cmp fields
            foreach (string title in originalTitles)
            {
                // A key now found on both sides can only come from a rename in ResolveFieldLists,
                // which pairs only one-list groups, so index 0 is the whole group.
                if (changedGroupedFL.ContainsKey(title))
                {
                    // Fields of partially matched lists are compared by name, so the fields they
                    // share show as edits and the rest as Added or Deleted.
                    CompareFields(instrument, originalGroupedFL[title][0], changedGroupedFL[title][0]);
                    originalGroupedFL.Remove(title);
                    changedGroupedFL.Remove(title);
                }
                else
                {
                    // Every list in an unmatched original group has all its fields reported as
                    // Deleted.
                    foreach (XElement fl in originalGroupedFL[title])
                    {
                        XElement originalF = fl;
                        CompareFields(instrument, originalF, new XElement("DUMMY"));
                    }
                    originalGroupedFL.Remove(title);
                }
            }

            // Any changed group still present matched nothing, so all its fields are reported as
            // Added.
            List<string> failedChangedTitles = changedGroupedFL.Keys.ToList();
            foreach (string title in failedChangedTitles)
            {
                foreach (XElement fl in changedGroupedFL[title])
                {
                    XElement changedF = fl;
                    CompareFields(instrument, new XElement("DUMMY"), changedF);
                }
                changedGroupedFL.Remove(title);
            }

            // Tables have no matching key and are paired purely by their order in the document.
            List<XElement> originalTables = originalInstrRoot.Elements("Table").ToList();
            List<XElement> changedTables = changedInstrRoot.Elements("Table").ToList();
            // With equal counts, column names and units come from the original table. In the other
            // branches they come from the table on the longer side at each index.
            if (originalTables.Count == changedTables.Count)
            {
                for (int i = 0; i < originalTables.Count; i++)
                {
                    List<string> colNames = new List<string>();
                    List<string> units = new List<string>();
                    // A table without a Title gets an empty title, so its row descriptions start
                    // with a space, as in " Row 1".
                    string title = originalTables[i].Element("Title") != null ? originalTables[i].Element("Title").Value : String.Empty;
                    foreach (XElement col in originalTables[i].Element("Columns").Elements())
                    {
                        XElement column = col;
                        colNames.Add(column.Attribute("name").Value);
                        units.Add(column.Attribute("units") != null ? column.Attribute("units").Value : string.Empty);
                    }

                    CompareRows(instrument, originalTables[i].Element("Rows"), changedTables[i].Element("Rows"), title, colNames, units);
                }
            }
            else if (originalTables.Count < changedTables.Count)
            {
                // Every changed table is walked; those past the end of the original list are
                // diffed against an empty Rows element, so all their rows come out as Added.
                for (int i = 0; i < changedTables.Count; i++)
                {
                    List<string> colNames = new List<string>();
                    List<string> units = new List<string>();
                    string title = changedTables[i].Element("Title") != null ? changedTables[i].Element("Title").Value : String.Empty;
                    foreach (XElement col in changedTables[i].Element("Columns").Elements())
                    {
                        XElement column = col;
                        colNames.Add(column.Attribute("name").Value);
                        units.Add(column.Attribute("units") != null ? column.Attribute("units").Value : string.Empty);
                    }
                    if (i < originalTables.Count)
                        CompareRows(instrument, originalTables[i].Element("Rows"), changedTables[i].Element("Rows"), title, colNames, units);
                    else
                        CompareRows(instrument, new XElement("Rows"), changedTables[i].Element("Rows"), title, colNames, units);
                }
            }
            else if (originalTables.Count > changedTables.Count)
            {
                // Original tables past the end of the changed list are diffed against an empty
                // Rows element, so all their rows come out as Deleted.
                for (int i = 0; i < originalTables.Count; i++)
                {
                    List<string> colNames = new List<string>();
                    List<string> units = new List<string>();
                    string title = originalTables[i].Element("Title") != null ? originalTables[i].Element("Title").Value : String.Empty;
                    foreach (XElement col in originalTables[i].Element("Columns").Elements())
                    {
                        XElement column = col;
                        colNames.Add(column.Attribute("name").Value);
                        units.Add(column.Attribute("units") != null ? column.Attribute("units").Value : string.Empty);
                    }
                    if (i < changedTables.Count)
                        CompareRows(instrument, originalTables[i].Element("Rows"), changedTables[i].Element("Rows"), title, colNames, units);
                    else
                        CompareRows(instrument, originalTables[i].Element("Rows"), new XElement("Rows"), title, colNames, units);
                }
            }
        }

        /// <summary>
        /// Converts both Rows elements to XmlDocuments so the node-list overload can index rows,
        /// which returns null past the end. FirstChild is the Rows element itself, and its
        /// ChildNodes are the rows.
        /// </summary>
        private void CompareRows(XElement diff, XElement oRows, XElement cRows, string title, List<string> columnNames, List<string> unitValues)
        {
            XmlDocument oDoc = new XmlDocument();
            oDoc.LoadXml(oRows.ToString());
            XmlDocument cDoc = new XmlDocument();
            cDoc.LoadXml(cRows.ToString());
            ArrayList colomnNames = new ArrayList(columnNames);
            ArrayList unitVals = new ArrayList(unitValues);
            // Column names and units are passed as parallel lists indexed by cell position within
            // a row.
            CompareRows(diff, oDoc.FirstChild.ChildNodes, cDoc.FirstChild.ChildNodes, title, colomnNames, unitVals);
        }

        /// <summary>
        /// Pairs leftover untitled FieldList groups whose field-name sets overlap by more than 70
        /// percent. It does this by renaming the changed group's key to the original key in cGroup,
        /// so the caller's next pass sees them as the same key. oGroup is left unchanged.
        /// </summary>
        private void ResolveFieldLists(Dictionary<string, List<XElement>> oGroup, Dictionary<string, List<XElement>> cGroup)
        {
            //Criteria is they have to have similar keys (Tolerance Factor : 30%)
            //One to many not allowed form here.....keeping it simple
            Dictionary<string, List<string>> oPaired = new Dictionary<string, List<string>>();
            Dictionary<string, List<string>> cPaired = new Dictionary<string, List<string>>();

            string title;

            //Pair all Only if count is 1. Ignore count > 1
            foreach (string key in oGroup.Keys)
            {
                title = key;
                // Only one-list groups can take part; larger groups stay unmatched and are later
                // reported as fully Deleted or Added.
                if (oGroup[title].Count == 1)
                {
                    XElement fl = oGroup[title][0];
                    // The names are taken in document order; a Field without a name attribute is
                    // skipped here.
                    List<string> fieldNames = fl.Elements("Field").Attributes("name").Select(att => att.Value).ToList();
                    oPaired.Add(title, fieldNames);
                }
            }
            foreach (string key in cGroup.Keys)
            {
                title = key;
                if (cGroup[title].Count == 1)
                {
                    XElement fl = cGroup[title][0];
                    List<string> fieldNames = fl.Elements("Field").Attributes("name").Select(att => att.Value).ToList();
                    cPaired.Add(title, fieldNames);
                }
            }

            Dictionary<string, string> successfulPairs = new Dictionary<string, string>(); //<originalTitle,changedTitle>
            //Find pairs
            foreach (string key in oPaired.Keys)
            {
                title = key;
                List<string> oFieldList = oPaired[title];
                foreach (string cTitle in cPaired.Keys)
                {
                    List<string> cFieldList = cPaired[cTitle];
                    // commonSet becomes the union of both name lists, and its size is the
                    // denominator.
                    List<string> commonSet = new List<string>(oFieldList);
                    int total = 0;
                    foreach (string cf in cFieldList)
                    {
                        if (!commonSet.Contains(cf))
                            commonSet.Add(cf);
                    }
                    total = commonSet.Count;
                    // Intersect removes duplicates, so count is the number of distinct shared
                    // names.
                    int count = cFieldList.Intersect(oFieldList).Count();
                    // The score is intersection over union. For example, original A,B,C,D against
                    // changed A,B,C,D,E gives 4/5 = 0.8, which pairs. A,B,C against A,B,D gives
                    // 2/4 = 0.5, which doesn't. Two empty lists give 0/0, which is NaN as a double
                    // and never passes.
                    if ((double)count / total > .7)
                    {
                        // Each side may be used once. The first qualifying pair in dictionary
                        // order wins, not the best-scoring one.
                        if (!successfulPairs.ContainsKey(title) && !successfulPairs.ContainsValue(cTitle))
                            successfulPairs.Add(title, cTitle);
                    }

                }
            }

            //Change titles to perform comparison
            foreach (string key in successfulPairs.Keys)
            {
                title = key;
                // The original key can't already be in cGroup, because the exact-match pass
                // removed every key present on both sides.
                var tic = cGroup[successfulPairs[title]];
                cGroup.Remove(successfulPairs[title]);
                cGroup.Add(title, tic);
            }
        }

        /// <summary>
        /// Builds the grouping key by joining field names with no separator. For example, fields a
        /// and bc give "abc", the same key as a single field named abc.
        /// </summary>
        private string GetTitlelessKey(XElement fieldList)
        {
            string key = "";
            foreach (XElement field in fieldList.Elements("Field"))
                key += field.Attribute("name").Value;

            return key;
        }

        /// <summary>
        /// Compares the direct Field children of two containers by their name attribute. Each
        /// shared name with different text becomes Edited, each name only in the original becomes
        /// Deleted, and each name only in the changed one becomes Added. Passing an empty element
        /// on one side turns every field of the other side into Added or Deleted.
        /// </summary>
        private void CompareFields(XElement diff, XElement originalFieldContainer, XElement changedFieldContainer)
        {
            Dictionary<string, XElement> originalFields = new Dictionary<string, XElement>();
            Dictionary<string, XElement> changedFields = new Dictionary<string, XElement>();

            foreach (XElement fieldElement in originalFieldContainer.Elements("Field"))
            {
                XElement field = fieldElement;
                string name = field.Attribute("name").Value;
                // If a name repeats within one container, only the first field counts.
                if (!originalFields.ContainsKey(name))
                    originalFields.Add(name, field);
                else {}
            }

            foreach (XElement fieldElement in changedFieldContainer.Elements("Field"))
            {
                XElement field = fieldElement;
                string name = field.Attribute("name").Value;
                if (!changedFields.ContainsKey(name))
                    changedFields.Add(name, field);
                else {}
            }

            List<string> keys = originalFields.Keys.ToList();
            foreach (string key in keys)
            {
                string name = key;
                // Units for edits and deletions come from the original field; added fields take
                // theirs from the changed field.
                String units = originalFields[name].Attribute("units") != null ? originalFields[name].Attribute("units").Value : string.Empty;

                if (changedFields.ContainsKey(name))
                {
                    // Value compares all text inside the field, and fields with equal text produce
                    // nothing.
                    if (originalFields[name].Value != changedFields[name].Value)
                    {
                        AddDifference(diff, Difference.Edited, name, units, originalFields[name].Value, changedFields[name].Value);
                    }
                    originalFields.Remove(name);
                    changedFields.Remove(name);
                }
                else //cant find it in the changed methods
                {
                    // A deletion records only the old value; AddDifference leaves out the empty
                    // newValue.
                    AddDifference(diff, Difference.Deleted, name, units, originalFields[name].Value, "");
                    originalFields.Remove(name);
                }
            }

            // After the loop above, only names not found in the original container remain.
            keys = changedFields.Keys.ToList();
            foreach (string key in keys)
            {
                string name = key;
                String units = changedFields[name].Attribute("units") != null ? changedFields[name].Attribute("units").Value : string.Empty;

                AddDifference(diff, Difference.Added, name, units, "", changedFields[name].Value);
                changedFields.Remove(name);
            }
        }

        /// <summary>
        /// Appends a Difference element with one Detail to the given LINQ element, leaving out
        /// units, oldValue or newValue when null or empty. For example, an edit from "5" to ""
        /// records only oldValue="5".
        /// </summary>
        private void AddDifference(XElement current, Difference diff, string parameter, string units, string oldValue, string newValue)
        {
            // The type text is the enum member name, the same text CreateDifferenceAttribute
            // writes for row differences.
            XElement diffElement = new XElement("Difference", new XAttribute("type", Enum.GetName(typeof(Difference), diff)));

            XElement detailElement = new XElement("Detail", new XAttribute("parameter", parameter));

            // An attribute is left out, not written empty, so readers must treat a missing
            // attribute as empty.
            if (!String.IsNullOrEmpty(units)) detailElement.Add(new XAttribute("units", units));
            if (!String.IsNullOrEmpty(oldValue)) detailElement.Add(new XAttribute("oldValue", oldValue));
            if (!String.IsNullOrEmpty(newValue)) detailElement.Add(new XAttribute("newValue", newValue));

            diffElement.Add(detailElement);

            current.Add(diffElement);
        }

        /// <summary>
        /// Walks both row lists by position and builds a Difference per added, deleted or edited
        /// row in a fresh diffDoc. It then copies those nodes into the LINQ element diff. Cell i of
        /// every row is labelled with columnNames[i] and unitValues[i], so rows must not have more
        /// cells than there are columns. Rows whose cells all match produce nothing.
        /// </summary>
        private void CompareRows(XElement diff, XmlNodeList originalRows, XmlNodeList changedRows, string title, ArrayList columnNames, ArrayList unitValues)
        {
            XmlNode diffNode;

            // Resetting the scratch document here is what lets DeleteRow, CreateDetail and the
            // attribute helpers build nodes for this call's Root.
            diffDoc = new XmlDocument();

            diffDoc.AppendChild(diffDoc.CreateElement("Root"));
            diffNode = diffDoc["Root"];

            // changedCountAhead shifts which changed row is checked against the current original
            // row after a deletion is detected; origCountAhead stays 0.
            int origCountAhead = 0; //represents when the original title has more rows - u lose one row with everytime u go thru
            int changedCountAhead = 0; // represents when changed title has more rows. u gain one row each time u go thru.
            // XmlNodeList's indexer returns null past the end, and the branches below rely on that
            // to spot added and deleted rows.
            for (int curRowDepth = 0; curRowDepth < Math.Max(originalRows.Count, changedRows.Count); ++curRowDepth)
            {
                XmlNode diffRow = diffDoc.CreateElement("Difference");

                // Once the original rows run out, each remaining changed row is reported as Added,
                // with new values only.
                if (originalRows[curRowDepth] == null) //means off the end of the original table
                {
                    //its been added...lol
                    diffRow.Attributes.Append(CreateDifferenceAttribute(Difference.Added));
                    diffRow.Attributes.Append(CreateDescriptionAttribute(string.Format("{0} Row {1}", title, curRowDepth + 1)));

                    // The cell count comes from the changed row, and each cell is labelled by its
                    // position in the column lists.
                    for (int i = 0; i < changedRows[curRowDepth].ChildNodes.Count; ++i)
                    {
                        diffRow.AppendChild(CreateDetail((string)columnNames[i], (string)unitValues[i], string.Empty, changedRows[curRowDepth].ChildNodes[i].InnerText));
                    }
                    diffNode.AppendChild(diffRow);

                }
                else if (changedRows[curRowDepth + changedCountAhead] == null) // means off the end of the changed table
                {
                    //its been deleted
                    DeleteRow(diffNode, curRowDepth, originalRows, title, columnNames, unitValues);
                }
                else
                {
                    // For example, original rows R1,R2,R3 and changed rows R1,R3. Row 0 matches,
                    // so nothing is added. Row 1 differs, and R3 is found in the changed list, so
                    // R2 is Deleted and changedCountAhead becomes -1. Row 2 then checks
                    // changedRows[1] (R3), but changedRows[2] is null, so no cells are compared
                    // and nothing is recorded.
                    bool changed = false;

                    diffRow.Attributes.Append(CreateDifferenceAttribute(Difference.Edited));
                    diffRow.Attributes.Append(CreateDescriptionAttribute(string.Format("{0} Row {1}", title, curRowDepth + 1)));

                    //check to see if the row has been edited
                    //we want to find what the edited value is and if it changed or not
                    //if it changed we output it, else....nothing:
                    //once we find a change...we know we need the full row so any change indicates we add full row
                    for (int i = 0; i < originalRows[curRowDepth].ChildNodes.Count; ++i)
                    {
                        // Guards the case where the changed list is already shorter than
                        // curRowDepth even though the offset row exists.
                        if (originalRows[curRowDepth] != null && changedRows[curRowDepth] != null) //could be an end issue
                        {
                            diffRow.AppendChild(CreateDetail((string)columnNames[i], (string)unitValues[i], originalRows[curRowDepth].ChildNodes[i].InnerText, changedRows[curRowDepth].ChildNodes[i].InnerText));
                            // Details are built from the unshifted rows, while the change test
                            // uses the shifted indexes.
                            if (originalRows[curRowDepth + origCountAhead].ChildNodes[i].InnerText != changedRows[curRowDepth + changedCountAhead].ChildNodes[i].InnerText)
                            {
                                changed = true;
                            }
                        }
                    }
                    // An unchanged row adds nothing; a changed one decides between Edited and
                    // Deleted by looking one row ahead.
                    if (changed)
                    {
                        // If the next rows are identical on both sides, only this row differs, so
                        // it is an edit.
                        if (originalRows[curRowDepth + 1] != null && changedRows[curRowDepth + 1] != null && originalRows[curRowDepth + 1].OuterXml == changedRows[curRowDepth + 1].OuterXml)
                        {
                            diffNode.AppendChild(diffRow);
                            //Case 1: rows are precisely matching
                        }
                        else if (FindRow(originalRows[curRowDepth + 1], changedRows))
                        {
                            // If the next original row appears anywhere in the changed rows, the
                            // current original row is treated as removed. The counter is
                            // decremented so the following original rows are compared with changed
                            // rows one position earlier.
                            DeleteRow(diffNode, curRowDepth, originalRows, title, columnNames, unitValues);
                            //Case 2: original has more rows than changed AND I dont want to double count that row
                            --changedCountAhead;
                        }
                        else
                        {
                            // This is also the path for the last row, since the look-ahead row is
                            // null and FindRow returns false.
                            diffNode.AppendChild(diffRow); //nothing was deleted.....its an edited row
                            //Case 3: original has less rows than changed AND just outright edited a row
                        }
                    }
                }
            }
            // If converting any node throws, the method returns quietly; rows already added to
            // diff stay, and the rest are dropped.
            try
            {
                for (int i = 0; i < diffNode.ChildNodes.Count; ++i)
                {
                    // Nodes are copied into the LINQ tree through their serialized XML, because
                    // XmlNode and XElement trees can't be mixed.
                    XElement cur = XElement.Parse(diffNode.ChildNodes[i].OuterXml);
                    diff.Add(cur);
                }
            }
            catch
            {
                // No error is passed on to the caller.
                return;
            }
        }

        /// <summary>
        /// Returns true when some node in the list has exactly the same OuterXml as nodeToFind, so
        /// attribute order and whitespace matter. It returns false on a null nodeToFind or an empty
        /// list.
        /// </summary>
        private bool FindRow(XmlNode nodeToFind, XmlNodeList nodesToSearch)
        {
            foreach (XmlNode curNode in nodesToSearch)
            {
                // Checked inside the loop, so an empty list returns false by the final line
                // instead.
                if (nodeToFind == null || curNode == null)
                    return false;
                // Only an exact serialized match counts; a row with one edited cell isn't found.
                if (nodeToFind.OuterXml == curNode.OuterXml)
                {
                    return true;
                }
            }
            return false; //assume it was deleted
        }

        /// <summary>
        /// Adds a Deleted row difference with every cell's old value, described as the title plus
        /// the 1-based row number. diffNode must belong to the current diffDoc.
        /// </summary>
        private void DeleteRow(XmlNode diffNode, int row, XmlNodeList originalRows, string title, ArrayList columnNames, ArrayList unitValues)
        {
            XmlNode diffRow = diffDoc.CreateElement("Difference");
            diffRow.Attributes.Append(CreateDifferenceAttribute(Difference.Deleted));
            diffRow.Attributes.Append(CreateDescriptionAttribute(string.Format("{0} Row {1}", title, row + 1)));

            // The cell count comes from the original row, and cells are labelled by position in
            // the column lists.
            for (int i = 0; i < originalRows[row].ChildNodes.Count; ++i)
            {
                diffRow.AppendChild(CreateDetail((string)columnNames[i], (string)unitValues[i], originalRows[row].ChildNodes[i].InnerText, string.Empty));
            }
            diffNode.AppendChild(diffRow);
        }

        /// <summary>
        /// Builds a single-Detail Difference in diffDoc, the XmlNode counterpart of AddDifference,
        /// with no description attribute.
        /// </summary>
        private void AddDifferenceToXml(XmlNode diffNode, Difference type, string parameter, string units, string oldValue, string newValue)
        {
            XmlNode diff = diffDoc.CreateElement("Difference");
            diff.Attributes.Append(CreateDifferenceAttribute(type));
            diff.AppendChild(CreateDetail(parameter, units, oldValue, newValue));
            diffNode.AppendChild(diff);
        }

        /// <summary>
        /// Makes a Detail node in diffDoc that always has parameter. Units, oldValue and newValue
        /// are added only when they are not exactly the empty string, so a blank cell shows as a
        /// missing value.
        /// </summary>
        private XmlNode CreateDetail(string parameter, string units, string oldValue, string newValue)
        {
            XmlNode detail = diffDoc.CreateElement("Detail");
            XmlAttribute paramAttrbute = diffDoc.CreateAttribute("parameter");
            paramAttrbute.InnerText = parameter;
            detail.Attributes.Append(paramAttrbute);

            // Compared against String.Empty, so this skips only empty text, unlike AddDifference's
            // IsNullOrEmpty.
            if (units != string.Empty)
            {
                detail.Attributes.Append(CreateAttribute("units", units));
            }
            if (oldValue != string.Empty)
            {
                XmlAttribute old = diffDoc.CreateAttribute("oldValue");
                old.InnerText = oldValue;
                detail.Attributes.Append(old);
            }
            if (newValue != string.Empty)
            {
                XmlAttribute n = diffDoc.CreateAttribute("newValue");
                n.InnerText = newValue;
                detail.Attributes.Append(n);
            }
            return detail;
        }

        /// <summary>
        /// Produces the same type text as Enum.GetName in AddDifference, so row and field
        /// differences read alike; a value outside the three members gives an empty type.
        /// </summary>
        private XmlAttribute CreateDifferenceAttribute(Difference type)
        {
            XmlAttribute attribute = diffDoc.CreateAttribute("type");
            switch (type)
            {
                case Difference.Edited:
                    attribute.InnerText = "Edited";
                    break;
                case Difference.Added:
                    attribute.InnerText = "Added";
                    break;
                case Difference.Deleted:
                    attribute.InnerText = "Deleted";
                    break;
            }
            return attribute;
        }

        /// <summary>
        /// The description is the row label that CompareRows and DeleteRow format as the title plus
        /// the 1-based row number.
        /// </summary>
        private XmlAttribute CreateDescriptionAttribute(string description)
        {
            XmlAttribute attribute = diffDoc.CreateAttribute("description");
            attribute.InnerText = description;
            return attribute;
        }

        /// <summary>
        /// Generic attribute builder in diffDoc, used by CreateDetail for units.
        /// </summary>
        private XmlAttribute CreateAttribute(string name, string value)
        {
            XmlAttribute attribute = diffDoc.CreateAttribute(name);
            attribute.InnerText = value;
            return attribute;
        }


    }
}
