using System;
using System.Drawing;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Globalization;

using ElveZa.TalriLia;
using ElveZa.Remote;

namespace ElveZa
{
	public class SedoniaPlot : TalriLia.Plot2DControl
	{
		private System.ComponentModel.Container components = null;
		private string xAxisLabel = null;
		private string yAxisLabel = null;
		private float xSampleInterval = 1.0F;
		private string plotLabel = "";
		private bool bScrollBars = true;
		private int windowMinutes = 10;
		private int sampleIntervalMs = 100;
		/// <summary>
		/// Maximum number of points each curve's ring buffer retains before older points are
		/// overwritten.
		/// </summary>
		private const int ringSize = 2000;
		private Color[] m_penDataLines = null;
		private float startTime = 0.0F;

		/// <summary>
		/// Any failure during construction is only logged, which can leave the control half
		/// initialised, with m_penDataLines possibly null.
		/// </summary>
		public SedoniaPlot() : base() 
		{
			try
			{
				InitializeComponent();
				// Ten colours, one per PenDataLine property. Every entry starts as blue regardless
				// of the colours in the XML draw definition.
				m_penDataLines = new Color[10];
				for (int i = 0; i < 10; i++)
				{
					m_penDataLines[i] = Color.Blue;
				}
				// Used to initialize data members.
				plotDrawable2D.useStripChartAxis = true;
				xAxisLabel = Resources.GetString("SedoniaPlot_Minutes");
				yAxisLabel = Resources.GetString("SedoniaPlot_AU");
				// The draw definition replaces the pens and labels with its own defaults,
				// including "AU" and "Minutes" and scroll bars off, which may differ from the
				// values held in the fields above.
				InitializeDrawDef();

				// Set this property to indicate that this control will
				// be hosted in a window form, as opposed to a Tab
				InWindowForm = true;
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SedoniaPlot));
            this.SuspendLayout();
            // 
			// leftSB
			// 
            this.leftsb.Value = 500;
            // 
			// bottomSB
			// 
            this.bottomsb.Value = 500;
            // 
            // SedoniaPlot
            // 
            this.Cursor = System.Windows.Forms.Cursors.Cross;
            resources.ApplyResources(this, "$this");
            this.Name = "SedoniaPlot";
            this.ResumeLayout(false);

		}
		#endregion

		#region Plot2D Required Virtual Functions
		public override string ComputeMousePosString(System.Drawing.Point pt, ConvertCoordinates convert)
		{
		  // Default to No readable coordinates
		  string mousePos = "";
		  // Always empty, so no coordinate readout is shown while the mouse moves.
		  return mousePos;
		}
    
		// This function is called when the user initiates a
		// floating zoom on this plot control
		public virtual void GetZoomRange(out DateTime min, 
										 out DateTime max,
										 GrCurve grob)
		{
			// Get a Convertion Object and determine 
			// the real geometry of the viewport
			ConvertCoordinates convert = new ConvertCoordinates(this.viewport, grob.currentAxis);
			// Maps the viewport's top-left and bottom-right corners into world coordinates, so the
			// zoom range spans the whole visible x extent.
			PointF ptWP = convert.LPtoWP(viewport.Location); 
			PointF ptWP1 = convert.LPtoWP(new Point(viewport.Right, viewport.Bottom));

			// This assumes the curve's data is a ring stream. Any other Data2D makes stream null,
			// and the next line throws a NullReferenceException.
			Data2DSparseRingDownloadStream stream = grob.data2D as Data2DSparseRingDownloadStream;
			long ticksMin = stream.PointTime(ptWP.X);
			long ticksMax = stream.PointTime(ptWP1.X);

			min = new DateTime(ticksMin);
			max = new DateTime(ticksMax);
		}

