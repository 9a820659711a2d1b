/*
 * Loads XML descriptions of named, typed values into a read-only VisualHint property grid, shows
 * optional bar graphs for value lists, and prints the grid as tables interleaved with graph
 * images. SetData replaces the grid with one document whose categories sit at the root, while each
 * AddData call appends a named root category and nests categories under it. AddProperty turns each
 * Property element into one typed row and each PropertyList element into a clickable row with
 * float children; GetPropertyType does the type mapping and value conversion. The propertyID
 * counter, the catTable category cache and the addCategoriesAtRoot flag are shared by loading,
 * graph titling and printing. ValueWithUnitsLook formats a value with its units, and
 * PropertyBitmapButtonFeel supplies the grid's in-place button control.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using VisualHint.SmartPropertyGrid;

namespace ElveZa
{
    /// <summary>
    /// Displays summary values in a read-only property grid and prints them.
    /// </summary>
    public class SummaryForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Source of the IDs passed to the grid; every appended category or property takes the next
        /// value. SetData resets it to 0, so the first ID after SetData is 1, while an AddData
        /// without a prior SetData starts at 2.
        /// </summary>
        private int propertyID = 1;
        /// <summary>
        /// Maps a category key (see GetCategory) to the grid category already created for it, so
        /// properties that share a category name land under one heading. Only SetData clears it.
        /// </summary>
        private Hashtable catTable = new Hashtable();
        /// <summary>
        /// Set to true by SetData and to false by AddData. It decides where CreateGraph takes a
        /// graph title from and whether printing builds one table for all roots or one table per
        /// root.
        /// </summary>
        private bool addCategoriesAtRoot = false;
        /// <summary>
        /// Help context captured in SummaryForm_Activated and handed back in
        /// SummaryForm_Deactivate.
        /// </summary>
        private string filename;
        private string keyword;
        private string chmfilename;
        private ConsoleButton closeButton;
        private ConsoleButton printButton;
        private VisualHint.SmartPropertyGrid.PropertyGrid propertyGrid;
        private ConsoleButton helpButton;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because it creates propertyGrid; the button feel is
        /// registered as non-editable, so read-only properties get no in-place button.
        /// </summary>
        public SummaryForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();   

            // Register user interface button
            this.propertyGrid.RegisterFeel("BitmapButton", new PropertyBitmapButtonFeel(this.propertyGrid, false));
        }

        public void SetInstrumentCaption(string name)
        {
            // The window title set here is also used as the print document title and, in SetData
            // mode, as the graph title. CreateGraph copies it when a list is loaded, so set the
            // caption before loading data.
            this.Text = String.Format(Resources.GetString("SummaryForm_InstrumentCaption"), name);
        }

        public void SetSystemCaption(string name)
        {
            this.Text = String.Format(Resources.GetString("SummaryForm_SystemCaption"), name);
        }

        // Set the value of the tree data
        public void SetData(string xml)
        {
            // Ignore empty xml
            if (xml != null && xml.Length>0)
            {
                // LoadXml throws on malformed XML and nothing here catches that. Each call clears
                // the grid, the category cache and the counter, so a second SetData replaces the
                // earlier data instead of adding to it.
                XmlDocument xmlDoc = new XmlDocument();

                xmlDoc.LoadXml(xml);

                XmlNode root = xmlDoc.DocumentElement;

                // Just one categories in this dialog.  Do not display the category headings.
                propertyGrid.HideCategoriesMode = VisualHint.SmartPropertyGrid.PropertyGrid.HideCategoriesModes.hideAllCategories;

                this.propertyGrid.Clear();
                this.catTable.Clear();
                this.propertyID = 0;
                this.addCategoriesAtRoot = true;

                // Walk the root node
                foreach(XmlNode node in root.ChildNodes)
                    AddProperty(null, node);
            }
        }
            


        /// <summary>
        /// There is no empty-input check here, so the string goes straight to LoadXml. The grid is
        /// not cleared, so each call adds one more root category named by the root element's name
        /// attribute, or "Misc" when that attribute is missing or empty.
        /// </summary>
        public void AddData(string xml)
        {
            XmlDocument xmlDoc = new XmlDocument();

            xmlDoc.LoadXml(xml);

            XmlNode root = xmlDoc.DocumentElement;

            string name = GetPropertyAttribute(root, "name");
            if( name == null || name.Length == 0 )
                name = "Misc";

            this.addCategoriesAtRoot = false;

            // The root category is not stored in catTable, so two AddData calls with the same name
            // give two separate roots. Subcategory keys use only the root's display name, so such
            // roots share cached subcategories.
            VisualHint.SmartPropertyGrid.PropertyEnumerator rootNode = this.propertyGrid.AppendRootCategory(++propertyID, name);

            // Walk the root node
            foreach(XmlNode node in root.ChildNodes)
                AddProperty(rootNode, node);
        }

        public int SetRootNode(string rootName)
        {
            return propertyID;
        }

        /// <summary>
        /// Maps a short type name to a CLR type and converts the text into the ref value. Example:
        /// type "int" with initial "42" becomes "System.Int32" and yields typeof(int) with value
        /// 42. Type "bool-yesno" yields typeof(string) with the localized Yes text only when
        /// initial is exactly "true". If conversion throws, the exception is logged and value keeps
        /// what the caller passed in (null for both callers), while the resolved type is still
        /// returned.
        /// </summary>
        private Type GetPropertyType(string type, string initial, ref object value)
        {
            switch(type)
            {
                case "bool":
                case "boolean": 
                {
                    type = "System.Boolean";
                    break;
                }
                case "float": 
                {
                    type = "System.Single";
                    break;
                }
                case "int" : 
                {
                    type = "System.Int32";
                    break;
                }
                case "string": 
                {
                    type = "System.String";
                    break;
                }
            }

            // Ensure that the object does not get converted to a null object
            Type rtype = typeof(System.String);

            // A null or empty type falls back to string. "bool-yesno" and "bool-onoff" are
            // displayed as localized text, so they are given the string type.
            if (type != null && type.Length >0)
            {
                // Force strings for false True
                if( type == "bool-yesno" || type == "bool-onoff" )
                {
                    rtype = typeof(System.String);
                }
                else
                {
                    // Type.GetType here does not throw and ignores case, so "system.double"
                    // resolves. A type that resolves but has no case in the switch below, such as
                    // System.Double, keeps the raw text as its value.
                    rtype = Type.GetType(type, false, true);  

                    if( rtype == null )
                    {
                        // Force string if not correct type
                        type = "string";
                        rtype = typeof(System.String);
                    }
                }
            }
            else
                type = "string";

            // Convert the initial value to the correct type
            if (initial == null)
                initial = string.Empty;

            try
            {
				// The empty string set just above makes int.Parse and float.Parse throw
				// FormatException, which leaves value null. Both parses use the current culture.
				switch (type)
                {
                    case "bool-yesno":
                    {
                        // This is an exact, case-sensitive comparison, so "True" gives No. The
                        // System.Boolean case below trims and ignores case instead.
                        value = (initial == "true" ? Resources.GetString("AcquityMessageBox_Yes") : Resources.GetString("AcquityMessageBox_No"));
                        break;
                    }
                    case "bool-onoff":
                    {
                        value = (initial == "true" ? Resources.GetString("Option_On") : Resources.GetString("Option_Off"));
                        break;
                    }
                    case "int" : case "System.Int32" :
                    {
                        value = int.Parse(initial);
                        break;
                    }
                    case "float" : case "System.Single" :
                    {
                        value = float.Parse(initial);
                        break;
                    }
                    case "System.Boolean" :
                    {
                        // This never throws: any text other than a case-insensitive "true" (after
                        // trimming) becomes false.
                        value = string.Equals(initial.Trim(), bool.TrueString, StringComparison.OrdinalIgnoreCase);
                        break;
                    }
                    case "string" : case "System.String" :
                    default:
                    {
                        value = initial;
                        break;
                    }
                }
            }
            catch (OverflowException ex)
            {
                // Conversion errors are logged and not rethrown, so loading continues with a null
                // value for this property.
                TraceLog.WriteException(String.Format("Summary form overflow exception in conversion: {0}", ex));
            }
            catch (FormatException ex)
            {
                TraceLog.WriteException(String.Format("Summary form format exception in conversion: {0}", ex));
            }
            catch(ArgumentNullException ex)
            {
                TraceLog.WriteException(String.Format("Summary form format ArgumentNullException in conversion: {0}", ex));
            }
            catch(Exception ex)
            {
                TraceLog.WriteException(String.Format("Unknown exception: {0}", ex));
            }

            return rtype;
        }


        /// <summary>
        /// Only elements named Property or PropertyList add rows; any other child node is read and
        /// then ignored. The category comes from the category attribute; without one it is "Misc"
        /// in SetData mode or the root's own name in AddData mode. Example: under an AddData root
        /// "Pump", an uncategorised property goes to the subcategory "Pump" with the cache key
        /// "Pump|Pump".
        /// </summary>
        private void AddProperty(VisualHint.SmartPropertyGrid.PropertyEnumerator rootNode, XmlNode property)
        {
            string name = "";
            string type = "string";
            string initial = "";
            string comment = "";
            string readonly_str = "false";
            string xUnits = "";
            string yUnits = "";
            string units = "";
            string precision = "";
            VisualHint.SmartPropertyGrid.PropertyEnumerator category = null;
            object value = null;
            int prec = 1;

            if (property.Name == "Property" || property.Name == "PropertyList")
            {
                // There may be a category attribute.  If so get it.
                string categoryName = GetPropertyAttribute(property, "category");
                // An empty category attribute counts as missing and gets the default category.
                if( categoryName != null && categoryName.Length == 0 )
                    categoryName = null;


                if (categoryName == null)
                {
                    if (rootNode == null)
                        categoryName = "Misc";
                    else
                        categoryName = rootNode.Property.Name;

                }

                category = GetCategory(rootNode, categoryName);

                // Get the attributes if they are there.
                name = GetPropertyAttribute(property, "name");
                type = GetPropertyAttribute(property, "type");
                initial = property.InnerText;
                units = GetPropertyAttribute(property, "units");
                xUnits = GetPropertyAttribute(property, "xUnits");
                yUnits = GetPropertyAttribute(property, "yUnits");
                precision = GetPropertyAttribute(property, "precision");

                // Display precision rule. An explicit precision attribute wins; Convert.ToInt32
                // throws on non-numeric text and nothing catches it. Otherwise, a "float" whose
                // text has a dot uses its number of decimals: "12.345" has length 6 and the dot at
                // index 2, giving 6-2-1 = 3. In all other cases precision is 1, which includes
                // PropertyList elements typed "float-bargraph".
                if (!string.IsNullOrEmpty(precision))
                    prec = Convert.ToInt32(precision);
                else if (type == "float" && initial.Contains('.'))
                    prec = initial.Length - initial.IndexOf('.') - 1;
                else
                    prec = 1;
            }


            if(property.Name == "PropertyList")
            {
                // Search for a type attribute
                XmlNodeList values = property.SelectNodes("Value");

                if (values != null)
                {
                    float[] fArr = new float[values.Count];

                    // The parent row shows a fixed localized link text. The "{0}" hyperlink format
                    // makes clicking it raise HyperLinkPropertyClicked, which leads to ShowGraph.
                    // Its ListInfo tag carries the axis labels and, later, the graph.
                    VisualHint.SmartPropertyGrid.PropertyEnumerator p1 = this.propertyGrid.AppendManagedProperty(category,  ++propertyID, name, typeof(string), Resources.GetString("Label_ClickForGraph"), "", new ReadOnlyAttribute(true));
                    p1.Property.HyperLinkFormat = "{0}";
                    p1.Property.Tag = new ListInfo(xUnits, yUnits);

                    int j = 0;

                    foreach(XmlNode cnode in values)
                    {
                        string valueName = GetPropertyAttribute(cnode, "name");
                        string tick = GetPropertyAttribute(cnode, "tick");
                        string valueType = GetPropertyAttribute(cnode, "type");
                        string valueInitial = cnode.InnerText;
                        string valueUnits = GetPropertyAttribute(cnode, "units");

                        value = null;
                        // Each Value must have a type that resolves to System.Single ("float" or
                        // "System.Single"), because the unboxing cast that follows requires a
                        // boxed float.
                        Type rtype = GetPropertyType(valueType, valueInitial, ref value);
                        fArr[j] = (float)value;

                        // Each child row shows its value with the list's precision and the child's
                        // own units. The AxisInfo tag holds the tick text that CreateGraph uses as
                        // the x label.
                        VisualHint.SmartPropertyGrid.PropertyEnumerator node = this.propertyGrid.AppendManagedProperty(p1,  ++propertyID, valueName, typeof(float), fArr[j++], "", new ReadOnlyAttribute(true));
                        node.Property.Look = new ValueWithUnitsLook(typeof(float), prec, valueUnits);
                        node.Property.ReadOnlyForeColor = Color.Navy;
                        node.Property.Tag = new AxisInfo(tick);
                    }

                    // Only lists typed "float-bargraph" get a graph. Other lists keep a null
                    // graph, so clicking them does nothing and printing treats them as plain rows.
                    if(type == "float-bargraph")
                    {
                        ((ListInfo)p1.Property.Tag).graph = CreateGraph(p1);
                    }

                    this.propertyGrid.ExpandProperty(p1,false);
                }
            }
            else if(property.Name == "Property")
            {
                // A property is read-only only when readonly is exactly "true"; any other value or
                // a missing attribute leaves it editable.
                comment = GetPropertyAttribute(property, "comment");
                readonly_str = GetPropertyAttribute(property, "readonly");

                // Add one to the default naming scheme
                this.propertyID += 1;

                if (string.IsNullOrEmpty(name))
                    name = string.Format("Property{0}", this.propertyID);

                value = null;
                Type rtype = GetPropertyType(type, initial, ref value);

                if (comment == null)
                    comment = String.Empty;

                VisualHint.SmartPropertyGrid.PropertyEnumerator p1 = this.propertyGrid.AppendManagedProperty(category, this.propertyID, name, rtype, value, comment, new ReadOnlyAttribute(readonly_str == "true"));

                // Without a units attribute the grid's default display is used, so the precision
                // is not applied.
                if (units != null && units.Length > 0)
                    p1.Property.Look = new ValueWithUnitsLook(rtype, prec, units);
            }
        }
        /// <summary>
        /// Both the button click and the hyperlink click open the same graph.
        /// </summary>
        private void propertyGrid_PropertyButtonClicked(object sender, VisualHint.SmartPropertyGrid.PropertyButtonClickedEventArgs e)
        {
            ShowGraph(e.PropertyEnum);
        }

        private void propertyGrid_HyperLinkPropertyClicked(object sender, VisualHint.SmartPropertyGrid.PropertyHyperLinkClickedEventArgs e)
        {
            ShowGraph(e.PropertyEnum);
        }

        /// <summary>
        /// Builds and renders the graph once, from the list's child rows as they are at load time.
        /// The x labels start with "0" and then one tick per child, so there is one more label than
        /// values. Example: ticks "1", "2", "3" give labels "0","1","2","3" and three values. Each
        /// child value must be a float, because the list is copied with ToArray(typeof(float)).
        /// </summary>
        private BarGraph CreateGraph(VisualHint.SmartPropertyGrid.PropertyEnumerator pe)
        {
            VisualHint.SmartPropertyGrid.PropertyEnumerator children = pe.Children;
            int total = children.Count;

            ArrayList xlabels = new ArrayList();
            ArrayList values = new ArrayList();


            VisualHint.SmartPropertyGrid.PropertyEnumerator node = children.MoveFirst();

            // Add zero to the X axis data.
            xlabels.Add("0");

            for(;children != children.RightBound;)
            {
                xlabels.Add((node.Property.Tag as AxisInfo).tickMark);
                values.Add(node.Property.Value.GetValue());
                node=children.MoveNext();
            }

            BarGraph bargraph = new BarGraph();

            // Get the root name
            if (this.addCategoriesAtRoot)
                bargraph.Text = this.Text;
            else
            {
                // Find the root name
                VisualHint.SmartPropertyGrid.PropertyEnumerator p = pe;

                // In AddData mode the title is the topmost ancestor, which is the root category
                // added by AddData.
                while (p.HasParent)
                {
                    p = p.Parent;
                }

                bargraph.Text = p.Property.DisplayName;
            }

            bargraph.Caption = pe.Property.Name;
            bargraph.YUnits = (pe.Property.Tag as ListInfo).yLabel;
            bargraph.XUnits = (pe.Property.Tag as ListInfo).xLabel;
            
            bargraph.XLabels =(string[])(xlabels.ToArray(typeof(string)));
            bargraph.Values =  (float[])(values.ToArray(typeof(float)));
            bargraph.Render();

            return bargraph;
        }


        /// <summary>
        /// Only rows whose tag is a ListInfo with a built graph open a modal dialog; any other row
        /// is ignored.
        /// </summary>
        private void ShowGraph(VisualHint.SmartPropertyGrid.PropertyEnumerator pe)
        {
            ListInfo info = pe.Property.Tag as ListInfo;

            if (info != null && info.graph != null)
                info.graph.ShowDialog();
        }

        /// <summary>
        /// Returns the cached category or creates it on first use. The key is the plain name at the
        /// root, or "RootName|name" under a root, for example "Pump|Flow". That way, the same
        /// category name under two different roots makes two categories.
        /// </summary>
        private VisualHint.SmartPropertyGrid.PropertyEnumerator GetCategory(VisualHint.SmartPropertyGrid.PropertyEnumerator rootNode, string name)
        {
            string key = name;

            if (rootNode != null)
                key = String.Format("{0}|{1}", rootNode.Property.DisplayName, name);


            VisualHint.SmartPropertyGrid.PropertyEnumerator ped = catTable[key] as VisualHint.SmartPropertyGrid.PropertyEnumerator;
			
            if (ped == null)
            {
                if (rootNode == null)
                    ped = this.propertyGrid.AppendRootCategory(++this.propertyID, name);
                else
                    ped = this.propertyGrid.AppendSubCategory(rootNode, ++this.propertyID, name);

                catTable[key] = ped;
            }
            return ped;
        }

        /// <summary>
        /// Returns null when the node is null, the attribute is absent, or the lookup throws. The
        /// last case includes nodes such as text or comments, whose Attributes collection is null.
        /// </summary>
        private string GetPropertyAttribute(XmlNode property, string attributeName)
        {
            string str = null;
            XmlAttribute attrib;

            if (property != null)
            {
                try 
                {
                    attrib = property.Attributes[attributeName];

                    if (attrib != null)
                        str = attrib.InnerText;
                }
                catch (Exception)
                {
                    str = null;
                }
            }
            return str;
        }

        /// <summary>
        /// Counts all descendants of pe, not counting pe itself, by adding the direct child count
        /// to the recursive counts of each child. Example: a root with 2 categories of 3 properties
        /// each gives 2 + 3 + 3 = 8.
        /// </summary>
        private int CountProperties(VisualHint.SmartPropertyGrid.PropertyEnumerator pe)
        {
            VisualHint.SmartPropertyGrid.PropertyEnumerator ns = pe.Children;
            int count = ns.Count;
            VisualHint.SmartPropertyGrid.PropertyEnumerator node = ns.MoveFirst();

            for(;ns != ns.RightBound;)
            {
                count += CountProperties(node);
                node=ns.MoveNext();
            }

            return count;
        }

        /// <summary>
        /// Builds a string array with 3 columns (column 0 for root or category name, column 1 for
        /// property name, column 2 for displayed value) and one row per printed line. In SetData
        /// mode, one array covers all root categories and is printed once at the end. In AddData
        /// mode, each root gets a title line and its own array, sized by CountProperties, and is
        /// printed before moving to the next root.
        /// </summary>
        private void printButton_Click(object sender, System.EventArgs e)
        {
            // Format and print the table and graphs
            PrintFormatter doc = new PrintFormatter(this.Text);

            Font titleFont = new Font("Arial", 11, FontStyle.Bold);
            Font groupFont = new Font("Arial", 11, FontStyle.Italic);
            Font tableFont = new Font("Arial", 11, FontStyle.Underline);
            float tableHeader = 15.0f;

            VisualHint.SmartPropertyGrid.PropertyEnumerator main = this.propertyGrid.FirstProperty;
            VisualHint.SmartPropertyGrid.PropertySiblingEnumerator siblings = main.GetSiblingEnumerator();

            // +1 add for the column headings
            int numberProperties = 1;

            VisualHint.SmartPropertyGrid.PropertyEnumerator roots = siblings.MoveFirst();

            while (siblings != siblings.RightBound)
            {
                numberProperties += CountProperties(roots);
                roots = siblings.MoveNext();
            }
            
            Array data = Array.CreateInstance(typeof(string), 3, numberProperties);
            List<Pair<int,BarGraph>> graphs = new List<Pair<int, BarGraph>>();

            int i =0;
            for(roots = siblings.MoveFirst() ; roots!=siblings.RightBound; roots = siblings.MoveNext())
            {
                if (!addCategoriesAtRoot)
                {
                    numberProperties = CountProperties(roots);
                    data = Array.CreateInstance(typeof(string), 3, numberProperties);
                    i = 0;

                    doc.AddText(roots.Property.DisplayName, titleFont);
                }
                else
                    data.SetValue(roots.Property.DisplayName, 0, i);

                VisualHint.SmartPropertyGrid.PropertyEnumerator groups = roots.Children;

                
                for(VisualHint.SmartPropertyGrid.PropertyEnumerator pe = groups.MoveFirst();pe != groups.RightBound;)
                {
                    if (addCategoriesAtRoot)
                    {
                        BarGraph bar;
                        bool graphFound = AddGraph(doc, pe, out bar);

                        data.SetValue(pe.Property.DisplayName, 1, i);
                        
                        // A graph row leaves its value column empty; AddGraphData then writes the
                        // list's children into the rows after it.
                        if(pe.Property.Value != null && !graphFound)
                            data.SetValue(pe.Property.Value.DisplayString, 2, i);

                        ++i;

                        if (graphFound)
                        {
                            AddGraphData(pe, data, ref i);
                            // i - 1 is the index of the last row written for this list, so the
                            // graph is printed right after its values. Example: list at row 1 with
                            // three values in rows 2 to 4 records 4.
                            graphs.Add(new Pair<int, BarGraph>(i - 1, bar));
                        }
                    }
                    else
                    {
                        data.SetValue(pe.Property.DisplayName, 0, i);

                        VisualHint.SmartPropertyGrid.PropertyEnumerator child = groups.Children;

                        // Walks the properties under the current subcategory, filling rows the
                        // same way as the SetData branch above.
                        for(VisualHint.SmartPropertyGrid.PropertyEnumerator pe1 = child.MoveFirst();pe1 != child.RightBound;)
                        {
                            BarGraph bar;
                            bool graphFound = AddGraph(doc, pe1, out bar);

                            data.SetValue(pe1.Property.DisplayName, 1, i);
                        
                            if(pe1.Property.Value != null && !graphFound)
                                data.SetValue(pe1.Property.Value.DisplayString, 2, i);

                            ++i;

                            if (graphFound)
                            {
                                AddGraphData(pe1, data, ref i);
                                graphs.Add(new Pair<int, BarGraph>(i - 1, bar));
                            }

                            pe1=child.MoveNext();
                        }
                    }
                    pe=groups.MoveNext();
                }

                if (!addCategoriesAtRoot)
                {
                    AddTableAndGraphs(doc, data, graphs);
                    graphs.Clear();
                }
             }

            if (addCategoriesAtRoot)
                AddTableAndGraphs(doc, data, graphs);
                    
            System.Windows.Forms.PrintDialog printDialog = new System.Windows.Forms.PrintDialog();
            // The document is built before the dialog opens; it is printed only on OK, using the
            // printer settings chosen there.
            DialogResult result = printDialog.ShowDialog();

            if(result == DialogResult.OK)
            {
                doc.PrinterSettings = printDialog.PrinterSettings;
                doc.Print();
            }
        }

        /// <summary>
        /// Splits the table at each recorded row and prints a graph image after each part. Example:
        /// rows 0 to 7 with one graph at row 4 print rows 0 to 4, then the graph, then rows 5 to 7.
        /// The image is rendered at 1000 by 1000 and scaled to 1.5 inches high.
        /// </summary>
        private void AddTableAndGraphs(PrintFormatter doc, Array data, List<Pair<int,BarGraph>> graphs)
        {
            int start = 0; // 0 is column titles
            int size = data.GetUpperBound(1) + 1;

            foreach (Pair<int, BarGraph> graph in graphs)
            {
                // Add table
                if (start <= graph.First)
                {
                    doc.AddTable(data, start, graph.First);
                    start = graph.First + 1;
                }

                // Add graph
                Rectangle rect = new Rectangle(0, 0, 1000, 1000);
                Image box = graph.Second.ChartImage(rect, 1);

                Distinction.Printing.PrintItems.ImageItem img = doc.CreateImage(box);
                img.HeightInInches = 1.5f;
                doc.Add(img);
            }

            // Add remainder table
            if (start < size)
                doc.AddTable(data, start, size - 1);
        }

        /// <summary>
        /// Writes each child's name and value into columns 1 and 2 starting at row. On return, row
        /// points one past the last child written.
        /// </summary>
        private void AddGraphData(VisualHint.SmartPropertyGrid.PropertyEnumerator pe, Array data, ref int row)
        {
            VisualHint.SmartPropertyGrid.PropertyEnumerator glist = pe.Children;
            VisualHint.SmartPropertyGrid.PropertyEnumerator list = glist.MoveFirst();

            while (glist != glist.RightBound)
            {
                data.SetValue(list.Property.DisplayName, 1, row);
                
                if (list.Property.Value != null)
                    data.SetValue(list.Property.Value.DisplayString, 2, row);

                row += 1;

                list = glist.MoveNext();
            }
        }

        /// <summary>
        /// Returns true with the list's graph when the row's tag is a ListInfo holding a built
        /// graph; otherwise it returns false and bg is null.
        /// </summary>
        private bool AddGraph(PrintFormatter doc, VisualHint.SmartPropertyGrid.PropertyEnumerator pe, out BarGraph bg)
        {
            bg = null;
            VisualHint.SmartPropertyGrid.Property p1 = pe.Property;

            if (p1.Tag is ListInfo && ((ListInfo)p1.Tag).graph != null)
            {
                bg = ((ListInfo)p1.Tag).graph;
                return true;

            }

            return false;
		}

        /// <summary>
        /// The designer hides this button, so this handler runs only if it is made visible.
        /// </summary>
        private void helpButton_Click(object sender, System.EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }

        private void SummaryForm_Activated(object sender, System.EventArgs e)
        {
            // The current help context must be saved into the fields before SetContextID replaces
            // it, so that Deactivate can restore it.
            F1HelpFilter.GetHelpID(ref filename, ref keyword, ref chmfilename);
            F1HelpFilter.SetContextID(this, "HelpID_GetSummary");
        }

        /// <summary>
        /// Hands the context saved in Activated back to the help filter.
        /// </summary>
        private void SummaryForm_Deactivate(object sender, System.EventArgs e)
        {
            // Save last context ID when deactivated.
            F1HelpFilter.SetPreviousHelpID(filename, keyword, chmfilename);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-owned components only for explicit disposal, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer setup. It wires the grid's button and hyperlink events and the print and help
        /// clicks. With the control box off, the close button (which is also the accept button and
        /// returns OK) is the way to dismiss the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SummaryForm));
            this.propertyGrid = new VisualHint.SmartPropertyGrid.PropertyGrid();
            this.printButton = new ConsoleButton();
            this.closeButton = new ConsoleButton();
            this.helpButton = new ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.propertyGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            this.SuspendLayout();
            // 
            // propertyGrid
            // 
            resources.ApplyResources(this.propertyGrid, "propertyGrid");
            this.propertyGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.propertyGrid.CommentsHeight = 70;
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.ReadOnlyForeColor = System.Drawing.Color.Navy;
            this.propertyGrid.ReadOnlyVisual = VisualHint.SmartPropertyGrid.PropertyGrid.ReadOnlyVisuals.ReadOnlyFeel;
            this.propertyGrid.PropertyButtonClicked += new VisualHint.SmartPropertyGrid.PropertyGrid.PropertyButtonClickedEventHandler(this.propertyGrid_PropertyButtonClicked);
            this.propertyGrid.HyperLinkPropertyClicked += new VisualHint.SmartPropertyGrid.PropertyGrid.HyperLinkPropertyClickedEventHandler(this.propertyGrid_HyperLinkPropertyClicked);
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.BackColor = System.Drawing.Color.White;
            this.printButton.ConsoleBackStyle = BackgroundStyleType.Button;
            this.printButton.ConsoleFontStyle = FontStyleType.ButtonText;
            this.printButton.Exclusive = false;
            this.printButton.ForeColor = System.Drawing.Color.Black;
            this.printButton.HasError = false;
            this.printButton.Name = "printButton";
            this.printButton.Offline = false;
            this.printButton.ToolTip = "";
            this.printButton.UseVisualStyleBackColor = false;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.BackColor = System.Drawing.Color.White;
            this.closeButton.ConsoleBackStyle = BackgroundStyleType.Button;
            this.closeButton.ConsoleFontStyle = FontStyleType.ButtonText;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.closeButton.Exclusive = false;
            this.closeButton.ForeColor = System.Drawing.Color.Black;
            this.closeButton.HasError = false;
            this.closeButton.Name = "closeButton";
            this.closeButton.Offline = false;
            this.closeButton.ToolTip = "";
            this.closeButton.UseVisualStyleBackColor = false;
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.BackColor = System.Drawing.Color.White;
            this.helpButton.ConsoleBackStyle = BackgroundStyleType.Button;
            this.helpButton.ConsoleFontStyle = FontStyleType.ButtonText;
            this.helpButton.Exclusive = false;
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            this.helpButton.Visible = false;
            // 
            // SummaryForm
            // 
            this.AcceptButton = this.closeButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.propertyGrid);
            this.Controls.Add(this.printButton);
            this.Controls.Add(this.closeButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SummaryForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.SummaryForm_Activated);
            this.Deactivate += new System.EventHandler(this.SummaryForm_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.propertyGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }

    /// <summary>
    /// Grid look that shows a value followed by its units, with fixed decimals for float values.
    /// </summary>
    public class ValueWithUnitsLook : VisualHint.SmartPropertyGrid.PropertyLook
    {
        private Type dataType = typeof(string);
        /// <summary>
        /// Precision used by the two-argument constructor.
        /// </summary>
        private int precision = 2;
        private string units ="";

        public ValueWithUnitsLook( Type type, string u)
        {
            this.dataType=type;
            this.units=u;
        }

        public ValueWithUnitsLook( Type type, int prec, string u)
        {
            this.dataType=type;
            this.precision=prec;
            this.units=u;
        }

        /// <summary>
        /// For an exact float type, the format string is built from the precision, e.g. 3 gives
        /// "{0:F3} {1}", so 1.23456 with "mL" prints "1.235 mL" using
        /// AcquityResources.NumericFormat as the provider. Other types use "{0} {1}", e.g. "5 bar";
        /// empty units leave a trailing space.
        /// </summary>
        public override string DisplayString 
        {
            get 
            {
                string s;

                if (dataType == typeof(float))
                {
                    string t = String.Format("{{0:F{0}}} {{1}}", precision);

                    s = String.Format(AcquityResources.NumericFormat, 
                                        t ,
                                        base.Value.GetValue(), 
                                        this.units);
                }
                else
                {
                    s = String.Format("{0} {1}", base.Value.GetValue(), 
                        this.units);
                }

                return s;
            }
        }
        
        
        /// <summary>
        /// An empty drawAnotherString draws nothing, while null draws DisplayString. The text is
        /// always drawn in navy, whatever color is passed in. Ellipsis and right-to-left flags
        /// follow the grid's settings.
        /// </summary>
        public override void OnDraw(System.Drawing.Graphics graphics, System.Drawing.Rectangle valueRect, System.Drawing.Color textColor, VisualHint.SmartPropertyGrid.PropertyEnumerator propEnum, string drawAnotherString, bool multipleTexts, VisualHint.SmartPropertyGrid.PropertyValue.DrawValueIn drawValueIn)
        {
            if(drawAnotherString != null && drawAnotherString.Length == 0)
                return;
            // Draw optional icon
            base.Value.DrawIcon(graphics, valueRect, drawValueIn);

            valueRect.Height++;
            Rectangle textRect = GetDisplayStringRect(graphics, valueRect, Point.Empty);
            textRect = base.Value.Grid.TransformRectIfRTL(textRect);

            // Color of the selected line
            textColor = Color.Navy; 

            // Draw text string. If there is already one present, we replace it with "drawAnotherString"
            Win32Calls.DrawText(graphics,
                drawAnotherString == null ? DisplayString : drawAnotherString, 
                ref textRect, 
                base.Value.Font, 
                textColor, 
                Win32Calls.DT.DT_SINGLELINE | Win32Calls.DT.DT_NOPREFIX | Win32Calls.DT.DT_VCENTER | (((base.Value.Grid.EllipsisMode & VisualHint.SmartPropertyGrid.PropertyGrid.EllipsisModes.allowedForPropertyValues) != 0) ? Win32Calls.DT.DT_END_ELLIPSIS : 0) | ((base.Value.Grid.RightToLeft == RightToLeft.Yes) ? (Win32Calls.DT.DT_RTLREADING | Win32Calls.DT.DT_RIGHT) : 0  ));
        }

        /// <summary>
        /// Places the text to the right of any icon and the grid margin and trims the vertical
        /// margins. Example: a vertical margin of 5 moves the top down by 5/2 + 5%2 = 3 and reduces
        /// the height by 5.
        /// </summary>
        public override Rectangle GetDisplayStringRect(System.Drawing.Graphics graphics, System.Drawing.Rectangle valueRect, System.Drawing.Point point)
        {
            // Get the rectangle of the icon, if there is one
            Rectangle rect = base.Value.DrawIcon(null, valueRect, default(VisualHint.SmartPropertyGrid.PropertyValue.DrawValueIn));

            // Add a space for the icon
            if( rect.Width > 0 )
                rect.Width += base.Value.Grid.GlobalTextMargin;

            // Get the extent of the string that is going to be displayed
            Size sz = Win32Calls.GetTextExtent(graphics, DisplayString, base.Value.Font);

            // Get the rectangle
            Rectangle textRect = valueRect;

            // Padding offset on Left
            textRect.X += base.Value.Grid.GlobalTextMargin + rect.Width;

            // Padding offset on Top
            textRect.Y += base.Value.Grid.PropertyVerticalMargin / 2 + base.Value.Grid.PropertyVerticalMargin % 2;
                
            // Padding on Height
            textRect.Height -= base.Value.Grid.PropertyVerticalMargin;

            // Valid extent or not?
            textRect.Width = valueRect.Right - textRect.Left;

            // If the string extent is not the same as the height of the valueRect, then make necessary adjustments
            int boundHeight = base.Value.Grid.BasicPropertyHeight - base.Value.Grid.PropertyVerticalMargin; // How much user wants
            // Centers the text height within the expected row height. Example: bound 16 and text
            // 13 give a difference of 3, so the rectangle moves down by 1 and loses 3 in height.
            // The same shrink happens when the text is taller than the bound, because the
            // difference is taken as an absolute value.
            if( boundHeight != sz.Height )
            {
                int halfDelta = Math.Abs(boundHeight - sz.Height) / 2;

                textRect.Y += halfDelta;
                textRect.Height -= Math.Abs(boundHeight - sz.Height);
            }

            // Return the Actual Rectangle that the string will fill
            return textRect;
        }
    }
    
    /// <summary>
    /// Grid feel that shows an in-place bitmap button unless the property is read-only and the feel
    /// is not editable.
    /// </summary>
    class PropertyBitmapButtonFeel : VisualHint.SmartPropertyGrid.PropertyFeel
    {
	    /// <summary>
	    /// Matches the name under which the form registers this feel.
	    /// </summary>
	    public const string Feel = "BitmapButton";
	    private bool _editable;

	    public PropertyBitmapButtonFeel(VisualHint.SmartPropertyGrid.PropertyGrid grid, bool editable) : base(grid)
	    {
		    this._editable = editable;
	    }

	    public override bool DontShowInPlaceCtrl(VisualHint.SmartPropertyGrid.PropertyEnumerator propEnum)
	    {
		    return (propEnum.Property.Value.IsReadOnly(propEnum) && !this._editable);
	    }

	    public override Control ShowControl(Rectangle valueRect, VisualHint.SmartPropertyGrid.PropertyEnumerator propEnum)
	    {
		    PropInPlaceBitmapButton control;
		    // Returning null means no in-place control is shown for this property.
		    if ((propEnum.Property.Value.IsReadOnly(propEnum) && !this._editable))
		    {
			    return null;
		    }
                
		    // One control is created lazily, hidden and parented to the grid's window, then reused
		    // for every property this feel shows.
		    if (base.mInPlaceCtrl == null)
		    {
			    control = new PropInPlaceBitmapButton(this._editable);
			    control.Visible = false;
			    control.Parent = base.mParentWnd;
			    base.mInPlaceCtrl = control;
		    }
		    else
		    {
			    control = (PropInPlaceBitmapButton) base.mInPlaceCtrl;
		    }

		    // The owner and font are set for the current property before the control is moved into
		    // the value rectangle and shown.
		    base.NotifyInPlaceControlCreated(propEnum);
		    control.OwnerPropertyEnumerator = propEnum;
		    control.Font = propEnum.Property.Value.Font;
		    base.MoveControl(valueRect, propEnum);
		    return base.ShowControl(valueRect, propEnum);
	    }
    }


}
