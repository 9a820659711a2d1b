/*
 * Hosts a plot control that shows named curves, colours them, and saves each curve's options and
 * the grid options to an XML settings file. The constructor sets up ten default pens, the drawing
 * definition and the context menu, then loads the saved grid options. AddGrob and AppendPlotdata
 * create and fill curves; each new curve takes its saved channel options from the file, or
 * defaults if none are stored. GetSettings loads the file under a settings lock and adds any
 * missing Settings/ScanPlot/<Name>/Channels elements, so the later XPath lookups can find their
 * parent nodes. The properties dialog writes plot and channel options back through the same
 * XmlSerializer instances and then saves the file.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Security;
using System.Text;
using System.IO;
using System.Collections.Specialized;
using ElveZa;
using ElveZa.TalriLia;

namespace ElveZa
{
	/// <summary>
	/// Summary description for ScanPlot.
	/// </summary>
	public class ScanPlot : TalriLia.Plot2DControl
	{
		//========================================== methods

		public ScanPlot()
		{
			// Any failure during setup is logged and swallowed, so the control is still created,
			// possibly without a menu or saved grid options.
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				// Ten pen slots, all blue at first; a curve uses slot (curve count modulo 10) when
				// it is added, so the eleventh curve reuses slot 0.
				m_penDataLines = new Color[10];
				for ( int indx = 0; indx < m_penDataLines.Length; ++indx )
				{
					m_penDataLines[indx] = Color.Blue;
				}

				// The drawing definition string is assigned before the grid options are loaded,
				// because the GridLineStyle and GridLinesPerMinorTick setters write into the
				// plot's drawing definition XML.
				InitializeDrawDef();
				InWindowForm = true;
				CreateMenu();

				// The path uses this.Name, so the control's Name must be set by the time this
				// runs, or the settings are stored under an empty or default name.
				XmlDocument settings = GetSettings();
				AddPlotProperties( settings );
			}
			catch ( Exception ex )
			{
				TraceLog.WriteException( ex );
			}
		}

		/// <summary>
		/// If a handler is attached, the Full View menu item leaves resetting the view to that
		/// handler; with no handler the control resets itself.
		/// </summary>
		public event FullViewEventHandler FullViewEvent;

		private void OnFullViewInvoked()
		{
			if ( FullViewEvent != null )
				FullViewEvent(this, new EventArgs());
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Converts the mouse position from pixels to data coordinates on the curve's own axis and
		/// formats it as "value&lt;TAB&gt;label&lt;TAB&gt;at x". For example, a point at x 2.5 and
		/// y 0.8 on a curve labelled "AU" gives "0.8\tAU\tat 2.5".
		/// </summary>
		public override string GetHoverString(
				System.Drawing.Graphics g, 
				Point pt, 
				TalriLia.GrCurve grob)
		{
			ConvertCoordinates convert = new ConvertCoordinates(this.viewport, grob.currentAxis);
			PointF pt2 = convert.LPtoWP(pt);
			string s = string.Format("{0}\t{1}\tat {2}", pt2.Y, grob.leftLabel, pt2.X);

			return s;		
		}


		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion

		//------------------------------------------------------
		private void CreateMenu()
		{
			// The array holds exactly four items; BuildContextMenu adds them in this order: Full
			// View, Capture Plot, Plot Properties, Print.
			menuItemsSedoniaPlot = new MenuItem[4];
			int index = 0;

			menuItemsSedoniaPlot[index] = new MenuItem();
			menuItemsSedoniaPlot[index].Text = Resources.GetString( "StatusPlot_FullView" );
			menuItemsSedoniaPlot[index].Click += new EventHandler(MenuClickFullView);
			index++;

			menuItemsSedoniaPlot[index] = new MenuItem();
			menuItemsSedoniaPlot[index].Text = Resources.GetString( "StatusPlot_CapturePlot" );
			menuItemsSedoniaPlot[index].Click += new EventHandler(this.MenuClickPrintBMP);
			index++;

			menuItemsSedoniaPlot[index] = new MenuItem();
			menuItemsSedoniaPlot[index].Text = Resources.GetString( "StatusPlot_PlotProperties" );
			menuItemsSedoniaPlot[index].Click += new EventHandler(MenuClickPlotProperties);
			index++;

			menuItemsSedoniaPlot[index] = new MenuItem();
			menuItemsSedoniaPlot[index].Text = Resources.GetString( "StatusPlot_Print" );
			menuItemsSedoniaPlot[index].Click += new EventHandler(MenuClickPrint);
			index++;

		}

		/// <summary>
		/// Creates the serializer the first time it is needed and caches it in a field, so every
		/// later channel read and write uses the same instance.
		/// </summary>
		private XmlSerializer GetChannelSerializer()
		{
			if ( _xmsChannel == null )
			{
				_xmsChannel = new XmlSerializer( typeof( PropertiesDialog.ChannelProperties ) );
			}
			return _xmsChannel;
		}

		private XmlSerializer GetPlotPropertiesSerializer()
		{
			if ( _xmsPlot == null )
			{
				_xmsPlot = new XmlSerializer( typeof( PropertiesDialog.PlotProperties ) );
			}
			return _xmsPlot;
		}

		/// <summary>
		/// Reads the PlotProperties element's inner XML, which is the serialized object that
		/// OnPropertiesRequest stores as its single child. If there is no such element, grid lines
		/// are turned off. The result goes to both the cached _plotProperties and the drawing
		/// definition.
		/// </summary>
		private void AddPlotProperties( XmlDocument settings )
		{
			string path = string.Format( "/Settings/ScanPlot/{0}/PlotProperties", this.Name);
			XmlElement elem = (XmlElement)settings.SelectSingleNode( path );
			PropertiesDialog.PlotProperties props = null;
			if ( elem != null )
			{
				XmlSerializer xms = GetPlotPropertiesSerializer();
				string xml = elem.InnerXml;
				StringReader reader = new StringReader(xml);

				props = (PropertiesDialog.PlotProperties)xms.Deserialize( reader );
			}
			else
			{
				props = new PropertiesDialog.PlotProperties();
				props.GridLinesPerMinorTick = false;
				props.Style = PropertiesDialog.GridStyle.None;
			}
			_plotProperties = props;
			this.GridLineStyle = props.Style.ToString();
			this.GridLinesPerMinorTick = props.GridLinesPerMinorTick;
		}

		/// <summary>
		/// Makes sure at least one curve is drawn: if every curve is hidden, the first curve in the
		/// list is made visible again. Nothing happens when there are no curves.
		/// </summary>
		private void ForceOneChannelVisible()
		{
			if ( this.plotDrawable2D.grobs.Count == 0 ) return;

			bool visibleFound = false;
			foreach ( GrCurve c in plotDrawable2D.grobs )
			{
				if ( c.visible )
				{
					visibleFound = true;
					break;
				}
			}
			if ( !visibleFound )
			{
				TalriLia.GrCurve c = (TalriLia.GrCurve) plotDrawable2D.grobs[0];
				c.visible = true;
			}
		}

		/// <summary>
		/// Returns the settings document. If loading fails, the error is logged and the empty
		/// document is returned, so callers then find none of the nodes they look up.
		/// </summary>
		private XmlDocument GetSettings()
		{
			XmlDocument xmldoc = new XmlDocument();
			// A null resolver stops the loader from fetching external resources that the file
			// refers to, such as a DTD.
			xmldoc.XmlResolver = null;

			// The lock is only held while the file is read and the missing nodes are added; it is
			// released before the method returns.
			using (new DallenorSettingsLock())
			{
				try
				{
					xmldoc.Load( DallenorSettings.SettingsFilePath );

					// Each step adds one level to the XPath and creates the element if it is
					// missing, giving Settings/ScanPlot/<Name>/Channels. The parent nodes must
					// exist before a child can be appended to them.
					string path = "/Settings";
					XmlElement settings = (XmlElement) xmldoc.SelectSingleNode( path );
					if ( settings == null )
					{
						settings = xmldoc.CreateElement( "Settings" );
						xmldoc.AppendChild(settings);
					}

					path += "/ScanPlot";
					XmlElement scanPlot = (XmlElement) xmldoc.SelectSingleNode( path );
					if ( scanPlot == null )
					{
						scanPlot = xmldoc.CreateElement( "ScanPlot" );
						settings.AppendChild( scanPlot );
					}

					path += "/"+this.Name;
					XmlElement plotName = (XmlElement) xmldoc.SelectSingleNode( path );
					if ( plotName == null )
					{
						plotName = xmldoc.CreateElement( this.Name );
						scanPlot.AppendChild( plotName );
					}

					path += "/Channels";
					XmlElement channels = (XmlElement) xmldoc.SelectSingleNode( path );
					if ( channels == null )
					{
						channels = xmldoc.CreateElement( "Channels" );
						plotName.AppendChild( channels );
					}
				}
				catch ( Exception ex )
				{
					TraceLog.WriteException( ex, "Error in ScanPlot.GetSettings" );
				}
			}
			
			return xmldoc;
		}

		/// <summary>
		/// The order matters: the dialog result is stored and applied to the grid first, then the
		/// settings file is read again, and the plot options and every curve's options are merged
		/// into it before one Save.
		/// </summary>
		private void OnPropertiesRequest()
		{
			PropertiesDialog dlg = new PropertiesDialog(false);
			dlg.SetChannelProperties( this.plotDrawable2D, channelProperties );
			dlg.AllPlotProperties = this._plotProperties;
			if ( dlg.ShowDialog() == DialogResult.OK )
			{
				try
				{
					this._plotProperties = dlg.AllPlotProperties;
					// The new grid options are shown on screen before the file is written, so a
					// later save error does not undo them on screen.
					UpdateGridOptions();

					XmlDocument settings = GetSettings();
					
					XmlSerializer xms = GetPlotPropertiesSerializer();
					StringBuilder sb = new StringBuilder();
					sb.Length = 0;
					TextWriter writer = new StringWriter(sb);
					// The object is serialized to text and loaded into a separate document, then
					// ImportNode copies the element into the settings document. A node from one
					// XmlDocument cannot be appended to another without this import.
					xms.Serialize( writer, this._plotProperties );
					
					XmlDocument tempDoc = new XmlDocument();

					TextReader reader = new StringReader(sb.ToString());
					tempDoc.Load(reader);

					XmlNode node = settings.ImportNode( tempDoc.DocumentElement, true );
					string path = string.Format( "/Settings/ScanPlot/{0}/PlotProperties", this.Name);
					XmlElement plotProperties = (XmlElement)settings.SelectSingleNode( path );
					if ( plotProperties == null )
					{
						string root = string.Format( "/Settings/ScanPlot/{0}", this.Name);
						XmlElement rootNode = (XmlElement)settings.SelectSingleNode( root );
						plotProperties = settings.CreateElement( "PlotProperties" );
						rootNode.AppendChild( plotProperties );
						plotProperties.AppendChild( node );
					}
					else
					{
						// An existing PlotProperties element is expected to hold exactly one
						// child, the earlier serialized object, which this replaces.
						XmlNode oldNode = plotProperties.FirstChild;
						plotProperties.ReplaceChild( node, oldNode );
					}

					//write channel settings to xml doc
					string channelPath = string.Format( "/Settings/ScanPlot/{0}/Channels", this.Name);
					XmlElement channels = (XmlElement)settings.SelectSingleNode( channelPath );
					XmlSerializer xmsChannel = GetChannelSerializer();
					for ( int indx = 0; indx < plotDrawable2D.grobs.Count; ++indx )
					{
						GrCurve grCurve = (GrCurve)plotDrawable2D.grobs[indx];
						// The dialog gives the edited options for each curve. These are written to
						// the file and applied to the curve in the same pass.
						PropertiesDialog.ChannelProperties prop = dlg.get_properties( grCurve );
						sb.Length = 0;
						writer = new StringWriter(sb);
						xmsChannel.Serialize( writer, prop );

						tempDoc = new XmlDocument();

						reader = new StringReader(sb.ToString());
						tempDoc.Load(reader);

						node = settings.ImportNode( tempDoc.DocumentElement, true );
						
						// Spaces, '#' and ';' become '_' so the channel name can be used as an
						// element name, e.g. "Ch #1;A" becomes "Ch__1_A". AddGrob makes the same
						// change to the id when it looks up saved options, so the two must stay
						// the same.
						string name = prop.name.Replace(' ', '_').Replace('#', '_').Replace(';', '_');
						XmlElement channel = (XmlElement)channels.SelectSingleNode( name );
						if ( channel == null )
						{
							channel = settings.CreateElement( name );
							channels.AppendChild( channel );
							channel.AppendChild( node );
						}
						else
						{
							XmlNode oldNode = channel.FirstChild;
							channel.ReplaceChild( node, oldNode );
						}
						SetCurveProperties( grCurve, prop );
					}
					settings.Save( DallenorSettings.SettingsFilePath );
				}
				catch ( Exception ex ) 
				{
					TraceLog.WriteException( ex, "Error in ScanPlot.OnPropertiesRequest" );
				}
				// This runs after the catch block, so even if the save fails the user cannot end
				// up with every curve hidden.
				ForceOneChannelVisible();
			}
		}

		/// <summary>
		/// The event is raised first; the view is only reset here when no handler is attached.
		/// </summary>
		protected void MenuClickFullView(Object sender, EventArgs e)
		{
			OnFullViewInvoked();
			if( FullViewEvent == null )
			{
				ResetFullView();
			}
		}

		protected void MenuClickZoomOut(Object sender, EventArgs e)
		{
			PopZoom();
		}

		protected void MenuClickPrint(Object sender, EventArgs e)
		{
			Print( Resources.GetString( "StatusPlot_PrintTitle" ) );
		}

		/// <summary>
		/// The image is taken before the dialog opens, so it shows the plot as it was when Print
		/// was called. The page is set to landscape, and printing only happens if the user presses
		/// OK, using the printer they chose.
		/// </summary>
		public void Print( string title )
		{
			DallenorPrintDocument pd = new DallenorPrintDocument(title);
			Bitmap img = GetImage();
			pd.AddImage(img, true);
			pd.DefaultPageSettings.Landscape = true;
			PrintDialog dlgPrint = new PrintDialog();
			dlgPrint.Document = pd;

			DialogResult result = dlgPrint.ShowDialog();

			if (result == DialogResult.OK)
			{
				pd.PrinterSettings = dlgPrint.PrinterSettings;
				pd.Print();
			}
		}

		private void InitializeDrawDef()
		{
			// Default drawing definition for the plot control. The gridLineStyle,
			// gridLinesPerMinorTick, bottomLabel, leftLabel and useScrollbars elements are the
			// nodes that the properties below read and write.
			XMLDrawDef2D =
				"<drawDef xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:type=\"DrawDefPlot2DChrom\">\r\n" +
				"			<title>Plot	2D Chromatogram</title>	 \r\n" +
				"			<useXYBox>true</useXYBox>\r\n" +
				"			<useYAxisLabel>true</useYAxisLabel>\r\n" +
				"			<leftLabel></leftLabel>\r\n" +
				"			<useXAxisLabel>true</useXAxisLabel>\r\n" +          
				"			<bottomLabel>Minutes</bottomLabel> \r\n" +
				"			<useRightAxisLabel>true</useRightAxisLabel>\r\n" +
				"			<rightLabel>test</rightLabel>	 \r\n" +
				"			<useTopAxisLabel>true</useTopAxisLabel>\r\n" +
				"			<topLabel>My Graph</topLabel>\r\n" +
				"			<useXAxisUnits>true</useXAxisUnits>\r\n" +
				"			<useYAxisUnits>true</useYAxisUnits>\r\n" +
				"			<useRightAxisUnits>true</useRightAxisUnits>\r\n" +
				"			<useTopAxisUnits>true</useTopAxisUnits>\r\n" +
				"			<useXAxisAutoTicks>true</useXAxisAutoTicks>\r\n" +
				"			<useYAxisAutoTicks>true</useYAxisAutoTicks>\r\n" +
				"			<useRightAxisAutoTicks>true</useRightAxisAutoTicks>\r\n" +
				"			<useTopAxisAutoTicks>true</useTopAxisAutoTicks>\r\n" + 
				"			<fullView>\r\n" +
				"				<x>0.00</x>\r\n" +
				"				<y>0.00</y>\r\n" +
				"				<width>0.00</width>\r\n" +
				"				<height>0.00</height>\r\n" +
				"			</fullView>\r\n" +
				"			<gridLineStyle>NONE</gridLineStyle>\r\n" +
				"			<gridLinesPerMinorTick>false</gridLinesPerMinorTick>\r\n" +
				"			<useScrollbars>false</useScrollbars>\r\n" +
				"			<mousePositionDisplayType>NONE</mousePositionDisplayType>		\r\n" +
				"			<overlayType>STACK</overlayType> \r\n" +
				"			<autoStack>true</autoStack>\r\n" +
				"			<autoStackSize>50</autoStackSize>\r\n" +
				"			<stackCount>10</stackCount>\r\n" +
				"			<individualStackZoom>false</individualStackZoom>\r\n" +
				"			<fontTitle>Times New Roman</fontTitle>\r\n" +
				"			<fontLegend>Times New Roman</fontLegend>\r\n" +
				"			<fontAxisLabel>Times New Roman</fontAxisLabel>\r\n" +
				"			<fontUnitLabel>Times New Roman</fontUnitLabel>\r\n" +
				"			<penAxisLines>0xFF000000</penAxisLines>\r\n" +
				"			<penGridLines>0xFF000000</penGridLines>\r\n" +
				"			<penScaleLines>0xFF000000</penScaleLines>\r\n" +
				"			<penSelectedData>0xFF000000</penSelectedData>\r\n" +
				"			<penChromTickMarks>0xFF000000</penChromTickMarks>\r\n" +
				"			<penBaselines>0xFF000000</penBaselines>\r\n" +
				"			<penEventMarkers>0xFF000000</penEventMarkers>\r\n" +
				"			<penComponentMarkers>0xFF000000</penComponentMarkers>\r\n" +
				"			<penDataLine1>0xFFFF0000</penDataLine1>\r\n" +
				"			<penDataLine2>0xFF0000FF</penDataLine2>\r\n" +
				"			<penDataLine3>0xFF00FF00</penDataLine3>\r\n" +
				"			<penDataLine4>0xFFBEBEBE</penDataLine4>\r\n" +
				"			<penDataLine5>0xFFFFC0CB</penDataLine5>\r\n" +
				"			<penDataLine6>0xFFA020F0</penDataLine6>\r\n" +
				"			<penDataLine7>0xFFFFFF00</penDataLine7>\r\n" +
				"			<penDataLine8>0xFFFFA500</penDataLine8>\r\n" +
				"			<penBackground>0xFFFFFFFF</penBackground>\r\n" +
				"			<scaleType>AUTOSCALE</scaleType>\r\n" +
				"			<normalizeType>NT_MIN_MAX</normalizeType>\r\n" +
				"			<axisTransparent>false</axisTransparent>\r\n" +
				"			<axisColor>Black</axisColor>\r\n" +
				"			<scalePercent>100.000</scalePercent>\r\n" +
				"			<normalizeX>true</normalizeX>\r\n" +
				"			<normalizeY>true</normalizeY>  \r\n" +
				"			<normalizeFullY>true</normalizeFullY>	 \r\n" +
				"			<normalizeValue>0.000</normalizeValue>\r\n" +
				"			<xAxisMajorTicks>10</xAxisMajorTicks>\r\n" +
				"			<yAxisMajorTicks>10</yAxisMajorTicks>  \r\n" +
				"			<rightAxisMajorTicks>10</rightAxisMajorTicks>\r\n" +
				"			<topAxisMajorTicks>10</topAxisMajorTicks>\r\n" +
				"			<xAxisMinorTicks>10</xAxisMinorTicks>\r\n" +
				"			<yAxisLabelsShowAll>false</yAxisLabelsShowAll>\r\n" +
				"			<yAxisMinorTicks>6</yAxisMinorTicks>\r\n" +
				"			<rightAxisMinorTicks>10</rightAxisMinorTicks>\r\n" +
				"			<topAxisMinorTicks>10</topAxisMinorTicks>\r\n" +
				"			<xAxisTickIncrement>10.000</xAxisTickIncrement>\r\n" +
				"			<yAxisTickIncrement>10.000</yAxisTickIncrement>\r\n" +
				"			<rightAxisTickIncrement>10.000</rightAxisTickIncrement>\r\n" +
				"			<topAxisTickIncrement>10.000</topAxisTickIncrement>\r\n" +
				"			<majorTickSize>10</majorTickSize>\r\n" +
				"			<minorTickSize>10</minorTickSize>\r\n" +
				"			<rotationAngle>RA_0</rotationAngle>\r\n" +
				"			<xStartScaling>0.000</xStartScaling>\r\n" +
				"			<xEndScaling>0.000</xEndScaling>\r\n" +
				"			<yStartScaling>0.000</yStartScaling>\r\n" +
				"			<yEndScaling>0.000</yEndScaling>\r\n" +
				"			</drawDef>";
		}

		//------------------------------------------------------
		private void SetPenColor(int penIndex, Color newColor)
		{
			// If the colour has not changed, nothing happens and the plot is not redrawn.
			if ( m_penDataLines[penIndex] != newColor )
			{
				m_penDataLines[penIndex] = newColor;
				// Only the curves that use this slot are updated: indices penIndex, penIndex+10,
				// penIndex+20 and so on. This matches the modulo rule in AddGrob; for example,
				// slot 2 with 25 curves updates curves 2, 12 and 22.
				for( int idx = penIndex; 
					idx < plotDrawable2D.grobs.Count; 
					idx += m_penDataLines.Length )
				{
					((TalriLia.GrCurve)plotDrawable2D.grobs[idx]).pen 
						= new Pen(m_penDataLines[penIndex]);
				}
				Invalidate();
			}
		}

		//------------------------------------------------------
		private void UpdateGridOptions()
		{
			//gridLineStyle
			GridLinesPerMinorTick = _plotProperties.GridLinesPerMinorTick;
			// The grid style enum is stored as its name; the GridLineStyle setter turns that name
			// into a DashStyle value or keeps "NONE".
			GridLineStyle = _plotProperties.Style.ToString();
			Invalidate();
		}

		//------------------------------------------------------
		public override void BuildContextMenu() 
		{ 
			// The menu is cleared before the items are added, so rebuilding it does not add the
			// four items twice.
			ContextMenu.MenuItems.Clear();
			ContextMenu.MenuItems.AddRange( menuItemsSedoniaPlot );
		}
		
		public void InitializePlot()
		{
			try
			{
				// Removes curves from the end of the list until it is empty; removing the last
				// item each time means the indices of the remaining curves do not shift during the
				// loop.
				while (plotDrawable2D.grobs.Count > 0)
					plotDrawable2D.RemoveGrob((TalriLia.GrCurve)plotDrawable2D.grobs[plotDrawable2D.grobs.Count-1], true);
			}
			catch( Exception ex )
			{
				TraceLog.WriteException( ex, "Error in ScanPlot.InitializePlot" );
			}

			// After the curves are cleared, the saved grid options are applied again.
			XmlDocument settings = GetSettings();
			AddPlotProperties( settings );
		}

		/// <summary>
		/// Adds an empty curve with the given x range. Its visibility, colour and scaling come from
		/// the saved channel options for grobId, or from defaults if none are stored. The view is
		/// then refitted.
		/// </summary>
		public void AddGrob(string grobId, 
							string displayString, 
							string yAxisLAbel,
							float xmin,
							float xmax)
		{
			MemoryStream startStream = new MemoryStream();
			BinaryWriter mBinaryStream = new BinaryWriter(startStream);
			startStream.Position = 0;
			TalriLia.Data2DSparseStream mDataObj = 
				new TalriLia.Data2DSparseStream(startStream);

			TalriLia.GrCurve grCurve 
				= new TalriLia.GrCurve();
			grCurve.id = grobId;
			grCurve.infoLabel = displayString;
			grCurve.leftLabel = yAxisLAbel;
			// Example: with 11 curves already present, 11 % 10 = 1, so the new curve uses slot 1.
			// Saved channel options can replace this pen colour a few lines below.
			int pen = plotDrawable2D.grobs.Count % m_penDataLines.Length;
			grCurve.pen = new Pen(m_penDataLines[pen]);
			grCurve.Init( mDataObj );
			grCurve.data2D.XMin = xmin;
			grCurve.data2D.XMax = xmax;
			plotDrawable2D.AddGrob( grCurve, true );

			// The current x value for this curve starts at zero.
			xCurrent[ grobId ] = 0.0f;

			XmlDocument settings = GetSettings();
			string name = grobId.Replace(' ', '_').Replace('#', '_').Replace(';', '_');
			string path = string.Format( "/Settings/ScanPlot/{0}/Channels/{1}", this.Name, name);
			XmlElement elem = (XmlElement) settings.SelectSingleNode( path );
			PropertiesDialog.ChannelProperties properties = null;
			if ( elem != null )
			{
				XmlSerializer xms = GetChannelSerializer();
				string xml = elem.InnerXml;
				StringReader reader = new StringReader(xml);
				properties = (PropertiesDialog.ChannelProperties)xms.Deserialize( reader );
			}
			else
			{
				properties = new PropertiesDialog.ChannelProperties( grobId );
			}
			// Stored by id so the properties dialog can show and edit this curve's options later.
			channelProperties[ grobId ] = properties;
			SetCurveProperties( grCurve, properties );
			ForceOneChannelVisible();

			FullView(false);
		}

		/// <summary>
		/// Applies one channel's saved options to a curve. The pen is only disposed and replaced
		/// when the colour changes. Manual min/max values are always copied, but they only take
		/// effect when autoscale is off, because then IndividualScaling is chosen.
		/// </summary>
		private void SetCurveProperties( GrCurve curve, PropertiesDialog.ChannelProperties properties )
		{
			curve.visible = properties.visible;
			if ( curve.pen.Color != properties.lineColor )
			{
				curve.pen.Dispose();
				curve.pen = new Pen( properties.lineColor );
			}
			curve.yAxisIndividualScalingMinY = properties.manualMinScale;
			curve.yAxisIndividualScalingMaxY = properties.manualMaxScale;
			curve.yAxisIndividualScaling = properties.autoscale ? TalriLia.GrCurve.ScalingType.AutoScaling : TalriLia.GrCurve.ScalingType.IndividualScaling;
		}

		/// <summary>
		/// Replaces the curve's data with an empty stream and keeps its pen and options. The view
		/// is refitted even if no curve has this id.
		/// </summary>
		public void ClearData( string grobId )
		{
			TalriLia.GrCurve grCurve = FindGrob(grobId);
			if (grCurve != null)
			{
				MemoryStream startStream = new MemoryStream();
				TalriLia.Data2DSparseStream mDataObj = 
					new TalriLia.Data2DSparseStream(startStream);
				grCurve.Init( mDataObj );
			}

			FullView(false);
		}

		/// <summary>
		/// Returns false, adding nothing, if the id is unknown or the two arrays differ in length.
		/// Otherwise each pair is written as x then y, as 4-byte floats. For example, 3 points give
		/// a 24-byte stream.
		/// </summary>
		public bool AppendPlotdata( string id, float[] xAxis, float[] yAxis )
		{
			TalriLia.GrCurve grCurve = FindGrob(id);
			if ( grCurve == null || xAxis.Length != yAxis.Length )
				return false;

			MemoryStream memStream = new MemoryStream();
			BinaryWriter mBinaryStream = new BinaryWriter(memStream);
			for (int i = 0; i < xAxis.Length; i++)
			{
				mBinaryStream.Write(xAxis[i]);
				mBinaryStream.Write(yAxis[i]);
			}
			// The stream is rewound so AppendData reads it from the first pair.
			memStream.Position = 0;
	
			AppendData(id, memStream);

			FullView(false);
			return true;
		}

		public void ResetFullView()
		{
			FullView(true);
		}

		public void MenuClickPlotProperties(object sender, EventArgs e)
		{
			OnPropertiesRequest();
		}

		#region Public Properties
		/// <summary>
		/// Reads and writes the gridLineStyle text in the drawing definition. The getter returns
		/// "NONE" if the definition or the element is missing.
		/// </summary>
		public string GridLineStyle
		{
			get
			{
				if ( plotDrawable2D.xmlDrawDefPlot2D != null )
				{
					XmlNode style = plotDrawable2D.xmlDrawDefPlot2D["gridLineStyle"];
					if ( style != null )
					{
						return style.InnerText;
					}
				}
				return "NONE";
			}
			set
			{
				if ( plotDrawable2D.xmlDrawDefPlot2D != null )
				{
					XmlNode style = plotDrawable2D.xmlDrawDefPlot2D["gridLineStyle"];
					if ( style != null )
					{
						try
						{
							// "NONE", in any case, is stored as given. Other values must be
							// DashStyle names, ignoring case. Custom is stored as "DASH". An
							// unknown name throws in Enum.Parse, which is logged, and the stored
							// text is left as it was.
							if ( string.Compare( value, "NONE", true ) != 0 )
							{
								DashStyle gridstyle = (DashStyle)Enum.Parse( typeof(DashStyle), value, true );
								//something wrong with dashstyle "custom"
								if ( gridstyle == DashStyle.Custom )
									value = "DASH";
							}
							style.InnerText = value;
						}
						catch ( Exception ex )
						{
							TraceLog.WriteException( ex, "Error in SedoniaPlot.GridLineStyle.set" );
						}
					}
				}
			}
		}

		public bool GridLinesPerMinorTick
		{
			get
			{
				if ( plotDrawable2D.xmlDrawDefPlot2D != null )
				{
					XmlNode gridlines = plotDrawable2D.xmlDrawDefPlot2D["gridLinesPerMinorTick"];
					if ( gridlines != null )
					{
						// Any text other than "false", ignoring case, counts as true, so an empty
						// element reads as true.
						return string.Compare( gridlines.InnerText, "FALSE", true ) != 0;
					}
				}
				return false;
			}
			set
			{
				if ( plotDrawable2D.xmlDrawDefPlot2D != null )
				{
					XmlNode gridlines = plotDrawable2D.xmlDrawDefPlot2D["gridLinesPerMinorTick"];
					if ( gridlines != null )
					{
						gridlines.InnerText = value ? "true" : "false";
					}
				}
			}
		}

		[ Localizable(true) ]
		public string XAxisLabel
		{
			get { return xAxisLabel; }
			set 
			{
				xAxisLabel = value;
				// The label is also written into the drawing definition's bottomLabel element,
				// which is what the plot draws.
				plotDrawable2D.xmlDrawDefPlot2D["bottomLabel"].InnerText = xAxisLabel;
				Invalidate();
			}
		}

		[ Localizable(true) ]
		public string YAxisLabel
		{
			get { return yAxisLabel; }
			set 
			{
				yAxisLabel = value;
				plotDrawable2D.xmlDrawDefPlot2D["leftLabel"].InnerText = yAxisLabel;
				Invalidate();		
			}
		}

		public string PlotLabel
		{
			// Only the field changes; the drawing definition is not touched, so setting this does
			// not redraw the plot.
			get { return plotLabel; }
			set 
			{
				plotLabel = value; 
			}
		}

		public bool UseScrollBars
		{
			get { return bScrollBars; } 
			set 
			{
				bScrollBars = value;
				// bool.ToString gives "True" or "False" with a capital letter.
				plotDrawable2D.xmlDrawDefPlot2D["useScrollbars"].InnerText = bScrollBars.ToString();		
				Invalidate();
			}
		}

		/// <summary>
		/// PenDataLine1 to PenDataLine10 map to slots 0 to 9. Setting one recolours every curve
		/// that uses that slot, through SetPenColor.
		/// </summary>
		[Category("Data\tPen\tColor"), Description("Pen for graph\t1 data line\tcolor.")]
		public Color PenDataLine1
		{
			get { return m_penDataLines[0]; }
			set { SetPenColor(0, value); }
		}

		[Category("Data\tPen\tColor"), Description("Pen for graph\t2 data line\tcolor.")]
		public Color PenDataLine2
		{
			get { return m_penDataLines[1]; }
			set { SetPenColor(1, value); }
		}

		[Category("Data\tPen\tColor"), Description("Pen for graph\t3 data line\tcolor.")]
		public Color PenDataLine3
		{
			get { return m_penDataLines[2]; }
			set { SetPenColor(2, value); }
		}

		[Category("Data\tPen\tColor"), Description("Pen for graph\t4 data line\tcolor.")]
		public Color PenDataLine4
		{
			get { return m_penDataLines[3]; }
			set { SetPenColor(3, value); }
		}

		[Category("Data\tPen\tColor"), Description("Pen for graph\t5 data line\tcolor.")]
		public Color PenDataLine5
		{
			get { return m_penDataLines[4]; }
			set { SetPenColor(4, value); }
		}

		[Category("Data\tPen\tColor"), Description("Pen for graph\t6 data line\tcolor.")]
		public Color PenDataLine6
		{
			get { return m_penDataLines[5]; }
			set { SetPenColor(5, value); }
		}

		[Category("Data\tPen\tColor"), Description("Pen for graph\t7 data line\tcolor.")]
		public Color PenDataLine7
		{
			get { return m_penDataLines[6]; }
			set { SetPenColor(6, value); }
		}

		[Category("Data\tPen\tColor"), Description("Pen for graph\t8 data line\tcolor.")]
		public Color PenDataLine8
		{
			get { return m_penDataLines[7]; }
			set { SetPenColor(7, value); }
		}

		[Category("Data\tPen\tColor"), Description("Pen for graph\t9 data line\tcolor.")]
		public Color PenDataLine9
		{
			get { return m_penDataLines[8]; }
			set { SetPenColor(8, value); }
		}

		[Category("Data\tPen\tColor"), Description("Pen for graph\t10 data\tline color.")]
		public Color PenDataLine10
		{
			get { return m_penDataLines[9]; }
			set { SetPenColor(9, value); }
		}

		#endregion

		/// <summary>
		/// Signature of FullViewEvent handlers; the event is raised with empty EventArgs.
		/// </summary>
		public delegate void FullViewEventHandler(object sender, EventArgs e);

		//========================================== private
		private Container components = null;
		
		//IDictionary for the current x value
		private IDictionary xCurrent = new HybridDictionary(5, false);

		//the tag displayed in the popup box
		private string xAxisLabel = "Minutes"; //xmlDrawDef.xAxis.Tag
		/// <summary>
		/// Default label for the y axis.
		/// </summary>
		private string yAxisLabel = "AU";

		private string plotLabel = "";

		//scrollbars
		private bool bScrollBars = true;//xmlDrawDef.UseScrollbars

		/// <summary>
		/// Ten colour slots, filled in the constructor; slot count modulo sets the pen that each
		/// new curve gets.
		/// </summary>
		private Color[] m_penDataLines;

		//------------------------------------------------------
		private MenuItem[] menuItemsSedoniaPlot;

		/// <summary>
		/// Channel options keyed by curve id, filled by AddGrob and passed to the properties
		/// dialog.
		/// </summary>
		private IDictionary channelProperties = new HybridDictionary( 15, false );

		private string _settingsFileName;
		/// <summary>
		/// Cached serializers, created on first use by the two Get...Serializer methods.
		/// </summary>
		private XmlSerializer _xmsChannel;
		private XmlSerializer _xmsPlot;
		/// <summary>
		/// Current plot options. AddPlotProperties replaces this with the saved or default values
		/// during construction.
		/// </summary>
		private PropertiesDialog.PlotProperties _plotProperties = new PropertiesDialog.PlotProperties();
	}
}//end of ElveZa namespace