		// This function is called when the user performs
		// mouse hovering over a specific data point on the
		// plot.
		public override String GetHoverString(Graphics g,
											  Point pt,
											  GrCurve grob)
		{
			// Get a Convertion Object and determine 
			// the real geometry of the viewport
			ConvertCoordinates convert = new ConvertCoordinates(this.viewport, grob.currentAxis);
			PointF ptWP = convert.LPtoWP(pt);
			string hoverString = null;

			Data2DSparseRingDownloadStream stream = grob.data2D as Data2DSparseRingDownloadStream;

			string format = plotDrawable2D.cFormat.yAxis.FormatString;
			if (stream != null)
			{
				long ticks = stream.PointTime(ptWP.X);
				// A tick count of zero means the x position maps to no stored point, so no hover
				// text is shown. A null return also covers curves whose data is not a ring stream.
				if (ticks != 0)
				{
					DateTime time = new DateTime(ticks);
					// A NaN y value drops the value part but the date and time line is still
					// shown.
					string yString = float.IsNaN(ptWP.Y) ? 
						"" : 
						string.Format("{0} {1}", ptWP.Y.ToString(format), grob.leftLabel);
					// Date and time follow the application's current culture, short date plus long
					// time, for example "3/14/2024 2:05:09 PM" under en-US.
					DateTimeFormatInfo format1 = System.Windows.Forms.Application.CurrentCulture.DateTimeFormat;
					hoverString =
						string.Format("{0}\n{1} {2}", yString, time.ToString("d", format1), time.ToString("T", format1));
				}
			}
			return hoverString;
		}

		// This function is called when the user 
		// changes the mouse pointer cursor.  We have the option of 
		// overidding the default Acquity mouse cursor
		// behavior here.  For the Sedonia system we will ignore any
		// adjustments to the mouse pointer as we will want to use
		// the default cursor type for the most new behavior.
		public override void SetCursor(MouseEventArgs e)
		{
		}

		#endregion

