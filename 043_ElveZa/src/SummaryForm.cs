/*
 * Shows instrument or system settings read from XML in a read-only grid, and prints them as tables
 * with bar-graph images. SetData replaces the grid content and puts categories at the root, while
 * AddData appends a root category named by the document element, with sub-categories under it.
 * Both pass each child element to AddProperty, which turns Property elements into single values
 * and PropertyList elements into a link row with float children and an optional BarGraph. The
 * addCategoriesAtRoot flag, set by whichever of the two ran last, tells CreateGraph how to title
 * graphs and tells printButton_Click whether to walk two or three levels of the grid.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using VisualHint.SmartPropertyGrid;

using Distinction.Printing;
using Distinction.Printing.PrintItems;

namespace ElveZa
{
	/// <summary>
	/// Summary of instrument or system settings (all currently in xml)
	/// </summary>
	public class SummaryForm : Form
	{
		#region Public Methods
		public void SetInstrumentCaption(string name)
		{
			Text = string.Format(Resources.GetString("SummaryForm_InstrumentCaption"), name);  
		}

		public void SetSystemCaption(string name)
		{
			Text = string.Format(Resources.GetString("SummaryForm_SystemCaption"), name);
		}

		/// <summary>
		/// Clears the grid and the category table and resets the id counter, so content from
		/// earlier SetData or AddData calls is dropped; LoadXml throws on malformed XML.
		/// </summary>
		public void SetData(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			XmlNode docNode = doc.DocumentElement;

			propertyGrid.HideCategoriesMode = VisualHint.SmartPropertyGrid.PropertyGrid.HideCategoriesModes.Hide;
			propertyGrid.Clear();
			catTable.Clear();
			// Ids are pre-incremented before use, so the first category or property after this
			// gets id 1.
			propertyID = 0;
            addCategoriesAtRoot = true;
			// Child nodes other than Property and PropertyList elements add nothing in
			// AddProperty.
			foreach (XmlNode node in docNode.ChildNodes)
				AddProperty(null, node);
		}
		
		/// <summary>
		/// Adds to the existing grid without clearing it, so repeated calls stack root categories;
		/// the category table keeps keys from earlier calls until SetData clears it.
		/// </summary>
		public void AddData(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			XmlNode docNode = doc.DocumentElement;
			string rootName = GetPropertyAttribute(docNode, "name");
			// A missing or empty name attribute gives a root category called Misc.
			if (string.IsNullOrEmpty(rootName)) rootName = "Misc";
            addCategoriesAtRoot = false;
			PropertyEnumerator root = propertyGrid.AppendRootCategory(++propertyID, rootName);
			foreach (XmlNode node in docNode.ChildNodes)
				AddProperty(root, node);
		}
		
		public int SetRootNode(string rootName)
		{
			return propertyID;
		}
		#endregion

        #region Add Content
        #region Helper Methods
        /// <summary>
        /// Normalizes the type attribute, picks the grid type and returns the converted text
        /// through value. Example: type "bool" with text " True " gives System.Boolean and value
        /// true, since the text is trimmed and compared case-insensitively; type "bool-yesno" with
        /// text "true" gives a string holding the localized Yes text.
        /// </summary>
        private Type GetPropertyType(string type, string initial, ref object value)
		{
			// default to string
			Type propType = typeof(string);

            // Short names become full type names that Type.GetType can resolve; any other name
            // passes through unchanged.
            switch (type)
            {
                case "bool":
                case "boolean":
                    type = "System.Boolean";
                    break;
                case "float":
                    type = "System.Single";
                    break;
                case "int":
                    type = "System.Int32";
                    break;
                case "string":
                    type = "System.String";
                    break;
            }
			
			if (!string.IsNullOrEmpty(type))
			{
				if (type == "bool-yesno" || type == "bool-onoff")
				{
					//We are showing booleans as strings (Yes/No,On/Off)
					propType = typeof(string);
				}
				else
				{
					// An unknown type name, for which Type.GetType returns null, falls back to
					// string and the text is kept as it is.
					propType = Type.GetType(type);
					if (propType == null)
					{
						// default to string
						type = "string";
						propType = typeof(string);
					}
				}
			}
			else
				// default to string
				type = "string";
			
			if (string.IsNullOrEmpty(initial))
				// default to empty string
				initial = string.Empty;

            switch (type)
            {
                case "bool-yesno":
                    // Only the exact lowercase text "true" maps to Yes or On; anything else,
                    // including "True", maps to No or Off.
                    value = initial == "true" ? Resources.GetString("AcquityMessageBox_Yes") : Resources.GetString("AcquityMessageBox_No");
                    break;
                case "bool-onoff":
                    value = initial == "true" ? Resources.GetString("Option_On") : Resources.GetString("Option_Off");
                    break;
                case "int":
                case "System.Int32":
                    // int.Parse and float.Parse throw on empty or non-numeric text, so int and
                    // float elements must hold a number; both follow the current culture's number
                    // format.
                    value = int.Parse(initial);
                    break;
                case "float":
                case "System.Single":
                    value = float.Parse(initial);
                    break;
                case "System.Boolean":
                    value = string.Equals(initial.Trim(), bool.TrueString, StringComparison.OrdinalIgnoreCase);
                    break;
                default:
                    value = initial;
                    break;
            }

			return propType;
		}
		
		/// <summary>
		/// Turns one XML child into grid rows under the category chosen from its attributes;
		/// Property and PropertyList elements share the attribute reading below.
		/// </summary>
		private void AddProperty(PropertyEnumerator rootNode, XmlNode property)
		{
			string name = "";
			string type = "string";
			string initial = "";
			string commentPrefix = "";
			string readOnly = "false";
			string xUnits = "";
			string yUnits = "";
			string units = "";
			string precision = "";
			PropertyEnumerator categoryNode = null;
			object initialValue = null;
			int prop_precision = 1;

            if (property.Name == "Property" || property.Name == "PropertyList")
            {
                // Without a category attribute, a property goes to Misc at the top level or, under
                // an AddData root, to a sub-category with the root's own name, so every AddData
                // property sits one level below a sub-category.
                string category = GetPropertyAttribute(property, "category");
                if (string.IsNullOrEmpty(category))
                {
                    if (rootNode == null)
                        category = "Misc";
                    else
                        category = rootNode.Property.Name;
                }
                categoryNode = GetCategory(rootNode, category);

                name = GetPropertyAttribute(property, "name");
                type = GetPropertyAttribute(property, "type");
                initial = property.InnerText;
                units = GetPropertyAttribute(property, "units");
                xUnits = GetPropertyAttribute(property, "xUnits");
                yUnits = GetPropertyAttribute(property, "yUnits");

                precision = GetPropertyAttribute(property, "precision");
                // Precision comes from the attribute, else (only for the raw type "float") from
                // the digits after the point, else 1. Example: "12.345" has length 6 with the
                // point at index 2, so 6 - 2 - 1 = 3 decimals. Convert.ToInt32 throws on a
                // non-numeric attribute.
                if (!string.IsNullOrEmpty(precision))
                    prop_precision = Convert.ToInt32(precision);
                else if (type == "float" && initial.Contains('.'))
                    prop_precision = initial.Length - initial.IndexOf('.') - 1; // default to number of characters after '.'
                else
                    prop_precision = 1;
            }
			
			if (property.Name == "PropertyList")
			{
				// preserve order for Track Upload (take the easy road)
				XmlNodeList items = property.SelectNodes("Value");
				float[] rawData =  new float[items.Count]; 
				// The list row is a read-only link with a label from resources; clicking it
				// reaches ShowGraph through the grid's hyperlink click event.
				PropertyEnumerator pe = propertyGrid.AppendManagedProperty(categoryNode, ++propertyID, name, typeof(string), Resources.GetString("Label_ClickForGraph"), "", new System.ComponentModel.ReadOnlyAttribute(true));
				pe.Property.HyperLinkFormat = "{0}";
				// ListInfo carries the axis units and later the graph; ShowGraph, AddGraph and
				// CreateGraph all find the list through this tag.
				pe.Property.Tag = new ListInfo(xUnits, yUnits);

				// add child list of selected properties
				int index = 0;
				foreach (XmlNode item in items)
				{
					string name2 = GetPropertyAttribute(item, "name");
					string tickMark = GetPropertyAttribute(item, "tick");
					string type2 = GetPropertyAttribute(item, "type");
					string initial2 = item.InnerText;
					string units2 = GetPropertyAttribute(item, "units");
					object initialValue2 = null;
					Type propType2 = GetPropertyType(type2, initial2, ref initialValue2);
					// Unboxing to float needs each Value's type to be float or System.Single; any
					// other type throws here.
					rawData[index] = (float)initialValue2;

					PropertyEnumerator pe2 = propertyGrid.AppendManagedProperty(pe, ++propertyID, name2, typeof(float), rawData[index], "", new System.ComponentModel.ReadOnlyAttribute(true));
					// Every child uses the list's precision rather than one worked out from its
					// own text.
					pe2.Property.Look = new ValueWithUnitsLook(typeof(float), prop_precision, units2);
					pe2.Property.ReadOnlyForeColor = Color.Navy;
					// The tick attribute becomes this bar's x label in CreateGraph.
					pe2.Property.Tag = new AxisInfo(tickMark);
					index++;
				}

				// only add graph on the fly so don't waste time on ones were are not interested in
				if (type == "float-bargraph")
				{
					((ListInfo)pe.Property.Tag).graph = CreateGraph(pe);
				}

				propertyGrid.ExpandProperty(pe, false);
			}
			else if (property.Name == "Property")
			{
				commentPrefix = GetPropertyAttribute(property, "comment");
				readOnly = GetPropertyAttribute(property, "readonly");
                // Incremented before naming, so an unnamed property carries its own id: with
                // propertyID at 6 it becomes 7 and the name is Property7.
                propertyID++;
				if (string.IsNullOrEmpty(name)) 
					name = string.Format("Property{0}", propertyID);
				Type propType = GetPropertyType(type, initial, ref initialValue);
				if (string.IsNullOrEmpty(commentPrefix))
					commentPrefix = String.Empty;
				// Only the exact text "true" makes the row read-only; a missing attribute leaves
				// it editable.
				PropertyEnumerator propNode = propertyGrid.AppendManagedProperty(categoryNode, propertyID, name, propType, initialValue, commentPrefix, new ReadOnlyAttribute(readOnly == "true"));
				// Precision only takes effect through this units look, so it is ignored for
				// properties without units.
				if (!string.IsNullOrEmpty(units))
					propNode.Property.Look = new ValueWithUnitsLook(propType, prop_precision, units);
			}
		}

		/// <summary>
		/// The button and link events both open the same graph, if the row has one.
		/// </summary>
		private void propertyGrid_PropertyButtonClicked(object sender, PropertyButtonClickedEventArgs e)
		{
			ShowGraph(e.PropertyEnum);
		}

		private void propertyGrid_HyperLinkPropertyClicked(object sender, PropertyHyperLinkClickedEventArgs e)
		{
			ShowGraph(e.PropertyEnum);
		}

        /// <summary>
        /// Builds a bar graph from a list row's float children. Labels start with "0", followed by
        /// each child's tick mark, so there is one more label than values: ticks 5, 10 and 15 give
        /// labels 0, 5, 10, 15 and three bars.
        /// </summary>
        private BarGraph CreateGraph(PropertyEnumerator pe)
        {
            PropertyEnumerator listNode = pe.Children;
            int count = listNode.Count;
            ArrayList xlabels = new ArrayList();
            ArrayList values = new ArrayList();

            PropertyEnumerator child = listNode.MoveFirst();
            xlabels.Add("0");
            while (listNode != listNode.RightBound)
            {
                xlabels.Add((child.Property.Tag as AxisInfo).tickMark);
                // Values are the floats stored by AddProperty, which is why the cast to a float
                // array below succeeds.
                values.Add(child.Property.Value.GetValue());
                child = listNode.MoveNext();
            }
            BarGraph bg = new BarGraph();
            // After SetData the graph takes the form caption as its title; after AddData it takes
            // the display name of the top-most ancestor, which is the root category AddData
            // created.
            if (addCategoriesAtRoot)
                bg.Text = this.Text;
            else
            {
                PropertyEnumerator peRoot = pe;
                while (peRoot.HasParent)
                    peRoot = peRoot.Parent;
                bg.Text = peRoot.Property.DisplayName;
            }
            
            bg.Caption = pe.Property.Name;
            bg.YUnits = (pe.Property.Tag as ListInfo).yLabel;
            bg.XUnits = (pe.Property.Tag as ListInfo).xLabel;

            // Update
            bg.XLabels = (string[])xlabels.ToArray(typeof(string));
            bg.Values = (float[])values.ToArray(typeof(float));
            bg.Render();
            return bg;
        }
        
        /// <summary>
        /// Does nothing for rows without a ListInfo tag, or for lists whose type was not
        /// float-bargraph, since only those have a graph.
        /// </summary>
        private void ShowGraph(PropertyEnumerator pe)
		{
			ListInfo listInfo = pe.Property.Tag as ListInfo;
			if (listInfo != null && listInfo.graph != null)
				listInfo.graph.ShowDialog();
		}

        /// <summary>
        /// Returns the category node for a name, creating and caching it on first use. Under a root
        /// the key is prefixed with the root's display name, so Pump|Flow and Detector|Flow stay
        /// apart, while top-level categories are keyed by name alone.
        /// </summary>
        private PropertyEnumerator GetCategory(PropertyEnumerator rootNode, string name)
        {
            string catName = name;
            if (rootNode != null)
                catName = string.Format("{0}|{1}", rootNode.Property.DisplayName, name);
            
            PropertyEnumerator catNode = catTable[catName] as PropertyEnumerator;
            if (catNode == null)
            {
                if (rootNode == null)
                    catNode = propertyGrid.AppendRootCategory(++propertyID, name);
                else
                    catNode = propertyGrid.AppendSubCategory(rootNode, ++propertyID, name);
                catTable[catName] = catNode;
            }

            return catNode;
        }

        /// <summary>
        /// Returns null when the node is null, the attribute is absent, or reading it throws, as it
        /// does on a node that has no attribute collection.
        /// </summary>
        private string GetPropertyAttribute(XmlNode property, string attributeName)
        {
            string xmlValue = null;		// set value to Null
            if (property != null)
            {
                try
                {
                    XmlAttribute attribute = property.Attributes[attributeName];
                    if (attribute != null)
                        xmlValue = attribute.InnerText;
                }
                catch (Exception)
                {
                    xmlValue = null;
                }
            }
            return xmlValue;
        }

        /// <summary>
        /// Counts every descendant but not the node itself: a category with two properties, one of
        /// them a list of three values, gives 2 + 3 = 5.
        /// </summary>
        private int CountProperties(PropertyEnumerator pe)
		{
			PropertyEnumerator children = pe.Children;
			int count = children.Count;
			PropertyEnumerator child = children.MoveFirst();
			while (children != children.RightBound)
			{
				count += CountProperties(child);
				child = children.MoveNext();
			}
			return count;
		}

		/// <summary>
		/// Lays the grid out as a three-column string array (category, name, value) and prints it
		/// as tables split around graph images. After SetData a single table covers all root
		/// categories; after AddData each root gets a bold heading and its own table, with
		/// sub-categories in the first column.
		/// </summary>
		private void printButton_Click(object sender, EventArgs e)
		{
			PrintFormatter doc = new PrintFormatter(Text);
			Font bold = new Font("Arial", 11, FontStyle.Bold);
            Font italic = new Font("Arial", 11, FontStyle.Italic);			
            Font underline = new Font("Arial", 11, FontStyle.Underline);
			float INCH = 15;

			// create table of data
			PropertyEnumerator root = propertyGrid.FirstProperty;
			PropertySiblingEnumerator siblings = root.GetSiblingEnumerator();
			// Starts at 1 and adds the descendants of every top-level node, giving enough rows for
			// the single SetData table.
			int children = 1;
			PropertyEnumerator child = siblings.MoveFirst();
			while (siblings != siblings.RightBound)
			{
				children += CountProperties(child);
				child = siblings.MoveNext();
			}

			Array data = Array.CreateInstance(typeof(string), 3, children);
			List<Pair<int, BarGraph>> graphs = new List<Pair<int, BarGraph>>();
			int row = 0;
            child = siblings.MoveFirst();
            while (siblings != siblings.RightBound)
			{
                // The category name shares the row of its first property.
                if (addCategoriesAtRoot)
                    data.SetValue(child.Property.DisplayName, 0, row);
                else
                {
                    // In AddData mode the array and the row counter are rebuilt for each root,
                    // sized to that root's descendants.
                    children = CountProperties(child);
                    data = Array.CreateInstance(typeof(string), 3, children);
                    row = 0;

                    doc.AddText(child.Property.DisplayName, bold);
                }

				PropertyEnumerator children2 = child.Children;
				PropertyEnumerator child2 = children2.MoveFirst();
				while (children2 != children2.RightBound)
				{
                    if (addCategoriesAtRoot)
                    {
                        BarGraph isGraph;
                        // A list with a graph prints an empty value cell and then one row per
                        // value, and its graph is recorded against the last value row so the table
                        // breaks just after it.
                        bool isList = AddGraph(doc, child2, out isGraph);
                        data.SetValue(child2.Property.DisplayName, 1, row);
                        if (child2.Property.Value != null && !isList)
                            data.SetValue(child2.Property.Value.DisplayString, 2, row);

                        row++;
                        if (isList)
                        {
                            AddGraphData(child2, data, ref row);
                            graphs.Add(new Pair<int, BarGraph>(row - 1, isGraph));
                        }
                    }
                    else
                    {
                        // Here the second level is a sub-category, so its name goes in column 0
                        // and its properties are one level deeper.
                        data.SetValue(child2.Property.DisplayName, 0, row);
                        PropertyEnumerator children3 = children2.Children;
                        PropertyEnumerator child3 = children3.MoveFirst();
                        while (children3 != children3.RightBound)
                        {
                            BarGraph isGraph;
                            bool isList = AddGraph(doc, child3, out isGraph);
                            data.SetValue(child3.Property.DisplayName, 1, row);
                            if (child3.Property.Value != null && !isList)
                                data.SetValue(child3.Property.Value.DisplayString, 2, row);

                            row++;
                            if (isList)
                            {
                                AddGraphData(child3, data, ref row);
                                graphs.Add(new Pair<int, BarGraph>(row - 1, isGraph));
                            }

                            child3 = children3.MoveNext();
                        }
                    }
					child2 = children2.MoveNext();
				}
				// Each root's table and graphs are output before moving on, and the list is
				// cleared so graphs from one root do not appear under the next.
				if (!addCategoriesAtRoot)
                {
                    AddTableAndGraphs(doc, data, graphs);
                    graphs.Clear();
                }
                child = siblings.MoveNext();
            }
            // In SetData mode everything collected goes out as one table at the end.
            if (addCategoriesAtRoot)
                AddTableAndGraphs(doc, data, graphs);

			PrintDialog printer = new PrintDialog();
			DialogResult dlgResult = printer.ShowDialog();
			// The document is printed only when the print dialog is confirmed.
			if (dlgResult == DialogResult.OK)
			{
				doc.PrinterSettings = printer.PrinterSettings;
				doc.Print();
			}
		}

		/// <summary>
		/// Splits the table at each recorded row so that each graph image follows the rows it
		/// belongs to. Example: 10 rows with graphs at rows 3 and 7 give rows 0–3, a graph, rows
		/// 4–7, a graph, then rows 8–9; the end index passed to AddTable is the last row included,
		/// as end - 1 shows.
		/// </summary>
		private void AddTableAndGraphs(PrintFormatter doc, Array data, List<Pair<int, BarGraph>> graphs)
		{
			int start = 0;
			int end = data.GetUpperBound(1) + 1;

			foreach (Pair<int, BarGraph> graph in graphs)
			{
				// When a graph's row is already covered, as with two graphs back to back, only its
				// image is added.
				if (start <= graph.First)
				{
					doc.AddTable(data, start, graph.First);
					start = graph.First + 1;
				}
				// Each chart is drawn into a 1000 by 1000 box and printed 1.5 inches high.
				Rectangle imageSize = new Rectangle(0, 0, 1000, 1000);
                Image image = graph.Second.ChartImage(imageSize, 1);
                ImageItem bar = doc.CreateImage(image);
                bar.HeightInInches = 1.5f;
				doc.Add(bar);
			}

			if (start < end)
				doc.AddTable(data, start, end - 1);
		}

		/// <summary>
		/// Writes each value child's name and display text on consecutive rows, advancing the
		/// caller's row past them.
		/// </summary>
		private void AddGraphData(PropertyEnumerator pe, Array data, ref int row)
		{
			PropertyEnumerator child = pe.Children;
			PropertyEnumerator childenum = child.MoveFirst();
			while (child != child.RightBound)
			{
				data.SetValue(childenum.Property.DisplayName, 1, row);
				if (childenum.Property.Value != null)
					data.SetValue(childenum.Property.Value.DisplayString, 2, row);
				row++;
				childenum = child.MoveNext();
			}
		}

		/// <summary>
		/// Reports whether the row is a list that has a graph, and hands that graph back through
		/// bg.
		/// </summary>
		private bool AddGraph(PrintFormatter doc, PropertyEnumerator pe, out BarGraph bg)
		{
			bg = null;
			Property prop = pe.Property;
			if ((prop.Tag is ListInfo) && ((ListInfo)prop.Tag).graph != null)
			{
				// List type with a graph
				bg = ((ListInfo)prop.Tag).graph;
				return true;
			}

			return false;
		}


		#endregion
		
		#endregion

        #region Events
        /// <summary>
        /// Sets this form's help topic while it is active.
        /// </summary>
        private void SummaryForm_Activated(object sender, EventArgs e)
        {
            F1HelpFilter.SetContextID(this, "HelpID_GetSummary");
        }

        private void SummaryForm_Deactivate(object sender, EventArgs e)
        {
            // Restores, when the form loses focus, the help topic captured in the constructor.
            F1HelpFilter.SetPreviousHelpID(lastFilename, lastKeyword);
        }
        #endregion

		//data		
		private int propertyID = 1;
		/// <summary>
		/// Maps category keys to grid nodes; GetCategory fills it and only SetData clears it.
		/// </summary>
		private Hashtable catTable = new Hashtable();

        /// <summary>
        /// Set to true by SetData and to false by AddData; the last of these calls decides graph
        /// titles and the print layout for the whole grid.
        /// </summary>
        private bool addCategoriesAtRoot = false;
        
		/// <summary>
		/// Help file and keyword that were in effect before this form opened, read by the
		/// constructor.
		/// </summary>
		private string lastFilename = null;
        private string lastKeyword = null;

        #region Constructor/Destructor
        public SummaryForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Captured before this form's Activated handler changes the help context, so that
            // Deactivate can restore it.
            F1HelpFilter.GetHelpID(ref lastFilename, ref lastKeyword);

			//This sets the app background image; 
			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Company);

            propertyGrid.RegisterFeel("BitmapButton", new PropertyBitmapButtonFeel(this.propertyGrid, false));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SummaryForm));
            this.propertyGrid = new VisualHint.SmartPropertyGrid.PropertyGrid();
            this.printButton = new ElveZa.ConsoleButton();
            this.closeButton = new ElveZa.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.propertyGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            this.SuspendLayout();
            // 
            // propertyGrid
            // 
            resources.ApplyResources(this.propertyGrid, "propertyGrid");
            this.propertyGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.propertyGrid.CommentsHeight = 70;
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.ReadOnlyForeColor = System.Drawing.Color.Navy;
            this.propertyGrid.ReadOnlyVisual = VisualHint.SmartPropertyGrid.PropertyGrid.ReadOnlyVisuals.Text;
            this.propertyGrid.HyperLinkPropertyClicked += new VisualHint.SmartPropertyGrid.PropertyGrid.HyperLinkPropertyClickedEventHandler(this.propertyGrid_HyperLinkPropertyClicked);
            this.propertyGrid.PropertyButtonClicked += new VisualHint.SmartPropertyGrid.PropertyGrid.PropertyButtonClickedEventHandler(this.propertyGrid_PropertyButtonClicked);
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.BackColor = System.Drawing.Color.White;
            this.printButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.printButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonText;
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
            this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonText;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.closeButton.Exclusive = false;
            this.closeButton.ForeColor = System.Drawing.Color.Black;
            this.closeButton.HasError = false;
            this.closeButton.Name = "closeButton";
            this.closeButton.Offline = false;
            this.closeButton.ToolTip = "";
            this.closeButton.UseVisualStyleBackColor = false;
            // 
            // SummaryForm
            // 
            this.AcceptButton = this.closeButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.ControlBox = false;
            this.Controls.Add(this.propertyGrid);
            this.Controls.Add(this.printButton);
            this.Controls.Add(this.closeButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SummaryForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Deactivate += new System.EventHandler(this.SummaryForm_Deactivate);
            this.Activated += new System.EventHandler(this.SummaryForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.propertyGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Private data members
        /// <summary>
        /// Carries DialogResult OK and is the AcceptButton, so it closes the form when the form is
        /// shown as a dialog.
        /// </summary>
        private ElveZa.ConsoleButton closeButton;
        private ElveZa.ConsoleButton printButton;
        private VisualHint.SmartPropertyGrid.PropertyGrid propertyGrid;
        private System.ComponentModel.IContainer components;
        #endregion
    }
}
