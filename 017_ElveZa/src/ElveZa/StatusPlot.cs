/*
 * Plots instrument status channels over time in a Windows Forms control built on SedoniaPlot, with
 * each channel drawn as a GrCurve. Channels are listed through IRemoteStatusCollator, and each
 * one's ChannelProperties are read from the shared settings XML file; only channels with an entry
 * in channelProperties are ever loaded or polled. Data arrives two ways: LoadDataInternal reads a
 * fixed time window in one pass, while a RealtimeThread asks GetStatus for the points after each
 * channel's endPoint and hands the result to PlotPoints. Zooming pushes DataView snapshots on
 * _zoomStack and reloads the narrower range, and PopZoom or ResetFullView step back out. An
 * Initialize overload must run first, because it builds the context menu and the channels; only
 * the IRemote overload creates the realtime thread that the enable and disable helpers drive.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Drawing;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using ElveZa.TalriLia;
using ElveZa.Remote;
using System.Runtime.Remoting;
using System.IO;
using System.Drawing.Imaging;
using System.Text;
using System.Xml.Serialization;


namespace ElveZa
{
	public class StatusPlot : SedoniaPlot
	{
		/// <summary>
		/// Handler for DataChanged, which OnDataChanged raises each time LoadDataInternal is about
		/// to read a new time window.
		/// </summary>
		public delegate void DataChangedEventHandler(object sender, DataChangedEventArgs e);
		/// <summary>
		/// Carries the time window a load is about to read, so listeners can follow the plotted
		/// range.
		/// </summary>
		public class DataChangedEventArgs : EventArgs
		{
			private DateTime _start;
			private DateTime _end;

			public DataChangedEventArgs(DateTime start, DateTime end)
			{
				_start = start;
				_end = end;
			}
			public DateTime Start
			{
				get {return _start;}
			}
			public DateTime End
			{
				get {return _end;}
			}
		}
		
		public delegate void FullViewEventHandler(object sender, System.EventArgs e);
		public delegate void UpdateEnableChangedEventHandler(object sender, System.EventArgs e);

		/// <summary>
		/// One channel's batch of new points: xValues are DateTime ticks and yValues the readings,
		/// two parallel arrays of the same length built in GetStatus.
		/// </summary>
		private class PointData
		{
			public float[] yValues;
			public long[] xValues;

			public PointData()
			{
			}
		}
		/// <summary>
		/// Number of points asked for per channel when a whole window is read; sample intervals are
		/// derived from it, e.g. a 10 minute window gives 10*60000/2000 = 300 ms.
		/// </summary>
		private int maxPoints = 2000;
		private int sampleIntervalMs = 100;
		/// <summary>
		/// Maps a channel id ("instrument.channelId") to the DateTime where its last realtime read
		/// ended, or to null, which makes GetStatus seed the next read from the collator's end
		/// time.
		/// </summary>
		private IDictionary endPoint = new HybridDictionary(15);
		/// <summary>
		/// Decides where the window starts: Latest follows new data through the realtime thread,
		/// while Earliest and Custom read a fixed window.
		/// </summary>
		private PropertiesDialog.StartStyle startType = PropertiesDialog.StartStyle.Latest;
		/// <summary>
		/// Maps a channel id ("instrument.channelId") to its ChannelProperties; membership here is
		/// what LoadDataInternal and GetStatus check before reading a channel.
		/// </summary>
		private IDictionary channelProperties = new HybridDictionary(15);

		/// <summary>
		/// Snapshot of a zoom level kept on _zoomStack: the full data extent at the time, every
		/// curve's axis rectangle in grob order, and the StartTime offset, so PopZoom can restore
		/// them.
		/// </summary>
		private new class DataView 
		{
			public DateTime start;
			public DateTime end;
			public RectangleF[] axes;
			public float xStart;
		}

		/// <summary>
		/// Holds DataView objects, one per zoom of a minute or more made through
		/// StatusPlot_OnZoomChanged.
		/// </summary>
		private Stack _zoomStack = new Stack();
		IContainer components;
		private DateTime fullViewStart = new DateTime(0);
		private DateTime fullViewEnd = new DateTime(0);
		IRemoteStatusCollator iRemoteStatusCollator;
		bool initialized;
		/// <summary>
		/// Length in minutes of the window that ResetFullView shows; set from the properties
		/// dialog.
		/// </summary>
		int _fullDuration = 10;
		RealtimeThread realtimeThread;
		/// <summary>
		/// Start of the fixed window used when StartType is Custom or Earliest; GetStatus and
		/// MenuClickSaveAs read from here.
		/// </summary>
		DateTime customStartTime;
		DateTime customEndTime;
		bool showFullMenu = true;
		bool showEnableUpdateMenuItem = true;
		bool showFullViewMenuItem = true;
		bool showZoomOutMenuItem = true;
		bool showPrintMenuItem = true;
		bool isRealtimeUpdateEnabled = true;
		MenuItem[] menuItemsSedoniaPlot;
		MenuItem enableMenu;
		MenuItem saveAsMenu;
		private string _systemName;
		/// <summary>
		/// Multiplier applied to readings whose unit starts with the native pressure unit, so they
		/// show in _pressureUnits.
		/// </summary>
		private double _pressureFactor = 1;

		private XmlSerializer _xmsChannel;
		private XmlSerializer _xmsPlot;
		private string nativePressureUnits;
		private string _pressureUnits;

		private PropertiesDialog.PlotProperties _plotProperties = new PropertiesDialog.PlotProperties();

		IRemote iRemote;

		/// <summary>
		/// Maps an instrument name to the ICompatibility used by AddChannel to translate that
		/// instrument's channel ids.
		/// </summary>
		Hashtable compatibilityTable = new Hashtable();

		private ConsoleLabel currentTimeLabel;
		private System.Windows.Forms.PictureBox indicatorArrow;
		/// <summary>
		/// When non-empty, AddChannel makes only the channels whose id matches one of these names
		/// visible, ignoring case.
		/// </summary>
		private string[] channelsToShowOnInit;


		/// <summary>
		/// Subscribes to the base control's zoom event and takes the native pressure unit from
		/// resources; until SetPressureConversion or Initialize changes it, no conversion applies.
		/// Any failure here is only logged.
		/// </summary>
		public StatusPlot()
		{
			try 
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				base.OnZoomChanged += new OnZoomChangedEventHandler(StatusPlot_OnZoomChanged);

				// Get current Pressure Units
				nativePressureUnits = Resources.GetString("StatusPlot_PressureUnits");

				// Starting with displayed units equal to native units makes LoadDataInternal and
				// GetStatus skip the conversion loop.
				_pressureUnits = nativePressureUnits;
			}
			catch (Exception ex) 
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Does nothing unless the units or the factor change; otherwise relabels the curves and
		/// reloads the full view so that every reading is scaled again with the new factor.
		/// </summary>
		public void SetPressureConversion(string pressureUnits, double pressureFactor)
		{
			if ((_pressureUnits != pressureUnits) || (_pressureFactor != pressureFactor))
			{
				string oldPressureUnits = _pressureUnits;
				_pressureUnits = pressureUnits;
				_pressureFactor = pressureFactor;

				// Update pressure path labels
				foreach (Grob grob in plotDrawable2D.grobs)
				{
					GrCurve channel = grob as GrCurve;

					string path = channel.leftLabel;

					// Labels are matched on their first three characters; e.g. with old units
					// "abc", a label "abc/min" becomes the new units followed by "/min", and a
					// label of three characters or fewer is only replaced when it equals the old
					// units.
					if ((path.Length > 3) && (path.Substring(0, 3) == oldPressureUnits.Substring(0, 3)))
					{
						channel.leftLabel = _pressureUnits + path.Substring(3);
					}
					else if ((path.Length <= 3) && (path == oldPressureUnits))
					{
						channel.leftLabel = _pressureUnits;
					}
				}

				ResetFullView();
			}
		}

		/// <summary>
		/// Pressure settings and the menu are applied on every call, but channels, the realtime
		/// thread and its handlers are set up only on the first call, so repeated calls never
		/// subscribe twice. FullMenu must be set before this to shape the menu.
		/// </summary>
		public void Initialize(IRemote remote, string[] filterNames, string pressureUnits, double pressureFactor)
		{
			_pressureUnits = pressureUnits;
			_pressureFactor = pressureFactor;
			CreateMenu();

			iRemote = remote;
			iRemoteStatusCollator = remote.RemoteStatusCollator;

			if (!initialized)
			{
				initialized = true;
				AddChannels(filterNames);

				realtimeThread = new RealtimeThread(this);
				realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
				realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
				// Polling starts right away with StartType Latest, matching
				// isRealtimeUpdateEnabled, which starts out true.
				EnableUpdatesXX();
			}
		}
		/// <summary>
		/// The entry replaces any earlier one for the same name and is used by AddChannel only for
		/// channels added after this call.
		/// </summary>
		public void SetCompatibility(string filterName, ICompatibility compat)
		{
			compatibilityTable[filterName] = compat;
		}
		/// <summary>
		/// Sets the plot up from a local collator; no realtime thread is made, so the enable,
		/// disable and one-shot helpers do nothing for a plot set up this way.
		/// </summary>
		public void Initialize(StatusCollator collator)
		{
			CreateMenu();
			iRemoteStatusCollator = collator;
			InitializePlot();
			AddChannels(null);
		}
	
		/// <summary>
		/// Shows the menu items from CreateMenu; before CreateMenu has run the context menu stays
		/// empty.
		/// </summary>
		public override void BuildContextMenu()
		{
			ContextMenu.MenuItems.Clear();
			if( menuItemsSedoniaPlot!= null)
				ContextMenu.MenuItems.AddRange(menuItemsSedoniaPlot);
		}

		public void LoadData(DateTime start, DateTime end)
		{
			LoadData(start, end, true);
		}
		/// <summary>
		/// Makes the given range the full view, resets the x-axis offset and reloads every channel;
		/// the zoom stack is kept only when clearZoom is false, which OnMouseUp uses so that a
		/// rubber-band zoom does not erase its own history.
		/// </summary>
		public void LoadData(DateTime start, DateTime end, bool clearZoom)
		{
			fullViewStart = start;
			fullViewEnd = end;
			StartTime = 0;
			LoadDataInternal(start, end);
			currentTimeLabel.Text = CurrentTimeString(end);

			if (clearZoom)
			{
				_zoomStack.Clear();
				OnZoomLevelChanged();
			}
		}
		/// <summary>
		/// Formats the window end as short date plus long time in the application culture, for the
		/// label shown while updates are paused.
		/// </summary>
		private string CurrentTimeString(DateTime end)
		{
			DateTimeFormatInfo format = Application.CurrentCulture.DateTimeFormat;
			string endDate = string.Format("{0} {1}",end.ToString("d", format), end.ToString("T", format));
			return endDate;
		}
		/// <summary>
		/// Reads every known channel for one window and replaces its curve data. WindowMinutes is
		/// rounded up, e.g. 90 seconds gives 2 minutes, and points are spread evenly over the exact
		/// duration: 10 minutes (600000 ms) with 2000 points puts them 300 ms apart.
		/// </summary>
		private void LoadDataInternal(DateTime start, DateTime end)
		{
			if (iRemoteStatusCollator != null)
			{
				// DataChanged fires before any data is read, so listeners see the new range even
				// if every read later fails.
				OnDataChanged(start, end);
				TimeSpan duration = end-start;
				WindowMinutes = (int)Math.Ceiling(duration.TotalMinutes);
				int interval = WindowMinutes*60000/maxPoints;
				SampleIntervalMs = interval;
				string[] instruments = iRemoteStatusCollator.GetInstrumentNames();
				foreach (string instrument in instruments)
				{
					string[] channelNames = iRemoteStatusCollator.GetChannelNames(instrument);
					string[] channelIds = iRemoteStatusCollator.GetChannelIds(instrument);
					string[] units = iRemoteStatusCollator.GetUnits(instrument);
					for (int i = 0; i < channelIds.Length; i++)
					{
						string id = instrument + "." + channelIds[i];
						if (channelProperties.Contains(id))
						{
							// The old data is cleared before the read, so a channel whose read
							// throws is left empty rather than showing stale points.
							ClearData(id);
							float[] data;
							try
							{
								// The channel's dataProcessing setting is passed as an integer to
								// choose how the collator reduces the range to at most maxPoints
								// values.
								data = iRemoteStatusCollator.ReadChannel(instrument, channelIds[i], start, end, maxPoints, (int)((PropertiesDialog.ChannelProperties)channelProperties[id]).dataProcessing);
							}
							catch(Exception ex)
							{
								data = new float[0];
								TraceLog.WriteException(ex, "Error in StatusPlot.LoadDataInternal");
							}
							if (data.Length > 0)
							{
								// Only readings whose unit begins with the native pressure unit
								// and differs from the displayed unit are scaled, in place, by
								// _pressureFactor.
								if (units[i].StartsWith(nativePressureUnits) && (units[i] != _pressureUnits))
								{
									for (int index = 0; index < data.Length; index++)
									{
										data[index] = (float)(data[index] * _pressureFactor);
									}
								}

								// Clearing endPoint makes the next realtime poll start again from
								// the collator's end time instead of from an earlier partial read.
								endPoint[id] = null;
								// Integer milliseconds per point; spacing is truncated to whole
								// milliseconds, so the last point can end slightly before the
								// window end.
								int milliseconds = (int)(duration.TotalMilliseconds/data.Length);
								TimeSpan timeSpan = new TimeSpan(0, 0, 0, 0, milliseconds);
								DateTime time = start;
								long[] xValues = new long[data.Length];
								for (int j = 0; j < xValues.Length; j++)
								{
									xValues[j] = time.Ticks;
									time += timeSpan;
								}
								AppendPlotdata(id, xValues, data, 0, WindowMinutes);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Prints a landscape page holding the shown time range as text and an image of the plot,
		/// after the user confirms the print dialog.
		/// </summary>
		public void Print(string title)
		{
			// Get time range of the plot
			AcquityPrintDocument printPlotDoc = new AcquityPrintDocument(title);

			// Starting from the extreme ticks lets any real curve time replace them; if no curve
			// gives a nonzero time, these sentinels are what the report shows.
			long startMin = DateTime.MaxValue.Ticks;
			long endMax = DateTime.MinValue.Ticks;
			int visibleIndex = 0;
			foreach (Grob grob in plotDrawable2D.grobs)
			{				
				GrCurve curve = grob as GrCurve;
				if (curve != null)
				{
					Data2DSparseRingDownloadStream downloadedData2D = curve.data2D as Data2DSparseRingDownloadStream;
					if (downloadedData2D != null)
					{
						// A PointTime of 0 at an axis edge means no point there, so the earliest
						// or latest stored point is used instead.
						long v = downloadedData2D.PointTime(curve.currentAxis.Left);
						if (v == 0)
						{
							v = downloadedData2D.EarliestPointTime();
						}
						if ((v != 0) && (v < startMin))
						{
							startMin = v;
						}
						v = downloadedData2D.PointTime(curve.currentAxis.Right);
						if (v == 0)
						{
							v = downloadedData2D.LatestPointTime();
						}
						if ((v != 0) && (v > endMax))
						{
							endMax = v;
						}
					}
				}
				visibleIndex++;
			}
			DateTime dtStart = new DateTime(startMin);
			DateTime dtEnd = new DateTime(endMax);

			StringBuilder sb = new StringBuilder();
			sb.AppendFormat(Resources.GetString("StatusPlot_ReportRange"),dtStart.ToLongDateString(),dtStart.ToLongTimeString(),dtEnd.ToLongDateString(),dtEnd.ToLongTimeString());

			printPlotDoc.AddText(sb.ToString());

			Bitmap image;
			image = GetImage();
			printPlotDoc.AddImage(image, true);
			printPlotDoc.DefaultPageSettings.Landscape = true;
			PrintDialog printDlg = new PrintDialog();
			printDlg.Document = printPlotDoc;
			DialogResult result = printDlg.ShowDialog();
			if (result == DialogResult.OK)
			{
				printPlotDoc.PrinterSettings = printDlg.PrinterSettings;
				printPlotDoc.Print();
			}
		}

		public string SystemName
		{
			get {return _systemName;}
			set {_systemName = value;}
		}

		private PropertiesDialog.StartStyle StartType 
		{
			get 
			{
				return startType;
			}
			set 
			{
				startType = value;
			}
		}



	    /// <summary>
	    /// The getter reports the flag only; the setter also starts or stops the realtime thread,
	    /// updates the menu check, the paused-time label and the arrow, and redraws.
	    /// </summary>
	    public override bool EnableUpdates 
		{
			get
			{
				return isRealtimeUpdateEnabled;
			}
			set
			{
				// newEnabled is true only on a false-to-true change and oldEnabled only on
				// true-to-false, so UpdateEnableChanged fires only when the state really changes.
				bool newEnabled = value && !isRealtimeUpdateEnabled;
				bool oldEnabled = !value && isRealtimeUpdateEnabled;
				isRealtimeUpdateEnabled = value;
				if (enableMenu != null)
					enableMenu.Checked = isRealtimeUpdateEnabled;
				if (isRealtimeUpdateEnabled)
				{
					// Turning updates back on while zoomed first returns to the full view, since
					// live data is shown only from the latest window.
					if (newEnabled && ZoomDepth > 0)
					{
						ResetFullView();
					}
					StartType = PropertiesDialog.StartStyle.Latest;
					EnableUpdatesXX();
				}
				else
				{
					DisableUpdates();
					if (oldEnabled)
					{
						// indicate time of don't update display
						DateTime? endTime = null;
						// In Earliest mode the paused label shows the end of the first window
						// (earliest data time plus WindowMinutes); otherwise it shows the latest
						// data time.
						bool start = startType == PropertiesDialog.StartStyle.Earliest;

						if (start)
						{
							if (iRemoteStatusCollator != null)
							{
								endTime = iRemoteStatusCollator.GetEarliestDataTime() + new TimeSpan(0, WindowMinutes, 0);
							}
						}
						else
						{
							if (iRemoteStatusCollator != null)
							{
								endTime = iRemoteStatusCollator.GetLatestDataTime();
							}
						}
						if (endTime != null)
						{
							currentTimeLabel.Text = CurrentTimeString((DateTime)endTime);
						}
					}
				}
				// The zero marker on the x axis, the time label and the indicator arrow switch
				// together: the marker shows while live, the label and arrow while paused.
				plotDrawable2D.cFormat.xAxis.ShowZero = isRealtimeUpdateEnabled;
				currentTimeLabel.Visible = !isRealtimeUpdateEnabled;
				indicatorArrow.Visible = !isRealtimeUpdateEnabled;
				RedrawPlot();
				if (newEnabled || oldEnabled)
				{
					OnUpdateEnableChanged();
				}
			}
		}
		/// <summary>
		/// Changing this affects only later reads and the sample interval computed from it.
		/// </summary>
		public int MaxPoints
		{
			get
			{
				return maxPoints;
			}
			set
			{
				maxPoints = value;
			}
		}
		/// <summary>
		/// Sets all four optional menu flags together; it takes effect only when CreateMenu next
		/// runs.
		/// </summary>
		public bool FullMenu
		{
			get
			{
				return showFullMenu;
			}
			set 
			{
				showFullMenu = value;
				showEnableUpdateMenuItem = value;
				showFullViewMenuItem = value;
				showZoomOutMenuItem = value;
				showPrintMenuItem = value;
			}
		}
		/// <summary>
		/// Counts stacked zoom levels plus one while a sub-minute control zoom is flagged.
		/// </summary>
		public int ZoomDepth
		{
			get
			{
				int depth = _zoomStack.Count;
				if (_bControlZoomed)
				{
					depth++;
				}
				return depth;
			}
		}
		public string[] ChannelsToShowOnInit
		{
			get
			{
				return channelsToShowOnInit;
			}
			set
			{
				channelsToShowOnInit = value;
			}
		}
		
		/// <summary>
		/// The realtime thread is stopped and unhooked whether or not disposing is true, so it
		/// cannot call back into a disposed control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (realtimeThread != null)
			{
				realtimeThread.EnableUpdates = false;
				realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
				realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
			}
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public void MenuClickPlotProperties(object sender, EventArgs e)
		{
		    OnPropertiesRequest();
		}
		/// <summary>
		/// Toggles the menu check and applies it through EnableUpdates; the stored full-view range
		/// is reset to zero ticks first.
		/// </summary>
		protected void MenuEnableUpdates(object sender, EventArgs e)
		{
			MenuItem item = sender as MenuItem;
			if (item != null)
			{
				fullViewEnd = new DateTime(0);
				fullViewStart = new DateTime(0);
				item.Checked = !item.Checked;
				EnableUpdates = item.Checked;
				if (EnableUpdates)
				{
					StartType = PropertiesDialog.StartStyle.Latest;
				}
			}
	    }

	    /// <summary>
	    /// Exports chosen channels for a chosen range to a file; a .csv extension gets text output,
	    /// any other extension goes to SaveChannelsAs. Realtime reading is paused while the dialog
	    /// is open.
	    /// </summary>
	    public void MenuClickSaveAs(object sender, EventArgs e)
	    {
	        try
	        {
                if (iRemoteStatusCollator == null)
                {
                    return;
                }
	            DisableUpdates();
				TimeSpan window = new TimeSpan(0, WindowMinutes, 0);
	            DateTime earliest, latest, windowStart, windowEnd;
	            if (iRemoteStatusCollator != null)
	            {
	                earliest = windowStart = iRemoteStatusCollator.GetEarliestDataTime();
	                latest = windowEnd = iRemoteStatusCollator.GetLatestDataTime();
	            }
	            else
	            {
	                earliest = windowStart = DateTime.Now;
	                latest = windowEnd = DateTime.Now;
	            }
	            // The dialog's default range follows the start style: the last window for Latest,
	            // the first window for Earliest, or the window from customStartTime for Custom.
	            switch (startType)
	            {
	                case PropertiesDialog.StartStyle.Latest:
	                    windowStart = windowEnd - window;
	                    break;
	                case PropertiesDialog.StartStyle.Earliest:
	                    windowEnd = windowStart + window;
	                    break;
	                case PropertiesDialog.StartStyle.Custom:
	                    windowStart = customStartTime;
	                    windowEnd = customStartTime + window;
	                    break;
	                default:
	                    break;
	            }

	            SaveAsForm saveAsForm = new SaveAsForm(plotDrawable2D.grobs, windowStart, windowEnd, earliest, latest);
	            if (saveAsForm.ShowDialog() == DialogResult.OK)
	            {
	                string[] channelScopes = saveAsForm.Channels;
	                string[] channels = new string[channelScopes.Length];
	                string[] ids = new string[channelScopes.Length];
	                string[] scopes = new string[channelScopes.Length];
	                int i = 0;
	                foreach (string channelScope in channelScopes)
	                {
	                    // Each selection is split at the first dot, e.g. "PumpA.Flow.1" gives
	                    // scope "PumpA" and channel "Flow.1", while the full string is kept as the
	                    // id.
	                    int index = channelScope.IndexOf('.');
	                    string[] sa = channelScope.Split('.');
	                    scopes[i] = channelScope.Substring(0, index);
	                    channels[i] = channelScope.Substring(index + 1);
	                    ids[i] = channelScope;
	                    i++;
	                }
	                string filename = saveAsForm.Filename;
	                DateTime start = saveAsForm.Start;
	                DateTime end = saveAsForm.End;
	                string extension = Path.GetExtension(filename);

					if (iRemoteStatusCollator != null)
					{
						// FileMode.Create overwrites any existing file, and FileShare.None keeps
						// others from opening it until the export ends.
						using (Stream stream = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
						{
							if (extension == ".csv")
							{
								iRemoteStatusCollator.SaveChannelsAsText(scopes, channels, start, end, stream);
							}
							else
							{
								iRemoteStatusCollator.SaveChannelsAs(scopes, channels, ids, start, end, stream);
							}
						}
					}
	            }
				// Polling resumes only if the plot is still in live mode; the EnableUpdates flag
				// itself was not changed above.
				if (EnableUpdates)
				{
					EnableUpdatesXX();
				}
	        }
	        catch (Exception ex)
	        {
	            TraceLog.WriteException(ex, "StatusPlot.MenuClickSaveAs");
	            // Save failures are logged and reported to the user; nothing is rethrown.
	            AcquityMessageBox.Show(Resources.GetString("StatusPlot_SaveError"), Resources.GetString("StatusPlot_PrintTitle"), MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error);
	        }
	    }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatusPlot));
			this.currentTimeLabel = new ConsoleLabel();
			this.indicatorArrow = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.currentTimeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.indicatorArrow)).BeginInit();
			this.SuspendLayout();
			// 
			// currentTimeLabel
			// 
			this.currentTimeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
			this.currentTimeLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(186)), ((System.Byte)(202)), ((System.Byte)(222)));
			this.currentTimeLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Neutral;
			this.currentTimeLabel.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
			this.currentTimeLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.currentTimeLabel.DecimalPlaces = -1;
			this.currentTimeLabel.Exclusive = false;
			this.currentTimeLabel.Font = new System.Drawing.Font("Arial", 8.25F);
			this.currentTimeLabel.ForeColor = System.Drawing.Color.Navy;
			this.currentTimeLabel.Location = new System.Drawing.Point(705, 467);
			this.currentTimeLabel.Name = "currentTimeLabel";
			this.currentTimeLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NarrowNegativeOverflow;
			this.currentTimeLabel.Offline = false;
			this.currentTimeLabel.Size = new System.Drawing.Size(118, 14);
			this.currentTimeLabel.TabIndex = 4;
			this.currentTimeLabel.Text = "              ";
			this.currentTimeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.currentTimeLabel.WordWrap = false;
			// 
			// indicatorArrow
			// 
			this.indicatorArrow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
			this.indicatorArrow.BackColor = System.Drawing.SystemColors.Control;
			this.indicatorArrow.Cursor = System.Windows.Forms.Cursors.Default;
			this.indicatorArrow.Image = ((System.Drawing.Image)(resources.GetObject("indicatorArrow.Image")));
			this.indicatorArrow.Location = new System.Drawing.Point(818, 451);
			this.indicatorArrow.Margin = new System.Windows.Forms.Padding(0);
			this.indicatorArrow.Name = "indicatorArrow";
			this.indicatorArrow.Size = new System.Drawing.Size(8, 14);
			this.indicatorArrow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.indicatorArrow.TabIndex = 5;
			this.indicatorArrow.TabStop = false;
			// 
			// StatusPlot
			// 
			this.Controls.Add(this.currentTimeLabel);
			this.Controls.Add(this.indicatorArrow);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.Name = "StatusPlot";
			this.Size = new System.Drawing.Size(842, 481);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.StatusPlot_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.StatusPlot_MouseUp);
			this.Controls.SetChildIndex(this.indicatorArrow, 0);
			this.Controls.SetChildIndex(this.currentTimeLabel, 0);
			this.Controls.SetChildIndex(this.rightsb, 0);
			this.Controls.SetChildIndex(this.topsb, 0);
			this.Controls.SetChildIndex(this.bottomsb, 0);
			this.Controls.SetChildIndex(this.leftsb, 0);
			((System.ComponentModel.ISupportInitialize)(this.currentTimeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.indicatorArrow)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// Copies grid settings from _plotProperties to the base plot and redraws.
		/// </summary>
		private void UpdateGridOptions()
		{
			this.GridLinesPerMinorTick = _plotProperties.GridLinesPerMinorTick;
			this.GridLineStyle = _plotProperties.Style.ToString();
			RedrawPlot();
		}

		/// <summary>
		/// Builds the seven context menu items, dropping each of the four optional ones whose flag
		/// is off; Plot Properties, Save and Capture are always present, e.g. FullMenu = false
		/// leaves three items.
		/// </summary>
		private void CreateMenu()
		{
			int menuCount = 7;
			if (!showEnableUpdateMenuItem) menuCount--;
			if (!showFullViewMenuItem) menuCount--;
			if (!showZoomOutMenuItem) menuCount--;
			if (!showPrintMenuItem) menuCount--;

			menuItemsSedoniaPlot = new MenuItem[menuCount];
			int i = 0;
			if (showEnableUpdateMenuItem)
			{
				enableMenu = new MenuItem();
				menuItemsSedoniaPlot[i] = enableMenu;
				menuItemsSedoniaPlot[i].Text = Resources.GetString("StatusPlot_EnableUpdates");
				menuItemsSedoniaPlot[i].Checked = true;
				menuItemsSedoniaPlot[i].Click += new EventHandler(MenuEnableUpdates);
				i++;
			}
			if (showFullViewMenuItem)
			{
				menuItemsSedoniaPlot[i] = new MenuItem();
				menuItemsSedoniaPlot[i].Text = Resources.GetString("StatusPlot_FullView");
				menuItemsSedoniaPlot[i].Click += new EventHandler(MenuClickFullView);
				i++;
			}
			if (showZoomOutMenuItem)
			{
				menuItemsSedoniaPlot[i] = new MenuItem();
				menuItemsSedoniaPlot[i].Text = Resources.GetString("StatusPlot_ZoomOut");
				menuItemsSedoniaPlot[i].Click += new EventHandler(MenuClickZoomOut);
				i++;
			}
			// Properties, Save and Capture are added whatever the flags say.
			menuItemsSedoniaPlot[i] = new MenuItem();
			menuItemsSedoniaPlot[i].Text = Resources.GetString("StatusPlot_PlotProperties");
			menuItemsSedoniaPlot[i].Click += new EventHandler(MenuClickPlotProperties);
			i++;
			saveAsMenu = new MenuItem();
			menuItemsSedoniaPlot[i] = saveAsMenu;
			menuItemsSedoniaPlot[i].Text = Resources.GetString("StatusPlot_SavePlotFile");
			menuItemsSedoniaPlot[i].Click += new EventHandler(MenuClickSaveAs);
			i++;
			menuItemsSedoniaPlot[i] = new MenuItem();
			menuItemsSedoniaPlot[i].Text = Resources.GetString("StatusPlot_CapturePlot");
			menuItemsSedoniaPlot[i].Click += new EventHandler(MenuClickPrintBMP);
			// Index i is advanced only here, because the capture item sits in the last slot when
			// the print item is left out.
			if (showPrintMenuItem)
			{
				i++;
				menuItemsSedoniaPlot[i] = new MenuItem();
				menuItemsSedoniaPlot[i].Text = Resources.GetString("StatusPlot_Print");
				menuItemsSedoniaPlot[i].Click += new EventHandler(MenuClickPrint);
			}
		}

		/// <summary>
		/// Creates the ChannelProperties serializer on first use and reuses it afterwards.
		/// </summary>
		private XmlSerializer GetChannelSerializer()
		{
		    if (_xmsChannel == null)
		    {
                _xmsChannel = new XmlSerializer(typeof(PropertiesDialog.ChannelProperties));
		    }
            return _xmsChannel;
		}

        /// <summary>
        /// Creates the PlotProperties serializer on first use and reuses it afterwards.
        /// </summary>
        private XmlSerializer GetPlotPropertiesSerializer()
        {
            if (_xmsPlot == null)
            {
                _xmsPlot = new XmlSerializer(typeof(PropertiesDialog.PlotProperties));
            }
            return _xmsPlot;
        }

		/// <summary>
		/// Loads grid settings for this plot from /Settings/StatusPlot/{Name}/PlotProperties and
		/// applies them. A missing element gives defaults in memory only; an element that fails to
		/// deserialize is overwritten in the settings file with defaults.
		/// </summary>
		private void AddPlotProperties(XmlDocument settings)
		{
            string xpath = string.Format("/Settings/StatusPlot/{0}/PlotProperties", Name);
            XmlElement elementProperties = (XmlElement)settings.SelectSingleNode(xpath);
            PropertiesDialog.PlotProperties properties = null;
            if (elementProperties != null)
            {
                XmlSerializer serializer = GetPlotPropertiesSerializer();
                try
                {
                    string documentXml = elementProperties.InnerXml;
                    StringReader reader = new StringReader(documentXml);
                    properties = (PropertiesDialog.PlotProperties)serializer.Deserialize(reader);
                }
                catch (Exception)
                {
                    // set some reasonable defaults
                    properties = new PropertiesDialog.PlotProperties();
                    properties.GridLinesPerMinorTick = false;
                    properties.Style = PropertiesDialog.GridStyle.None;

                    StringBuilder sb = new StringBuilder();
                    sb.Length = 0;
                    System.IO.TextWriter writer = new StringWriter(sb);
                    serializer.Serialize(writer, properties);
                    XmlDocument doc = new XmlDocument();
                    TextReader sReader = new StringReader(sb.ToString());
                    doc.Load(sReader);
                    // The defaults replace the element's first child, and the whole settings
                    // document is saved back at once.
                    XmlNode node = settings.ImportNode(doc.DocumentElement, true);
                    XmlNode removeNode = elementProperties.FirstChild;
                    elementProperties.ReplaceChild(node, removeNode);
                    settings.Save(AcquitySettings.SettingsFilePath);
                }
            }
            else
            {
                properties = new PropertiesDialog.PlotProperties();
                properties.GridLinesPerMinorTick = false;
                properties.Style = PropertiesDialog.GridStyle.None;
            }
            _plotProperties = properties;
            GridLineStyle = properties.Style.ToString();
            GridLinesPerMinorTick = properties.GridLinesPerMinorTick;
		}

		/// <summary>
		/// Decides whether one channel gets a curve and records its ChannelProperties under
		/// "instrument.channelId", using the id as given rather than the compatibility-mapped one.
		/// A channel is hidden when the instrument says it is not a console plot, when its
		/// console-plot flag is off, or when its configuration value reads "FALSE".
		/// </summary>
		private void AddChannel(XmlDocument settings, string instrument, string localChannelName, string channelId, string unit)
		{
			bool visible = true;
			XmlNode configNode = null;
			bool isAConsolePlot = true;

			string oldChannelId = channelId;

			if (instrument != "" && iRemote != null)
			{
				IInstrumentBase accessForInstrument = iRemote.GetRemoteInterface(instrument);
				ICompatibility compatNode = compatibilityTable[instrument] as ICompatibility;

				if (compatNode != null)
				{
					// An empty mapped id means the instrument has no such channel, so it is
					// skipped entirely and gets no properties.
					channelId = compatNode.TransformChannelId(channelId);
					if (channelId.Length == 0)
					{
						return;
					}
				}
				if (accessForInstrument != null)
				{
					string varNameName = String.Empty;

					Type accessType = accessForInstrument.GetType();
					if (accessType != null)
					{
						// A type name ending in "AMT" drops those three letters before looking up
						// the interface, e.g. "PumpAMT" looks for "IPump" (ignoring case).
						String instName = accessType.Name.EndsWith("AMT") ? 
							accessType.Name.Substring(0, accessType.Name.Length - 3) : 
							accessType.Name;
						Type interfaceType = accessType.GetInterface("I" + instName, true);

						if (interfaceType != null)
						{
							IdentityInfo proxy = new IdentityInfo(interfaceType.Assembly);

							if ((proxy != null) && (proxy.IsValid))
							{
							    // The injection-marks channel is excluded from the config lookup,
							    // so it is never hidden by configuration.
							    if (localChannelName.CompareTo(Resources.GetString("StatusPlot_InjectionMarks")) != 0)
							    {
                                    varNameName = proxy.ConfigVarName(channelId);
                                    if (IsServer160)
                                    {
                                        isAConsolePlot = proxy.IsConsolePlot(channelId);
                                    }
							    }
							}

							// On a server where IsServer160 is true, visibility comes from
							// IConsolePlots; otherwise it comes from the variable named by
							// ConfigVarName in the instrument's configuration XML.
							if(IsServer160)
							{
								if(accessForInstrument is IConsolePlots)
								{
									IConsolePlots localAccess = accessForInstrument as IConsolePlots;
									if(localAccess != null)
									{
										visible = localAccess.ShowConsolePlot(channelId);
									}
								}							
							}
							else
							{
								if (!varNameName.Equals(string.Empty))
								{
									string myXML = accessForInstrument.ConfigurationXml;
									if ((myXML != null) && (myXML != ""))
									{
										XmlDocument doc = new XmlDocument();
										// A null resolver stops the configuration XML from loading
										// external resources.
										doc.XmlResolver = null;
										doc.LoadXml(myXML);
										XmlNode node = doc.DocumentElement;
										configNode = node.SelectSingleNode(varNameName);
									}
								}
							}
						}
					}
				}
			}
			
			// An existing curve with this id is removed if the channel is now disabled, and the
			// method returns early either way, so existing curves keep their properties.
			foreach(GrCurve curve in plotDrawable2D.grobs)
			{
				if (instrument + "." + channelId == curve.id)
				{
					if (!isAConsolePlot || ((configNode != null) && ((configNode.InnerText.ToUpper() == "FALSE"))))
					{
						plotDrawable2D.RemoveGrob(curve, true);
					}
					return;
				}
				else
				{
                    if (localChannelName.CompareTo(Resources.GetString("StatusPlot_InjectionMarks")) != 0)
                    {
                        // A disabled channel other than injection marks returns at the first curve
                        // that does not match, so no new curve or properties are recorded for it.
                        if (!isAConsolePlot || ((configNode != null) && ((configNode.InnerText.ToUpper() == "FALSE"))))
                        {
                            return;
                        }
                    }
				}
			}

			// Units are relabelled to the displayed pressure unit; a unit that extends the native
			// one keeps everything after its first three characters.
			if (unit == nativePressureUnits)
			{
				unit = _pressureUnits;
			}
			else if (unit.StartsWith(nativePressureUnits)) 
			{
				unit = _pressureUnits + unit.Substring(3);
			}

			string id = instrument + "." + oldChannelId;

			if (visible & isAConsolePlot)
			{
				if (configNode == null || configNode.InnerText.ToUpper() != "FALSE")
				{
					AddGrob(id, localChannelName, unit, iRemote);
				}
			}

			// Spaces, '#', ';', '(' and ')' become underscores so the id can be used as an element
			// name in the XPath, e.g. "Pump 1.Flow(A)" becomes "Pump_1.Flow_A_";
			// OnPropertiesRequest applies the same mapping when saving.
			string name = id.Replace(' ', '_').Replace('#', '_').Replace(';', '_').Replace('(', '_').Replace(')', '_');
			string xpath = String.Format("/Settings/StatusPlot/{0}/Channels/{1}", Name, name);
			XmlElement element = (XmlElement)settings.SelectSingleNode(xpath);
			GrCurve curveGrob = FindGrob(id);
			PropertiesDialog.ChannelProperties properties = null;
			if (element != null) 
			{
				XmlSerializer serializer = GetChannelSerializer();
				string documentXml = element.InnerXml;
				System.IO.StringReader reader = new StringReader(documentXml);
				// Saved properties are deserialized from the element's inner XML, the same form
				// that OnPropertiesRequest writes.
				properties = (PropertiesDialog.ChannelProperties)serializer.Deserialize(reader);
			}
			else
			{
				properties = new PropertiesDialog.ChannelProperties(id);
				// Injection marks default to Extreme compression on a fixed 0 to 1 scale, so each
				// mark stays visible however much the range is reduced.
				if (localChannelName == Resources.GetString("StatusPlot_InjectionMarks"))
				{
					properties.dataProcessing = PropertiesDialog.CompressionType.Extreme;
					properties.autoscale= false;
					properties.manualMaxScale = 1.0f;
					properties.manualMinScale = 0.0f;
				}

			}
			if (this.channelsToShowOnInit != null && this.channelsToShowOnInit.Length > 0)
			{
				// With a show-on-init list, even saved visibility is overridden: only listed
				// channels stay visible.
				properties.visible = false;
				for(int i = 0; i <this.channelsToShowOnInit.Length ; i++)
				{
					if (channelId.ToUpper() == this.channelsToShowOnInit[i].ToUpper())
					{
						properties.visible = true;
						break;
					}
				}
			}

			// Recording properties here is what makes LoadDataInternal and GetStatus read this
			// channel, even when no curve was added for it.
			channelProperties[id] = properties;
			if (curveGrob != null)
			{
				SetCurveProperties(curveGrob, properties);
			}
		}
		/// <summary>
		/// Applies visibility, line colour and y scaling to a curve; the pen is only replaced when
		/// its colour differs, and the old pen is disposed first.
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
			// Autoscale scales the curve on its own data; otherwise the manual min and max set
			// above are used.
			curve.yAxisIndividualScaling = properties.autoscale ? GrCurve.ScalingType.OnCurve : GrCurve.ScalingType.Manual;
		}

		/// <summary>
		/// Keeps the plot from going blank: if no curve is visible the first grob is shown; with no
		/// grobs it does nothing.
		/// </summary>
		private void ForceOneChannelVisible()
		{
			if (plotDrawable2D.grobs.Count == 0)
			{
				return;
			}
			bool isVisible = false;
			foreach (GrCurve grobCurve in plotDrawable2D.grobs)
			{
				if (grobCurve.visible)
				{
					isVisible = true;
					break;
				}
			}
			if (!isVisible)
			{
				GrCurve curve = (GrCurve)plotDrawable2D.grobs[0];
				curve.visible = true;
			}
		}

		/// <summary>
		/// Loads settings and grid properties, then adds every channel of each instrument that
		/// passes the filter; a null or empty filter passes all instruments, and names must match
		/// exactly.
		/// </summary>
		public void AddChannels(string[] filterNames)
		{
			try
			{
				XmlDocument settings = GetSettings();

				AddPlotProperties(settings);

				if (iRemoteStatusCollator != null)
				{
					string[] instruments = iRemoteStatusCollator.GetInstrumentNames();
					foreach (string instrument in instruments)
					{
						if (instrument == null)
						{
							continue;
						}
						if (filterNames != null && filterNames.Length > 0)
						{
							bool match = false;
							foreach(string name in filterNames)
							{
								if (instrument == name)
								{
									match = true;
									break;
								}
							}
							if (!match)
							{
								continue;
							}
						}
						string[] channelNames = iRemoteStatusCollator.GetChannelNames(instrument);
						string[] channelIds = iRemoteStatusCollator.GetChannelIds(instrument);
						string[] unit = iRemoteStatusCollator.GetUnits(instrument);
						// Names, ids and units are parallel arrays indexed together for each
						// channel.
						if (channelNames != null && unit != null)
						{
							for (int i = 0; i < channelNames.Length; i++)
							{
								AddChannel(settings, instrument, channelNames[i], channelIds[i], unit[i]);
							}
						}

					}

					ForceOneChannelVisible();
				}
				// Reset to the default interval once channels are in place; GetStatus recomputes
				// it from the window on the next poll.
				SampleIntervalMs = 100;
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex, "Error in StatusPlot.AddChannels");
			}
		}

		/// <summary>
		/// Appends each channel's new points to its curve; PointData entries that are missing or of
		/// another type are skipped.
		/// </summary>
		private void PlotPoints(IDictionary pointHash)
		{
			try
			{
				IDictionaryEnumerator enumerator = pointHash.GetEnumerator();
				while (enumerator.MoveNext())
				{
					PointData values = enumerator.Value as PointData;
					if (values != null)
					{
						AppendPlotdata((string)enumerator.Key, values.xValues, values.yValues, 0, WindowMinutes);
					}
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex, "Error in StatusPlot.PlotPoints");
			}
		}		

		/// <summary>
		/// Does nothing until Initialize with an IRemote has created the thread.
		/// </summary>
		private void EnableUpdatesXX()
		{
			if (realtimeThread != null)
			{
				realtimeThread.EnableUpdates = true;
			}
		}

		private void DisableUpdates()
		{
			if (realtimeThread != null)
			{
				realtimeThread.EnableUpdates = false;
			}
		}

		/// <summary>
		/// Asks the realtime thread for a single update, if it exists.
		/// </summary>
		private void OneShotUpdate()
		{
			if (realtimeThread != null)
			{
				realtimeThread.OneShotUpdate();
			}
		}

		/// <summary>
		/// Clears the data of every collator channel and sets its endPoint to null, so the next
		/// realtime poll reseeds each channel from the collator's end time.
		/// </summary>
		private void ResetPlot()
		{
			if (iRemoteStatusCollator != null)
			{
				string[] instruments = iRemoteStatusCollator.GetInstrumentNames();
				foreach (string instrument in instruments)
				{
					string[] ids = iRemoteStatusCollator.GetChannelIds(instrument);
					if (ids != null)
					{
						foreach (string channelId in ids)
						{
							string id = instrument + "." + channelId;
							ClearData(id);
							endPoint[id] = null;
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs for the realtime thread and builds a dictionary of channel id to PointData with the
		/// newest points for each known channel. On failure the exception is logged and the
		/// dictionary is left with whatever was filled, or null if nothing was.
		/// </summary>
		private void GetStatus(out object oDictionary)
		{
			oDictionary = null;
			try
			{
				if (iRemoteStatusCollator != null)
				{
					string[] instruments = iRemoteStatusCollator.GetInstrumentNames();
					IDictionary pointHash = new HybridDictionary(15);
					oDictionary = pointHash;
					int interval = sampleIntervalMs;
					// The interval is always recomputed from the window, e.g. 10 minutes and 2000
					// points give 600000/2000 = 300 ms between points.
					interval = WindowMinutes*60000/maxPoints;
					sampleIntervalMs = interval;
					TimeSpan window = new TimeSpan(0, WindowMinutes, 0);
					foreach (string instrument in instruments)
					{
						string[] ids = iRemoteStatusCollator.GetChannelIds(instrument);
						string[] unit = iRemoteStatusCollator.GetUnits(instrument);
						if (ids != null && unit != null)
						{
							float[] data;
							DateTime endDataTime = new DateTime(0);
							DateTime defaultStart = DateTime.Now;
							DateTime earliestEndTime = new DateTime(0);
							DateTime defaultEnd = DateTime.Now;
							int index = 0;
							foreach (string channelId in ids)
							{
								string channelName = instrument + "." + channelId;
								if (channelProperties.Contains(channelName))
								{
									DateTime startTime;
									if (endPoint[channelName] == null)
									{
										DateTime earliestTime = iRemoteStatusCollator.GetEndTime(instrument, index);
										// A zero end time from the collator means no data yet, so
										// the read starts one window before now; otherwise it
										// starts one window before that end time.
										if (earliestTime == earliestEndTime)
										{
											defaultStart = defaultEnd - window;
										}
										else
										{
											defaultStart = earliestTime - window;
										}
									}
									else
									{
										// Later polls continue exactly where the last non-empty
										// read ended.
										defaultStart = (DateTime)endPoint[channelName];
									}
									startTime = defaultStart;
									// In Latest mode only data newer than defaultStart is read and
									// the read reports its end time; any other mode reads the
									// fixed window from customStartTime on each poll.
									if (startType == PropertiesDialog.StartStyle.Latest)
									{
										data = iRemoteStatusCollator.ReadNewChannelData(instrument, channelId, defaultStart, interval, 
											(int)((PropertiesDialog.ChannelProperties)channelProperties[channelName]).dataProcessing, out endDataTime);
									}
									else
									{
										startTime = customStartTime;
										endDataTime = customStartTime+window;
										data = iRemoteStatusCollator.ReadChannel(instrument, channelId, customStartTime, endDataTime, maxPoints, 
											(int)((PropertiesDialog.ChannelProperties)channelProperties[channelName]).dataProcessing);
										interval = (int)(window.TotalMilliseconds/data.Length);
									}
									TimeSpan timeSpan = new TimeSpan(0, 0, 0, 0, interval);
									PointData values = new PointData();
									values.yValues = data;
									// data and yValues are the same array, so the conversion
									// scales it in place.
									if (unit[index].StartsWith(nativePressureUnits) && (unit[index] != _pressureUnits))
									{
										for (int i = 0; i < data.Length; i++)
										{
											values.yValues[i] = (float)(data[i] * _pressureFactor);
										}
									}

									DateTime time = startTime;
									long[] xValues = new long[data.Length];
									for (int i = 0; i < xValues.Length; i++)
									{
										xValues[i] = time.Ticks;
										time += timeSpan;
									}
									values.xValues = xValues;
									pointHash[channelName] = values;
									// endPoint moves on only when points came back, so an empty
									// read is retried from the same start.
									if (data.Length > 0)
									{
										endPoint[channelName] = endDataTime;
									}
								}
								// The unit index advances for every id, so units and end times
								// are looked up by position in ids.
								index++;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex, "Error in StatusPlot.GetStatus");
			}
		}

		/// <summary>
		/// Loads the settings file under the settings lock and makes sure
		/// /Settings/StatusPlot/{Name}/Channels exists in the returned document; the nodes are
		/// added in memory only. If loading fails, the error is logged and the document is returned
		/// without them.
		/// </summary>
		private XmlDocument GetSettings()
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			using (new AcquitySettingsLock())
			{
				try
				{
					doc.Load(AcquitySettings.SettingsFilePath);

					string xpath = "/Settings";
					XmlElement settingsNode = (XmlElement)doc.SelectSingleNode(xpath);
					if (settingsNode == null)
					{
						settingsNode = doc.CreateElement("Settings");
						doc.AppendChild(settingsNode);
					}
					xpath = xpath + "/StatusPlot";
					XmlElement statusPlotNode = (XmlElement)doc.SelectSingleNode(xpath);
					if (statusPlotNode == null)
					{
						statusPlotNode = doc.CreateElement("StatusPlot");
						settingsNode.AppendChild(statusPlotNode);
					}
					xpath = xpath + "/" + Name;
					XmlElement plotNode = (XmlElement)doc.SelectSingleNode(xpath);
					if (plotNode == null)
					{
						plotNode = doc.CreateElement(Name);
						statusPlotNode.AppendChild(plotNode);
					}
					xpath = xpath + "/Channels";
					XmlElement channelsNode = (XmlElement)doc.SelectSingleNode(xpath);
					if (channelsNode == null)
					{
						channelsNode = doc.CreateElement("Channels");
						plotNode.AppendChild(channelsNode);
					}
				}
				catch (Exception ex)
				{
					TraceLog.WriteException(ex, "Error in StatusPlot.GetSettings");
				}
			}
			return doc;
		}
		/// <summary>
		/// Shows the properties dialog with updates paused. On OK it saves plot and channel
		/// properties to the settings file, applies them, then reloads according to the chosen
		/// start style and duration; on cancel the previous update state is restored.
		/// </summary>
		private void OnPropertiesRequest()
		{
            PropertiesDialog dialog = new PropertiesDialog(true);
			dialog.Duration = WindowMinutes;
			dialog.StartType = startType;
			DateTime end = DateTime.Now;
			DateTime earliest = DateTime.Now;
			if (iRemoteStatusCollator != null)
			{
				end = iRemoteStatusCollator.GetLatestDataTime();
				earliest = iRemoteStatusCollator.GetEarliestDataTime();
			}
			TimeSpan duration = new TimeSpan(0, WindowMinutes, 0);
			switch(startType)
			{
				case PropertiesDialog.StartStyle.Latest:
					// The dialog's start offset is set from the style: one window before the
					// latest data for Latest, the earliest data for Earliest, or the stored custom
					// time cut to whole minutes.
					customStartTime = end - duration;
					break;
				case PropertiesDialog.StartStyle.Earliest:
					if (iRemoteStatusCollator != null)
					{
						customStartTime = iRemoteStatusCollator.GetEarliestDataTime();
					}
					break;
				case PropertiesDialog.StartStyle.Custom:
					customStartTime = new DateTime(customStartTime.Year, customStartTime.Month, customStartTime.Day, customStartTime.Hour, customStartTime.Minute, 0);
					break;
				default:
		            break;
			}
			if (startType == PropertiesDialog.StartStyle.Custom)
			{
				TimeSpan limit = customStartTime-earliest;
				// The dialog works in whole minutes after the earliest data, e.g. earliest 08:00
				// and custom start 08:45 give 45.
				dialog.CustomStartTime = (int)limit.TotalMinutes;
				dialog.SetTimeLimits(earliest, end, WindowMinutes);
			}
			else
			{
				TimeSpan limit = customStartTime-earliest;
				dialog.CustomStartTime = (int)limit.TotalMinutes;
				dialog.SetTimeLimits(earliest, end, WindowMinutes);
			}
            XmlDocument settings = GetSettings();
            AddPlotProperties(settings);

			dialog.SetChannelProperties(plotDrawable2D, channelProperties, iRemote);
			dialog.AllPlotProperties = _plotProperties;
			bool wasEnabled = EnableUpdates;
			EnableUpdates = false;
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// Accepting clears the zoom history, since the window will be reloaded below.
					_zoomStack.Clear();
					OnZoomLevelChanged();
					_plotProperties = dialog.AllPlotProperties;
					UpdateGridOptions();
					XmlDocument settings2 = GetSettings();

					XmlSerializer serializer2 = GetPlotPropertiesSerializer();
					StringBuilder builder2 = new StringBuilder();
					builder2.Length = 0;
					System.IO.TextWriter writer2 = new StringWriter(builder2);
					serializer2.Serialize(writer2, _plotProperties);
					XmlDocument doc2 = new XmlDocument();
					TextReader reader2 = new StringReader(builder2.ToString());
					doc2.Load(reader2);
					XmlNode node2 = settings2.ImportNode(doc2.DocumentElement, true);

					string notusedxpath2 = string.Format("/Settings/StatusPlot/{0}/PlotProperties", Name);
					XmlElement notusedelementProperties = (XmlElement)settings2.SelectSingleNode(notusedxpath2);
					// A missing PlotProperties element is created under this plot's node;
					// otherwise its first child is replaced by the new serialized properties.
					if(notusedelementProperties == null)
					{
						string basedirxpath = string.Format("/Settings/StatusPlot/{0}", Name);
						XmlElement basedirelement = (XmlElement)settings2.SelectSingleNode(basedirxpath);
						notusedelementProperties = settings2.CreateElement( "PlotProperties");
						basedirelement.AppendChild(notusedelementProperties);
						notusedelementProperties.AppendChild(node2);
					}
					else
					{
						XmlNode removeNode2 = notusedelementProperties.FirstChild;
						notusedelementProperties.ReplaceChild(node2, removeNode2);
					}

					string xpath = String.Format("/Settings/StatusPlot/{0}/Channels", Name);
					XmlElement channels = (XmlElement)settings2.SelectSingleNode(xpath);
					XmlSerializer serializer = GetChannelSerializer();
					for (int i = 0; i < plotDrawable2D.grobs.Count; i++)
					{
						GrCurve curve = (GrCurve)plotDrawable2D.grobs[i];
						PropertiesDialog.ChannelProperties properties = dialog.get_properties(curve);
						StringBuilder builder = new StringBuilder();
						builder.Length = 0;
						System.IO.TextWriter writer = new StringWriter(builder);
						serializer.Serialize(writer, properties);
						XmlDocument doc = new XmlDocument();
						TextReader reader = new StringReader(builder.ToString());
						doc.Load(reader);
						XmlNode node = settings2.ImportNode(doc.DocumentElement, true);
						string name = properties.name.Replace(' ', '_').Replace('#', '_').Replace(';', '_').Replace('(', '_').Replace(')', '_');
						// Each curve's properties are stored under Channels in an element named
						// from the properties' name with the same character mapping as AddChannel.
						XmlElement element = (XmlElement)channels.SelectSingleNode(name);
						if (element == null)
						{
							element = settings2.CreateElement(name);
							channels.AppendChild(element);
							element.AppendChild(node);
						}
						else
						{
							XmlNode removeNode = element.FirstChild;
							element.ReplaceChild(node, removeNode);
						}
						SetCurveProperties(curve, properties);
					}
					settings2.Save(AcquitySettings.SettingsFilePath);
				}
				catch (Exception ex)
				{
					TraceLog.WriteException(ex, "Error in StatusPlot.OnPropertiesRequest");
				}
				ForceOneChannelVisible();
				// The chosen duration becomes both the live window and the full-view length.
				_fullDuration = WindowMinutes = dialog.Duration;
				duration = new TimeSpan(0, WindowMinutes, 0);
				PropertiesDialog.StartStyle oldStartType = startType;
				StartType = dialog.StartType;
				TimeSpan limit = new TimeSpan(0, dialog.CustomStartTime, 0);
				// The dialog's minute offset becomes an absolute time again, counted from the
				// earliest data time read before the dialog opened.
				customStartTime = earliest + limit;
				// All data and endPoints are cleared before reloading, so no curve mixes points
				// from the old settings.
				ResetPlot();
				switch (dialog.StartType)
				{
					case PropertiesDialog.StartStyle.Latest:
						if (iRemoteStatusCollator != null)
						{
							// Switching into Latest only restarts polling, which refills from the
							// cleared endPoints; staying in Latest reloads the last window at
							// once.
							if (oldStartType != PropertiesDialog.StartStyle.Latest)
							{
								EnableUpdatesXX();
							}
							else
							{
								end = iRemoteStatusCollator.GetLatestDataTime();
								DateTime st = end - duration;
								LoadData(st, end);
							}
						}
						EnableUpdates = true;
						break;
					case PropertiesDialog.StartStyle.Earliest:
						if (iRemoteStatusCollator != null)
						{
							DateTime start = iRemoteStatusCollator.GetEarliestDataTime();
							end = start + duration;
							LoadData(start, end);
						}
						EnableUpdates = false;
						break;
					case PropertiesDialog.StartStyle.Custom:
						// The custom start is cut to whole minutes and the window is loaded with
						// live updates off.
						customStartTime = new DateTime(customStartTime.Year, customStartTime.Month, customStartTime.Day, customStartTime.Hour, customStartTime.Minute, 0);
						EnableUpdates = false;
						customEndTime = customStartTime + duration;
						LoadData(customStartTime, customEndTime);
						break;
					default:
			            break;
				}
			}
			else
			{
				EnableUpdates = wasEnabled;
			}
		}

		/// <summary>
		/// A left drag pauses polling so data does not move under the zoom box; MouseUp resumes it
		/// if live mode is still on.
		/// </summary>
		private void StatusPlot_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				if (EnableUpdates)
				{
					DisableUpdates();
				}
			}
		}

		private void StatusPlot_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				if (EnableUpdates)
				{
					EnableUpdatesXX();
				}
			}
		}

		/// <summary>
		/// Called by the realtime thread to gather data; the UI culture is set to the neutral
		/// culture first, then GetStatus fills the status object.
		/// </summary>
		private void realtimeThread_RealTimeThreadEvent(out object statusObject)
		{
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(AcquityResources.NeutralCulture, true);
			GetStatus(out statusObject);
		}

		/// <summary>
		/// Called with the object that the gather step produced; anything that is not a dictionary
		/// is ignored.
		/// </summary>
		private void realtimeThread_DisplayStatusDataEvent(object statusObject)
		{
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(AcquityResources.NeutralCulture, true);
			IDictionary pointHash = statusObject as IDictionary;
			if (pointHash != null)
			{
				PlotPoints(pointHash);
			}
		}

		/// <summary>
		/// Marks a zoom shorter than a minute, which is not pushed on _zoomStack and is counted
		/// once by ZoomDepth.
		/// </summary>
		private bool _bControlZoomed;

		public event ZoomChangedEventHandler ZoomChanged;
		public delegate void ZoomChangedEventHandler(object sender, System.EventArgs e);
		private void OnZoomLevelChanged()
		{
			if (ZoomChanged != null)
				ZoomChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Handles the base control's zoom. It records the current extent and axes as a DataView,
		/// reloads just the zoomed time range, and lines every curve's x axis up with the first
		/// curve's data. Only visible curves with downloaded data set the range.
		/// </summary>
		private void StatusPlot_OnZoomChanged(Grobs grobs)
		{
			if (!_bControlZoomed)
			{
				long oldStart = DateTime.MaxValue.Ticks;
				long oldEnd = DateTime.MinValue.Ticks;
				long overQualified = DateTime.MaxValue.Ticks;
				long overQualifiedEnd = DateTime.MinValue.Ticks;
				long openEnd = DateTime.MaxValue.Ticks;
				RectangleF[] axes = new RectangleF[grobs.Count];
				// The first zoom level pauses live updates so the view stays still.
				if (_zoomStack.Count == 0)
				{
					// stop ticking so don't change plot while zooming
					EnableUpdates = false;
				}
				int i = 0;
				foreach (Grob grob in grobs)
				{                
					GrCurve curve = grob as GrCurve;
					if (curve != null)
					{
						axes[i] = curve.currentAxis;
						
						if (curve.visible)
						{
							Data2DSparseRingDownloadStream downloadedData2D = curve.data2D as Data2DSparseRingDownloadStream;
							if (downloadedData2D != null)
							{
								// oldStart and oldEnd get the shown range from the axis edges;
								// overQualified and overQualifiedEnd get the full stored extent,
								// which the DataView keeps.
								long v = downloadedData2D.PointTime(curve.currentAxis.Left);
								if (v == 0)
								{
									v = downloadedData2D.EarliestPointTime();
								}
								if ((v != 0) && (v < oldStart))
								{
									oldStart = v;
								}
								v = downloadedData2D.PointTime(curve.currentAxis.Right);
								if (v == 0)
								{
									v = downloadedData2D.LatestPointTime();
								}
								if ((v != 0) && (v > oldEnd))
								{
									oldEnd = v;
								}
                                // Track channel with over-qualified time range.
                                v = downloadedData2D.EarliestPointTime();
                                if ((v != 0) && (v < overQualified))
                                {
                                    overQualified = v;
                                }
                                v = downloadedData2D.LatestPointTime();
                                if ((v != 0) && (v > overQualifiedEnd))
                                {
                                    overQualifiedEnd = v;
                                }
							}
						}
					}
					i++;
				}
				// Allowing over-qualified time caused seemingly impossible start times to be displayed.
				// This happens when the newest data on the plot is of a different resolution that the
				// oldest and this causes an incompatibility between the time start of one channel and the
				// end of another. All channels must have the same start time; therefore the earliest
				// start time among all the channels is selected for this. You can see this as well if you
				// open two instruments data recover and they show differnt start times.
				if ((oldStart != 0) && (oldEnd != 0))
				{                
					// check for weird zoom states
					if(oldStart == DateTime.MaxValue.Ticks || oldEnd == DateTime.MinValue.Ticks)
					{
						// don't do anything for a giant zoom out hit
					}
					else
					{
						DataView view = new DataView();
						view.axes = axes;
						view.start = new DateTime(overQualified);
						view.end = new DateTime(overQualifiedEnd);
						view.xStart = this.StartTime;
						DateTime start = new DateTime(oldStart);
						DateTime end = new DateTime(oldEnd);
						TimeSpan zoomDiff = end - start;
						// The x-axis offset moves by the minutes between the extent end and the
						// zoom end, e.g. an extent ending 12:00 and a zoom ending 11:40 adds 20.
						TimeSpan newYAxisStart = view.end - end;
						this.StartTime += (float)newYAxisStart.TotalMinutes;
						LoadDataInternal(start, end);
						FullView(true);
						GrCurve firstCurve = grobs[0] as GrCurve;
						// Set the axis of each curve to the data range of the first curve
						RectangleF axisValue = new RectangleF(firstCurve.data2D.XMin, axes[0].Y, firstCurve.data2D.XMax - firstCurve.data2D.XMin, axes[0].Height);
						i = 0;
						foreach (Grob grob in grobs)
						{                
							firstCurve = grob as GrCurve;
							if (firstCurve != null)
							{
								firstCurve.currentAxis = axisValue;
							}
							i++;
						}

						// not enough to look at but still creates those dangling markers!
						if(zoomDiff.TotalMinutes < 1.0)
						{
							_bControlZoomed = true;
						}
						else
						{
							_zoomStack.Push(view);
						}
					}
				}

				if (_bControlZoomed)
				{
					_bControlZoomed = false;
					RedrawPlot();	// don't reset pens or grids
				}
				else
				{
					OnZoomLevelChanged();
				}
			}
		}

		/// <summary>
		/// Returns to the unzoomed view: the _fullDuration minutes ending at the latest data time,
		/// or at customEndTime when there is no collator.
		/// </summary>
		public void ResetFullView()
		{
			_bControlZoomed = false;
			_zoomStack.Clear();
			fullViewEnd = customEndTime;
			if (iRemoteStatusCollator != null)
			{
				fullViewEnd = iRemoteStatusCollator.GetLatestDataTime();
			}			
			StartTime =0;
			TimeSpan fullSpan = new TimeSpan(0,_fullDuration, 0);
			fullViewStart = fullViewEnd - fullSpan;
			LoadDataInternal(fullViewStart, fullViewEnd);
			FullView(true);
			OnZoomLevelChanged();
			currentTimeLabel.Text = CurrentTimeString(fullViewEnd);
		}

		public event FullViewEventHandler FullViewEvent;
		private void OnFullViewInvoked()
		{
			if (FullViewEvent != null)
				FullViewEvent(this, EventArgs.Empty);
		}

		public event UpdateEnableChangedEventHandler UpdateEnableChanged;
		private void OnUpdateEnableChanged()
		{
			if (UpdateEnableChanged != null)
				UpdateEnableChanged(this, EventArgs.Empty);
		}

		public event DataChangedEventHandler DataChanged;
		private void OnDataChanged(DateTime start, DateTime end)
		{
			if (DataChanged != null)
				DataChanged(this, new DataChangedEventArgs(start, end));
		}

		/// <summary>
		/// When any handler is subscribed to FullViewEvent, it is left to do the reset; the plot
		/// resets itself only when none is.
		/// </summary>
		protected void MenuClickFullView(object sender, EventArgs e)
		{
			// clear plot only if no delegates
			OnFullViewInvoked();
			if (FullViewEvent == null)
			{
				ResetFullView();
			}
		}

		/// <summary>
		/// Steps back one zoom level. A flagged sub-minute zoom is undone by showing the whole
		/// curves; with fewer than two stacked views, or a view with no time span, the full view is
		/// reset.
		/// </summary>
		public void PopZoom()
		{
			if (_bControlZoomed)
			{
				_bControlZoomed = false;
				FullView(true);
				OnZoomLevelChanged();
			}
			else
			{
				if (_zoomStack.Count > 1)
				{
					DataView view = (DataView)_zoomStack.Pop();
					if (view.start != view.end)
					{

						StartTime = view.xStart;
						LoadDataInternal(view.start, view.end);
						int index = 0;
						foreach (GrCurve grobCurve in plotDrawable2D.grobs)
						{
							// Axes are restored by position, so this relies on the grobs being in
							// the same order and number as when the view was pushed.
							grobCurve.currentAxis = view.axes[index];
							index++;
						}
						FullView(true);
						RedrawPlot();
						OnZoomLevelChanged();
					}
					else
					{
						ResetFullView();
					}
				}
				else
				{
					ResetFullView();
				}
			}
		}

		protected void MenuClickZoomOut(object sender, EventArgs e)
		{
			PopZoom();
		}

		protected void MenuClickPrint(object sender, EventArgs e)
		{
			Print(Resources.GetString("StatusPlot_PrintTitle"));
		}

		/// <summary>
		/// Finishes a rubber-band zoom: the curve under the anchor is zoomed on both axes and every
		/// other curve only on x, and the zoom is kept only if it spans at least one whole minute
		/// of time.
		/// </summary>
		public override void OnMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				return;

			if (!InWindowForm)
				panPlot.Reset();

			if (zoomBox != null)
			{
				this.Cursor = Cursors.Default;
				zoomBox.Erase();
				Point anchor = zoomBox.anchorPt;
				Point current = zoomBox.currentPt;
				zoomBox = null;
				// check for mouse down continuous
				if ((current.X == -1)
					|| (current.X == anchor.X)
					|| (current.Y == anchor.Y))
					return;
					
				//convert to window coords. :
				Rectangle newWindow = NormalizeRect(anchor, current);

				//get the Grob :                
				SetViewport(anchor);
				GrCurve grobCurve = FindGrob(anchor);
				if (grobCurve == null) 
					return;
				
				ConvertCoordinates convertCoordinates = new ConvertCoordinates(viewport, grobCurve.currentAxis);

				//get the grob name
				String grobName = "";
				if (grobCurve != null)
					grobName = grobCurve.id;

				// apply the converted coordinate booleans to the temporary current axis 
				// of each grob so that it becomes permanent in the zoom queue
				Point topLeft = new Point(newWindow.Left, newWindow.Top);
				PointF topLeftCoords = convertCoordinates.LPtoWP(topLeft);
				Point rightBottom = new Point(newWindow.Right, newWindow.Bottom);
				PointF rightBottomCoords = convertCoordinates.LPtoWP(rightBottom);

				bool individualStackZoom = false;

				if (plotDrawable2D.xmlDrawDefPlot2D != null)
				{
					individualStackZoom = System.Convert.ToBoolean((plotDrawable2D.xmlDrawDefPlot2D["individualStackZoom"].InnerText));
				}
				RectangleF[] axes = new RectangleF[plotDrawable2D.grobs.Count];
				for (int i = 0; i < plotDrawable2D.grobs.Count; i++)
				{
					GrCurve curve = (GrCurve)plotDrawable2D.grobs[i];
					axes[i] = curve.currentAxis;
					if (curve.id == grobCurve.id)
					{
						// The bottom corner's Y is the origin and the height is top minus bottom,
						// so the rectangle covers the value range of the box.
						curve.currentAxis = new RectangleF(topLeftCoords.X, rightBottomCoords.Y, rightBottomCoords.X-topLeftCoords.X, topLeftCoords.Y-rightBottomCoords.Y);
					}
					else
					{
						curve.currentAxis = new RectangleF(topLeftCoords.X, curve.currentAxis.Y, rightBottomCoords.X-topLeftCoords.X, curve.currentAxis.Height);
					}
				}

				DateTime start, end;
				GetZoomRange(out start, out end, grobCurve);
				TimeSpan range = end - start;
				// The range is floored to whole minutes, so 59 seconds is rejected and the saved
				// axes are put back below.
				bool valid = ((int)Math.Floor(range.TotalMinutes) >= 1);
				if (valid)
				{
					PushZoom(grobName, newWindow);
					FireOnZoomChanged();
					customStartTime = start;
					customEndTime = end;
					// An accepted zoom becomes a Custom window from its start to end, loaded
					// without clearing the zoom stack.
					StartType = PropertiesDialog.StartStyle.Custom;
					LoadData(start, end, false);
					currentTimeLabel.Text = CurrentTimeString(end);
					plotDrawable2D.grobFlag = true;
					this.Text = "Zoom Rectangle:((" +  newWindow.Left + "," + newWindow.Top + "), (" + 
								newWindow.Right + "," + newWindow.Bottom + "))";
				}
				else
				{
					for (int i = 0; i < plotDrawable2D.grobs.Count; i++)
					{
						GrCurve curve = (GrCurve)plotDrawable2D.grobs[i];
						curve.currentAxis = axes[i];
					}
				}
			}
            RedrawPlot();
		}

        /// <summary>
        /// Cached result of IsServer160; null until the property is first read.
        /// </summary>
        private bool? isServer160;

        /// <summary>
        /// True when the remote object implements IServerDiagnostics and reading ServerVersion
        /// succeeds; a RemotingException or a missing interface gives false. Any other exception
        /// keeps true. The value is worked out once and cached.
        /// </summary>
        public bool IsServer160
        {
            get
            {
                if (!isServer160.HasValue)
                {
                    try
                    {
                        isServer160 = true;
                        IServerDiagnostics diag = iRemote as IServerDiagnostics;

                        string strVersion = string.Empty;
                        if (diag != null)
                        {
                            strVersion = diag.ServerVersion;
                        }
                        else
                        {
                            isServer160 = false;
                        }
                    }
                    catch (RemotingException)
                    {
                        isServer160 = false;
                    }
                    catch (Exception)
                    {
                    }
                }
                return isServer160.Value;
            }
        }
    }
}