		#region SedoniaPlot Public Member Functions
		private void InitializeDrawDef()
		{
			// This draw def gets modified by the Properties exposed through
			// this user control
			// Note the same apperance properties must be exposed
			// through the properties window of this class

			 XMLDrawDef2D = "<drawDef xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:type=\"DrawDefPlot2DChrom\">\r\n\t\t\t\t<title>Plot 2D Chromatogram</title>  \r\n\t\t\t\t<useXYBox>true</useXYBox>\r\n\t\t\t\t<useYAxisLabel>true</useYAxisLabel>\r\n\t\t\t\t<leftLabel>AU</leftLabel>\r\n\t\t\t\t<useXAxisLabel>true</useXAxisLabel>\r\n\t\t\t\t<bottomLabel>Minutes</bottomLabel> \r\n\t\t\t\t<useRightAxisLabel>true</useRightAxisLabel>\r\n\t\t\t\t<rightLabel>test</rightLabel>    \r\n\t\t\t\t<useTopAxisLabel>true</useTopAxisLabel>\r\n\t\t\t\t<topLabel>My Graph</topLabel>\r\n\t\t\t\t<useXAxisUnits>true</useXAxisUnits>\r\n\t\t\t\t<useYAxisUnits>true</useYAxisUnits>\r\n\t\t\t\t<useRightAxisUnits>true</useRightAxisUnits>\r\n\t\t\t\t<useTopAxisUnits>true</useTopAxisUnits>\r\n\t\t\t\t<useXAxisAutoTicks>true</useXAxisAutoTicks>\r\n\t\t\t\t<useYAxisAutoTicks>true</useYAxisAutoTicks>\r\n\t\t\t\t<useRightAxisAutoTicks>true</useRightAxisAutoTicks>\r\n\t\t\t\t<useTopAxisAutoTicks>true</useTopAxisAutoTicks>\r\n\t\t\t\t<fullView>\r\n\t\t\t\t\t<x>0.00</x>\r\n\t\t\t\t\t<y>0.00</y>\r\n\t\t\t\t\t<width>0.00</width>\r\n\t\t\t\t\t<height>0.00</height>\r\n\t\t\t\t</fullView>\r\n\t\t\t    <gridLineStyle>NONE</gridLineStyle>\r\n\t\t\t    <gridLinesPerMinorTick>false</gridLinesPerMinorTick>\r\n\t\t\t\t<useScrollbars>false</useScrollbars>\r\n\t\t\t\t<mousePositionDisplayType>CORNER</mousePositionDisplayType>     \r\n\t\t\t\t<overlayType>STACK</overlayType> \r\n\t\t\t\t<autoStack>true</autoStack>\r\n\t\t\t\t<autoStackSize>50</autoStackSize>\r\n\t\t\t\t<stackCount>10</stackCount>\r\n\t\t\t\t<individualStackZoom>false</individualStackZoom>\r\n\t\t\t\t<fontTitle>Times New Roman</fontTitle>\r\n\t\t\t\t<fontLegend>Times New Roman</fontLegend>\r\n\t\t\t\t<fontAxisLabel>Times New Roman</fontAxisLabel>\r\n\t\t\t\t<fontUnitLabel>Times New Roman</fontUnitLabel>\r\n\t\t\t\t<penAxisLines>0xFF000000</penAxisLines>\r\n\t\t\t\t<penGridLines>0xFF000000</penGridLines>\r\n\t\t\t\t<penScaleLines>0xFF000000</penScaleLines>\r\n\t\t\t\t<penSelectedData>0xFF000000</penSelectedData>\r\n\t\t\t\t<penChromTickMarks>0xFF000000</penChromTickMarks>\r\n\t\t\t\t<penBaselines>0xFF000000</penBaselines>\r\n\t\t\t\t<penEventMarkers>0xFF000000</penEventMarkers>\r\n\t\t\t\t<penComponentMarkers>0xFF000000</penComponentMarkers>\r\n\t\t\t\t<penDataLine1>0xFFFF0000</penDataLine1>\r\n\t\t\t\t<penDataLine2>0xFF0000FF</penDataLine2>\r\n\t\t\t\t<penDataLine3>0xFF00FF00</penDataLine3>\r\n\t\t\t\t<penDataLine4>0xFFBEBEBE</penDataLine4>\r\n\t\t\t\t<penDataLine5>0xFFFFC0CB</penDataLine5>\r\n\t\t\t\t<penDataLine6>0xFFA020F0</penDataLine6>\r\n\t\t\t\t<penDataLine7>0xFFFFFF00</penDataLine7>\r\n\t\t\t\t<penDataLine8>0xFFFFA500</penDataLine8>\r\n\t\t\t\t<penBackground>0xFFFFFFFF</penBackground>\r\n\t\t\t\t<scaleType>AUTOSCALE</scaleType>\r\n\t\t\t\t<normalizeType>NT_MIN_MAX</normalizeType>\r\n\t\t\t\t<axisTransparent>false</axisTransparent>\r\n\t\t\t\t<axisColor>Black</axisColor>\r\n\t\t\t\t<scalePercent>100.000</scalePercent>\r\n\t\t\t\t<normalizeX>true</normalizeX>\r\n\t\t\t\t<normalizeY>true</normalizeY>  \r\n\t\t\t\t<normalizeFullY>true</normalizeFullY>    \r\n\t\t\t\t<normalizeValue>0.000</normalizeValue>\r\n\t\t\t\t<xAxisMajorTicks>10</xAxisMajorTicks>\r\n\t\t\t\t<yAxisMajorTicks>10</yAxisMajorTicks>  \r\n\t\t\t\t<rightAxisMajorTicks>10</rightAxisMajorTicks>\r\n\t\t\t\t<topAxisMajorTicks>10</topAxisMajorTicks>\r\n\t\t\t\t<xAxisMinorTicks>10</xAxisMinorTicks>\r\n                <yAxisLabelsShowAll>false</yAxisLabelsShowAll>\r\n\t\t\t\t<yAxisMinorTicks>6</yAxisMinorTicks>\r\n\t\t\t\t<rightAxisMinorTicks>10</rightAxisMinorTicks>\r\n\t\t\t\t<topAxisMinorTicks>10</topAxisMinorTicks>\r\n\t\t\t\t<xAxisTickIncrement>10.000</xAxisTickIncrement>\r\n\t\t\t\t<yAxisTickIncrement>10.000</yAxisTickIncrement>\r\n\t\t\t\t<rightAxisTickIncrement>10.000</rightAxisTickIncrement>\r\n\t\t\t\t<topAxisTickIncrement>10.000</topAxisTickIncrement>\r\n\t\t\t\t<majorTickSize>10</majorTickSize>\r\n\t\t\t\t<minorTickSize>10</minorTickSize>\r\n\t\t\t\t<rotationAngle>RA_0</rotationAngle>\r\n\t\t\t\t<xStartScaling>0.000</xStartScaling>\r\n\t\t\t\t<xEndScaling>0.000</xEndScaling>\r\n\t\t\t\t<yStartScaling>0.000</yStartScaling>\r\n\t\t\t\t<yEndScaling>0.000</yEndScaling>\r\n\t\t\t\t</drawDef>";
		}

