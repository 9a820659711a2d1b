/*
 * SedoniaPlot is a strip-chart control built on Plot2DControl that shows one or more curves, each
 * keyed by a string id. AddGrob creates a curve whose data source is a ring download stream over a
 * fresh MemoryStream. AppendPlotdata packs x/y pairs into a binary stream and passes it to
 * AppendData. ClearData swaps a curve's source for an empty one, and InitializePlot removes every
 * curve. Pens come round-robin from a ten-colour table, and SetPenColor recolours every curve in
 * the same slot. The grid, label and scroll-bar properties read or write named elements of the XML
 * draw definition.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Xml;
using System.ComponentModel;
using TalriLia = ElveZa.TalriLia;
using StatusServer = ElveZa.Remote;

namespace ElveZa
{
    public class SedoniaPlot : TalriLia.Plot2DControl
    {
        /// <summary>
        /// Capacity-style argument given, with windowMinutes, to each
        /// Data2DSparseRingDownloadStream created in AddGrob and ClearData.
        /// </summary>
        private const int ringSize = 2000;
        /// <summary>
        /// Interval in minutes; the SampleIntervalMs setter derives it from milliseconds, but
        /// setting SampleInterval directly leaves sampleIntervalMs unchanged.
        /// </summary>
        private float xSampleInterval = 1.0f;
        private String xAxisLabel;
        private String yAxisLabel;
        private String plotLabel = "";
        /// <summary>
        /// Reaches the draw definition's useScrollbars element only through the UseScrollBars
        /// setter.
        /// </summary>
        private bool bScrollBars = true;
        /// <summary>
        /// Read only when a ring stream is built, so a change affects curves added or cleared
        /// afterwards, not existing ones.
        /// </summary>
        private int windowMinutes = 10;
        private int sampleIntervalMs = 100;
        /// <summary>
        /// Passed only by ClearData; AddGrob builds its streams without a start time.
        /// </summary>
        private float startTime = 0;

        /// <summary>
        /// Ten colour slots; curve number n in plotDrawable2D.grobs uses slot n % 10.
        /// </summary>
        private Color[] m_penDataLines;

        /// <summary>
        /// Dispose only disposes this container when it is non-null.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public SedoniaPlot()
        {
            // Any exception is logged rather than thrown, so a failure partway leaves the later
            // steps (labels, draw definition, InWindowForm) unset.
            try
            {
                InitializeComponent();

                // All slots start blue; they change only through the PenDataLineN setters, which
                // go through SetPenColor.
                m_penDataLines = new System.Drawing.Color[10];

                for (int i = 0; i < 10; i++)
                    m_penDataLines[i] = System.Drawing.Color.Blue;

                plotDrawable2D.useStripChartAxis = true;

                // These localized strings are kept in the fields only; the draw definition keeps
                // its literal leftLabel and bottomLabel until the XAxisLabel or YAxisLabel setter
                // writes them.
                xAxisLabel = Resources.GetString("SedoniaPlot_Minutes");
                yAxisLabel = Resources.GetString("SedoniaPlot_AU");

                // The property accessors below look up elements by name in
                // plotDrawable2D.xmlDrawDefPlot2D, so the definition must contain gridLineStyle,
                // gridLinesPerMinorTick, bottomLabel, leftLabel and useScrollbars for them to take
                // effect.
                InitializeDrawDef();

                this.InWindowForm = true;

            }
            catch (Exception exc)
            {
                TraceLog.WriteException(exc);
            }
        }
        #region Dispose Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
            }
            catch (Exception)
            {
            }
            // Managed components are released only on explicit disposal; the base class is
            // disposed in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Overrides
        /// <summary>
        /// This function will compute the string which should be displayed
        /// based on the location of the mouse pointer.
        /// </summary>
        public override String ComputeMousePosString(Point pt, TalriLia.ConvertCoordinates convert)
        {
            // An empty string means no mouse-position text is shown for any point.
            return "";
        }

        /// <summary>
        /// Maps the viewport's top-left and bottom-right corners to world coordinates on the
        /// curve's axis, then turns each world X into a time through the curve's data. grob.data2D
        /// must be a Data2DSparseRingDownloadStream; otherwise data is null and the PointTime call
        /// throws.
        /// </summary>
        public virtual void GetZoomRange(out DateTime min, out DateTime max, TalriLia.GrCurve grob)
        {
            TalriLia.ConvertCoordinates convert = new TalriLia.ConvertCoordinates(viewport, grob.currentAxis);
            PointF retWP = convert.LPtoWP(this.viewport.Location);
            PointF endWP = convert.LPtoWP(new Point(this.viewport.Right, viewport.Bottom));

            TalriLia.Data2DSparseRingDownloadStream data = grob.data2D as TalriLia.Data2DSparseRingDownloadStream;

            // PointTime's result goes straight into the DateTime(long) constructor, which reads it
            // as ticks.
            long minMSec = data.PointTime(retWP.X);
            long maxMSec = data.PointTime(endWP.X);
            min = new DateTime(minMSec);
            max = new DateTime(maxMSec);
        }
        /// <summary>
        /// This function will assignthe string which should show on the screen when user hovers the mouse over
        /// a curve.
        /// </summary>
        public override String GetHoverString(Graphics g, Point pt, TalriLia.GrCurve grob)
        {
            // Stays null, so no hover text appears, when the curve's data is not a ring stream or
            // no time is found for the point.
            String retVal = null;
            TalriLia.ConvertCoordinates convert = new TalriLia.ConvertCoordinates(viewport, grob.currentAxis);
            PointF retWP = convert.LPtoWP(pt);

            TalriLia.Data2DSparseRingDownloadStream data = grob.data2D as TalriLia.Data2DSparseRingDownloadStream;
            // Hover values use the same number format as the Y axis labels.
            String format = plotDrawable2D.cFormat.yAxis.FormatString;

            if (data != null)
            {
                long msec = data.PointTime(retWP.X);
                // Zero is treated as no time found at this X.
                if (msec != 0)
                {
                    //get the time
                    DateTime Time = new DateTime(msec);
                    // With a NaN Y the first line is empty but the timestamp is still shown; e.g.
                    // Y 0.01234, format "0.000" and leftLabel "AU" give "0.012 AU" above the date
                    // and time.
                    String udfDataString = float.IsNaN(retWP.Y) ? "" : String.Format("{0} {1}", retWP.Y.ToString(format), grob.leftLabel);
                    // The date uses the application culture's short date ("d") and long time ("T")
                    // patterns.
                    System.Globalization.DateTimeFormatInfo currentCulture = System.Windows.Forms.Application.CurrentCulture.DateTimeFormat;
                    retVal = String.Format("{0}\n{1} {2}", udfDataString, Time.ToString("d", currentCulture), Time.ToString("T", currentCulture));
                }
            }

            return retVal;
        }
        /// <summary>
        /// Keep the cursor shape when mouse moves. 
        /// </summary>
        /// <param name="e"></param>
        public override void SetCursor(System.Windows.Forms.MouseEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Sets both scrollbars to 500 and the cross cursor, then applies the resources stored for
        /// this type; layout is suspended so these changes are laid out once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SedoniaPlot));
            this.SuspendLayout();
            // 
            // leftsb
            // 
            this.leftsb.Value = 500;
            // 
            // bottomsb
            // 
            this.bottomsb.Value = 500;
            this.Cursor = System.Windows.Forms.Cursors.Cross;
            resources.ApplyResources(this, "$this");
            this.Name = "SedoniaPlot";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Initialize the drawDef object to default
        /// </summary>
        private void InitializeDrawDef()
        {
            // Default chart definition: stacked overlay of up to ten traces, no grid lines, scroll
            // bars off, auto-scaled and min/max normalized. Its eight penDataLine colours are
            // separate from m_penDataLines, which is what AddGrob and SetPenColor use for curve
            // pens.
            XMLDrawDef2D =
                @"<drawDef xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xsi:type=""DrawDefPlot2DChrom"">
				<title>Plot 2D Chromatogram</title>  
				<useXYBox>true</useXYBox>
				<useYAxisLabel>true</useYAxisLabel>
				<leftLabel>AU</leftLabel>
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
				<mousePositionDisplayType>CORNER</mousePositionDisplayType>     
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
        /// fix the color for the pen
        /// </summary>
        /// <param name="penIndex"></param>
        /// <param name="newColor"></param>
        private void SetPenColor(int penIndex, Color newColor)
        {
            // Setting the colour already in the slot does nothing, avoiding a needless redraw.
            if (m_penDataLines[penIndex] != newColor)
            {
                m_penDataLines[penIndex] = newColor;

                // Steps by the table length to reach every curve sharing this slot; e.g. penIndex
                // 2 with 25 curves touches curves 2, 12 and 22, matching the slots AddGrob
                // assigned by position.
                for (int i = penIndex; i < plotDrawable2D.grobs.Count; i += m_penDataLines.Length)
                {
                    ((TalriLia.GrCurve)plotDrawable2D.grobs[i]).pen = new System.Drawing.Pen(m_penDataLines[penIndex]);
                }

                // Redraws only after all affected pens have been replaced.
                RedrawPlot();
            }
        }

        private void SedoniaPlot_OnViewUpdate(float top, float left, float bottom, float right)
        {
        }
        /// <summary>
        /// Init the Sedonia unit, output plot: remainder all previously plotted data 
        /// </summary>
        public void InitializePlot()
        {
            try
            {
                // Removes the last curve until none remain; each is cast to GrCurve, so an item of
                // another type throws, is logged, and stops the loop with curves left.
                while (plotDrawable2D.grobs.Count > 0)
                    plotDrawable2D.RemoveGrob(
                        (TalriLia.GrCurve)plotDrawable2D.grobs[plotDrawable2D.grobs.Count - 1],
                        true);    // remove all grobs
            }
            catch (Exception exc)
            {
                TraceLog.WriteException(exc, "Error in SedoniaPlot.InitializePlot");
            }
        }
        /// <summary>
        /// Init the Sedonia unit by adding additional grob output
        /// </summary>
        public void AddGrob(String grobId, String displayString, String yAxisLAbel, StatusServer.IRemote iRemote)
        {
            //Create the data source
            MemoryStream dataStream = new MemoryStream();
            BinaryWriter dataStreamW = new BinaryWriter(dataStream);
            dataStream.Position = 0;

            // The stream starts empty, so the curve has no points until AppendPlotdata supplies
            // them.
            TalriLia.Data2DSparseRingDownloadStream data = new TalriLia.Data2DSparseRingDownloadStream(dataStream, ringSize, windowMinutes);
            TalriLia.GrCurve grCurve = new TalriLia.GrCurve();
            grCurve.id = grobId;
            grCurve.infoLabel = displayString;
            grCurve.leftLabel = yAxisLAbel;
            grCurve.iRemote = iRemote;

            // Slot chosen by the current curve count, e.g. with 12 curves already present the new
            // one gets slot 2 (PenDataLine3).
            int i = plotDrawable2D.grobs.Count % m_penDataLines.Length;
            grCurve.pen = new System.Drawing.Pen(m_penDataLines[i]);
            
            //now initialize the curve
            grCurve.Init(data);

            //now add the curve to the graph

            plotDrawable2D.AddGrob(grCurve, true);

            // Refits the view to include the new curve.
            this.FullView(false);
        }

        /// <summary>
        /// Clear the grob
        /// </summary>
        public void ClearData(String grobId)
        {
            // An unknown id skips the reset, but the view is still refitted below.
            TalriLia.GrCurve grob = this.FindGrob(grobId);

            //setup the data source
            if (grob != null)
            {
                MemoryStream dataStream = new MemoryStream();

                // Replaces the curve's data with an empty ring stream that also carries the
                // current startTime; earlier points are no longer in the new source.
                TalriLia.Data2DSparseRingDownloadStream data = new TalriLia.Data2DSparseRingDownloadStream(dataStream, ringSize, windowMinutes, startTime);

                //now init the curve with 
                grob.Init(data);
            }

            this.FullView(false);
        }

        /// <summary>
        /// Appending more data to the curve. 
        /// </summary>
        public void AppendPlotdata(String id, Int64[] xValues, float[] yValues, float XMax, float XWindow)
        {
            // Data for an unknown id is silently dropped.
            TalriLia.GrCurve grCurve = this.FindGrob(id);

            if (grCurve == null)
                return;

            //setup the data source
            MemoryStream dataStream = new MemoryStream();
            BinaryWriter dataStreamW = new BinaryWriter(dataStream);

            // Counts by yValues, so xValues must have at least as many entries. Each record is an
            // Int64 X followed by a float Y, 12 bytes, so 3 points give 36 bytes.
            for (int i = 0; i < yValues.Length; i++)
            {
                dataStreamW.Write(xValues[i]);
                dataStreamW.Write(yValues[i]);
            }

            // Rewinds so AppendData reads the records from the start rather than from the end left
            // by the writes.
            dataStream.Position = 0;

            //now add data to the grob list
            this.AppendData(id, dataStream);
        }

        /// <summary>
        /// Show the gridline or not 
        /// </summary>
        public string GridLineStyle
        {
            get
            {
                // Falls back to "NONE" when there is no draw definition or it has no gridLineStyle
                // element.
                if (plotDrawable2D.xmlDrawDefPlot2D != null)
                {
                    XmlElement gridLineStyleNode = plotDrawable2D.xmlDrawDefPlot2D["gridLineStyle"];

                    if (gridLineStyleNode != null)
                        return gridLineStyleNode.InnerText;
                }

                return "NONE";
            }
            set
            {
                if (plotDrawable2D.xmlDrawDefPlot2D != null)
                {
                    XmlElement gridLineStyleNode = plotDrawable2D.xmlDrawDefPlot2D["gridLineStyle"];

                    if (gridLineStyleNode != null)
                    {
                        try
                        {
                            // "NONE" (any case) is stored unchanged; other values must parse
                            // case-insensitively as a DashStyle name, and Custom is stored as
                            // "DASH". A name that fails to parse throws before the assignment, so
                            // the element keeps its old text and the error is logged.
                            if (String.Compare(value, "NONE", true) != 0)
                            {
                                DashStyle res = (DashStyle)Enum.Parse(typeof(DashStyle), value, true);
                                if (res == DashStyle.Custom)
                                    value = "DASH";
                            }

                            // Stores the caller's own casing, e.g. "dot" stays "dot".
                            gridLineStyleNode.InnerText = value;
                        }
                        catch (Exception exc)
                        {
                            TraceLog.WriteException(exc, "Error in SedoniaPlot.GridLineStyle.set");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Represents the gridline per minor tick
        /// </summary>
        public bool GridLinesPerMinorTick
        {
            get
            {
                if (plotDrawable2D.xmlDrawDefPlot2D != null)
                {
                    XmlElement gridLinesPerMinorTickNode = plotDrawable2D.xmlDrawDefPlot2D["gridLinesPerMinorTick"];

                    // Any text other than "false" in any case reads as true, including an empty
                    // element.
                    if (gridLinesPerMinorTickNode != null)
                        return (String.Compare(gridLinesPerMinorTickNode.InnerText,
                            "FALSE", true) != 0) ? true : false;
                }

                return false;
            }

            set
            {
                if (plotDrawable2D.xmlDrawDefPlot2D != null)
                {
                    XmlElement gridLinesPerMinorTickNode = plotDrawable2D.xmlDrawDefPlot2D["gridLinesPerMinorTick"];

                    if (gridLinesPerMinorTickNode != null)
                    {
                        // Written in lower case, matching the default definition.
                        gridLinesPerMinorTickNode.InnerText = value ? "true" : "false";
                    }
                }
            }
        }

        public float SampleInterval
        {
            get { return xSampleInterval; }
            set { xSampleInterval = value; }
        }

        public int SampleIntervalMs
        {
            get { return sampleIntervalMs; }
            // Integer milliseconds divided by a float gives minutes, e.g. 250 ms becomes about
            // 0.0041667.
            set { sampleIntervalMs = value; xSampleInterval = sampleIntervalMs / 60000f; }
        }

        public int WindowMinutes
        {
            get { return windowMinutes; }
            set { windowMinutes = value; }
        }

        public float StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        [Localizable(true)]
        public String XAxisLabel
        {
            get { return xAxisLabel; }
            // Requires a bottomLabel element in the draw definition; the field is updated before
            // the element is written, then the plot is redrawn.
            set { xAxisLabel = value; plotDrawable2D.xmlDrawDefPlot2D["bottomLabel"].InnerText = xAxisLabel; RedrawPlot(); }
        }

        [Localizable(true)]
        public String YAxisLabel
        {
            get { return yAxisLabel; }
            // Requires a leftLabel element; works the same way as XAxisLabel.
            set { yAxisLabel = value; plotDrawable2D.xmlDrawDefPlot2D["leftLabel"].InnerText = yAxisLabel; RedrawPlot(); }
        }

        public string PlotLabel
        {
            get { return plotLabel; }
            set { plotLabel = value; }
        }

        public bool UseScrollBars
        {
            get { return bScrollBars; }
            // bool.ToString writes "True" or "False" with a capital letter, unlike the lower-case
            // text written by GridLinesPerMinorTick.
            set { bScrollBars = value; plotDrawable2D.xmlDrawDefPlot2D["useScrollbars"].InnerText = bScrollBars.ToString(); RedrawPlot(); }
        }

        /// <summary>
        /// PenDataLine1 to PenDataLine10 map to slots 0 to 9; each setter recolours every curve in
        /// that slot through SetPenColor.
        /// </summary>
        [Category("Data Pen Color")]
        [Description("Pen for graph 1 data line color.")]
        public System.Drawing.Color PenDataLine1
        {
            get { return m_penDataLines[0]; }
            set { SetPenColor(0, value); }
        }

        [Category("Data Pen Color")]
        [Description("Pen for graph 2 data line color.")]
        public System.Drawing.Color PenDataLine2
        {
            get { return m_penDataLines[1]; }
            set { SetPenColor(1, value); }
        }

        [Category("Data Pen Color")]
        [Description("Pen for graph 3 data line color.")]
        public System.Drawing.Color PenDataLine3
        {
            get { return m_penDataLines[2]; }
            set { SetPenColor(2, value); }
        }

        [Category("Data Pen Color")]
        [Description("Pen for graph 4 data line color.")]
        public System.Drawing.Color PenDataLine4
        {
            get { return m_penDataLines[3]; }
            set { SetPenColor(3, value); }
        }

        [Category("Data Pen Color")]
        [Description("Pen for graph 5 data line color.")]
        public System.Drawing.Color PenDataLine5
        {
            get { return m_penDataLines[4]; }
            set { SetPenColor(4, value); }
        }

        [Category("Data Pen Color")]
        [Description("Pen for graph 6 data line color.")]
        public System.Drawing.Color PenDataLine6
        {
            get { return m_penDataLines[5]; }
            set { SetPenColor(5, value); }
        }

        [Category("Data Pen Color")]
        [Description("Pen for graph 7 data line color.")]
        public System.Drawing.Color PenDataLine7
        {
            get { return m_penDataLines[6]; }
            set { SetPenColor(6, value); }
        }

        [Category("Data Pen Color")]
        [Description("Pen for graph 8 data line color.")]
        public System.Drawing.Color PenDataLine8
        {
            get { return m_penDataLines[7]; }
            set { SetPenColor(7, value); }
        }

        [Category("Data Pen Color")]
        [Description("Pen for graph 9 data line color.")]
        public System.Drawing.Color PenDataLine9
        {
            get { return m_penDataLines[8]; }
            set { SetPenColor(8, value); }
        }

        [Category("Data Pen Color")]
        [Description("Pen for graph 10 data line color.")]
        public System.Drawing.Color PenDataLine10
        {
            get { return m_penDataLines[9]; }
            set { SetPenColor(9, value); }
        }

    }
}
