/*
 * Hosts a two-dimensional plot control that draws one curve per data channel, appends x/y samples
 * to those curves and keeps per-plot and per-channel display options in a shared XML settings
 * file. Construction loads a default drawing definition, builds a four-item context menu and
 * applies saved grid options. Callers then use InitializePlot, AddGrob for each channel, and
 * AppendPlotdata or ClearData as samples arrive. GetSettings reads the settings fresh under the
 * settings lock whenever channels are added or the properties dialog is confirmed, and they are
 * written back only when that dialog returns OK. Curve colours come from a ten-slot palette
 * indexed by curve position and may then be overridden by saved channel properties.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using System.Collections.Specialized;


using ElveZa.TalriLia;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// Adds channel management, settings persistence and printing on top of Plot2DControl. Members
    /// used here but not declared here, such as plotDrawable2D, FullView, AppendData, GetImage and
    /// PopZoom, are inherited from that base.
    /// </summary>
    public class ScanPlot : Plot2DControl
    {
        /// <summary>
        /// Signature of FullViewEvent; a subscriber takes over the full-view action from the
        /// context menu.
        /// </summary>
        public delegate void FullViewEventHandler(object sender, EventArgs e);

        // Fields
        private Color[]   m_penDataLines;       // array of data line pens
        /// <summary>
        /// Built once by CreateMenu and reinstalled on every BuildContextMenu call, so the same
        /// MenuItem objects are reused each time.
        /// </summary>
        private MenuItem[] menuItemsSedoniaPlot; // Array of context menu items

        /// <summary>
        /// Raised by the full-view menu item; when it has no subscribers, the plot resets its own
        /// full view instead.
        /// </summary>
        public event FullViewEventHandler FullViewEvent;
        /// <summary>
        /// Stays null because InitializeComponent adds nothing, but Dispose still checks it.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Holds a float per grob id; AddGrob sets the entry to 0 whenever a channel is added or
        /// added again.
        /// </summary>
        private IDictionary xCurrent = new HybridDictionary(5);

        // Properties
        private string xAxisLabel = "Minutes";
        private string yAxisLabel = "AU";
        private string plotLabel = "";
        private bool bScrollBars = true;

        /// <summary>
        /// Channel properties keyed by the unaltered grob id, filled by AddGrob and handed to the
        /// properties dialog; the settings file uses the character-replaced id instead.
        /// </summary>
        private IDictionary channelProperties = new HybridDictionary(15);
        /// <summary>
        /// Current plot-wide options (grid style and per-minor-tick grid lines), replaced by
        /// AddPlotProperties and by a confirmed properties dialog, and serialized back to settings
        /// from there.
        /// </summary>
        private PropertiesDialog.PlotProperties _plotProperties = new PropertiesDialog.PlotProperties();
        /// <summary>
        /// Both serializers are created lazily by their getters on first use and then reused for
        /// every read and write.
        /// </summary>
        XmlSerializer _xmsChannel = null;
		XmlSerializer _xmsPlot = null;

        /// <summary>
        /// Order matters here: the default drawing definition must be loaded before
        /// AddPlotProperties, because the grid properties write into its gridLineStyle and
        /// gridLinesPerMinorTick elements and do nothing if the definition is absent. Any exception
        /// is logged and the control is still constructed, possibly without its menu or saved
        /// options.
        /// </summary>
        public ScanPlot()
            : base()
        {
            try
            {
                InitializeComponent();
                // Every palette slot starts blue; the PenDataLine properties replace slots one at
                // a time, and curve n takes slot n modulo 10.
                m_penDataLines = new Color[10];
                for (int i = 0; i < 10; ++i) 
                    m_penDataLines[i] = Color.Blue;
                InitializeDrawDef();
                this.InWindowForm = true;
                CreateMenu();

                XmlDocument settings = GetSettings();
                AddPlotProperties(settings);
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Converts the mouse point from window to world coordinates using the curve's own axis, so
        /// the values follow that curve's scaling. The result is the y value, the curve's label and
        /// the x position separated by tabs: a point at x 2.5 and y 0.12 on a curve labelled AU
        /// gives 0.12, tab, AU, tab, "at 2.5".
        /// </summary>
        public override string GetHoverString(Graphics g, Point pt, GrCurve grob)
        {
            ConvertCoordinates converter = new ConvertCoordinates(viewport,grob.currentAxis);
            PointF point = converter.LPtoWP(pt);
            return String.Format("{0}\t{1}\tat {2}", point.Y, grob.leftLabel, point.X);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion

        /// <summary>
        /// Cretes menu item used for context menu
        /// </summary>
        private void CreateMenu()
        {
            // The array size must match the number of items filled in below, and this order is the
            // order shown in the menu: full view, capture, plot properties, print.
            menuItemsSedoniaPlot = new MenuItem[4];
            int i = 0;

            menuItemsSedoniaPlot[i] = new MenuItem();
            menuItemsSedoniaPlot[i].Text = Resources.GetString("StatusPlot_FullView");
            menuItemsSedoniaPlot[i].Click += new EventHandler(MenuClickFullView);
            ++i;

            menuItemsSedoniaPlot[i] = new MenuItem();
            menuItemsSedoniaPlot[i].Text = Resources.GetString("StatusPlot_CapturePlot");
            menuItemsSedoniaPlot[i].Click += new EventHandler(MenuClickPrintBMP);
            ++i;

            menuItemsSedoniaPlot[i] = new MenuItem();
            menuItemsSedoniaPlot[i].Text = Resources.GetString("StatusPlot_PlotProperties");
            menuItemsSedoniaPlot[i].Click += new EventHandler(MenuClickPlotProperties);
            ++i;

            menuItemsSedoniaPlot[i] = new MenuItem();
            menuItemsSedoniaPlot[i].Text = Resources.GetString("StatusPlot_Print");
            menuItemsSedoniaPlot[i].Click += new EventHandler(MenuClickPrint);
            ++i;
        }

        /// <summary>
        /// Creates the serializer for one channel's properties on first call and caches it in
        /// _xmsChannel.
        /// </summary>
        XmlSerializer GetChannelSerializer()
        {
            if (_xmsChannel == null)
                _xmsChannel = new XmlSerializer(typeof(PropertiesDialog.ChannelProperties));
            return _xmsChannel;
        }

        /// <summary>
        /// Same lazy caching, for the plot-wide properties serializer.
        /// </summary>
        XmlSerializer GetPlotPropertiesSerializer()
        {
			if (_xmsPlot == null)
                _xmsPlot = new XmlSerializer(typeof(PropertiesDialog.PlotProperties));
            return _xmsPlot;
        }

        /// <summary>
        /// Reads this plot's saved grid options from
        /// /Settings/ScanPlot/&lt;Name&gt;/PlotProperties. That element's single child is the
        /// serialized PlotProperties object, so its InnerXml is deserialized directly. With no
        /// saved element, the defaults are no grid and no per-minor-tick lines. The result becomes
        /// _plotProperties and is pushed into the drawing definition through the grid properties.
        /// </summary>
        private void AddPlotProperties(XmlDocument settings)
        {
            string xpath = String.Format("/Settings/ScanPlot/{0}/PlotProperties",Name);
            XmlElement xe = (XmlElement)settings.SelectSingleNode(xpath);
            PropertiesDialog.PlotProperties plotProperties = null;
            if (xe != null)
            {
                XmlSerializer serializer = GetPlotPropertiesSerializer();
                string s = xe.InnerXml;
                StringReader sr = new StringReader(s);
                plotProperties = (PropertiesDialog.PlotProperties)serializer.Deserialize(sr);
            }
            else
            {
                plotProperties = new PropertiesDialog.PlotProperties();
                plotProperties.GridLinesPerMinorTick = false;
                plotProperties.Style = PropertiesDialog.GridStyle.None;
            }

            _plotProperties = plotProperties;
            // The GridStyle value is passed as text; the GridLineStyle setter accepts NONE or a
            // DashStyle name and logs anything else.
            GridLineStyle = plotProperties.Style.ToString();
            GridLinesPerMinorTick = plotProperties.GridLinesPerMinorTick;
        }

        /// <summary>
        /// Guarantees that at least one curve is drawn: if every curve is hidden, the curve at
        /// index 0 is made visible. For example, three channels all unchecked in the dialog leave
        /// channel 0 shown. An empty plot is left alone.
        /// </summary>
        private void ForceOneChannelVisible()
        {
            if (plotDrawable2D.grobs.Count == 0) return;

            bool bVisible = false;
            foreach (GrCurve curve in plotDrawable2D.grobs)
            {
                if (curve.visible)
                {
                    bVisible = true;
                    break;
                }
            }
            if (!bVisible)
            {
                GrCurve curve = (GrCurve)plotDrawable2D.grobs[0];
                curve.visible = true;
            }
        }

        /// <summary>
        /// Loads the shared settings file under the settings lock and makes sure the path
        /// /Settings/ScanPlot/&lt;Name&gt;/Channels exists. Missing elements are created only in
        /// the returned in-memory document; nothing is written back here. If loading fails, the
        /// error is logged and the returned document may lack these elements, so lookups on it
        /// return null.
        /// </summary>
        private XmlDocument GetSettings()
        {
            XmlDocument settings = new XmlDocument();
            using (AcquitySettingsLock Lock = new AcquitySettingsLock())
            {
                try
                {
                    settings.Load(AcquitySettings.SettingsFilePath);
                    string xpath = "/Settings";
                    XmlElement xe = (XmlElement)settings.SelectSingleNode(xpath);
                    if (xe == null)
                    {
                        xe = settings.CreateElement("Settings");
                        settings.AppendChild(xe);
                    }
                    xpath = xpath + "/ScanPlot";
                    XmlElement xe1 = (XmlElement)settings.SelectSingleNode(xpath);
                    if (xe1 == null)
                    {
                        xe1 = settings.CreateElement("ScanPlot");
                        xe.AppendChild(xe1);
                    }
                    // The control's Name becomes an element name, giving each ScanPlot instance
                    // its own subtree in the file.
                    xpath = xpath + "/" + Name;
                    XmlElement xe2 = (XmlElement)settings.SelectSingleNode(xpath);
                    if (xe2 == null)
                    {
                        xe2 = settings.CreateElement(Name);
                        xe1.AppendChild(xe2);
                    }
                    xpath = xpath + "/Channels";
                    XmlElement xe3 = (XmlElement)settings.SelectSingleNode(xpath);
                    if (xe3 == null)
                    {
                        xe3 = settings.CreateElement("Channels");
                        xe2.AppendChild(xe3);
                    }
                }
                catch (Exception e)
                {
                    TraceLog.WriteException(e, "Error in ScanPlot.GetSettings");
                }
            }
            return settings;
        }

        /// <summary>
        /// Shows the properties dialog seeded with the current curves, their stored channel
        /// properties and the plot options; nothing changes unless it returns OK. On OK the grid
        /// options are applied at once, the settings file is reloaded so the latest content is
        /// edited, plot and channel options are written into it, each curve gets its new
        /// properties, and the whole document is saved under the lock. An error at any step is
        /// logged and the remaining steps are skipped, but ForceOneChannelVisible still runs.
        /// </summary>
        private void OnPropertiesRequest()
        {
            PropertiesDialog dialog = new PropertiesDialog(false);
            dialog.SetChannelProperties(plotDrawable2D, channelProperties);
            dialog.AllPlotProperties = _plotProperties;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    _plotProperties = dialog.AllPlotProperties;
                    UpdateGridOptions();
                    XmlDocument settings = GetSettings();

                    // Save the plot options (gridstyle etc)
                    {
                        // Serializes the options to text and reparses it so that its root element
                        // can be imported. An XmlDocument cannot take nodes that belong to another
                        // document without ImportNode.
                        XmlSerializer serializer = GetPlotPropertiesSerializer();
                        StringBuilder sb = new StringBuilder();
                        sb.Length = 0;
                        TextWriter tw = new StringWriter(sb);
                        serializer.Serialize(tw, _plotProperties);
                        XmlDocument xmle = new XmlDocument();
                        TextReader tr = new StringReader(sb.ToString());
                        xmle.Load(tr);
                        XmlNode newnode = settings.ImportNode(xmle.DocumentElement, true);
                        string xpath = String.Format("/Settings/ScanPlot/{0}/PlotProperties",Name);
                        XmlElement oldpropertyelement = (XmlElement)settings.SelectSingleNode(xpath);
                        // On the first save for this plot, PlotProperties is created under the
                        // plot's element; later saves replace its first child, keeping one
                        // serialized object per plot.
                        if (oldpropertyelement == null)
                        {
                            string parentpath = String.Format("/Settings/ScanPlot/{0}",Name);
                            XmlElement parentelement = (XmlElement)settings.SelectSingleNode(parentpath);
                            oldpropertyelement = settings.CreateElement("PlotProperties");
                            parentelement.AppendChild(oldpropertyelement);
                            oldpropertyelement.AppendChild(newnode);
                        }
                        else
                        {
                            XmlNode oldnode = oldpropertyelement.FirstChild;
                            oldpropertyelement.ReplaceChild(newnode, oldnode);                            
                        }
                    }

                    // save the channel options (visibillity etc)
                    {
                        // Each curve's properties are stored under Channels, in an element named
                        // from the properties' name with spaces, '#' and ';' turned into '_'.
                        // AddGrob uses the same mapping to read them back.
                        string xpath = String.Format("/Settings/ScanPlot/{0}/Channels",Name);
                        XmlElement channelselement = (XmlElement)settings.SelectSingleNode(xpath);
                        XmlSerializer serializer = GetChannelSerializer();
                        for (int i = 0; i < plotDrawable2D.grobs.Count; i++)
                        {
                            GrCurve curve = (GrCurve)plotDrawable2D.grobs[i];
                            // The dialog returns the edited properties for this curve; they are
                            // saved and then applied, so the file and the display agree.
                            PropertiesDialog.ChannelProperties curveProperties = dialog.get_properties(curve);
                            StringBuilder sb = new StringBuilder();
                            sb.Length = 0;
                            TextWriter tw = new StringWriter(sb);
                            serializer.Serialize(tw, curveProperties);
                            XmlDocument xmld = new XmlDocument();
                            TextReader tr = new StringReader(sb.ToString());
                            xmld.Load(tr);
                            XmlNode newnode = settings.ImportNode(xmld.DocumentElement, true);
                            string controlname = curveProperties.name.Replace(' ', '_').Replace('#', '_').Replace(';', '_');
                            XmlElement thiselement = (XmlElement)channelselement.SelectSingleNode(controlname);
                            if (thiselement == null)
                            {
                                thiselement = settings.CreateElement(controlname);
                                channelselement.AppendChild(thiselement);
                                thiselement.AppendChild(newnode);
                            }
                            else
                            {
                                XmlNode oldnode = thiselement.FirstChild;
                                thiselement.ReplaceChild(newnode, oldnode);                            
                            }
                            SetCurveProperties(curve, curveProperties);
                        }
                    }
                    
                    // The save takes the lock again; GetSettings held it only while reading.
                    using (AcquitySettingsLock Lock = new AcquitySettingsLock())
                    {
                        settings.Save(AcquitySettings.SettingsFilePath);
                    }
                }
                catch (Exception e)
                {
                    TraceLog.WriteException(e, "Error in ScanPlot.OnPropertiesRequest");
                }

                ForceOneChannelVisible();
            }
        }

        #region ContectMenus

        /// <summary>
        /// Raises FullViewEvent first; the plot resets its own view only when there is no
        /// subscriber, so a subscriber fully owns the action.
        /// </summary>
        protected void MenuClickFullView(Object sender, EventArgs e)
        {
            OnFullViewInvoked();

            if (FullViewEvent == null)
                ResetFullView();
        }

        /// <summary>
        /// Raises FullViewEvent with this plot as sender, but only when someone has subscribed.
        /// </summary>
        private void OnFullViewInvoked()
        {
            if (FullViewEvent != null)
                FullViewEvent(this, EventArgs.Empty);
        }

        protected void MenuClickZoomOut(Object sender, EventArgs e)
        {
            PopZoom();
        }

        protected void MenuClickPrint(Object sender, EventArgs e)
        {
            Print(Resources.GetString("StatusPlot_PrintTitle"));
        }

        #endregion

        #region Printing

        /// <summary>
        /// Prints the top data graph.
        /// </summary>
        public void Print(string title)
        {
            // Prints a bitmap snapshot of the control on a landscape page rather than redrawing
            // the curves. The print dialog only chooses the printer. Printing happens only when it
            // returns OK, and its printer settings are copied onto the document first.
            AcquityPrintDocument pd = new AcquityPrintDocument(title);
            Bitmap bmap = GetImage();
            pd.AddImage(bmap, true);
            pd.DefaultPageSettings.Landscape = true;
            PrintDialog dlg = new PrintDialog();
            dlg.Document = pd;
            DialogResult result = dlg.ShowDialog();

            if (result == DialogResult.OK)
            {
                // do actual printing to printer
                pd.PrinterSettings = dlg.PrinterSettings;
                pd.Print();
            }
        }

        #endregion

        /// <summary>
        /// Assigns the default drawing-definition XML to XMLDrawDef2D. The label, scroll-bar and
        /// grid properties of this class look up elements with these names (bottomLabel, leftLabel,
        /// useScrollbars, gridLineStyle, gridLinesPerMinorTick) in plotDrawable2D.xmlDrawDefPlot2D.
        /// The label and scroll-bar setters index them without a null check, so they throw if an
        /// element is missing.
        /// </summary>
        void InitializeDrawDef()
        {
            // set up a default drawdef...
            XMLDrawDef2D = "" +
@"<drawDef xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xsi:type=""DrawDefPlot2DChrom"">
			<title>Plot	2D Chromatogram</title>	 
			<useXYBox>true</useXYBox>
			<useYAxisLabel>true</useYAxisLabel>
			<leftLabel></leftLabel>
			<useXAxisLabel>true</useXAxisLabel>
			<bottomLabel>Minutes</bottomLabel> 
			<useRightAxisLabel>true</useRightAxisLabel>
			<rightLabel>test</rightLabel>	 
			<useTopAxisLabel>true</useTopAxisLabel>
			<topLabel>My Graph</topLabel>
			<useXAxisUnits>true</useXAxisUnits>
			<useYAxisUnits>true</useYAxisUnits>
			<useRightAxisUnits>true</useRightAxisUnits>
			<useTopAxisUnits>true</useTopAxisUnits>
			<useXAxisAutoTicks>true</useXAxisAutoTicks>
			<useYAxisAutoTicks>true</useYAxisAutoTicks>
			<useRightAxisAutoTicks>true</useRightAxisAutoTicks>
			<useTopAxisAutoTicks>true</useTopAxisAutoTicks>
			<fullView>
				<x>0.00</x>
				<y>0.00</y>
				<width>0.00</width>
				<height>0.00</height>
			</fullView>
			<gridLineStyle>NONE</gridLineStyle>
			<gridLinesPerMinorTick>false</gridLinesPerMinorTick>
			<useScrollbars>false</useScrollbars>
			<mousePositionDisplayType>NONE</mousePositionDisplayType>		
			<overlayType>STACK</overlayType> 
			<autoStack>true</autoStack>
			<autoStackSize>50</autoStackSize>
			<stackCount>10</stackCount>
			<individualStackZoom>false</individualStackZoom>
			<fontTitle>Times New Roman</fontTitle>
			<fontLegend>Times New Roman</fontLegend>
			<fontAxisLabel>Times New Roman</fontAxisLabel>
			<fontUnitLabel>Times New Roman</fontUnitLabel>
			<penAxisLines>0xFF000000</penAxisLines>
			<penGridLines>0xFF000000</penGridLines>
			<penScaleLines>0xFF000000</penScaleLines>
			<penSelectedData>0xFF000000</penSelectedData>
			<penChromTickMarks>0xFF000000</penChromTickMarks>
			<penBaselines>0xFF000000</penBaselines>
			<penEventMarkers>0xFF000000</penEventMarkers>
			<penComponentMarkers>0xFF000000</penComponentMarkers>
			<penDataLine1>0xFFFF0000</penDataLine1>
			<penDataLine2>0xFF0000FF</penDataLine2>
			<penDataLine3>0xFF00FF00</penDataLine3>
			<penDataLine4>0xFFBEBEBE</penDataLine4>
			<penDataLine5>0xFFFFC0CB</penDataLine5>
			<penDataLine6>0xFFA020F0</penDataLine6>
			<penDataLine7>0xFFFFFF00</penDataLine7>
			<penDataLine8>0xFFFFA500</penDataLine8>
			<penBackground>0xFFFFFFFF</penBackground>
			<scaleType>AUTOSCALE</scaleType>
			<normalizeType>NT_MIN_MAX</normalizeType>
			<axisTransparent>false</axisTransparent>
			<axisColor>Black</axisColor>
			<scalePercent>100.000</scalePercent>
			<normalizeX>true</normalizeX>
			<normalizeY>true</normalizeY>  
			<normalizeFullY>true</normalizeFullY>	 
			<normalizeValue>0.000</normalizeValue>
			<xAxisMajorTicks>10</xAxisMajorTicks>
			<yAxisMajorTicks>10</yAxisMajorTicks>  
			<rightAxisMajorTicks>10</rightAxisMajorTicks>
			<topAxisMajorTicks>10</topAxisMajorTicks>
			<xAxisMinorTicks>10</xAxisMinorTicks>
			<yAxisLabelsShowAll>false</yAxisLabelsShowAll>
			<yAxisMinorTicks>6</yAxisMinorTicks>
			<rightAxisMinorTicks>10</rightAxisMinorTicks>
			<topAxisMinorTicks>10</topAxisMinorTicks>
			<xAxisTickIncrement>10.000</xAxisTickIncrement>
			<yAxisTickIncrement>10.000</yAxisTickIncrement>
			<rightAxisTickIncrement>10.000</rightAxisTickIncrement>
			<topAxisTickIncrement>10.000</topAxisTickIncrement>
			<majorTickSize>10</majorTickSize>
			<minorTickSize>10</minorTickSize>
			<rotationAngle>RA_0</rotationAngle>
			<xStartScaling>0.000</xStartScaling>
			<xEndScaling>0.000</xEndScaling>
			<yStartScaling>0.000</yStartScaling>
			<yEndScaling>0.000</yEndScaling>
			</drawDef>";
        }

        /// <summary>
        /// Set pen color
        /// </summary>
        /// <param name="penIndex"></param>
        /// <param name="newColor"></param>
        void SetPenColor(int penIndex, Color newColor)
        {
            // Only a real colour change does any work: the slot is updated, the affected curves
            // get new pens, and the control repaints.
            if (m_penDataLines[penIndex] != newColor) 
            {
                m_penDataLines[penIndex] = newColor;

                // Curves take palette slots by position modulo the palette length, so slot k
                // colours curves k, k+10, k+20 and so on. For slot 2 with 25 curves, that is
                // curves 2, 12 and 22. Their pens are replaced even if saved channel properties
                // had set another colour.
                for (int i = penIndex; i < plotDrawable2D.grobs.Count; i += m_penDataLines.Length)
                    ((GrCurve)plotDrawable2D.grobs[i]).pen = new Pen(m_penDataLines[penIndex]);

                Invalidate();
            }
        }

        /// <summary>
        /// Copies the grid options from _plotProperties into the drawing definition and repaints,
        /// so _plotProperties must be set first.
        /// </summary>
        private void UpdateGridOptions()
        {
            GridLinesPerMinorTick = _plotProperties.GridLinesPerMinorTick;
            GridLineStyle = _plotProperties.Style.ToString();
            Invalidate();
        }

        /// <summary>
        /// Override to supply the custom context menu
        /// </summary>
        public override void BuildContextMenu()
        {
            // Replaces whatever the menu held with this plot's four items.
            this.ContextMenu.MenuItems.Clear();
            ContextMenu.MenuItems.AddRange(menuItemsSedoniaPlot);
        }

        #region Public methods

        /// <summary>
        /// Initialize the plot.  Call this method before you call
        /// AddGrob
        /// </summary>
        public void InitializePlot()
        {
            // Removes every curve, last one first, then reloads this plot's grid options from
            // settings. Removal errors are logged and the reload still happens. Entries keyed by
            // id in channelProperties and xCurrent stay until AddGrob overwrites them for the same
            // id.
            try
            {
                // remove all curves...
                while (plotDrawable2D.grobs.Count > 0)
                    plotDrawable2D.RemoveGrob((GrCurve)plotDrawable2D.grobs[plotDrawable2D.grobs.Count - 1], true);
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e, "Error in ScanPlot.InitializePlot");
            }

            XmlDocument settings = GetSettings();
            AddPlotProperties(settings);
        }

        /// <summary>
        /// Adds one empty channel curve with the given id and labels, limited on x to xmin through
        /// xmax. It then applies any saved channel properties and refits the view. Call
        /// InitializePlot first when starting a new set of channels.
        /// </summary>
        public void AddGrob(string grobId, string displayString, string yAxisLAbel, float xmin, float xmax)
        {
            // Create the grob
            MemoryStream data2DStream = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(data2DStream);

            data2DStream.Position = 0;
            // The curve starts on an empty stream; samples arrive later through AppendPlotdata.
            Data2DSparseStream data = new Data2DSparseStream(data2DStream);
            GrCurve curve = new GrCurve();
            curve.id = grobId;
            curve.infoLabel = displayString;
            curve.leftLabel = yAxisLAbel;

            // Pick a good pen color
            int i = plotDrawable2D.grobs.Count % m_penDataLines.Length;
            // The slot is the number of curves already present modulo 10, so a curve added when 12
            // exist takes slot 2.
            curve.pen = new Pen(m_penDataLines[i]);

            // Add the curve to the plot
            curve.Init(data);
            curve.data2D.XMin = xmin;
            curve.data2D.XMax = xmax;
            plotDrawable2D.AddGrob(curve, true);

            // store the current x position
            xCurrent[grobId] = 0.0f;

            // add this to the settings
            {
            XmlDocument settings = GetSettings();

            // Some characters are not allowed in XML element names,
            // so convert them to '_'
            string controlname = grobId.Replace(' ', '_').Replace('#', '_').Replace(';', '_');
            // For example, the id "UV 1#A" is looked up as Channels/UV_1_A under this plot's
            // element. Ids that differ only by space, '#' or ';' versus '_' share one entry.
            string xpath = String.Format("/Settings/ScanPlot/{0}/Channels/{1}",Name,controlname);
            XmlElement xe = (XmlElement)settings.SelectSingleNode(xpath);
            PropertiesDialog.ChannelProperties properties = null;

            if (xe != null)
            {
                XmlSerializer serializer = GetChannelSerializer();
                string s = xe.InnerXml;
                StringReader sr = new StringReader(s);
                properties = (PropertiesDialog.ChannelProperties)serializer.Deserialize(sr);
            }
            else
            {
                // Without a saved entry, fresh properties built from the id are used. They reach
                // the file only after the properties dialog is confirmed.
                properties = new PropertiesDialog.ChannelProperties(grobId);
            }
            // Keyed by the unaltered id, which is what the properties dialog receives.
            channelProperties[grobId] = properties;
            // Saved properties may replace the palette colour chosen above.
            SetCurveProperties(curve, properties);
            }

            ForceOneChannelVisible();
            FullView(false);
        }

        /// <summary>
        /// Applies visibility, line colour and y scaling from channel properties to a curve. The
        /// pen is replaced, and the old one disposed, only when the colour differs. The manual min
        /// and max are copied whatever the mode; autoscale selects AutoScaled, otherwise
        /// ManualScaled.
        /// </summary>
        private void SetCurveProperties(GrCurve curve, PropertiesDialog.ChannelProperties properties)
        {
            curve.visible = properties.visible;

            if (curve.pen.Color != properties.lineColor)
            {
                curve.pen.Dispose();
                curve.pen = new Pen(properties.lineColor);
            }
            curve.yAxisIndividualScalingMinY = properties.manualMinScale;
            curve.yAxisIndividualScalingMaxY = properties.manualMaxScale;
            curve.yAxisIndividualScaling = 
                properties.autoscale ? 
                GrCurve.ScalingType.AutoScaled : GrCurve.ScalingType.ManualScaled;
        }

        /// <summary>
        /// Drops a channel's samples by giving its curve a new empty stream, while the curve object
        /// itself stays in the plot. An unknown id changes no curve, but the view is still
        /// refitted.
        /// </summary>
        public void ClearData(string grobId)
        {
            GrCurve curve = FindGrob(grobId);
            if (curve != null)
            {    
                MemoryStream data2DStream = new MemoryStream();
                Data2DSparseStream data = new Data2DSparseStream(data2DStream);
                curve.Init(data);
            }
            FullView(false);
        }

        /// <summary>
        /// Packs paired samples into a stream and appends them to the curve with that id. Returns
        /// false without any change when the id is unknown or the arrays differ in length. Empty
        /// arrays append nothing but still return true.
        /// </summary>
        public bool AppendPlotdata(string id, float[] xAxis, float[] yAxis)
        {
            GrCurve curve = FindGrob(id);
            if (curve == null || xAxis.Length != yAxis.Length)
                return false;
            
            MemoryStream data2DStream = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(data2DStream);

            // Samples are interleaved as x then y, each a 4-byte float, so three points make 24
            // bytes: x0 y0 x1 y1 x2 y2.
            for (int i = 0; i < xAxis.Length; ++i)
            {   
				bw.Write(xAxis[i]);
                bw.Write(yAxis[i]);			
			}
            // Rewinds the stream so that AppendData reads from the first sample rather than from
            // the end of what was written.
            data2DStream.Position = 0;
            AppendData(id, data2DStream);
            FullView(false);
            return true;
        }

        /// <summary>
        /// Passes true, where the data-changing methods call FullView(false); the full-view menu
        /// item uses this when nobody handles FullViewEvent.
        /// </summary>
        public void ResetFullView()
        {
            FullView(true);
        }

        #endregion

		#region Menu handlers
		
        public void MenuClickPlotProperties(Object sender, EventArgs e)
        {
            OnPropertiesRequest();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Reads and writes the gridLineStyle text of the drawing definition. The getter falls back
        /// to NONE when the definition or the element is missing, and in that case the setter does
        /// nothing.
        /// </summary>
        public string GridLineStyle
        {
            get
            {
                if (plotDrawable2D.xmlDrawDefPlot2D != null)
                {
                    XmlElement gls = plotDrawable2D.xmlDrawDefPlot2D["gridLineStyle"];
                    if (gls != null)
                        return gls.InnerText;
                }
                return "NONE";
            }
            set
            {
                if (plotDrawable2D.xmlDrawDefPlot2D != null)
                {
                    XmlElement gls = plotDrawable2D.xmlDrawDefPlot2D["gridLineStyle"];
                    if (gls != null)
                    {
                        try
                        {
                            // NONE in any letter case is stored as given. Any other value must
                            // parse case-insensitively as a DashStyle name, and it is stored as
                            // passed: "dot" parses and is kept as "dot". A value that fails to
                            // parse throws, is logged, and leaves the previous style in place.
                            if (String.Compare(value, "NONE", true) != 0)
                            {
                                DashStyle style = (DashStyle)Enum.Parse(typeof(DashStyle), value, true);
                                if (style == DashStyle.Custom)
                                    value = "DASH"; // don't allow custom, default

                            }
                            gls.InnerText = value;
                        }
                        catch (Exception e)
                        {
                            TraceLog.WriteException(e, "Error in SedoniaPlot.GridLineStyle.set");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any stored text other than false, compared case-insensitively, reads as true: "False"
        /// gives false and "yes" gives true. A missing element reads as false. The setter writes
        /// lowercase true or false and does nothing if the element is missing.
        /// </summary>
        public bool GridLinesPerMinorTick
        {
            get
            {
                if (plotDrawable2D.xmlDrawDefPlot2D != null)
                {
                    XmlElement gridLinesPerMinorTick = plotDrawable2D.xmlDrawDefPlot2D["gridLinesPerMinorTick"];
                    if (gridLinesPerMinorTick != null)
                        return (String.Compare(gridLinesPerMinorTick.InnerText, "FALSE", true) != 0);
                }
                // default
                return false;
            }
            set
            {
                if (plotDrawable2D.xmlDrawDefPlot2D != null)
                {
                    XmlElement gridLinesPerMinorTick = plotDrawable2D.xmlDrawDefPlot2D["gridLinesPerMinorTick"];
                    if (gridLinesPerMinorTick != null)
                    {
                        gridLinesPerMinorTick.InnerText = value ? "true" : "false";
                    }
                }
            }
        }

        /// <summary>
        /// The getter returns the cached field, not the drawing definition. The default Minutes
        /// matches the default bottomLabel, and the setter keeps the two in step.
        /// </summary>
        [
        Localizable(true)
        ]
        public string XAxisLabel
        {
            get { return xAxisLabel; }
            set
            {
                xAxisLabel = value;
                plotDrawable2D.xmlDrawDefPlot2D["bottomLabel"].InnerText = xAxisLabel;
                Invalidate();
            }
        }

        /// <summary>
        /// y axis label
        /// </summary>
        [
        Localizable(true)
        ]
        public string YAxisLabel
        {
            get { return yAxisLabel; }
            // The cached default AU is not in the drawing definition, whose leftLabel stays empty
            // until this setter runs.
            set
            {
                yAxisLabel = value;
                plotDrawable2D.xmlDrawDefPlot2D["leftLabel"].InnerText = yAxisLabel;
                Invalidate();
            }
        }

        /// <summary>
        /// Initial plot label at top center of the control.
        /// </summary>
        public string PlotLabel
        {
            get { return plotLabel; }
            set { plotLabel = value; }
        }

        /// <summary>
        /// Show scroll bars on bottom/left when zoomed greater than 100%.
        /// </summary>
        public bool UseScrollBars
        {
            get { return bScrollBars; }
            // bool.ToString writes True or False with a capital letter. The field starts true
            // while the default drawing definition says false, until this setter runs.
            set
            {
                bScrollBars = value;
                plotDrawable2D.xmlDrawDefPlot2D["useScrollbars"].InnerText =
                    bScrollBars.ToString();
                Invalidate();
            }
        }

        /// <summary>
        /// Pen data line 1
        /// </summary>
        [Category("Data\tPen\tColor")]
        [Description("Pen for graph\t1 data line\tcolor.")]
        public Color PenDataLine1
        {
            // PenDataLine1 through PenDataLine10 map to palette slots 0 through 9 and recolour
            // existing curves through SetPenColor.
            get { return m_penDataLines[0]; }
            set { SetPenColor(0, value); }
        }

        /// <summary>
        /// Pen data line 2
        /// </summary>
        [Category("Data\tPen\tColor")]
        [Description("Pen for graph\t2 data line\tcolor.")]
        public Color PenDataLine2
        {
            get { return m_penDataLines[1]; }
            set { SetPenColor(1, value); }
        }

        /// <summary>
        /// Pen data line 3
        /// </summary>
        [Category("Data\tPen\tColor")]
        [Description("Pen for graph\t3 data line\tcolor.")]
        public Color PenDataLine3
        {
            get { return m_penDataLines[2]; }
            set { SetPenColor(2, value); }
        }

        /// <summary>
        /// Pen data line 4
        /// </summary>
        [Category("Data\tPen\tColor")]
        [Description("Pen for graph\t4 data line\tcolor.")]
        public Color PenDataLine4
        {
            get { return m_penDataLines[3]; }
            set { SetPenColor(3, value); }
        }

        /// <summary>
        /// Pen data line 5
        /// </summary>
        [Category("Data\tPen\tColor")]
        [Description("Pen for graph\t5 data line\tcolor.")]
        public Color PenDataLine5
        {
            get { return m_penDataLines[4]; }
            set { SetPenColor(4, value); }
        }

        /// <summary>
        /// Pen data line 6
        /// </summary>
        [Category("Data\tPen\tColor")]
        [Description("Pen for graph\t6 data line\tcolor.")]
        public Color PenDataLine6
        {
            get { return m_penDataLines[5]; }
            set { SetPenColor(5, value); }
        }

        /// <summary>
        /// Pen data line 7
        /// </summary>
        [Category("Data\tPen\tColor")]
        [Description("Pen for graph\t7 data line\tcolor.")]
        public Color PenDataLine7
        {
            get { return m_penDataLines[6]; }
            set { SetPenColor(6, value); }
        }
        /// <summary>
        /// Pen data line 8
        /// </summary>
        [Category("Data\tPen\tColor")]
        [Description("Pen for graph\t8 data line\tcolor.")]
        public Color PenDataLine8
        {
            get { return m_penDataLines[7]; }
            set { SetPenColor(7, value); }
        }

        /// <summary>
        /// Pen data line 9
        /// </summary>
        [Category("Data\tPen\tColor")]
        [Description("Pen for graph\t9 data line\tcolor.")]
        public Color PenDataLine9
        {
            get { return m_penDataLines[8]; }
            set { SetPenColor(8, value); }
        }

        /// <summary>
        /// Pen data line 10
        /// </summary>
        [Category("Data\tPen\tColor")]
        [Description("Pen for graph\t10 data\tline color.")]
        public Color PenDataLine10
        {
            // The last slot serves curves 9, 19, 29 and so on.
            get { return m_penDataLines[9]; }
            set { SetPenColor(9, value); }
        }

        #endregion // Public properties
    }
}