		public string GridLineStyle
		{
			get
			{            
				if (plotDrawable2D.xmlDrawDefPlot2D != null)
				{
					XmlElement elem = plotDrawable2D.xmlDrawDefPlot2D["gridLineStyle"];
					if (elem != null)
					{
						return elem.InnerText;
					}
				}
				// Falls back to no grid lines when the draw definition or its element is absent.
				return "NONE";
			}
			set
			{
				if (plotDrawable2D.xmlDrawDefPlot2D != null)
				{
					XmlElement elem = plotDrawable2D.xmlDrawDefPlot2D["gridLineStyle"];
					if (elem != null)
					{
						try
						{
							// "NONE" is passed through untouched because it is not a DashStyle
							// name. Any other value must parse as a DashStyle, ignoring case. An
							// unknown name throws inside the try, is logged, and leaves the
							// previous style in place.
							if (string.Compare(value, "NONE", true) != 0)
							{
								System.Drawing.Drawing2D.DashStyle style = (System.Drawing.Drawing2D.DashStyle)Enum.Parse(typeof(System.Drawing.Drawing2D.DashStyle), value, true);
								// If we get this value, use the DASH type, as this does not seem
								// to be a WTL value
								if (style == System.Drawing.Drawing2D.DashStyle.Custom)
								{
									// Custom is replaced with "DASH" before being stored.
									value = "DASH";
								}
							}
							elem.InnerText = value;
						}
						catch (Exception e)
						{
							TraceLog.WriteException(e, "Error in SedoniaPlot.GridLineStyle.set");
						}
					}
				}
			}
		}

		public bool GridLinesPerMinorTick
		{
			get
			{
				if (plotDrawable2D.xmlDrawDefPlot2D != null)
				{
					XmlElement elem = plotDrawable2D.xmlDrawDefPlot2D["gridLinesPerMinorTick"];
					if (elem != null)
					{
						// Any text other than "false", ignoring case, counts as true, including an
						// empty element.
						return string.Compare(elem.InnerText, "FALSE", true) != 0;
					}
				}
				return false;
			}
			set
			{
				if (plotDrawable2D.xmlDrawDefPlot2D != null)
				{
					XmlElement elem = plotDrawable2D.xmlDrawDefPlot2D["gridLinesPerMinorTick"];
					if (elem != null)
					{
						elem.InnerText = value ? "true" : "false";
					}
				}
			}
		}

		public void InitializePlot()
		{
			try
			{
				// This is a concrete Plot2D class, each individual graph on a plot is represented by a GrCurve object
				while (plotDrawable2D.grobs.Count > 0)
				{
					// Removes curves from the end so the index always refers to an existing
					// element while the list shrinks. A failure partway is logged and may leave
					// some curves in place.
					plotDrawable2D.RemoveGrob((GrCurve)plotDrawable2D.grobs[plotDrawable2D.grobs.Count - 1], true);
				}
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e, "Error in SedoniaPlot.InitializePlot");
			}
		}

		public void AddGrob(string grobId, string displayString, string yAxisLAbel, IRemote iRemote)
		{
			// Create a stream for incoming data. The data consists
			// of timestamp and absorbance value pairs.  The 
			// laber displayed in the chart legend is the display
			// string
			MemoryStream stream = new MemoryStream();
			BinaryWriter largeObWriter = new BinaryWriter(stream);
			stream.Position = 0;
			// Create a stream that is a circular buffer so data does not
			// continue to append and grow a larger data source
			Data2DSparseRingDownloadStream _2DData = new Data2DSparseRingDownloadStream(
                stream, 
                ringSize,
                (float)this.windowMinutes);

			// Create the curve or line - each on its own axis
			GrCurve dataCurve = new GrCurve();
			dataCurve.id = grobId;
			dataCurve.infoLabel = displayString; // This is what is shown in the list legend
			dataCurve.leftLabel = yAxisLAbel;    // This is what is shown on the left axis
 			dataCurve.iRemote = iRemote;
			// Curve colour is fixed when the curve is added: the Nth curve (zero based) gets pen N
			// modulo 10. Removing curves does not reshuffle colours on the remaining ones. A later
			// pen change recolours by position in the grob list, so positions and colours can
			// diverge after removals.
			int nPen = plotDrawable2D.grobs.Count % m_penDataLines.Length;
			dataCurve.pen = new Pen(m_penDataLines[nPen]);
			dataCurve.Init((Data2D)_2DData);
			plotDrawable2D.AddGrob(dataCurve, true);
			// Resets the view so the new curve's axis is included.
			FullView(false);
		}

        public void ClearData(string grobId)
        {
            GrCurve c = FindGrob(grobId);
            if ( c != null)
            {
                MemoryStream stream = new MemoryStream();
                // Replacing the data source with an empty ring discards all points while keeping
                // the curve's id, pen and labels. Unlike AddGrob, this passes startTime as the
                // start of the window.
                Data2DSparseRingDownloadStream _2DData = new Data2DSparseRingDownloadStream(stream, ringSize, (float)this.windowMinutes, this.startTime);

                c.Init((Data2D)_2DData);
            }
            FullView(false);
        }
		/// <summary>
		/// Points for an unknown id are dropped silently. XMax and XWindow are accepted but not
		/// used here.
		/// </summary>
		public void AppendPlotdata(string id, long[] xValues, float[] yValues, float XMax, float XWindow)
		{
			GrCurve grCurve = FindGrob(id);
			if (grCurve == null)
			{
				return;
			}
			// Make a stream based on the new data, and pass it onto the grob
			// which contains this curve
			MemoryStream pointEntries = new MemoryStream();
			BinaryWriter bwPoints = new BinaryWriter(pointEntries);

			// Each point is written as an 8-byte tick count followed by a 4-byte float, 12 bytes
			// per point, which is the layout the ring stream reads. The loop is bounded by
			// yValues, so xValues must hold at least as many entries or an
			// IndexOutOfRangeException is thrown.
			for (int i = 0; i < yValues.Length; i++)
			{
				bwPoints.Write(xValues[i]);
				bwPoints.Write(yValues[i]);
			}
			// Rewind so the consumer reads the points from the start rather than from the end of
			// what was just written.
			pointEntries.Position = 0;
			base.AppendData(id, pointEntries);
		}

		#endregion

		#region SedoniaPlot Public Properties

		public float SampleInterval
		{
			get
			{
				return xSampleInterval;
			}
			set
			{
				xSampleInterval = value;
			}
		}
		public int SampleIntervalMs
		{
			get
			{
				return sampleIntervalMs;
			}
			set
			{
				sampleIntervalMs = value;
				// Converts milliseconds to minutes, the unit of the x axis. For example, 100 ms
				// becomes 100 / 60000 = 0.001667 minutes. Setting SampleInterval directly
				// afterwards overrides this without updating sampleIntervalMs.
				xSampleInterval = (float)sampleIntervalMs / 60000F;
			}
		}
		public int WindowMinutes
		{
			get
			{
				return this.windowMinutes;
			}
			set
			{
				this.windowMinutes = value;
			}
		}
		public float StartTime
		{
			get
			{
				return startTime;
			}
			set
			{
				startTime = value;
			}
		}
		[Localizable(true)]
		public string XAxisLabel
		{
			get
			{
				return xAxisLabel;
			}
			set
			{
				xAxisLabel = value;
				// Throws if the draw definition has not been loaded or lacks the element. This
				// setter does not check for null the way GridLineStyle does.
				plotDrawable2D.xmlDrawDefPlot2D["bottomLabel"].InnerText = xAxisLabel;
				RedrawPlot();
			}
		}
		[Localizable(true)]
		public string YAxisLabel
		{
			get
			{
				return yAxisLabel;
			}
			set
			{
				yAxisLabel = value;
				plotDrawable2D.xmlDrawDefPlot2D["leftLabel"].InnerText = yAxisLabel;
				RedrawPlot();
			}
		}
		public string PlotLabel
		{
			get
			{
				return plotLabel;
			}
			set
			{
				plotLabel = value;
			}
		}
		public bool UseScrollBars
		{
			get
			{
				return this.bScrollBars;
			}
			set
			{
				this.bScrollBars = value;
				// bool.ToString gives "True" or "False", so the draw definition parser must accept
				// that capitalisation.
				plotDrawable2D.xmlDrawDefPlot2D["useScrollbars"].InnerText = bScrollBars.ToString();
				RedrawPlot();
			}
		}

		[CategoryAttribute("Data Pen Color"),
		DescriptionAttribute("Pen for graph 1 data line color.")]
		public Color PenDataLine1
		{
			get
			{
				return this.m_penDataLines[0];
			}
			set
			{
				SetPenColor(0, value);
			}
		}
		[CategoryAttribute("Data Pen Color"),
		DescriptionAttribute("Pen for graph 2 data line color.")]
		public Color PenDataLine2
		{
			get
			{
				return m_penDataLines[1];
			}
			set
			{
				SetPenColor(1, value);
			}
		}
		[CategoryAttribute("Data Pen Color"),
		DescriptionAttribute("Pen for graph 3 data line color.")]
		public Color PenDataLine3
		{
			get
			{
				return m_penDataLines[2];
			}
			set
			{
				SetPenColor(2, value);
			}
		}
		[CategoryAttribute("Data Pen Color"),
		DescriptionAttribute("Pen for graph 4 data line color.")]
		public Color PenDataLine4
		{
			get
			{
				return m_penDataLines[3];
			}
			set
			{
				SetPenColor(3, value);
			}
		}
		[CategoryAttribute("Data Pen Color"),
		DescriptionAttribute("Pen for graph 5 data line color.")]
		public Color PenDataLine5
		{
			get
			{
				return m_penDataLines[4];
			}
			set
			{
				SetPenColor(4, value);
			}
		}
		[CategoryAttribute("Data Pen Color"),
		DescriptionAttribute("Pen for graph 6 data line color.")]
		public Color PenDataLine6
		{
			get
			{
				return m_penDataLines[5];
			}
			set
			{
				SetPenColor(5, value);
			}
		}
		[CategoryAttribute("Data Pen Color"),
		DescriptionAttribute("Pen for graph 7 data line color.")]
		public Color PenDataLine7
		{
			get
			{
				return m_penDataLines[6];
			}
			set
			{
				SetPenColor(6, value);
			}
		}
		[CategoryAttribute("Data Pen Color"),
		DescriptionAttribute("Pen for graph 8 data line color.")]
		public Color PenDataLine8
		{
			get
			{
				return m_penDataLines[7];
			}
			set
			{
				SetPenColor(7, value);
			}
		}

		[CategoryAttribute("Data Pen Color"),
		DescriptionAttribute("Pen for graph 9 data line color.")]
		public Color PenDataLine9
		{
			get
			{
				return m_penDataLines[8];
			}
			set
			{
				SetPenColor(8, value);
			}
		}

		[CategoryAttribute("Data Pen Color"),
		DescriptionAttribute("Pen for graph 10 data line color.")]
		public Color PenDataLine10
		{
			get
			{
				return m_penDataLines[9];
			}
			set
			{
				SetPenColor(9, value);
			}
		}

        #endregion

        #region SedoniaPlot Private properties
        private void SetPenColor(int penIndex, Color newColor)
		{
			if (m_penDataLines[penIndex] != newColor)
			{
				m_penDataLines[penIndex] = newColor;
				// Curves take pens round-robin by index modulo the pen count, so pen N colours
				// curves N, N+10, N+20 and so on. The loop steps by the array length to recolour
				// exactly those curves, e.g. pen 2 with 25 curves touches curves 2, 12 and 22.
				for (int i = penIndex; i < plotDrawable2D.grobs.Count; i += m_penDataLines.Length)
				{
					((GrCurve)plotDrawable2D.grobs[i]).pen = new Pen(m_penDataLines[penIndex]);
				}
				RedrawPlot();
			}
		}
		private void SedoniaPlot_OnViewUpdate(float top, float left, float bottom, float right)
		{
		}
		#endregion
	}
}
